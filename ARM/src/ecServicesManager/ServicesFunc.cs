/*
 * Manages Windows services and their files: FindService looks a service up among all installed
 * ones, and the status, path, description and start-type methods build on it, on the service's WMI
 * object or on its registry key. The ecServiceDescr overloads check for null and forward
 * ServiceName. Failures are not thrown but reported as a fallback value (null, false, Stopped,
 * Unknown or "-") plus a message in err, so callers must read err to tell a real Stopped from a
 * failure. Install and removal run sc.exe through RunCommand, and files are found next to the
 * executable via GetFullPath.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using ARM.Properties;

namespace ecServicesManager
{
    /// <summary>
    /// методы для управления сервисами
    /// </summary>
    public static class ServicesFunc
    {
        /// <summary>
        /// Признак запуска приложения от имени Админа
        /// </summary>
        public static bool IsAdmin()
        {
            // Индификатор текущего пользователя
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            // Объект проверки текущего пользователя
            WindowsPrincipal wp = new WindowsPrincipal(wi);
            // Проверка
            if (wp.IsInRole(WindowsBuiltInRole.Administrator))
                return true;
            else return false;
        }
        /// <summary>
        /// Признак сущестования файла
        /// </summary>
        /// <param name="fPath">полное или относительное имя файла</param>
        public static bool IsFileExist(string fPath)
        {
            // The path is resolved first, so a leading-separator path is checked relative to the
            // executable's folder.
            return System.IO.File.Exists( GetFullPath(fPath) );
        }
        /// <summary>
        /// Возвращает полный путь для относительного пути
        /// </summary>
        public static string GetFullPath(string fPath)
        {
            // Only a path starting with the directory separator is treated as relative:
            // "\Utils\ecBackup.exe" with the executable in C:\App becomes
            // "C:\App\Utils\ecBackup.exe". Any other path is returned unchanged. The path must not
            // be null, because StartsWith is called on it.
            if (fPath.StartsWith("" + System.IO.Path.DirectorySeparatorChar))
                fPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+fPath;
                
            return fPath;
        }

   /****Блок управления сервисами*************************/

        /// <summary>
        /// ищет сервис по имени
        /// </summary>
        /// <param name="sName"></param>
        public static ServiceController FindService(string sName)
        {
            // An empty name matches nothing, so the service list is not enumerated.
            if (string.IsNullOrEmpty(sName))
                return null;

            // Every installed service is enumerated on each call. The name comparison is an exact,
            // case-sensitive string match, and null is returned when nothing matches.
            return ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == sName);
        }
        /// <summary>
        /// Проверяет установин ли сервис
        /// </summary>
        /// <param name="sName"></param>
        public static bool IsServiceInstall(string sName)
        {
            if (string.IsNullOrEmpty(sName))
                return false;

            return (ServicesFunc.FindService(sName) != null);
        }
        /// <summary>
        /// Проверяет установин ли сервис
        /// </summary>
        /// <param name="sName"></param>
        public static bool IsServiceInstall(ecServiceDescr serv)
        {
            if (serv == null)
                return false;

            return (ServicesFunc.FindService(serv.ServiceName) != null);
        }
        /// <summary>
        /// The binary path is read from WMI because ServiceController does not expose it. On
        /// success err is null; on any failure the result is null and err holds the reason.
        /// </summary>
        public static string GetServicePath(string sName, out string err)
        {
            err = null;
            try
            {
                if (string.IsNullOrEmpty(sName)) { err = "Service name is null"; return null; }
                var srv = FindService(sName);
                if (srv == null) { err = "Service is not found"; return null; }

                // The name comes from the found controller, so WMI is only queried for a service
                // that exists.
                ManagementObject wmiService = new ManagementObject("Win32_Service.Name='" + srv.ServiceName + "'");
                wmiService.Get();
                err = null;
                // Only double quotes at both ends are trimmed, so a quoted path like
                // "\"C:\App\x.exe\"" comes back as C:\App\x.exe, ready for comparison with a file
                // name.
                return wmiService["PathName"].ToString().Trim(new char[] { '"' });
            }
            catch (Exception e)
            { err = e.Message; return null;}
        }
        /// <summary>
        /// Same lookup as GetServicePath, but for the Description property.
        /// </summary>
        public static string GetServiceDescription(string sName, out string err)
        {
            err = null;
            try
            {
                if (string.IsNullOrEmpty(sName)) { err = "Service name is null"; return null; }
                var srv = FindService(sName);
                if (srv == null) { err = "Service is not found"; return null; }

                ManagementObject wmiService = new ManagementObject("Win32_Service.Name='" + srv.ServiceName + "'");
                wmiService.Get();
                err = null;
                return wmiService["Description"].ToString().Trim(new char[] { '"' });
            }
            catch (Exception e)
            { err = e.Message; return null; }
        }
        /// <summary>
        /// Stopped doubles as the fallback, so a missing service and a stopped one are told apart
        /// only by err.
        /// </summary>
        public static ServiceControllerStatus GetServiceStatus(string sName, out string err)
        {
            if (string.IsNullOrEmpty(sName)) { err = "Service name is null"; return ServiceControllerStatus.Stopped; }
            var srv = FindService(sName);
            if (srv == null) { err = "Service is not found"; return ServiceControllerStatus.Stopped; }

            err = null;
            return srv.Status;
        }
        public static ServiceControllerStatus GetServiceStatus(ecServiceDescr serv, out string err)
        {
            if (serv == null) { err = "Serv is null"; return ServiceControllerStatus.Stopped; }
            var srv = FindService(serv.ServiceName);
            if (srv == null) { err = "Service is not found"; return ServiceControllerStatus.Stopped; }

            err = null;
            return srv.Status;
        }

        /// <summary>
        /// SetServiceStatus(ecServiceDescr…) and SetServiceStatus(string…) together: only Running,
        /// Stopped and Paused are accepted, and each returns true at once if the service is already
        /// there.
        /// </summary>
        public static bool SetServiceStatus(ecServiceDescr serv, ServiceControllerStatus status, out string err)
        {
            if (serv == null) { err = "Serv is null"; return false; }
            return SetServiceStatus(serv.ServiceName, status, out err);
        }
        public static bool SetServiceStatus(string sName, ServiceControllerStatus status, out string err)
        {
            if (string.IsNullOrEmpty(sName)) { err = "Service name is null"; return false; }
            var srv = FindService(sName);
            if (srv == null) { err = "Service is not found"; return false; }

            // Each branch sends one command and then waits by polling while the status stays in
            // the matching pending state; there is no limit on how long it waits. The final status
            // decides the result, and err names it on failure.
            switch (status)
            {
                case ServiceControllerStatus.Running:
                    if (srv.Status == status) { err = null; return true; }
                    srv.Start();
                    // The 300 ms pause and Refresh let the controller report StartPending before
                    // the loop tests it. Without Refresh the cached Status would never change.
                    System.Threading.Thread.Sleep(300);
                    srv.Refresh();
                    while (srv.Status == ServiceControllerStatus.StartPending) { System.Threading.Thread.Sleep(100); srv.Refresh(); }
                    if (srv.Status == status) { err = null; return true; }
                    else { err = "Can't start, status=" + srv.Status.ToString(); return false; }
 
                case ServiceControllerStatus.Stopped:
                    if (srv.Status == status) { err = null; return true; }
                    srv.Stop();
                    System.Threading.Thread.Sleep(300);
                    srv.Refresh();
                    while (srv.Status == ServiceControllerStatus.StopPending) { System.Threading.Thread.Sleep(100); srv.Refresh(); }
                    if (srv.Status == status) { err = null; return true; }
                    else { err = "Can't stop, status=" + srv.Status.ToString(); return false; }

                // Pause has no initial pause and polls every 50 ms.
                case ServiceControllerStatus.Paused:
                    if (srv.Status == status) { err = null; return true; }
                    srv.Pause();
                    srv.Refresh();
                    while (srv.Status == ServiceControllerStatus.PausePending) { System.Threading.Thread.Sleep(50); srv.Refresh(); }
                    if (srv.Status == status) { err = null; return true; }
                    else { err = "Can't pause, status=" + srv.Status.ToString(); return false; }

                // Any other requested status, such as ContinuePending, is rejected with a message
                // and false.
                default:
                    err = "Error SetServiceStatus status=" + status.ToString();
                    break;
            }
            return false;
        }

        /// <summary>  
        /// Start type of a service  
        /// </summary>  
        public enum eServiceStartType : int
        {
            /// <summary>
            /// Unknown stays 0, so a default-initialised value reads as Unknown.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// 1 is only this enum's code for delayed start. In the registry it is stored as
            /// Start=2 plus DelayedAutostart=1.
            /// </summary>
            AutomaticDelayed = 1,
            /// <summary>
            /// 2, 3 and 4 match the values of the service's Start registry entry.
            /// </summary>
            Automatic = 2,
            Manual = 3,
            Disabled = 4,
        }
        public static eServiceStartType GetServiceStartType(ecServiceDescr serv, out string err)
        {
            if (serv == null) { err = "Serv is null"; return eServiceStartType.Unknown; }
            return GetServiceStartType(serv.ServiceName, out err);
        }
        /// <summary>
        /// The start type is read from HKLM\System\CurrentControlSet\Services\&lt;name&gt;, which
        /// is opened read-only.
        /// </summary>
        public static eServiceStartType GetServiceStartType(string sName, out string err)
        {
            if (string.IsNullOrEmpty(sName)) { err = "Service name is null"; return eServiceStartType.Unknown; }
     
            try
            {
            // If the key does not exist, OpenSubKey returns null. The following GetValue then
            // throws, and the catch turns that into err with Unknown.
            using(var keyHKLM = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\" + sName, false))
            {
                // Missing entries default to 0. A value that is not a DWORD fails the int cast and
                // is caught.
                int iStartupType = (int)keyHKLM.GetValue("Start", 0); //--get the int value
                int iDelayedStart = (int)keyHKLM.GetValue("DelayedAutostart", 0); //--get the int value
                err = null;
                switch (iStartupType)
                {
                    //Automatic = 2,
                    case 2: return iDelayedStart == 1 ? eServiceStartType.AutomaticDelayed : eServiceStartType.Automatic;
                    //Manual = 3,
                    case 3: return eServiceStartType.Manual;
                    //Disabled = 4,
                    case 4: return eServiceStartType.Disabled;
                    // Start values 0 and 1 (boot and system drivers) and any others end here and
                    // come back as Unknown with a message.
                    default: err = "Unknown start mode=" + iStartupType.ToString(); break;
                }
            }
            } catch (Exception e) { err = e.Message; }

            return eServiceStartType.Unknown;
        }
        /// <summary>  
        /// Sets current start type for a service  
        /// </summary>  
        /// <remarks>  
        /// Must have admin rights for this to work (UAC)  
        /// </remarks>  
        /// <param name="serviceName"> The service name as represented by the services control manager. Use the 'Service Name' and not the 'Display Name' </param>  
        /// <param name="startupType"> The desired service startup type (boot, system, automatic, manual or disabled) </param>  
        public static bool SetServiceStartType(ecServiceDescr serv, eServiceStartType mode, out string err)
        {
            if (serv == null) { err = "Serv is null"; return false; }
            return SetServiceStartType(serv.ServiceName, mode, out err);
        }
        /// <summary>
        /// The same key is opened writable, so the process needs administrator rights. Otherwise
        /// the exception message is returned in err.
        /// </summary>
        public static bool SetServiceStartType(string sName, eServiceStartType mode, out string err)
        {
            if (string.IsNullOrEmpty(sName)) { err = "Service name is null"; return false; }

            try
            {
            using(var keyHKLM = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\" + sName, true))
            {
                // The value stays 0 for Unknown or any unmapped mode, and the next check rejects
                // it before anything is written.
                Int32 iStartupType = 0; 
                switch (mode)
                {
                    case eServiceStartType.AutomaticDelayed: iStartupType = 2; break;
                    case eServiceStartType.Automatic: iStartupType = 2; break;
                    case eServiceStartType.Manual: iStartupType = 3; break;
                    case eServiceStartType.Disabled: iStartupType = 4; break;
                }
                if (iStartupType <= 0) { err = "Unknown mode=" + mode.ToString(); return false; }
                // An int is stored as a DWORD. For example, Automatic writes Start=2 and then
                // DelayedAutostart=0.
                keyHKLM.SetValue("Start", iStartupType);

                // DelayedAutostart is always written, so switching from AutomaticDelayed to
                // Automatic clears the delay flag.
                int iDelayedStart = (mode == eServiceStartType.AutomaticDelayed) ? 1 : 0;
                keyHKLM.SetValue("DelayedAutostart", iDelayedStart);

                err = null;
                return true;
            }
            }
            catch (Exception e) { err = e.Message; }
            return false;
        }

        /// <summary>
        /// Checks whether the installed service runs the descriptor's file. The WMI path is
        /// compared with the resolved FileName by exact, case-sensitive string equality, and err
        /// comes from GetServicePath.
        /// </summary>
        public static bool CheckPath(ecServiceDescr serv, out string err)
        {
            if (serv == null) { err = "Serv is null"; return false; }
            return object.Equals( GetServicePath(serv.ServiceName, out err), GetFullPath(serv.FileName) );
        }

        /// <summary>
        /// Заменяет значение параметра в тексте конфигурации
        /// </summary>
        private static string replaceInConf(string confData, string pName, string pVal)
        {
            //Ищем в исходном файле секцию с именем параметра
            int ind0 = confData.IndexOf("<" + pName + ">");
            // A missing opening tag leaves the text unchanged.
            if (ind0 >= 0)
            {
                //Ищем окончание тэга
                int ind1 = confData.IndexOf('>', ind0 + 2 + pName.Length);
                // The search starts after "<name>", so it finds the next '>'. For a value without
                // '>' that is the end of the closing tag: in "<Server>a</Server>" the whole
                // element is cut. string.Replace then substitutes every identical copy of that
                // element with the new one.
                if (ind1 > 0)
                {
                    return confData.Replace(confData.Substring(ind0, ind1 - ind0 + 1), "<" + pName + ">" + pVal + "</" + pName + ">");
                }
            }
            return confData;
        }
        
        /// <summary>
        /// Edits the database settings in the .cfg file that sits next to the service executable
        /// (same name, extension changed). Each of the six tags is rewritten in turn, and tags not
        /// present are left as they are. The file is written back as a whole, and err is "" on
        /// success.
        /// </summary>
        public static bool SetConfDBParams(ecServiceDescr serv, string un, bool isPwd, string pwd, string srv, string db, string dbt, out string err)
        {
            if (serv == null) { err = "Serv is null"; return false; }

            // The file name is resolved first, so "\MailServer.exe" becomes "<exe
            // folder>\MailServer.cfg".
            string fName = System.IO.Path.ChangeExtension(ServicesFunc.GetFullPath(serv.FileName), ".cfg");
            if (System.IO.File.Exists(fName))
            {
                try
                {
                    string confData = System.IO.File.ReadAllText(fName);
                    confData = replaceInConf(confData, "UserName", un);
                    // Stored as "True" or "False", the bool's ToString text.
                    confData = replaceInConf(confData, "isStorePwd", isPwd.ToString());
                    confData = replaceInConf(confData, "Password", pwd);
                    confData = replaceInConf(confData, "Server", srv);
                    confData = replaceInConf(confData, "DataBase", db);
                    confData = replaceInConf(confData, "DB_TYPE", dbt);
                    System.IO.File.WriteAllText(fName, confData);
                    err = "";
                    return true;
                }
                catch (Exception ex)
                {
                    err = ex.Message;
                    return false; 
                }
            }
            else
            {
                err = "File not found " + fName;
                return false;
            }
        }
        /// <summary>
        /// Runs a console program hidden and captures its output. The result depends only on the
        /// text: it fails only when stdout is empty and stderr is not. On success err carries the
        /// stdout text, not an error.
        /// </summary>
        public static bool RunCommand(string command, string arg, out string err)
        {
            try
            {
                var pi = new ProcessStartInfo();
                pi.FileName = command;
                pi.Arguments = arg;
                pi.CreateNoWindow = true;
                // UseShellExecute must be false for output redirection to be allowed.
                pi.UseShellExecute = false;
                pi.RedirectStandardOutput = true;
                pi.RedirectStandardError = true;
                // Under Ukrainian or Russian cultures the console writes in OEM code page 866, so
                // the output is decoded with it to keep Cyrillic messages readable.
                if (System.Globalization.CultureInfo.CurrentCulture.Name == "uk-UA" || System.Globalization.CultureInfo.CurrentCulture.Name == "ru-RU")
                {
                    pi.StandardOutputEncoding = Encoding.GetEncoding(866);
                    pi.StandardErrorEncoding = Encoding.GetEncoding(866);
                }

                var p = new Process() { StartInfo = pi };
                p.Start();

                // Both streams are read to the end before waiting, so the call blocks until the
                // program closes its output.
                var output = p.StandardOutput.ReadToEnd();
                var eOutput = p.StandardError.ReadToEnd();

                p.WaitForExit();

                if (string.IsNullOrEmpty(output) && !string.IsNullOrEmpty(eOutput)) { err = eOutput; return false; }
                err = output; return true;
            }
            catch (Exception ex) { err = ex.Message; }
            return false;
        }
        /// <summary>
        /// Starts the resolved executable from its own folder and blocks until it exits. The result
        /// is true whenever it started, whatever its exit code.
        /// </summary>
        public static bool RunApplication(string appPath, string arg, out string err)
        {
            try
            {
                appPath = GetFullPath(appPath);
                var pi = new ProcessStartInfo();
                // Only the file name is given, with WorkingDirectory set to its folder, so the
                // program runs with its own folder as the current directory.
                pi.FileName = Path.GetFileName(appPath);
                pi.WorkingDirectory = Path.GetDirectoryName(appPath);
                pi.Arguments = arg;
                pi.CreateNoWindow = true;

                var p = new Process() { StartInfo = pi };
                p.Start();
                p.WaitForExit();
                err = "";
                return true;
            }
            catch (Exception ex) { err = ex.Message; return false; }
        }

        /// <summary>
        /// Убирает из значения символы, разрывающие аргумент командной строки
        /// </summary>
        private static string noQuotes(string value)
        {
            // Null becomes an empty string, so the quoted arguments built in Install and Uninstall
            // stay well formed.
            return value == null ? "" : value.Replace("\"", "");
        }

        /// <summary>
        /// Метод установки в службы
        /// </summary>
        /// <param name="serviceName">имя службы</param>
        /// <param name="servicefilePath">пусть к файлу службы</param>
        /// <param name="displayName">имя в списке</param>
        /// <param name="mode">тип запуска</param>
        /// <returns></returns>
        public static bool Install(string serviceName,
                    string servicefilePath, string displayName, string mode, out string err)
        {
            // The path is resolved so sc.exe receives an absolute binpath.
            servicefilePath = ServicesFunc.GetFullPath(servicefilePath);
            if (!ServicesFunc.IsFileExist(servicefilePath))
            {
                err = "File not found " + servicefilePath;
                return false;
            }
            // sc.exe needs a space after each "key=" option, which is why the format has "binpath=
            // ". Spaces are stripped from mode so it stays one token, e.g. "auto" yields "start=
            // auto".
            string arg = String.Format("create \"{0}\" binpath= \"{1}\" DisplayName= \"{2}\" start= {3}", noQuotes(serviceName), noQuotes(servicefilePath), noQuotes(displayName), noQuotes(mode).Replace(" ", ""));
            // Success is judged by RunCommand's output rule, so sc.exe's text ends up in err.
            return RunCommand("sc.exe", arg, out err);
        }
        public static bool Uninstall(ecServiceDescr serv, out string err)
        {
            if (serv == null) { err = "Service is null"; return false; }
            return Uninstall(serv.ServiceName, out err);
        }
        public static bool Uninstall(string sName, out string err)
        {
            if (string.IsNullOrEmpty(sName)) { err = "Service name is empty"; return false; }

            try
            {
                // The service is stopped first. The result is ignored, and err is overwritten by
                // the following call.
                SetServiceStatus(sName, ServiceControllerStatus.Stopped, out err);

                // The WMI path serves as an existence check. If no path is found, the service
                // counts as already removed and true is returned, with err still holding
                // GetServicePath's message.
                string path = GetServicePath(sName, out err);
                if (!string.IsNullOrEmpty(path))
                {
                    string arg = String.Format("delete \"{0}\"", noQuotes(sName));
                    return RunCommand("sc.exe", arg, out err);
                }
                else
                    return true;
            }
            catch(Exception e) {                err = e.Message;                return false;            }
        }

        /// <summary>  
        /// Gets file version information for executable or dll  
        /// </summary>  
        /// <param name="filepath"> Must be full path and not relative path </param>  
        /// <returns> Returns file version </returns>  
        public static string GetServiceVersion(ecServiceDescr serv, out string err)
        {
            try
            {
                if (serv == null) { err = "Service is null"; return "-"; }
                // IsFileExist resolves the path itself. The same leading-separator rule is then
                // repeated below so FileVersionInfo receives an absolute path.
                if (!IsFileExist(serv.FileName)) { err = "File not found " + serv.FileName; return "-"; }
                string fPath = serv.FileName;
                if (fPath.StartsWith("" + Path.DirectorySeparatorChar))
                    fPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + fPath;
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(fPath);
                err = null;
                // FileVersion may be null if the file carries no version resource. Every failure
                // yields "-".
                return fvi.FileVersion;
            }
            catch (Exception e) { err = e.Message; return "-"; }
        }

        /// <summary>
        /// Получить текст лога
        /// </summary>
        /// <param name="filePath">пусть к проге</param>
        /// <param name="err">код ошибки</param>
        /// <returns></returns>
        public static string GetLogByExeName(string filePath, out string err, int firstLineCnt = -1, int lastLineCnt = -1)
        {
            // filePath is used as given, without GetFullPath, so a leading-separator path is not
            // resolved here.
            if (File.Exists(filePath))
            {
                string fName = Path.GetFileName(filePath);
                fName.ToLower();
                // The log is expected at <exe folder>\log\<today as yyyyMMdd>\<exe name without
                // extension>.log. For example, MailServer.exe reads log\<yyyyMMdd>\MailServer.log,
                // so only today's log is found.
                var log = string.Format(@"\log\{0}\{1}.log", DateTime.Today.ToString("yyyyMMdd"), Path.GetFileNameWithoutExtension(fName));

                // A bare file name has an empty directory part, so "." makes the log path relative
                // to the current directory.
                log = (Path.GetDirectoryName(filePath) == "" ? "." : Path.GetDirectoryName(filePath)) + log;
                if (File.Exists(log))
                    return getLinesFromFile(log, out err, firstLineCnt, lastLineCnt);
                else
                {
                    err = CommonResource.msgNotFoundFile + " (" + log + ")";
                    return null;
                }
            }
            else
            {
                err = CommonResource.msgNotFoundFile + " (" + filePath + ")";
                return null;
            }
        }
        /// <summary>
        /// Получить содержимое файла
        /// </summary>
        /// <param name="filePath">полный путь к файлу</param>
        /// <param name="err"></param>
        /// <param name="firstLinrCnt">строка с которой начинать чтение 1..MAX</param>
        /// <param name="lastLineCnt">строка по которую читать 1..MAX (-1 читать до конца файла)</param>
        /// <returns></returns>
        public static string GetFileByName(string filePath, out string err, int firstLinrCnt = -1, int lastLineCnt = -1)
        {
           // The try catches failures of the existence check and the message building. Read errors
           // are already caught inside getLinesFromFile.
           try
           {
               if (File.Exists(filePath))
                    return getLinesFromFile(filePath, out err, firstLinrCnt, lastLineCnt);
                else
                {
                    err = CommonResource.msgNotFoundFile + " (" + filePath + ")";
                    return null;
                }
            }
            catch (Exception e) { err = "GetFileByName Exception: file=" + filePath + " " + e.Message; return null; }
        }
        /// <summary>
        /// Получить лог запросов
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="param">PATH=путь PORTID=ид запроса DATE=дата EX=TRUE-читать из архива список</param>
        /// <returns></returns>
        public static string GetRequesterLog(Dictionary<string, string> param, out string err)
        {
            err = "GetRequesterLog only for requester";
            return null;
        }

        /// <summary>
        /// The object is turned into a dictionary by StrParams2Dictionary before forwarding.
        /// </summary>
        public static string GetRequesterLog(object paramList, out string err)
        {
            return GetRequesterLog(StrParams2Dictionary(paramList), out err);
        }
        /// <summary>
        /// The text is split into tokens on spaces and semicolons, and each token on '='.
        /// "PATH=C:\x;PORTID=5" gives {PATH: C:\x, PORTID: 5}. Tokens without exactly one '=' (like
        /// "A=B=C") are dropped, so values cannot contain spaces. A repeated key makes
        /// Dictionary.Add throw. Null input returns null.
        /// </summary>
        public static Dictionary<string, string> StrParams2Dictionary(object param)
        {
            if (param == null) return null;
            string[] s0 = param.ToString().Split(new char[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
            var dic = new Dictionary<string, string>();
            foreach (var pS in s0)
            {
                var pV = pS.Split(new char[] { '=' });
                if (pV.Length == 2) dic.Add(pV[0].Trim(), pV[1].Trim());
            }
            return dic;
        }

        /// <summary>
        /// These are parameter key names. They are public static fields rather than const, so they
        /// can be reassigned.
        /// </summary>
        public static string cPATH = "PATH";
        public static string cPORTID = "PORTID";
        public static string cDATE = "DATE";
        public static string cFROMB = "FROMB";
        public static string cFROME = "FROME";

        /// <summary>
        /// Reads a file as Windows-1251 text in one of three modes chosen by the counts; every
        /// other combination returns null with a message. A single-byte encoding lets the backward
        /// scan below find line ends by byte value.
        /// </summary>
        private static string getLinesFromFile(string fName, out string err, int firstLineCnt = -1, int lastLineCnt = -1)
        {
            try
            {
                // With both counts at -1, the whole file is returned.
                if (firstLineCnt == -1 && lastLineCnt == -1)
                {
                    err = null;
                    return File.ReadAllText(fName, Encoding.GetEncoding(1251));
                }
                else if (firstLineCnt == -1 && lastLineCnt > 0)//последние n строк
                {
                    // For the last n lines, the stream is walked backwards one byte at a time,
                    // counting line-feed bytes (10) until n are seen or the start is reached. A
                    // final line feed counts too. For "a\nb\nc\n" with n=2, the scan stops on the
                    // line feed before c, and the result is "c\n".
                    int lastLCount = lastLineCnt;
                    int endStringsCapacity = 0;

                    string lastLines = "";
                    byte[] oneChar = new byte[1];

                    using (FileStream fs = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        fs.Seek(0, SeekOrigin.End);

                        while (endStringsCapacity < lastLCount)
                        {
                            // Each step moves back one byte, reads it (which moves forward again),
                            // then moves back again. The net move is one byte back per loop.
                            fs.Seek(-1, SeekOrigin.Current);
                            if (fs.Position <= 0) break;
                            fs.Read(oneChar, 0, 1);
                            if (oneChar[0] == 10) endStringsCapacity++;
                            fs.Seek(-1, SeekOrigin.Current);
                            if (fs.Position <= 0) break;
                        }

                        // Steps past the line feed that stopped the scan, so the text starts on
                        // the next line.
                        fs.Seek(1, SeekOrigin.Current);

                        // The file is opened with FileShare.Read, so the log can be read without
                        // locking out other readers.
                        using (var streamReader = new StreamReader(fs, Encoding.GetEncoding(1251)))
                        {
                            lastLines = streamReader.ReadToEnd();
                        }
                        err = null;
                        return lastLines;
                    }
                }
                else if (firstLineCnt > 0 && lastLineCnt == -1 || (firstLineCnt > 0 && lastLineCnt > 0 && lastLineCnt > firstLineCnt))
                {
                    using (FileStream fs = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        int nRead = lastLineCnt - firstLineCnt;
                        int nStart = firstLineCnt;
                        var sb = new System.Text.StringBuilder();
                        using (var streamReader = new StreamReader(fs, Encoding.GetEncoding(1251)))
                        {
                            while (nStart > 0) { streamReader.ReadLine(); nStart--; }
                            while ((lastLineCnt == -1 || nRead > 0) && !streamReader.EndOfStream) { sb.AppendLine(streamReader.ReadLine()); nRead--; }
                        }
                        err = null;
                        return sb.ToString();
                    }
                }
                else
                {
                    err = string.Format("Incorrect start position={0} or end position={1}", firstLineCnt, lastLineCnt);
                    return null;
                }
            }
            catch (Exception e) { err = "Exception: " + e.Message; return null; }
        }
        /// <summary>
        /// Получить полное имя файла конфигурации по имени процесса
        /// </summary>
        /// <param name="filePath">имя процесса или конфиг</param>
        public static string GetConfName(string filePath)
        {
            // Besides changing the extension to .cfg, every "_service" in the resolved path is
            // removed, so "\Requester_service.exe" maps to "<exe folder>\Requester.cfg".
            return Path.ChangeExtension(ServicesFunc.GetFullPath(filePath), ".cfg").Replace("_service","");
        }
        public static string GetConfByExeName(string filePath, out string err)
        {
            filePath = ServicesFunc.GetFullPath(filePath);
            if (File.Exists(filePath))
            {
                string fName = ServicesFunc.GetConfName(filePath);

                if (File.Exists(fName))
                {
                    err = null;
                    // The config is read with File.ReadAllText's default encoding detection, not
                    // the 1251 used for logs.
                    return File.ReadAllText(fName);
                }
                else
                {
                    err = CommonResource.msgNotFoundFile + " (" + fName + ")";
                    return null;
                }
            }
            else
            {
                err = CommonResource.msgNotFoundFile + " (" + filePath + ")";
                return null;
            }
        }
        /// <summary>
        /// Возвращает текущее значение,взависимости от текущего языка
        /// </summary>
        /// <param name="uk">украинский</param>
        /// <param name="en">английский</param>
        /// <param name="ru">русский</param>
        /// <returns></returns>
        public static string ToLang(string uk, string en, string ru)
        {
            // Any language other than "uk", "en" or "ru" falls back to the English text.
            switch (ARM.Config.Instance.activeLanguage)
            {
                case "uk":
                    return uk;
                case "en":
                    return en;
                case "ru":
                    return ru;
                default:
                    return en;
            }
        }
    }
}

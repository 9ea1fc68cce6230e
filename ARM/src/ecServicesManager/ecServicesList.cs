/*
 * Describes the application's own Windows services. ecServicesList.GetList returns a fixed
 * catalogue of descriptors whose file paths start with a separator and are resolved next to the
 * executable, with descriptions localised through ServicesFunc.ToLang. Those entries use the
 * parameterless constructor, so Status stays Stopped and StartType Unknown until filled in. The
 * name-taking constructor instead queries the installed service at once through ServicesFunc for
 * path, status, start type, description and version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;
using ARM; 
using ARM.Properties;

namespace ecServicesManager
{
    /// <summary>
    /// Marked serializable, so all public fields, including err, take part in serialization.
    /// </summary>
    [Serializable]
    public class ecServiceDescr
    {
        /// <summary>
        /// Короткое имя - имя сервиса
        /// </summary>
        public string ServiceName;
        /// <summary>
        /// полный путь до exe
        /// </summary>
        public string FileName;
        /// <summary>
        /// расширенное описание
        /// </summary>
        public string Description;
        /// <summary>
        /// признак установлен ли сервис
        /// </summary>
        public bool Installed;
        /// <summary>
        /// тип запуска сервиса
        /// </summary>
        public ServicesFunc.eServiceStartType StartType;
        /// <summary>
        /// статус сервиса
        /// </summary>
        public ServiceControllerStatus Status = ServiceControllerStatus.Stopped;
        /// <summary>
        /// версия файла
        /// </summary>
        public string Version;

        public bool Active = true;

        /// <summary>
        /// Holds the last message written by a lookup. In the querying constructor each call
        /// overwrites it, so only the version lookup's error survives.
        /// </summary>
        public string err;
        public ecServiceDescr() { }
        /// <summary>
        /// Lookups run only for an installed service. Otherwise FileName is still null at this
        /// point, so UpdateVersion sets Version to "".
        /// </summary>
        public ecServiceDescr(string sName)
        {
            ServiceName = sName;
            Installed = ServicesFunc.IsServiceInstall(sName);
            if (Installed)
            {
                // FileName receives the WMI path, which is absolute. GetServiceVersion therefore
                // reads the file the service actually runs.
                FileName = ServicesFunc.GetServicePath(sName, out err);
                Status = ServicesFunc.GetServiceStatus(sName, out err);
                StartType = ServicesFunc.GetServiceStartType(sName, out err);
                Description = ServicesFunc.GetServiceDescription(sName, out err);
                Version = ServicesFunc.GetServiceVersion(this, out err);
            }
            else UpdateVersion();
        }
        /// <summary>
        /// Version is "" when no file is set, "File not found" when the resolved file is missing,
        /// and "-" when reading the version fails.
        /// </summary>
        public void UpdateVersion()
        {
            if (string.IsNullOrEmpty(FileName))
                Version = "";
            else if (ServicesFunc.IsFileExist(FileName))
            {
                try { Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(ServicesFunc.GetFullPath(FileName)).FileVersion; }
                catch { Version = "-"; }
            }
            else Version = "File not found";
        }
        /// <summary>
        /// Without a description only the service name is shown; otherwise the form is "name -
        /// description".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Description))
                return (ServiceName);
            else
                return string.Format(ServiceName + " - " + Description);
        }
        /// <summary>
        /// An installed service shows state and start type as well. An uninstalled one shows only
        /// name, description, file and version.
        /// </summary>
        public string FullInfo
        {
            get 
            {
                if (Installed)
                    return string.Format("Name:{0} State:{1} StartType:{2} Description:{3} File:{4} Version:{5}", 
                    ServiceName, Status, StartType, Description, FileName, Version);
                else
                    return "Name:" + ServiceName + " (Not installed) Description:" + Description + " File:" + FileName + " Version:" + Version;
            }
        }
    }
    /// <summary>
    /// список сервисов энергоцентра
    /// </summary>
    public static class ecServicesList
    {
        /// <summary>
        /// A new list is built on each call. The descriptions are therefore in the language active
        /// at that moment, and callers may change the entries freely.
        /// </summary>
        public static System.Collections.Generic.List<ecServiceDescr> GetList()
        {
            return new List<ecServiceDescr>(){
                new ecServiceDescr(){FileName = @"\Requester_service.exe", ServiceName="ecRequester", Description=ServicesFunc.ToLang("ЕнергоЦентр - Опитувач (Requester)", "EnergoCenter - Requester", "ЭнергоЦентр - Опросчик (Requester)")},
                new ecServiceDescr(){FileName = @"\MailServer.exe", ServiceName="ecMailServer", Description=ServicesFunc.ToLang("ЕнергоЦентр - Сервер макетів (MailServer)", "EnergoCenter - MailServer", "ЭнергоЦентр - Сервер макетов (MailServer)")},
                new ecServiceDescr(){FileName = @"\ecFileService.exe", ServiceName="ecFileService", Description=ServicesFunc.ToLang("ЕнергоЦентр - Сервіс оновлень клієнтів (ecFileService)", "EnergoCenter - Service for update client side (ecFileService)", "ЭнергоЦентр - Сервис обновления клиентов (ecFileService)")},
                new ecServiceDescr(){FileName = @"\Utils\DataBaseInspector.exe", ServiceName="ecDataBaseInspector", Description=ServicesFunc.ToLang("ЕнергоЦентр - Сервер розрахунків (DataBaseInspector)", "EnergoCenter - Calculation service (DataBaseInspector)", "ЭнергоЦентр - Сервер расчетов (DataBaseInspector)")},
                new ecServiceDescr(){FileName = @"\Utils\ecBackup.exe", ServiceName="ecBackup", Description=ServicesFunc.ToLang("ЕнергоЦентр - Сервіс бекапів БД (ecBackup)", "EnergoCenter - DB backup service (ecBackup)", "ЭнергоЦентр - Сервис бекапов БД (ecBackup)")},
                new ecServiceDescr(){FileName = @"\Utils\ecHaspManager.exe", ServiceName="ecHaspManager", Description=ServicesFunc.ToLang("ЕнергоЦентр - Менеджер мережевого ключа захисту (ecHaspManager)", "EnergoCenter - Network security key manager (ecHaspManager)", "ЭнергоЦентр - Менеджер сетевого ключа защиты (ecHaspManager)"), Active = false},
                new ecServiceDescr(){FileName = @"\ecServicesManager.exe", ServiceName="ecServicesManager", Description=ServicesFunc.ToLang("ЕнергоЦентр - Менеджер сервісів (ecServicesManager)", "EnergoCenter - Services manager (ecServicesManager)", "ЭнергоЦентр - Менеджер служб (ecServicesManager)"), Active = true},
            };
        }
    }
}

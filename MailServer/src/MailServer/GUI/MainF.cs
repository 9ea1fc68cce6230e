/*
 * Hosts the main window of the transfer server: on load it connects to the database, copies
 * Config.Instance into the settings controls, and from then on writes each change back to
 * Config.Instance and saves it at once. The work is driven by two timers. timerTaskLuncher calls
 * CheckTransportsActuality once a minute while the automatic system is on, starting a
 * BackgroundTask for each transport whose schedule window and retry slot contain the current time.
 * timerStateWriter fires every second to save status, start the old-data BackgroundWorker and take
 * one remote request from the database queue. GlobalRequestID is the gate shared by these paths,
 * so that only one of them runs transfers at a time. Log text from other threads arrives as window
 * messages in WndProc and is appended to edLog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ARM;
using Common;
using ComponentFactory.Krypton.Toolkit;

namespace MailServer.GUI
{
    using Properties = ARM.Properties;

    public partial class MainF : Form
    {
        /// <summary>
        /// Separator placed between a caption and a number or name: in the window title and tray
        /// text after the sector (sector 2 gives "&lt;title&gt; - 2"), in log list captions between
        /// the transport id and its name, and in the settings log lines.
        /// </summary>
        private const string sectorNumberHeader = " - ";
        /// <summary>
        /// Set by exitToolStripMenuItem_Click so that MainF_FormClosing really closes the window
        /// instead of minimizing it to the tray when close2Tray is on. MainF_FormClosing clears it
        /// again once it has been consulted.
        /// </summary>
        private bool menuExit;

        /// <summary>
        /// Минимально необходимая версия БД
        /// </summary>
        public const string MIN_DB_VERSION = "5.0.0";

        /// <summary>
        /// Owner marker for transfer work. -1 is idle. CheckTransportsActuality sets 0 for a
        /// scheduled pass, timerStateWriter_Tick sets -2 while old data is deleted, and a remote
        /// request stores its IdRequest. Each owner resets it to -1 when done, and the other paths
        /// refuse to start while it is not -1.
        /// </summary>
        public int GlobalRequestID = -1;

        #region ==Заголовок окна/Сообщения=================================================
        /// <summary>
        /// Обработка оконного сообщения WM_USER, отправленного программой из потока-обработчика
        /// (в текущем случае сообщение отправляется с целью вывода лога выполнения
        /// в компонент формы - данным методом).
        /// </summary>
        /// <param name="m">Оконное сообщение</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Обработка сообщения WM_USER. 
            if (m.Msg == WWErrors.WM_USER || m.Msg == 2020)
            {
                // Добавим сообщение в лог выполнения
                try
                {
                    // WParam carries a pointer to a BSTR holding the text to log. A zero pointer
                    // is skipped, and base processing still runs.
                    IntPtr pUnmanagedBSTR = m.WParam;
                    if (pUnmanagedBSTR != IntPtr.Zero)
                    {
                        // Text is added only while the journal shows today. On another day edLog
                        // holds a past file loaded by klbLogFilesList_SelectedIndexChanged, and
                        // live lines would mix into it.
                        if (dtJur.Value.Date == DateTime.Today)
                        {
                            if (edLog.Lines.Length > 10000)
                            {
                                edLog.Clear();
                                GC.Collect();
                                edLog.AppendText(Properties.CommonResource.logClearLog);
                            }
                            // The text is copied into a managed string first and the unmanaged
                            // BSTR is released after it. Freeing first would make the copy read
                            // released memory.
                            edLog.AppendText(Marshal.PtrToStringBSTR(pUnmanagedBSTR));
                            Marshal.FreeBSTR(pUnmanagedBSTR);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while appending is reduced to one fixed error line rather than
                    // rethrown, so the message loop keeps running.
                    edLog.AppendText(Properties.CommonResource.errWriteToLog);
                }
            }
            // Base processing runs for every message, including the two custom codes handled
            // above.
            base.WndProc(ref m);
        }
        #endregion

        /// <summary>
        /// Идентификатор текущего выбранного транспорта (для открытия диалога транспортов, транспортных логов)
        /// </summary>
        public int SelectedTransportLogId = 0;
        /// <summary>
        /// Дата текущего транспорта (для открытия диалога транспортов, транспортных логов)
        /// </summary>
        public DateTime SelectedTransportLogDate = DateTime.Now;

        /// <summary>
        /// Конструктор формы
        /// </summary>
        /// <param name="args">Аргументы запуска программы</param>
        public MainF(string[] args)
        {
            // процедура определяющая параметры запуска программы
            MainVar.cConfFileName = string.Format("{0}MailServer.cfg", Path.DirectorySeparatorChar);
            // Controls must exist before the language lookup below, because SetLang writes
            // captions into them.
            InitializeComponent();
            // Finds the configured language by ISO code. An unknown code falls back to "en", and
            // that code is stored back into the configuration so later reads agree.
            ILanguageTemplate selectLanguage = Languages.List.Find(element => element.ISOCode == Config.Instance.activeLanguage);
            if (selectLanguage == null)
            {
                Config.Instance.activeLanguage = "en";
                selectLanguage = Languages.List.Find(element => element.ISOCode == "en");
            }
            // Устанавливаем выбранный язык
            MainVar.SetLanguage(selectLanguage);
            SetLang();
            // CurrentCulture may be read-only, so a clone is modified to use "." as decimal
            // separator and then set on the UI thread. Numbers formatted or parsed on this thread
            // then use a dot, whatever the system locale.
            System.Globalization.CultureInfo curCultureCloneInfo = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            curCultureCloneInfo.NumberFormat.NumberDecimalSeparator = ".";

            System.Threading.Thread.CurrentThread.CurrentCulture = curCultureCloneInfo;
        }

        /// <summary>
        /// Локализация элементов окна
        /// </summary>
        public void SetLang()
        {
            // Applies every visible caption from the resource strings of the active language. It
            // can be called again after the language changes, because each assignment overwrites
            // the old text.
            this.Text = Properties.CommonResource.cMaketServer;
            AboutW.LangTitle = Properties.CommonResource.cMaketServer;
            
            mnFile.Text = Properties.CommonResource.colFile;
            mnOldDataErase.Text = Properties.CommonResource.cOldDataClean;
            mnJournal.Text = Properties.CommonResource.cJurWork;
            mnExit.Text = Properties.CommonResource.cExit;
            mnAb.Text = Properties.CommonResource.mnAbout;

            btStartAuto.Text = btStartAuto.ToolTipText = Properties.CommonResource.txtStartAutoSystemSendMaket;
            btAbout.Text = btAbout.ToolTipText = Properties.CommonResource.mnAbout;

            removeTask.Text = Properties.CommonResource.btDelete;

            unCollapse.Text = Properties.CommonResource.cHideToTray;
            unShow.Text = Properties.CommonResource.cShow;
            unExit.Text = Properties.CommonResource.mnExit1;

            // The four direction items share one localized prefix, and the fixed suffixes A+, A-,
            // R+ and R- are appended to it.
            toolStripMenuItem1.Text = Properties.CommonResource.cDr + "A+";
            toolStripMenuItem2.Text = Properties.CommonResource.cDr + "A-";
            toolStripMenuItem3.Text = Properties.CommonResource.cDr + "R+";
            toolStripMenuItem4.Text = Properties.CommonResource.cDr + "R-";
            отменитьToolStripMenuItem1.Text = Properties.CommonResource.cDrAll;

            notifyIc.Text = Properties.CommonResource.cServerSendRep;

            tsSetup.Text = Properties.CommonResource.txtOptionsSys;

            // Group box captions are padded with one space on each side so the text does not touch
            // the frame line.
            grbLogPath.Text = " " + Properties.CommonResource.cLogPathBox + " ";
            gbSetup.Text = " " + Properties.CommonResource.cStartProgParam + " ";

            cbToTray.Text = Properties.CommonResource.cbToTray;
            lDelay.Text = Properties.CommonResource.cDelayBD;
            cbAutoStart.Text = Properties.CommonResource.cAutoRun;

            chbWindowsAutorun.RegistryCaption = Properties.CommonResource.cbWindowsAuto;
            chbWindowsAutorun.RegistryErrorText = Properties.CommonResource.cAutostartSetError; ;

            cbClose2tray.Text = Properties.CommonResource.cHideToTray2;
            cbAutoLogin.Text = Properties.CommonResource.lblRequesterAutologin;
            lLogLevel.Text = Properties.CommonResource.clogDetail;
            lDataStorageDays.Text = Properties.CommonResource.cDataStorageDays;
            lblSector.Text = Properties.CommonResource.cMailerSector;
            

        }

        #region ==Работа с БД==================================================================
        /// <summary>
        /// Подключение к серверу СУБД, при успешном подключении - проверка на версию БД
        /// </summary>
        /// <returns>Результат попытки подключения: 0 - успешное подключение а нужной версией
        /// БД, код <> 0 подключение выполнить не удалось (нет подключения к серверу СУБД,
        /// неподдерживаемая версия БД и т.д.)</returns>
        private int TestAutoConnectToDB()
        {
            // Builds the connection string from the provider template and the credentials in the
            // configuration. It is stored in MainVar.ConStr, which ConnectToBase later reads as
            // well.
            MainVar.ConStr = string.Format(MainVar.GetConStr(), MainVar.GetProviderName(), Config.Instance.UserName,
                Config.Instance.Password, Config.Instance.Server, Config.Instance.DataBase);
            // The connection is opened and closed only to prove that the server can be reached.
            // The finally block disposes it whether or not Open throws.
            IDbConnection testConn = DM.getNewDbConnection(MainVar.ConStr);

            try
            {
                testConn.Open();
                testConn.Close();
            }
            finally
            {
                testConn.Dispose();
            }
            // Reaching this line means Open succeeded. Failures arrive only as exceptions, which
            // AutoConnectToBase catches, so the result is 0 on every path that returns.
            return 0;
        }

        /// <summary>
        /// Попытка автоматичиского поключения к БД
        /// </summary>
        /// <param name="minVers">Минимальная версия БД</param>
        /// <param name="baseVers">Версия БД, с которой удалось подключиться</param>
        /// <returns>true - попытка выполнена успешно</returns>
        public bool AutoConnectToBase(string minVers, ref string baseVers)
        {
            // Without autoLogin the method does nothing and returns false, and baseVers keeps its
            // incoming value.
            if (Config.Instance.autoLogin)
            {
                if (Config.Instance.autoLoginTimeout != 0)
                {
                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.logTimeOut + Config.Instance.autoLoginTimeout + " " + Properties.CommonResource.cSec + " )");
                }
                // Blocks the calling thread for the configured delay: 30 gives 30000 ms, during
                // which the window does not respond. With 0 there is no wait and no notice.
                Thread.Sleep(Config.Instance.autoLoginTimeout * 1000);

                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cAutoConnect);
                try
                {
                    try
                    {
                        // A connection failure is logged with its own message and returns false
                        // before the version check is attempted.
                        TestAutoConnectToDB();
                    }
                    catch (Exception ex)
                    {
                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cError + ": " + Properties.CommonResource.cAutoConnectErr, ex);
                        return false;
                    }
                    // Проверка версии БД
                    if (!MainVar.CheckVersion("MIN_VERS_MAIL", minVers))
                    {
                        // A database older than minVers throws here. The outer catch logs it and
                        // the method returns false without setting baseVers.
                        throw new Exception(Properties.CommonResource.cDBVersionError + " " + minVers);
                    }
                    // baseVers is written only after both the connection and the version check
                    // succeed.
                    baseVers = MainVar.GetParamStr("DB_VERSION", false);

                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cAutoConnectDbSuccess);
                    return true;
                }
                catch (Exception ex)
                {
                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cAutoConnectDbErr, ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Подключение к БД
        /// </summary>
        /// <param name="minVers">Минимально необходимая версия БД</param>
        /// <param name="baseVers">Версия БД с которой удалось подключиться</param>
        /// <returns>0 - нет ошибок, код <> 0 - есть ошибка</returns>
        public static int ConnectToBase(string minVers, ref string baseVers)
        {
            // Logs the target server, database type, database name, wait flag and sector before
            // any attempt, so a failed start still shows where it tried to connect.
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, String.Concat(Properties.CommonResource.logConnectTry,
                        Config.Instance.Server, "[", Config.Instance.DB_TYPE, "]:",
                        Config.Instance.DataBase, " (WaitDBConnect=",
                        Config.Instance.WaitDBConnect, ", Sector=",
                        Config.Instance.MailerSector, ")) ..."));
            // A nonzero code from Pwd.CheckPwd is returned as is, before any connection is made;
            // MainF_Load treats it as a failure and exits. The last argument is the auto-login
            // delay in milliseconds (10 seconds gives 10000), or -1 when autoLogin is off.
            var rtnCode = Pwd.CheckPwd(String.Empty, String.Empty, true, 5, true,
                Config.Instance.autoLogin ? Config.Instance.autoLoginTimeout * 1000 : -1);
            if (rtnCode != 0)
            {
                return rtnCode;
            }

            // Подключаемся к БД
            try
            {
                // Only for the MS database type is the connection opened here, to set the
                // day-month-year date format; for other types it is created but not opened in this
                // method.
                var testConn = DM.getNewDbConnection(MainVar.ConStr);

                if (MainVar.cDB_TYPE == "MS")
                {
                    testConn.Open();
                    DM.getNewDbCommand("Set dateformat dmy", testConn).ExecuteNonQuery();
                }

                // Проверка версии БД 
                if (!MainVar.CheckVersion("MIN_VERS_MAIL", minVers))
                {
                    // An old database version becomes an exception here and takes the same
                    // DB_ERROR path as a connection failure.
                    throw new Exception(Properties.CommonResource.cDBVersionError + " " + minVers);
                }
                baseVers = MainVar.GetParamStr("DB_VERSION", false);

                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cConnectDbSuccess);
            }
            catch (Exception ex)
            {
                // CatchException builds an exception that is thrown and caught at once. Its effect
                // is the log entry, and the empty catch keeps it from leaving this method.
                try
                {
                    // To log in log file
                    throw WWErrors.CatchException(1, ex, false, false, Properties.CommonResource.cDbConnectErrLook);
                }
                catch
                {
                }

                // Every failure inside the try is reported with the single DB_ERROR code, whatever
                // its cause.
                return (int)ErrorStatus.DB_ERROR; // Ошибка подключения к БД
            }
            return 0;
        }
        #endregion

        #region ==События, функции формы======================================================

        /// <summary>
        /// Startup order: connect (window mode only), write the start banner, create dbManager,
        /// start the automatic system if configured, fill the settings controls, start the status
        /// timer, remove missed archive data, and show today's log. Filling the controls raises
        /// their change handlers, which save the configuration again when a value actually changes.
        /// </summary>
        private void MainF_Load(object sender, EventArgs e)
        {
            // Подключаемся к базе данных системы transport net
            if (!MainVar.isService)
            {
                // Registers this form as the main form, only in window mode and before the
                // connection attempt.
                MainVar.mainForm = this;
                string baseVers = string.Empty;
                // On any nonzero status the process ends with that status as its exit code, after
                // logging the database version that was reached.
                int errStatus = ConnectToBase(MIN_DB_VERSION, ref baseVers);
                MainVar.DB_VERS = baseVers;

                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.logVersionDB + " " + baseVers);
                if (errStatus != (int)ErrorStatus.NO_ERROR)
                {
                    // A cancel status gets its own log line but still ends the process like any
                    // other error.
                    if (errStatus == (int)ErrorStatus.CANCEL)
                    {
                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cCancelConnect);
                    }

                    // The tray icon is disposed before Environment.Exit so that it does not remain
                    // in the notification area after the process is gone.
                    notifyIc?.Dispose();
                    Application.Exit();
                    Environment.Exit(errStatus);
                }
            }

            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, "*********************************************************");
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, (MainVar.isService ? Properties.CommonResource.cStartServiceSendRep : Properties.CommonResource.cStartSendRepServer));
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, (MainVar.isService ? Properties.CommonResource.cVersService : Properties.CommonResource.cAppVers) + " " + Application.ProductVersion);
            if (MainVar.isService)
            {
                try
                {
                    // In service mode a failure to create dbManager is only logged and startup
                    // continues; in window mode, below, the same failure propagates out of the
                    // Load handler.
                    Program.dbManager = dbManager.newInstance();
                }
                catch (Exception ex)
                {
                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cError + " dbManager: " + ex.Message);
                }
            }
            else
            {
                krManager.GlobalPaletteMode = PaletteModeManager.Office2007Blue;

                Program.dbManager = dbManager.newInstance();
            }

            // Запускаем систему автоматически, если параметр запуска задан в true
            // или задано - запуск в режиме сервиса, чтобы не запускать вручную
            if (Config.Instance.autoStart || MainVar.isService)
            {
                // The click handler toggles Checked, so it is set false first. PerformClick then
                // leaves the button checked and the automatic system started.
                lblStatusMode.Text = Properties.CommonResource.logAutoSystemWork;
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, lblStatusMode.Text);
                btStartAuto.Checked = false;
                btStartAuto.PerformClick();
            }
            else
            {
                lblStatusMode.Text = Properties.CommonResource.logAutoSystemManualWork;
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, lblStatusMode.Text);
            }

            // Вывод имени сервера, имени БД
            if (!MainVar.isService)
            {
                // The status bar shows user, server, database, database type and version, each as
                // "<label>-<value>", with the type and version inside parentheses.
                lblStatusConnect.Text = string.Format("{0}-{1} {2}-{3}  {4}-{5} ({6}, {7}-{8})",
                    Properties.CommonResource.cUser, Config.Instance.UserName,
                    Properties.CommonResource.cServer, Config.Instance.Server,
                    Properties.CommonResource.cDB2, Config.Instance.DataBase,
                    Config.Instance.DB_TYPE, Properties.CommonResource.cDBvers, MainVar.GetParamStr("DB_VERSION", false));
            }

            // Задание функций интерфейса по связке с окном аутентификации
            if (MainVar.UserInfo.useEcRole)
            {
                // With role-based access, a read-only grant for the mail server disables the
                // startup and log-path groups, so those settings cannot be changed from this
                // window.
                MainVar.MailTSReadOnly = MainVar.UserInfo.getAppAccess(AppList.MAILSERV) == AppAccess.READ_ONLY;
                // Если роль только для чтения - отключены элементы изменения настроек
                gbSetup.Enabled = !MainVar.MailTSReadOnly;
                grbLogPath.Enabled = !MainVar.MailTSReadOnly;
            }

            // Заполнение значений из конфигурационного файла
            cbToTray.Checked = Config.Instance.toTray;
            // Without auto-login the delay field and its label are disabled, matching what
            // cbAutoLogin_CheckedChanged does when the box is cleared.
            cbAutoLogin.Checked = Config.Instance.autoLogin;
            if (!Config.Instance.autoLogin)
            {
                edDelay.Enabled = false;
                lDelay.Enabled = false;
            }
            // The designer limits edDelay to 0..300 seconds, so the stored delay must lie in that
            // range to be shown.
            edDelay.Value = Config.Instance.autoLoginTimeout;
            // A LoggerLevel of 0 takes the legacy logLevel value, and the result is clamped to
            // 1..4, the range of the edLogLevel control.
            if (Config.Instance.LoggerLevel == 0)
            {
                Config.Instance.LoggerLevel = Config.Instance.logLevel;
            }
            if (Config.Instance.LoggerLevel > 4)
            {
                Config.Instance.LoggerLevel = 4;
            }
            else if (Config.Instance.LoggerLevel < 1)
            {
                Config.Instance.LoggerLevel = 1;
            }
            // The value is set after the clamp, so it always lies within the control's 1..4 range.
            edLogLevel.Value = Config.Instance.LoggerLevel;
            // Setting the text raises edLogsDir_TextChanged, which expands a leading "." and saves
            // the directory if it differs from the stored one.
            edLogsDir.Text = Config.Instance.logDir;
            // cbAutoStart and cbClose2tray raise their handlers here as well, which write the same
            // values back and save.
            cbAutoStart.Checked = Config.Instance.autoStart;
            cbClose2tray.Checked = Config.Instance.close2Tray;
            // The designer limits edDataStorageDays to 0..365, where 0 means no limit.
            edDataStorageDays.Value = Config.Instance.DataStorageDays;

            // Sectors are used only when the database parameter USE_MAILER_SECTORS is "1". Sector
            // 3, for example, gives the title and tray text a " - 3" suffix. Otherwise the sector
            // is forced to 1 and its controls are hidden.
            if (MainVar.GetParamStrV2("USE_MAILER_SECTORS", "0") == "1")
            {
                nudSector.Value = Config.Instance.MailerSector;
                Text = Properties.CommonResource.cMaketServer + sectorNumberHeader + Config.Instance.MailerSector;
                notifyIc.Text = Properties.CommonResource.cServerSendRep + sectorNumberHeader + Config.Instance.MailerSector;
            }
            else
            {
                Config.Instance.MailerSector = 1;
                lblSector.Visible = nudSector.Visible = false;
            }

            // Restarts the automatic system when the button was left pressed earlier (the flag is
            // set by btStartAuto_Click). The autoStart check keeps it from being started a second
            // time after the start above.
            if (Program.IsPressedBt_StartAuto && !Config.Instance.autoStart)
            {
                btStartAuto.Checked = false;
                btStartAuto.PerformClick();
            }

            // Выпадающее дерево с выбором нужного транспорта
            if (!MainVar.isService)
            {
                // Tree images and the last selected tab are restored only in window mode.
                MainVar.ilConfTree = new imListControl().ilConfTree;
                Common.dbManager.dm.LoadTreeImg(MainVar.ilConfTree);

                // Restores the tab saved by MainF_FormClosing.
                TC.SelectedIndex = Config.Instance.SelectedTab;
            }

            // Status is saved once now. After that, timerStateWriter_Tick repeats the save at
            // intervals of at least one minute.
            Program.dbManager.SaveCurrentStatus();
            timerStateWriter.Enabled = true;

            // Удаление архивных данных, возможно пропущенных за время выключенного состояния
            Program.dbManager.DeleteOldArchiveDataYearly(Config.Instance.autoStart || btStartAuto.Checked);

            // Показываем лог
            dtJur_ValueChanged(sender, e);
        }

        /// <summary>
        /// Выполняется после возврата окна на экран (from minimized -> to normal)... 
        /// </summary>
        private void MainF_Shown(object sender, EventArgs e)
        {
            // A service has no visible window, so the saved geometry is not applied.
            if (MainVar.isService)
            {
                return;
            }

            // A saved position with a negative coordinate falls back to the top-left corner. A
            // window saved at X -8, for example, reopens at 0,0.
            Location = Config.Instance.wPoint.X >= 0 && Config.Instance.wPoint.Y >= 0
                ? Config.Instance.wPoint
                : new Point(0, 0);

            // With toTray on, the saved window state is replaced by Minimized, and
            // MainF_SizeChanged then hides the window behind the tray icon.
            WindowState = Config.Instance.toTray ? FormWindowState.Minimized : Config.Instance.wFormState;
            Size = Config.Instance.wSize;
        }

        private void MainF_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Service mode, and any close not started by the user (such as Application.Exit or
            // system shutdown), closes at once without confirmation or saving.
            if (MainVar.isService || e.CloseReason != CloseReason.UserClosing)
            {
                 e.Cancel = false;
                 return;
            }

            // The close box only minimizes when close2Tray is on. The menu and tray exit items set
            // menuExit to skip this step.
            if (Config.Instance.close2Tray && !menuExit)
            {
                WindowState = FormWindowState.Minimized;
                e.Cancel = true;
                return;
            }

            // menuExit is cleared here, so if the confirmation below is cancelled, a later click
            // on the close box minimizes again.
            menuExit = false;

            if (Program.dbManager != null && !MainVar.isService &&
                MessageBox.Show(Properties.CommonResource.mConfirmExit,
                Properties.CommonResource.logAppClose, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                // Cancelling the confirmation keeps the window open and sets Program.Aborting.
                Program.Aborting = true;
                e.Cancel = true;
                return;
            }

            Config.Instance.wFormState = WindowState;
            // RestoreBounds supplies the normal-state bounds when the window is minimized or
            // maximized. A window maximized from 800x600 saves 800x600 rather than the screen
            // size.
            Config.Instance.wSize = WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size;
            Config.Instance.wPoint = WindowState == FormWindowState.Normal ? Location : RestoreBounds.Location;
            Config.Instance.SelectedTab = TC.SelectedIndex;
            // The tab index is saved too, and MainF_Load restores it on the next start.
            Config.Instance.Save();
        }

        private void MainF_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Logs the end of the program after the window has closed.
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cCloseProgram);
        }

        /// <summary>
        /// Вызов окна с информацией о программе
        /// </summary>
        private void mnAbout_Click(object sender, EventArgs e)
        {
            // The About dialog is shown modally. Any exception from it is discarded, and it is
            // disposed in the finally block.
            AboutW fr = new AboutW();
            try
            {
                // Вызов формы о программе
                fr.ShowDialog();
            }
            catch
            {
            }
            finally
            {
                fr.Dispose();
                fr = null;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The configuration is saved and menuExit is set before Close, so MainF_FormClosing
            // skips the tray shortcut but still asks for confirmation.
            Config.Instance.Save();
            menuExit = true;
            this.Close();
        }

        private void MainF_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the window from the taskbar and leaves only the tray icon.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
                notifyIc.Visible = true;
            }
        }

        private void notifyIc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon shows the window again in its normal state.
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Запуск/остановка автоматической системы приема-передачи макетов
        /// </summary>
        private void btStartAuto_Click(object sender, EventArgs e1)
        {
            // The button toggles itself here. The new state is copied into
            // Program.IsPressedBt_StartAuto, which MainF_Load reads to restart the system.
            btStartAuto.Checked = !btStartAuto.Checked;
            Program.IsPressedBt_StartAuto = btStartAuto.Checked;

            // Запускаем автоматическую систему приема-передачи макетов
            if (btStartAuto.Checked)
            {
                btStartAuto.ToolTipText = Properties.CommonResource.txtStopAutoSendMaket;
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.txtStartAutoSystemSendMaket);
                // Collects today's tasks of every transport into a dictionary of task id to active
                // flag, used only for the counts logged below. With no transports the dictionary
                // stays empty and the counts are 0.
                var taskState = new Dictionary<int, bool>();
                 var tranks = Program.dbManager.GetTransports();
                if (tranks != null)
                {
                    taskState = tranks.SelectMany(t => Program.dbManager.GetTasksByTransport(t.TransportId, DateTime.Now)).ToDictionary(t => t.TaskId, t => t.IsActive);
                }

                // Five tasks with three active, for example, log the found-active message with 5
                // and 3. With none active, the no-active message is logged.
                var actCnt = taskState.Count(t => t.Value);
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, actCnt == 0
                    ? Properties.CommonResource.msgNoActiveTask
                    : Properties.CommonResource.msgFindActiveTask, taskState.Count, actCnt);

                // Only the timer is enabled. The first scheduled pass runs when timerTaskLuncher
                // first ticks, one interval (60 seconds) later.
                timerTaskLuncher.Enabled = true;
            }
            else // останавливаем автоматическую систему приема-передачи макетов
            {
                btStartAuto.ToolTipText = Properties.CommonResource.btStartAutoSystemSendMaket;
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.txtStopAutoSendMaketConsole);
                // Stopping only disables the timer. A pass already inside CheckTransportsActuality
                // is not interrupted by this.
                timerTaskLuncher.Enabled = false;
            }
        }

        /// <summary>
        /// Перерисовка списка журнала работы с новой датой
        /// </summary>
        private void dtJur_ValueChanged(object sender, EventArgs e)
        {
            // When called from another thread, the redraw is marshalled to the UI thread with
            // Invoke, because the list box may only be changed on the thread that created it.
            if (klbLogFilesList.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => RedrawLogsList(true)));
                return;
            }

            RedrawLogsList(true);
        }

        /// <summary>
        /// Обновление списка лог-файлов за выбранную в настройках (или при запуске системы) дату
        /// </summary>
        /// <param name="saveSelection">Cохранить выделение выбранного элемента</param>
        public void RedrawLogsList(bool saveSelection)
        {
            // Remembers the transport id of the current item so the same transport can be selected
            // after the list is rebuilt. The value is 0 when nothing is selected or the selection
            // is not kept, and 0 is also the id of the common log.
            var selTransport = saveSelection && klbLogFilesList.SelectedItem != null ?
                ((LogListItem) klbLogFilesList.SelectedItem).TransportId : 0;
            // The list is cleared first, so a rebuild always starts from no items and no
            // selection.
            klbLogFilesList.Items.Clear();
            
            // The log directory is created if missing, so the file search below never fails on a
            // missing path.
            if (!Directory.Exists(Config.Instance.logDir))
            {
                Directory.CreateDirectory(Config.Instance.logDir);
            }

            // For the picked day, the common log is "yyyyMMdd.log" and each transport log is
            // "yyyyMMdd_<id>.log" in the same directory.
            var commonLog = Path.Combine(Config.Instance.logDir, dtJur.Value.ToString("yyyyMMdd") + ".log");
            var commonLogFile = File.Exists(commonLog) ? commonLog : string.Empty;
            var logFiles = Directory.GetFileSystemEntries(Config.Instance.logDir, dtJur.Value.ToString("yyyyMMdd") + "_*.log");
            // With no files for the day, a single text item is shown and selection is switched
            // off. klbLogFilesList_SelectedIndexChanged returns early when selection is off, so
            // this item is never cast to LogListItem.
            if (string.IsNullOrEmpty(commonLogFile) && logFiles.Length == 0)
            {
                edLog.Clear();
                klbLogFilesList.Items.Add(Properties.CommonResource.msgNoLogFile);
                klbLogFilesList.SelectionMode = SelectionMode.None;;
                return;
            }

            // Selection is switched back on, because a previous redraw may have switched it off.
            klbLogFilesList.SelectionMode = SelectionMode.One;

            // Добавим общий лог-Файл
            if (!string.IsNullOrEmpty(commonLogFile))
            {
                // The common log is listed first, with transport id 0.
                klbLogFilesList.Items.Add(new LogListItem(Properties.CommonResource.cCommon, 0, commonLogFile));
            }

            // Добавим индивидуальные логи по транспортам
            foreach (var logFile in logFiles)
            {
                // The text after the last "_" is read as the transport id: "..._17" gives 17, and
                // its name comes from GetTransportRecord(17). A suffix that is not a number keeps
                // id 0 and the placeholder name.
                commonLog = Path.GetFileNameWithoutExtension(logFile);
                var transportName = Properties.CommonResource.cNameNotDef;
                int transportId = 0;
                if (int.TryParse(commonLog.Substring(commonLog.LastIndexOf('_') + 1), out transportId))
                {
                    transportName = Program.dbManager.GetTransportRecord(transportId).TransportName;
                }

                // The caption has the form "#17 - <name>", using the shared separator.
                klbLogFilesList.Items.Add(new LogListItem("#" + transportId + sectorNumberHeader + transportName, transportId, logFile));
            }

            if (saveSelection)
            {
                // If the remembered transport has no file on the new day, FirstOrDefault gives
                // null and no item is selected.
                klbLogFilesList.SelectedItem = klbLogFilesList.Items.Cast<LogListItem>().FirstOrDefault(i => i.TransportId == selTransport);
            }
            else
            {
                // Without kept selection the first item is chosen, which is the common log
                // whenever it exists.
                klbLogFilesList.SelectedIndex = 0;
            }

            try
            {  
                // The handler is also called directly, so the text box is reloaded even when
                // setting the selection raised no change event. Any exception it throws is
                // dropped.
                klbLogFilesList_SelectedIndexChanged(null, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Проверка фактического состояния транспортов
        /// </summary>
        public void CheckTransportsActuality()
        {
            // The pass runs only when GlobalRequestID is -1. While another owner holds it, the
            // pass returns at once. A busy message is logged unless the owner is the old-data
            // deletion (-2).
            if (this.GlobalRequestID != -1)
            {
                if (this.GlobalRequestID != -2)
                {
                    WWErrors.ToConsole(MsgLevel.Normal, 0, ARM.Properties.CommonResource.msgProcessMaketOut);
                }
                return;
            }

            // Marks a scheduled pass as running. The finally block below resets the marker to -1
            // on every exit, including the early return when there are no tasks and any exception.
            this.GlobalRequestID = 0;
            try
            {
                List<STransportPeriodity> tasks = ARM.Program.dbManager.GetTransportPeriodity();
                if (tasks == null)
                    return;
                //DateTime.Now - дату запуска, далее - сравниваем время
                DateTime dtNow = DateTime.Now;
                //Перебираем задачи
                foreach (STransportPeriodity sTransportPeriodity in tasks)
                {
                    // Filters by day type. A transport that does not run today is skipped with
                    // continue, which here moves to the next transport. Any other Periodity value
                    // passes on every day.
                    switch (sTransportPeriodity.Periodity)
                    {
                        //3– в определённые дни недели (WeekSchedule – битовая маска дней недели)
                        case 3:
                            // Bit n of WeekSchedule stands for DayOfWeek n, with Sunday as 0 and
                            // Saturday as 6. A mask of 34 (bits 1 and 5) runs on Monday and
                            // Friday.
                            if ((sTransportPeriodity.WeekSchedule & (1 << (int)dtNow.DayOfWeek)) == 0)
                            {
                                continue;
                            }
                            break;
                        //1– по будним дням
                        case 1:
                            // Weekday schedules skip Saturday and Sunday.
                            if (dtNow.DayOfWeek == DayOfWeek.Saturday)
                            {
                                continue;
                            }
                            if (dtNow.DayOfWeek == DayOfWeek.Sunday)
                            {
                                continue;
                            }
                            break;
                        //2– по выходным дням
                        case 2:
                            // Weekend schedules run only on Saturday and Sunday.
                            if (dtNow.DayOfWeek != DayOfWeek.Saturday && dtNow.DayOfWeek != DayOfWeek.Sunday)
                            {
                                continue;
                            }
                            break;
                        // 4 – ежемесячно (WeekSchedule – число месяца)
                        case 4:
                            // A day beyond the end of the month is moved to the last day. A
                            // schedule for the 31st runs on the 30th in a 30-day month and on the
                            // 28th in a 28-day February.
                            int iReestrDay = sTransportPeriodity.WeekSchedule;                            
                            if (iReestrDay > DateTime.DaysInMonth(dtNow.Year, dtNow.Month))
                            {
                                iReestrDay = DateTime.DaysInMonth(dtNow.Year, dtNow.Month);
                            }
                            if (dtNow.Day != iReestrDay)
                            {
                                continue;
                            }
                            break;
                        default:
                            break;
                    }


                    // The start and finish times are joined to today's date and parsed with the
                    // date-time format without seconds. A time that fails to parse leaves
                    // DateTime.MinValue.
                    DateTime.TryParseExact(dtNow.ToString(ARM.MainVar.cDT) + " " +
                                                    sTransportPeriodity.IntervalStart, ARM.MainVar.cDTimeWithoutSec, null, System.Globalization.DateTimeStyles.None, out DateTime timeStart);
                    DateTime.TryParseExact(dtNow.ToString(ARM.MainVar.cDT) + " " +
                                                    sTransportPeriodity.IntervalFinish, ARM.MainVar.cDTimeWithoutSec, null, System.Globalization.DateTimeStyles.None, out DateTime timeEnd);
                    // A zero-length window is skipped. This includes the case where both times
                    // failed to parse and are both MinValue.
                    if (timeStart == timeEnd)
                    {
                        continue;
                    }
                    // A window that crosses midnight is shifted around now. For 22:00-02:00, at
                    // 23:00 the end moves to tomorrow 02:00, and at 01:00 the start moves to
                    // yesterday 22:00. At 12:00 neither shift applies, and the window test below
                    // fails.
                    if (timeStart > timeEnd)
                    {
                        if (dtNow >= timeStart)
                        {
                            timeEnd = timeEnd.AddDays(1);
                        }
                        else if(dtNow <= timeEnd)
                        {
                            timeStart = timeStart.AddDays(-1);
                        }                        
                    }
                    DateTime pointTime = DateTime.MinValue;
                    DateTime pointTimeLeave = DateTime.MinValue;
                    if (dtNow >= timeStart && dtNow <= timeEnd)
                    {
                        // Time of the last successful transfer for this transport, used below both
                        // to enter slot processing and to choose a slot.
                        DateTime dttm = ARM.Program.dbManager.GetTransportLastSuccessTransfer(sTransportPeriodity.TransportId);

                        // Continuous receiving runs on every pass inside the window, whatever the
                        // last success time. The run is for the previous day's date.
                        if ((sTransportPeriodity.Direction == TransferDirections.RECEIVING) && (sTransportPeriodity.Continuously))
                        {
                            // Работаем в непрерывном режиме
                            ARM.GUI.BackgroundTask backgroundTask = new ARM.GUI.BackgroundTask(ARM.GUI.BgTaskType.Automatic, sTransportPeriodity.TransportId, dtNow.Date.AddDays(-1));
                            backgroundTask.TasksProcessing(true);
                        }
                        else if (dttm < timeStart || (sTransportPeriodity.Direction == TransferDirections.SENDING && sTransportPeriodity.SendToFirstSuccess))
                        {
                            // The window is split into RetryNumber equal slots, and 0 is treated
                            // as one slot. A 08:00-10:00 window with RetryNumber 4 gives
                            // 1800-second slots: 08:00, 08:30, 09:00 and 09:30.
                            double timeRange = (timeEnd - timeStart).TotalSeconds / (sTransportPeriodity.RetryNumber == 0 ? 1 : sTransportPeriodity.RetryNumber);

                            // The loop walks the slots by index. The increment happens inside the
                            // slot-end computation, so the loop ends after RetryNumber slots, or
                            // after one slot when RetryNumber is 0.
                            int startPoint = 0;
                            // Time of the last failed transfer. It keeps a slot from being retried
                            // after it has already failed in that slot.
                            DateTime wrongTime = ARM.Program.dbManager.GetTransportLastWrongTransfer(sTransportPeriodity.TransportId);
                            do 
                            {
                                pointTime = timeStart.AddSeconds(timeRange * startPoint);
                                pointTimeLeave = timeStart.AddSeconds(timeRange * (++startPoint));

                                // A slot is used only if now lies inside it and it ends inside the
                                // window. At 08:45 in the example above, only the 08:30-09:00 slot
                                // passes.
                                if (pointTime > dtNow || dtNow > pointTimeLeave || pointTimeLeave > timeEnd)
                                {
                                    continue;
                                }

                                // A failure recorded inside this slot blocks any further attempt
                                // until the next slot begins.
                                if (wrongTime >= pointTime && wrongTime <= pointTimeLeave)
                                {
                                    continue;
                                }

                                // A run starts only if the last success is older than the slot
                                // start, so a slot that has already succeeded is not run again.
                                if (dttm < pointTime)
                                {
                                    // Automatic runs always process the previous day's data.
                                    ARM.GUI.BackgroundTask backgroundTask = new ARM.GUI.BackgroundTask(ARM.GUI.BgTaskType.Automatic, sTransportPeriodity.TransportId, dtNow.Date.AddDays(-1));
                                    var res = backgroundTask.TasksProcessing(true);

                                    switch (res)
                                    {
                                        case ETaskResult.AllOk:
                                            // Success time is recorded only for sending. A
                                            // successful receive leaves the stored success time
                                            // unchanged.
                                            if (sTransportPeriodity.Direction != TransferDirections.SENDING)
                                            {
                                                break;
                                            }

                                            ARM.Program.dbManager.SetTransportLastSuccessTransfer(sTransportPeriodity.TransportId, dtNow);
                                            break;
                                        case ETaskResult.ConnectionError:
                                            // After a connection error the run is repeated at
                                            // once, up to RetransmittingCnt more times, giving at
                                            // most three runs when the count is 2. Success records
                                            // the success time and a data error records a failure;
                                            // either one stops the retries.
                                            for (int i = ARM.Config.Instance.RetransmittingCnt; i > 0; i--)
                                            {
                                                res = backgroundTask.TasksProcessing(true);
                                                if (res == ETaskResult.AllOk)
                                                {
                                                    ARM.Program.dbManager.SetTransportLastSuccessTransfer(sTransportPeriodity.TransportId, dtNow);
                                                    break;
                                                }
                                                if (res == ETaskResult.DataError)
                                                {
                                                    ARM.Program.dbManager.SetTransportLastWrongTransfer(sTransportPeriodity.TransportId, dtNow);
                                                    break;
                                                }
                                            }
                                            // If the last attempt still failed to connect, the
                                            // failure time is recorded, which blocks the rest of
                                            // this slot. A count of 0 goes straight to this line.
                                            if (res != ETaskResult.ConnectionError)
                                            {
                                                break;
                                            }
                                            ARM.Program.dbManager.SetTransportLastWrongTransfer(sTransportPeriodity.TransportId, dtNow);
                                            break;
                                        default:
                                            // Any other result, such as a data error on the first
                                            // run, records the failure time and blocks the rest of
                                            // the slot.
                                            ARM.Program.dbManager.SetTransportLastWrongTransfer(sTransportPeriodity.TransportId, dtNow);
                                            break;
                                    }
                                }

                            } while (startPoint < sTransportPeriodity.RetryNumber);
                        }
                    }

                }
            }
            finally
            {
                // Always gives the marker back, so the next tick or a remote request can proceed.
                this.GlobalRequestID = -1;
            }
        }

        /// <summary>
        /// Выпонение задач по таймеру 
        /// </summary>
        private void timerTaskLuncher_Tick(object sender, EventArgs e)
        {
            // The timer is paused during the pass, so the next interval is counted from its end.
            // It is switched back on even after an exception, which is logged.
            timerTaskLuncher.Enabled = false;
            try
            {
                this.CheckTransportsActuality();
                // A full collection is forced after each pass.
                GC.Collect();
            }
            catch (Exception ex)
            {
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, "Помилка: " + ex);
            }
            timerTaskLuncher.Enabled = true;
        }

        /// <summary>
        /// Автоподключение к БД ВКЛ/ВЫКЛ
        /// </summary>
        private void cbAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // The delay field and its label are enabled only while auto-login is on. The choice is
            // saved at once.
            lDelay.Enabled = cbAutoLogin.Checked;
            edDelay.Enabled = cbAutoLogin.Checked;
            Config.Instance.autoLogin = cbAutoLogin.Checked;
            Config.Instance.Save();
        }

        /// <summary>
        /// Возвращает строковое значение - "Прием"/"Передача"/"Неопределено"
        /// </summary>
        /// <param name="direct">Код направления</param>
        public static string DirectionToString(TransferDirections direct)
        {
            // Only sending and receiving have their own text. Every other value gives the
            // undefined text.
            switch (direct)
            {
                case TransferDirections.SENDING:
                    return Properties.CommonResource.cDispatch;
                case TransferDirections.RECEIVING:
                    return Properties.CommonResource.cReception;
            }
            return Properties.CommonResource.txtIndefin;
        }

        /// <summary>
        /// Сворачивать в трей ВКЛ/ВЫКЛ
        /// </summary>
        private void cbToTray_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once. MainF_Shown reads this value on the next start to open the window
            // minimized.
            Config.Instance.toTray = cbToTray.Checked;
            Config.Instance.Save();
        }

        /// <summary>
        /// Автозапуск автоматической системы приема-передачи макетов ВКЛ/ВЫКЛ
        /// </summary>
        private void cbAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once. MainF_Load reads it to start the automatic system without a click.
            Config.Instance.autoStart = cbAutoStart.Checked;
            Config.Instance.Save();
        }

        /// <summary>
        /// Задержка перед подключением (количество секунд)
        /// </summary>
        private void edDelay_ValueChanged(object sender, EventArgs e)
        {
            // Stored as whole seconds. AutoConnectToBase multiplies it by 1000 for its wait.
            Config.Instance.autoLoginTimeout = (int)edDelay.Value;
            Config.Instance.Save();
        }

        /// <summary>
        /// Выбор каталога, в котором программа будет размещать лог-файлы на жестком диске
        /// </summary>
        private void edLogsDir_TextChanged(object sender, EventArgs e)
        {
            // A leading "." is replaced by the application base directory, with the rest of the
            // text appended as is. Setting Text raises this handler again with the expanded path,
            // and that second call saves it.
            if (edLogsDir.Text.IndexOf(".") == 0)
            {
                edLogsDir.Text = AppDomain.CurrentDomain.BaseDirectory + edLogsDir.Text.Substring(1);
            }
            // An empty path, or one equal to the stored directory, is not saved.
            if (Config.Instance.logDir != edLogsDir.Text && !string.IsNullOrEmpty(edLogsDir.Text))
            {
                Config.Instance.logDir = edLogsDir.Text;
                Config.Instance.Save();
            }
        }

        /// <summary>
        /// Удаление старых данных - поток выполнения
        /// </summary>
        private void bgwDeleteOldData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. The cutoff is today's midnight minus the storage days, so
            // with 30 days everything older than 30 days before today is deleted. With 0 nothing
            // is deleted.
            if (Config.Instance.DataStorageDays > 0)
            {
                DateTime dtDel = DateTime.Now;
                dtDel = dtDel.Date;
                dtDel = dtDel.AddDays(-Config.Instance.DataStorageDays);
                Program.dbManager.DeleteOldArchiveData(MainVar.localDM, dtDel, false);
            }
        }

        /// <summary>
        /// Удаление старых данных - окончание выполнения
        /// </summary>
        private void bgwDeleteOldData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the deletion, including one that threw. It clears the
            // three markers set when the deletion started, which frees remote requests and
            // scheduled passes again.
            Program.DeletingOldData = false;
            Program.ConfigTaskTimerLock1 = false;
            GlobalRequestID = -1;
        }

        #region   ==Таймеры==================================================================
        /// <summary>
        /// Runs every second and does three jobs in order: status saving, starting old-data
        /// deletion, and handling one remote request. A failure in any of them is logged by the
        /// outer catch and the next tick tries again.
        /// </summary>
        private void timerStateWriter_Tick(object sender, EventArgs e)
        {
            try
            {
                // Status is saved at most once a minute. With a stamp at 10:00:00, ticks before
                // 10:01:00 skip the save.
                lock (Program.StatusTimerLock)
                {
                    if (Program.StatusTimerStamp.AddMinutes(1) <= DateTime.Now)
                    {
                        Program.StatusTimerStamp = DateTime.Now;
                        Program.dbManager.SaveCurrentStatus();
                    }
                }

                // Удаление архивных данных уже  расчитано время в потоке
                // выполнения - здесь только условия использования
                if (Config.Instance.DataStorageDays > 0 && !Program.DeletingOldData && GlobalRequestID == -1)
                {
                    // Deletion starts only when storage days are set, no deletion is running and
                    // no transfer owns GlobalRequestID. It then starts at most once every six
                    // hours: after a start at 06:00, the next is 12:00 or later. The markers set
                    // here block remote requests and scheduled passes until RunWorkerCompleted
                    // clears them.
                    lock (Program.DeleteOldDataLock)
                    {
                        if (Program.DeleteOldDataStamp.AddHours(6) <= DateTime.Now)
                        {
                            Program.DeletingOldData = true;
                            Program.ConfigTaskTimerLock1 = true;
                            GlobalRequestID = -2;
                            Program.DeleteOldDataStamp = DateTime.Now;
                            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.logDelOldArcRec + "...");
                            bgwDeleteOldData.RunWorkerAsync();
                        }
                    }
                }

                // Проверка удаленных запросов
                if (Program.ConfigTaskTimerLock1)
                {
                    // Remote requests wait while a deletion runs. Within this method the flag is
                    // always cleared before it returns.
                    return;
                }

                lock (Program.ConfigTaskTimerLock)
                {
                    // The remote queue is polled at most once every three seconds, however often
                    // the timer ticks.
                    if (Program.ConfigTaskTimerStamp.AddSeconds(3) > DateTime.Now)
                    {
                        return;
                    }

                    var ans = false;
                    // Marks a remote request in progress until the flag is cleared on each path
                    // below.
                    Program.ConfigTaskTimerLock1 = true;
                    Program.ConfigTaskTimerStamp = DateTime.Now;

                    // Old remote requests are purged before a new one is taken. A non-empty result
                    // is logged.
                    string delC = Program.dbManager.DelOldRemoteRequest();
                    if (!string.IsNullOrEmpty(delC))
                    {
                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cDelOldRemoteRequests + ":" + delC);
                    }

                    SRemoteRequest request;
                    // Only one request is handled per poll. Later ones wait for a following tick.
                    if (CheckConfigCommand(out request))
                    {
                        switch (request.Command)
                        {
                            case ConfigRemoteCmd.TaskReqByIDTask:
                            case ConfigRemoteCmd.TaskReqByIDTransport:
                            case ConfigRemoteCmd.UPPDManualDataAsking:
                            case ConfigRemoteCmd.UPPDManualDataSending:
                            case ConfigRemoteCmd.ReadyMaketDataAsking:
                            case ConfigRemoteCmd.ReadyMaketDataSending:

                                // AddInfo is split on '|': [0] is the task id, or the transport id
                                // for TaskReqByIDTransport; [1] is "1" to clear errors; [3], when
                                // present, is "1" to save the template to the archive. With fewer
                                // than two fields the request is marked done with ERROR.
                                var param = request.AddInfo.Split(new[] {'|'});
                                if (param.Length < 2)
                                {
                                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cErrReadField);
                                    Program.ConfigTaskTimerLock1 = false;
                                    Program.dbManager.SetDoneFlag(request.IdRequest, (int)ErrorStatus.ERROR);
                                    return;
                                }

                                SpecLog spl = null;
                                try
                                {
                                    // В зависимости от команды - нужно обработать транспорт или задачу
                                    bool byTransport = request.Command == ConfigRemoteCmd.TaskReqByIDTransport;
                                    // Convert.ToInt32 throws on a field that is not a number. The
                                    // catch below marks the request as an error.
                                    bool clearError = Convert.ToInt32(param[1]) == 1;
                                    bool saveMaketToArchive = param.Length > 3 && Convert.ToInt32(param[3]) == 1;

                                    int taskId = Convert.ToInt32(param[0]);
                                    // For a transport request the id is the transport itself. For
                                    // a task request the owning transport is looked up, and its
                                    // log file is the one watched below.
                                    int trId = byTransport ? taskId : Program.dbManager.GetTransportByTaskId(taskId);

                                    // A scheduled pass or a deletion in progress makes the request
                                    // fail with ERROR instead of waiting.
                                    if (GlobalRequestID != -1)
                                    {
                                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cProcessLocalSendMaket);
                                        Program.ConfigTaskTimerLock1 = false;
                                        Program.dbManager.SetDoneFlag(request.IdRequest, (int)ErrorStatus.ERROR);
                                        return;
                                    }

                                    // The request takes ownership, which keeps scheduled passes
                                    // out while it runs.
                                    GlobalRequestID = request.IdRequest;

                                    // A running automatic system is paused for the request. ans
                                    // records that it must be resumed at the end.
                                    if (btStartAuto.Checked)
                                    {
                                        ans = true;
                                        btStartAuto.Checked = false;
                                        timerTaskLuncher.Enabled = false;
                                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cStopAutoSendMaket);
                                    }

                                    // The four data commands map to manual steps. Task and
                                    // transport requests run with NONE.
                                    UPPDManualStep manualStep;
                                    switch (request.Command)
                                    {
                                        case ConfigRemoteCmd.UPPDManualDataAsking: manualStep = UPPDManualStep.UPPD_DATA_ASKING; break;
                                        case ConfigRemoteCmd.UPPDManualDataSending: manualStep = UPPDManualStep.UPPD_DATA_SENDING; break;
                                        case ConfigRemoteCmd.ReadyMaketDataAsking: manualStep = UPPDManualStep.READY_MAKET_ASKING; break;
                                        case ConfigRemoteCmd.ReadyMaketDataSending: manualStep = UPPDManualStep.READY_MAKET_SENDING; break;
                                        default: manualStep = UPPDManualStep.NONE; break;
                                    }

                                    // Watches the transport's log file under this request id. Any
                                    // message returned by StartWatching is logged.
                                    spl = new SpecLog(TaskType.Mailer, request.IdRequest, WWErrors.GetLogFileName(trId));
                                    spl.StartWatching(out var fnAns);
                                    if (!string.IsNullOrEmpty(fnAns))
                                    {
                                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, fnAns);
                                    }

                                    // The task runs by transport or by task for the request's
                                    // date. Manual steps are passed in, and the task is disposed
                                    // when the block ends.
                                    using (var backgroundTask = new ARM.GUI.BackgroundTask(
                                        byTransport ? ARM.GUI.BgTaskType.ByTransport : ARM.GUI.BgTaskType.ByTask, taskId, request.DtData, true, manualStep))
                                    {
                                        backgroundTask.saveMaketToArchive = saveMaketToArchive;
                                        if (backgroundTask.TasksList?.Count > 0)
                                        {
                                            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER,
                                                string.Format(Properties.CommonResource.txtManualMailerRequest,
                                                    backgroundTask.TasksList[0].TaskName, trId) + " " +
                                                Properties.CommonResource.cQDate + ": " + request.DtData.ToString("dd.MM.yyyy"));
                                            ETaskResult res = backgroundTask.TasksProcessing(clearError);
                                            // The done flag is 1 for AllOk and 2 for any other
                                            // result. The result file names are joined with
                                            // commas.
                                            Program.dbManager.SetDoneFlag(request.IdRequest, res == ETaskResult.AllOk ? 1 : 2, string.Join(",", backgroundTask.ResultList?.DefaultIfEmpty().Select(r => r.FileName)));

                                            // After a sending step, an extra line is logged.
                                            if (manualStep == UPPDManualStep.READY_MAKET_SENDING ||
                                                manualStep == UPPDManualStep.UPPD_DATA_SENDING)
                                            {
                                                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER,
                                                    Properties.CommonResource.ulMaketManualDataEdit);
                                            }
                                        }
                                        else
                                        {
                                            // When no task was found, the request is marked ERROR
                                            // and the log names the id from the request.
                                            Program.dbManager.SetDoneFlag(request.IdRequest, (int)ErrorStatus.ERROR);
                                            STransportInfo trInf = Program.dbManager.GetTransportRecord(taskId);
                                            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER,
                                                string.Format(Properties.CommonResource.txtManualMailerRequestError,
                                                    taskId + " - '" + trInf.TransportName + "'"));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A field that is not a number, or a run that throws, marks the
                                    // request done with ERROR. Before the request is taken only the
                                    // flag is lowered, as above; after it the lines below give back
                                    // GlobalRequestID, the watcher, the flag and the automatic system.
                                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cErrIn + ": " + ex);
                                    Program.dbManager.SetDoneFlag(request.IdRequest, (int)ErrorStatus.ERROR);
                                    if (GlobalRequestID != request.IdRequest)
                                    {
                                        Program.ConfigTaskTimerLock1 = false;
                                        return;
                                    }
                                }

                                // Reached after a run, or after an exception once the request was
                                // taken. Ownership and the log watcher are given back here.
                                GlobalRequestID = -1;
                                spl?.StopWatching();
                                spl = null;
                                // A full collection is forced after each remote run.
                                GC.Collect();
                                break;
                            case ConfigRemoteCmd.SendAlarmMail:
                                STransportInfo trInfo = new STransportInfo();
                                MailTaskRecord taskRec = new MailTaskRecord();
                                string alarmMsg = string.Empty;

                                // When the alarm settings cannot be read, the request is deleted
                                // rather than retried.
                                if (!Program.dbManager.GetAlarmSettings(request.AddInfo, ref trInfo, ref taskRec, ref alarmMsg))
                                {
                                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cQDel);
                                    Program.dbManager.DelRemoteRequest(request.IdRequest);
                                    break;
                                }

                                // A transport without an SMTP address makes the request be
                                // deleted, so it is not retried.
                                if (!AlarmTransportCheck(trInfo))
                                {
                                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER,
                                        Properties.CommonResource.cQTransportErrDel,
                                        "idrequest = " + request.IdRequest);
                                    Program.dbManager.DelRemoteRequest(request.IdRequest);
                                    break;
                                }
                                // Alarm mail has no outbox copy and is always encoded as UTF-8.
                                trInfo.OutboxPath = string.Empty;
                                trInfo.EmailCodepage = Encoding.UTF8.CodePage;
                                WWErrors.ToConsole(MsgLevel.Detailed, ErrorStatus.TEST_OPER, Properties.CommonResource.cSendingTextAlarm + ": " + alarmMsg);

                                var mailSender = new MailServ.Sender();
                                var repeatDelay = 5;
                                // The ISO body setting is forced off for this one send. The
                                // finally block restores the saved value even when sending throws.
                                var isMailbodyISO = Config.Instance.IsMailbodyISO;
                                try
                                {
                                    Config.Instance.IsMailbodyISO = false;
                                    // Wait blocks the UI thread until the send completes. A
                                    // failure inside the task surfaces as an exception that the
                                    // catch below handles.
                                    mailSender.Sending(trInfo, taskRec, alarmMsg, string.Empty).Wait();
                                    if (mailSender.SendingResult)
                                    {
                                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cSendTextAlarm + ": " + alarmMsg);
                                        Program.dbManager.DelRemoteRequest(request.IdRequest);
                                    }
                                    else
                                    {
                                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, "Error sending email. Task (idrequest = {0}) will repeat at {1} min",
                                            request.IdRequest, repeatDelay);
                                        // A failed send moves the request five minutes later
                                        // instead of deleting it. CheckConfigCommand skips alarm
                                        // requests whose time has not yet come.
                                        Program.dbManager.PostponeRemoteRequest(request.IdRequest, repeatDelay);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, "Error sending email: {0}. Task (idrequest = {1}) will repeat at {2} min",
                                        ex.Message, request.IdRequest, repeatDelay);
                                    Program.dbManager.PostponeRemoteRequest(request.IdRequest, repeatDelay);
                                }
                                finally
                                {
                                    Config.Instance.IsMailbodyISO = isMailbodyISO;
                                }

                                break;

                        }
                    }

                    // The flag is lowered and the automatic system resumed here. The early returns
                    // above lower the flag themselves before the system is paused.
                    Program.ConfigTaskTimerLock1 = false;
                    // Resumes the automatic system if this request paused it.
                    if (ans)
                    {
                        btStartAuto.Checked = true;
                        timerTaskLuncher.Enabled = true;
                        WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cReinsAutoSendMaket);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the handled request paths are logged, and the next tick tries
                // again.
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cErrIn + ": " + ex);
            }
        }

        private bool AlarmTransportCheck(STransportInfo inTr)
        {
            // An address that is null, empty or only spaces fails the check and is logged.
            var rtnFlag = true;
            if (inTr.EmailSMTPAddress == null || string.Empty == inTr.EmailSMTPAddress.Trim())
            {
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cQTransportAddrErr);
                rtnFlag = false;
            }
            return rtnFlag;
        }
        private bool CheckConfigCommand(out SRemoteRequest outRequest)
        {
            // A default request is returned whenever the result is false.
            outRequest = new SRemoteRequest();

            // Получаем информацию о секторах/транспорте
            var isUseSectors = MainVar.GetParamStr("USE_MAILER_SECTORS", false) == "1";
            // The manual-sector and scripts-sector parameters default to "1" when not set.
            var useManualSector = MainVar.GetParamStrV2("MANUAL_MAIL_1_SECTOR", "1", false) == "1";
            int scriptsSector, tmpSector;
            // The scripts sector comes from the database only when sectors are used and the value
            // is a number; otherwise it is 1. A stored "3" gives 3.
            scriptsSector = isUseSectors && int.TryParse(MainVar.GetParamStrV2("SCRIPTS_MAIL_SECTOR", "1", false), out tmpSector) ? tmpSector : 1;

            // Requests for this sector setup, in the order the database returns them.
            List<SRemoteRequest> requests = Program.dbManager.CheckRemoteRequest(isUseSectors, useManualSector, scriptsSector);

            if (requests.Count == 0)
            {
                // An empty queue returns false without reading the database time.
                return false;
            }

            try
            {
                // Due times are compared with the database clock, not the local one.
                DateTime dbNow = Common.dbManager.dm.GetDBDateTime();

                // Проверим, что есть команды в маркированными как отложенные или у которых время выполнения уже наступило
                if (!requests.Any(r => r.Command != ConfigRemoteCmd.SendAlarmMail || r.DtData <= dbNow))
                {
                    // Returns false when every queued request is an alarm mail that is not yet
                    // due.
                    return false;
                }
                
                // Выбираем первую команду в очереди
                outRequest = requests.First(r => r.Command != ConfigRemoteCmd.SendAlarmMail || r.DtData <= dbNow);
                // The first request in queue order that is not a future alarm is taken. With a
                // future alarm followed by a task request, the task request is chosen.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while choosing is logged and treated as an empty queue.
                WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.cErrQRemote + " " + ex.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        ///  Обновляем дату в контроле выбора даты
        /// </summary>
        private void dtJur_Enter(object sender, EventArgs e)
        {
            // Refreshes the picker's "today" mark on focus, so a window left open past midnight
            // marks the current day.
            dtJur.CalendarTodayDate = DateTime.Now;
        }

        /// <summary>
        /// Item for the log file list. The list shows Name through ToString. TransportId is 0 for
        /// the common log or a transport log whose id could not be read, and LogFile is its full
        /// path.
        /// </summary>
        private class LogListItem
        {
            public string Name { get; set; }
            public int TransportId { get; set; }
            public string LogFile { get; set; }


            public LogListItem(string name, int transportId, string logFile)
            {
                Name = name;
                TransportId = transportId;
                LogFile = logFile;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Вывод лог-файла для выбранного транспорта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void klbLogFilesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The text is cleared first, so every exit leaves either the new file or a message,
            // never the previous file.
            edLog.Clear();
            if (klbLogFilesList.SelectionMode == SelectionMode.None)
            {
                return;
            }

            var selVal = (LogListItem) klbLogFilesList.SelectedItem;
            if (selVal == null)
            {
                return;
            }

            // Stores the shown transport id in the public field, for use when the transport or
            // transport log dialogs are opened.
            SelectedTransportLogId = selVal.TransportId;
            var lg = selVal.LogFile;
            if (File.Exists(lg))
            {
                FileInfo fi = new FileInfo(lg);
                // Files of 20 MB (20971520 bytes) or more are not loaded. A notice is shown
                // instead.
                if (fi.Length < 20.0 * 1024 * 1024)
                {
                    // The file is read with code page 1251 and closed in the finally block, even
                    // if reading fails.
                    StreamReader sr = new StreamReader(lg, System.Text.Encoding.GetEncoding(1251));
                    try
                    {
                        edLog.Text = sr.ReadToEnd();
                        edLog.Refresh();
                        // The caret is moved to the end so the newest lines are visible.
                        edLog.SelectionStart = edLog.Text.Length;
                        edLog.ScrollToCaret();
                    }
                    finally
                    {
                        sr.Close();
                    }
                }
                else
                {
                    edLog.AppendText(Properties.CommonResource.cErrBigLog);
                    return;
                }
            }
            else
            {
                // A file removed after the list was built shows a not-found message with the
                // picked date.
                edLog.Text = string.Format(Properties.CommonResource.cLogNotFound, dtJur.Value.ToString(ARM.MainVar.cDT));
            }
        }

        /// <summary>
        /// Сдвигает дату лога вбок на одну единицу
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btJurMonthMinus_Click(object sender, EventArgs e)
        {
            // Each button sets the picker value, which raises dtJur_ValueChanged and redraws the
            // list. AddMonths moves to the last valid day, so the 31st minus one month in a 30-day
            // month gives the 30th.
            dtJur.Value = dtJur.Value.AddMonths(-1);
        }

        private void btJurMonthPlus_Click(object sender, EventArgs e)
        {
            // One month forward, following the same rule for the last valid day.
            dtJur.Value = dtJur.Value.AddMonths(+1);
        }

        private void btJurDayMinus_Click(object sender, EventArgs e)
        {
            // One day back. The list redraws through the value change handler.
            dtJur.Value = dtJur.Value.AddDays(-1);
        }

        private void btJurDayPlus_Click(object sender, EventArgs e)
        {
            // One day forward. The list redraws through the value change handler.
            dtJur.Value = dtJur.Value.AddDays(+1);
        }

        /// <summary>
        /// Сворачивать в трей по кнопке заркытия ВКЛ/ВЫКЛ
        /// </summary>
        private void cbClose2tray_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once. MainF_FormClosing reads it on each close.
            Config.Instance.close2Tray = cbClose2tray.Checked;
            Config.Instance.Save();
        }

        /// <summary>
        /// Сворачивание в трей
        /// </summary>
        private void unCollapse_Click(object sender, EventArgs e)
        {
            // Hides the window without minimizing it. The tray icon stays visible, since the
            // designer makes it visible from the start.
            Hide();
        }

        /// <summary>
        /// Разворачивание окна и показа из трея
        /// </summary>
        private void unShow_Click(object sender, EventArgs e)
        {
            // Shows the window again in its current state, which may still be minimized.
            Show();
        }

        /// <summary>
        /// Устанавливаем уровень детализации лога
        /// </summary>
        private void edLogLevel_ValueChanged(object sender, EventArgs e)
        {
            // Saves only when the level really changed, but logs the current level on every call,
            // including the assignment made while loading.
            if (Config.Instance.LoggerLevel != edLogLevel.Value)
            {
                Config.Instance.LoggerLevel = (int)edLogLevel.Value;
                Config.Instance.Save();
            }
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.logLogLevelSet + sectorNumberHeader + Config.Instance.LoggerLevel);
        }
        #endregion

        /// <summary>
        /// Очистка базы данных от старых записей
        /// </summary>
        private void PurgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the yearly archive deletion on the UI thread with false as its flag.
            Program.dbManager.DeleteOldArchiveDataYearly(false);
        }

        private void buttonSelectDir_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current directory if it exists. Cancel leaves the text
            // unchanged. A new choice sets the text, and edLogsDir_TextChanged then saves it.
            if (Directory.Exists(edLogsDir.Text))
            {
                logdirBrowserDialog.SelectedPath = edLogsDir.Text;
            }
            if (logdirBrowserDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            edLogsDir.Text = logdirBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// Установка срока хранения архивных данных в днях (0 - не ограниченно)"
        /// </summary>
        private void edDataStorageDays_ValueChanged(object sender, EventArgs e)
        {
            // Saved at once. 0 stops timerStateWriter_Tick from starting deletions, and it stops
            // bgwDeleteOldData_DoWork from deleting.
            Config.Instance.DataStorageDays = (int)edDataStorageDays.Value;
            Config.Instance.Save();
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.logDataStorageDays + sectorNumberHeader + Config.Instance.DataStorageDays);
        }

        /// <summary>
        /// Установка для заливки макетов в какой сектор будет происходить (Ц, 1 и тд)
        /// </summary>
        private void nudSector_ValueChanged(object sender, EventArgs e)
        {
            // Saves the sector and updates the title and tray text with the " - n" suffix used at
            // load time. The change is also logged.
            Config.Instance.MailerSector = (int)nudSector.Value;
            Config.Instance.Save();
            this.Text = Properties.CommonResource.cMaketServer + sectorNumberHeader + Config.Instance.MailerSector;
            notifyIc.Text = Properties.CommonResource.cServerSendRep + sectorNumberHeader + Config.Instance.MailerSector;
            WWErrors.ToConsole(MsgLevel.Normal, ErrorStatus.TEST_OPER, Properties.CommonResource.logMailerSector + sectorNumberHeader + Config.Instance.MailerSector);
        }
    }
}

/*
 * ConfMain is the MDI main window of the configurator. Its Load handler does the startup in a
 * fixed order: it sets the number format and language, restores window geometry, runs the password
 * check, then checks the database version and role access, connects the shared DM, reopens the
 * journal windows remembered in Config and sets menu visibility from the database type and table
 * contents. Menu and toolbar handlers open child forms in one of three ways: a new instance each
 * time, a single instance through ShowSingleWindow, or a modal dialog. A timer keeps the tcForms
 * tab bar in step with MdiChildren. Other handlers load user report DLLs by reflection and upload
 * zipped patches into t_update_b, then wait for them to be processed. On close the form saves its
 * geometry and which journals were open, then disconnects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ARM.Conf;
using Common;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace ARM
{
    public partial class ConfMain : Form
    {
        /// <summary>
        /// Passed to MainVar.CheckVersion under the key "MIN_VERS_CONF" during Load; if that check
        /// fails the application exits before any child window opens.
        /// </summary>
        private const string MIN_DB_VERSION = "5.0.0";
        /// <summary>
        /// Only read in mnApplyPatch_Click, where Cryptor_RENSAVIA.Dec turns it into the password
        /// of the patch archive; the result is trimmed before use.
        /// </summary>
        private static readonly String tmpStr = "PATCH_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Assigned from MainVar.localDM during Load before any PerformClick, so the windows
        /// reopened there already get a connected instance; FormClosed disconnects it, and since it
        /// is the shared MainVar.localDM that affects every user of that object.
        /// </summary>
        DM dm;

        public int GlobalRequestID = -1;      // Текущий запрос

        /// <summary>
        /// Copied from Config.Instance.ShowPanForm in Load; DropButtonsTimer_Tick checks it before
        /// each tab sync, and the tab bar is visible only when it is true and more than one child
        /// window is open.
        /// </summary>
        public static bool isShowPan = false;

        public ConfMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order of steps matters: Config must be reloaded before the language and window state
        /// are read, the password check must pass before the database is touched, ConfReadOnly must
        /// be set before SetAccess, and dm must exist before the PerformClick calls that reopen
        /// journals.
        /// </summary>
        private void ConfMain_Load(object sender, EventArgs e)
        {
            // The culture is cloned so there is a writable copy to change; with "." as the decimal
            // separator, 1.5 is formatted and parsed as "1.5" rather than "1,5" whatever the
            // system locale is.
            System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            ci.NumberFormat.NumberDecimalSeparator = ".";
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;            
            MainVar.mainForm = this;
            // BarTabOnly shows only the tab headers, so tcForms acts purely as a window switcher
            // docked at the bottom and holds no page content.
            tcForms.NavigatorMode = NavigatorMode.BarTabOnly;
            Config.Reload();

            // If the saved ISO code matches no entry in Languages.List, English is used and "en"
            // is written back into the config, so the fallback is saved on close.
            ILanguageTemplate lng = Languages.List.Find(element => element.ISOCode == Config.Instance.activeLanguage);
            if (lng == null)
            {
                Config.Instance.activeLanguage = "en";
                lng = Languages.List.Find(element => element.ISOCode == "en");
            }
            MainVar.SetLanguage(lng);
            // SetLang must follow SetLanguage so the CommonResource strings it reads come from the
            // language just selected.
            SetLang();

            // Size and location are restored only for a window that was not maximized; a maximized
            // window takes its bounds from the screen.
            if (Config.Instance.MainConfFormState != FormWindowState.Maximized)
            {
                // Guards against a tiny saved size: both conditions must hold, so 200x40 is
                // rejected because the height is not above 40, and the designer size stays.
                if (Config.Instance.MainConfSize.Height > 40 && Config.Instance.MainConfSize.Width > 180)
                    Size = Config.Instance.MainConfSize;
                // Only non-negative coordinates are accepted; a saved point of (-5, 100) is
                // ignored and the default location stays.
                if (Config.Instance.MainConfPoint.X >= 0 && Config.Instance.MainConfPoint.Y >= 0)
                    Location = Config.Instance.MainConfPoint;
            }
            // Set even when maximized. FormClosed writes this value only when the window is not
            // minimized.
            WindowState = Config.Instance.MainConfFormState;
            Pwd.showInTaskBar = false;
            // Any nonzero result from Pwd.CheckPwd ends the application here, before the version
            // check, access rules or database connection run.
            if (Pwd.CheckPwd("", "", true, 5, true, Program.Logger) != 0)
            {
                Application.Exit();
                return;
            }
            // The firm name is appended to the caption only when it is longer than two characters.
            if (MainVar.cFirma.Length > 2)
                Text = Text + " - " + MainVar.cFirma;
            // Stored in MainVar because the status line below and the min_version check in
            // mnApplyPatch_Click both read it.
            MainVar.DB_VERS = MainVar.GetParamStr("DB_VERSION", false);
            // Placeholders {6} to {10} are the localized labels and {0} to {5} are the values, so
            // each part appears as "label-value", with the DB type and DB version in parentheses.
            statusLab.Text = string.Format("{6}-{0} {7}-{1} {8}-{2} ({3}, {9}-{4}) {10}-{5}",
                Config.Instance.UserName, Config.Instance.Server, Config.Instance.DataBase,
                Config.Instance.DB_TYPE, MainVar.DB_VERS, Assembly.GetExecutingAssembly().GetName().Version,
                ARM.Properties.CommonResource.cUser, ARM.Properties.CommonResource.cServer,
                ARM.Properties.CommonResource.cDB2, ARM.Properties.CommonResource.cDBvers,
                ARM.Properties.CommonResource.cAppVers);
            // Fails startup when the database is older than MIN_DB_VERSION; CheckVersion handles
            // any message.
            if (!MainVar.CheckVersion("MIN_VERS_CONF", MIN_DB_VERSION))
            {
                Application.Exit();
                return;
            }
            // With role checks on, DISABLED shows a warning and exits, READ_ONLY sets
            // ConfReadOnly, and only FULL_ACCESS enables the Users menu. Without role checks,
            // ConfReadOnly is false and mnUsers keeps its designer state.
            if (MainVar.UserInfo.useEcRole)
            {
                AppAccess confAccess = MainVar.UserInfo.getAppAccess(AppList.CONF);

                if (confAccess == AppAccess.DISABLED)
                {
                    System.Windows.Forms.MessageBox.Show(ARM.Properties.CommonResource.mUserConfDisabled,
                        ARM.Properties.CommonResource.mNoExecute,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    Application.Exit();
                    return;
                }

                MainVar.ConfReadOnly = confAccess == AppAccess.READ_ONLY;
                mnUsers.Enabled = confAccess == AppAccess.FULL_ACCESS;
            }
            else
                MainVar.ConfReadOnly = false;
            // Must run after ConfReadOnly is decided, because every enable flag it sets depends on
            // it.
            SetAccess();

            MainVar.UserInfo.SetAllowedFunctions(this);

            // A new DM is created and connected only when nothing earlier set MainVar.localDM;
            // either way this form shares that same object through dm.
            if (MainVar.localDM == null)
            {
                MainVar.localDM = new DM();
                MainVar.localDM.Connect(null);
            }
            dm = MainVar.localDM;

            Pwd.ShowMessageTemporaryKeyWillEnd(this);

            Program.dbManager = dbManager.newInstance();

            // The tree image list is created and filled before mnConf.PerformClick below, so a
            // ConfForm opened at startup finds it ready.
            MainVar.ilConfTree = new imListControl().ilConfTree;
            dm.LoadTreeImg(MainVar.ilConfTree);

            // Reopens the journals FormClosed recorded as open last time. Each PerformClick runs
            // the normal handler, which creates a new window.
            if (Config.Instance.ReplaceHistoryIsOpened)
                mnReplaceHistory.PerformClick();
            if (Config.Instance.MailerLogIsOpened)
                mnMailerLog.PerformClick();
            if (Config.Instance.LogFormIsOpened)
                mnLog.PerformClick();
            if (Config.Instance.DataAnalysisIsOpened)
                mnDataAnalysis.PerformClick();
            if (Config.Instance.RequestAnalysisIsOpened)
                mnRequestAnalysis.PerformClick();
            if (Config.Instance.SendedAnalysisIsOpened)
                mnSendedAnalysis.PerformClick();
            if (Config.Instance.PortScheduleAnalysisIsOpened)
                mnPortScheduleAnalyse.PerformClick();
            if (Config.Instance.MetrologyAnalysisIsOpened)
                mnMetrologyAnalysis.PerformClick();
            if (Config.Instance.TimeAnalysisIsOpened)
                mnTimeAnalysis.PerformClick();
            if (Config.Instance.BypassAnalysisIsOpened)
                mnBypassFides.PerformClick();

            // Refreshed here, before the configuration window can be opened below.
            Config.Instance.ShowGroup = MainVar.GetShowGroup();

            // The configuration window opens automatically only when no journal was restored, so a
            // session that ended with a journal open starts with just that journal.
            if (this.MdiChildren.Count() == 0)
                mnConf.PerformClick();

            // Условия для возможности ПОГ
            mnFormulaTemplate.Visible = MainVar.cDB_TYPE == "PG";
            // On any database type other than "PG", all four items stay hidden whatever the
            // designer set.
            mnLossFormulaTemplat.Visible = MainVar.cDB_TYPE == "PG";
            mnlocalParams.Visible = MainVar.cDB_TYPE == "PG";
            toolStripSeparator4.Visible = MainVar.cDB_TYPE == "PG";

            // The item is shown only when at least one feeder has the parameter IS_FIXED with the
            // value '1'.
            mnTheEnd.Visible = dm.GetNumber(@"select count(*) from t_fiders f
                    join t_fidersParam p on f.idFiders=p.idFiders and p.paramName='IS_FIXED' and val='1'") > 0;
            // The calendar and both transformer dictionaries are shown only on the "PG" database
            // type.
            mnCalendar.Visible = MainVar.cDB_TYPE == "PG";
            mnTransPower.Visible = MainVar.cDB_TYPE == "PG";
            mnTransMeter.Visible = MainVar.cDB_TYPE == "PG";

            // SetLang is passed as the callback, so picking a language from any of these submenus
            // re-runs the caption localization.
            LangMenu lm = new LangMenu(new Action(SetLang));
            lm.CreateLangMenu(mnAppLang, LangMenu.LangType.Module);
            lm.CreateLangMenu(mnDBLang, LangMenu.LangType.DataBase);
            lm.CreateLangMenu(mnAllModulesLang, LangMenu.LangType.AllModules);

            // Вкладки со списками
            mnBMList.Visible = dm.GetNumberNE("select count(*) from sp_list where denom = 'USERS_TEMPL_LIST'") > 0;

            // The UserDll folder under the startup path controls two menus: mnUserDll shows
            // whenever the folder exists, and the report submenu needs matching database rows as
            // well.
            string UsersForms = Path.Combine(Application.StartupPath, "UserDll");
            mnUserDll.Visible = Directory.Exists(UsersForms);

            if (Directory.Exists(UsersForms))
            {
                // The report submenu appears only when at least one active t_userdll row has a
                // module value containing the Conf code; only then is the folder scanned for DLLs.
                mnUserDllMain.Visible = MainVar.localDM.GetNumberNE("select count(fname) from t_userdll where isactive = 1 and module like '%{0}%'", (int)WhereDllModule.Conf) > 0;

                if (mnUserDllMain.Visible)
                {
                    DirectoryInfo root = new DirectoryInfo(UsersForms);
                    WalkDirectoryTree(root);
                }
            }

            // Read once at load; changing ShowPanForm later has no effect until the next start.
            isShowPan = Config.Instance.ShowPanForm;

            // The tab bar needs at least two child windows; with one or none it stays hidden.
            tcForms.Visible = MdiChildren.Length > 1 && isShowPan;
            // The timer runs only when the panel is enabled; after that, tsButtons_check and
            // tsButtons_drop restart it each time they run.
            if (isShowPan)
                DropButtonsTimer.Start();

            // The data-retrieval analysis journal is available only when MainVar.UseWriteEvent is
            // set.
            mnReqAnalysis.Visible = MainVar.UseWriteEvent;

            // Visible and Enabled are both tied to MainVar.UseMeterRegisters.
            mnVocModbusMeters.Visible = mnVocModbusMeters.Enabled = MainVar.UseMeterRegisters;
        }

        /// <summary>
        /// Shared by WalkDirectoryTree and mnUserItems_Click. Each DLL that has an ecEntryPoint
        /// class overwrites them, so they always hold the values from the last DLL processed.
        /// </summary>
        public static System.Type UserLibrary = null;
        public static object ClassInstance = null;
        public static MethodInfo getUserForm = null;
        public static MethodInfo getUserFormDescription = null;

        /// <summary>
        /// Recursively scans a folder for *.dll files. Each DLL must meet its minimum version in
        /// t_userdll, is loaded, and has its ecEntryPoint GetDescription and GetForm called; if
        /// both return a value, a menu item tagged with the DLL path is added under mnUserDllMain.
        /// Subfolders are scanned after the files of the current folder.
        /// </summary>
        public void WalkDirectoryTree(System.IO.DirectoryInfo root)
        {
            FileInfo[] files = null;
            try
            {                
                // If listing is denied, files stays null, so this folder and all its subfolders
                // are skipped.
                files = root.GetFiles("*.dll");
            }
            catch (UnauthorizedAccessException)
            { }

            if (files != null)
            {
                foreach (System.IO.FileInfo fi in files)
                {
                    // The path used for the version lookup, for loading and for the menu Tag is
                    // the top-level UserDll folder joined with the file name.
                    string createdForm = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "UserDll", fi.Name);
                    object nameForm = null;
                    object userForm = null;
                    
                    // The catch below is empty, so any failure (version lookup, loading,
                    // reflection, the entry-point calls) skips only this DLL and the scan goes on
                    // with the next file.
                    try
                    {
                        // Single quotes are doubled so the names can sit inside SQL string
                        // literals; the query matches a row stored under either the full path or
                        // the bare file name.
                        string fullName = fi.FullName.Replace("'", "''");
                        string shortName = fi.Name.Replace("'", "''");
                        string minver = MainVar.localDM.GetStringNE("select minversion from t_userdll where fname = '{0}' or fname = '{1}' and isactive = 1  \r\n" + 
                            " and module like '%{2}%'", fullName, shortName, (int)WhereDllModule.Conf);
                        //вдруг простой формат версии nn.nn
                        string fileVersion = FileVersionInfo.GetVersionInfo(createdForm).FileVersion;
                        // new Version throws on an empty or malformed string, and the empty catch
                        // turns that into a skip. So a DLL with no t_userdll row, or with no file
                        // version, never gets a menu item.
                        Version minVersion = new Version(minver);
                        Version curVersion = new Version(fileVersion);
                        if (minVersion > curVersion)
                            continue;

                        // LoadFrom loads the assembly into the running process, and it stays
                        // loaded for the rest of the session.
                        System.Reflection.Assembly assemblyDll = System.Reflection.Assembly.LoadFrom(createdForm);

                        // Types are matched by simple name only, so an ecEntryPoint class in any
                        // namespace of the DLL is accepted.
                        foreach (System.Type t in assemblyDll.GetTypes().Where(x => x.IsClass))
                        {                            
                            if (t.Name == "ecEntryPoint")
                            {
                                getUserFormDescription = t.GetMethod("GetDescription");
                                getUserForm = t.GetMethod("GetForm");

                                ClassInstance = assemblyDll.GetType("ecEntryPoint");
                                // GetForm receives the live database connection. A non-empty
                                // menutext from t_userdll replaces the description as the menu
                                // caption.
                                nameForm = getUserFormDescription.Invoke(ClassInstance, null);
                                userForm = getUserForm.Invoke(ClassInstance, new object[] { MainVar.localDM.DBCon});
                                string menuName = MainVar.localDM.GetStringNE("select menutext from t_userdll where fname = '{0}' or fname = '{1}' and isactive = 1 and module like '%{2}%'", fullName, shortName, (int)WhereDllModule.Conf);
                                nameForm = (menuName != "") ? menuName : nameForm;
                            }
                        }
                        // Both values must be non-null. The Tag keeps the DLL path so the click
                        // handler can load it again and build a fresh form.
                        if ((nameForm != null) && (userForm != null))
                        {
                            ToolStripItem item = mnUserDllMain.DropDownItems.Add(nameForm.ToString());
                            item.Tag = createdForm;
                            item.Click += new EventHandler(mnUserItems_Click);
                        }
                    }
                    catch
                    { }
                }
                // Subfolders are scanned only when GetFiles succeeded for this folder.
                DirectoryInfo[] subDirs = root.GetDirectories();

                foreach (System.IO.DirectoryInfo di in subDirs)
                    WalkDirectoryTree(di);
            }
        }

        /// <summary>
        /// Loads the DLL again from the path in the item's Tag. It prefers ecEntryPoint.GetFormExt,
        /// which takes a parameter dictionary, and falls back to GetForm with the connection alone;
        /// a returned Form becomes an MDI child. Any exception is shown in a message box.
        /// </summary>
        private void mnUserItems_Click(object sender, EventArgs e)
        {
            try
            {
                object createdForm = null;
                System.Reflection.Assembly assemblyDll = System.Reflection.Assembly.LoadFrom(((ToolStripItem)sender).Tag.ToString());

                foreach (System.Type t in assemblyDll.GetTypes().Where(x => x.IsClass))
                {
                    if (t.Name == "ecEntryPoint")
                    {
                        getUserFormDescription = t.GetMethod("GetDescription");
                        getUserForm = t.GetMethod("GetFormExt");
                        if (getUserForm != null)
                        {
                            ClassInstance = assemblyDll.GetType("ecEntryPoint");
                            // The keys "DBCONNECT" and "USERINFO" are the names the DLL's
                            // GetFormExt receives its connection and user data under.
                            Dictionary<string, object> par = new Dictionary<string, object>();
                            par.Add("DBCONNECT", MainVar.localDM.DBCon);
                            par.Add("USERINFO", MainVar.UserInfo);
                            createdForm = getUserForm.Invoke(ClassInstance, new object[] { par });
                        }
                        else
                        {
                           getUserForm = t.GetMethod("GetForm");
                           ClassInstance = assemblyDll.GetType("ecEntryPoint");
                           createdForm = getUserForm.Invoke(ClassInstance, new object[] { MainVar.localDM.DBCon });
                        }
                    }
                }                   
                // A null or non-Form result, or a DLL without ecEntryPoint, ends the click without
                // any message.
                Form myForm = createdForm as Form;
                if (myForm == null)
                    return;
                myForm.MdiParent = this;
                myForm.Show();
            }
            catch (Exception exe)
            {
                MessageBox.Show(this, exe.Message, "User DLL exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rewrites every caption from CommonResource in the current language. It is called from
        /// Load and, through LangMenu, after each language change.
        /// </summary>
        private void SetLang()
        {
            // AboutW.LangTitle is static, so the About dialog picks up the new title the next time
            // it opens.
            AboutW.LangTitle = ARM.Properties.CommonResource.cConfForm;
            krManager.GlobalStrings.Today = ARM.Properties.CommonResource.cToday;
            Text = ARM.Properties.CommonResource.cConfForm;
            mnGeneral.Text = ARM.Properties.CommonResource.mnGeneral;
            mnConf.Text = ARM.Properties.CommonResource.mnConf;
            mnSetup.Text = ARM.Properties.CommonResource.mnSetupSysParam;
            mnRemoteReq.Text = ARM.Properties.CommonResource.mnRemoteReq;
            mnConfExp.Text = ARM.Properties.CommonResource.mnConfExp;
            mnConfImp.Text = ARM.Properties.CommonResource.mnConfImp;
            mnTblExp.Text = ARM.Properties.CommonResource.mnTblExp;
            mnConfTree.Text = ARM.Properties.CommonResource.mnConfTree;
            mnSchetLink.Text = ARM.Properties.CommonResource.mnSchetLink;
            mnTypeConfNode.Text = ARM.Properties.CommonResource.mnTypeConfNode;
            mnConfNodeParam.Text = ARM.Properties.CommonResource.mnConfNodeParam;
            mnUserDll.Text = ARM.Properties.CommonResource.mnUserDll;
            mnUserDllMain.Text = ARM.Properties.CommonResource.cUserRep;
            mnApplyPatch.Text = ARM.Properties.CommonResource.mnApplyPatch;
            mnlocalParams.Text = ARM.Properties.CommonResource.mnlocalParams;
            // Журналы
            mnJournals.Text = ARM.Properties.CommonResource.mnJournals;
            mnReplaceHistory.Text = ARM.Properties.CommonResource.mnReplaceHistory;
            mnMailerLog.Text = ARM.Properties.CommonResource.mnMailerLog;
            mnLog.Text = ARM.Properties.CommonResource.mnLog;
            mnDataAnalysis.Text = ARM.Properties.CommonResource.mnDataAnalysis;
            mnRequestAnalysis.Text = ARM.Properties.CommonResource.mnRequestAnalysis;
            mnSendedAnalysis.Text = ARM.Properties.CommonResource.mnSendedAnalysis;
            mnPortScheduleAnalyse.Text = ARM.Properties.CommonResource.mnPortScheduleAnalyse;
            mnMetrologyAnalysis.Text = ARM.Properties.CommonResource.mnMetrologyAnalysis;
            mnTimeAnalysis.Text = ARM.Properties.CommonResource.mnTimeAnalysis;
            mnBypassFides.Text = ARM.Properties.CommonResource.cBypassFiders;
            mnConsumptionWork.Text = ARM.Properties.CommonResource.tabConsumWork;
            // Конфигурация
            mnConfig.Text = ARM.Properties.CommonResource.mnConfig;
            mnLimits.Text = ARM.Properties.CommonResource.mnLimits;
            mnLosses.Text = ARM.Properties.CommonResource.mnLosses;
            mnScript.Text = ARM.Properties.CommonResource.cScripts;
            mnFill.Text = ARM.Properties.CommonResource.cPrognosisAndFill;
            mnUsers.Text = ARM.Properties.CommonResource.mnUsers;
            mnSchemes.Text = ARM.Properties.CommonResource.mnSchemes;
            mnZoneSut.Text = ARM.Properties.CommonResource.mnZoneSut;
            mnFirma.Text = ARM.Properties.CommonResource.mnFirma;
            mnFirmaEmail.Text = ARM.Properties.CommonResource.mnFirmaEmail;
            // Справочники
            mnSP.Text = ARM.Properties.CommonResource.mnSP;
            mnSPShina.Text = ARM.Properties.CommonResource.mnSPShina;
            mnSPFider.Text = ARM.Properties.CommonResource.mnSPFider;
            mnSPSchet.Text = ARM.Properties.CommonResource.mnSPSchet;
            mnSPGraph.Text = ARM.Properties.CommonResource.mnSPGraph;
            mnSPPort.Text = ARM.Properties.CommonResource.mnSPPort;
            mnSpSp.Text = ARM.Properties.CommonResource.titleVocabList;
            mnParamAddr.Text = ARM.Properties.CommonResource.mnParamAddr;
            mnLossType.Text = ARM.Properties.CommonResource.mnLossType;
            mnMaketType.Text = ARM.Properties.CommonResource.mnMaketType;
            mnReportTabs.Text = ARM.Properties.CommonResource.cReportTabsJournal;
            mnPNTKoef.Text = ARM.Properties.CommonResource.mnPNTKoef;
            mnVocDate.Text = ARM.Properties.CommonResource.mnVocDate;
            mnVocSectors.Text = ARM.Properties.CommonResource.mnVocSectors;
            mnUnits.Text = ARM.Properties.CommonResource.mVocUnits;
            mnFormulaTemplate.Text = ARM.Properties.CommonResource.mnFormulaTemplatesVoc;
            mnLossFormulaTemplat.Text = ARM.Properties.CommonResource.mnLossFormulaTemplatesVoc;
            mnBMList.Text = ARM.Properties.CommonResource.txtListTab;
            mnCalendar.Text = ARM.Properties.CommonResource.cCalendars;
            mnTransPower.Text = ARM.Properties.CommonResource.vocTransPower;
            mnTransMeter.Text = ARM.Properties.CommonResource.vocTransVolt;
            // Окна
            mnWindows.Text = ARM.Properties.CommonResource.mnWindows;
            mnCascade.Text = ARM.Properties.CommonResource.mnCascade;
            mnTileVertical.Text = ARM.Properties.CommonResource.mnTileVertical;
            mnTileHorizontal.Text = ARM.Properties.CommonResource.mnTileHorizontal;
            mnCloseAll.Text = ARM.Properties.CommonResource.mnCloseAll;
            mnArrangeIcons.Text = ARM.Properties.CommonResource.mnArrangeIcons;
            mnAbout.Text = ARM.Properties.CommonResource.mnAbout;
            mnExit.Text = ARM.Properties.CommonResource.mnExit;

            // Toolbar texts are copied from menu items set above in this method; moving these
            // lines before the menu lines would leave the buttons in the previous language.
            btConf.Text = mnConf.Text;
            btConf.ToolTipText = btConf.Text;
            btRemoteReq.Text = mnRemoteReq.Text;
            btRemoteReq.ToolTipText = btRemoteReq.Text;
            // The event journal button uses its own shorter resource string rather than mnLog's
            // text.
            btJournal.Text = ARM.Properties.CommonResource.cEventJournal;
            btJournal.ToolTipText = btJournal.Text;
            btDataAnalysis.Text = mnDataAnalysis.Text;
            btDataAnalysis.ToolTipText = btDataAnalysis.Text;
            btRequestAnalysis.Text = mnRequestAnalysis.Text;
            btRequestAnalysis.ToolTipText = btRequestAnalysis.Text;
            btSendedAnalysis.Text = mnSendedAnalysis.Text;
            btSendedAnalysis.ToolTipText = btSendedAnalysis.Text;
            btMailerLog.Text = mnMailerLog.Text;
            btMailerLog.ToolTipText = btMailerLog.Text;
            btnLosses.Text = mnLosses.Text;
            btnLosses.ToolTipText = btnLosses.Text;
            btnFill.Text = mnFill.Text;
            btnFill.ToolTipText = btnFill.Text;
            btAbout.Text = mnAbout.Text;
            btAbout.ToolTipText = btAbout.Text;
            btExportTbl.Text = mnTblExp.Text;
            btExportTbl.ToolTipText = btExportTbl.Text;
            btConfExp.Text = mnConfExp.Text;
            btConfExp.ToolTipText = btConfExp.Text;
            btConfImp.Text = mnConfImp.Text;
            btConfImp.ToolTipText = btConfImp.Text;
            btParam.Text = mnSetup.Text;
            btParam.ToolTipText = btParam.Text;
            btLink.Text = mnSchetLink.Text;
            btLink.ToolTipText = btLink.Text;

            mnChannels.Text = ARM.Properties.CommonResource.lblCanals;
            mnTheEnd.Text = ARM.Properties.CommonResource.mnGKF;

            mnLang.Text = ARM.Properties.CommonResource.mnLang;
            mnAppLang.Text = ARM.Properties.CommonResource.mnAppLang;
            mnDBLang.Text = ARM.Properties.CommonResource.mnDBLang;
            mnAllModulesLang.Text = ARM.Properties.CommonResource.mnAllModulesLang;
            mnNodeParam.Text = ARM.Properties.CommonResource.cNodesParams;
            mnConsumptionAnalysis.Text = ARM.Properties.CommonResource.cConsumptionAnalysis;

            btExcel.Text = ARM.Properties.CommonResource.mnExcelExport;
            mnToExcel.Text = ARM.Properties.CommonResource.mnExcelExport;

            mnRoleMarket.Text = ARM.Properties.CommonResource.mnRoleMarket;

            mnESign.Text = ARM.Properties.CommonResource.cVocECP;

            mnUSPD.Text = ARM.Properties.CommonResource.allUSPD;

            mnReqAnalysis.Text = ARM.Properties.CommonResource.mnAnalysisGetData;
        }

        /// <summary>
        /// Asks only when AskExit is set; any answer other than OK cancels the close. mnExit goes
        /// through here too, because it calls Close.
        /// </summary>
        private void ConfMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Config.Instance.AskExit)
            {
                if (MessageBox.Show(this, ARM.Properties.CommonResource.mConfQuitQ, ARM.Properties.CommonResource.cExit,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Saves the window state and records which journals are open, so the next Load can restore
        /// them; it then logs the logout and disconnects.
        /// </summary>
        private void ConfMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Size and location are saved only in the Normal state, so maximized bounds never
            // overwrite the restore size.
            if (WindowState == FormWindowState.Normal)
            {
                Config.Instance.MainConfSize = this.Size;
                Config.Instance.MainConfPoint = this.Location;
            }
            if (WindowState != FormWindowState.Minimized)
                Config.Instance.MainConfFormState = this.WindowState;
            // All flags are cleared first, so a journal closed during the session is not reopened
            // next time.
            Config.Instance.ReplaceHistoryIsOpened = false;
            Config.Instance.MailerLogIsOpened = false;
            Config.Instance.LogFormIsOpened = false;
            Config.Instance.DataAnalysisIsOpened = false;
            Config.Instance.RequestAnalysisIsOpened = false;
            Config.Instance.SendedAnalysisIsOpened = false;
            Config.Instance.PortScheduleAnalysisIsOpened = false;
            Config.Instance.MetrologyAnalysisIsOpened = false;
            Config.Instance.TimeAnalysisIsOpened = false;
            Config.Instance.BypassAnalysisIsOpened = false;
            foreach (Form f in MdiChildren)
            {
                // Exact type comparison, so a subclass of these forms does not set a flag.
                if (f.GetType() == typeof(ReplaceHistory))
                    Config.Instance.ReplaceHistoryIsOpened = true;
                if (f.GetType() == typeof(MailerLog))
                    Config.Instance.MailerLogIsOpened = true;
                if (f.GetType() == typeof(LogForm))
                    Config.Instance.LogFormIsOpened = true;
                if (f.GetType() == typeof(DataAnalysis))
                    Config.Instance.DataAnalysisIsOpened = true;
                if (f.GetType() == typeof(RequestAnalysis))
                    Config.Instance.RequestAnalysisIsOpened = true;
                if (f.GetType() == typeof(SendedAnalysis))
                    Config.Instance.SendedAnalysisIsOpened = true;
                if (f.GetType() == typeof(PortScheduleAnalyse))
                    Config.Instance.PortScheduleAnalysisIsOpened = true;
                if (f.GetType() == typeof(MetrologyAnalysis))
                    Config.Instance.MetrologyAnalysisIsOpened = true;
                if (f.GetType() == typeof(TimeAnalysis))
                    Config.Instance.TimeAnalysisIsOpened = true;
                if (f.GetType() == typeof(BypassAnalysis))
                    Config.Instance.BypassAnalysisIsOpened = true;
            }
            // Saved after the flags are set, so the next Load sees them.
            Config.Instance.Save();
            MainVar.ToDbLog(MainVar.DbLogMessageType.UserInfo, MainVar.UserInfo.userId, string.Format(
                ARM.Properties.CommonResource.logUserLogout, MainVar.UserInfo.userName, MainVar.CurrentAppName));
            if (dm != null)
                dm.Disconnect();
        }

        /// <summary>
        /// Applies the read-only mode. It appends a suffix to the caption and disables editing
        /// entries. Items combined with their current Enabled value can only be turned off here,
        /// never on.
        /// </summary>
        void SetAccess()
        {
            if (MainVar.ConfReadOnly)
                this.Text += " (" + ARM.Properties.CommonResource.cbReadAccess.ToLower() + ")";

            mnSchetLink.Enabled = !MainVar.ConfReadOnly;
            btLink.Enabled = !MainVar.ConfReadOnly;
            mnConfImp.Enabled = !MainVar.ConfReadOnly;
            mnConfTree.Enabled = !MainVar.ConfReadOnly;
            btConfImp.Enabled = !MainVar.ConfReadOnly;
            mnSetup.Enabled = mnSetup.Enabled && !MainVar.ConfReadOnly;
            mnTheEnd.Enabled = mnTheEnd.Enabled && !MainVar.ConfReadOnly;
            mnApplyPatch.Enabled = mnApplyPatch.Enabled && !MainVar.ConfReadOnly;

            // In read-only mode the remote request button stays enabled only if the RemoteReq
            // function is allowed. If the permission is tied to this user, REQUESTER access must
            // also not be DISABLED, and the database must not be read-only. For example: allowed,
            // forCurrUser true, REQUESTER DISABLED gives false.
            if (btRemoteReq.Enabled && MainVar.ConfReadOnly)
            {
                btRemoteReq.Enabled = false;
                bool forCurrUser;
                if (MainVar.UserInfo.IsFuncAllowed(MainVar.localDM, UserFunctions.RemoteReq, out forCurrUser))
                {
                    if (!forCurrUser)
                        btRemoteReq.Enabled = true;
                    else if (MainVar.UserInfo.getAppAccess(AppList.REQUESTER) != AppAccess.DISABLED)
                        btRemoteReq.Enabled = true;
                }
                else
                    btRemoteReq.Enabled = false;
                btRemoteReq.Enabled = btRemoteReq.Enabled && !MainVar.DBReadonly;
            }
            // The menu item always follows the button, so both end in the same state in every
            // branch.
            mnRemoteReq.Enabled = btRemoteReq.Enabled;
        }

        /// <summary>
        /// Keeps a single ConfForm: an existing one is activated and a new one is created only when
        /// none is open. btConf uses this handler too.
        /// </summary>
        private void mnConf_Click(object sender, EventArgs e)
        {
            try
            {
                ConfForm cf = (ConfForm)this.MdiChildren.FirstOrDefault(f => f.GetType() == typeof(ConfForm));
                if (cf == null)
                {
                    cf = new ConfForm(dm);
                    cf.MdiParent = this;
                    cf.Show();
                }
                cf.Activate();
            }
            catch (Exception exc)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mCantCreateSetupForm, exc.ToString());
            }
        }

        private void mnSetup_Click(object sender, EventArgs e)
        {
            using (Setup s = new Setup(dm))
                s.ShowDialog();
        }

        /// <summary>
        /// Refuses to open while RequesterWorking(0) is false. The single instance is found by its
        /// Tag "RR", not by its type.
        /// </summary>
        private void mnRemoteReq_Click(object sender, EventArgs e)
        {
            if (!MainVar.RequesterWorking(0))
            {
                Err.ShowError(ARM.Properties.CommonResource.cWarning, ARM.Properties.CommonResource.mReqNotStarted);
                return;
            }
            try
            {
                foreach (Form frm in MdiChildren)
                    if (frm.Tag != null && frm.Tag.ToString() == "RR")
                    {
                        frm.Activate();
                        return;
                    }

                RemoteRequester rr = new RemoteRequester();
                rr.MdiParent = this;
                rr.Tag = "RR";
                rr.Show();
            }
            catch (Exception exc)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mErrRemoteReqInit, exc.ToString());
            }
        }

        private void mnConfExp_Click(object sender, EventArgs e)
        {
            // Visible = false is set before ShowDialog, which cannot show an already visible form
            // modally; an empty selection exports nothing.
            TreeFidersSelect ts = new TreeFidersSelect(dm, 0, false, string.Empty, false) { Visible = false, Icon = Properties.Resources.ConfIcon };
            if (ts.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string list = ts.SelectedFiders;
                if (string.IsNullOrEmpty(list))
                    return;
                IEConf.ExportConfToExcel(dm, list);
            }
        }

        /// <summary>
        /// The dialog is disposed in finally, so it is released even if ShowDialog throws.
        /// </summary>
        private void mnConfImp_Click(object sender, EventArgs e)
        {
            ImportConf if1 = new ImportConf(dm);
            try
            {
                if1.ShowDialog(this);
            }
            finally
            {
                if1.Dispose();
            }
        }

        private void mnTblExp_Click(object sender, EventArgs e)
        {
            TblExport et = new TblExport(dm);
            try
            {
                et.ShowDialog(this);
            }
            finally
            {
                et.Dispose();
            }
        }

        private void mnTypeConfNode_Click(object sender, EventArgs e)
        {
            // With confIcon false, the only constructor argument is false, so a TypeNodes(bool)
            // constructor is looked up.
            ShowSingleWindow(typeof(TypeNodes), false, false);
        }

        private void mnConfNodeParam_Click(object sender, EventArgs e)
        {
            // Passes confIcon true and the arguments (false, false).
            ShowSingleWindow(typeof(VocTypeNodeParam), true, false, false);
        }

        private void mnSchetLink_Click(object sender, EventArgs e)
        {
            // Looks up a SchetLinks constructor taking (bool, bool, bool, int, int); mnUSPD_Click
            // builds the same form directly in USPD mode instead.
            ShowSingleWindow(typeof(SchetLinks), false, false, false, false, 0, 0);
        }

        /// <summary>
        /// Journal handlers like this one create a new window on every click, with no
        /// single-instance check, so repeated clicks open several copies; Refresh repaints the
        /// frame.
        /// </summary>
        private void mnReplaceHistory_Click(object sender, EventArgs e)
        {
            new ReplaceHistoryTree(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnMailerLog_Click(object sender, EventArgs e)
        {
            new MailerLog(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnLog_Click(object sender, EventArgs e)
        {
            new LogForm(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnDataAnalysis_Click(object sender, EventArgs e)
        {
            new DataAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnRequestAnalysis_Click(object sender, EventArgs e)
        {
            new RequestAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnSendedAnalysis_Click(object sender, EventArgs e)
        {
            new SendedAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnPortScheduleAnalyse_Click(object sender, EventArgs e)
        {
            // Unlike the other journal handlers, this one does not call Refresh.
            new PortScheduleAnalyse(dm) { MdiParent = this }.Show();
        }

        private void mnMetrologyAnalysis_Click(object sender, EventArgs e)
        {
            new MetrologyAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnTimeAnalysis_Click(object sender, EventArgs e)
        {
            new TimeAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        /// <summary>
        /// Shows one window per type. An existing child of exactly that type is brought forward;
        /// otherwise a constructor is chosen by the runtime types of the arguments. Every exception
        /// is swallowed, so a missing constructor (GetConstructor returns null) or a null argument
        /// (p.GetType() throws) means nothing opens and no message appears.
        /// </summary>
        private void ShowSingleWindow(Type type, bool confIcon, params object[] parameters)
        {
            try
            {
                Form confWindow = this.MdiChildren.FirstOrDefault(f => f.GetType() == type);
                if (confWindow == null)
                {
                    // The lookup uses exact runtime types: (true, false, 1) looks for a
                    // constructor (Boolean, Boolean, Int32), and dm is matched by its runtime
                    // class.
                    confWindow = (Form)type.GetConstructor(parameters.Select(p => p.GetType()).ToArray()).Invoke(parameters);
                    confWindow.MdiParent = this;
                    if (confIcon)
                        confWindow.Icon = Properties.Resources.ConfIcon;
                    confWindow.Show();
                }
                else
                {
                    // Refresh before focusing repaints the MDI frame, so the window being brought
                    // forward is drawn correctly.
                    this.Refresh();
                    confWindow.Focus();
                    confWindow.Activate(); // Mono's Focus does not make the MDI child the active one
                }
            }
            catch {}
        }

        private void mnLimits_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(LimitsConf), false, dm);
        }
        private void mnLosses_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(Losses), false, dm);
        }
        private void mnScript_Click(object sender, EventArgs e)
        {
            // ScriptVocab gets the read-only flag instead of dm.
            ShowSingleWindow(typeof(ScriptVocab), false, MainVar.ConfReadOnly);
        }

        private void mnFill_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(FillPoints), false, dm);
        }

        private void mnUsers_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(Users2), false, dm);
        }

        private void mnSchemes_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(Schemes), false, dm);
        }

        private void mnZoneSut_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(ZoneSut), false, dm);
        }

        private void mnFirma_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(Firma), false, dm);
        }

        private void mnFirmaEmail_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(FirmaMail), false, dm);
        }

        private void mnChannels_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(ChannelsConf), false, dm);
        }

        private void mnNodeParam_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(ParamTreeForm), false, dm);
        }

        private void mnSPShina_Click(object sender, EventArgs e)
        {
            // Looks up a VocTypeShina(bool, bool, int) constructor, passing the read-only flag
            // first.
            ShowSingleWindow(typeof(VocTypeShina), true, MainVar.ConfReadOnly, false, 1);
        }
        private void mnSPFider_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocTypeFider), true, MainVar.ConfReadOnly, false);
        }
        private void mnSPSchet_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocTypeSchet), true, MainVar.ConfReadOnly, false, 1);
        }
        private void mnSPGraph_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocGrCom), true, MainVar.ConfReadOnly, false);
        }
        private void mnSPPort_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocTypePort), true, true, false);
        }
        private void mnParamAddr_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocParamAddr), true, false, false);
        }
        private void mnLossType_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(DetailVocLossParams), true, true, false, false);
        }
        private void mnMaketType_Click(object sender, EventArgs e)
        {
            // The runtime type of the config value TypeMaketVocabShowId decides which constructor
            // is chosen.
            ShowSingleWindow(typeof(DetailVocTypeMaket), true, false, Config.Instance.TypeMaketVocabShowId);
        }

        private void mnMaketTypeXML_Click(object sender, EventArgs e)
        {
            // With no extra arguments, the parameterless constructor is used. The designer wires
            // mnReportTabs to this handler.
            ShowSingleWindow(typeof(DetailVocReportTabs), true);
        }

        private void mnPNTKoef_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(PNTKoef), false, dm);
        }

        private void mnVocDate_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocDate), false, dm);
        }

        private void mVocSectors_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocSectors), true, false, false);
        }

        private void mnUnits_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(VocUnits), true, false, false);
        }

        private void vocListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(DetailVocList), true, false, true, false);
        }

        private void mnCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void mnTileVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void mnTileHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        /// <summary>
        /// MdiChildren returns a new array, so closing children inside the loop does not change the
        /// sequence being walked; a child may still cancel its own close.
        /// </summary>
        private void mnCloseAll_Click(object sender, EventArgs e)
        {
            foreach (Form frm in MdiChildren)
                frm.Close();
        }

        private void mnArrangeIcons_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void mnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Errors from the About dialog are swallowed, and the dialog is disposed either way.
        /// </summary>
        private void mnAbout_Click(object sender, EventArgs e)
        {
            AboutW f = new AboutW();
            try
            {
                f.ShowDialog(this);
            }
            catch
            {
            }
            finally
            {
                f.Dispose();
            }
        }

        /// <summary>
        /// Checked each time the General menu opens, so a change to EXTEND_CONF_TREE takes effect
        /// without a restart; mnConfTree shows only when the value is 1.
        /// </summary>
        private void mnGeneral_DropDownOpening(object sender, EventArgs e)
        {
            bool cpDescrOn = dm.GetNumber("select val from t_sysParam where paramName='EXTEND_CONF_TREE'") == 1;
            mnConfTree.Visible = cpDescrOn;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so this runs even when a child window has focus.
        /// Ctrl+Shift+Q without Alt opens the query window, but only for users with FULL_ACCESS or
        /// FULL_ACCESS_NOUSER to CONF.
        /// </summary>
        private void ConfMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && !e.Alt && e.KeyCode == System.Windows.Forms.Keys.Q)
            {
                if (MainVar.UserInfo.getAppAccess(AppList.CONF) == AppAccess.FULL_ACCESS
                    || MainVar.UserInfo.getAppAccess(AppList.CONF) == AppAccess.FULL_ACCESS_NOUSER)
                {
                    ExecQuery fs = new ExecQuery(dm) { MdiParent = this };
                    fs.Show();
                }
            }
        }

        private void mnTheEnd_Click(object sender, EventArgs e)
        {
            CloseDay fce = new CloseDay(dm);
            try
            {
                fce.ShowDialog(this);
            }
            finally
            {
                fce.Dispose();
            }
        }

        private void mnBypassFides_Click(object sender, EventArgs e)
        {
            new BypassAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnConsumptionAnalysis_Click(object sender, EventArgs e)
        {
            ConsumptionAnalysis ca = new ConsumptionAnalysis(dm) { MdiParent = this };
            ca.Show();
            this.Refresh();
        }

        private void mnLossFormulaTemplat_Click(object sender, EventArgs e)
        {
            FormulaTemplate ca = new FormulaTemplate(FormulaEditorMode.Loss, false) { MdiParent = this };
            ca.Show();
            this.Refresh();
        }

        private void mnFormulaTemplate_Click(object sender, EventArgs e)
        {
            FormulaTemplate ca = new FormulaTemplate(FormulaEditorMode.CalculatedData, false) { MdiParent = this };
            ca.Show();
            this.Refresh();
        }

        private void mnConsumptionWork_Click(object sender, EventArgs e)
        {
            ConsumerWork cw = new ConsumerWork(dm) { MdiParent = this };
            cw.Show();
            this.Refresh();
        }

        /// <summary>
        /// Exports from the first ConfForm found and stops there; with no ConfForm open, nothing
        /// happens.
        /// </summary>
        private void mnToExcel_Click(object sender, EventArgs e)
        {
            foreach (var item in MdiChildren)
            {
                ConfForm confForm = item as ConfForm;
                if (confForm == null)
                    continue;
                confForm.ToExcel();
                break;
            }
        }

        private void mnPostach_Click(object sender, EventArgs e)
        {
            new VocCompany(MainVar.localDM, (int) TypeCompany.Pstav, false) {MdiParent = this}.Show();
            this.Refresh();
        }
        private void mnOSR_Click(object sender, EventArgs e)
        {
            new VocCompany(MainVar.localDM, (int) TypeCompany.Produce, false) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void spESign_Click(object sender, EventArgs e)
        {
            new VocESign(MainVar.localDM, true, false) {MdiParent = this}.Show();
            this.Refresh();
        }

        private void mnBMList_Click(object sender, EventArgs e)
        {
            new BMList(dm) { MdiParent = this }.Show();
            this.Refresh();
        }
         
            /// <summary>
            /// Each page carries its form in Tag; tsButtons_drop, tsButtons_check and the close
            /// button use it to match the page to its window.
            /// </summary>
            private void tsButtons_create(string name, object f)
        { 
            KryptonPage newPage = new KryptonPage { Text = name, Tag = f };
            ButtonSpecAny sp1 = new ButtonSpecAny { Type = PaletteButtonSpecStyle.Close };
            sp1.Click += bt_CloseTabClick;
            newPage.ButtonSpecs.Add(sp1);
            tcForms.Pages.Add(newPage);
        }
        /// <summary>
        /// Closes the form whose page owns the clicked close button, then tsButtons_drop removes
        /// the page that is now stale; errors are swallowed.
        /// </summary>
        private void bt_CloseTabClick(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && ((ButtonSpecAny)sender).Owner is KryptonPage)
                {
                  
                    KryptonPage active_page = ((ButtonSpecAny)sender).Owner as KryptonPage;

                    foreach (Form f in MdiChildren)
                    {
                        if (f == active_page.Tag)
                        {
                            f.Close();
                            tsButtons_check();
                            break;
                        }
                    }
                    tsButtons_drop(); 
                }                
            }
            catch { }
        }

        private void tsButtons_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            tsButtons_Click(e.ClickedItem, null);
        }

         private void tsButtons_Click(object sender, EventArgs e)
        { 
            foreach (Form f in MdiChildren)
            {
               
                ToolStripItem b = sender as ToolStripItem;
                if (f == b.Tag)
                {
                    f.Activate();
                    tsButtons_check();
                    break;
                }
            }
        }

        /// <summary>
        /// Selects the page whose Tag is the active child. Setting SelectedPage raises
        /// SelectedPageChanged, which the tabChanging flag stops from looping back here.
        /// </summary>
        public void tsButtons_check()
        {
            try
            {
                var f = this.ActiveMdiChild;

                foreach (KryptonPage p in tcForms.Pages)
                {
                    if ((Form)p.Tag == f)
                    {
                        tcForms.SelectedPage = p;
                        break;
                    }
                }
            }
            catch { }
            DropButtonsTimer.Start();
        }

        public void tsButtons_drop()
        {
            // Stopped during the sync so a tick cannot start another sync midway; it is started
            // again at the end.
            DropButtonsTimer.Stop();
            try
            {
                bool opened = false;
                // First pass: removes pages whose form is no longer among MdiChildren.
                foreach (KryptonPage p in tcForms.Pages)
                {
                    opened = false;
                    Form f = (Form)p.Tag;
                    foreach (Form m in MdiChildren)
                    {
                        if (f == m)
                        {
                            opened = true;
                        }
                    }
                    if (!opened && tcForms.Pages.Contains(p))
                        tcForms.Pages.Remove(p);
                }

                // Second pass: adds a page, captioned with the window's text, for each child that
                // has none yet.
                foreach (Form m in MdiChildren)
                {
                    opened = false;
                    foreach (KryptonPage p in tcForms.Pages)
                    {
                        if ((Form)p.Tag == m)
                        {
                            opened = true;
                        }
                    }
                    if (!opened)
                    {
                        tsButtons_create(m.Text, m);
                    }
                }
                tsButtons_check();
            }
            catch { }
            DropButtonsTimer.Start(); 
        }

        /// <summary>
        /// Syncs the pages only when the panel option is on, but re-evaluates the bar's visibility
        /// on every tick.
        /// </summary>
        private void DropButtonsTimer_Tick(object sender, EventArgs e)
        {
            if (isShowPan)
                tsButtons_drop();
            tcForms.Visible = MdiChildren.Length > 1 && isShowPan;
        }

        private void mnCalendar_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(ARM.Conf.Calendar), false);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            ShowSingleWindow(typeof(ARM.Conf.VocUserDll), false, dm);
        }

        /// <summary>
        /// Reads entries in order and returns true at the first encrypted one; an archive with no
        /// encrypted entry, or with no entries at all, gives false. Both streams are closed by the
        /// using blocks.
        /// </summary>
        public static bool IsPasswordProtectedZipFile(string path)
        {
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (ZipInputStream zis = new ZipInputStream(fileStream))
            {
                ZipEntry entry;
                do
                {
                    entry = zis.GetNextEntry();
                    if (entry == null)
                        return false;
                }
                while (!entry.IsCrypted);

                return true;
            }
        }

        /// <summary>
        /// Keeps extraction inside baseDir. The trailing separator stops "TempZip2" from passing as
        /// "TempZip". For example, base ...\TempZip with entry "..\x.dll" resolves outside the
        /// base, fails StartsWith and throws an IOException, which aborts the whole patch. A rooted
        /// entry name fails in the same way.
        /// </summary>
        private static string GetExtractPath(string baseDir, string entryName)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException(entryName);
            return fullPath;
        }

        /// <summary>
        /// Applies a zipped patch. It extracts the archive to TempZip and checks min_version
        /// against the database version. It then writes a bumped version file, stores every file in
        /// t_update_b under one id and polls until the update service marks them all done. On
        /// success it records the SHA-1 values and the new DB_VERSION.
        /// </summary>
        private void mnApplyPatch_Click(object sender, EventArgs e)
        {
            String TempDir = Application.StartupPath + "\\TempZip";
            ZipFile zf = null;
            try
            {
                // Nothing is done unless MainVar.UpServerWorking reports the update service as
                // running.
                if (!MainVar.UpServerWorking())
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.msgErrorUpdateService, "");
                    return;
                }
                OpenFileDialog d = new OpenFileDialog();
                d.CheckFileExists = true;
                d.Filter = ARM.Properties.CommonResource.msgFilePatch + " (*.zip)|*.zip";
                d.Title = ARM.Properties.CommonResource.msgChooseFilePatch;
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;

                if (!File.Exists(d.FileName))
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.msgNotFoundFile, "");
                    return;
                }
                String file = d.FileName;
                // Unencrypted archives are rejected unless Config.Instance.UseSimplePatch is set.
                if (!IsPasswordProtectedZipFile(file) && !Config.Instance.UseSimplePatch)
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError, "Файл оновлення не розпізнано!");
                    return;
                }
                zf = new ZipFile(file);
                zf.Password = Cryptor_RENSAVIA.Dec(tmpStr).Trim();
                bool minVersion = false;
                // TempDir is recreated empty, so files left from an earlier run are never uploaded
                // with this patch.
                if (Directory.Exists(TempDir))
                    Directory.Delete(TempDir, true);
                Directory.CreateDirectory(TempDir);
                foreach (ZipEntry ze in zf)
                {
                    if (!ze.IsFile)
                    {
                        string dirPath = GetExtractPath(TempDir, ze.Name);
                        if (!Directory.Exists(dirPath))
                            Directory.CreateDirectory(dirPath);
                        continue;
                    }
                    byte[] buffer = new byte[4096];      // 4K is optimum
                    string fullZipToPath = GetExtractPath(TempDir, ze.Name);
                    Stream zipStream = zf.GetInputStream(ze);
                    string entryDir = Path.GetDirectoryName(fullZipToPath);
                    if (!Directory.Exists(entryDir))
                        Directory.CreateDirectory(entryDir);
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                    if (ze.Name == "min_version")
                    {
                        string minV = File.ReadAllText(fullZipToPath);
                        string curV = MainVar.DB_VERS;
                        if (curV.Split(new char[] { '.' }).Length == 4)
                            curV = curV.Substring(0, curV.Length - 2);
                        if (MainVar.CompareVersion(curV, minV) < 0)
                        {
                            zf.Close();
                            if (Directory.Exists(TempDir))
                                Directory.Delete(TempDir, true);
                            Err.ShowError(ARM.Properties.CommonResource.cError, string.Format(ARM.Properties.CommonResource.msgPatchVersion, minV, MainVar.DB_VERS), "");
                            return;
                        }
                        else
                            minVersion = true;
                    }
                }
                zf.Close();
                // An archive without a min_version entry is refused after extraction.
                if (!minVersion)
                {
                    if (Directory.Exists(TempDir))
                        Directory.Delete(TempDir, true);
                    Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.logUpdateNoVersionFile);
                    return;
                }
      
                string vers = MainVar.GetParamStr("DB_VERSION", false);
                try
                {
                    if (vers.Split(new char[] { '.' }).Length == 2)
                        vers += ".0.0";
                    else if (vers.Split(new char[] { '.' }).Length == 3)
                        vers += ".0";

                    int idx = vers.LastIndexOf('.');
                    if (idx > 0)
                    {
                        int nvers = Convert.ToInt32(vers.Substring(idx + 1, vers.Length - 1 - idx));
                        nvers++;
                        vers = vers.Substring(0, idx + 1) + nvers.ToString();

                        StreamWriter sw = new StreamWriter(TempDir + @"\version");
                        sw.WriteLine(vers);
                        sw.Close();
                    }
                }
                catch
                {
                    if (Directory.Exists(TempDir))
                        Directory.Delete(TempDir, true);
                    Err.ShowError(ARM.Properties.CommonResource.cError, "Не вдалось створити файл version!", "");
                    return;
                }


                // Existing rows with u_type 3 are given u_mode -1 before this patch's rows are
                // inserted with u_mode 0.
                dm.ExecCommandNE("update t_update_b set u_mode = -1 where u_type=3");

                List<string> files = new List<string>();
                List<string> sha1List = new List<string>();
                String[] f1 = Directory.GetFiles(TempDir, "*.*", SearchOption.AllDirectories);
                // Every file of this patch is inserted under this one id; the polling, the final
                // delete and the success check all use it.
                int id = dm.GetMaxInt("u_id", "t_update_b");
                foreach (string path in f1)
                {

                    // min_version is not uploaded, but the version file created above is.
                    if (path == TempDir + "\\min_version")
                        continue;
                    // The file is read whole into memory. Its SHA-1 is added at the same index as
                    // its path in files, so the two lists stay aligned for the t_update loop
                    // below.
                    FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    byte[] fileBytes = new byte[fs.Length];
                    fs.Read(fileBytes, 0, fileBytes.Length);
                    fs.Close();
                    sha1List.Add(MainVar.GetSha1(path));
                    string pathInList = path.TrimStart(TempDir + "\\");
                    files.Add(pathInList);
                    // Each row gets u_mode 0 and type UpdateVersion, and the text {0} is left in
                    // place for u_text. Oracle stores the bytes through BytesToBlob; other
                    // databases receive BitConverter.ToString output, so bytes 0x1F 0xA0 become
                    // "1F-A0".
                    string sql = string.Format("insert into t_update_b (u_id, u_path, u_date, u_mode, u_type, u_text) values ({0}, '{1}', {2}, {3}, {4}, '{5}')", id, pathInList.Replace("'", "''"), MainVar.DateToDateTimeFormat(DateTime.Now), 0, (int)TypeClientUpdate.UpdateVersion, "{0}");
                    if (MainVar.cDB_TYPE == "ORA")
                        dm.BytesToBlob(sql, fileBytes);
                    else
                        dm.ExecCommand(sql, new object[] { BitConverter.ToString(fileBytes) });
                }


                // Polls every 2 seconds for about 2 minutes until the number of rows with u_mode 1
                // under this id equals the number of files. The wait runs on the UI thread, so the
                // window does not respond meanwhile.
                DateTime time = DateTime.Now;
                time = time.AddMinutes(2);
                bool allUpdated = false;

                // The previous cursor is restored in finally, even if a poll query throws.
                Cursor oldCur = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    do
                    {
                        if (dm.GetNumber($"select count(*) from t_update_b where u_mode=1 and u_id={id}") == files.Count)
                        {
                            allUpdated = true;
                            break;
                        }
                        Thread.Sleep(2000);
                    }
                    while (time > DateTime.Now);
                }
                finally
                {
                    Cursor.Current = oldCur;
                }

                // TempDir and this id's rows are removed whether or not every file was processed
                // in time.
                if (Directory.Exists(TempDir))
                    Directory.Delete(TempDir, true);

                dm.ExecCommand($"delete from t_update_b where u_id={id}");
                
                // Only on full success are the t_update hashes and DB_VERSION changed; a timeout
                // leaves both as they were.
                if (allUpdated)
                {
                    for (int q = 0; q < files.Count; q++)
                    {
                        string safePath = files[q].Replace("'", "''");
                        // Matches the stored path with either single or doubled backslashes, so
                        // "bin\a.dll" also finds a row saved as "bin\\a.dll".
                        string sql_t = string.Format(@"UPDATE t_update SET sha1 = '{0}' WHERE (path = '{1}' or path = '{2}')", sha1List[q], safePath, safePath.Replace(@"\", "\\\\"));
                        dm.ExecCommand(sql_t);
                    }
                    dm.ExecCommand(@"UPDATE t_sysparam SET val = '{0}' WHERE paramname = 'DB_VERSION'", vers);
                    MessageBox.Show(this, ARM.Properties.CommonResource.cUpdateCompleteCorrect, ARM.Properties.CommonResource.cInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, ARM.Properties.CommonResource.msgTimeOutWaitDownload, ARM.Properties.CommonResource.cError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Cleanup has its own empty catch, so a failure while deleting cannot replace the
                // original error shown below.
                try
                {
                    if (zf != null)
                        zf.Close();
                    if (Directory.Exists(TempDir))
                        Directory.Delete(TempDir, true);
                }
                catch { }
                MessageBox.Show(this, ex.Message, ARM.Properties.CommonResource.msgErrorDownloadPatch, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
        }

        private void mnPost_Click(object sender, EventArgs e)
        {
            new VocCompany(MainVar.localDM, (int) TypeCompany.Provider, false) { MdiParent = this }.Show();
            this.Refresh();
        }
        private void mnRoleMarket_Click(object sender, EventArgs e)
        {
            new MarketRole(MainVar.localDM) { MdiParent = this }.Show();
            this.Refresh();
        }

        /// <summary>
        /// The tabChanging guard stops re-entry, because tsButtons_check sets SelectedPage, which
        /// raises this event again.
        /// </summary>
        private void tcForms_SelectedPageChanged(object sender, EventArgs e)
        {
            if (tabChanging)
                return;
            tabChanging = true;
            try
            {
                var p = tcForms.SelectedPage;

                foreach (Form f in MdiChildren)
                {
                    if ((Form)p.Tag == f)
                    {
                        f.Activate();
                        tsButtons_check();
                        break;
                    }
                }
            }
            catch { }
            tabChanging = false;
        }

        bool tabChanging = false;
        /// <summary>
        /// Checked each time the settings menu opens; mnChannels shows only when
        /// MainVar.UseNewChannels is set.
        /// </summary>
        private void mnConfig_DropDownOpening(object sender, EventArgs e)
        {
            mnChannels.Visible = MainVar.UseNewChannels;
        }

        private void mnTransPower_Click(object sender, EventArgs e)
        {
            // The same VocTrans form serves both dictionaries: argument 1 here and 2 in
            // mnTransMeter_Click.
            new VocTrans(MainVar.localDM, 1) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnTransMeter_Click(object sender, EventArgs e)
        {
            new VocTrans(MainVar.localDM, 2) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void mnlocalParams_Click(object sender, EventArgs e)
        {
            using (localParams lp = new localParams())
                lp.ShowDialog(this);
        }

        private void mnUSPD_Click(object sender, EventArgs e)
        {
            // Opens the USPD list modally with the USPD edit mode, rather than as an MDI child.
            SchetLinks el = new SchetLinks(false, false, false, 0, (int)EditModeSchetLink.USPD);
            el.ShowDialog(this);
        }

        private void mnReqAnalysis_Click(object sender, EventArgs e)
        {
            new ReqAnalysis(dm) { MdiParent = this }.Show();
            this.Refresh();
        }

        private void mnVocModbusMeters_Click(object sender, EventArgs e)
        {
            // A new Modbus register window opens on each click; the menu item is reachable only
            // when UseMeterRegisters is set.
            ModbusRegistersF f = new ModbusRegistersF(dm) { MdiParent = this };
            f.Show();
            Refresh();
        }

        private void mnTariff_Click(object sender, EventArgs e)
        {
            new Tariff() {  MdiParent = this }.Show();
            Refresh();
        }
    }
}

/*
 * Runs the application's MDI main window. On load it reloads the configuration, sets the culture
 * and language, runs the login and database version checks, and shows or enables menu items by
 * access rights and configuration; on Shown it reopens the windows saved at the previous close.
 * Menu and toolbar commands either open child forms or pass print, export and refresh to the form
 * held in MDIActiveForm, chosen by testing its concrete type. A tab strip mirrors the MDI
 * children: DropButtonsTimer resyncs its pages each second, and picking a page activates the form
 * kept in that page's Tag. Automatic refresh uses RefreshTimer, whose first wait lines up with a
 * boundary inside the hour. Extra forms come from assemblies under the UserDll folder that contain
 * a class named ecEntryPoint.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Linq;
using Common;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class MainW : Form
    {
        /// <summary>
        /// Passed with the "MIN_VERS_ARM" parameter to MainVar.CheckVersion during load; if that
        /// check fails the application exits before any child windows open.
        /// </summary>
        private const string MIN_DB_VERSION = "5.0.0";
        #region Поля



        /// <summary>
        /// Уровень доступа к функциям
        /// </summary>
        public static AppAccess ArmAccess;
        public int GlobalRequestID = -1;
        /// <summary>
        /// The print, export, refresh, legend and auto-refresh handlers act on this field rather
        /// than on ActiveMdiChild, so they follow whatever was last stored here; a null value makes
        /// them do nothing.
        /// </summary>
        public object MDIActiveForm = null;
        /// <summary>
        /// Set to true at the start of MainW_Load and back to false at the end of MainW_Shown, so
        /// it is true for the whole time saved windows are being restored.
        /// </summary>
        public static bool isAutoLoadMode;
        /// <summary>
        /// Copied from Config.ShowPanForm at load; when false the timer tick stops resyncing the
        /// tab pages and keeps the tab strip hidden.
        /// </summary>
        public static bool isShowPan = false;
        /// <summary>
        /// Last scheme number handed out by ShowNewForm; it only goes up while ViewForms stay open,
        /// so closing one scheme does not free its number.
        /// </summary>
        private int curSchemeNum = 0;
        #endregion

        #region Переменные для загрузки делегата

        /// <summary>
        /// These statics are overwritten by each user DLL that is scanned or opened, so they always
        /// hold the methods of the most recently handled ecEntryPoint.
        /// </summary>
        public static Type UserLibrary;
        public static Object ClassInstance;
        public static System.Reflection.MethodInfo getUserForm;
        public static System.Reflection.MethodInfo getUserFormDescription;
        #endregion

        public MainW()
        {
            InitializeComponent();
            // The Krypton navigator is switched to tab-only mode here, after InitializeComponent
            // has created it, so it shows just a bar of tabs with no page content.
            this.tcForms.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.BarTabOnly;
        }
        /// <summary>
        /// Counts only the scheme windows (ViewForm) among the MDI children; ShowNewForm and
        /// MainW_Load use it to number new schemes.
        /// </summary>
        int getViewFormCount
        {
            get
            {
                if (MdiChildren == null || MdiChildren.Length == 0)
                    return 0;
                return MdiChildren.Count(x => x is ViewForm);
            }
        }

        /// <summary>
        /// Maps a child form to the cFormType stored in the saved window list. Any form not listed
        /// here, such as user DLL forms or the calculation group form, maps to None, and
        /// LoadStoredWin has no case for None, so such windows are saved but never reopened.
        /// </summary>
        private static cFormType getFormType(Form f)
        {
            if (f is ViewForm)
                return cFormType.View;
            if (f is ConfForm)
                return cFormType.Conf;
            if (f is RemoteRequester)
                return cFormType.Remote;
            if (f is fViewLimits)
                return cFormType.Limits;
            if (f is FormExecReport)
                return cFormType.ExecReport;
            if (f is fViewUnbalanceAnalysis)
                return cFormType.Unbalance;
            if (f is UnbalanceDetails)
                return cFormType.UnbalanceDetails;
            if (f is fViewPeakLoadAnalysis)
                return cFormType.PeakLoad;
            if (f is ScriptResultsAnalysis)
                return cFormType.ScriptAnalysis;
            if (f is ViewFormRP)
                return cFormType.ViewFormRP;
            return cFormType.None;
        }

        /// <summary>
        /// Writes the window layout back into Config and saves it before logging the logout to the
        /// database.
        /// </summary>
        private void MainW_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Size and location are stored only in the Normal state, so the bounds of a maximized
            // or minimized window never overwrite the last normal bounds.
            if (this.WindowState == FormWindowState.Normal)
            {
                Config.Instance.wSize = this.Size;
                Config.Instance.wPoint = this.Location;
            }
            // A minimized state is never stored, so the next start does not open minimized;
            // MainW_Load also maps a stored Minimized to Normal.
            if (this.WindowState != FormWindowState.Minimized)
                Config.Instance.wFormState = this.WindowState;

            Config.Instance.MnTimeRefreshChecked = this.mnTimeRefresh.Checked;

            //Сбор информации об открытых и свернутых формах
            Config.Instance.Wins.Clear();
            if (Config.Instance.saveWins)
                foreach (Form form in this.MdiChildren)
                {
                    // The remote requester window is left out of the saved list, although
                    // LoadStoredWin can still rebuild one from an older entry.
                    if (form is RemoteRequester)
                        continue;
                    WinParams winprm = new WinParams
                    {
                        formType = getFormType(form),
                        Name = form.Text,
                        wSize = form.Size,
                        wPoint = form.Location,
                        active = this.ActiveMdiChild == form
                    };
                    Config.Instance.Wins.Add(winprm);
                }
            Config.Instance.Save();
            MainVar.ToDbLog(MainVar.DbLogMessageType.UserInfo, MainVar.UserInfo.userId, string.Format(Properties.CommonResource.logUserLogout, MainVar.UserInfo.userName, MainVar.CurrentAppName));
        }

        /// <summary>
        /// The order matters: Config must be reloaded before anything reads it, the language must
        /// be set before resource strings are used, and the password check must pass before the
        /// status bar, database manager and access rights are set up.
        /// </summary>
        private void MainW_Load(object sender, EventArgs e)
        {
            Config.Reload();
            isAutoLoadMode = true;
            // The current culture is cloned first because its NumberFormat may be read-only; only
            // the decimal separator from Config is changed.
            CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            ci.NumberFormat.NumberDecimalSeparator = Config.Instance.DecimalSeparator;
            Thread.CurrentThread.CurrentCulture = ci;
            //try to load lang
            ILanguageTemplate langTmp = Languages.List.Find(element => element.ISOCode == Config.Instance.activeLanguage);
            // An unknown stored language code falls back to "en" and that code is written back to
            // Config, so the fallback is saved at the next close.
            if (langTmp == null) //lang not fund - set def lang = eng
            {
                Config.Instance.activeLanguage = "en";
                langTmp = Languages.List.Find(element => element.ISOCode == "en");
            }
            MainVar.SetLanguage(langTmp);
            SetLang();

            MainVar.mainForm = this;
            // Stored bounds are applied only when they look usable: at least 180 by 40 pixels, and
            // a location with no negative coordinate.
            if (Config.Instance.wSize.Height >= 40 && Config.Instance.wSize.Width >= 180)
                this.Size = Config.Instance.wSize;
            if (Config.Instance.wPoint.X >= 0 && Config.Instance.wPoint.Y >= 0)
                this.Location = Config.Instance.wPoint;
            if (Config.Instance.wFormState != FormWindowState.Minimized)
                this.WindowState = Config.Instance.wFormState;
            else
                this.WindowState = FormWindowState.Normal;           
            
            this.krManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2007Blue;
            Pwd.showInTaskBar = false;
            // Any nonzero result from the password dialog ends the application and skips the rest
            // of the setup.
            if (Pwd.CheckPwd(Properties.CommonResource.cUserIdent, "", true, 5, true, null) != 0)
            {
                Application.Exit();
                return;
            }
            this.statusLab.Text = Properties.CommonResource.cUser + "-" + Config.Instance.UserName + " " +
                Properties.CommonResource.cServer + "-" + Config.Instance.Server + "  " +
                Properties.CommonResource.cDB2 + "-" + Config.Instance.DataBase + " ("+Config.Instance.DB_TYPE + ", " + 
                Properties.CommonResource.cDBvers + "-" + MainVar.GetParamStr("DB_VERSION", false)+"), "+ Properties.CommonResource.cAppVers + "-" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            
            TreeSql.StartTreeLevelCount = Config.Instance.FastTreeLevel;
            TreeSql.NextTreeLevelCount = Config.Instance.FastTreeLevel;

            if (!MainVar.CheckVersion("MIN_VERS_ARM", MIN_DB_VERSION))
            {
                Application.Exit();
                return;
            }

            Pwd.ShowMessageTemporaryKeyWillEnd(this);

            MainVar.LoadTreeIcons();
            Program.dbManager = dbManager.newInstance();
            Config.Instance.ShowGroup = MainVar.GetShowGroup();

            // The limits menu item and its toolbar button are shown only when the database version
            // is above 3.0.6.
            btnLimits.Visible = mnLimits.Visible = MainVar.CompareVersion(MainVar.DB_VERS, "3.0.6") > 0;

            // When roles are not used every user gets full access; with roles, read-only access is
            // also marked in the window title.
            if (MainVar.UserInfo.useEcRole)
            {
                ArmAccess = MainVar.UserInfo.getAppAccess(AppList.ARM);
                if (ArmAccess == AppAccess.READ_ONLY)
                    this.Text += " (" + Properties.CommonResource.cbReadAccess.ToLower() + ")";
            }
            else
                ArmAccess = AppAccess.FULL_ACCESS;

            MainVar.Use_eType = true;
            mnRemoteReq.Visible = Config.Instance.useRemote;
            mnRemoteReq.Enabled = false;
            bool Shared;
            // The effective result is: enabled when the function is allowed and not shared, or
            // when it is shared and the user has any access to the configurator or the requester;
            // otherwise it keeps the false set just above. The next line then turns it off again
            // whenever the database is read-only.
            if (MainVar.UserInfo.IsFuncAllowed(MainVar.localDM, UserFunctions.RemoteReq, out Shared))
                if (!Shared)
                    mnRemoteReq.Enabled = true;
                else if (MainVar.UserInfo.getAppAccess(AppList.CONF) != AppAccess.NO_ACCESS)
                    mnRemoteReq.Enabled = true;
                else if (MainVar.UserInfo.getAppAccess(AppList.REQUESTER) != AppAccess.NO_ACCESS)
                    mnRemoteReq.Enabled = true;
            else
                mnRemoteReq.Enabled = false;
            mnRemoteReq.Enabled = mnRemoteReq.Enabled && !MainVar.DBReadonly;
            mnCalcGroups.Visible = Config.Instance.useCalcGroups;

            // The SCADA view opens modally during Load, before the main window is shown, and any
            // exception it throws is swallowed so startup goes on.
            if (Config.Instance.isScadaFormView)
            {
                mntestScada.Visible = true;

                ViewForms.ScadaView sv = new ViewForms.ScadaView();
                try
                {
                    sv.WindowState = FormWindowState.Maximized;
                    sv.ShowDialog();
                }
                catch
                {

                }
                finally
                {
                    sv.Dispose();
                }
            }

            // The user report menu appears only when the UserDll folder exists and the t_userdll
            // table has at least one active row for this module; only then are the DLLs scanned.
            string curDir = Path.Combine(Application.StartupPath, "UserDll");
            if (Directory.Exists(curDir)) //добавляем User DLL
            {
                mnUserDll.Visible = MainVar.localDM.GetNumberNE("select count(fname) from t_userdll where isactive = 1 and module like '%{0}%'", 101) > 0;
                if (mnUserDll.Visible)
                {
                    DirectoryInfo dir = new DirectoryInfo(curDir);
                    WalkDirectoryTree(dir);
                }
            }

            // This interval is used only until auto-refresh starts, because StartTimeRefresh
            // recomputes RefreshTimer.Interval itself.
            if (Config.Instance.timerAutoUpdateInterval > 0)
                RefreshTimer.Interval = (int)Config.Instance.timerAutoUpdateInterval;
            MainVar.useMW = Config.Instance.useMW;

            mnTimeRefresh.Checked = Config.Instance.MnTimeRefreshChecked;

            // SetLang is given to the language menu so that choosing a language relabels every
            // menu item and button right away.
            LangMenu lm = new LangMenu(SetLang);
            lm.CreateLangMenu(mnAppLang, LangMenu.LangType.Module);
            isShowPan = Config.Instance.ShowPanForm;
            // Saved windows are reopened later, in MainW_Shown, so the tab strip is normally
            // hidden here and DropButtonsTimer shows it once two or more children exist.
            this.tcForms.Visible = this.MdiChildren.Length > 1 && isShowPan;

            if (mnTimeRefresh.Checked)
                StartTimeRefresh();
            else
                StopTimerRefresh();

            //Назначение разрешений для MenuItem и ToolItem
            MainVar.UserInfo.SetAllowedFunctions((Form)this);
            // Taken before saved windows are restored, so it is usually zero here; ShowNewForm
            // then catches up from the actual count.
            curSchemeNum = getViewFormCount;
        }
        /// <summary>
        /// Relabels every menu item and toolbar button from the resource strings of the current
        /// language; it is called at load and again from the language menu.
        /// </summary>
        private void SetLang()
        {
            if (!MainVar.isDias) AboutW.LangTitle = Properties.CommonResource.cARM;

            this.Text = Properties.CommonResource.cMainARM;
            krManager.GlobalStrings.Today = Properties.CommonResource.cToday;

            //buttons
            btWork.Text = Properties.CommonResource.btWork;
            btnLimits.Text = Properties.CommonResource.mnLimitsN;
            btnExecReport.Text = Properties.CommonResource.mnExecReport;
            btPrint.Text = Properties.CommonResource.mnPrint;
            btExcel.Text = Properties.CommonResource.mnExcelExport;
            btCreateReport.Text = Properties.CommonResource.btCreateReport;
            btRefresh.Text = Properties.CommonResource.mnRefresh;
            btTimeRefresh.Text = Properties.CommonResource.mnTimeRefresh;
            btOption.Text = Properties.CommonResource.mnConf;
            btAbout.Text = Properties.CommonResource.mnAbout;
            btLegend.Text = Properties.CommonResource.btAnalysisColors;
            //main buttons
            mnFile.Text = Properties.CommonResource.mnFile;
            mnNew.Text = Properties.CommonResource.mnNew;
            mnTree.Text = Properties.CommonResource.mnTree;
            mnLimits.Text = Properties.CommonResource.mnLimitsN;
            mnExecReport.Text = Properties.CommonResource.mnExecReport;
            mnUnbalanceAnalysis.Text = Properties.CommonResource.mnUnbalanceAnalysis;
            mnPeakLoadAnalysis.Text = Properties.CommonResource.mnPeakLoadAnalysis;
            mnScriptsAnalysis.Text = Properties.CommonResource.mnScriptsAnalysis;
            mnRemoteReq.Text = Properties.CommonResource.mnRemoteReq;
            mnOptions.Text = Properties.CommonResource.mnOptions;
            mnAppLang.Text = Properties.CommonResource.mnAppLang;
            mnCalcGroups.Text = Properties.CommonResource.mnCalcGroups;
            mnRefresh.Text = Properties.CommonResource.mnRefresh;
            mnTimeRefresh.Text = Properties.CommonResource.mnTimeRefresh;
            mnToExcel.Text = Properties.CommonResource.mnToExcel;
            mnCreateReport.Text = Properties.CommonResource.mnCreateReport;
            mnPrint.Text = Properties.CommonResource.mnPrint;
            mnPrintPreview.Text = Properties.CommonResource.mnPrintPreview;
            mnPrintSetup.Text = Properties.CommonResource.mnPrintSetup;
            mnExit.Text = Properties.CommonResource.mnExit;
            mnBalRP.Text = Properties.CommonResource.txtBalansRP;
            mnDataAnalysis.Text = Properties.CommonResource.mnDataAnalysis;
            mnReports.Text = Properties.CommonResource.btRepVELDAVO;
            mnUserDll.Text = Properties.CommonResource.cUserRep;

            mnWindows.Text = Properties.CommonResource.mnWindows;
            mnCascade.Text = Properties.CommonResource.mnCascade;
            mnTileVertical.Text = Properties.CommonResource.mnTileVertical;
            mnTileHorizontal.Text = Properties.CommonResource.mnTileHorizontal;
            mnCloseAll.Text = Properties.CommonResource.mnCloseAll;
            mnArrangeIcons.Text = Properties.CommonResource.mnArrangeIcons;
            mnAbout.Text = Properties.CommonResource.mnAbout;          
        }

        /// <summary>
        /// Rebuilds the saved MDI windows in saved order. Layout is suspended while the forms are
        /// created, and the window marked active is activated last so it ends up on top.
        /// </summary>
        private void LoadStoredWin()
        {
            this.SuspendLayout();
            Form activeForm = null;
            for (int i = 0; i < Config.Instance.Wins.Count; i++)
            {
                Form frm = null;
                try
                {
                    WinParams winprm = Config.Instance.Wins[i];
                    switch (winprm.formType)
                    {
                        case cFormType.View:
                            frm = new ViewForm();
                            break;
                        case cFormType.Remote:
                            // A saved requester window is skipped with a warning when the
                            // requester is not running; the continue moves on to the next saved
                            // entry.
                            if (!MainVar.RequesterWorking(0))
                            {
                                Err.ShowError(Properties.CommonResource.cWarning + "!", Properties.CommonResource.mReqNotStarted);
                                continue;
                            }
                            frm = new RemoteRequester(null) { Tag = "RR" };
                            break;
                        case cFormType.Limits:
                            frm = new fViewLimits();
                            break;
                        case cFormType.ExecReport:
                            frm = new FormExecReport() { Tag = ExecReportWinType.ARM };
                            break;
                        case cFormType.Unbalance:
                            frm = new fViewUnbalanceAnalysis();
                            break;
                        // Unbalance detail windows are never restored, because frm stays null and
                        // nothing is shown.
                        case cFormType.UnbalanceDetails:
                            frm = null;
                            break;
                        case cFormType.PeakLoad:
                            frm = new fViewPeakLoadAnalysis();
                            break;
                        case cFormType.ScriptAnalysis:
                            frm = new ScriptResultsAnalysis(MainVar.localDM);
                            break;
                        case cFormType.ViewFormRP:
                            frm = new ViewFormRP { MdiParent = this, Text = Properties.CommonResource.txtBalansRP };
                            break;
                    }
                    if (frm != null)
                    {
                        frm.MdiParent = this;
                        frm.Text = winprm.Name;
                        if (winprm.active)
                            activeForm = frm;
                        // Size and location are applied after Show, and only when the width is at
                        // least 120, the height at least 40 and neither coordinate is negative;
                        // errors here leave the form at its default bounds.
                        frm.Show();
                        try
                        {
                            if (winprm.wSize.Width >= 120 && winprm.wSize.Height >= 40)
                                frm.Size = winprm.wSize;
                            if (winprm.wPoint.X >= 0 && winprm.wPoint.Y >= 0)
                                frm.Location = winprm.wPoint;
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                    // If anything fails for one entry, the half-built form is disposed and the
                    // loop goes on with the next saved window.
                    if (frm != null)
                        frm.Dispose();
                }
            }
            if (activeForm != null)
            {
                activeForm.Activate();
            }
            this.ResumeLayout();
            // Starting the timer makes the tab strip pick up the restored windows on the next
            // tick.
            if (isShowPan)
                DropButtonsTimer.Start();
        }

        /// <summary>
        /// Создает новую схему и лейбл на панели схем
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowNewForm(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                // Numbering starts again at 1 once no scheme is open. If schemes exist but the
                // counter is zero, as after restoring two saved schemes, it starts from the count,
                // so the next title gets number 3. Closing scheme 2 of 1, 2 and 3 still gives 4
                // next.
                if (this.getViewFormCount == 0)
                    curSchemeNum = 0;
                else if (curSchemeNum == 0)
                    curSchemeNum = this.getViewFormCount;
                string text = string.Format("{0}  ({1}) ", Properties.CommonResource.cScheme, ++curSchemeNum);
                ViewForm childForm = new ViewForm { MdiParent = this, Text = text };
                childForm.Show();
            }
            catch (Exception ex)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mFormInitError, ex.ToString());
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        /// <summary>
        /// Здесь нюанс в том, что свойство Tag имеет тип object, так что туда можно запихнуть 
        /// ссылку на форму, которую открывает эта вкладка.  Даже нужно это делать.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="f"></param>
        private void tsButtons_create(string name, object f)
        {
            // Each page holds only a title, a close button and, in Tag, the child form it stands
            // for; every other lookup goes through that Tag.
            ComponentFactory.Krypton.Navigator.KryptonPage page = new ComponentFactory.Krypton.Navigator.KryptonPage();
            page.Text = name;
            page.Tag = f;
            ButtonSpecAny bsa = new ButtonSpecAny();
            bsa.Type = PaletteButtonSpecStyle.Close;
            bsa.Click += bt_CloseTabClick;
            page.ButtonSpecs.Add(bsa);
            this.tcForms.Pages.Add(page);
        }
        /// <summary>
        /// Закрытие окна через кнопку закрытия вкладки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_CloseTabClick(object sender, EventArgs e)
        {
            try
            {
                // The page is found through the Owner of the clicked button spec; a click from a
                // button not owned by a page is ignored.
                if (sender == null ||  !(((ButtonSpecAny)sender).Owner is ComponentFactory.Krypton.Navigator.KryptonPage))
                    return;
                ComponentFactory.Krypton.Navigator.KryptonPage tp = ((ButtonSpecAny)sender).Owner as ComponentFactory.Krypton.Navigator.KryptonPage;
                foreach (Form frm in this.MdiChildren)
                    if (frm == (Form)tp.Tag)
                    {                    
                        frm.Close();
                        tsButtons_check();
                        break;
                    }
                // A full resync follows so the page of the closed form is removed even when the
                // close did not match or was cancelled.
                tsButtons_drop();
            }
            catch
            { }
        }

        /// <summary>
        /// Выбор окна через клик на панельке окон
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsButtons_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            tsButtons_Click(e.ClickedItem, null);
        }
        /// <summary>
        /// вывод на передний план выбранного окна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsButtons_Click(object sender, EventArgs e)
        {
            // Compares each MDI child with the Tag of the sender read as a TabPage; on a match
            // that child is activated and the selected tab is brought in line.
            foreach (Form frm in this.MdiChildren)
            {
                TabPage s = new TabPage();
                s = sender as TabPage;
                if (frm == (Form)s.Tag)
                {
                    frm.Activate();
                    tsButtons_check();
                    return;
                }
            }

        }
        private void MainW_MdiChildActivate(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// подсвечиваем активное окно
        /// </summary>
        public void tsButtons_check()
        {
            try
            {
                var f = ActiveMdiChild;
                foreach (ComponentFactory.Krypton.Navigator.KryptonPage tp in this.tcForms.Pages)
                    if ((Form)tp.Tag == f)
                    {
                        this.tcForms.SelectedPage = tp;
                        break;
                    }
            }
            catch
            {
            }
            // The timer restarts after every check, so the next resync comes a full tick after the
            // last user action.
            DropButtonsTimer.Start();
        }
        /// <summary>
        /// Отключение кнопки, если соответствующее окно закрылось, и добавление, когда окно открыто новое
        /// </summary>
        public void tsButtons_drop()
        {
            // The timer is stopped while the pages are edited so a tick cannot start a second
            // resync part way through.
            DropButtonsTimer.Stop();
            try
            {
                bool f;
                // First pass: drops pages whose form is no longer an MDI child, for example after
                // it was closed from its own close box.
                foreach (ComponentFactory.Krypton.Navigator.KryptonPage tp in this.tcForms.Pages)
                {
                    f = false;
                    Form frm = (Form)tp.Tag;
                    foreach (Form frm1 in this.MdiChildren)
                        if (frm == frm1)
                            f = true;
                    if (!f)
                        this.tcForms.Pages.Remove(tp);
                }
                // Second pass: adds a page for each child that has none yet, using the form's
                // title at that moment as the page text.
                foreach (Form frm in this.MdiChildren)
                {
                    f = false;
                    foreach (ComponentFactory.Krypton.Navigator.KryptonPage tp in this.tcForms.Pages)
                        if ((Form)tp.Tag == frm)
                            f = true;
                    if (!f)
                        tsButtons_create(frm.Text, frm);
                }

                tsButtons_check();
            }
            catch
            {
            }
            DropButtonsTimer.Start();
        }
        /// <summary>
        /// Runs every second. The tab strip shows only when the panel option is on and at least two
        /// children are open, so a single window shows no tabs.
        /// </summary>
        private void DropButtonsTimer_Tick(object sender, EventArgs e)
        {
            if (isShowPan)
                tsButtons_drop();
            this.tcForms.Visible = isShowPan && this.MdiChildren.Length > 1;
        }
        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
            // Only the tsButtons strip is cleared here; the navigator pages are removed by the
            // next timer resync.
            this.tsButtons.Items.Clear();
        }


        private void mnAbout_Click(object sender, EventArgs e)
        {
            AboutW.LangTitle = Properties.CommonResource.cARM;
            AboutW f = new AboutW();
            try
            {
                f.ShowDialog();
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
        /// Форма конфигурации АРМ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ConfForm f = new ConfForm();
                f.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mErrorCreateSF, ex.ToString());
            }
        }
        /// <summary>
        /// Обновляет доступность пункт меню Работа/Обновить данные и кнопки обновления на панели 
        /// </summary>
        public void RefreshMenu()
        {
            btRefresh.Enabled = mnRefresh.Enabled;
            btTimeRefresh.Enabled = mnTimeRefresh.Enabled;
            btTimeRefresh.Checked = mnTimeRefresh.Checked;
            btPrint.Enabled = mnPrint.Enabled;
            btExcel.Enabled = mnToExcel.Enabled;
            btCreateReport.Enabled = mnCreateReport.Enabled;
            btLegend.Enabled = mnLegend.Enabled;
        }

        private void mnPrint_Click(object sender, EventArgs e)
        {
            // Only the listed view types can print; any other active form makes this a no-op.
            if (MDIActiveForm != null)
            {
                if (MDIActiveForm is ViewForm)
                    (MDIActiveForm as ViewForm).Print();
                else
                    if (MDIActiveForm is ViewFormRP)
                        (MDIActiveForm as ViewFormRP).Print();
                else
                            if (MDIActiveForm is fViewLimits)
                    (MDIActiveForm as fViewLimits).Print();
                else
                                if (MDIActiveForm is fViewUnbalanceAnalysis)
                    (MDIActiveForm as fViewUnbalanceAnalysis).Print();
                else
                                    if (MDIActiveForm is fViewPeakLoadAnalysis)
                    (MDIActiveForm as fViewPeakLoadAnalysis).Print();
            }
        }

        private void mnToExcel_Click(object sender, EventArgs e)
        {
            // Export is sent to the active form by its type; script analysis can export but not
            // print, and unlisted types are ignored.
            if (MDIActiveForm != null)
            {
                if (MDIActiveForm is ViewForm)
                    (MDIActiveForm as ViewForm).ToExcel();
                else
                    if (MDIActiveForm is ViewFormRP)
                        (MDIActiveForm as ViewFormRP).ToExcel();
                    else    if (MDIActiveForm is ScriptResultsAnalysis)
                            (MDIActiveForm as ScriptResultsAnalysis).ToExcel();
                    else        if (MDIActiveForm is fViewLimits)
                                (MDIActiveForm as fViewLimits).ToExcel();
                    else            if (MDIActiveForm is fViewUnbalanceAnalysis)
                                    (MDIActiveForm as fViewUnbalanceAnalysis).ToExcel();
                    else                if (MDIActiveForm is fViewPeakLoadAnalysis)
                                        (MDIActiveForm as fViewPeakLoadAnalysis).ToExcel();
            }
        }

        private void mnTimeRefresh_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button both toggle themselves on click, so whichever
            // was clicked is copied onto the other before the timer is started or stopped.
            if (sender == mnTimeRefresh)
                btTimeRefresh.Checked = mnTimeRefresh.Checked;
            else
                mnTimeRefresh.Checked = btTimeRefresh.Checked;
            if (mnTimeRefresh.Checked)
                StartTimeRefresh();
            else
                StopTimerRefresh();
            object frm = MDIActiveForm;
            // For a scheme whose selected page has a Tag, the date range is adjusted and manual
            // refresh is disabled for as long as auto-refresh is on.
            if (frm is ViewForm && (((ViewForm)frm).TC.SelectedPage).Tag != null)
            {
                ((ViewForm)frm).AdjustDt();
                btRefresh.Enabled = mnRefresh.Enabled = !btTimeRefresh.Checked;
                }
        }

        public void StartTimeRefresh()
        {
            //Остановка RefreshTimer-а
            RefreshTimer.Stop();
            // Setting Tag to 1 and calling the tick handler runs one refresh straight away; the
            // tick handler copies Tag into Interval, so Tag must hold an int before any tick.
            RefreshTimer.Tag = 1;
            RefreshTimer_Tick(null, null);
            // The configured value is in minutes. Zero, negative or more than one hour falls back
            // to 60000 ms, one minute.
            int interval = Convert.ToInt32(TimeSpan.FromMinutes(Convert.ToDouble(Config.Instance.timerAutoUpdateInterval)).TotalMilliseconds);

            if (interval <= 0 || interval > 3600000)
                interval = 60000;
            int shift = Config.Instance.timerAutoUpdateShift * 1000;
            DateTime dt = DateTime.Now;
            // tnow is the milliseconds since the start of the current hour, and the first wait
            // ends on the next moment equal to shift plus a whole number of intervals. For a 15
            // minute interval (900000), a 30 second shift (30000) and a time of 12:07:10, tnow is
            // 430000, so the wait is 0 + 900000 + 30000 - 430000 = 500000 ms and the first tick
            // comes at 12:15:30.
            int tnow = dt.Minute * 60 * 1000 + dt.Second * 1000 + dt.Millisecond;
            if (tnow < shift)
                RefreshTimer.Interval = shift - tnow;
            else
                RefreshTimer.Interval = (tnow - shift) / interval * interval + interval + shift - tnow;
            // Only the first wait is aligned within the hour; every later tick resets Interval
            // from this Tag and simply repeats the full interval.
            RefreshTimer.Tag = interval;
            RefreshTimer.Start();
        }

        private void StopTimerRefresh()
        {
            RefreshTimer.Stop();
        }

        private void mnRefresh_Click(object sender, EventArgs e)
        {
            // Scheme windows get btRefrClick set before RefreshView, and timer ticks come through
            // here too, so both kinds of refresh set the flag the same way.
            if (MDIActiveForm != null)
            {
                if (MDIActiveForm is ViewForm)
                {
                    (MDIActiveForm as ViewForm).btRefrClick = true;
                    ((ViewForm)MDIActiveForm).RefreshView();
                }
                else
                    if (MDIActiveForm is ViewFormRP)
                    {
                        (MDIActiveForm as ViewFormRP).btRefrClick = true;
                        (MDIActiveForm as ViewFormRP).RefreshView();
                    }
                else
                        if (MDIActiveForm is fViewLimits)
                            (MDIActiveForm as fViewLimits).RefreshData();
                else
                            if (MDIActiveForm is fViewUnbalanceAnalysis)
                                (MDIActiveForm as fViewUnbalanceAnalysis).RefreshData();
                else
                                if (MDIActiveForm is fViewPeakLoadAnalysis)
                                    (MDIActiveForm as fViewPeakLoadAnalysis).RefreshData();
                }
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // Resets the interval from Tag on each tick, replacing the shorter first wait with the
            // regular period before the active form is refreshed.
            RefreshTimer.Interval = (int)RefreshTimer.Tag;
            mnRefresh_Click(null, null);
        }

        private void btCreateReport_Click(object sender, EventArgs e)
        {
        }

 
        private void mnTree_Click(object sender, EventArgs e)
        {
            Trees Tree = new Trees(false, false);
            Tree.ShowDialog(this);
        }

        /// <summary>
        /// Returns true only when the requester is running and no window tagged "RR" is open. If
        /// one is open it is activated, restored when minimized, and false is returned; any
        /// exception also gives false.
        /// </summary>
        public bool isRR()
        {
            bool ret = false;
            if (!MainVar.RequesterWorking(0))
                return ret;
            try
            {
                foreach (Form frm in MdiChildren)
                {
                    if (frm.Tag != null && frm.Tag.ToString() == "RR")
                    {
                        frm.Activate();
                        if (frm.WindowState == FormWindowState.Minimized)
                            frm.WindowState = FormWindowState.Normal;
                        return ret;
                    }
                }
                ret = true;
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
        private void mnRemotereq_Click(object sender, EventArgs e)
        {
            if (!MainVar.RequesterWorking(0))
            {
                Err.ShowError(Properties.CommonResource.cWarning + "!", Properties.CommonResource.mReqNotStarted);
                return;
            }

            try
            {
                foreach (Form frm in MdiChildren)
                {
                    // The "RR" tag makes the requester window single-instance: a second request
                    // activates the open one instead of creating another.
                    if (frm.Tag != null && frm.Tag.ToString() == "RR")
                    {
                        frm.Activate();
                        return;
                    }
                }
                RemoteRequester rr = new RemoteRequester(null) { MdiParent = this, Tag = "RR"  };
                rr.Show();
            }
            catch (Exception ex)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mFormInitError, ex.ToString());
            }
        }

        private void btnExecReport_Click(object sender, EventArgs e)
        {
            FormExecReport f = new FormExecReport() { MdiParent = this, Tag = ExecReportWinType.ARM };                       
            f.Show();
        }

        /// <summary>
        /// Saved windows are reopened only once the main window is visible, and isAutoLoadMode is
        /// cleared after that.
        /// </summary>
        private void MainW_Shown(object sender, EventArgs e)
        {
            if (Config.Instance.saveWins)
                LoadStoredWin();
            isAutoLoadMode = false;
        }

        /// <summary>
        /// Each click opens a new instance; like the other analysis handlers below, it never reuses
        /// a window that is already open.
        /// </summary>
        private void btnLimits_Click(object sender, EventArgs e)
        {
            fViewLimits f = new fViewLimits();
            f.MdiParent = this;
            f.Show();
        }

        private void mnExecReport_Click(object sender, EventArgs e)
        {
            btnExecReport_Click(btnExecReport, new EventArgs());
        }

        private void mnUnbalanceAnalysis_Click(object sender, EventArgs e)
        {
            fViewUnbalanceAnalysis f = new fViewUnbalanceAnalysis();
            f.MdiParent = this;
            f.Show();
        }

        private void mnPeakLoadAnalysis_Click(object sender, EventArgs e)
        {
            fViewPeakLoadAnalysis f = new fViewPeakLoadAnalysis();
            f.MdiParent = this;
            f.Show();
        }

        private void mnScriptsAnalysis_Click(object sender, EventArgs e)
        {
            ScriptResultsAnalysis f = new ScriptResultsAnalysis(MainVar.localDM);
            f.MdiParent = this;
            f.Show();
        }

        private void mnLimits_Click(object sender, EventArgs e)
        {
            btnLimits_Click(btnLimits, new EventArgs());
        }

        private void mnCalcGroups_Click(object sender, EventArgs e)
        {
            CalculatedDataForm frm = new CalculatedDataForm(MainVar.localDM);
            frm.MdiParent = this;
            frm.Show();
        }

        private void mnBalRP_Click(object sender, EventArgs e)
        {
            try
            {
                ViewFormRP frm = new ViewFormRP { MdiParent = this, Text = Properties.CommonResource.txtBalansRP };
                frm.Show();
            }
            catch (Exception ex)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mFormInitError, ex.ToString());
            }
        }

        private void btLegend_Click(object sender, EventArgs e)
        {
            // The colour legend is a non-modal window owned by the main window, and it opens only
            // while a scheme or RP balance view is the active form.
            if (MDIActiveForm != null && (MDIActiveForm is ViewForm || MDIActiveForm is ViewFormRP))
            {
                ViewForms.ColorLegend frm = new ViewForms.ColorLegend();
                frm.Owner = this;
                frm.Show();
            }
        }

        private void mnDataAnalysis_Click(object sender, EventArgs e)
        {
            // A PG database gets its own data analysis form, with a title and error handling; any
            // other database type uses DataAnalysis without a try block.
            if (MainVar.cDB_TYPE == "PG")
            {
                try
                {
                    DataAnalysis_veldavo frm = new DataAnalysis_veldavo(MainVar.localDM);
                    frm.MdiParent = this;
                    frm.Text = Properties.CommonResource.mnDataAnalysis;
                    frm.Show();
                }
                catch (Exception ex)
                {
                    Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mFormInitError, ex.ToString());
                }
            }
            else
            {
                DataAnalysis frm = new DataAnalysis(MainVar.localDM);
                frm.MdiParent = this;
                frm.Show();
            }         
        }

        private void mnReports_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Scans the folder and, recursively, its subfolders for DLLs. Each DLL is checked against
        /// the minimum version and menu text in t_userdll and is added under the user report menu
        /// when its ecEntryPoint class returns both a description and a form. Subfolders are
        /// scanned only when listing files in the current folder did not fail.
        /// </summary>
        public void WalkDirectoryTree(System.IO.DirectoryInfo root)
        {
            System.IO.FileInfo[] files = null;
            try
            {
                files = root.GetFiles("*.dll");
            }

            catch (UnauthorizedAccessException) { }

            if (files != null)
            {
                foreach (System.IO.FileInfo fi in files)
                {
                    try
                    {
                        Object objForm = null;
                        Object objDescription = null;
                        string FileName = Path.Combine(Application.StartupPath, "UserDll", fi.Name);
                        string safeFullName = fi.FullName.Replace("'", "''");
                        string safeName = fi.Name.Replace("'", "''");
                        string MinVersion = MainVar.localDM.GetStringNE("select minversion from t_userdll where fname = '{0}' or fname = '{1}' and isactive = 1  \r\nand module like '%{2}%' ", safeFullName, safeName, 101);
                        string FileVersion = FileVersionInfo.GetVersionInfo(FileName).FileVersion;

                        // An empty or badly formed version string makes the Version constructor
                        // throw, and the catch below then skips that DLL; the DLL is also skipped
                        // when its file version is lower than the minimum.
                        Version vMinVersion = new Version(MinVersion);
                        Version vFileVersion = new Version(FileVersion);

                        if (vMinVersion > vFileVersion)
                            continue;

                        System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(FileName);

                        foreach (Type tp in asm.GetTypes().Where(x => x.IsClass == true))
#pragma warning disable S1854 // Unused assignments should be removed
                        {
                            if (tp.Name == "ecEntryPoint")
                            {
                                getUserFormDescription = tp.GetMethod("GetDescription");
                                getUserForm = tp.GetMethod("GetForm");
                                // The target passed to Invoke is a Type object, which reflection
                                // ignores when the method is static.
                                ClassInstance = asm.GetType("ecEntryPoint");
                                objDescription = getUserFormDescription.Invoke(ClassInstance, new object[] { });
                                objForm = getUserForm.Invoke(ClassInstance, new object[] { MainVar.localDM.DBCon });
                                string MenuText = MainVar.localDM.GetStringNE("select menutext from t_userdll where fname = '{0}' or fname = '{1}' and isactive = 1 and module like '%{2}%'", 
                                    safeFullName, safeName, 101);
                                // Non-empty menu text from the database replaces the description
                                // returned by the DLL.
                                objDescription = MenuText != "" ? MenuText : objDescription;
                            }
                        }
#pragma warning restore S1854 // Unused assignments should be removed

                        // The form created during the scan serves only as a check; clicking the
                        // menu item loads the assembly again and asks for a new form.
                        if (objDescription != null && objForm != null)
                        {
                            ToolStripItem tsItem = mnUserDll.DropDownItems.Add(objDescription.ToString());
                            // The item keeps the path it was built from in Tag, and
                            // mnUserItems_Click loads the assembly again from that path.
                            tsItem.Tag = FileName;
                            tsItem.Click += mnUserItems_Click;
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }

                System.IO.DirectoryInfo[] subDirs = root.GetDirectories();

                foreach (System.IO.DirectoryInfo dirInfo in subDirs)
                {
                    // Resursive call for each subdirectory.
                    WalkDirectoryTree(dirInfo);
                }
            }
        }
        private void mnUserItems_Click(object sender, EventArgs e)
        {
            try
            {
                Object objForm = null;
                System.Reflection.Assembly asm = System.Reflection.Assembly.LoadFrom(((ToolStripItem)sender).Tag.ToString());
                foreach (Type tp in asm.GetTypes().Where(x => x.IsClass == true))
                {
                    if (tp.Name == "ecEntryPoint")
                    {
                        getUserFormDescription = tp.GetMethod("GetDescription");
                        // GetFormExt is tried first and receives a dictionary with the keys
                        // "DBCONNECT" and "USERINFO"; when it is missing, GetForm is called with
                        // the database connection alone.
                        getUserForm = tp.GetMethod("GetFormExt");

                        if (getUserForm != null)
                        {
                            ClassInstance = asm.GetType("ecEntryPoint");
                            Dictionary<string, object> par = new Dictionary<string, object>();
                            par.Add("DBCONNECT", MainVar.localDM.DBCon);
                            par.Add("USERINFO", MainVar.UserInfo );

                            objForm = getUserForm.Invoke(ClassInstance, new object[] { par });
                        }
                        else
                        {
                            getUserForm = tp.GetMethod("GetForm");
                            ClassInstance = asm.GetType("ecEntryPoint");
                            objForm = getUserForm.Invoke(ClassInstance, new object[] { MainVar.localDM.DBCon });
                        }
                    }
                }

                // A result that is not a Form is dropped silently; any exception on the way is
                // shown in a message box.
                Form frm = objForm as Form;
                if (frm == null)
                    return;
                frm.MdiParent = this;
                frm.Show();
            }
            catch (Exception x)
            {
                MessageBox.Show(this, x.Message, "User DLL exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Guards tcForms1_SelectedPageChanged against reentry, because activating a form calls
        /// tsButtons_check, which sets SelectedPage again and raises the same event.
        /// </summary>
        bool tabChanging;
        private void tcForms1_SelectedPageChanged(object sender, EventArgs e)
        {
            if (tabChanging)
                return;
            tabChanging = true;
            try
            {
                // The selected page's Tag holds its form, and that form is activated; errors such
                // as a null page are swallowed and the flag is still reset afterwards.
                ComponentFactory.Krypton.Navigator.KryptonPage page = tcForms.SelectedPage;
                foreach (Form frm in this.MdiChildren)
                    if (frm == (Form)page.Tag)
                    {
                        frm.Activate();
                        tsButtons_check();
                        break;
                    }
            }
            catch
            {
            }
            tabChanging = false;
        }

        /// <summary>
        /// Opens the SCADA view modally; exceptions are swallowed and the form is always disposed.
        /// </summary>
        private void mntestScada_Click(object sender, EventArgs e)
        {
            ViewForms.ScadaView f = new ViewForms.ScadaView();
            try
            {

                f.ShowDialog();
            }
            catch
            {
            }
            finally
            {
                f.Dispose();
            }
        }
    }

}

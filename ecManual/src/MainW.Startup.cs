/*
 * Builds and runs the main manual-data window. The constructor picks the UI language, falling back
 * to English, and SetLang fills every caption from resources. MainW_Load checks the user's login
 * and the database version, restores the saved layout, connects the shared DM and wires it into
 * the tree, the embedded FixDataF form and the channel selectors, then sets loaded to true. The
 * four channel handlers cut each selection down to the newly added channels, save it to
 * Config.Instance and refresh the grids. MainW_FormClosing writes the UI state back to
 * Config.Instance, logs the logout and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using KRang = ComponentFactory.Krypton.Navigator;
using Npgsql;
using System.Dynamic;
using ARM.Properties;
using Newtonsoft.Json;

namespace ARM
{
    public partial class MainW : Form
    {
        private string curSelFiders = "-1";
        public bool selFiderNodesChanged = true;

        /// <summary>
        /// Adds the first selected channel of clcDr to the numeric value of the chosen source type,
        /// but only while the source-type group is visible. For example, channel 1 with a source
        /// value of 100 gives 101, and a hidden group gives 1. First&lt;int&gt;() throws on an
        /// empty channel list, so at least one channel must be selected. A null SelectedValue
        /// converts to 0.
        /// </summary>
        private int GrDr
        {
            get
            {
                return clcDr.GetChannelsList.First<int>() + (grbSourceTypeGr.Visible ? Convert.ToInt32(cbbSourceType.SelectedValue) : 0);
            }
        }
        /// <summary>
        /// Same sum as GrDr, built from the 30-minute tab's channel list and source-type controls.
        /// </summary>
        private int GrDr30
        {
            get
            {
                return clcDr30.GetChannelsList.First<int>() + (grbSourceTypeGr30.Visible ? Convert.ToInt32(cbbSourceType30.SelectedValue) : 0);
                
            }
        }
        /// <summary>
        /// Same sum as GrDr, built from the consumption tab's channel list and source-type
        /// controls.
        /// </summary>
        private int GrDrCons
        {
            get
            {
                return clcDrPotr.GetChannelsList.First<int>() + (grbSourceTypeCons.Visible ? Convert.ToInt32(cbbSourceTypeCons.SelectedValue) : 0);
                
            }
        }

        /// <summary>
        /// Finds the language template whose ISOCode matches the saved activeLanguage. If none
        /// matches, it rewrites the config to "en" and looks up English instead.
        /// MainVar.SetLanguage runs before SetLang, which then reads every caption from
        /// CommonResource.
        /// </summary>
        public MainW()
        {
            InitializeComponent();
            ILanguageTemplate lang = Languages.List.Find(element => element.ISOCode == Config.Instance.activeLanguage);
            if (lang == null)
            {
                Config.Instance.activeLanguage = "en";
                lang = Languages.List.Find(element => element.ISOCode == "en");
            }
            MainVar.SetLanguage(lang);
            SetLang();

            // Calls the checkbox handler directly, with null event args, so its effect on the
            // layout is applied once at construction.
            chbMonthGrForecast_CheckedChanged(chbMonthGrForecast, null);
        }

        /// <summary>
        /// Only assigns texts: menus first, then one block per tab (readings, hourly graph,
        /// forecast correction, 30-minute graph, consumption, outages, data work), then dialogs and
        /// precision groups. Almost every text comes from CommonResource, apart from the
        /// mass-operations menu and the active-energy checkbox.
        /// </summary>
        public void SetLang()
        {
            AboutW.LangTitle = ARM.Properties.CommonResource.cMainManual1;
            // When MainVar.isElvazo is set, the title is a fixed prefix plus cMainManual1;
            // otherwise it is cMainManual alone.
            if (MainVar.isElvazo)
            {
                this.Text = "ElvazoEnergy - " + ARM.Properties.CommonResource.cMainManual1;
            }
            else
            {
                this.Text = ARM.Properties.CommonResource.cMainManual;
            }
            pmnRefresh.Text = ARM.Properties.CommonResource.btRefresh;
            mnExport.Text = ARM.Properties.CommonResource.mnExport;
            mnImport.Text = ARM.Properties.CommonResource.cImport;
            mnCopy.Text = ARM.Properties.CommonResource.cCopy;
            mnPaste.Text = ARM.Properties.CommonResource.mnPast;
            mnFile.Text = ARM.Properties.CommonResource.cWork;
            mnNew.Text = ARM.Properties.CommonResource.cWork;
            mnOptions.Text = ARM.Properties.CommonResource.mnConf;
            mnRefresh.Text = ARM.Properties.CommonResource.mnRefresh; 
            mnExit.Text = ARM.Properties.CommonResource.cExit;
            mnManage.Text = ARM.Properties.CommonResource.mnManage;
            mnVoc.Text = ARM.Properties.CommonResource.mnSP;
            mnRazbGr.Text = ARM.Properties.CommonResource.mnBreakGraph;
            mnType.Text = ARM.Properties.CommonResource.mnTypeTI;
            mnWindows.Text = ARM.Properties.CommonResource.mnWindows;
            mnCascade.Text = ARM.Properties.CommonResource.mnCascade;
            mnTileVertical.Text = ARM.Properties.CommonResource.mnTileVertical;
            mnTileHorizontal.Text = ARM.Properties.CommonResource.mnTileHorizontal;
            mnCloseAll.Text = ARM.Properties.CommonResource.mnCloseAll;
            mnArrangeIcons.Text = ARM.Properties.CommonResource.mnSortIco;
            mnAbout.Text = ARM.Properties.CommonResource.mnAbout + "...";
            mnTreeConfig.Text = ARM.Properties.CommonResource.tabOnlyManual;
            mnAppConfig.Text = ARM.Properties.CommonResource.mnAppSetup;
            // This caption is not in CommonResource. MainVar.ToLang picks one of three inline
            // translations by the active language code.
            mnMassOper.Text = MainVar.ToLang(Config.Instance.activeLanguage,  "Масові операції", "Mass operations", "Массовые операции");

            hgrResource.ValuesPrimary.Heading = ARM.Properties.CommonResource.lblRes;
            hgrFinder.ValuesPrimary.Heading = ARM.Properties.CommonResource.lblFind;
            btnFind.Text = ARM.Properties.CommonResource.btSearch;

            tabAll.Text = ARM.Properties.CommonResource.cAllPoints;
            tabManual.Text = ARM.Properties.CommonResource.tabOnlyManual;
            label3.Text = ARM.Properties.CommonResource.lblNoInf;
            label1.Text = ARM.Properties.CommonResource.lblManualEnter;
            label2.Text = ARM.Properties.CommonResource.lblAutoEnter;
            label4.Text = ARM.Properties.CommonResource.cError;
            label5.Text = ARM.Properties.CommonResource.lblNotSaveData;
            kryptonLabel6.Text = ARM.Properties.CommonResource.lblDifSumZone;

            tabAuto.Text = ARM.Properties.CommonResource.tabBeg;
            labdtSut1.Text = ARM.Properties.CommonResource.lblToDate;
            cbAutoFill.Text = ARM.Properties.CommonResource.cbRecalcGr;
            cbUseZone.Text = ARM.Properties.CommonResource.lblZoneSut;
            chbFixData.Text = ARM.Properties.CommonResource.cbFixData;
            btPostAutoread.Text = ARM.Properties.CommonResource.btSave;

            edName.HeaderText = ARM.Properties.CommonResource.cPoint;
            edType.HeaderText = ARM.Properties.CommonResource.fType;
            edSum.HeaderText = ARM.Properties.CommonResource.cReadCom;
            edPik.HeaderText = ARM.Properties.CommonResource.cReadPik;
            edPoluPik.HeaderText = ARM.Properties.CommonResource.cReadPolPik;
            edNight.HeaderText = ARM.Properties.CommonResource.cReadNight;

            grbSourceTypeGr.Text = ARM.Properties.CommonResource.txtDataSource;
            gbCopy.Text = ARM.Properties.CommonResource.txtTransDS;
            lbFrom.Text = ARM.Properties.CommonResource.lblFrom;
            lbTo.Text = ARM.Properties.CommonResource.lblTo3;
            lbFrom1.Text = ARM.Properties.CommonResource.lblFrom2;
            lbTo1.Text = ARM.Properties.CommonResource.lblTo4;
            btTransfer.Text = ARM.Properties.CommonResource.btTransfer;
            chkOnlyActive.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Тільки активна енергія", "Only active energy", "Только активная энергия");

            cbRP.Text = ARM.Properties.CommonResource.cbTransferRP;

            tabGr.Text = ARM.Properties.CommonResource.tabGr;
            kryptonLabel1.Text = ARM.Properties.CommonResource.lblToDate;
            cbUseEmpty60.Text = ARM.Properties.CommonResource.cbFillZero;
            cb60Koef.Text = ARM.Properties.CommonResource.cbTakeKoef;
            cb25h.Text = ARM.Properties.CommonResource.cb25;
            chbFixDataGr.Text = ARM.Properties.CommonResource.cbFixData;
            btPostGr.Text = ARM.Properties.CommonResource.btSave;
            // The cData60 format string gets the kVtH unit name put into its placeholder;
            // lblUnits30 below does the same with cData30.
            lblUnits.Text = string.Format(ARM.Properties.CommonResource.cData60, ARM.Properties.CommonResource.kVtH);
            edFider.HeaderText = ARM.Properties.CommonResource.cPoint;
            edPotr.HeaderText = ARM.Properties.CommonResource.tabConsumption;
            lblDR.Text = ARM.Properties.CommonResource.lblCanals;
            chbMonthGrForecast.Text = ARM.Properties.CommonResource.cForecast;
            grbSourceTypeGr.Text = ARM.Properties.CommonResource.txtDataSource;
            grbSourceTypePokaz.Text = ARM.Properties.CommonResource.txtDataSource;

            gbFCorr.Values.Heading = ARM.Properties.CommonResource.txtCorrectForecast;
            gbFCorr.Text = ARM.Properties.CommonResource.txtCorrectForecast;
            lbT1.Text = ARM.Properties.CommonResource.lblTimeHours + "  " + ARM.Properties.CommonResource.lblFrom;
            lbT2.Text = ARM.Properties.CommonResource.lblTo;
            lbProc.Text = ARM.Properties.CommonResource.txtProcCorr;
            // A new ToolTip component is created on each call to bind the save and undo hints of
            // the forecast-correction buttons.
            ToolTip t = new ToolTip();
            t.SetToolTip(btSave, ARM.Properties.CommonResource.btCorrDataF);
            t.SetToolTip(btCancel, ARM.Properties.CommonResource.btUndoDataF);
            cbCopyMain.Text = ARM.Properties.CommonResource.cbCopyMain;

            tabGr30.Text = ARM.Properties.CommonResource.tabGr30;
            kryptonLabel5.Text = ARM.Properties.CommonResource.lblToDate;
            cbUseEmpty30.Text = ARM.Properties.CommonResource.cbFillZero;
            cb30Koef.Text = ARM.Properties.CommonResource.cbTakeKoef;
            cb25h30.Text = ARM.Properties.CommonResource.cb25;
            chbFixDataGr30.Text = ARM.Properties.CommonResource.cbFixData;
            btPostGr30.Text = ARM.Properties.CommonResource.btSave;
            lblUnits30.Text = string.Format(ARM.Properties.CommonResource.cData30, ARM.Properties.CommonResource.kVtH);
            edFider30.HeaderText = ARM.Properties.CommonResource.cPoint;
            edPotr30.HeaderText = ARM.Properties.CommonResource.tabConsumption;
            lblDR30.Text = ARM.Properties.CommonResource.lblCanals;

            tcPotr.Text = ARM.Properties.CommonResource.tabConsumption;
            kryptonLabel9.Text = ARM.Properties.CommonResource.lblFrom;
            kryptonLabel8.Text = ARM.Properties.CommonResource.lblTo3;
            cbPotrKoef.Text = ARM.Properties.CommonResource.cbTakeKoef;
            chbFixDataPotr.Text = ARM.Properties.CommonResource.cbFixData;
            cbPotrPrognosis.Text = ARM.Properties.CommonResource.cForecast;
            btPostPotr.Text = ARM.Properties.CommonResource.btSave;
            edFiderPotr.HeaderText = ARM.Properties.CommonResource.cPoint;
            // Both consumption column headers append the cUnits4 unit text after a space.
            colPotrCur.HeaderText = ARM.Properties.CommonResource.cConsumCurr + " " + ARM.Properties.CommonResource.cUnits4;
            colPotrNew.HeaderText = ARM.Properties.CommonResource.cConsumNew + " " +  ARM.Properties.CommonResource.cUnits4;
            lblDRPotr.Text = ARM.Properties.CommonResource.lblCanals;
            grbSourceTypeCons.Text = ARM.Properties.CommonResource.txtDataSource;

            tabNoBalance.Text = ARM.Properties.CommonResource.tabNoBalance;
            kryptonLabel2.Text = ARM.Properties.CommonResource.lblFrom;
            kryptonLabel3.Text = ARM.Properties.CommonResource.lblTo;
            btTnPost.Text = ARM.Properties.CommonResource.btSave;
            btFind.Text = ARM.Properties.CommonResource.btSearch;
            fidName.HeaderText = ARM.Properties.CommonResource.lblName;
            tms.HeaderText = ARM.Properties.CommonResource.cOffPeriod;
            tm.HeaderText = ARM.Properties.CommonResource.cOffTime;
            potr.HeaderText = ARM.Properties.CommonResource.cConsump;
            Port2.HeaderText = ARM.Properties.CommonResource.cConsumpALL;
            lblDRTN.Text = ARM.Properties.CommonResource.lblCanals;

            tabFix.Text = ARM.Properties.CommonResource.txtDataWork;

            ofdData.Filter = ARM.Properties.CommonResource.cStrFilterImportFiles;
            ofdData.Title = ARM.Properties.CommonResource.cChooseFileImp;

            chkNedoOblik.Text = ARM.Properties.CommonResource.mnUndercount;
            grbDigits.Values.Heading = ARM.Properties.CommonResource.txtPrecision;
            grbDigitsPokaz.Values.Heading = ARM.Properties.CommonResource.txtPrecision;
        }

        /// <summary>
        /// Closes the embedded FixForm, copies window geometry, splitter width, toggle states,
        /// fill-type indexes and the readings checkboxes into Config.Instance, and saves it. The
        /// logout log entry is written before dm disconnects.
        /// </summary>
        private void MainW_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FixForm and dm are assigned partway through MainW_Load, and Load can call
            // Application.Exit before reaching them, hence the null checks here.
            if (FixForm != null) FixForm.Close();
            Config.Instance.wSize = this.Size;
            Config.Instance.wPoint = this.Location;
            Config.Instance.wFormState = this.WindowState;
            Config.Instance.wTreeWidth = split1.SplitterDistance;
            // The resource index is stored only when the combo has items, so an empty list does
            // not overwrite the saved choice with -1.
            if (cbbResource.Items.Count > 0)
                Config.Instance.chbResourceSelIndex = cbbResource.SelectedIndex;
            Config.Instance.btnResourceChecked = btnResource.Checked;
            Config.Instance.btnFinderChecked = btnFinder.Checked;
            Config.Instance.FillType = cbbFillType.SelectedIndex;
            Config.Instance.PotrFillType = cbPotrFillType.SelectedIndex;
            Config.Instance.PrognosisFillType = cbPrognosisFillType.SelectedIndex;
            Config.Instance.cbAutoFillChecked = cbAutoFill.Checked;
            Config.Instance.cbUseZoneChecked = cbUseZone.Checked;
            Config.Instance.cbFixDataChecked = chbFixData.Checked;
            Config.Instance.Save();
            
            MainVar.ToDbLog(MainVar.DbLogMessageType.UserInfo, MainVar.UserInfo.userId, String.Format(ARM.Properties.CommonResource.logUserLogout, MainVar.UserInfo.userName, MainVar.CurrentAppName));
            if (dm != null) dm.Disconnect();
        }

        public byte IDTree = 2;
        /// <summary>
        /// Type code passed both to the tree parameters and to every channel selector's
        /// LoadChannels.
        /// </summary>
        private int eType = 1;
        private string sql = ""; 
        /// <summary>
        /// strDr holds the current channel selection as a comma-separated string and strDr_old the
        /// saved one. All four channel handlers share them.
        /// </summary>
        private string strDr = "1";
        private string strDr_old = "1";

        private readonly DataSet ds = new DataSet();
        
        public string ErrorStr = "";

        /// <summary>
        /// Runs the startup sequence in order: culture, login, layout, version check, database
        /// connection, tree, embedded form, combos, channels, source types, mass-operations menu.
        /// loaded stays false throughout and becomes true only on the last line. The login and
        /// version checks return early after Application.Exit.
        /// </summary>
        private void MainW_Load(object sender, EventArgs e)
        {
            loaded = false;

            // установка разделителя дробной и целой частей
            CultureInfo ci = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            ci.NumberFormat.NumberDecimalSeparator = ".";
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            // Any nonzero result from the password check ends the application before anything else
            // is set up.
            if (Pwd.CheckPwd(ARM.Properties.CommonResource.cUserIdent, "", true, 5, true) != 0)
            {
                Application.Exit();
                return;
            }

            // The application-settings menu is shown only when the database type is "PG".
            mnAppConfig.Visible = MainVar.cDB_TYPE == "PG";

            // The saved geometry is restored only when the size is positive and the location
            // non-negative. A default zero size, or a saved X of -1200, leaves the designer layout
            // in place.
            if (Config.Instance.wSize.Height > 0 && Config.Instance.wSize.Width > 0 && Config.Instance.wPoint.X >= 0 && Config.Instance.wPoint.Y >= 0)
            {
                this.Size = Config.Instance.wSize;
                this.Location = Config.Instance.wPoint;
                this.WindowState = Config.Instance.wFormState;
                try
                {
                    // Splitter widths of 25 or less are ignored.
                    if (Config.Instance.wTreeWidth > 25) split1.SplitterDistance = Config.Instance.wTreeWidth;
                }
                catch { } // На всякий случай обрабатывем исключение для случая, когда изменят размер формы и значение сохраненного компонента станет недопустимым
            }

            statusLab.Text = string.Format(ARM.Properties.CommonResource.lblStatusStr, Config.Instance.UserName, Config.Instance.Server, Config.Instance.DataBase, Config.Instance.DB_TYPE, MainVar.GetParamStr("DB_VERSION"));

            if (!MainVar.CheckVersion("MIN_VERS_MANUAL", MIN_DB_VERSION))
            {
                Application.Exit();
                return;
            }
            // One DM is created on first use and kept in MainVar.localDM. A failed connection
            // throws instead of continuing without a database, and every later step uses that same
            // dm.
            if (MainVar.localDM == null)
            {
                MainVar.localDM = new DM();
                if (!MainVar.localDM.Connect())
                {
                    throw new Exception(ARM.Properties.CommonResource.cDbConnectError);
                }
            }
            dm = MainVar.localDM;
            // The tree image list is created, filled from the database and stored in
            // MainVar.ilConfTree before the tree is pointed at it.
            MainVar.ilConfTree = new ARM.imListControl().ilConfTree;
            dm.LoadTreeImg(MainVar.ilConfTree);
            // UseSpeedTree chooses between the tree's own filter control, with its sort button,
            // and the older sortBtn, which is hidden when the filter is used.
            bool useSpeedTree = Config.Instance.UseSpeedTree;
            Tree.SchemeTree.ImageList = MainVar.ilConfTree;
            Tree.SchemeTree.ContextMenuStrip = mnNode;

            // The tree is set up for single selection, without serial numbers, meters or feeders,
            // and with calculated data and links enabled.
            Tree.Type = TreeControl.eTreeType.ARMTree;
            Tree.UseMultiSelect = false;
            Tree.TreeDM = dm;
            Tree.Param.dm = dm;
            Tree.Param.pMenu = mnNode;
            Tree.Param.useSerial = false;
            Tree.Param.eType = eType;
            Tree.Param.schetMode = "0";
            Tree.Param.useLink = true;
            Tree.Param.showMeters = false;
            Tree.Param.showFiders = false;
            Tree.Param.useCalcData = true;
            Tree.Param.multiSelect = false;
            Tree.Param.useDel = false; Tree.Param.delEmpty = true;
            Tree.OldFinderPanel = hgrFinder;
            Tree.OldTreeFinder = null;
            Tree.OldSortBtn = sortBtn;
            if (useSpeedTree)
            {
                Tree.sortBtn = Tree.FilterControl.sortButton;
                Tree.FilterControl.ShowSortButton = true;
            }
            sortBtn.Visible = !useSpeedTree;
            Tree.ShowFilter = useSpeedTree;
            // Both handlers are called directly with null arguments so the finder panel and tree
            // tab match their current state before the rest of the load runs.
            BtnFinder_CheckedChanged(null, null);
            TCTree_SelectedIndexChanged(null, null);

            // FixDataF is hosted as a child of tabFix. TopLevel must be false before Parent is
            // set, because WinForms refuses to add a top-level form to another control.
            FixForm = new FixDataF(dm);
            FixForm.TopLevel = false;
            FixForm.Parent = tabFix;
            FixForm.WindowState = FormWindowState.Normal;
            FixForm.FormBorderStyle = FormBorderStyle.None;
            FixForm.Show();

            LoadFillTypes(cbPotrFillType.ComboBox);
            LoadFillTypes(cbbFillType.ComboBox);
            cbPrognosisFillType.Items.Clear();
            // The forecast fill type has exactly two fixed entries, so the index restored from
            // Config.Instance.PrognosisFillType must be 0 or 1, or SelectedIndex throws.
            cbPrognosisFillType.Items.AddRange(new string[] { ARM.Properties.CommonResource.cFillIntellectual, ARM.Properties.CommonResource.cFillExist });

            // Tree tab 1 is preferred; if the tree then has no nodes, the first tab is shown
            // instead.
            if (TCTree.SelectedIndex != 1) TCTree.SelectedIndex = 1;
            if (Tree.Nodes.Count <= 0) TCTree.SelectedIndex = 0;

            grTn.Columns[1].HeaderText = ARM.Properties.CommonResource.cPeriodDiscon;
            grTn.Columns[2].HeaderText = ARM.Properties.CommonResource.cTimeDiscon;
            grTn.Columns[3].HeaderText = ARM.Properties.CommonResource.cConsump;
            grTn.Columns[4].HeaderText = ARM.Properties.CommonResource.cConsumpALL;

            ToolTip t = new ToolTip();
            t.SetToolTip(cbAutoFill, ARM.Properties.CommonResource.cReculcAuto);
            t.SetToolTip(btnDownloadTemplateAuto, ARM.Properties.CommonResource.cDownloadImportDataTemplate);
            t.SetToolTip(btnDownloadTemplateMonthGr, ARM.Properties.CommonResource.cDownloadImportDataTemplate);
            t.SetToolTip(btnDownloadTemplateConsumption, ARM.Properties.CommonResource.cDownloadImportDataTemplate);
            t.SetToolTip(btnImportAutoread, ARM.Properties.CommonResource.cImportDataFromFile);
            t.SetToolTip(btnSaveMonthGr, ARM.Properties.CommonResource.cImportDataFromFile);
            t.SetToolTip(btnImportConsumption, ARM.Properties.CommonResource.cImportDataFromFile);


            // Tariff names are loaded here because the readings grid headers below are filled from
            // TarifName.GetTarifName(1) through (4).
            TarifName.LoadTarifName(dm);
            LoadResources();
            // The saved resource index is applied only while it is below the item count, so a list
            // that has since shrunk keeps its default selection.
            if(cbbResource.Items.Count>Config.Instance.chbResourceSelIndex)
                cbbResource.SelectedIndex = Config.Instance.chbResourceSelIndex;
            btnResource.Checked = Config.Instance.btnResourceChecked;
            btnFinder.Checked = Config.Instance.btnFinderChecked;
            cbAutoFill.Checked = Config.Instance.cbAutoFillChecked;
            cbUseZone.Checked = Config.Instance.cbUseZoneChecked;
            chbFixData.Checked = Config.Instance.cbFixDataChecked;
            
            gridAuto.Columns[2].HeaderText = TarifName.GetTarifName(1);
            gridAuto.Columns[3].HeaderText = TarifName.GetTarifName(2);
            gridAuto.Columns[4].HeaderText = TarifName.GetTarifName(3);
            gridAuto.Columns[5].HeaderText = TarifName.GetTarifName(4);
            // The peak, half-peak and night columns are shown only while zone readings are
            // enabled.
            edPik.Visible = cbUseZone.Checked;
            edPoluPik.Visible = cbUseZone.Checked;
            edNight.Visible = cbUseZone.Checked;

            cbPotrFillType.SelectedIndex = Config.Instance.PotrFillType;
            cbbFillType.SelectedIndex = Config.Instance.FillType;
            cbPrognosisFillType.SelectedIndex = Config.Instance.PrognosisFillType;
            // The forecast fill-type combo is moved onto the spot occupied by cbPotrFillType, so
            // the two share one position.
            cbPrognosisFillType.Location = cbPotrFillType.Location;


            // Each selector loads its channels, then receives its saved selection, and only then
            // gets its handler. Restoring the saved strings therefore never runs the narrowing and
            // refresh logic in the handlers.
            clcDr.LoadChannels(dm, eType, false);
            clcDr30.LoadChannels(dm, eType, false);
            clcDrPotr.LoadChannels(dm, eType, false);
            clcDrTn.LoadChannels(dm, eType, false);

            clcDr.SetChannelsStr = Config.Instance.clcDr;
            clcDr30.SetChannelsStr = Config.Instance.clcDr30;
            clcDrPotr.SetChannelsStr = Config.Instance.clcDrPotr;
            clcDrTn.SetChannelsStr = Config.Instance.clcDrTn;
            
            clcDr.ChannelsSelect += new EventHandler(clcDr_SelectChanged);
            clcDr30.ChannelsSelect += new EventHandler(clcDr30_SelectChanged);
            clcDrPotr.ChannelsSelect += new EventHandler(clcDrPotr_SelectChanged);
            clcDrTn.ChannelsSelect += new EventHandler(clcDrTn_SelectChanged);

            dtAuto.CalendarTodayDate = DateTime.Now;
            dtGr.CalendarTodayDate = DateTime.Now;
            dtGr30.CalendarTodayDate = DateTime.Now;
            dtPotrB.CalendarTodayDate = DateTime.Now;
            dtPotrE.CalendarTodayDate = DateTime.Now;
            dtB.CalendarTodayDate = DateTime.Now;
            dtE.CalendarTodayDate = DateTime.Now;

            //Типы источников данных
            MainVar.LoadSourceTypes(false, cbbSourceType, MainVar.SourceGroup.All, true, grbSourceTypeGr);
            if (!MainVar.UseSourceTypes || cbbSourceType.Items.Count == 0)
            {
                btPostGr.Left = grbSourceTypeGr.Left;
                lblUnits.Left = btPostGr.Left + btPostGr.Width + 2;
                cbCopyMain.Visible = false;
                btPostGr.Top = dtGr.Top;
            }
            else
            {
                cbCopyMain.Visible = true;
                btPostGr.Top = panMonthGr.Top;
            }
            // The 30-minute tab gets the same leftward shift when no source types are available.
            MainVar.LoadSourceTypes(false, cbbSourceType30, MainVar.SourceGroup.All, true, grbSourceTypeGr30);
            if (!MainVar.UseSourceTypes || cbbSourceType30.Items.Count == 0)
            {
                btPostGr30.Left = grbSourceTypeGr30.Left;
                lblUnits30.Left = btPostGr30.Left + btPostGr30.Width + 2;
            }
            MainVar.LoadSourceTypes(false, cbbSourceTypePokaz, MainVar.SourceGroup.All, true, grbSourceTypePokaz);

            // For consumption, a missing source-type list disables the group and hides the
            // undercount checkbox instead of moving controls.
            MainVar.LoadSourceTypes(false, cbbSourceTypeCons, MainVar.SourceGroup.All, false);
            if (!MainVar.UseSourceTypes || cbbSourceTypeCons.Items.Count == 0)
            {
                grbSourceTypeCons.Enabled = false;
                chkNedoOblik.Visible = false;
            }

            // The transfer source list is filled by FillSurceCombowithCash, while the target list
            // uses the normal source-type loader tied to gbCopy.
            FillSurceCombowithCash(cbSTypeFrom.ComboBox);
            MainVar.LoadSourceTypes(false, cbSTypeTo, MainVar.SourceGroup.All, true, gbCopy);

            // Открываем вкладку часовых данных
            TCData.SelectedIndex = 0;
            // Setting SelectedIndex to a value it already has raises no event, so the tab handler
            // is called directly to load the hourly data tab.
            TCData_SelectedIndexChanged(null, null);
            // Mass tasks are available only when the t_MassTasks table exists in the public schema
            // and t_schet has at least one row of the type tested here.
            useMassTasks = MainVar.localDM.IsTableExists("t_MassTasks", "public")
                && dm.Exists("select 1 from t_schet where idtypeschet=143");
            bool dummy;
            // The menu is enabled for userId -1 or for a user allowed to create or confirm mass
            // tasks. The out flag from IsFuncAllowed is not used.
            mnMassOper.Enabled = useMassTasks && (MainVar.UserInfo.userId == -1
                || MainVar.UserInfo.IsFuncAllowed(dm, UserFunctions.MassTaskCreate, out dummy)
                || MainVar.UserInfo.IsFuncAllowed(dm, UserFunctions.MassTaskConfirm, out dummy));
            // A disabled mass-operations menu is hidden only on "MS" databases; on other types it
            // stays visible but disabled.
            if (!mnMassOper.Enabled && MainVar.cDB_TYPE == "MS")
                    mnMassOper.Visible = false;
            loaded = true;
        }
        Dictionary<int, List<int>> dicDR = new Dictionary<int, List<int>>(); // [1]-экзепляр узла ИЗМЕРИТЕЛЬНАЯ ТОЧКА [2]-список экземпляров типовых схем, входящих в узел ТС (например тс Насос и Вентилятор)
        #region resource
        /// <summary>
        /// When the selection differs from the saved one and the saved value is not "0", Except
        /// keeps only the newly checked channels and the commas are stripped. For example, saved
        /// "1,3" and new "1,3,5" become "5". The result is stored in Config.Instance.clcDr and
        /// written back to the selector, and the hourly and monthly views are refreshed.
        /// </summary>
        private void clcDr_SelectChanged(object sender, EventArgs e)
        {
            strDr = clcDr.GetChannelsStr;
            strDr_old = Config.Instance.clcDr;
            if((strDr!=strDr_old)&&(strDr_old!="0"))
            { 
                strDr = string.Join(",", strDr.Split(',').Except(strDr_old.Split(',')));        
                strDr = strDr.Replace(",", "");
            }
            Config.Instance.clcDr = strDr;
            // The handler is detached while SetChannelsStr rewrites the selection, so that
            // programmatic change cannot re-enter this method. It is attached again right after.
            clcDr.ChannelsSelect -= new EventHandler(clcDr_SelectChanged);
            clcDr.SetChannelsStr = strDr;
            // strDr_old is shared by all four channel handlers, so each handler first reloads it
            // from its own list's saved value.
            strDr_old = strDr;
            clcDr.ChannelsSelect += new EventHandler(clcDr_SelectChanged);
            RefreshGridData();
            // Only the hourly selector also refreshes the monthly graph; the other three call
            // RefreshGridData alone.
            ShowMonthGr();
        }
        /// <summary>
        /// Same narrowing as clcDr_SelectChanged, using the 30-minute selector and
        /// Config.Instance.clcDr30.
        /// </summary>
        private void clcDr30_SelectChanged(object sender, EventArgs e)
        {
            strDr = clcDr30.GetChannelsStr;
            strDr_old = Config.Instance.clcDr30;
            if ((strDr != strDr_old) && (strDr_old != "0"))
            {
                strDr = string.Join(",", strDr.Split(',').Except(strDr_old.Split(',')));
                strDr = strDr.Replace(",", "");
            }
            Config.Instance.clcDr30 = strDr;
            clcDr30.ChannelsSelect -= new EventHandler(clcDr30_SelectChanged);
            clcDr30.SetChannelsStr = strDr;
            strDr_old = strDr;
            clcDr30.ChannelsSelect += new EventHandler(clcDr30_SelectChanged);
            RefreshGridData();
        }

        /// <summary>
        /// Same narrowing as clcDr_SelectChanged, using the consumption selector and
        /// Config.Instance.clcDrPotr.
        /// </summary>
        private void clcDrPotr_SelectChanged(object sender, EventArgs e)
        {
            strDr = clcDrPotr.GetChannelsStr;
            strDr_old = Config.Instance.clcDrPotr;
            if ((strDr != strDr_old) && (strDr_old != "0"))
            {
                strDr = string.Join(",", strDr.Split(',').Except(strDr_old.Split(',')));
                strDr = strDr.Replace(",", "");
            }
            Config.Instance.clcDrPotr = strDr;
            clcDrPotr.ChannelsSelect -= new EventHandler(clcDrPotr_SelectChanged);
            clcDrPotr.SetChannelsStr = strDr;
            strDr_old = strDr;
            clcDrPotr.ChannelsSelect += new EventHandler(clcDrPotr_SelectChanged);
            RefreshGridData();
        }

        /// <summary>
        /// Same narrowing as clcDr_SelectChanged, using the outage selector and
        /// Config.Instance.clcDrTn.
        /// </summary>
        private void clcDrTn_SelectChanged(object sender, EventArgs e)
        {
            strDr = clcDrTn.GetChannelsStr;
            strDr_old = Config.Instance.clcDrTn;
            if ((strDr != strDr_old) && (strDr_old != "0"))
            {
                strDr = string.Join(",", strDr.Split(',').Except(strDr_old.Split(',')));
                strDr = strDr.Replace(",", "");
            }
            Config.Instance.clcDrTn = strDr;
            clcDrTn.ChannelsSelect -= new EventHandler(clcDrTn_SelectChanged);
            clcDrTn.SetChannelsStr = strDr;
            strDr_old = strDr;
            clcDrTn.ChannelsSelect += new EventHandler(clcDrTn_SelectChanged);
            RefreshGridData();
        }

        #endregion resource
    }
}

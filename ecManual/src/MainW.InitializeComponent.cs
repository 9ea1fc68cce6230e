/*
 * Constructs the main window's menus, toolbar, split panes, tab pages and data grids, suspends
 * their layout, sets properties and click handlers, then continues configuration through
 * InitializeComponentPart2 to Part5.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Printing;
using ARM.Common;
using Npgsql;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using System.DirectoryServices.AccountManagement;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using PelleLia;
using System.Diagnostics.Eventing.Reader;

namespace ARM
{
    public partial class MainW : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every control is created before any BeginInit or SuspendLayout call, so the property
        /// assignments that follow do not trigger repeated relayouts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainW));
            this.mnType = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTreeConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAppConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnManage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMassOper = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnVoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRazbGr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btWork = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btPrint = new System.Windows.Forms.ToolStripButton();
            this.btExcel = new System.Windows.Forms.ToolStripButton();
            this.btCreateReport = new System.Windows.Forms.ToolStripButton();
            this.btRefresh = new System.Windows.Forms.ToolStripButton();
            this.btTimeRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.kManag = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.split1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.TCTree = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabAll = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabManual = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.Tree = new ARM.TreeControl();
            this.hgrFinder = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnShowFinder = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel17 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel18 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel19 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.txtFinder = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.hgrResource = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnShowResource = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel21 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbResource = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.HGToolFider = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup3 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel11 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.sortBtn = new ARM.Common.SortButton();
            this.btnFinder = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.btnResource = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.TCData = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabAuto = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.gridAuto = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.edName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edPik = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edPoluPik = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edNight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edIdFider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edDr1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panFCopy = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.gbCopy = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbRP = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkOnlyActive = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kryptonPanel22 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbTo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dateChangeButton17 = new PelleLia.DateChangeButton();
            this.dtp2 = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton18 = new PelleLia.DateChangeButton();
            this.dateChangeButton19 = new PelleLia.DateChangeButton();
            this.dateChangeButton20 = new PelleLia.DateChangeButton();
            this.dateChangeButton21 = new PelleLia.DateChangeButton();
            this.dtp1 = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton22 = new PelleLia.DateChangeButton();
            this.dateChangeButton23 = new PelleLia.DateChangeButton();
            this.dateChangeButton24 = new PelleLia.DateChangeButton();
            this.lbFrom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btTransfer = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panSType = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbSTypeFrom = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbSTypeTo = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lbFrom1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lbTo1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panSelDateAuto = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btFCopy = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.grbSourceTypePokaz = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbbSourceTypePokaz = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.grbDigitsPokaz = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.kryptonLabel13 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.uDigitsPokaz = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.dateChangeButton13 = new PelleLia.DateChangeButton();
            this.dtAuto = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton14 = new PelleLia.DateChangeButton();
            this.dateChangeButton15 = new PelleLia.DateChangeButton();
            this.dateChangeButton16 = new PelleLia.DateChangeButton();
            this.panAuto = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDownloadTemplateAuto = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnImportAutoread = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btPostAutoread = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbbFillParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbbFillType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chbFixData = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUseZone = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbAutoFill = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.labdtSut1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tabGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.gridGr = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.edFider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edPotr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edFid_gr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rcode_gr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.koef60 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.panFCorrect = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.gbFCorr = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel20 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbProc = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.NumProc = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.rb1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rb2 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.kryptonPanel6 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbT1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numUD1 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lbT2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numUD2 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.btSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panSelDateGr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbCopyMain = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbSourceTypeGr = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbbSourceType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btFCorrect = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panMonthGr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDownloadTemplateMonthGr = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSaveMonthGr = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.chbMonthGrForecast = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.PDR = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDr = new ARM.ChannelListControl();
            this.lblDR = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btPostGr = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.chbFixDataGr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cb25h = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cb60Koef = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUseEmpty60 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblUnits = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btMAdd = new PelleLia.DateChangeButton();
            this.dtGr = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDAdd = new PelleLia.DateChangeButton();
            this.btDDel = new PelleLia.DateChangeButton();
            this.btMDel = new PelleLia.DateChangeButton();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tabGr30 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.gridGr30 = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.edFider30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edPotr30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed1_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed2_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed3_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed4_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed5_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed6_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed7_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed8_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed9_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed10_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed11_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed12_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed13_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed14_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed15_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed16_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed17_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed18_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed19_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed20_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed21_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed22_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed23_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed24_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed25_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed26_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed27_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed28_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed29_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed30_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed31_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed32_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed33_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed34_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed35_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed36_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed37_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed38_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed39_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed40_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed41_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed42_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed43_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed44_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed45_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed46_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed47_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed48_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed49_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ed50_30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idFid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edRCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.koef30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel8 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbCopyMain30 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panMonthGr30 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDownloadTemplateMonthGr30 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnSaveMonthGr30 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.grbSourceTypeGr30 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbbSourceType30 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.PDR30 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDr30 = new ARM.ChannelListControl();
            this.lblDR30 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chbFixDataGr30 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cb25h30 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cb30Koef = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUseEmpty30 = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btGenerateGr30 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lblUnits30 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btPostGr30 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.button9 = new PelleLia.DateChangeButton();
            this.dtGr30 = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.button10 = new PelleLia.DateChangeButton();
            this.button11 = new PelleLia.DateChangeButton();
            this.button12 = new PelleLia.DateChangeButton();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tcPotr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.gridPotr = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.edFiderPotr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPotrCur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPotrNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edIdFid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edGRControlDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel10 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbDigits = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.kryptonLabel12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.uDigits = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pnTimeNOblik = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.uEM = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.uEH = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel10 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.uBM = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.uBH = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chkNedoOblik = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbSourceTypeCons = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbbSourceTypeCons = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.panConsumption = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnDownloadTemplateConsumption = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnImportConsumption = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.PDRPotr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDrPotr = new ARM.ChannelListControl();
            this.lblDRPotr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbPotrFillParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbPotrFillType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbPotrKoef = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dateChangeButton5 = new PelleLia.DateChangeButton();
            this.dtPotrE = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton6 = new PelleLia.DateChangeButton();
            this.dateChangeButton7 = new PelleLia.DateChangeButton();
            this.dateChangeButton8 = new PelleLia.DateChangeButton();
            this.btPostPotr = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.dateChangeButton9 = new PelleLia.DateChangeButton();
            this.dtPotrB = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeButton10 = new PelleLia.DateChangeButton();
            this.dateChangeButton11 = new PelleLia.DateChangeButton();
            this.dateChangeButton12 = new PelleLia.DateChangeButton();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chbFixDataPotr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbPotrPrognosis = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbPrognosisFillType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.tabNoBalance = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.grTn = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.fidName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tms = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.potr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Port2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idFider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dt1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dt2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel7 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.PDRTn = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.clcDrTn = new ARM.ChannelListControl();
            this.lblDRTN = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.button5 = new PelleLia.DateChangeButton();
            this.dtE = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.button6 = new PelleLia.DateChangeButton();
            this.button7 = new PelleLia.DateChangeButton();
            this.button8 = new PelleLia.DateChangeButton();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btTnPost = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.button1 = new PelleLia.DateChangeButton();
            this.dtB = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.button2 = new PelleLia.DateChangeButton();
            this.button3 = new PelleLia.DateChangeButton();
            this.button4 = new PelleLia.DateChangeButton();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tabFix = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.pLegend = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.HGFilter = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.BTShowFilter = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel12 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel14 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnApplyFilter = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel16 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.CBFields = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btnCleanFilter = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel15 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.EDVal = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.CBCond = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.HGTRee = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btShowTree = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel13 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.CBTree = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonComboBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonButton2 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel4 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonComboBox2 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonComboBox3 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel5 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonComboBox4 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.dtControl = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dataGridViewTextBoxColumn103 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn54 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kryptonPanel9 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLab = new System.Windows.Forms.ToolStripStatusLabel();
            this.ofdData = new System.Windows.Forms.OpenFileDialog();
            this.sfdTemplate = new System.Windows.Forms.SaveFileDialog();
            this.mnNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.dateChangeButton4 = new PelleLia.DateChangeButton();
            this.dateChangeButton3 = new PelleLia.DateChangeButton();
            this.dateChangeButton2 = new PelleLia.DateChangeButton();
            this.dateChangeButton1 = new PelleLia.DateChangeButton();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel1)).BeginInit();
            this.split1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel2)).BeginInit();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCTree)).BeginInit();
            this.TCTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabManual)).BeginInit();
            this.tabManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder.Panel)).BeginInit();
            this.hgrFinder.Panel.SuspendLayout();
            this.hgrFinder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel17)).BeginInit();
            this.kryptonPanel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).BeginInit();
            this.kryptonPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).BeginInit();
            this.kryptonPanel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource.Panel)).BeginInit();
            this.hgrResource.Panel.SuspendLayout();
            this.hgrResource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).BeginInit();
            this.kryptonPanel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbResource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).BeginInit();
            this.HGToolFider.Panel.SuspendLayout();
            this.HGToolFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel11)).BeginInit();
            this.kryptonPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCData)).BeginInit();
            this.TCData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabAuto)).BeginInit();
            this.tabAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFCopy)).BeginInit();
            this.panFCopy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy.Panel)).BeginInit();
            this.gbCopy.Panel.SuspendLayout();
            this.gbCopy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel22)).BeginInit();
            this.kryptonPanel22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSType)).BeginInit();
            this.panSType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSelDateAuto)).BeginInit();
            this.panSelDateAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypePokaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypePokaz.Panel)).BeginInit();
            this.grbSourceTypePokaz.Panel.SuspendLayout();
            this.grbSourceTypePokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceTypePokaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigitsPokaz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigitsPokaz.Panel)).BeginInit();
            this.grbDigitsPokaz.Panel.SuspendLayout();
            this.grbDigitsPokaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panAuto)).BeginInit();
            this.panAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbFillParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbFillType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGr)).BeginInit();
            this.tabGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGr)).BeginInit();
            this.cmsGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFCorrect)).BeginInit();
            this.panFCorrect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFCorr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFCorr.Panel)).BeginInit();
            this.gbFCorr.Panel.SuspendLayout();
            this.gbFCorr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel20)).BeginInit();
            this.kryptonPanel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel6)).BeginInit();
            this.kryptonPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSelDateGr)).BeginInit();
            this.panSelDateGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr.Panel)).BeginInit();
            this.grbSourceTypeGr.Panel.SuspendLayout();
            this.grbSourceTypeGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMonthGr)).BeginInit();
            this.panMonthGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDR)).BeginInit();
            this.PDR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGr30)).BeginInit();
            this.tabGr30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGr30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel8)).BeginInit();
            this.kryptonPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMonthGr30)).BeginInit();
            this.panMonthGr30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr30.Panel)).BeginInit();
            this.grbSourceTypeGr30.Panel.SuspendLayout();
            this.grbSourceTypeGr30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceType30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDR30)).BeginInit();
            this.PDR30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcPotr)).BeginInit();
            this.tcPotr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPotr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel10)).BeginInit();
            this.kryptonPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigits.Panel)).BeginInit();
            this.grbDigits.Panel.SuspendLayout();
            this.grbDigits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTimeNOblik)).BeginInit();
            this.pnTimeNOblik.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeCons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeCons.Panel)).BeginInit();
            this.grbSourceTypeCons.Panel.SuspendLayout();
            this.grbSourceTypeCons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceTypeCons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panConsumption)).BeginInit();
            this.panConsumption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRPotr)).BeginInit();
            this.PDRPotr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPotrFillParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPotrFillType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrognosisFillType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabNoBalance)).BeginInit();
            this.tabNoBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grTn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).BeginInit();
            this.kryptonPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRTn)).BeginInit();
            this.PDRTn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pLegend)).BeginInit();
            this.pLegend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGFilter.Panel)).BeginInit();
            this.HGFilter.Panel.SuspendLayout();
            this.HGFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel12)).BeginInit();
            this.kryptonPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel14)).BeginInit();
            this.kryptonPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel16)).BeginInit();
            this.kryptonPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CBFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel15)).BeginInit();
            this.kryptonPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EDVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CBCond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGTRee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGTRee.Panel)).BeginInit();
            this.HGTRee.Panel.SuspendLayout();
            this.HGTRee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel13)).BeginInit();
            this.kryptonPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CBTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).BeginInit();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2.Panel)).BeginInit();
            this.kryptonHeaderGroup2.Panel.SuspendLayout();
            this.kryptonHeaderGroup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).BeginInit();
            this.kryptonPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel9)).BeginInit();
            this.kryptonPanel9.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.mnNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnType
            // 
            this.mnType.Name = "mnType";
            this.mnType.Size = new System.Drawing.Size(173, 22);
            this.mnType.Text = "Типы точек ввода";
            // 
            // menuStrip
            // 
            this.menuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.mnVoc,
            this.mnWindows,
            this.mnAbout});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.mnWindows;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(1412, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // mnFile
            // 
            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNew,
            this.mnOptions,
            this.mnManage,
            this.mnMassOper,
            this.toolStripSeparator3,
            this.mnRefresh,
            this.toolStripSeparator4,
            this.mnExit});
            this.mnFile.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(57, 20);
            this.mnFile.Text = "&Работа";
            // 
            // mnNew
            // 
            this.mnNew.Image = ((System.Drawing.Image)(resources.GetObject("mnNew.Image")));
            this.mnNew.ImageTransparentColor = System.Drawing.Color.Silver;
            this.mnNew.Name = "mnNew";
            this.mnNew.Size = new System.Drawing.Size(195, 26);
            this.mnNew.Text = "&Работа";
            this.mnNew.Visible = false;
            // 
            // mnOptions
            // 
            this.mnOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnTreeConfig,
            this.mnAppConfig});
            this.mnOptions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnOptions.Image")));
            this.mnOptions.ImageTransparentColor = System.Drawing.Color.Silver;
            this.mnOptions.Name = "mnOptions";
            this.mnOptions.Size = new System.Drawing.Size(195, 26);
            this.mnOptions.Text = "&Конфигурация";
            // 
            // mnTreeConfig
            // 
            this.mnTreeConfig.Name = "mnTreeConfig";
            this.mnTreeConfig.Size = new System.Drawing.Size(206, 22);
            this.mnTreeConfig.Text = "Только ручной ввод";
            this.mnTreeConfig.Click += new System.EventHandler(this.mnTreeConfig_Click);
            // 
            // mnAppConfig
            // 
            this.mnAppConfig.Name = "mnAppConfig";
            this.mnAppConfig.Size = new System.Drawing.Size(206, 22);
            this.mnAppConfig.Text = "Настройка приложения";
            this.mnAppConfig.Click += new System.EventHandler(this.mnAppConfug_Click);
            // 
            // mnManage
            // 
            this.mnManage.Image = ((System.Drawing.Image)(resources.GetObject("mnManage.Image")));
            this.mnManage.Name = "mnManage";
            this.mnManage.Size = new System.Drawing.Size(195, 26);
            this.mnManage.Text = "Управление";
            this.mnManage.Click += new System.EventHandler(this.mnManage_Click);
            // 
            // mnMassOper
            // 
            this.mnMassOper.Image = ((System.Drawing.Image)(resources.GetObject("mnMassOper.Image")));
            this.mnMassOper.Name = "mnMassOper";
            this.mnMassOper.Size = new System.Drawing.Size(195, 26);
            this.mnMassOper.Text = "Масові операції";
            this.mnMassOper.Click += new System.EventHandler(this.mnMassOper_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(192, 6);
            // 
            // mnRefresh
            // 
            this.mnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnRefresh.Image")));
            this.mnRefresh.Name = "mnRefresh";
            this.mnRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnRefresh.Size = new System.Drawing.Size(195, 26);
            this.mnRefresh.Text = "Обновить данные";
            this.mnRefresh.Click += new System.EventHandler(this.mnRefresh_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
            // 
            // mnExit
            // 
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(195, 26);
            this.mnExit.Text = "&Выход";
            this.mnExit.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // mnVoc
            // 
            this.mnVoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnRazbGr,
            this.mnType});
            this.mnVoc.Name = "mnVoc";
            this.mnVoc.Size = new System.Drawing.Size(94, 20);
            this.mnVoc.Text = "Справочники";
            this.mnVoc.Visible = false;
            // 
            // mnRazbGr
            // 
            this.mnRazbGr.Name = "mnRazbGr";
            this.mnRazbGr.Size = new System.Drawing.Size(173, 22);
            this.mnRazbGr.Text = "Разбивка графика";
            // 
            // mnWindows
            // 
            this.mnWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnCascade,
            this.mnTileVertical,
            this.mnTileHorizontal,
            this.mnCloseAll,
            this.mnArrangeIcons});
            this.mnWindows.Name = "mnWindows";
            this.mnWindows.Size = new System.Drawing.Size(47, 20);
            this.mnWindows.Text = "&Окна";
            this.mnWindows.Visible = false;
            // 
            // mnCascade
            // 
            this.mnCascade.Name = "mnCascade";
            this.mnCascade.Size = new System.Drawing.Size(176, 22);
            this.mnCascade.Text = "&Каскад";
            this.mnCascade.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // mnTileVertical
            // 
            this.mnTileVertical.Name = "mnTileVertical";
            this.mnTileVertical.Size = new System.Drawing.Size(176, 22);
            this.mnTileVertical.Text = "&Вертикально";
            this.mnTileVertical.Click += new System.EventHandler(this.TileVerticleToolStripMenuItem_Click);
            // 
            // mnTileHorizontal
            // 
            this.mnTileHorizontal.Name = "mnTileHorizontal";
            this.mnTileHorizontal.Size = new System.Drawing.Size(176, 22);
            this.mnTileHorizontal.Text = "&Горизонтально";
            this.mnTileHorizontal.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // mnCloseAll
            // 
            this.mnCloseAll.Name = "mnCloseAll";
            this.mnCloseAll.Size = new System.Drawing.Size(176, 22);
            this.mnCloseAll.Text = "&Закрыть все";
            this.mnCloseAll.Click += new System.EventHandler(this.CloseAllToolStripMenuItem_Click);
            // 
            // mnArrangeIcons
            // 
            this.mnArrangeIcons.Name = "mnArrangeIcons";
            this.mnArrangeIcons.Size = new System.Drawing.Size(176, 22);
            this.mnArrangeIcons.Text = "Вы&строить иконки";
            this.mnArrangeIcons.Click += new System.EventHandler(this.ArrangeIconsToolStripMenuItem_Click);
            // 
            // mnAbout
            // 
            this.mnAbout.Name = "mnAbout";
            this.mnAbout.Size = new System.Drawing.Size(106, 20);
            this.mnAbout.Text = "&О программе ...";
            this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btWork,
            this.toolStripSeparator1,
            this.btPrint,
            this.btExcel,
            this.btCreateReport,
            this.btRefresh,
            this.btTimeRefresh,
            this.toolStripSeparator2,
            this.btOption,
            this.toolStripSeparator6,
            this.toolStripButton3});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1370, 39);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "ToolStrip";
            this.toolStrip.Visible = false;
            // 
            // btWork
            // 
            this.btWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btWork.Image = ((System.Drawing.Image)(resources.GetObject("btWork.Image")));
            this.btWork.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btWork.Name = "btWork";
            this.btWork.Size = new System.Drawing.Size(36, 36);
            this.btWork.Text = "Учет";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(24, 39);
            // 
            // btPrint
            // 
            this.btPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btPrint.Enabled = false;
            this.btPrint.Image = ((System.Drawing.Image)(resources.GetObject("btPrint.Image")));
            this.btPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(36, 36);
            this.btPrint.Text = "Печать";
            this.btPrint.Click += new System.EventHandler(this.mnPrint_Click);
            // 
            // btExcel
            // 
            this.btExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btExcel.Enabled = false;
            this.btExcel.Image = ((System.Drawing.Image)(resources.GetObject("btExcel.Image")));
            this.btExcel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btExcel.Name = "btExcel";
            this.btExcel.Size = new System.Drawing.Size(36, 36);
            this.btExcel.Text = "Экспорт";
            this.btExcel.ToolTipText = "Экспорт в Excel";
            this.btExcel.Click += new System.EventHandler(this.mnToExcel_Click);
            // 
            // btCreateReport
            // 
            this.btCreateReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btCreateReport.Enabled = false;
            this.btCreateReport.Image = ((System.Drawing.Image)(resources.GetObject("btCreateReport.Image")));
            this.btCreateReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCreateReport.Name = "btCreateReport";
            this.btCreateReport.Size = new System.Drawing.Size(36, 36);
            this.btCreateReport.Text = "Мастер отчетов";
            this.btCreateReport.Visible = false;
            // 
            // btRefresh
            // 
            this.btRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btRefresh.Enabled = false;
            this.btRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btRefresh.Image")));
            this.btRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(36, 36);
            this.btRefresh.Text = "Обновить данные";
            this.btRefresh.Click += new System.EventHandler(this.mnRefresh_Click);
            // 
            // btTimeRefresh
            // 
            this.btTimeRefresh.CheckOnClick = true;
            this.btTimeRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btTimeRefresh.Enabled = false;
            this.btTimeRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btTimeRefresh.Image")));
            this.btTimeRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btTimeRefresh.Name = "btTimeRefresh";
            this.btTimeRefresh.Size = new System.Drawing.Size(36, 36);
            this.btTimeRefresh.Text = "Циклическое обновление данных";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(24, 39);
            // 
            // btOption
            // 
            this.btOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOption.Image = ((System.Drawing.Image)(resources.GetObject("btOption.Image")));
            this.btOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOption.Name = "btOption";
            this.btOption.Size = new System.Drawing.Size(36, 36);
            this.btOption.Text = "Конфигурация";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.AutoSize = false;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(24, 39);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton3.Text = "О программе ...";
            this.toolStripButton3.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // kManag
            // 
            this.kManag.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2007Blue;
            // 
            // split1
            // 
            this.split1.Cursor = System.Windows.Forms.Cursors.Default;
            this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split1.Location = new System.Drawing.Point(5, 3);
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.TCTree);
            this.split1.Panel1.Controls.Add(this.hgrFinder);
            this.split1.Panel1.Controls.Add(this.hgrResource);
            this.split1.Panel1.Controls.Add(this.HGToolFider);
            this.split1.Panel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.TCData);
            this.split1.Panel2.Controls.Add(this.pLegend);
            this.split1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.split1.Size = new System.Drawing.Size(1402, 429);
            this.split1.SplitterDistance = 261;
            this.split1.TabIndex = 5;
            // 
            // TCTree
            // 
            this.TCTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.TCTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCTree.Location = new System.Drawing.Point(0, 138);
            this.TCTree.Name = "TCTree";
            this.TCTree.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabAll,
            this.tabManual});
            this.TCTree.SelectedIndex = 1;
            this.TCTree.Size = new System.Drawing.Size(261, 291);
            this.TCTree.TabIndex = 15;
            this.TCTree.SelectedPageChanged += new System.EventHandler(this.TCTree_SelectedIndexChanged);
            // 
            // tabAll
            // 
            this.tabAll.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabAll.Flags = 65534;
            this.tabAll.LastVisibleSet = true;
            this.tabAll.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabAll.Name = "tabAll";
            this.tabAll.Padding = new System.Windows.Forms.Padding(3);
            this.tabAll.Size = new System.Drawing.Size(259, 264);
            this.tabAll.Text = "Все точки";
            this.tabAll.ToolTipTitle = "Page ToolTip";
            this.tabAll.UniqueName = "F2E7AC0D8DE640116AA17F58337FDA2B";
            // 
            // tabManual
            // 
            this.tabManual.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabManual.Controls.Add(this.Tree);
            this.tabManual.Flags = 65534;
            this.tabManual.LastVisibleSet = true;
            this.tabManual.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabManual.Name = "tabManual";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
    
}

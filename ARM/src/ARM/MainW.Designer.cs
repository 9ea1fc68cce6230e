using System;
using System.Windows.Forms;

namespace ARM
{
    partial class MainW
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainW));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTree = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLimits = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExecReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUnbalanceAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPeakLoadAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnScriptsAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBalRP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDataAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReports = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRemoteReq = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCalcGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAppLang = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCreateReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLegend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUserDll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mntestScada = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btWork = new System.Windows.Forms.ToolStripButton();
            this.btnLimits = new System.Windows.Forms.ToolStripButton();
            this.btnExecReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btPrint = new System.Windows.Forms.ToolStripButton();
            this.btExcel = new System.Windows.Forms.ToolStripButton();
            this.btCreateReport = new System.Windows.Forms.ToolStripButton();
            this.btRefresh = new System.Windows.Forms.ToolStripButton();
            this.btTimeRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btLegend = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btAbout = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLab = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.krManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.tsButtons = new System.Windows.Forms.ToolStrip();
            this.DropButtonsTimer = new System.Windows.Forms.Timer(this.components);
            this.tcForms = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.kryptonPage1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcForms)).BeginInit();
            this.tcForms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.mnUserDll,
            this.mnWindows,
            this.mnAbout,
            this.mntestScada});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.mnWindows;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(741, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // mnFile
            // 
            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNew,
            this.mnTree,
            this.mnLimits,
            this.mnExecReport,
            this.mnUnbalanceAnalysis,
            this.mnPeakLoadAnalysis,
            this.mnScriptsAnalysis,
            this.mnBalRP,
            this.mnDataAnalysis,
            this.mnReports,
            this.toolStripSeparator7,
            this.mnRemoteReq,
            this.mnOptions,
            this.mnCalcGroups,
            this.mnAppLang,
            this.toolStripSeparator3,
            this.mnRefresh,
            this.mnPrintSetup,
            this.mnTimeRefresh,
            this.mnToExcel,
            this.mnCreateReport,
            this.toolStripSeparator4,
            this.mnPrint,
            this.mnPrintPreview,
            this.toolStripSeparator5,
            this.mnExit,
            this.mnLegend});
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
            this.mnNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnNew.Size = new System.Drawing.Size(233, 22);
            this.mnNew.Text = "&Учет";
            this.mnNew.Click += new System.EventHandler(this.ShowNewForm);
            // 
            // mnTree
            // 
            this.mnTree.Image = global::ARM.Properties.Resources.statistics_16x16;
            this.mnTree.Name = "mnTree";
            this.mnTree.Size = new System.Drawing.Size(233, 22);
            this.mnTree.Text = global::ARM.Properties.CommonResource.cSchemes;
            this.mnTree.Visible = false;
            this.mnTree.Click += new System.EventHandler(this.mnTree_Click);
            // 
            // mnLimits
            // 
            this.mnLimits.Image = global::ARM.Properties.Resources.Limits;
            this.mnLimits.Name = "mnLimits";
            this.mnLimits.Size = new System.Drawing.Size(233, 22);
            this.mnLimits.Text = "Превышения";
            this.mnLimits.Click += new System.EventHandler(this.mnLimits_Click);
            // 
            // mnExecReport
            // 
            this.mnExecReport.Image = global::ARM.Properties.Resources.Reports;
            this.mnExecReport.Name = "mnExecReport";
            this.mnExecReport.Size = new System.Drawing.Size(233, 22);
            this.mnExecReport.Text = "Выполнить отчет";
            this.mnExecReport.Click += new System.EventHandler(this.mnExecReport_Click);
            // 
            // mnUnbalanceAnalysis
            // 
            this.mnUnbalanceAnalysis.Image = global::ARM.Properties.Resources.Unbalance1;
            this.mnUnbalanceAnalysis.Name = "mnUnbalanceAnalysis";
            this.mnUnbalanceAnalysis.Size = new System.Drawing.Size(233, 22);
            this.mnUnbalanceAnalysis.Text = global::ARM.Properties.CommonResource.cUnbalanceAnalysis;
            this.mnUnbalanceAnalysis.Click += new System.EventHandler(this.mnUnbalanceAnalysis_Click);
            // 
            // mnPeakLoadAnalysis
            // 
            this.mnPeakLoadAnalysis.Image = global::ARM.Properties.Resources.PeakLoad;
            this.mnPeakLoadAnalysis.Name = "mnPeakLoadAnalysis";
            this.mnPeakLoadAnalysis.Size = new System.Drawing.Size(233, 22);
            this.mnPeakLoadAnalysis.Text = global::ARM.Properties.CommonResource.cAnalyzePeak;
            this.mnPeakLoadAnalysis.Click += new System.EventHandler(this.mnPeakLoadAnalysis_Click);
            // 
            // mnScriptsAnalysis
            // 
            this.mnScriptsAnalysis.Image = global::ARM.Properties.Resources.Scripts;
            this.mnScriptsAnalysis.Name = "mnScriptsAnalysis";
            this.mnScriptsAnalysis.Size = new System.Drawing.Size(233, 22);
            this.mnScriptsAnalysis.Text = "Анализ скриптов";
            this.mnScriptsAnalysis.Click += new System.EventHandler(this.mnScriptsAnalysis_Click);
            // 
            // mnBalRP
            // 
            this.mnBalRP.Image = global::ARM.Properties.Resources.Unbalance1;
            this.mnBalRP.Name = "mnBalRP";
            this.mnBalRP.Size = new System.Drawing.Size(233, 22);
            this.mnBalRP.Text = "Анализ РП";
            this.mnBalRP.Click += new System.EventHandler(this.mnBalRP_Click);
            // 
            // mnDataAnalysis
            // 
            this.mnDataAnalysis.Image = global::ARM.Properties.Resources.data_in_columns;
            this.mnDataAnalysis.Name = "mnDataAnalysis";
            this.mnDataAnalysis.Size = new System.Drawing.Size(233, 22);
            this.mnDataAnalysis.Text = "Анализ полноты данных";
            this.mnDataAnalysis.Click += new System.EventHandler(this.mnDataAnalysis_Click);
            // 
            // mnReports
            // 
            this.mnReports.Enabled = false;
            this.mnReports.Image = ARM.Properties.Resources.FiderSummary;
            this.mnReports.Name = "mnReports";
            this.mnReports.Size = new System.Drawing.Size(233, 22);
            this.mnReports.Text = "Отчеты FENVAZA";
            this.mnReports.Visible = false;
            this.mnReports.Click += new System.EventHandler(this.mnReports_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(230, 6);
            // 
            // mnRemoteReq
            // 
            this.mnRemoteReq.Image = global::ARM.Properties.Resources.remote16;
            this.mnRemoteReq.Name = "mnRemoteReq";
            this.mnRemoteReq.Size = new System.Drawing.Size(233, 22);
            this.mnRemoteReq.Text = "Удаленный опрос";
            this.mnRemoteReq.Click += new System.EventHandler(this.mnRemotereq_Click);
            // 
            // mnOptions
            // 
            this.mnOptions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnOptions.Image = ((System.Drawing.Image)(resources.GetObject("mnOptions.Image")));
            this.mnOptions.ImageTransparentColor = System.Drawing.Color.Silver;
            this.mnOptions.Name = "mnOptions";
            this.mnOptions.Size = new System.Drawing.Size(233, 22);
            this.mnOptions.Text = "&Конфигурация АРМ";
            this.mnOptions.Click += new System.EventHandler(this.mnOptions_Click);
            // 
            // mnCalcGroups
            // 
            this.mnCalcGroups.Image = global::ARM.Properties.Resources.group_;
            this.mnCalcGroups.Name = "mnCalcGroups";
            this.mnCalcGroups.Size = new System.Drawing.Size(233, 22);
            this.mnCalcGroups.Text = "Расчетные группы";
            this.mnCalcGroups.Click += new System.EventHandler(this.mnCalcGroups_Click);
            // 
            // mnAppLang
            // 
            this.mnAppLang.Image = ((System.Drawing.Image)(resources.GetObject("mnAppLang.Image")));
            this.mnAppLang.Name = "mnAppLang";
            this.mnAppLang.Size = new System.Drawing.Size(233, 22);
            this.mnAppLang.Text = "Язык программы";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(230, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // mnRefresh
            // 
            this.mnRefresh.Enabled = false;
            this.mnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnRefresh.Image")));
            this.mnRefresh.Name = "mnRefresh";
            this.mnRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnRefresh.Size = new System.Drawing.Size(233, 22);
            this.mnRefresh.Text = "Обновить данные";
            this.mnRefresh.Visible = false;
            this.mnRefresh.Click += new System.EventHandler(this.mnRefresh_Click);
            // 
            // mnPrintSetup
            // 
            this.mnPrintSetup.Name = "mnPrintSetup";
            this.mnPrintSetup.Size = new System.Drawing.Size(233, 22);
            this.mnPrintSetup.Text = "Установки печати";
            this.mnPrintSetup.Visible = false;
            // 
            // mnTimeRefresh
            // 
            this.mnTimeRefresh.CheckOnClick = true;
            this.mnTimeRefresh.Enabled = false;
            this.mnTimeRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnTimeRefresh.Image")));
            this.mnTimeRefresh.ImageTransparentColor = System.Drawing.Color.Silver;
            this.mnTimeRefresh.Name = "mnTimeRefresh";
            this.mnTimeRefresh.Size = new System.Drawing.Size(233, 22);
            this.mnTimeRefresh.Text = "Циклическое обновление";
            this.mnTimeRefresh.Visible = false;
            this.mnTimeRefresh.Click += new System.EventHandler(this.mnTimeRefresh_Click);
            // 
            // mnToExcel
            // 
            this.mnToExcel.Enabled = false;
            this.mnToExcel.Image = ((System.Drawing.Image)(resources.GetObject("mnToExcel.Image")));
            this.mnToExcel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mnToExcel.Name = "mnToExcel";
            this.mnToExcel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.mnToExcel.Size = new System.Drawing.Size(233, 22);
            this.mnToExcel.Text = "&Сохранить в Excel";
            this.mnToExcel.Visible = false;
            this.mnToExcel.Click += new System.EventHandler(this.mnToExcel_Click);
            // 
            // mnCreateReport
            // 
            this.mnCreateReport.Enabled = false;
            this.mnCreateReport.Image = ((System.Drawing.Image)(resources.GetObject("mnCreateReport.Image")));
            this.mnCreateReport.Name = "mnCreateReport";
            this.mnCreateReport.Size = new System.Drawing.Size(233, 22);
            this.mnCreateReport.Text = "Мастер отчётов";
            this.mnCreateReport.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(230, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // mnPrint
            // 
            this.mnPrint.Enabled = false;
            this.mnPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnPrint.Image")));
            this.mnPrint.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnPrint.Name = "mnPrint";
            this.mnPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mnPrint.Size = new System.Drawing.Size(233, 22);
            this.mnPrint.Text = "&Печать";
            this.mnPrint.Visible = false;
            this.mnPrint.Click += new System.EventHandler(this.mnPrint_Click);
            // 
            // mnPrintPreview
            // 
            this.mnPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("mnPrintPreview.Image")));
            this.mnPrintPreview.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnPrintPreview.Name = "mnPrintPreview";
            this.mnPrintPreview.Size = new System.Drawing.Size(233, 22);
            this.mnPrintPreview.Text = "Предварительный пр&осмотр";
            this.mnPrintPreview.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(230, 6);
            // 
            // mnExit
            // 
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(233, 22);
            this.mnExit.Text = "&Выход";
            this.mnExit.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // mnLegend
            // 
            this.mnLegend.Enabled = false;
            this.mnLegend.Name = "mnLegend";
            this.mnLegend.Size = new System.Drawing.Size(233, 22);
            this.mnLegend.Text = "Легенда";
            this.mnLegend.Visible = false;
            // 
            // mnUserDll
            // 
            this.mnUserDll.Name = "mnUserDll";
            this.mnUserDll.Size = new System.Drawing.Size(145, 20);
            this.mnUserDll.Text = "Отчеты пользователей";
            this.mnUserDll.Visible = false;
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
            // mntestScada
            // 
            this.mntestScada.Name = "mntestScada";
            this.mntestScada.Size = new System.Drawing.Size(51, 20);
            this.mntestScada.Text = "Скада";
            this.mntestScada.Visible = false;
            this.mntestScada.Click += new System.EventHandler(this.mntestScada_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.PowderBlue;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btWork,
            this.btnLimits,
            this.btnExecReport,
            this.toolStripSeparator1,
            this.btPrint,
            this.btExcel,
            this.btCreateReport,
            this.btRefresh,
            this.btTimeRefresh,
            this.toolStripSeparator8,
            this.btLegend,
            this.toolStripSeparator2,
            this.btOption,
            this.toolStripSeparator6,
            this.btAbout});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(741, 39);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "ToolStrip";
            // 
            // btWork
            // 
            this.btWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btWork.Image = ((System.Drawing.Image)(resources.GetObject("btWork.Image")));
            this.btWork.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btWork.Name = "btWork";
            this.btWork.Size = new System.Drawing.Size(36, 36);
            this.btWork.Text = "Учет";
            this.btWork.Click += new System.EventHandler(this.ShowNewForm);
            // 
            // btnLimits
            // 
            this.btnLimits.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLimits.Image = global::ARM.Properties.Resources.Limits;
            this.btnLimits.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnLimits.Name = "btnLimits";
            this.btnLimits.Size = new System.Drawing.Size(36, 36);
            this.btnLimits.Text = "Превышения";
            this.btnLimits.Click += new System.EventHandler(this.btnLimits_Click);
            // 
            // btnExecReport
            // 
            this.btnExecReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExecReport.Image = global::ARM.Properties.Resources.Reports1;
            this.btnExecReport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnExecReport.Name = "btnExecReport";
            this.btnExecReport.Size = new System.Drawing.Size(36, 36);
            this.btnExecReport.Text = "Выполнить отчет";
            this.btnExecReport.Click += new System.EventHandler(this.btnExecReport_Click);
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
            this.btCreateReport.Click += new System.EventHandler(this.btCreateReport_Click);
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
            this.btTimeRefresh.Click += new System.EventHandler(this.mnTimeRefresh_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
            // 
            // btLegend
            // 
            this.btLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLegend.Enabled = false;
            this.btLegend.Image = global::ARM.Properties.Resources.colorLegend;
            this.btLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLegend.Name = "btLegend";
            this.btLegend.Size = new System.Drawing.Size(36, 36);
            this.btLegend.Click += new System.EventHandler(this.btLegend_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(24, 39);
            this.toolStripSeparator2.Visible = false;
            // 
            // btOption
            // 
            this.btOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btOption.Image = ((System.Drawing.Image)(resources.GetObject("btOption.Image")));
            this.btOption.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOption.Name = "btOption";
            this.btOption.Size = new System.Drawing.Size(36, 36);
            this.btOption.Text = "Конфигурация";
            this.btOption.Visible = false;
            this.btOption.Click += new System.EventHandler(this.mnOptions_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.AutoSize = false;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(24, 39);
            this.toolStripSeparator6.Visible = false;
            // 
            // btAbout
            // 
            this.btAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btAbout.Image = ((System.Drawing.Image)(resources.GetObject("btAbout.Image")));
            this.btAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btAbout.Name = "btAbout";
            this.btAbout.Size = new System.Drawing.Size(36, 36);
            this.btAbout.Text = "О программе ...";
            this.btAbout.Visible = false;
            this.btAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLab});
            this.statusStrip.Location = new System.Drawing.Point(0, 402);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(741, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // statusLab
            // 
            this.statusLab.Name = "statusLab";
            this.statusLab.Size = new System.Drawing.Size(12, 17);
            this.statusLab.Text = "-";
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 60000;
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // krManager
            // 
            this.krManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2007Blue;
            this.krManager.GlobalStrings.Today = "Сьогодні";
            // 
            // tsButtons
            // 
            this.tsButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsButtons.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsButtons.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsButtons.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsButtons.Location = new System.Drawing.Point(0, 541);
            this.tsButtons.Name = "tsButtons";
            this.tsButtons.Size = new System.Drawing.Size(741, 25);
            this.tsButtons.TabIndex = 5;
            this.tsButtons.Text = "toolStrip1";
            this.tsButtons.Visible = false;
            this.tsButtons.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsButtons_ItemClicked);
            // 
            // DropButtonsTimer
            // 
            this.DropButtonsTimer.Interval = 1000;
            this.DropButtonsTimer.Tick += new System.EventHandler(this.DropButtonsTimer_Tick);
            // 
            // tcForms
            // 
            this.tcForms.AutoSize = true;
            this.tcForms.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.tcForms.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcForms.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tcForms.Location = new System.Drawing.Point(0, 377);
            this.tcForms.Name = "tcForms";
            this.tcForms.Size = new System.Drawing.Size(741, 25);
            this.tcForms.TabIndex = 11;
            this.tcForms.Visible = false;
            this.tcForms.SelectedPageChanged += new System.EventHandler(this.tcForms1_SelectedPageChanged);
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "FC36C32D63DB4DEBC59D17B47F8CE7F4";
            // 
            // MainW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 424);
            this.Controls.Add(this.tcForms);
            this.Controls.Add(this.tsButtons);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = global::ARM.Properties.Resources.ARMIconS;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainW";
            this.Text = "АРМ учета энергопотребления";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainW_FormClosing);
            this.Load += new System.EventHandler(this.MainW_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainW_MdiChildActivate);
            this.Shown += new System.EventHandler(this.MainW_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcForms)).EndInit();
            this.tcForms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnPrintSetup;
        private System.Windows.Forms.ToolStripStatusLabel statusLab;
        private System.Windows.Forms.ToolStripMenuItem mnTileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnFile;
        private System.Windows.Forms.ToolStripMenuItem mnNew;
        private System.Windows.Forms.ToolStripMenuItem mnPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem mnExit;
        private System.Windows.Forms.ToolStripMenuItem mnWindows;
        private System.Windows.Forms.ToolStripMenuItem mnCascade;
        private System.Windows.Forms.ToolStripMenuItem mnTileVertical;
        private System.Windows.Forms.ToolStripMenuItem mnCloseAll;
        private System.Windows.Forms.ToolStripMenuItem mnArrangeIcons;
        private System.Windows.Forms.ToolStripMenuItem mnAbout;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.ToolStripMenuItem mnOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btPrint;
        private System.Windows.Forms.ToolStripButton btExcel;
        private System.Windows.Forms.ToolStripButton btRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btAbout;
        public System.Windows.Forms.ToolStripMenuItem mnToExcel;
        public System.Windows.Forms.ToolStripMenuItem mnPrint;
        public System.Windows.Forms.ToolStripMenuItem mnRefresh;
        public System.Windows.Forms.ToolStripMenuItem mnTimeRefresh;
        ComponentFactory.Krypton.Toolkit.KryptonManager krManager;
        public System.Windows.Forms.Timer RefreshTimer;
        public System.Windows.Forms.ToolStripMenuItem mnCreateReport;
        private System.Windows.Forms.ToolStripButton btCreateReport;
        private System.Windows.Forms.ToolStripButton btWork;
        private System.Windows.Forms.ToolStripMenuItem mnTree;
        private System.Windows.Forms.ToolStripButton btOption;
        private System.Windows.Forms.ToolStrip toolStrip;
        public System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnRemoteReq;
        private System.Windows.Forms.ToolStripButton btnLimits;
        private System.Windows.Forms.ToolStripButton btTimeRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnExecReport;
        private System.Windows.Forms.ToolStripButton btnExecReport;
        private System.Windows.Forms.ToolStripMenuItem mnUnbalanceAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnPeakLoadAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnLimits;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnCalcGroups;
        private System.Windows.Forms.ToolStripMenuItem mnScriptsAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnAppLang;
        private System.Windows.Forms.ToolStripMenuItem mnBalRP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btLegend;
        public System.Windows.Forms.ToolStripMenuItem mnLegend;
        private System.Windows.Forms.ToolStrip tsButtons;
        public System.Windows.Forms.Timer DropButtonsTimer;
        private System.Windows.Forms.ToolStripMenuItem mnDataAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnReports;
        private System.Windows.Forms.ToolStripMenuItem mnUserDll;
        public ComponentFactory.Krypton.Navigator.KryptonNavigator tcForms;
        private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage1;
        private System.Windows.Forms.ToolStripMenuItem mntestScada;
    }
}

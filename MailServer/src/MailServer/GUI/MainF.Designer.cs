namespace MailServer.GUI
{
    partial class MainF
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainF));
            this.mnMain = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOldDataErase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnJournal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAb = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuTaskWaiting = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeTask = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIc = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.unCollapse = new System.Windows.Forms.ToolStripMenuItem();
            this.unShow = new System.Windows.Forms.ToolStripMenuItem();
            this.unExit = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.cmMelritixDirection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.отменитьToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusPan = new System.Windows.Forms.StatusStrip();
            this.lblStatusConnect = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.krManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.menuTaskTerminated = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.отменитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.TcInvisible = new System.Windows.Forms.TabControl();
            this.TC = new System.Windows.Forms.TabControl();
            this.tsLog = new System.Windows.Forms.TabPage();
            this.kryptonPanel11 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kscLog = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.klbLogFilesList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.edLog = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.jurPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btJurMonthPlus = new System.Windows.Forms.Button();
            this.btJurDayPlus = new System.Windows.Forms.Button();
            this.btJurDayMinus = new System.Windows.Forms.Button();
            this.btJurMonthMinus = new System.Windows.Forms.Button();
            this.dtJur = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.lJur = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tsSetup = new System.Windows.Forms.TabPage();
            this.sPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblSector = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nudSector = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lDataStorageDays = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edDataStorageDays = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lLogLevel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edLogLevel = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.cbClose2tray = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.gbSetup = new System.Windows.Forms.GroupBox();
            this.chbWindowsAutorun = new ARM.RegistryControl();
            this.cbWindowsAutoStart = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbAutoStart = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.edDelay = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lDelay = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbToTray = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbLogPath = new System.Windows.Forms.GroupBox();
            this.edLogsDir = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.buttonSelectDir = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbAutoLogin = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btStartAuto = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btAbout = new System.Windows.Forms.ToolStripButton();
            this.timerTaskLuncher = new System.Windows.Forms.Timer(this.components);
            this.timerStateWriter = new System.Windows.Forms.Timer(this.components);
            this.logdirBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.bgwDeleteOldData = new System.ComponentModel.BackgroundWorker();
            this.mnMain.SuspendLayout();
            this.menuTaskWaiting.SuspendLayout();
            this.trayMenu.SuspendLayout();
            this.cmMelritixDirection.SuspendLayout();
            this.statusPan.SuspendLayout();
            this.menuTaskTerminated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPan)).BeginInit();
            this.mainPan.SuspendLayout();
            this.TC.SuspendLayout();
            this.tsLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel11)).BeginInit();
            this.kryptonPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kscLog.Panel1)).BeginInit();
            this.kscLog.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscLog.Panel2)).BeginInit();
            this.kscLog.Panel2.SuspendLayout();
            this.kscLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jurPan)).BeginInit();
            this.jurPan.SuspendLayout();
            this.tsSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sPan)).BeginInit();
            this.sPan.SuspendLayout();
            this.gbSetup.SuspendLayout();
            this.grbLogPath.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnMain
            // 
            this.mnMain.BackColor = System.Drawing.Color.LightBlue;
            this.mnMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.mnAb});
            this.mnMain.Location = new System.Drawing.Point(0, 0);
            this.mnMain.Name = "mnMain";
            this.mnMain.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.mnMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mnMain.Size = new System.Drawing.Size(1084, 24);
            this.mnMain.TabIndex = 0;
            this.mnMain.Text = "menuStrip1";
            // 
            // mnFile
            // 
            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnOldDataErase,
            this.mnJournal,
            this.toolStripSeparator19,
            this.mnExit});
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(48, 20);
            this.mnFile.Text = "Файл";
            // 
            // mnOldDataErase
            // 
            this.mnOldDataErase.Name = "mnOldDataErase";
            this.mnOldDataErase.Size = new System.Drawing.Size(206, 22);
            this.mnOldDataErase.Text = "Очистка старых данных";
            this.mnOldDataErase.Click += new System.EventHandler(this.PurgeToolStripMenuItem_Click);
            // 
            // mnJournal
            // 
            this.mnJournal.Image = ((System.Drawing.Image)(resources.GetObject("mnJournal.Image")));
            this.mnJournal.Name = "mnJournal";
            this.mnJournal.Size = new System.Drawing.Size(206, 22);
            this.mnJournal.Text = "Журнал работы";
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(203, 6);
            // 
            // mnExit
            // 
            this.mnExit.Image = ((System.Drawing.Image)(resources.GetObject("mnExit.Image")));
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(206, 22);
            this.mnExit.Text = "Выход";
            this.mnExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mnAb
            // 
            this.mnAb.Name = "mnAb";
            this.mnAb.Size = new System.Drawing.Size(106, 20);
            this.mnAb.Text = "О программе ...";
            this.mnAb.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "lockDataBaseIcon.bmp");
            this.imageList1.Images.SetKeyName(1, "Buisnes.bmp");
            this.imageList1.Images.SetKeyName(2, "Delete.bmp");
            this.imageList1.Images.SetKeyName(3, "Exit.bmp");
            this.imageList1.Images.SetKeyName(4, "Computer_File_089.gif");
            this.imageList1.Images.SetKeyName(5, "Computer_File_118.gif");
            this.imageList1.Images.SetKeyName(6, "Computer_File_034.gif");
            this.imageList1.Images.SetKeyName(7, "Computer_File_079.gif");
            this.imageList1.Images.SetKeyName(8, "Все задачи.gif");
            this.imageList1.Images.SetKeyName(9, "Невыполненые.gif");
            this.imageList1.Images.SetKeyName(10, "Выполняющиеся.gif");
            // 
            // menuTaskWaiting
            // 
            this.menuTaskWaiting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.menuTaskWaiting.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuTaskWaiting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeTask});
            this.menuTaskWaiting.Name = "menuTaskWaiting";
            this.menuTaskWaiting.Size = new System.Drawing.Size(118, 26);
            // 
            // removeTask
            // 
            this.removeTask.Name = "removeTask";
            this.removeTask.Size = new System.Drawing.Size(117, 22);
            this.removeTask.Text = "Удалить";
            // 
            // notifyIc
            // 
            this.notifyIc.ContextMenuStrip = this.trayMenu;
            this.notifyIc.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIc.Icon")));
            this.notifyIc.Text = "Сервер пересылки отчетности";
            this.notifyIc.Visible = true;
            this.notifyIc.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIc_MouseDoubleClick);
            // 
            // trayMenu
            // 
            this.trayMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.trayMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unCollapse,
            this.unShow,
            this.unExit});
            this.trayMenu.Name = "trayMenu";
            this.trayMenu.Size = new System.Drawing.Size(163, 70);
            // 
            // unCollapse
            // 
            this.unCollapse.Name = "unCollapse";
            this.unCollapse.Size = new System.Drawing.Size(162, 22);
            this.unCollapse.Text = "Свернуть в трей";
            this.unCollapse.Click += new System.EventHandler(this.unCollapse_Click);
            // 
            // unShow
            // 
            this.unShow.Name = "unShow";
            this.unShow.Size = new System.Drawing.Size(162, 22);
            this.unShow.Text = "Показать";
            this.unShow.Click += new System.EventHandler(this.unShow_Click);
            // 
            // unExit
            // 
            this.unExit.Name = "unExit";
            this.unExit.Size = new System.Drawing.Size(162, 22);
            this.unExit.Text = "Выйти";
            this.unExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "package.png");
            this.imageList2.Images.SetKeyName(1, "agt_uninstall_product.png");
            this.imageList2.Images.SetKeyName(2, "agt_upgrade_misc.png");
            this.imageList2.Images.SetKeyName(3, "Object16.png");
            this.imageList2.Images.SetKeyName(4, "Fider16.png");
            this.imageList2.Images.SetKeyName(5, "Задачи.png");
            this.imageList2.Images.SetKeyName(6, "Лог.png");
            this.imageList2.Images.SetKeyName(7, "Настройка.png");
            this.imageList2.Images.SetKeyName(8, "process_accept.png");
            this.imageList2.Images.SetKeyName(9, "Автоматизация.png");
            // 
            // cmMelritixDirection
            // 
            this.cmMelritixDirection.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cmMelritixDirection.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmMelritixDirection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripSeparator1,
            this.отменитьToolStripMenuItem1});
            this.cmMelritixDirection.Name = "cmMelritixDirection";
            this.cmMelritixDirection.Size = new System.Drawing.Size(166, 120);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
            this.toolStripMenuItem1.Text = "Направление A+";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(165, 22);
            this.toolStripMenuItem2.Text = "Направление A-";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(165, 22);
            this.toolStripMenuItem3.Text = "Направление R+";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(165, 22);
            this.toolStripMenuItem4.Text = "Направление R-";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            // 
            // отменитьToolStripMenuItem1
            // 
            this.отменитьToolStripMenuItem1.Name = "отменитьToolStripMenuItem1";
            this.отменитьToolStripMenuItem1.Size = new System.Drawing.Size(165, 22);
            this.отменитьToolStripMenuItem1.Text = "Все направления";
            // 
            // statusPan
            // 
            this.statusPan.BackColor = System.Drawing.Color.LightBlue;
            this.statusPan.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusPan.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusPan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusConnect,
            this.lblStatusMode});
            this.statusPan.Location = new System.Drawing.Point(0, 539);
            this.statusPan.Name = "statusPan";
            this.statusPan.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusPan.Size = new System.Drawing.Size(1084, 22);
            this.statusPan.TabIndex = 1;
            this.statusPan.Text = "statusStrip1";
            // 
            // lblStatusConnect
            // 
            this.lblStatusConnect.Name = "lblStatusConnect";
            this.lblStatusConnect.Size = new System.Drawing.Size(12, 17);
            this.lblStatusConnect.Text = "-";
            // 
            // lblStatusMode
            // 
            this.lblStatusMode.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.lblStatusMode.Name = "lblStatusMode";
            this.lblStatusMode.Size = new System.Drawing.Size(28, 17);
            this.lblStatusMode.Text = "- - -";
            this.lblStatusMode.Visible = false;
            // 
            // menuTaskTerminated
            // 
            this.menuTaskTerminated.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuTaskTerminated.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuTaskTerminated.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.отменитьToolStripMenuItem});
            this.menuTaskTerminated.Name = "menuTaskTerminated";
            this.menuTaskTerminated.Size = new System.Drawing.Size(129, 26);
            // 
            // отменитьToolStripMenuItem
            // 
            this.отменитьToolStripMenuItem.Name = "отменитьToolStripMenuItem";
            this.отменитьToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.отменитьToolStripMenuItem.Text = "Отменить";
            // 
            // mainPan
            // 
            this.mainPan.AutoScroll = true;
            this.mainPan.Controls.Add(this.TcInvisible);
            this.mainPan.Controls.Add(this.TC);
            this.mainPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPan.Location = new System.Drawing.Point(0, 63);
            this.mainPan.Margin = new System.Windows.Forms.Padding(0);
            this.mainPan.Name = "mainPan";
            this.mainPan.Size = new System.Drawing.Size(1084, 476);
            this.mainPan.TabIndex = 4;
            // 
            // TcInvisible
            // 
            this.TcInvisible.Location = new System.Drawing.Point(696, 28);
            this.TcInvisible.Name = "TcInvisible";
            this.TcInvisible.SelectedIndex = 0;
            this.TcInvisible.Size = new System.Drawing.Size(73, 46);
            this.TcInvisible.TabIndex = 6;
            this.TcInvisible.Visible = false;
            // 
            // TC
            // 
            this.TC.Controls.Add(this.tsLog);
            this.TC.Controls.Add(this.tsSetup);
            this.TC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TC.ImageList = this.imageList2;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Margin = new System.Windows.Forms.Padding(0);
            this.TC.Name = "TC";
            this.TC.Padding = new System.Drawing.Point(0, 0);
            this.TC.SelectedIndex = 0;
            this.TC.Size = new System.Drawing.Size(1084, 476);
            this.TC.TabIndex = 0;
            // 
            // tsLog
            // 
            this.tsLog.Controls.Add(this.kryptonPanel11);
            this.tsLog.Controls.Add(this.jurPan);
            this.tsLog.ImageIndex = 6;
            this.tsLog.Location = new System.Drawing.Point(4, 23);
            this.tsLog.Name = "tsLog";
            this.tsLog.Size = new System.Drawing.Size(1076, 449);
            this.tsLog.TabIndex = 4;
            this.tsLog.Text = "Журнал";
            this.tsLog.UseVisualStyleBackColor = true;
            // 
            // kryptonPanel11
            // 
            this.kryptonPanel11.Controls.Add(this.kscLog);
            this.kryptonPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel11.Location = new System.Drawing.Point(0, 61);
            this.kryptonPanel11.Name = "kryptonPanel11";
            this.kryptonPanel11.Size = new System.Drawing.Size(1076, 388);
            this.kryptonPanel11.TabIndex = 8;
            // 
            // kscLog
            // 
            this.kscLog.Cursor = System.Windows.Forms.Cursors.Default;
            this.kscLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kscLog.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.kscLog.Location = new System.Drawing.Point(0, 0);
            this.kscLog.Name = "kscLog";
            // 
            // kscLog.Panel1
            // 
            this.kscLog.Panel1.Controls.Add(this.klbLogFilesList);
            // 
            // kscLog.Panel2
            // 
            this.kscLog.Panel2.Controls.Add(this.edLog);
            this.kscLog.Size = new System.Drawing.Size(1076, 388);
            this.kscLog.SplitterDistance = 268;
            this.kscLog.TabIndex = 1;
            // 
            // klbLogFilesList
            // 
            this.klbLogFilesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.klbLogFilesList.Location = new System.Drawing.Point(0, 0);
            this.klbLogFilesList.Name = "klbLogFilesList";
            this.klbLogFilesList.Size = new System.Drawing.Size(268, 388);
            this.klbLogFilesList.TabIndex = 0;
            this.klbLogFilesList.SelectedIndexChanged += new System.EventHandler(this.klbLogFilesList_SelectedIndexChanged);
            // 
            // edLog
            // 
            this.edLog.AcceptsReturn = true;
            this.edLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edLog.Location = new System.Drawing.Point(0, 0);
            this.edLog.Margin = new System.Windows.Forms.Padding(0);
            this.edLog.Multiline = true;
            this.edLog.Name = "edLog";
            this.edLog.ReadOnly = true;
            this.edLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.edLog.Size = new System.Drawing.Size(803, 388);
            this.edLog.TabIndex = 7;
            this.edLog.WordWrap = false;
            // 
            // jurPan
            // 
            this.jurPan.Controls.Add(this.btJurMonthPlus);
            this.jurPan.Controls.Add(this.btJurDayPlus);
            this.jurPan.Controls.Add(this.btJurDayMinus);
            this.jurPan.Controls.Add(this.btJurMonthMinus);
            this.jurPan.Controls.Add(this.dtJur);
            this.jurPan.Controls.Add(this.lJur);
            this.jurPan.Dock = System.Windows.Forms.DockStyle.Top;
            this.jurPan.Location = new System.Drawing.Point(0, 0);
            this.jurPan.Name = "jurPan";
            this.jurPan.Size = new System.Drawing.Size(1076, 61);
            this.jurPan.TabIndex = 0;
            // 
            // btJurMonthPlus
            // 
            this.btJurMonthPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btJurMonthPlus.Location = new System.Drawing.Point(238, 33);
            this.btJurMonthPlus.Name = "btJurMonthPlus";
            this.btJurMonthPlus.Size = new System.Drawing.Size(30, 19);
            this.btJurMonthPlus.TabIndex = 22;
            this.btJurMonthPlus.Text = "+M";
            this.btJurMonthPlus.UseVisualStyleBackColor = true;
            this.btJurMonthPlus.Click += new System.EventHandler(this.btJurMonthPlus_Click);
            // 
            // btJurDayPlus
            // 
            this.btJurDayPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btJurDayPlus.Location = new System.Drawing.Point(202, 33);
            this.btJurDayPlus.Name = "btJurDayPlus";
            this.btJurDayPlus.Size = new System.Drawing.Size(30, 19);
            this.btJurDayPlus.TabIndex = 21;
            this.btJurDayPlus.Text = "+1";
            this.btJurDayPlus.UseVisualStyleBackColor = true;
            this.btJurDayPlus.Click += new System.EventHandler(this.btJurDayPlus_Click);
            // 
            // btJurDayMinus
            // 
            this.btJurDayMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btJurDayMinus.Location = new System.Drawing.Point(166, 33);
            this.btJurDayMinus.Name = "btJurDayMinus";
            this.btJurDayMinus.Size = new System.Drawing.Size(30, 19);
            this.btJurDayMinus.TabIndex = 20;
            this.btJurDayMinus.Text = "-1";
            this.btJurDayMinus.UseVisualStyleBackColor = true;
            this.btJurDayMinus.Click += new System.EventHandler(this.btJurDayMinus_Click);
            // 
            // btJurMonthMinus
            // 
            this.btJurMonthMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btJurMonthMinus.Location = new System.Drawing.Point(130, 33);
            this.btJurMonthMinus.Name = "btJurMonthMinus";
            this.btJurMonthMinus.Size = new System.Drawing.Size(30, 19);
            this.btJurMonthMinus.TabIndex = 19;
            this.btJurMonthMinus.Text = "-M";
            this.btJurMonthMinus.UseVisualStyleBackColor = true;
            this.btJurMonthMinus.Click += new System.EventHandler(this.btJurMonthMinus_Click);
            // 
            // dtJur
            // 
            this.dtJur.CalendarTodayDate = new System.DateTime(2009, 10, 30, 0, 0, 0, 0);
            this.dtJur.Location = new System.Drawing.Point(130, 3);
            this.dtJur.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dtJur.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtJur.Name = "dtJur";
            this.dtJur.Size = new System.Drawing.Size(140, 21);
            this.dtJur.TabIndex = 18;
            this.dtJur.Tag = "0";
            this.dtJur.ValueChanged += new System.EventHandler(this.dtJur_ValueChanged);
            this.dtJur.Enter += new System.EventHandler(this.dtJur_Enter);
            // 
            // lJur
            // 
            this.lJur.Location = new System.Drawing.Point(8, 11);
            this.lJur.Name = "lJur";
            this.lJur.Size = new System.Drawing.Size(126, 20);
            this.lJur.TabIndex = 17;
            this.lJur.Values.Text = "Показать журнал за:";
            // 
            // tsSetup
            // 
            this.tsSetup.Controls.Add(this.sPan);
            this.tsSetup.ImageIndex = 7;
            this.tsSetup.Location = new System.Drawing.Point(4, 23);
            this.tsSetup.Name = "tsSetup";
            this.tsSetup.Size = new System.Drawing.Size(1076, 449);
            this.tsSetup.TabIndex = 5;
            this.tsSetup.Text = "Настройки системы";
            this.tsSetup.UseVisualStyleBackColor = true;
            // 
            // sPan
            // 
            this.sPan.Controls.Add(this.lblSector);
            this.sPan.Controls.Add(this.nudSector);
            this.sPan.Controls.Add(this.lDataStorageDays);
            this.sPan.Controls.Add(this.edDataStorageDays);
            this.sPan.Controls.Add(this.lLogLevel);
            this.sPan.Controls.Add(this.edLogLevel);
            this.sPan.Controls.Add(this.cbClose2tray);
            this.sPan.Controls.Add(this.gbSetup);
            this.sPan.Controls.Add(this.grbLogPath);
            this.sPan.Controls.Add(this.cbAutoLogin);
            this.sPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sPan.Location = new System.Drawing.Point(0, 0);
            this.sPan.Name = "sPan";
            this.sPan.Size = new System.Drawing.Size(1076, 449);
            this.sPan.TabIndex = 0;
            // 
            // lblSector
            // 
            this.lblSector.Location = new System.Drawing.Point(20, 287);
            this.lblSector.Name = "lblSector";
            this.lblSector.Size = new System.Drawing.Size(151, 20);
            this.lblSector.TabIndex = 30;
            this.lblSector.Values.Text = "Сектор Сервера макетов";
            // 
            // nudSector
            // 
            this.nudSector.Location = new System.Drawing.Point(227, 287);
            this.nudSector.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSector.Name = "nudSector";
            this.nudSector.Size = new System.Drawing.Size(40, 22);
            this.nudSector.TabIndex = 29;
            this.nudSector.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSector.ValueChanged += new System.EventHandler(this.nudSector_ValueChanged);
            // 
            // lDataStorageDays
            // 
            this.lDataStorageDays.Location = new System.Drawing.Point(20, 259);
            this.lDataStorageDays.Name = "lDataStorageDays";
            this.lDataStorageDays.Size = new System.Drawing.Size(359, 20);
            this.lDataStorageDays.TabIndex = 28;
            this.lDataStorageDays.Values.Text = "Срок хранения архивных данных в днях (0 - не ограниченно)  ";
            // 
            // edDataStorageDays
            // 
            this.edDataStorageDays.Location = new System.Drawing.Point(385, 259);
            this.edDataStorageDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.edDataStorageDays.Name = "edDataStorageDays";
            this.edDataStorageDays.Size = new System.Drawing.Size(40, 22);
            this.edDataStorageDays.TabIndex = 27;
            this.edDataStorageDays.ValueChanged += new System.EventHandler(this.edDataStorageDays_ValueChanged);
            // 
            // lLogLevel
            // 
            this.lLogLevel.Location = new System.Drawing.Point(20, 231);
            this.lLogLevel.Name = "lLogLevel";
            this.lLogLevel.Size = new System.Drawing.Size(265, 20);
            this.lLogLevel.TabIndex = 26;
            this.lLogLevel.Values.Text = "Уровень детализации лога (1 - мин, 3 - макс)  ";
            // 
            // edLogLevel
            // 
            this.edLogLevel.Location = new System.Drawing.Point(286, 231);
            this.edLogLevel.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.edLogLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edLogLevel.Name = "edLogLevel";
            this.edLogLevel.Size = new System.Drawing.Size(40, 22);
            this.edLogLevel.TabIndex = 25;
            this.edLogLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edLogLevel.ValueChanged += new System.EventHandler(this.edLogLevel_ValueChanged);
            // 
            // cbClose2tray
            // 
            this.cbClose2tray.Location = new System.Drawing.Point(20, 179);
            this.cbClose2tray.Name = "cbClose2tray";
            this.cbClose2tray.Size = new System.Drawing.Size(253, 20);
            this.cbClose2tray.TabIndex = 22;
            this.cbClose2tray.Values.Text = "Сворачивать в трей по кнопке закрытия";
            this.cbClose2tray.CheckedChanged += new System.EventHandler(this.cbClose2tray_CheckedChanged);
            // 
            // gbSetup
            // 
            this.gbSetup.Controls.Add(this.chbWindowsAutorun);
            this.gbSetup.Controls.Add(this.cbWindowsAutoStart);
            this.gbSetup.Controls.Add(this.cbAutoStart);
            this.gbSetup.Controls.Add(this.edDelay);
            this.gbSetup.Controls.Add(this.lDelay);
            this.gbSetup.Controls.Add(this.cbToTray);
            this.gbSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSetup.Location = new System.Drawing.Point(0, 49);
            this.gbSetup.Name = "gbSetup";
            this.gbSetup.Size = new System.Drawing.Size(1076, 124);
            this.gbSetup.TabIndex = 22;
            this.gbSetup.TabStop = false;
            this.gbSetup.Text = "Параметры программы при старте";
            // 
            // chbWindowsAutorun
            // 
            this.chbWindowsAutorun.AutoSize = true;
            this.chbWindowsAutorun.BackColor = System.Drawing.Color.Transparent;
            this.chbWindowsAutorun.Location = new System.Drawing.Point(20, 96);
            this.chbWindowsAutorun.Margin = new System.Windows.Forms.Padding(4);
            this.chbWindowsAutorun.Name = "chbWindowsAutorun";
            this.chbWindowsAutorun.RegistryCaption = "Автозапуск Сервера макетов при старте Windows";
            this.chbWindowsAutorun.RegistryCaptionColor = System.Drawing.Color.Empty;
            this.chbWindowsAutorun.RegistryErrorText = "Не удалось установить значение!\r\nЗапустите программу от имени администратора.";
            this.chbWindowsAutorun.RegistryKey = "MailServer";
            this.chbWindowsAutorun.RegistryPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\";
            this.chbWindowsAutorun.RegistryState = false;
            this.chbWindowsAutorun.RegistryValue = null;
            this.chbWindowsAutorun.Size = new System.Drawing.Size(378, 24);
            this.chbWindowsAutorun.TabIndex = 22;
            // 
            // cbWindowsAutoStart
            // 
            this.cbWindowsAutoStart.Location = new System.Drawing.Point(624, 96);
            this.cbWindowsAutoStart.Name = "cbWindowsAutoStart";
            this.cbWindowsAutoStart.Size = new System.Drawing.Size(306, 20);
            this.cbWindowsAutoStart.TabIndex = 21;
            this.cbWindowsAutoStart.Values.Text = "Автозапуск Сервера макетов при старте Windows";
            this.cbWindowsAutoStart.Visible = false;
            // 
            // cbAutoStart
            // 
            this.cbAutoStart.Location = new System.Drawing.Point(20, 71);
            this.cbAutoStart.Name = "cbAutoStart";
            this.cbAutoStart.Size = new System.Drawing.Size(389, 20);
            this.cbAutoStart.TabIndex = 20;
            this.cbAutoStart.Values.Text = "Автозапуск автоматической системы приема-передачи макетов";
            this.cbAutoStart.CheckedChanged += new System.EventHandler(this.cbAutoStart_CheckedChanged);
            // 
            // edDelay
            // 
            this.edDelay.Location = new System.Drawing.Point(301, 46);
            this.edDelay.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.edDelay.Name = "edDelay";
            this.edDelay.Size = new System.Drawing.Size(40, 22);
            this.edDelay.TabIndex = 19;
            this.edDelay.ValueChanged += new System.EventHandler(this.edDelay_ValueChanged);
            // 
            // lDelay
            // 
            this.lDelay.Location = new System.Drawing.Point(20, 46);
            this.lDelay.Name = "lDelay";
            this.lDelay.Size = new System.Drawing.Size(290, 20);
            this.lDelay.TabIndex = 18;
            this.lDelay.Values.Text = "Время задержки перед подключением к БД (сек)";
            // 
            // cbToTray
            // 
            this.cbToTray.Location = new System.Drawing.Point(20, 19);
            this.cbToTray.Name = "cbToTray";
            this.cbToTray.Size = new System.Drawing.Size(212, 20);
            this.cbToTray.TabIndex = 0;
            this.cbToTray.Values.Text = "Сворачивать в трей при загрузке";
            this.cbToTray.CheckedChanged += new System.EventHandler(this.cbToTray_CheckedChanged);
            // 
            // grbLogPath
            // 
            this.grbLogPath.Controls.Add(this.edLogsDir);
            this.grbLogPath.Controls.Add(this.buttonSelectDir);
            this.grbLogPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbLogPath.Location = new System.Drawing.Point(0, 0);
            this.grbLogPath.Name = "grbLogPath";
            this.grbLogPath.Padding = new System.Windows.Forms.Padding(6, 6, 6, 7);
            this.grbLogPath.Size = new System.Drawing.Size(1076, 49);
            this.grbLogPath.TabIndex = 23;
            this.grbLogPath.TabStop = false;
            this.grbLogPath.Text = "Каталог с лог-файлами";
            // 
            // edLogsDir
            // 
            this.edLogsDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edLogsDir.Enabled = false;
            this.edLogsDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.edLogsDir.Location = new System.Drawing.Point(6, 19);
            this.edLogsDir.Name = "edLogsDir";
            this.edLogsDir.Size = new System.Drawing.Size(1030, 23);
            this.edLogsDir.TabIndex = 2;
            this.edLogsDir.TextChanged += new System.EventHandler(this.edLogsDir_TextChanged);
            // 
            // buttonSelectDir
            // 
            this.buttonSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectDir.Location = new System.Drawing.Point(1036, 15);
            this.buttonSelectDir.Name = "buttonSelectDir";
            this.buttonSelectDir.Size = new System.Drawing.Size(31, 28);
            this.buttonSelectDir.TabIndex = 3;
            this.buttonSelectDir.Values.Text = "...";
            this.buttonSelectDir.Click += new System.EventHandler(this.buttonSelectDir_Click);
            // 
            // cbAutoLogin
            // 
            this.cbAutoLogin.Location = new System.Drawing.Point(20, 205);
            this.cbAutoLogin.Name = "cbAutoLogin";
            this.cbAutoLogin.Size = new System.Drawing.Size(83, 20);
            this.cbAutoLogin.TabIndex = 8;
            this.cbAutoLogin.Values.Text = "Автологин";
            this.cbAutoLogin.CheckedChanged += new System.EventHandler(this.cbAutoLogin_CheckedChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.LightBlue;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btStartAuto,
            this.toolStripSeparator10,
            this.btAbout});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1084, 39);
            this.toolStrip.TabIndex = 5;
            this.toolStrip.Text = "ToolStrip";
            // 
            // btStartAuto
            // 
            this.btStartAuto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btStartAuto.Image = ((System.Drawing.Image)(resources.GetObject("btStartAuto.Image")));
            this.btStartAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btStartAuto.Name = "btStartAuto";
            this.btStartAuto.Size = new System.Drawing.Size(36, 36);
            this.btStartAuto.ToolTipText = "Старт автоматической\r\nсистемы приема-передачи\r\nмакетов";
            this.btStartAuto.Click += new System.EventHandler(this.btStartAuto_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.AutoSize = false;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(24, 39);
            // 
            // btAbout
            // 
            this.btAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btAbout.Image = ((System.Drawing.Image)(resources.GetObject("btAbout.Image")));
            this.btAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btAbout.Name = "btAbout";
            this.btAbout.Size = new System.Drawing.Size(36, 36);
            this.btAbout.Text = "О программе ...";
            this.btAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // timerTaskLuncher
            // 
            this.timerTaskLuncher.Interval = 60000;
            this.timerTaskLuncher.Tick += new System.EventHandler(this.timerTaskLuncher_Tick);
            // 
            // timerStateWriter
            // 
            this.timerStateWriter.Interval = 1000;
            this.timerStateWriter.Tick += new System.EventHandler(this.timerStateWriter_Tick);
            // 
            // bgwDeleteOldData
            // 
            this.bgwDeleteOldData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDeleteOldData_DoWork);
            this.bgwDeleteOldData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDeleteOldData_RunWorkerCompleted);
            // 
            // MainF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 561);
            this.Controls.Add(this.mainPan);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mnMain);
            this.Controls.Add(this.statusPan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnMain;
            this.MinimumSize = new System.Drawing.Size(475, 450);
            this.Name = "MainF";
            this.Text = "Сервер макетов";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainF_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainF_FormClosed);
            this.Load += new System.EventHandler(this.MainF_Load);
            this.Shown += new System.EventHandler(this.MainF_Shown);
            this.SizeChanged += new System.EventHandler(this.MainF_SizeChanged);
            this.mnMain.ResumeLayout(false);
            this.mnMain.PerformLayout();
            this.menuTaskWaiting.ResumeLayout(false);
            this.trayMenu.ResumeLayout(false);
            this.cmMelritixDirection.ResumeLayout(false);
            this.statusPan.ResumeLayout(false);
            this.statusPan.PerformLayout();
            this.menuTaskTerminated.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPan)).EndInit();
            this.mainPan.ResumeLayout(false);
            this.TC.ResumeLayout(false);
            this.tsLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel11)).EndInit();
            this.kryptonPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscLog.Panel1)).EndInit();
            this.kscLog.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kscLog.Panel2)).EndInit();
            this.kscLog.Panel2.ResumeLayout(false);
            this.kscLog.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kscLog)).EndInit();
            this.kscLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jurPan)).EndInit();
            this.jurPan.ResumeLayout(false);
            this.jurPan.PerformLayout();
            this.tsSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sPan)).EndInit();
            this.sPan.ResumeLayout(false);
            this.sPan.PerformLayout();
            this.gbSetup.ResumeLayout(false);
            this.gbSetup.PerformLayout();
            this.grbLogPath.ResumeLayout(false);
            this.grbLogPath.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mnMain;
        private System.Windows.Forms.ToolStripMenuItem mnFile;
        private System.Windows.Forms.ToolStripMenuItem mnExit;
        private System.Windows.Forms.ToolStripMenuItem mnAb;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip menuTaskWaiting;
        private System.Windows.Forms.ToolStripMenuItem removeTask;
        private System.Windows.Forms.NotifyIcon notifyIc;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.ToolStripMenuItem unShow;
        private System.Windows.Forms.ToolStripMenuItem unExit;
        private System.Windows.Forms.ToolStripMenuItem mnJournal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.StatusStrip statusPan;
        private ComponentFactory.Krypton.Toolkit.KryptonManager krManager;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusMode;
        private System.Windows.Forms.ContextMenuStrip menuTaskTerminated;
        private System.Windows.Forms.ToolStripMenuItem отменитьToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel mainPan;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btAbout;
        private System.Windows.Forms.ToolStripButton btStartAuto;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.TabControl TcInvisible;
        private System.Windows.Forms.Timer timerTaskLuncher;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusConnect;
        private System.Windows.Forms.ContextMenuStrip cmMelritixDirection;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem отменитьToolStripMenuItem1;
        private System.Windows.Forms.Timer timerStateWriter;
        private System.Windows.Forms.ToolStripMenuItem unCollapse;
        private System.Windows.Forms.ToolStripMenuItem mnOldDataErase;
        private System.Windows.Forms.TabControl TC;
        private System.Windows.Forms.TabPage tsLog;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel11;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kscLog;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox klbLogFilesList;
        public ComponentFactory.Krypton.Toolkit.KryptonTextBox edLog;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel jurPan;
        private System.Windows.Forms.Button btJurMonthPlus;
        private System.Windows.Forms.Button btJurDayPlus;
        private System.Windows.Forms.Button btJurDayMinus;
        private System.Windows.Forms.Button btJurMonthMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtJur;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lJur;
        private System.Windows.Forms.TabPage tsSetup;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel sPan;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lLogLevel;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edLogLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbClose2tray;
        public System.Windows.Forms.GroupBox gbSetup;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbWindowsAutoStart;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAutoStart;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edDelay;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lDelay;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbToTray;
        public System.Windows.Forms.GroupBox grbLogPath;
        public ComponentFactory.Krypton.Toolkit.KryptonTextBox edLogsDir;
        public ComponentFactory.Krypton.Toolkit.KryptonButton buttonSelectDir;
        public ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAutoLogin;
        private System.Windows.Forms.FolderBrowserDialog logdirBrowserDialog;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lDataStorageDays;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edDataStorageDays;
        public ComponentFactory.Krypton.Toolkit.KryptonLabel lblSector;
        public ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudSector;
        private ARM.RegistryControl chbWindowsAutorun;
        private System.ComponentModel.BackgroundWorker bgwDeleteOldData;
    }
}

namespace ARM
{
    partial class ConfMain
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfMain));
            this.mnMain = new System.Windows.Forms.MenuStrip();
            this.mnGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRemoteReq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnlocalParams = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnConfExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConfImp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTblExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConfTree = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTypeConfNode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConfNodeParam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnSchetLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTheEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnApplyPatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnJournals = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMailerLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDataAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRequestAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReqAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSendedAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPortScheduleAnalyse = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMetrologyAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReplaceHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBypassFides = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConsumptionAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConsumptionWork = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLimits = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLosses = new System.Windows.Forms.ToolStripMenuItem();
            this.mnScript = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSchemes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnZoneSut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFirma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFirmaEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnChannels = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNodeParam = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUserDll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUSPD = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnTariff = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAppLang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDBLang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAllModulesLang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSPShina = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSPFider = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSPSchet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSPGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSPPort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnParamAddr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLossType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMaketType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReportTabs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPNTKoef = new System.Windows.Forms.ToolStripMenuItem();
            this.mnVocDate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnVocSectors = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUnits = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSpSp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnFormulaTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLossFormulaTemplat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRoleMarket = new System.Windows.Forms.ToolStripMenuItem();
            this.mnESign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBMList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTransPower = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTransMeter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnVocModbusMeters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUserDllMain = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.krManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.gdfgdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLab = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btConf = new System.Windows.Forms.ToolStripButton();
            this.btRemoteReq = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btJournal = new System.Windows.Forms.ToolStripButton();
            this.btDataAnalysis = new System.Windows.Forms.ToolStripButton();
            this.btRequestAnalysis = new System.Windows.Forms.ToolStripButton();
            this.btSendedAnalysis = new System.Windows.Forms.ToolStripButton();
            this.btMailerLog = new System.Windows.Forms.ToolStripButton();
            this.btnLosses = new System.Windows.Forms.ToolStripButton();
            this.btnFill = new System.Windows.Forms.ToolStripButton();
            this.btExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btExportTbl = new System.Windows.Forms.ToolStripButton();
            this.btConfExp = new System.Windows.Forms.ToolStripButton();
            this.btConfImp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btParam = new System.Windows.Forms.ToolStripButton();
            this.btLink = new System.Windows.Forms.ToolStripButton();
            this.DropButtonsTimer = new System.Windows.Forms.Timer(this.components);
            this.tcForms = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.mnMain.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcForms)).BeginInit();
            this.tcForms.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnMain
            // 
            this.mnMain.BackColor = System.Drawing.Color.LightBlue;
            this.mnMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.mnMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGeneral,
            this.mnJournals,
            this.mnConfig,
            this.mnSP,
            this.mnUserDllMain,
            this.mnWindows,
            this.mnAbout,
            this.mnExit});
            this.mnMain.Location = new System.Drawing.Point(0, 0);
            this.mnMain.MdiWindowListItem = this.mnWindows;
            this.mnMain.Name = "mnMain";
            this.mnMain.Size = new System.Drawing.Size(974, 24);
            this.mnMain.TabIndex = 0;
            this.mnMain.Text = "menuStrip1";
            this.mnMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnMain_ItemClicked);
            // 
            // mnGeneral
            // 
            this.mnGeneral.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnConf,
            this.mnSetup,
            this.mnRemoteReq,
            this.toolStripMenuItem1,
            this.mnlocalParams,
            this.toolStripSeparator4,
            this.mnConfExp,
            this.mnConfImp,
            this.mnTblExp,
            this.mnToExcel,
            this.mnConfTree,
            this.toolStripMenuItem3,
            this.mnSchetLink,
            this.mnTheEnd,
            this.mnApplyPatch});
            this.mnGeneral.Name = "mnGeneral";
            this.mnGeneral.Size = new System.Drawing.Size(59, 20);
            this.mnGeneral.Text = "Общие";
            this.mnGeneral.DropDownOpening += new System.EventHandler(this.mnGeneral_DropDownOpening);
            // 
            // mnConf
            // 
            this.mnConf.Image = global::ARM.Properties.Resources.Service_Manager;
            this.mnConf.Name = "mnConf";
            this.mnConf.Size = new System.Drawing.Size(270, 22);
            this.mnConf.Text = "Конфигурация";
            this.mnConf.Click += new System.EventHandler(this.mnConf_Click);
            // 
            // mnSetup
            // 
            this.mnSetup.Image = global::ARM.Properties.Resources.Document_2_Configuration;
            this.mnSetup.Name = "mnSetup";
            this.mnSetup.Size = new System.Drawing.Size(270, 22);
            this.mnSetup.Text = "Настройка параметров системы";
            this.mnSetup.Click += new System.EventHandler(this.mnSetup_Click);
            // 
            // mnRemoteReq
            // 
            this.mnRemoteReq.Image = global::ARM.Properties.Resources.remote;
            this.mnRemoteReq.Name = "mnRemoteReq";
            this.mnRemoteReq.Size = new System.Drawing.Size(270, 22);
            this.mnRemoteReq.Text = "Удаленный опрос";
            this.mnRemoteReq.Click += new System.EventHandler(this.mnRemoteReq_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(267, 6);
            // 
            // mnlocalParams
            // 
            this.mnlocalParams.Image = global::ARM.Properties.Resources.dll_file_32;
            this.mnlocalParams.Name = "mnlocalParams";
            this.mnlocalParams.Size = new System.Drawing.Size(270, 22);
            this.mnlocalParams.Text = "Локальні налаштування";
            this.mnlocalParams.Click += new System.EventHandler(this.mnlocalParams_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(267, 6);
            // 
            // mnConfExp
            // 
            this.mnConfExp.Image = global::ARM.Properties.Resources.export_excel;
            this.mnConfExp.Name = "mnConfExp";
            this.mnConfExp.Size = new System.Drawing.Size(270, 22);
            this.mnConfExp.Text = "Экспорт конфигурации";
            this.mnConfExp.Click += new System.EventHandler(this.mnConfExp_Click);
            // 
            // mnConfImp
            // 
            this.mnConfImp.Image = global::ARM.Properties.Resources.import_excel;
            this.mnConfImp.Name = "mnConfImp";
            this.mnConfImp.Size = new System.Drawing.Size(270, 22);
            this.mnConfImp.Text = "Импорт конфигурации";
            this.mnConfImp.Click += new System.EventHandler(this.mnConfImp_Click);
            // 
            // mnTblExp
            // 
            this.mnTblExp.Image = global::ARM.Properties.Resources.database_table32x32_24_bit;
            this.mnTblExp.Name = "mnTblExp";
            this.mnTblExp.Size = new System.Drawing.Size(270, 22);
            this.mnTblExp.Text = "Экспорт таблиц";
            this.mnTblExp.Visible = false;
            this.mnTblExp.Click += new System.EventHandler(this.mnTblExp_Click);
            // 
            // mnToExcel
            // 
            this.mnToExcel.Image = global::ARM.Properties.Resources.excel;
            this.mnToExcel.Name = "mnToExcel";
            this.mnToExcel.Size = new System.Drawing.Size(270, 22);
            this.mnToExcel.Text = "&Сохранить в Excel";
            this.mnToExcel.Visible = false;
            this.mnToExcel.Click += new System.EventHandler(this.mnToExcel_Click);
            // 
            // mnConfTree
            // 
            this.mnConfTree.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnTypeConfNode,
            this.mnConfNodeParam});
            this.mnConfTree.Image = global::ARM.Properties.Resources.TreeLeaf;
            this.mnConfTree.Name = "mnConfTree";
            this.mnConfTree.Size = new System.Drawing.Size(270, 22);
            this.mnConfTree.Text = "Конфигурация дерева учета";
            // 
            // mnTypeConfNode
            // 
            this.mnTypeConfNode.Name = "mnTypeConfNode";
            this.mnTypeConfNode.Size = new System.Drawing.Size(245, 22);
            this.mnTypeConfNode.Text = "Справочник узлов дерева";
            this.mnTypeConfNode.Click += new System.EventHandler(this.mnTypeConfNode_Click);
            // 
            // mnConfNodeParam
            // 
            this.mnConfNodeParam.Name = "mnConfNodeParam";
            this.mnConfNodeParam.Size = new System.Drawing.Size(245, 22);
            this.mnConfNodeParam.Text = "Справочник параметров узлов";
            this.mnConfNodeParam.Click += new System.EventHandler(this.mnConfNodeParam_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(267, 6);
            this.toolStripMenuItem3.Visible = false;
            // 
            // mnSchetLink
            // 
            this.mnSchetLink.Image = global::ARM.Properties.Resources.Connection_Configuration;
            this.mnSchetLink.Name = "mnSchetLink";
            this.mnSchetLink.Size = new System.Drawing.Size(270, 22);
            this.mnSchetLink.Text = "Настройка связей счетчиков";
            this.mnSchetLink.Visible = false;
            this.mnSchetLink.Click += new System.EventHandler(this.mnSchetLink_Click);
            // 
            // mnTheEnd
            // 
            this.mnTheEnd.Image = global::ARM.Properties.Resources.day_close16;
            this.mnTheEnd.Name = "mnTheEnd";
            this.mnTheEnd.Size = new System.Drawing.Size(270, 22);
            this.mnTheEnd.Text = "Генерация-компенсация-фиксация";
            this.mnTheEnd.Click += new System.EventHandler(this.mnTheEnd_Click);
            // 
            // mnApplyPatch
            // 
            this.mnApplyPatch.Image = global::ARM.Properties.Resources.patch16;
            this.mnApplyPatch.Name = "mnApplyPatch";
            this.mnApplyPatch.Size = new System.Drawing.Size(270, 22);
            this.mnApplyPatch.Text = "Завантажити патч";
            this.mnApplyPatch.Click += new System.EventHandler(this.mnApplyPatch_Click);
            // 
            // mnJournals
            // 
            this.mnJournals.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnMailerLog,
            this.mnLog,
            this.mnDataAnalysis,
            this.mnRequestAnalysis,
            this.mnReqAnalysis,
            this.mnSendedAnalysis,
            this.mnPortScheduleAnalyse,
            this.mnMetrologyAnalysis,
            this.mnTimeAnalysis,
            this.mnReplaceHistory,
            this.mnBypassFides,
            this.mnConsumptionAnalysis,
            this.mnConsumptionWork});
            this.mnJournals.Name = "mnJournals";
            this.mnJournals.Size = new System.Drawing.Size(72, 20);
            this.mnJournals.Text = "Журналы";
            // 
            // mnMailerLog
            // 
            this.mnMailerLog.Image = global::ARM.Properties.Resources.MailerLog;
            this.mnMailerLog.Name = "mnMailerLog";
            this.mnMailerLog.Size = new System.Drawing.Size(323, 22);
            this.mnMailerLog.Text = "Журнал приема/отправки макетов";
            this.mnMailerLog.ToolTipText = "Журнал приема/отправки макетов";
            this.mnMailerLog.Click += new System.EventHandler(this.mnMailerLog_Click);
            // 
            // mnLog
            // 
            this.mnLog.Image = global::ARM.Properties.Resources.Calendar_Check;
            this.mnLog.Name = "mnLog";
            this.mnLog.Size = new System.Drawing.Size(323, 22);
            this.mnLog.Text = "Просмотр журнала событий";
            this.mnLog.Click += new System.EventHandler(this.mnLog_Click);
            // 
            // mnDataAnalysis
            // 
            this.mnDataAnalysis.Image = global::ARM.Properties.Resources.data_in_columns;
            this.mnDataAnalysis.Name = "mnDataAnalysis";
            this.mnDataAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnDataAnalysis.Text = "Анализ полноты данных";
            this.mnDataAnalysis.Click += new System.EventHandler(this.mnDataAnalysis_Click);
            // 
            // mnRequestAnalysis
            // 
            this.mnRequestAnalysis.Image = global::ARM.Properties.Resources.nm_signal_75;
            this.mnRequestAnalysis.Name = "mnRequestAnalysis";
            this.mnRequestAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnRequestAnalysis.Text = "Анализ качества опроса";
            this.mnRequestAnalysis.Click += new System.EventHandler(this.mnRequestAnalysis_Click);
            // 
            // mnReqAnalysis
            // 
            this.mnReqAnalysis.Image = global::ARM.Properties.Resources.analysis2;
            this.mnReqAnalysis.Name = "mnReqAnalysis";
            this.mnReqAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnReqAnalysis.Text = "Аналіз отримання даних з приборів обліку";
            this.mnReqAnalysis.Click += new System.EventHandler(this.mnReqAnalysis_Click);
            // 
            // mnSendedAnalysis
            // 
            this.mnSendedAnalysis.Image = global::ARM.Properties.Resources.SendedAnalisys;
            this.mnSendedAnalysis.Name = "mnSendedAnalysis";
            this.mnSendedAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnSendedAnalysis.Text = "Анализ отправки/приема макетов";
            this.mnSendedAnalysis.Click += new System.EventHandler(this.mnSendedAnalysis_Click);
            // 
            // mnPortScheduleAnalyse
            // 
            this.mnPortScheduleAnalyse.Image = global::ARM.Properties.Resources.clock4;
            this.mnPortScheduleAnalyse.Name = "mnPortScheduleAnalyse";
            this.mnPortScheduleAnalyse.Size = new System.Drawing.Size(323, 22);
            this.mnPortScheduleAnalyse.Text = "Анализ периодичности опроса точек опроса";
            this.mnPortScheduleAnalyse.Click += new System.EventHandler(this.mnPortScheduleAnalyse_Click);
            // 
            // mnMetrologyAnalysis
            // 
            this.mnMetrologyAnalysis.Image = global::ARM.Properties.Resources.clock_select;
            this.mnMetrologyAnalysis.Name = "mnMetrologyAnalysis";
            this.mnMetrologyAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnMetrologyAnalysis.Text = "Метрологический анализ";
            this.mnMetrologyAnalysis.Click += new System.EventHandler(this.mnMetrologyAnalysis_Click);
            // 
            // mnTimeAnalysis
            // 
            this.mnTimeAnalysis.Image = global::ARM.Properties.Resources.time;
            this.mnTimeAnalysis.Name = "mnTimeAnalysis";
            this.mnTimeAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnTimeAnalysis.Text = "Анализ времени счетчиков";
            this.mnTimeAnalysis.Click += new System.EventHandler(this.mnTimeAnalysis_Click);
            // 
            // mnReplaceHistory
            // 
            this.mnReplaceHistory.Image = global::ARM.Properties.Resources.meter;
            this.mnReplaceHistory.Name = "mnReplaceHistory";
            this.mnReplaceHistory.Size = new System.Drawing.Size(323, 22);
            this.mnReplaceHistory.Text = "Журнал замены счетчиков";
            this.mnReplaceHistory.Click += new System.EventHandler(this.mnReplaceHistory_Click);
            // 
            // mnBypassFides
            // 
            this.mnBypassFides.Image = ((System.Drawing.Image)(resources.GetObject("mnBypassFides.Image")));
            this.mnBypassFides.Name = "mnBypassFides";
            this.mnBypassFides.Size = new System.Drawing.Size(323, 22);
            this.mnBypassFides.Text = "Обходные фидеры";
            this.mnBypassFides.Click += new System.EventHandler(this.mnBypassFides_Click);
            // 
            // mnConsumptionAnalysis
            // 
            this.mnConsumptionAnalysis.Image = global::ARM.Properties.Resources.analysis;
            this.mnConsumptionAnalysis.Name = "mnConsumptionAnalysis";
            this.mnConsumptionAnalysis.Size = new System.Drawing.Size(323, 22);
            this.mnConsumptionAnalysis.Text = "Анализ прогноза";
            this.mnConsumptionAnalysis.Click += new System.EventHandler(this.mnConsumptionAnalysis_Click);
            // 
            // mnConsumptionWork
            // 
            this.mnConsumptionWork.Name = "mnConsumptionWork";
            this.mnConsumptionWork.Size = new System.Drawing.Size(323, 22);
            this.mnConsumptionWork.Text = "Работа с потребителями";
            this.mnConsumptionWork.Visible = false;
            this.mnConsumptionWork.Click += new System.EventHandler(this.mnConsumptionWork_Click);
            // 
            // mnConfig
            // 
            this.mnConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnLimits,
            this.mnLosses,
            this.mnScript,
            this.mnFill,
            this.mnUsers,
            this.mnSchemes,
            this.mnZoneSut,
            this.mnFirma,
            this.mnFirmaEmail,
            this.mnChannels,
            this.mnNodeParam,
            this.mnUserDll,
            this.mnUSPD,
            this.mnTariff,
            this.toolStripMenuItem4,
            this.mnLang});
            this.mnConfig.Name = "mnConfig";
            this.mnConfig.Size = new System.Drawing.Size(78, 20);
            this.mnConfig.Text = "Настройка";
            this.mnConfig.DropDownOpening += new System.EventHandler(this.mnConfig_DropDownOpening);
            // 
            // mnLimits
            // 
            this.mnLimits.Image = global::ARM.Properties.Resources.Limits;
            this.mnLimits.Name = "mnLimits";
            this.mnLimits.Size = new System.Drawing.Size(199, 22);
            this.mnLimits.Text = "Лимиты";
            this.mnLimits.Click += new System.EventHandler(this.mnLimits_Click);
            // 
            // mnLosses
            // 
            this.mnLosses.Image = global::ARM.Properties.Resources.LOSS;
            this.mnLosses.Name = "mnLosses";
            this.mnLosses.Size = new System.Drawing.Size(199, 22);
            this.mnLosses.Text = "Потери";
            this.mnLosses.Click += new System.EventHandler(this.mnLosses_Click);
            // 
            // mnScript
            // 
            this.mnScript.Image = global::ARM.Properties.Resources.Scripts;
            this.mnScript.Name = "mnScript";
            this.mnScript.Size = new System.Drawing.Size(199, 22);
            this.mnScript.Text = "Скрипты";
            this.mnScript.Click += new System.EventHandler(this.mnScript_Click);
            // 
            // mnFill
            // 
            this.mnFill.Image = global::ARM.Properties.Resources.Fill;
            this.mnFill.Name = "mnFill";
            this.mnFill.Size = new System.Drawing.Size(199, 22);
            this.mnFill.Text = "Прогноз и заполнение";
            this.mnFill.Click += new System.EventHandler(this.mnFill_Click);
            // 
            // mnUsers
            // 
            this.mnUsers.Image = global::ARM.Properties.Resources.users;
            this.mnUsers.Name = "mnUsers";
            this.mnUsers.Size = new System.Drawing.Size(199, 22);
            this.mnUsers.Text = "Пользователи";
            this.mnUsers.Click += new System.EventHandler(this.mnUsers_Click);
            // 
            // mnSchemes
            // 
            this.mnSchemes.Image = ((System.Drawing.Image)(resources.GetObject("mnSchemes.Image")));
            this.mnSchemes.Name = "mnSchemes";
            this.mnSchemes.Size = new System.Drawing.Size(199, 22);
            this.mnSchemes.Text = "Схемы учета";
            this.mnSchemes.Click += new System.EventHandler(this.mnSchemes_Click);
            // 
            // mnZoneSut
            // 
            this.mnZoneSut.Image = ((System.Drawing.Image)(resources.GetObject("mnZoneSut.Image")));
            this.mnZoneSut.Name = "mnZoneSut";
            this.mnZoneSut.Size = new System.Drawing.Size(199, 22);
            this.mnZoneSut.Text = "Зоны суток";
            this.mnZoneSut.Click += new System.EventHandler(this.mnZoneSut_Click);
            // 
            // mnFirma
            // 
            this.mnFirma.Image = global::ARM.Properties.Resources.firma;
            this.mnFirma.Name = "mnFirma";
            this.mnFirma.Size = new System.Drawing.Size(199, 22);
            this.mnFirma.Text = "Предприятие";
            this.mnFirma.Click += new System.EventHandler(this.mnFirma_Click);
            // 
            // mnFirmaEmail
            // 
            this.mnFirmaEmail.Image = global::ARM.Properties.Resources.MailServer;
            this.mnFirmaEmail.Name = "mnFirmaEmail";
            this.mnFirmaEmail.Size = new System.Drawing.Size(199, 22);
            this.mnFirmaEmail.Text = "Почтовый ящик";
            this.mnFirmaEmail.Click += new System.EventHandler(this.mnFirmaEmail_Click);
            // 
            // mnChannels
            // 
            this.mnChannels.Image = ((System.Drawing.Image)(resources.GetObject("mnChannels.Image")));
            this.mnChannels.Name = "mnChannels";
            this.mnChannels.Size = new System.Drawing.Size(199, 22);
            this.mnChannels.Text = "Каналы";
            this.mnChannels.Click += new System.EventHandler(this.mnChannels_Click);
            // 
            // mnNodeParam
            // 
            this.mnNodeParam.Image = global::ARM.Properties.Resources.FiderSummary;
            this.mnNodeParam.Name = "mnNodeParam";
            this.mnNodeParam.Size = new System.Drawing.Size(199, 22);
            this.mnNodeParam.Text = "Параметры узлов";
            this.mnNodeParam.Click += new System.EventHandler(this.mnNodeParam_Click);
            // 
            // mnUserDll
            // 
            this.mnUserDll.Image = global::ARM.Properties.Resources.dll_file_321;
            this.mnUserDll.Name = "mnUserDll";
            this.mnUserDll.Size = new System.Drawing.Size(199, 22);
            this.mnUserDll.Text = "Пользовательские DLL";
            this.mnUserDll.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // mnUSPD
            // 
            this.mnUSPD.Image = global::ARM.Properties.Resources.moxa_IA240;
            this.mnUSPD.Name = "mnUSPD";
            this.mnUSPD.Size = new System.Drawing.Size(199, 22);
            this.mnUSPD.Text = "Список УСПД ";
            this.mnUSPD.Click += new System.EventHandler(this.mnUSPD_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(196, 6);
            // 
            // mnTariff
            // 
            this.mnTariff.Image = global::ARM.Properties.Resources.Tariff16;
            this.mnTariff.Name = "mnTariff";
            this.mnTariff.Size = new System.Drawing.Size(199, 22);
            this.mnTariff.Text = "Тарифи";
            this.mnTariff.Click += new System.EventHandler(this.mnTariff_Click);
            // 
            // mnLang
            // 
            this.mnLang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnAppLang,
            this.mnDBLang,
            this.mnAllModulesLang});
            this.mnLang.Image = global::ARM.Properties.Resources._001_40;
            this.mnLang.Name = "mnLang";
            this.mnLang.Size = new System.Drawing.Size(199, 22);
            this.mnLang.Text = "Язык";
            // 
            // mnAppLang
            // 
            this.mnAppLang.Name = "mnAppLang";
            this.mnAppLang.Size = new System.Drawing.Size(179, 22);
            this.mnAppLang.Text = "Язык программы";
            // 
            // mnDBLang
            // 
            this.mnDBLang.Name = "mnDBLang";
            this.mnDBLang.Size = new System.Drawing.Size(179, 22);
            this.mnDBLang.Text = "Язык базы данных";
            this.mnDBLang.Visible = false;
            // 
            // mnAllModulesLang
            // 
            this.mnAllModulesLang.Name = "mnAllModulesLang";
            this.mnAllModulesLang.Size = new System.Drawing.Size(179, 22);
            this.mnAllModulesLang.Text = "Язык всех модулей";
            // 
            // mnSP
            // 
            this.mnSP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSPShina,
            this.mnSPFider,
            this.mnSPSchet,
            this.mnSPGraph,
            this.mnSPPort,
            this.mnParamAddr,
            this.mnLossType,
            this.mnMaketType,
            this.mnReportTabs,
            this.mnPNTKoef,
            this.mnVocDate,
            this.mnVocSectors,
            this.mnUnits,
            this.mnSpSp,
            this.mnFormulaTemplate,
            this.mnLossFormulaTemplat,
            this.mnRoleMarket,
            this.mnESign,
            this.mnBMList,
            this.mnCalendar,
            this.mnTransPower,
            this.mnTransMeter,
            this.mnVocModbusMeters});
            this.mnSP.Name = "mnSP";
            this.mnSP.Size = new System.Drawing.Size(94, 20);
            this.mnSP.Text = "Справочники";
            // 
            // mnSPShina
            // 
            this.mnSPShina.Name = "mnSPShina";
            this.mnSPShina.Size = new System.Drawing.Size(336, 22);
            this.mnSPShina.Text = "Справочник стандартных шин";
            this.mnSPShina.Visible = false;
            this.mnSPShina.Click += new System.EventHandler(this.mnSPShina_Click);
            // 
            // mnSPFider
            // 
            this.mnSPFider.Name = "mnSPFider";
            this.mnSPFider.Size = new System.Drawing.Size(336, 22);
            this.mnSPFider.Text = "Справочник типов учета";
            this.mnSPFider.Visible = false;
            this.mnSPFider.Click += new System.EventHandler(this.mnSPFider_Click);
            // 
            // mnSPSchet
            // 
            this.mnSPSchet.Name = "mnSPSchet";
            this.mnSPSchet.Size = new System.Drawing.Size(336, 22);
            this.mnSPSchet.Text = "Справочник типов счетчиков";
            this.mnSPSchet.Visible = false;
            this.mnSPSchet.Click += new System.EventHandler(this.mnSPSchet_Click);
            // 
            // mnSPGraph
            // 
            this.mnSPGraph.Name = "mnSPGraph";
            this.mnSPGraph.Size = new System.Drawing.Size(336, 22);
            this.mnSPGraph.Text = "Справочник типов графиков";
            this.mnSPGraph.Visible = false;
            this.mnSPGraph.Click += new System.EventHandler(this.mnSPGraph_Click);
            // 
            // mnSPPort
            // 
            this.mnSPPort.Name = "mnSPPort";
            this.mnSPPort.Size = new System.Drawing.Size(336, 22);
            this.mnSPPort.Text = "Справочник типов соединения";
            this.mnSPPort.Visible = false;
            this.mnSPPort.Click += new System.EventHandler(this.mnSPPort_Click);
            // 
            // mnParamAddr
            // 
            this.mnParamAddr.Name = "mnParamAddr";
            this.mnParamAddr.Size = new System.Drawing.Size(336, 22);
            this.mnParamAddr.Text = "Адреса протокола 104";
            this.mnParamAddr.Click += new System.EventHandler(this.mnParamAddr_Click);
            // 
            // mnLossType
            // 
            this.mnLossType.Name = "mnLossType";
            this.mnLossType.Size = new System.Drawing.Size(336, 22);
            this.mnLossType.Text = "Справочник типов потерь";
            this.mnLossType.Click += new System.EventHandler(this.mnLossType_Click);
            // 
            // mnMaketType
            // 
            this.mnMaketType.Name = "mnMaketType";
            this.mnMaketType.Size = new System.Drawing.Size(336, 22);
            this.mnMaketType.Text = "Справочник типов макетов";
            this.mnMaketType.Click += new System.EventHandler(this.mnMaketType_Click);
            // 
            // mnReportTabs
            // 
            this.mnReportTabs.Name = "mnReportTabs";
            this.mnReportTabs.Size = new System.Drawing.Size(336, 22);
            this.mnReportTabs.Text = "Справочник вкладок отчетов";
            this.mnReportTabs.Click += new System.EventHandler(this.mnMaketTypeXML_Click);
            // 
            // mnPNTKoef
            // 
            this.mnPNTKoef.Name = "mnPNTKoef";
            this.mnPNTKoef.Size = new System.Drawing.Size(336, 22);
            this.mnPNTKoef.Text = "Справочник коэффициентов";
            this.mnPNTKoef.Click += new System.EventHandler(this.mnPNTKoef_Click);
            // 
            // mnVocDate
            // 
            this.mnVocDate.Name = "mnVocDate";
            this.mnVocDate.Size = new System.Drawing.Size(336, 22);
            this.mnVocDate.Text = "Справочник дат";
            this.mnVocDate.Click += new System.EventHandler(this.mnVocDate_Click);
            // 
            // mnVocSectors
            // 
            this.mnVocSectors.Name = "mnVocSectors";
            this.mnVocSectors.Size = new System.Drawing.Size(336, 22);
            this.mnVocSectors.Text = "Справочник секторов опроса";
            this.mnVocSectors.Click += new System.EventHandler(this.mVocSectors_Click);
            // 
            // mnUnits
            // 
            this.mnUnits.Name = "mnUnits";
            this.mnUnits.Size = new System.Drawing.Size(336, 22);
            this.mnUnits.Text = "Единицы измерения";
            this.mnUnits.Visible = false;
            this.mnUnits.Click += new System.EventHandler(this.mnUnits_Click);
            // 
            // mnSpSp
            // 
            this.mnSpSp.Name = "mnSpSp";
            this.mnSpSp.Size = new System.Drawing.Size(336, 22);
            this.mnSpSp.Text = "Справочник справочников";
            this.mnSpSp.Click += new System.EventHandler(this.vocListToolStripMenuItem_Click);
            // 
            // mnFormulaTemplate
            // 
            this.mnFormulaTemplate.Name = "mnFormulaTemplate";
            this.mnFormulaTemplate.Size = new System.Drawing.Size(336, 22);
            this.mnFormulaTemplate.Text = "Справочник шаблонов формул";
            this.mnFormulaTemplate.Visible = false;
            this.mnFormulaTemplate.Click += new System.EventHandler(this.mnFormulaTemplate_Click);
            // 
            // mnLossFormulaTemplat
            // 
            this.mnLossFormulaTemplat.Name = "mnLossFormulaTemplat";
            this.mnLossFormulaTemplat.Size = new System.Drawing.Size(336, 22);
            this.mnLossFormulaTemplat.Text = "Справочник шаблонов формул потерь";
            this.mnLossFormulaTemplat.Click += new System.EventHandler(this.mnLossFormulaTemplat_Click);
            // 
            // mnRoleMarket
            // 
            this.mnRoleMarket.Name = "mnRoleMarket";
            this.mnRoleMarket.Size = new System.Drawing.Size(336, 22);
            this.mnRoleMarket.Text = "Справочник ролей участников рынка";
            this.mnRoleMarket.Click += new System.EventHandler(this.mnRoleMarket_Click);
            // 
            // mnESign
            // 
            this.mnESign.Name = "mnESign";
            this.mnESign.Size = new System.Drawing.Size(336, 22);
            this.mnESign.Text = "Электронные подписи";
            this.mnESign.Click += new System.EventHandler(this.spESign_Click);
            // 
            // mnBMList
            // 
            this.mnBMList.Name = "mnBMList";
            this.mnBMList.Size = new System.Drawing.Size(336, 22);
            this.mnBMList.Text = "Списки вкладок";
            this.mnBMList.Click += new System.EventHandler(this.mnBMList_Click);
            // 
            // mnCalendar
            // 
            this.mnCalendar.Name = "mnCalendar";
            this.mnCalendar.Size = new System.Drawing.Size(336, 22);
            this.mnCalendar.Text = "Календари";
            this.mnCalendar.Click += new System.EventHandler(this.mnCalendar_Click);
            // 
            // mnTransPower
            // 
            this.mnTransPower.Name = "mnTransPower";
            this.mnTransPower.Size = new System.Drawing.Size(336, 22);
            this.mnTransPower.Text = "Справочник силовых трансформаторов";
            this.mnTransPower.Click += new System.EventHandler(this.mnTransPower_Click);
            // 
            // mnTransMeter
            // 
            this.mnTransMeter.Name = "mnTransMeter";
            this.mnTransMeter.Size = new System.Drawing.Size(336, 22);
            this.mnTransMeter.Text = "Справочник измерительных трансформаторов";
            this.mnTransMeter.Click += new System.EventHandler(this.mnTransMeter_Click);
            // 
            // mnVocModbusMeters
            // 
            this.mnVocModbusMeters.Name = "mnVocModbusMeters";
            this.mnVocModbusMeters.Size = new System.Drawing.Size(336, 22);
            this.mnVocModbusMeters.Text = "Modbus лічильники";
            this.mnVocModbusMeters.Visible = false;
            this.mnVocModbusMeters.Click += new System.EventHandler(this.mnVocModbusMeters_Click);
            // 
            // mnUserDllMain
            // 
            this.mnUserDllMain.Name = "mnUserDllMain";
            this.mnUserDllMain.Size = new System.Drawing.Size(145, 20);
            this.mnUserDllMain.Text = "Отчеты пользователей";
            this.mnUserDllMain.Visible = false;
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
            this.mnCascade.Click += new System.EventHandler(this.mnCascade_Click);
            // 
            // mnTileVertical
            // 
            this.mnTileVertical.Name = "mnTileVertical";
            this.mnTileVertical.Size = new System.Drawing.Size(176, 22);
            this.mnTileVertical.Text = "&Вертикально";
            this.mnTileVertical.Click += new System.EventHandler(this.mnTileVertical_Click);
            // 
            // mnTileHorizontal
            // 
            this.mnTileHorizontal.Name = "mnTileHorizontal";
            this.mnTileHorizontal.Size = new System.Drawing.Size(176, 22);
            this.mnTileHorizontal.Text = "&Горизонтально";
            this.mnTileHorizontal.Click += new System.EventHandler(this.mnTileHorizontal_Click);
            // 
            // mnCloseAll
            // 
            this.mnCloseAll.Name = "mnCloseAll";
            this.mnCloseAll.Size = new System.Drawing.Size(176, 22);
            this.mnCloseAll.Text = "&Закрыть все";
            this.mnCloseAll.Click += new System.EventHandler(this.mnCloseAll_Click);
            // 
            // mnArrangeIcons
            // 
            this.mnArrangeIcons.Name = "mnArrangeIcons";
            this.mnArrangeIcons.Size = new System.Drawing.Size(176, 22);
            this.mnArrangeIcons.Text = "Вы&строить иконки";
            this.mnArrangeIcons.Click += new System.EventHandler(this.mnArrangeIcons_Click);
            // 
            // mnAbout
            // 
            this.mnAbout.Name = "mnAbout";
            this.mnAbout.Size = new System.Drawing.Size(94, 20);
            this.mnAbout.Text = "О программе";
            this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // mnExit
            // 
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(54, 20);
            this.mnExit.Text = "Выход";
            this.mnExit.Click += new System.EventHandler(this.mnExit_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(320, 6);
            // 
            // krManager
            // 
            this.krManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Office2007Blue;
            this.krManager.GlobalStrings.Today = "Сьогодні";
            // 
            // gdfgdToolStripMenuItem
            // 
            this.gdfgdToolStripMenuItem.Name = "gdfgdToolStripMenuItem";
            this.gdfgdToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.gdfgdToolStripMenuItem.Text = "gdfgd";
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLab});
            this.statusStrip.Location = new System.Drawing.Point(0, 532);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(974, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "StatusStrip";
            // 
            // statusLab
            // 
            this.statusLab.Name = "statusLab";
            this.statusLab.Size = new System.Drawing.Size(12, 17);
            this.statusLab.Text = "-";
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.LightBlue;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btConf,
            this.btRemoteReq,
            this.toolStripSeparator1,
            this.btJournal,
            this.btDataAnalysis,
            this.btRequestAnalysis,
            this.btSendedAnalysis,
            this.btMailerLog,
            this.btnLosses,
            this.btnFill,
            this.btExcel,
            this.toolStripSeparator2,
            this.btAbout,
            this.toolStripSeparator6,
            this.btExportTbl,
            this.btConfExp,
            this.btConfImp,
            this.toolStripSeparator3,
            this.btParam,
            this.btLink});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(974, 39);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 4;
            this.toolStrip.Text = "ToolStrip";
            // 
            // btConf
            // 
            this.btConf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btConf.Image = global::ARM.Properties.Resources.Service_Manager;
            this.btConf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btConf.Name = "btConf";
            this.btConf.Size = new System.Drawing.Size(36, 36);
            this.btConf.Text = "Конфигурация";
            this.btConf.ToolTipText = "Конфигурация";
            this.btConf.Click += new System.EventHandler(this.mnConf_Click);
            // 
            // btRemoteReq
            // 
            this.btRemoteReq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btRemoteReq.Image = global::ARM.Properties.Resources.remote;
            this.btRemoteReq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRemoteReq.Name = "btRemoteReq";
            this.btRemoteReq.Size = new System.Drawing.Size(36, 36);
            this.btRemoteReq.Text = "Удаленный опрос";
            this.btRemoteReq.ToolTipText = "Удаленный опрос";
            this.btRemoteReq.Click += new System.EventHandler(this.mnRemoteReq_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(24, 39);
            // 
            // btJournal
            // 
            this.btJournal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btJournal.Image = global::ARM.Properties.Resources.Calendar_Check;
            this.btJournal.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btJournal.Name = "btJournal";
            this.btJournal.Size = new System.Drawing.Size(36, 36);
            this.btJournal.Text = "Журнал событий";
            this.btJournal.ToolTipText = "Просмотр журнала событий";
            this.btJournal.Click += new System.EventHandler(this.mnLog_Click);
            // 
            // btDataAnalysis
            // 
            this.btDataAnalysis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btDataAnalysis.Image = global::ARM.Properties.Resources.data_in_columns;
            this.btDataAnalysis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDataAnalysis.Name = "btDataAnalysis";
            this.btDataAnalysis.Size = new System.Drawing.Size(36, 36);
            this.btDataAnalysis.Text = "Анализ полноты данных";
            this.btDataAnalysis.Click += new System.EventHandler(this.mnDataAnalysis_Click);
            // 
            // btRequestAnalysis
            // 
            this.btRequestAnalysis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btRequestAnalysis.Image = global::ARM.Properties.Resources.nm_signal_75;
            this.btRequestAnalysis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRequestAnalysis.Name = "btRequestAnalysis";
            this.btRequestAnalysis.Size = new System.Drawing.Size(36, 36);
            this.btRequestAnalysis.Text = "Анализ опроса";
            this.btRequestAnalysis.ToolTipText = "Анализ качества опроса";
            this.btRequestAnalysis.Click += new System.EventHandler(this.mnRequestAnalysis_Click);
            // 
            // btSendedAnalysis
            // 
            this.btSendedAnalysis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSendedAnalysis.Image = global::ARM.Properties.Resources.SendedAnalisys;
            this.btSendedAnalysis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSendedAnalysis.Name = "btSendedAnalysis";
            this.btSendedAnalysis.Size = new System.Drawing.Size(36, 36);
            this.btSendedAnalysis.Text = "Анализ отправки/приема макетов";
            this.btSendedAnalysis.Click += new System.EventHandler(this.mnSendedAnalysis_Click);
            // 
            // btMailerLog
            // 
            this.btMailerLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btMailerLog.Image = global::ARM.Properties.Resources.MailerLog;
            this.btMailerLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btMailerLog.Name = "btMailerLog";
            this.btMailerLog.Size = new System.Drawing.Size(36, 36);
            this.btMailerLog.Text = "Журнал приема/отправки макетов";
            this.btMailerLog.Click += new System.EventHandler(this.mnMailerLog_Click);
            // 
            // btnLosses
            // 
            this.btnLosses.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLosses.Image = global::ARM.Properties.Resources.LOSS;
            this.btnLosses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLosses.Name = "btnLosses";
            this.btnLosses.Size = new System.Drawing.Size(36, 36);
            this.btnLosses.Text = "Потери";
            this.btnLosses.Visible = false;
            this.btnLosses.Click += new System.EventHandler(this.mnLosses_Click);
            // 
            // btnFill
            // 
            this.btnFill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFill.Image = global::ARM.Properties.Resources.Fill;
            this.btnFill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFill.Name = "btnFill";
            this.btnFill.Size = new System.Drawing.Size(36, 36);
            this.btnFill.Text = "Схемы заполнения";
            this.btnFill.Visible = false;
            this.btnFill.Click += new System.EventHandler(this.mnFill_Click);
            // 
            // btExcel
            // 
            this.btExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btExcel.Image = ((System.Drawing.Image)(resources.GetObject("btExcel.Image")));
            this.btExcel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btExcel.Name = "btExcel";
            this.btExcel.Size = new System.Drawing.Size(36, 36);
            this.btExcel.Text = "Экспорт";
            this.btExcel.Visible = false;
            this.btExcel.Click += new System.EventHandler(this.mnToExcel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(24, 39);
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
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.AutoSize = false;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(24, 39);
            this.toolStripSeparator6.Visible = false;
            // 
            // btExportTbl
            // 
            this.btExportTbl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btExportTbl.Image = global::ARM.Properties.Resources.database_table32x32_24_bit;
            this.btExportTbl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btExportTbl.Name = "btExportTbl";
            this.btExportTbl.Size = new System.Drawing.Size(36, 36);
            this.btExportTbl.Text = "Экспорт таблиц";
            this.btExportTbl.Visible = false;
            this.btExportTbl.Click += new System.EventHandler(this.mnTblExp_Click);
            // 
            // btConfExp
            // 
            this.btConfExp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btConfExp.Image = global::ARM.Properties.Resources.export_excel;
            this.btConfExp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btConfExp.Name = "btConfExp";
            this.btConfExp.Size = new System.Drawing.Size(36, 36);
            this.btConfExp.Text = "Экспорт конфигурации";
            this.btConfExp.Visible = false;
            this.btConfExp.Click += new System.EventHandler(this.mnConfExp_Click);
            // 
            // btConfImp
            // 
            this.btConfImp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btConfImp.Image = global::ARM.Properties.Resources.import_excel;
            this.btConfImp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btConfImp.Name = "btConfImp";
            this.btConfImp.Size = new System.Drawing.Size(36, 36);
            this.btConfImp.Text = "Импорт конфигурации";
            this.btConfImp.Visible = false;
            this.btConfImp.Click += new System.EventHandler(this.mnConfImp_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            this.toolStripSeparator3.Visible = false;
            // 
            // btParam
            // 
            this.btParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btParam.Image = global::ARM.Properties.Resources.Document_2_Configuration;
            this.btParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btParam.Name = "btParam";
            this.btParam.Size = new System.Drawing.Size(36, 36);
            this.btParam.Text = "Параметры";
            this.btParam.ToolTipText = "Настройка параметров системы";
            this.btParam.Visible = false;
            this.btParam.Click += new System.EventHandler(this.mnSetup_Click);
            // 
            // btLink
            // 
            this.btLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLink.Image = global::ARM.Properties.Resources.Connection_Configuration;
            this.btLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLink.Name = "btLink";
            this.btLink.Size = new System.Drawing.Size(36, 36);
            this.btLink.Text = "Связи счетчиков";
            this.btLink.ToolTipText = "Настройка связей счетчиков";
            this.btLink.Visible = false;
            this.btLink.Click += new System.EventHandler(this.mnSchetLink_Click);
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
            this.tcForms.Location = new System.Drawing.Point(0, 507);
            this.tcForms.Name = "tcForms";
            this.tcForms.Size = new System.Drawing.Size(974, 25);
            this.tcForms.TabIndex = 12;
            this.tcForms.Visible = false;
            this.tcForms.SelectedPageChanged += new System.EventHandler(this.tcForms_SelectedPageChanged);
            // 
            // ConfMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 554);
            this.Controls.Add(this.tcForms);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mnMain);
            this.Icon = global::ARM.Properties.Resources.ConfIcon;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnMain;
            this.Name = "ConfMain";
            this.Text = "Конфигуратор";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfMain_FormClosed);
            this.Load += new System.EventHandler(this.ConfMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfMain_KeyDown);
            this.mnMain.ResumeLayout(false);
            this.mnMain.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcForms)).EndInit();
            this.tcForms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip mnMain;
        private System.Windows.Forms.ToolStripMenuItem mnGeneral;
        private System.Windows.Forms.ToolStripMenuItem mnSP;
        private System.Windows.Forms.ToolStripMenuItem mnSPShina;
        private System.Windows.Forms.ToolStripMenuItem mnExit;
        private System.Windows.Forms.ToolStripMenuItem mnSPGraph;
        private System.Windows.Forms.ToolStripMenuItem mnSPFider;
        private System.Windows.Forms.ToolStripMenuItem mnSPSchet;
        private System.Windows.Forms.ToolStripMenuItem mnSPPort;
        private System.Windows.Forms.ToolStripMenuItem mnConf;
        private ComponentFactory.Krypton.Toolkit.KryptonManager krManager;
        private System.Windows.Forms.ToolStripMenuItem gdfgdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnSetup;
        private System.Windows.Forms.ToolStripMenuItem mnAbout;
        private System.Windows.Forms.ToolStripMenuItem mnLog;
        private System.Windows.Forms.ToolStripMenuItem mnTblExp;
        private System.Windows.Forms.ToolStripMenuItem mnSchetLink;
        private System.Windows.Forms.ToolStripMenuItem mnConfExp;
        private System.Windows.Forms.ToolStripMenuItem mnConfImp;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLab;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btLink;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btParam;
        private System.Windows.Forms.ToolStripButton btJournal;
        private System.Windows.Forms.ToolStripButton btExportTbl;
        private System.Windows.Forms.ToolStripButton btConfExp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btAbout;
        private System.Windows.Forms.ToolStripButton btConfImp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnWindows;
        private System.Windows.Forms.ToolStripMenuItem mnCascade;
        private System.Windows.Forms.ToolStripMenuItem mnTileVertical;
        private System.Windows.Forms.ToolStripMenuItem mnTileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnCloseAll;
        private System.Windows.Forms.ToolStripMenuItem mnArrangeIcons;
        private System.Windows.Forms.ToolStripMenuItem mnDataAnalysis;
        private System.Windows.Forms.ToolStripButton btDataAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnPortScheduleAnalyse;
        private System.Windows.Forms.ToolStripButton btConf;
        private System.Windows.Forms.ToolStripMenuItem mnRemoteReq;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnConfTree;
        private System.Windows.Forms.ToolStripMenuItem mnTypeConfNode;
        private System.Windows.Forms.ToolStripMenuItem mnConfNodeParam;
        private System.Windows.Forms.ToolStripMenuItem mnRequestAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnSendedAnalysis;
        private System.Windows.Forms.ToolStripButton btRemoteReq;
        private System.Windows.Forms.ToolStripButton btRequestAnalysis;
        private System.Windows.Forms.ToolStripButton btSendedAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnParamAddr;
        private System.Windows.Forms.ToolStripMenuItem mnMetrologyAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnLimits;
        private System.Windows.Forms.ToolStripButton btMailerLog;
        private System.Windows.Forms.ToolStripMenuItem mnPNTKoef;
        private System.Windows.Forms.ToolStripButton btnLosses;
        private System.Windows.Forms.ToolStripMenuItem mnTimeAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnLossType;
        private System.Windows.Forms.ToolStripMenuItem mnLosses;
        private System.Windows.Forms.ToolStripMenuItem mnMaketType;
        private System.Windows.Forms.ToolStripMenuItem mnMailerLog;
        private System.Windows.Forms.ToolStripMenuItem mnVocDate;
        private System.Windows.Forms.ToolStripMenuItem mnFill;
        private System.Windows.Forms.ToolStripButton btnFill;
        private System.Windows.Forms.ToolStripMenuItem mnReplaceHistory;
        private System.Windows.Forms.ToolStripMenuItem mnJournals;
        private System.Windows.Forms.ToolStripMenuItem mnConfig;
        private System.Windows.Forms.ToolStripMenuItem mnFirma;
        private System.Windows.Forms.ToolStripMenuItem mnUsers;
        private System.Windows.Forms.ToolStripMenuItem mnSchemes;
        private System.Windows.Forms.ToolStripMenuItem mnZoneSut;
        private System.Windows.Forms.ToolStripMenuItem mnVocSectors;
        private System.Windows.Forms.ToolStripMenuItem mnFirmaEmail;
        private System.Windows.Forms.ToolStripMenuItem mnChannels;
        private System.Windows.Forms.ToolStripMenuItem mnTheEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnLang;
        private System.Windows.Forms.ToolStripMenuItem mnAppLang;
        private System.Windows.Forms.ToolStripMenuItem mnDBLang;
        private System.Windows.Forms.ToolStripMenuItem mnUnits;
        private System.Windows.Forms.ToolStripMenuItem mnNodeParam;
        private System.Windows.Forms.ToolStripMenuItem mnAllModulesLang;
        private System.Windows.Forms.ToolStripMenuItem mnBypassFides;
        private System.Windows.Forms.ToolStripMenuItem mnConsumptionAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnSpSp;
        private System.Windows.Forms.ToolStripMenuItem mnScript;
        private System.Windows.Forms.ToolStripMenuItem mnReportTabs;
        private System.Windows.Forms.ToolStripMenuItem mnFormulaTemplate;
        private System.Windows.Forms.ToolStripMenuItem mnLossFormulaTemplat;
        private System.Windows.Forms.ToolStripMenuItem mnConsumptionWork;
        private System.Windows.Forms.ToolStripButton btExcel;
        private System.Windows.Forms.ToolStripMenuItem mnToExcel;
        private System.Windows.Forms.ToolStripMenuItem mnESign;
        private System.Windows.Forms.ToolStripMenuItem mnBMList;
        public System.Windows.Forms.Timer DropButtonsTimer;
        private System.Windows.Forms.ToolStripMenuItem mnCalendar;
        private System.Windows.Forms.ToolStripMenuItem mnUserDll;
        private System.Windows.Forms.ToolStripMenuItem mnApplyPatch;
        private System.Windows.Forms.ToolStripMenuItem mnRoleMarket;
        public ComponentFactory.Krypton.Navigator.KryptonNavigator tcForms;
        private System.Windows.Forms.ToolStripMenuItem mnUserDllMain;
        private System.Windows.Forms.ToolStripMenuItem mnTransPower;
        private System.Windows.Forms.ToolStripMenuItem mnTransMeter;
        private System.Windows.Forms.ToolStripMenuItem mnlocalParams;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnUSPD;
        private System.Windows.Forms.ToolStripMenuItem mnReqAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnVocModbusMeters;
        private System.Windows.Forms.ToolStripMenuItem mnTariff;
    }
}

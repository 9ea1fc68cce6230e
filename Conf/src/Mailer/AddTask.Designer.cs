using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Mailer
{
    partial class AddTask
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTask));
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panForm = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.TC = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tsMain = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.imgDirection = new System.Windows.Forms.PictureBox();
            this.txtSortNum = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblSortNum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbMaketClass = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblMaketClass = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtObjectID = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblObjectID = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btMakeMask = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtFileMask = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblFileMask = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chbIsActive = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.txtTaskName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cbbMaketTypes = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbbTransportType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblMaketType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblTaskName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblTransportType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblDirection = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tsMaket = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panMaket = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbH25AtNaturalPosition = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbEnergyUnit = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.rbtMWt = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbtKWt = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.grbFinal = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.chbFinalColon = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbFinalCR = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbForecast = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblTextEncoding = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtNullValue = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblNullValue = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbLossesUseType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chbWithout49_50HalfHour = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbFullDataSending = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.txtDateMask = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtZeroValue = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtDecimalSeparator = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblZeroValue = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblDateMask = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblDecimalSeparator = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chbKoef = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbbTextEncoding = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chbAutoCompensation = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbRevertDr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.tsRound = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panNumbers = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbNumberMask = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.txtNumberMask = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblNumberMask = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.grbRounding = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.lblRoundPlace = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nudRoundPlace = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lblRoundType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbRoundType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.tsDirections = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panDir = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbSourceType = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbListS = new ARM.DataSourcesListControl();
            this.cbbSourceType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.grbQMask = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.nudRFour = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.nudRThree = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.nudRTwo = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.nudROne = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbRFour = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbRThree = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbRTwo = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbROne = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbDrMask = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.nudDirRMinus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.nudDirRPlus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.nudDirAMinus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.nudDirAPlus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbDirRMinus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbDirRPlus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbDirAMinus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbDirAPlus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbNonUseRawIDasGroupID = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.tsEmail = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panEmail = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbEmails = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.btnReplaceAdress = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCopyAddresses = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnPasteAddresses = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnRemoveEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lstEmailReceivers = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.btnAddEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtEmailReceiver = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btnTextInbody = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.textEmailInbody = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblEmailInbodyText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnSubjectMask = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnTestEmail = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtEmailSubject = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.label6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.tsESign = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panEcp = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbESign = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.chbKeepOriginalFile = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lUsedSign = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btSelESign = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edESign = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cbUseESign = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.tsAdditional = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panAdditional = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.flowLayoutPan = new System.Windows.Forms.FlowLayoutPanel();
            this.chbDisablePokazRecalc = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbMaketMaking = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.chbUseTemplateParser = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbConvertToPDF = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbNodes = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbbSendingNodeDenom = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbbSelectNodeDenom = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblSendingNodeDenom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblSelectNodeDenom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblEmailParamDenom = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtEmailParamDenom = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.chbCreateAddFileFidersFromRP = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbAddFileParams = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.lblAddFileESign = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnAddFileSelectESign = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtAddFileESign = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.chbAddFileUseESign = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbPrevios = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.numDays = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chbFormMaketsPrevios = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.tsComplicatedMaket = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.panComplicated = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbComplicatedMakets = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.panSlaveList = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grdSlaveList = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.cMark = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNumInList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTaskName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCompMaketDel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCompMaketAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.chbComplicatedMaketLeader = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.tsChannelsWork = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnUzel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lbUzel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.pnSvo = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbVal = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.SelectedValue = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lbValue = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.grbSpravka = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cmbUzelSpravka = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.grbUzelName = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cmbUzelTypes = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.grbTypeFill = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cmbChooseRule = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chkbListMaket = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.toolTipNumberMask = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panForm)).BeginInit();
            this.panForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TC)).BeginInit();
            this.TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsMain)).BeginInit();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbMaketClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbMaketTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbTransportType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsMaket)).BeginInit();
            this.tsMaket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMaket)).BeginInit();
            this.panMaket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbEnergyUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbEnergyUnit.Panel)).BeginInit();
            this.grbEnergyUnit.Panel.SuspendLayout();
            this.grbEnergyUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbFinal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbFinal.Panel)).BeginInit();
            this.grbFinal.Panel.SuspendLayout();
            this.grbFinal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbLossesUseType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbTextEncoding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsRound)).BeginInit();
            this.tsRound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panNumbers)).BeginInit();
            this.panNumbers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbNumberMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbNumberMask.Panel)).BeginInit();
            this.grbNumberMask.Panel.SuspendLayout();
            this.grbNumberMask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbRounding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbRounding.Panel)).BeginInit();
            this.grbRounding.Panel.SuspendLayout();
            this.grbRounding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbRoundType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsDirections)).BeginInit();
            this.tsDirections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDir)).BeginInit();
            this.panDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceType.Panel)).BeginInit();
            this.grbSourceType.Panel.SuspendLayout();
            this.grbSourceType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbQMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbQMask.Panel)).BeginInit();
            this.grbQMask.Panel.SuspendLayout();
            this.grbQMask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDrMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbDrMask.Panel)).BeginInit();
            this.grbDrMask.Panel.SuspendLayout();
            this.grbDrMask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsEmail)).BeginInit();
            this.tsEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEmail)).BeginInit();
            this.panEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbEmails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbEmails.Panel)).BeginInit();
            this.grbEmails.Panel.SuspendLayout();
            this.grbEmails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsESign)).BeginInit();
            this.tsESign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panEcp)).BeginInit();
            this.panEcp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbESign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbESign.Panel)).BeginInit();
            this.grbESign.Panel.SuspendLayout();
            this.grbESign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsAdditional)).BeginInit();
            this.tsAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panAdditional)).BeginInit();
            this.panAdditional.SuspendLayout();
            this.flowLayoutPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbMaketMaking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbMaketMaking.Panel)).BeginInit();
            this.grbMaketMaking.Panel.SuspendLayout();
            this.grbMaketMaking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbNodes.Panel)).BeginInit();
            this.grbNodes.Panel.SuspendLayout();
            this.grbNodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSendingNodeDenom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSelectNodeDenom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbAddFileParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbAddFileParams.Panel)).BeginInit();
            this.grbAddFileParams.Panel.SuspendLayout();
            this.grbAddFileParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrevios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrevios.Panel)).BeginInit();
            this.grbPrevios.Panel.SuspendLayout();
            this.grbPrevios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsComplicatedMaket)).BeginInit();
            this.tsComplicatedMaket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panComplicated)).BeginInit();
            this.panComplicated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbComplicatedMakets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbComplicatedMakets.Panel)).BeginInit();
            this.grbComplicatedMakets.Panel.SuspendLayout();
            this.grbComplicatedMakets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSlaveList)).BeginInit();
            this.panSlaveList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSlaveList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsChannelsWork)).BeginInit();
            this.tsChannelsWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUzel)).BeginInit();
            this.pnUzel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnSvo)).BeginInit();
            this.pnSvo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpravka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpravka.Panel)).BeginInit();
            this.grbSpravka.Panel.SuspendLayout();
            this.grbSpravka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUzelSpravka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUzelName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUzelName.Panel)).BeginInit();
            this.grbUzelName.Panel.SuspendLayout();
            this.grbUzelName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUzelTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTypeFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTypeFill.Panel)).BeginInit();
            this.grbTypeFill.Panel.SuspendLayout();
            this.grbTypeFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbChooseRule)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(282, 68);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(26, 22);
            this.kryptonButton1.TabIndex = 73;
            this.kryptonButton1.Values.Text = "...";
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Location = new System.Drawing.Point(9, 21);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(30, 19);
            this.kryptonLabel8.TabIndex = 72;
            this.kryptonLabel8.Values.Text = "Код";
            // 
            // kryptonLabel7
            // 
            this.kryptonLabel7.Location = new System.Drawing.Point(8, 46);
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.Size = new System.Drawing.Size(60, 19);
            this.kryptonLabel7.TabIndex = 71;
            this.kryptonLabel7.Values.Text = "Название";
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Location = new System.Drawing.Point(8, 71);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(71, 19);
            this.kryptonLabel6.TabIndex = 70;
            this.kryptonLabel6.Values.Text = "Тип учета";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Location = new System.Drawing.Point(8, 94);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(73, 19);
            this.kryptonLabel5.TabIndex = 69;
            this.kryptonLabel5.Values.Text = "КТ тока выс.";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new System.Drawing.Point(9, 120);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(72, 19);
            this.kryptonLabel4.TabIndex = 68;
            this.kryptonLabel4.Values.Text = "КТ тока низ.";
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new System.Drawing.Point(9, 146);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(115, 19);
            this.kryptonLabel3.TabIndex = 67;
            this.kryptonLabel3.Values.Text = "КТ напряжения выс.";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(9, 172);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(114, 19);
            this.kryptonLabel2.TabIndex = 66;
            this.kryptonLabel2.Values.Text = "КТ напряжения низ.";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(9, 198);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(90, 19);
            this.kryptonLabel1.TabIndex = 65;
            this.kryptonLabel1.Values.Text = "Дата установки";
            // 
            // panForm
            // 
            this.panForm.Controls.Add(this.TC);
            this.panForm.Controls.Add(this.btnCancel);
            this.panForm.Controls.Add(this.btnOK);
            this.panForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panForm.Location = new System.Drawing.Point(0, 0);
            this.panForm.Margin = new System.Windows.Forms.Padding(0);
            this.panForm.Name = "panForm";
            this.panForm.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panForm.Size = new System.Drawing.Size(505, 357);
            this.panForm.TabIndex = 1;
            // 
            // TC
            // 
            this.TC.AllowPageReorder = false;
            // 
            // 
            // 
            this.TC.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Dock = System.Windows.Forms.DockStyle.Top;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Margin = new System.Windows.Forms.Padding(0);
            this.TC.Name = "TC";
            this.TC.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tsMain,
            this.tsMaket,
            this.tsRound,
            this.tsDirections,
            this.tsEmail,
            this.tsESign,
            this.tsAdditional,
            this.tsComplicatedMaket,
            this.tsChannelsWork});
            this.TC.SelectedIndex = 0;
            this.TC.Size = new System.Drawing.Size(505, 319);
            this.TC.TabIndex = 25;
            // 
            // tsMain
            // 
            this.tsMain.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsMain.Controls.Add(this.panMain);
            this.tsMain.Flags = 65534;
            this.tsMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tsMain.LastVisibleSet = true;
            this.tsMain.Margin = new System.Windows.Forms.Padding(0);
            this.tsMain.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(503, 292);
            this.tsMain.Text = "Главные";
            this.tsMain.ToolTipTitle = "Page ToolTip";
            this.tsMain.UniqueName = "B6E912D64DAB4E1469B5736851286345";
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.imgDirection);
            this.panMain.Controls.Add(this.txtSortNum);
            this.panMain.Controls.Add(this.lblSortNum);
            this.panMain.Controls.Add(this.cbbMaketClass);
            this.panMain.Controls.Add(this.lblMaketClass);
            this.panMain.Controls.Add(this.txtObjectID);
            this.panMain.Controls.Add(this.lblObjectID);
            this.panMain.Controls.Add(this.btMakeMask);
            this.panMain.Controls.Add(this.txtFileMask);
            this.panMain.Controls.Add(this.lblFileMask);
            this.panMain.Controls.Add(this.chbIsActive);
            this.panMain.Controls.Add(this.txtTaskName);
            this.panMain.Controls.Add(this.cbbMaketTypes);
            this.panMain.Controls.Add(this.cbbTransportType);
            this.panMain.Controls.Add(this.lblMaketType);
            this.panMain.Controls.Add(this.lblTaskName);
            this.panMain.Controls.Add(this.lblTransportType);
            this.panMain.Controls.Add(this.lblDirection);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Margin = new System.Windows.Forms.Padding(0);
            this.panMain.Name = "panMain";
            this.panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panMain.Size = new System.Drawing.Size(503, 292);
            this.panMain.TabIndex = 24;
            // 
            // imgDirection
            // 
            this.imgDirection.BackColor = System.Drawing.Color.Transparent;
            this.imgDirection.Location = new System.Drawing.Point(425, 99);
            this.imgDirection.Margin = new System.Windows.Forms.Padding(0);
            this.imgDirection.Name = "imgDirection";
            this.imgDirection.Size = new System.Drawing.Size(30, 30);
            this.imgDirection.TabIndex = 64;
            this.imgDirection.TabStop = false;
            // 
            // txtSortNum
            // 
            this.txtSortNum.Location = new System.Drawing.Point(140, 199);
            this.txtSortNum.MaxLength = 50;
            this.txtSortNum.Name = "txtSortNum";
            this.txtSortNum.Size = new System.Drawing.Size(85, 23);
            this.txtSortNum.TabIndex = 63;
            // 
            // lblSortNum
            // 
            this.lblSortNum.Location = new System.Drawing.Point(36, 199);
            this.lblSortNum.Name = "lblSortNum";
            this.lblSortNum.Size = new System.Drawing.Size(47, 20);
            this.lblSortNum.TabIndex = 62;
            this.lblSortNum.Values.Text = "№ п/п";
            // 
            // cbbMaketClass
            // 
            this.cbbMaketClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbMaketClass.DropDownWidth = 67;
            this.cbbMaketClass.FormattingEnabled = true;
            this.cbbMaketClass.Location = new System.Drawing.Point(140, 42);
            this.cbbMaketClass.Name = "cbbMaketClass";
            this.cbbMaketClass.Size = new System.Drawing.Size(180, 21);
            this.cbbMaketClass.TabIndex = 61;
            this.cbbMaketClass.SelectionChangeCommitted += new System.EventHandler(this.cbbMaketClass_SelectionChangeCommitted);
            // 
            // lblMaketClass
            // 
            this.lblMaketClass.Location = new System.Drawing.Point(36, 42);
            this.lblMaketClass.Name = "lblMaketClass";
            this.lblMaketClass.Size = new System.Drawing.Size(74, 20);
            this.lblMaketClass.TabIndex = 60;
            this.lblMaketClass.Values.Text = "Класс типа:";
            // 
            // txtObjectID
            // 
            this.txtObjectID.Location = new System.Drawing.Point(140, 167);
            this.txtObjectID.MaxLength = 250;
            this.txtObjectID.Name = "txtObjectID";
            this.txtObjectID.Size = new System.Drawing.Size(315, 23);
            this.txtObjectID.TabIndex = 52;
            this.txtObjectID.TextChanged += new System.EventHandler(this.txtFileMaskTaskName_TextChanged);
            this.txtObjectID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtObjectID_KeyUp);
            // 
            // lblObjectID
            // 
            this.lblObjectID.Location = new System.Drawing.Point(36, 167);
            this.lblObjectID.Name = "lblObjectID";
            this.lblObjectID.Size = new System.Drawing.Size(82, 20);
            this.lblObjectID.TabIndex = 57;
            this.lblObjectID.Values.Text = "Код обьекта:";
            // 
            // btMakeMask
            // 
            this.btMakeMask.Location = new System.Drawing.Point(429, 133);
            this.btMakeMask.Name = "btMakeMask";
            this.btMakeMask.Size = new System.Drawing.Size(26, 25);
            this.btMakeMask.TabIndex = 51;
            this.btMakeMask.Values.Text = "...";
            this.btMakeMask.Click += new System.EventHandler(this.btMakeMask_Click);
            // 
            // txtFileMask
            // 
            this.txtFileMask.Location = new System.Drawing.Point(140, 135);
            this.txtFileMask.MaxLength = 100;
            this.txtFileMask.Name = "txtFileMask";
            this.txtFileMask.Size = new System.Drawing.Size(290, 23);
            this.txtFileMask.TabIndex = 50;
            this.txtFileMask.TextChanged += new System.EventHandler(this.txtFileMaskTaskName_TextChanged);
            // 
            // lblFileMask
            // 
            this.lblFileMask.Location = new System.Drawing.Point(36, 135);
            this.lblFileMask.Name = "lblFileMask";
            this.lblFileMask.Size = new System.Drawing.Size(87, 20);
            this.lblFileMask.TabIndex = 53;
            this.lblFileMask.Values.Text = "Маска файла:";
            // 
            // chbIsActive
            // 
            this.chbIsActive.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chbIsActive.Location = new System.Drawing.Point(344, 72);
            this.chbIsActive.Name = "chbIsActive";
            this.chbIsActive.Size = new System.Drawing.Size(111, 20);
            this.chbIsActive.TabIndex = 53;
            this.chbIsActive.Values.Text = "Задача активна";
            // 
            // txtTaskName
            // 
            this.txtTaskName.Location = new System.Drawing.Point(140, 11);
            this.txtTaskName.MaxLength = 200;
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(315, 23);
            this.txtTaskName.TabIndex = 47;
            this.txtTaskName.TextChanged += new System.EventHandler(this.txtFileMaskTaskName_TextChanged);
            // 
            // cbbMaketTypes
            // 
            this.cbbMaketTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbMaketTypes.DropDownWidth = 67;
            this.cbbMaketTypes.FormattingEnabled = true;
            this.cbbMaketTypes.Location = new System.Drawing.Point(140, 72);
            this.cbbMaketTypes.Name = "cbbMaketTypes";
            this.cbbMaketTypes.Size = new System.Drawing.Size(180, 21);
            this.cbbMaketTypes.TabIndex = 48;
            this.cbbMaketTypes.SelectedIndexChanged += new System.EventHandler(this.cbbMaketTypes_SelectedIndexChanged);
            this.cbbMaketTypes.SelectionChangeCommitted += new System.EventHandler(this.cbbMaketTypes_SelectionChangeCommitted);
            // 
            // cbbTransportType
            // 
            this.cbbTransportType.DisplayMember = "0";
            this.cbbTransportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTransportType.DropDownWidth = 128;
            this.cbbTransportType.FormattingEnabled = true;
            this.cbbTransportType.Location = new System.Drawing.Point(140, 103);
            this.cbbTransportType.Name = "cbbTransportType";
            this.cbbTransportType.Size = new System.Drawing.Size(180, 21);
            this.cbbTransportType.TabIndex = 49;
            this.cbbTransportType.ValueMember = "0";
            this.cbbTransportType.SelectionChangeCommitted += new System.EventHandler(this.cbbTransportType_SelectionChangeCommitted);
            // 
            // lblMaketType
            // 
            this.lblMaketType.Location = new System.Drawing.Point(36, 72);
            this.lblMaketType.Name = "lblMaketType";
            this.lblMaketType.Size = new System.Drawing.Size(76, 20);
            this.lblMaketType.TabIndex = 50;
            this.lblMaketType.Values.Text = "Тип макета:";
            // 
            // lblTaskName
            // 
            this.lblTaskName.Location = new System.Drawing.Point(36, 11);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(67, 20);
            this.lblTaskName.TabIndex = 46;
            this.lblTaskName.Values.Text = "Название:";
            // 
            // lblTransportType
            // 
            this.lblTransportType.Location = new System.Drawing.Point(36, 104);
            this.lblTransportType.Name = "lblTransportType";
            this.lblTransportType.Size = new System.Drawing.Size(73, 20);
            this.lblTransportType.TabIndex = 48;
            this.lblTransportType.Values.Text = "Транспорт:";
            // 
            // lblDirection
            // 
            this.lblDirection.Location = new System.Drawing.Point(346, 104);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(65, 20);
            this.lblDirection.TabIndex = 59;
            this.lblDirection.Values.Text = "Отправка";
            // 
            // tsMaket
            // 
            this.tsMaket.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsMaket.Controls.Add(this.panMaket);
            this.tsMaket.Flags = 65534;
            this.tsMaket.LastVisibleSet = true;
            this.tsMaket.Margin = new System.Windows.Forms.Padding(0);
            this.tsMaket.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsMaket.Name = "tsMaket";
            this.tsMaket.Size = new System.Drawing.Size(503, 274);
            this.tsMaket.Text = "Макет";
            this.tsMaket.ToolTipTitle = "Page ToolTip";
            this.tsMaket.UniqueName = "763172D7303D4301A3B9090B615B4CEE";
            // 
            // panMaket
            // 
            this.panMaket.Controls.Add(this.chbH25AtNaturalPosition);
            this.panMaket.Controls.Add(this.grbEnergyUnit);
            this.panMaket.Controls.Add(this.grbFinal);
            this.panMaket.Controls.Add(this.chbForecast);
            this.panMaket.Controls.Add(this.lblTextEncoding);
            this.panMaket.Controls.Add(this.txtNullValue);
            this.panMaket.Controls.Add(this.lblNullValue);
            this.panMaket.Controls.Add(this.cbbLossesUseType);
            this.panMaket.Controls.Add(this.chbWithout49_50HalfHour);
            this.panMaket.Controls.Add(this.chbFullDataSending);
            this.panMaket.Controls.Add(this.txtDateMask);
            this.panMaket.Controls.Add(this.txtZeroValue);
            this.panMaket.Controls.Add(this.txtDecimalSeparator);
            this.panMaket.Controls.Add(this.lblZeroValue);
            this.panMaket.Controls.Add(this.lblDateMask);
            this.panMaket.Controls.Add(this.lblDecimalSeparator);
            this.panMaket.Controls.Add(this.chbKoef);
            this.panMaket.Controls.Add(this.cbbTextEncoding);
            this.panMaket.Controls.Add(this.chbAutoCompensation);
            this.panMaket.Controls.Add(this.chbRevertDr);
            this.panMaket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMaket.Location = new System.Drawing.Point(0, 0);
            this.panMaket.Margin = new System.Windows.Forms.Padding(0);
            this.panMaket.Name = "panMaket";
            this.panMaket.Size = new System.Drawing.Size(503, 274);
            this.panMaket.TabIndex = 25;
            // 
            // chbH25AtNaturalPosition
            // 
            this.chbH25AtNaturalPosition.Location = new System.Drawing.Point(23, 241);
            this.chbH25AtNaturalPosition.Name = "chbH25AtNaturalPosition";
            this.chbH25AtNaturalPosition.Size = new System.Drawing.Size(275, 20);
            this.chbH25AtNaturalPosition.TabIndex = 70;
            this.chbH25AtNaturalPosition.Values.Text = "25 год. в кінці даних <GR1_25> та <GR1_50>";
            // 
            // grbEnergyUnit
            // 
            this.grbEnergyUnit.Location = new System.Drawing.Point(277, 63);
            this.grbEnergyUnit.Margin = new System.Windows.Forms.Padding(0);
            this.grbEnergyUnit.Name = "grbEnergyUnit";
            // 
            // grbEnergyUnit.Panel
            // 
            this.grbEnergyUnit.Panel.Controls.Add(this.rbtMWt);
            this.grbEnergyUnit.Panel.Controls.Add(this.rbtKWt);
            this.grbEnergyUnit.Size = new System.Drawing.Size(190, 40);
            this.grbEnergyUnit.TabIndex = 69;
            this.grbEnergyUnit.Values.Heading = "Единицы измерения";
            // 
            // rbtMWt
            // 
            this.rbtMWt.Location = new System.Drawing.Point(94, -2);
            this.rbtMWt.Name = "rbtMWt";
            this.rbtMWt.Size = new System.Drawing.Size(46, 20);
            this.rbtMWt.TabIndex = 3;
            this.rbtMWt.Values.Text = "МВт";
            // 
            // rbtKWt
            // 
            this.rbtKWt.Location = new System.Drawing.Point(27, -2);
            this.rbtKWt.Name = "rbtKWt";
            this.rbtKWt.Size = new System.Drawing.Size(41, 20);
            this.rbtKWt.TabIndex = 2;
            this.rbtKWt.Values.Text = "кВт";
            // 
            // grbFinal
            // 
            this.grbFinal.Location = new System.Drawing.Point(277, 2);
            this.grbFinal.Margin = new System.Windows.Forms.Padding(0);
            this.grbFinal.Name = "grbFinal";
            // 
            // grbFinal.Panel
            // 
            this.grbFinal.Panel.Controls.Add(this.chbFinalColon);
            this.grbFinal.Panel.Controls.Add(this.chbFinalCR);
            this.grbFinal.Size = new System.Drawing.Size(190, 61);
            this.grbFinal.TabIndex = 68;
            this.grbFinal.Values.Heading = "В конце строки";
            // 
            // chbFinalColon
            // 
            this.chbFinalColon.Location = new System.Drawing.Point(13, -4);
            this.chbFinalColon.Name = "chbFinalColon";
            this.chbFinalColon.Size = new System.Drawing.Size(85, 20);
            this.chbFinalColon.TabIndex = 11;
            this.chbFinalColon.Values.Text = "Двоеточие";
            // 
            // chbFinalCR
            // 
            this.chbFinalCR.Location = new System.Drawing.Point(13, 17);
            this.chbFinalCR.Name = "chbFinalCR";
            this.chbFinalCR.Size = new System.Drawing.Size(115, 20);
            this.chbFinalCR.TabIndex = 10;
            this.chbFinalCR.Values.Text = "Перевод строки";
            // 
            // chbForecast
            // 
            this.chbForecast.Location = new System.Drawing.Point(23, 54);
            this.chbForecast.Name = "chbForecast";
            this.chbForecast.Size = new System.Drawing.Size(71, 20);
            this.chbForecast.TabIndex = 67;
            this.chbForecast.Values.Text = "Прогноз";
            // 
            // lblTextEncoding
            // 
            this.lblTextEncoding.Location = new System.Drawing.Point(277, 217);
            this.lblTextEncoding.Margin = new System.Windows.Forms.Padding(0);
            this.lblTextEncoding.Name = "lblTextEncoding";
            this.lblTextEncoding.Size = new System.Drawing.Size(69, 20);
            this.lblTextEncoding.TabIndex = 66;
            this.lblTextEncoding.Values.Text = "CodePage:";
            this.lblTextEncoding.Visible = false;
            // 
            // txtNullValue
            // 
            this.txtNullValue.Location = new System.Drawing.Point(277, 190);
            this.txtNullValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtNullValue.Name = "txtNullValue";
            this.txtNullValue.Size = new System.Drawing.Size(190, 23);
            this.txtNullValue.TabIndex = 34;
            // 
            // lblNullValue
            // 
            this.lblNullValue.Location = new System.Drawing.Point(23, 190);
            this.lblNullValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblNullValue.Name = "lblNullValue";
            this.lblNullValue.Size = new System.Drawing.Size(203, 20);
            this.lblNullValue.TabIndex = 35;
            this.lblNullValue.Values.Text = "Представление пустого значения:";
            // 
            // cbbLossesUseType
            // 
            this.cbbLossesUseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbLossesUseType.DropDownWidth = 121;
            this.cbbLossesUseType.Items.AddRange(new object[] {
            "Без учёта потерь",
            "С учётом потерь",
            "Только потери"});
            this.cbbLossesUseType.Location = new System.Drawing.Point(23, 81);
            this.cbbLossesUseType.Name = "cbbLossesUseType";
            this.cbbLossesUseType.Size = new System.Drawing.Size(207, 21);
            this.cbbLossesUseType.TabIndex = 32;
            // 
            // chbWithout49_50HalfHour
            // 
            this.chbWithout49_50HalfHour.Location = new System.Drawing.Point(23, 215);
            this.chbWithout49_50HalfHour.Name = "chbWithout49_50HalfHour";
            this.chbWithout49_50HalfHour.Size = new System.Drawing.Size(152, 20);
            this.chbWithout49_50HalfHour.TabIndex = 31;
            this.chbWithout49_50HalfHour.Values.Text = "Без получасовок 49,50";
            // 
            // chbFullDataSending
            // 
            this.chbFullDataSending.Location = new System.Drawing.Point(23, 30);
            this.chbFullDataSending.Name = "chbFullDataSending";
            this.chbFullDataSending.Size = new System.Drawing.Size(210, 20);
            this.chbFullDataSending.TabIndex = 30;
            this.chbFullDataSending.Values.Text = "Отправка только полных данных";
            // 
            // txtDateMask
            // 
            this.txtDateMask.Location = new System.Drawing.Point(277, 109);
            this.txtDateMask.Name = "txtDateMask";
            this.txtDateMask.Size = new System.Drawing.Size(190, 23);
            this.txtDateMask.TabIndex = 19;
            // 
            // txtZeroValue
            // 
            this.txtZeroValue.Location = new System.Drawing.Point(277, 163);
            this.txtZeroValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtZeroValue.Name = "txtZeroValue";
            this.txtZeroValue.Size = new System.Drawing.Size(190, 23);
            this.txtZeroValue.TabIndex = 21;
            // 
            // txtDecimalSeparator
            // 
            this.txtDecimalSeparator.Location = new System.Drawing.Point(277, 136);
            this.txtDecimalSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.txtDecimalSeparator.MaxLength = 1;
            this.txtDecimalSeparator.Name = "txtDecimalSeparator";
            this.txtDecimalSeparator.Size = new System.Drawing.Size(190, 23);
            this.txtDecimalSeparator.TabIndex = 20;
            // 
            // lblZeroValue
            // 
            this.lblZeroValue.Location = new System.Drawing.Point(23, 163);
            this.lblZeroValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblZeroValue.Name = "lblZeroValue";
            this.lblZeroValue.Size = new System.Drawing.Size(211, 20);
            this.lblZeroValue.TabIndex = 24;
            this.lblZeroValue.Values.Text = "Представление нулевого значения:";
            // 
            // lblDateMask
            // 
            this.lblDateMask.Location = new System.Drawing.Point(23, 109);
            this.lblDateMask.Name = "lblDateMask";
            this.lblDateMask.Size = new System.Drawing.Size(79, 20);
            this.lblDateMask.TabIndex = 22;
            this.lblDateMask.Values.Text = "Маска даты:";
            // 
            // lblDecimalSeparator
            // 
            this.lblDecimalSeparator.Location = new System.Drawing.Point(23, 136);
            this.lblDecimalSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.lblDecimalSeparator.Name = "lblDecimalSeparator";
            this.lblDecimalSeparator.Size = new System.Drawing.Size(156, 20);
            this.lblDecimalSeparator.TabIndex = 23;
            this.lblDecimalSeparator.Values.Text = "Десятичный разделитель:";
            // 
            // chbKoef
            // 
            this.chbKoef.Location = new System.Drawing.Point(23, 5);
            this.chbKoef.Name = "chbKoef";
            this.chbKoef.Size = new System.Drawing.Size(224, 20);
            this.chbKoef.TabIndex = 26;
            this.chbKoef.Values.Text = "Учитывать коэффициент счетчиков";
            // 
            // cbbTextEncoding
            // 
            this.cbbTextEncoding.DisplayMember = "Value";
            this.cbbTextEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTextEncoding.DropDownWidth = 121;
            this.cbbTextEncoding.Items.AddRange(new object[] {
            "1251",
            "1252"});
            this.cbbTextEncoding.Location = new System.Drawing.Point(349, 216);
            this.cbbTextEncoding.Name = "cbbTextEncoding";
            this.cbbTextEncoding.Size = new System.Drawing.Size(118, 21);
            this.cbbTextEncoding.TabIndex = 65;
            this.cbbTextEncoding.ValueMember = "Key";
            this.cbbTextEncoding.Visible = false;
            // 
            // chbAutoCompensation
            // 
            this.chbAutoCompensation.Location = new System.Drawing.Point(362, 259);
            this.chbAutoCompensation.Name = "chbAutoCompensation";
            this.chbAutoCompensation.Size = new System.Drawing.Size(126, 20);
            this.chbAutoCompensation.TabIndex = 33;
            this.chbAutoCompensation.Values.Text = "Автокомпенсация";
            this.chbAutoCompensation.Visible = false;
            // 
            // chbRevertDr
            // 
            this.chbRevertDr.Location = new System.Drawing.Point(249, 259);
            this.chbRevertDr.Name = "chbRevertDr";
            this.chbRevertDr.Size = new System.Drawing.Size(232, 20);
            this.chbRevertDr.TabIndex = 28;
            this.chbRevertDr.Values.Text = "Переворот направления (A+ <-> A-)";
            this.chbRevertDr.Visible = false;
            // 
            // tsRound
            // 
            this.tsRound.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsRound.Controls.Add(this.panNumbers);
            this.tsRound.Flags = 65534;
            this.tsRound.LastVisibleSet = true;
            this.tsRound.Margin = new System.Windows.Forms.Padding(0);
            this.tsRound.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsRound.Name = "tsRound";
            this.tsRound.Size = new System.Drawing.Size(503, 272);
            this.tsRound.Text = "Числа";
            this.tsRound.ToolTipTitle = "Page ToolTip";
            this.tsRound.UniqueName = "18ABFF5C0EF14E1E8580D7C409F0BD37";
            // 
            // panNumbers
            // 
            this.panNumbers.Controls.Add(this.grbNumberMask);
            this.panNumbers.Controls.Add(this.grbRounding);
            this.panNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panNumbers.Location = new System.Drawing.Point(0, 0);
            this.panNumbers.Margin = new System.Windows.Forms.Padding(0);
            this.panNumbers.Name = "panNumbers";
            this.panNumbers.Size = new System.Drawing.Size(503, 272);
            this.panNumbers.TabIndex = 26;
            // 
            // grbNumberMask
            // 
            this.grbNumberMask.Location = new System.Drawing.Point(49, 100);
            this.grbNumberMask.Name = "grbNumberMask";
            // 
            // grbNumberMask.Panel
            // 
            this.grbNumberMask.Panel.Controls.Add(this.txtNumberMask);
            this.grbNumberMask.Panel.Controls.Add(this.lblNumberMask);
            this.grbNumberMask.Size = new System.Drawing.Size(400, 55);
            this.grbNumberMask.TabIndex = 28;
            this.grbNumberMask.Values.Heading = "Маска";
            // 
            // txtNumberMask
            // 
            this.txtNumberMask.Location = new System.Drawing.Point(153, 2);
            this.txtNumberMask.MaxLength = 20;
            this.txtNumberMask.Name = "txtNumberMask";
            this.txtNumberMask.Size = new System.Drawing.Size(212, 23);
            this.txtNumberMask.TabIndex = 15;
            this.toolTipNumberMask.SetToolTip(this.txtNumberMask, "ToolTip on ttNumberMask\r\n");
            this.txtNumberMask.MouseLeave += new System.EventHandler(this.txtNumberMask_MouseLeave);
            this.txtNumberMask.MouseHover += new System.EventHandler(this.txtNumberMask_MouseHover);
            // 
            // lblNumberMask
            // 
            this.lblNumberMask.Location = new System.Drawing.Point(22, 5);
            this.lblNumberMask.Name = "lblNumberMask";
            this.lblNumberMask.Size = new System.Drawing.Size(85, 20);
            this.lblNumberMask.TabIndex = 14;
            this.lblNumberMask.Values.Text = "Маска числа:";
            // 
            // grbRounding
            // 
            this.grbRounding.Location = new System.Drawing.Point(49, 10);
            this.grbRounding.Name = "grbRounding";
            // 
            // grbRounding.Panel
            // 
            this.grbRounding.Panel.Controls.Add(this.lblRoundPlace);
            this.grbRounding.Panel.Controls.Add(this.nudRoundPlace);
            this.grbRounding.Panel.Controls.Add(this.lblRoundType);
            this.grbRounding.Panel.Controls.Add(this.cbbRoundType);
            this.grbRounding.Size = new System.Drawing.Size(400, 85);
            this.grbRounding.TabIndex = 27;
            this.grbRounding.Values.Heading = "Округление";
            // 
            // lblRoundPlace
            // 
            this.lblRoundPlace.Location = new System.Drawing.Point(22, 35);
            this.lblRoundPlace.Name = "lblRoundPlace";
            this.lblRoundPlace.Size = new System.Drawing.Size(120, 20);
            this.lblRoundPlace.TabIndex = 10;
            this.lblRoundPlace.Values.Text = "Разряд округления:";
            // 
            // nudRoundPlace
            // 
            this.nudRoundPlace.AllowButtonSpecToolTips = true;
            this.nudRoundPlace.Location = new System.Drawing.Point(153, 33);
            this.nudRoundPlace.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRoundPlace.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.nudRoundPlace.Name = "nudRoundPlace";
            this.nudRoundPlace.Size = new System.Drawing.Size(66, 22);
            this.nudRoundPlace.TabIndex = 9;
            // 
            // lblRoundType
            // 
            this.lblRoundType.Location = new System.Drawing.Point(22, 4);
            this.lblRoundType.Name = "lblRoundType";
            this.lblRoundType.Size = new System.Drawing.Size(102, 20);
            this.lblRoundType.TabIndex = 11;
            this.lblRoundType.Values.Text = "Тип округления:";
            // 
            // cbbRoundType
            // 
            this.cbbRoundType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRoundType.DropDownWidth = 157;
            this.cbbRoundType.Items.AddRange(new object[] {
            "Без округления",
            "К ближайшему целому",
            "К меньшему",
            "К меньшему с переносом",
            "Перенос остатка (мат округ.)",
            "Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
            this.cbbRoundType.Location = new System.Drawing.Point(153, 3);
            this.cbbRoundType.Name = "cbbRoundType";
            this.cbbRoundType.Size = new System.Drawing.Size(212, 21);
            this.cbbRoundType.TabIndex = 12;
            this.cbbRoundType.SelectedIndexChanged += new System.EventHandler(this.cbbRoundType_SelectedIndexChanged);
            // 
            // tsDirections
            // 
            this.tsDirections.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsDirections.Controls.Add(this.panDir);
            this.tsDirections.Flags = 65534;
            this.tsDirections.LastVisibleSet = true;
            this.tsDirections.Margin = new System.Windows.Forms.Padding(0);
            this.tsDirections.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsDirections.Name = "tsDirections";
            this.tsDirections.Size = new System.Drawing.Size(503, 274);
            this.tsDirections.Text = "Направления";
            this.tsDirections.ToolTipTitle = "Page ToolTip";
            this.tsDirections.UniqueName = "B05AE1148C4E4DC42D96B3CD883944D3";
            // 
            // panDir
            // 
            this.panDir.Controls.Add(this.grbSourceType);
            this.panDir.Controls.Add(this.cbbSourceType);
            this.panDir.Controls.Add(this.grbQMask);
            this.panDir.Controls.Add(this.grbDrMask);
            this.panDir.Controls.Add(this.chbNonUseRawIDasGroupID);
            this.panDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDir.Location = new System.Drawing.Point(0, 0);
            this.panDir.Margin = new System.Windows.Forms.Padding(0);
            this.panDir.Name = "panDir";
            this.panDir.Size = new System.Drawing.Size(503, 274);
            this.panDir.TabIndex = 27;
            // 
            // grbSourceType
            // 
            this.grbSourceType.Location = new System.Drawing.Point(57, 175);
            this.grbSourceType.Name = "grbSourceType";
            // 
            // grbSourceType.Panel
            // 
            this.grbSourceType.Panel.Controls.Add(this.cbListS);
            this.grbSourceType.Size = new System.Drawing.Size(375, 50);
            this.grbSourceType.TabIndex = 94;
            this.grbSourceType.Values.Heading = "Источник данных";
            // 
            // cbListS
            // 
            this.cbListS.DataSourcesList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbListS.DataSourcesList")));
            this.cbListS.DataSourcesListArr = new int[] {
        0};
            this.cbListS.DataSourcesListStr = "0";
            this.cbListS.Location = new System.Drawing.Point(62, 2);
            this.cbListS.Margin = new System.Windows.Forms.Padding(4);
            this.cbListS.Name = "cbListS";
            this.cbListS.Size = new System.Drawing.Size(229, 21);
            this.cbListS.TabIndex = 11;
            // 
            // cbbSourceType
            // 
            this.cbbSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSourceType.DropDownWidth = 157;
            this.cbbSourceType.Location = new System.Drawing.Point(306, 246);
            this.cbbSourceType.Name = "cbbSourceType";
            this.cbbSourceType.Size = new System.Drawing.Size(229, 21);
            this.cbbSourceType.TabIndex = 10;
            this.cbbSourceType.Visible = false;
            // 
            // grbQMask
            // 
            this.grbQMask.Location = new System.Drawing.Point(57, 90);
            this.grbQMask.Margin = new System.Windows.Forms.Padding(0);
            this.grbQMask.Name = "grbQMask";
            // 
            // grbQMask.Panel
            // 
            this.grbQMask.Panel.Controls.Add(this.nudRFour);
            this.grbQMask.Panel.Controls.Add(this.nudRThree);
            this.grbQMask.Panel.Controls.Add(this.nudRTwo);
            this.grbQMask.Panel.Controls.Add(this.nudROne);
            this.grbQMask.Panel.Controls.Add(this.chbRFour);
            this.grbQMask.Panel.Controls.Add(this.chbRThree);
            this.grbQMask.Panel.Controls.Add(this.chbRTwo);
            this.grbQMask.Panel.Controls.Add(this.chbROne);
            this.grbQMask.Size = new System.Drawing.Size(375, 80);
            this.grbQMask.TabIndex = 93;
            this.grbQMask.Values.Heading = " Активность и интерпритация квадрантов";
            // 
            // nudRFour
            // 
            this.nudRFour.Location = new System.Drawing.Point(247, 28);
            this.nudRFour.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRFour.Name = "nudRFour";
            this.nudRFour.Size = new System.Drawing.Size(44, 22);
            this.nudRFour.TabIndex = 29;
            this.nudRFour.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudRThree
            // 
            this.nudRThree.Location = new System.Drawing.Point(247, 2);
            this.nudRThree.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRThree.Name = "nudRThree";
            this.nudRThree.Size = new System.Drawing.Size(44, 22);
            this.nudRThree.TabIndex = 28;
            this.nudRThree.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudRTwo
            // 
            this.nudRTwo.Location = new System.Drawing.Point(106, 28);
            this.nudRTwo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRTwo.Name = "nudRTwo";
            this.nudRTwo.Size = new System.Drawing.Size(44, 22);
            this.nudRTwo.TabIndex = 27;
            this.nudRTwo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudROne
            // 
            this.nudROne.Location = new System.Drawing.Point(106, 2);
            this.nudROne.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudROne.Name = "nudROne";
            this.nudROne.Size = new System.Drawing.Size(44, 22);
            this.nudROne.TabIndex = 26;
            this.nudROne.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chbRFour
            // 
            this.chbRFour.Location = new System.Drawing.Point(203, 29);
            this.chbRFour.Name = "chbRFour";
            this.chbRFour.Size = new System.Drawing.Size(45, 20);
            this.chbRFour.TabIndex = 25;
            this.chbRFour.Values.Text = "R IV";
            this.chbRFour.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbRThree
            // 
            this.chbRThree.Location = new System.Drawing.Point(203, 3);
            this.chbRThree.Name = "chbRThree";
            this.chbRThree.Size = new System.Drawing.Size(44, 20);
            this.chbRThree.TabIndex = 24;
            this.chbRThree.Values.Text = "R III";
            this.chbRThree.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbRTwo
            // 
            this.chbRTwo.Location = new System.Drawing.Point(62, 29);
            this.chbRTwo.Name = "chbRTwo";
            this.chbRTwo.Size = new System.Drawing.Size(41, 20);
            this.chbRTwo.TabIndex = 23;
            this.chbRTwo.Values.Text = "R II";
            this.chbRTwo.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbROne
            // 
            this.chbROne.Location = new System.Drawing.Point(62, 3);
            this.chbROne.Name = "chbROne";
            this.chbROne.Size = new System.Drawing.Size(38, 20);
            this.chbROne.TabIndex = 22;
            this.chbROne.Values.Text = "R I";
            this.chbROne.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // grbDrMask
            // 
            this.grbDrMask.Location = new System.Drawing.Point(57, 3);
            this.grbDrMask.Margin = new System.Windows.Forms.Padding(0);
            this.grbDrMask.Name = "grbDrMask";
            // 
            // grbDrMask.Panel
            // 
            this.grbDrMask.Panel.Controls.Add(this.nudDirRMinus);
            this.grbDrMask.Panel.Controls.Add(this.nudDirRPlus);
            this.grbDrMask.Panel.Controls.Add(this.nudDirAMinus);
            this.grbDrMask.Panel.Controls.Add(this.nudDirAPlus);
            this.grbDrMask.Panel.Controls.Add(this.chbDirRMinus);
            this.grbDrMask.Panel.Controls.Add(this.chbDirRPlus);
            this.grbDrMask.Panel.Controls.Add(this.chbDirAMinus);
            this.grbDrMask.Panel.Controls.Add(this.chbDirAPlus);
            this.grbDrMask.Size = new System.Drawing.Size(375, 80);
            this.grbDrMask.TabIndex = 92;
            this.grbDrMask.Values.Heading = " Активность и интерпритация направлений (для фидеров) ";
            // 
            // nudDirRMinus
            // 
            this.nudDirRMinus.Location = new System.Drawing.Point(247, 28);
            this.nudDirRMinus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDirRMinus.Name = "nudDirRMinus";
            this.nudDirRMinus.Size = new System.Drawing.Size(44, 22);
            this.nudDirRMinus.TabIndex = 29;
            this.nudDirRMinus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudDirRPlus
            // 
            this.nudDirRPlus.Location = new System.Drawing.Point(247, 2);
            this.nudDirRPlus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDirRPlus.Name = "nudDirRPlus";
            this.nudDirRPlus.Size = new System.Drawing.Size(44, 22);
            this.nudDirRPlus.TabIndex = 28;
            this.nudDirRPlus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudDirAMinus
            // 
            this.nudDirAMinus.Location = new System.Drawing.Point(106, 28);
            this.nudDirAMinus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDirAMinus.Name = "nudDirAMinus";
            this.nudDirAMinus.Size = new System.Drawing.Size(44, 22);
            this.nudDirAMinus.TabIndex = 27;
            this.nudDirAMinus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudDirAPlus
            // 
            this.nudDirAPlus.Location = new System.Drawing.Point(106, 2);
            this.nudDirAPlus.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDirAPlus.Name = "nudDirAPlus";
            this.nudDirAPlus.Size = new System.Drawing.Size(44, 22);
            this.nudDirAPlus.TabIndex = 26;
            this.nudDirAPlus.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chbDirRMinus
            // 
            this.chbDirRMinus.Location = new System.Drawing.Point(203, 29);
            this.chbDirRMinus.Name = "chbDirRMinus";
            this.chbDirRMinus.Size = new System.Drawing.Size(36, 20);
            this.chbDirRMinus.TabIndex = 25;
            this.chbDirRMinus.Values.Text = "R-";
            this.chbDirRMinus.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbDirRPlus
            // 
            this.chbDirRPlus.Location = new System.Drawing.Point(203, 3);
            this.chbDirRPlus.Name = "chbDirRPlus";
            this.chbDirRPlus.Size = new System.Drawing.Size(39, 20);
            this.chbDirRPlus.TabIndex = 24;
            this.chbDirRPlus.Values.Text = "R+";
            this.chbDirRPlus.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbDirAMinus
            // 
            this.chbDirAMinus.Location = new System.Drawing.Point(62, 29);
            this.chbDirAMinus.Name = "chbDirAMinus";
            this.chbDirAMinus.Size = new System.Drawing.Size(36, 20);
            this.chbDirAMinus.TabIndex = 23;
            this.chbDirAMinus.Values.Text = "А-";
            this.chbDirAMinus.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbDirAPlus
            // 
            this.chbDirAPlus.Location = new System.Drawing.Point(62, 3);
            this.chbDirAPlus.Name = "chbDirAPlus";
            this.chbDirAPlus.Size = new System.Drawing.Size(40, 20);
            this.chbDirAPlus.TabIndex = 22;
            this.chbDirAPlus.Values.Text = "А+";
            this.chbDirAPlus.Click += new EventHandler(SetDirQuadrEnebility);
            // 
            // chbNonUseRawIDasGroupID
            // 
            this.chbNonUseRawIDasGroupID.Location = new System.Drawing.Point(54, 231);
            this.chbNonUseRawIDasGroupID.Name = "chbNonUseRawIDasGroupID";
            this.chbNonUseRawIDasGroupID.Size = new System.Drawing.Size(355, 20);
            this.chbNonUseRawIDasGroupID.TabIndex = 91;
            this.chbNonUseRawIDasGroupID.Values.Text = "Последний символ ID - направлением (для приёма 30817)";
            // 
            // tsEmail
            // 
            this.tsEmail.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsEmail.Controls.Add(this.panEmail);
            this.tsEmail.Flags = 65534;
            this.tsEmail.LastVisibleSet = true;
            this.tsEmail.Margin = new System.Windows.Forms.Padding(0);
            this.tsEmail.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsEmail.Name = "tsEmail";
            this.tsEmail.Size = new System.Drawing.Size(503, 218);
            this.tsEmail.Text = "E-mail";
            this.tsEmail.ToolTipTitle = "Page ToolTip";
            this.tsEmail.UniqueName = "B9EE820CE97E4E6E6681429382A5E6B2";
            // 
            // panEmail
            // 
            this.panEmail.Controls.Add(this.grbEmails);
            this.panEmail.Controls.Add(this.btnTextInbody);
            this.panEmail.Controls.Add(this.textEmailInbody);
            this.panEmail.Controls.Add(this.lblEmailInbodyText);
            this.panEmail.Controls.Add(this.btnSubjectMask);
            this.panEmail.Controls.Add(this.btnTestEmail);
            this.panEmail.Controls.Add(this.txtEmailSubject);
            this.panEmail.Controls.Add(this.label6);
            this.panEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEmail.Location = new System.Drawing.Point(0, 0);
            this.panEmail.Margin = new System.Windows.Forms.Padding(0);
            this.panEmail.Name = "panEmail";
            this.panEmail.Size = new System.Drawing.Size(503, 218);
            this.panEmail.TabIndex = 28;
            // 
            // grbEmails
            // 
            this.grbEmails.Location = new System.Drawing.Point(17, 0);
            this.grbEmails.Margin = new System.Windows.Forms.Padding(0);
            this.grbEmails.Name = "grbEmails";
            // 
            // grbEmails.Panel
            // 
            this.grbEmails.Panel.Controls.Add(this.btnReplaceAdress);
            this.grbEmails.Panel.Controls.Add(this.btnCopyAddresses);
            this.grbEmails.Panel.Controls.Add(this.btnPasteAddresses);
            this.grbEmails.Panel.Controls.Add(this.btnRemoveEmail);
            this.grbEmails.Panel.Controls.Add(this.lstEmailReceivers);
            this.grbEmails.Panel.Controls.Add(this.btnAddEmail);
            this.grbEmails.Panel.Controls.Add(this.txtEmailReceiver);
            this.grbEmails.Size = new System.Drawing.Size(465, 210);
            this.grbEmails.TabIndex = 101;
            this.grbEmails.Values.Heading = "Получатели";
            // 
            // btnReplaceAdress
            // 
            this.btnReplaceAdress.Location = new System.Drawing.Point(253, 158);
            this.btnReplaceAdress.Name = "btnReplaceAdress";
            this.btnReplaceAdress.Size = new System.Drawing.Size(200, 27);
            this.btnReplaceAdress.TabIndex = 35;
            this.btnReplaceAdress.Values.Text = "<- Заменить адреса";
            this.btnReplaceAdress.Click += new System.EventHandler(this.kryptonButton2_Click);
            // 
            // btnCopyAddresses
            // 
            this.btnCopyAddresses.Location = new System.Drawing.Point(253, 100);
            this.btnCopyAddresses.Name = "btnCopyAddresses";
            this.btnCopyAddresses.Size = new System.Drawing.Size(200, 27);
            this.btnCopyAddresses.TabIndex = 34;
            this.btnCopyAddresses.Values.Text = "-> Копировать адреса";
            this.btnCopyAddresses.Click += new System.EventHandler(this.btnCopyAddresses_Click);
            // 
            // btnPasteAddresses
            // 
            this.btnPasteAddresses.Location = new System.Drawing.Point(253, 131);
            this.btnPasteAddresses.Name = "btnPasteAddresses";
            this.btnPasteAddresses.Size = new System.Drawing.Size(200, 27);
            this.btnPasteAddresses.TabIndex = 33;
            this.btnPasteAddresses.Values.Text = "<- Вставить адреса";
            this.btnPasteAddresses.Click += new System.EventHandler(this.btnPasteAddresses_Click);
            // 
            // btnRemoveEmail
            // 
            this.btnRemoveEmail.Location = new System.Drawing.Point(253, 59);
            this.btnRemoveEmail.Name = "btnRemoveEmail";
            this.btnRemoveEmail.Size = new System.Drawing.Size(200, 27);
            this.btnRemoveEmail.TabIndex = 32;
            this.btnRemoveEmail.Values.Text = ">> Удалить";
            this.btnRemoveEmail.Click += new System.EventHandler(this.btnRemoveEmail_Click);
            // 
            // lstEmailReceivers
            // 
            this.lstEmailReceivers.FormattingEnabled = true;
            this.lstEmailReceivers.Location = new System.Drawing.Point(9, 0);
            this.lstEmailReceivers.Margin = new System.Windows.Forms.Padding(0);
            this.lstEmailReceivers.Name = "lstEmailReceivers";
            this.lstEmailReceivers.Size = new System.Drawing.Size(241, 180);
            this.lstEmailReceivers.TabIndex = 29;
            // 
            // btnAddEmail
            // 
            this.btnAddEmail.Location = new System.Drawing.Point(253, 28);
            this.btnAddEmail.Name = "btnAddEmail";
            this.btnAddEmail.Size = new System.Drawing.Size(200, 27);
            this.btnAddEmail.TabIndex = 31;
            this.btnAddEmail.Values.Text = "<< Добавить";
            this.btnAddEmail.Click += new System.EventHandler(this.btnAddEmail_Click);
            // 
            // txtEmailReceiver
            // 
            this.txtEmailReceiver.Location = new System.Drawing.Point(253, 0);
            this.txtEmailReceiver.Name = "txtEmailReceiver";
            this.txtEmailReceiver.Size = new System.Drawing.Size(200, 23);
            this.txtEmailReceiver.TabIndex = 30;
            this.txtEmailReceiver.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmailReceiver_KeyPress);
            // 
            // btnTextInbody
            // 
            this.btnTextInbody.Location = new System.Drawing.Point(456, 242);
            this.btnTextInbody.Name = "btnTextInbody";
            this.btnTextInbody.Size = new System.Drawing.Size(26, 25);
            this.btnTextInbody.TabIndex = 100;
            this.btnTextInbody.Values.Text = "...";
            this.btnTextInbody.Click += new System.EventHandler(this.btnTextInbody_Click);
            // 
            // textEmailInbody
            // 
            this.textEmailInbody.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.textEmailInbody.Location = new System.Drawing.Point(175, 244);
            this.textEmailInbody.MaxLength = 200;
            this.textEmailInbody.Name = "textEmailInbody";
            this.textEmailInbody.Size = new System.Drawing.Size(282, 23);
            this.textEmailInbody.TabIndex = 99;
            // 
            // lblEmailInbodyText
            // 
            this.lblEmailInbodyText.Location = new System.Drawing.Point(17, 245);
            this.lblEmailInbodyText.Name = "lblEmailInbodyText";
            this.lblEmailInbodyText.Size = new System.Drawing.Size(125, 20);
            this.lblEmailInbodyText.TabIndex = 98;
            this.lblEmailInbodyText.Values.Text = "Текст в теле письма:";
            // 
            // btnSubjectMask
            // 
            this.btnSubjectMask.Location = new System.Drawing.Point(340, 214);
            this.btnSubjectMask.Name = "btnSubjectMask";
            this.btnSubjectMask.Size = new System.Drawing.Size(26, 25);
            this.btnSubjectMask.TabIndex = 97;
            this.btnSubjectMask.Values.Text = "...";
            this.btnSubjectMask.Click += new System.EventHandler(this.btnSubjectMask_Click);
            // 
            // btnTestEmail
            // 
            this.btnTestEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnTestEmail.Location = new System.Drawing.Point(372, 214);
            this.btnTestEmail.Name = "btnTestEmail";
            this.btnTestEmail.Size = new System.Drawing.Size(110, 25);
            this.btnTestEmail.TabIndex = 96;
            this.btnTestEmail.Values.Text = "Тест передачи";
            this.btnTestEmail.Click += new System.EventHandler(this.btnTestEmail_Click);
            // 
            // txtEmailSubject
            // 
            this.txtEmailSubject.Location = new System.Drawing.Point(61, 216);
            this.txtEmailSubject.MaxLength = 200;
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.Size = new System.Drawing.Size(280, 23);
            this.txtEmailSubject.TabIndex = 95;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(17, 219);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 20);
            this.label6.TabIndex = 94;
            this.label6.Values.Text = "Тема:";
            // 
            // tsESign
            // 
            this.tsESign.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsESign.Controls.Add(this.panEcp);
            this.tsESign.Flags = 65534;
            this.tsESign.LastVisibleSet = true;
            this.tsESign.Margin = new System.Windows.Forms.Padding(0);
            this.tsESign.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsESign.Name = "tsESign";
            this.tsESign.Size = new System.Drawing.Size(503, 274);
            this.tsESign.Text = "ЭЦП";
            this.tsESign.ToolTipTitle = "Page ToolTip";
            this.tsESign.UniqueName = "B9580E4EFB66475A4399870CAC2223B7";
            // 
            // panEcp
            // 
            this.panEcp.Controls.Add(this.grbESign);
            this.panEcp.Controls.Add(this.cbUseESign);
            this.panEcp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panEcp.Location = new System.Drawing.Point(0, 0);
            this.panEcp.Margin = new System.Windows.Forms.Padding(0);
            this.panEcp.Name = "panEcp";
            this.panEcp.Size = new System.Drawing.Size(503, 274);
            this.panEcp.TabIndex = 29;
            // 
            // grbESign
            // 
            this.grbESign.Enabled = false;
            this.grbESign.Location = new System.Drawing.Point(25, 39);
            this.grbESign.Margin = new System.Windows.Forms.Padding(0);
            this.grbESign.Name = "grbESign";
            // 
            // grbESign.Panel
            // 
            this.grbESign.Panel.Controls.Add(this.chbKeepOriginalFile);
            this.grbESign.Panel.Controls.Add(this.lUsedSign);
            this.grbESign.Panel.Controls.Add(this.btSelESign);
            this.grbESign.Panel.Controls.Add(this.edESign);
            this.grbESign.Size = new System.Drawing.Size(450, 110);
            this.grbESign.TabIndex = 56;
            this.grbESign.Values.Heading = "ЭЦП";
            // 
            // chbKeepOriginalFile
            // 
            this.chbKeepOriginalFile.Location = new System.Drawing.Point(16, 59);
            this.chbKeepOriginalFile.Name = "chbKeepOriginalFile";
            this.chbKeepOriginalFile.Size = new System.Drawing.Size(186, 20);
            this.chbKeepOriginalFile.TabIndex = 59;
            this.chbKeepOriginalFile.Values.Text = "Подпись в отдельном файле";
            // 
            // lUsedSign
            // 
            this.lUsedSign.Location = new System.Drawing.Point(15, 6);
            this.lUsedSign.Name = "lUsedSign";
            this.lUsedSign.Size = new System.Drawing.Size(134, 20);
            this.lUsedSign.TabIndex = 58;
            this.lUsedSign.Values.Text = "Электронная подпись";
            // 
            // btSelESign
            // 
            this.btSelESign.Location = new System.Drawing.Point(396, 26);
            this.btSelESign.Name = "btSelESign";
            this.btSelESign.Size = new System.Drawing.Size(26, 25);
            this.btSelESign.TabIndex = 57;
            this.btSelESign.Values.Text = "...";
            this.btSelESign.Click += new System.EventHandler(this.btSelESign_Click);
            // 
            // edESign
            // 
            this.edESign.AcceptsReturn = true;
            this.edESign.Location = new System.Drawing.Point(15, 28);
            this.edESign.MaxLength = 50;
            this.edESign.Name = "edESign";
            this.edESign.ReadOnly = true;
            this.edESign.Size = new System.Drawing.Size(382, 23);
            this.edESign.TabIndex = 56;
            // 
            // cbUseESign
            // 
            this.cbUseESign.Location = new System.Drawing.Point(25, 16);
            this.cbUseESign.Name = "cbUseESign";
            this.cbUseESign.Size = new System.Drawing.Size(131, 20);
            this.cbUseESign.TabIndex = 27;
            this.cbUseESign.Values.Text = "Использовать ЭЦП";
            this.cbUseESign.CheckedChanged += new System.EventHandler(this.cbUseESign_CheckedChanged);
            // 
            // tsAdditional
            // 
            this.tsAdditional.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsAdditional.Controls.Add(this.panAdditional);
            this.tsAdditional.Flags = 65534;
            this.tsAdditional.LastVisibleSet = true;
            this.tsAdditional.Margin = new System.Windows.Forms.Padding(0);
            this.tsAdditional.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsAdditional.Name = "tsAdditional";
            this.tsAdditional.Size = new System.Drawing.Size(503, 292);
            this.tsAdditional.Text = "Дополнительно";
            this.tsAdditional.ToolTipTitle = "Page ToolTip";
            this.tsAdditional.UniqueName = "88FA8C3F59FC41C856AD14895C14BD46";
            // 
            // panAdditional
            // 
            this.panAdditional.Controls.Add(this.flowLayoutPan);
            this.panAdditional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panAdditional.Location = new System.Drawing.Point(0, 0);
            this.panAdditional.Margin = new System.Windows.Forms.Padding(0);
            this.panAdditional.Name = "panAdditional";
            this.panAdditional.Size = new System.Drawing.Size(503, 292);
            this.panAdditional.TabIndex = 30;
            // 
            // flowLayoutPan
            // 
            this.flowLayoutPan.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPan.Controls.Add(this.chbDisablePokazRecalc);
            this.flowLayoutPan.Controls.Add(this.grbMaketMaking);
            this.flowLayoutPan.Controls.Add(this.grbNodes);
            this.flowLayoutPan.Controls.Add(this.chbCreateAddFileFidersFromRP);
            this.flowLayoutPan.Controls.Add(this.grbAddFileParams);
            this.flowLayoutPan.Controls.Add(this.grbPrevios);
            this.flowLayoutPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPan.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.flowLayoutPan.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPan.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPan.Name = "flowLayoutPan";
            this.flowLayoutPan.Padding = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.flowLayoutPan.Size = new System.Drawing.Size(503, 292);
            this.flowLayoutPan.TabIndex = 80;
            this.flowLayoutPan.WrapContents = false;
            // 
            // chbDisablePokazRecalc
            // 
            this.chbDisablePokazRecalc.Location = new System.Drawing.Point(30, 5);
            this.chbDisablePokazRecalc.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.chbDisablePokazRecalc.Name = "chbDisablePokazRecalc";
            this.chbDisablePokazRecalc.Size = new System.Drawing.Size(383, 20);
            this.chbDisablePokazRecalc.TabIndex = 69;
            this.chbDisablePokazRecalc.Values.Text = "Не пересчитывать показания после приема суточного графика";
            // 
            // grbMaketMaking
            // 
            this.grbMaketMaking.Location = new System.Drawing.Point(30, 25);
            this.grbMaketMaking.Margin = new System.Windows.Forms.Padding(0);
            this.grbMaketMaking.Name = "grbMaketMaking";
            // 
            // grbMaketMaking.Panel
            // 
            this.grbMaketMaking.Panel.Controls.Add(this.chbUseTemplateParser);
            this.grbMaketMaking.Panel.Controls.Add(this.chbConvertToPDF);
            this.grbMaketMaking.Size = new System.Drawing.Size(435, 45);
            this.grbMaketMaking.TabIndex = 81;
            this.grbMaketMaking.Values.Heading = "Формирование";
            // 
            // chbUseTemplateParser
            // 
            this.chbUseTemplateParser.Location = new System.Drawing.Point(6, -1);
            this.chbUseTemplateParser.Name = "chbUseTemplateParser";
            this.chbUseTemplateParser.Size = new System.Drawing.Size(158, 20);
            this.chbUseTemplateParser.TabIndex = 78;
            this.chbUseTemplateParser.Values.Text = "Формировать как отчет";
            this.chbUseTemplateParser.Visible = false;
            this.chbUseTemplateParser.CheckedChanged += new System.EventHandler(this.chbUseTemplateParser_CheckedChanged);
            // 
            // chbConvertToPDF
            // 
            this.chbConvertToPDF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chbConvertToPDF.Location = new System.Drawing.Point(280, -1);
            this.chbConvertToPDF.Name = "chbConvertToPDF";
            this.chbConvertToPDF.Size = new System.Drawing.Size(146, 20);
            this.chbConvertToPDF.TabIndex = 79;
            this.chbConvertToPDF.Values.Text = "Преобразовать в PDF";
            this.chbConvertToPDF.Visible = false;
            // 
            // grbNodes
            // 
            this.grbNodes.Location = new System.Drawing.Point(30, 70);
            this.grbNodes.Margin = new System.Windows.Forms.Padding(0);
            this.grbNodes.Name = "grbNodes";
            // 
            // grbNodes.Panel
            // 
            this.grbNodes.Panel.Controls.Add(this.cbbSendingNodeDenom);
            this.grbNodes.Panel.Controls.Add(this.cbbSelectNodeDenom);
            this.grbNodes.Panel.Controls.Add(this.lblSendingNodeDenom);
            this.grbNodes.Panel.Controls.Add(this.lblSelectNodeDenom);
            this.grbNodes.Panel.Controls.Add(this.lblEmailParamDenom);
            this.grbNodes.Panel.Controls.Add(this.txtEmailParamDenom);
            this.grbNodes.Size = new System.Drawing.Size(435, 92);
            this.grbNodes.TabIndex = 82;
            this.grbNodes.Values.Heading = "Работа с узлами дерева";
            // 
            // cbbSendingNodeDenom
            // 
            this.cbbSendingNodeDenom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbbSendingNodeDenom.DisplayMember = "Value";
            this.cbbSendingNodeDenom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSendingNodeDenom.DropDownWidth = 67;
            this.cbbSendingNodeDenom.FormattingEnabled = true;
            this.cbbSendingNodeDenom.Location = new System.Drawing.Point(230, 23);
            this.cbbSendingNodeDenom.Name = "cbbSendingNodeDenom";
            this.cbbSendingNodeDenom.Size = new System.Drawing.Size(196, 21);
            this.cbbSendingNodeDenom.TabIndex = 89;
            this.cbbSendingNodeDenom.ValueMember = "Key";
            this.cbbSendingNodeDenom.Visible = false;
            this.cbbSendingNodeDenom.SelectedIndexChanged += new System.EventHandler(this.cbbSendingNodeDenom_SelectedIndexChanged);
            // 
            // cbbSelectNodeDenom
            // 
            this.cbbSelectNodeDenom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbbSelectNodeDenom.DisplayMember = "Value";
            this.cbbSelectNodeDenom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSelectNodeDenom.DropDownWidth = 67;
            this.cbbSelectNodeDenom.FormattingEnabled = true;
            this.cbbSelectNodeDenom.Location = new System.Drawing.Point(230, 0);
            this.cbbSelectNodeDenom.Name = "cbbSelectNodeDenom";
            this.cbbSelectNodeDenom.Size = new System.Drawing.Size(196, 21);
            this.cbbSelectNodeDenom.TabIndex = 88;
            this.cbbSelectNodeDenom.ValueMember = "Key";
            // 
            // lblSendingNodeDenom
            // 
            this.lblSendingNodeDenom.Location = new System.Drawing.Point(5, 24);
            this.lblSendingNodeDenom.Margin = new System.Windows.Forms.Padding(0);
            this.lblSendingNodeDenom.Name = "lblSendingNodeDenom";
            this.lblSendingNodeDenom.Size = new System.Drawing.Size(194, 20);
            this.lblSendingNodeDenom.TabIndex = 87;
            this.lblSendingNodeDenom.Values.Text = "Идентификатор узла генерации:";
            this.lblSendingNodeDenom.Visible = false;
            // 
            // lblSelectNodeDenom
            // 
            this.lblSelectNodeDenom.Location = new System.Drawing.Point(5, 1);
            this.lblSelectNodeDenom.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelectNodeDenom.Name = "lblSelectNodeDenom";
            this.lblSelectNodeDenom.Size = new System.Drawing.Size(177, 20);
            this.lblSelectNodeDenom.TabIndex = 86;
            this.lblSelectNodeDenom.Values.Text = "Идентификатор узла выбора:";
            // 
            // lblEmailParamDenom
            // 
            this.lblEmailParamDenom.Location = new System.Drawing.Point(5, 46);
            this.lblEmailParamDenom.Margin = new System.Windows.Forms.Padding(0);
            this.lblEmailParamDenom.Name = "lblEmailParamDenom";
            this.lblEmailParamDenom.Size = new System.Drawing.Size(209, 20);
            this.lblEmailParamDenom.TabIndex = 85;
            this.lblEmailParamDenom.Values.Text = "Идентификатор параметра адреса:";
            this.lblEmailParamDenom.Visible = false;
            // 
            // txtEmailParamDenom
            // 
            this.txtEmailParamDenom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtEmailParamDenom.Location = new System.Drawing.Point(230, 46);
            this.txtEmailParamDenom.Margin = new System.Windows.Forms.Padding(0);
            this.txtEmailParamDenom.MaxLength = 25;
            this.txtEmailParamDenom.Name = "txtEmailParamDenom";
            this.txtEmailParamDenom.Size = new System.Drawing.Size(196, 23);
            this.txtEmailParamDenom.TabIndex = 84;
            this.txtEmailParamDenom.Visible = false;
            // 
            // chbCreateAddFileFidersFromRP
            // 
            this.chbCreateAddFileFidersFromRP.Location = new System.Drawing.Point(30, 167);
            this.chbCreateAddFileFidersFromRP.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.chbCreateAddFileFidersFromRP.Name = "chbCreateAddFileFidersFromRP";
            this.chbCreateAddFileFidersFromRP.Size = new System.Drawing.Size(431, 20);
            this.chbCreateAddFileFidersFromRP.TabIndex = 83;
            this.chbCreateAddFileFidersFromRP.Values.Text = "Формировать дополнительный файл по составу расчетных параметров";
            this.chbCreateAddFileFidersFromRP.CheckedChanged += new System.EventHandler(this.chbAddFileFidersFromRP_CheckedChanged);
            // 
            // grbAddFileParams
            // 
            this.grbAddFileParams.Location = new System.Drawing.Point(30, 187);
            this.grbAddFileParams.Margin = new System.Windows.Forms.Padding(0);
            this.grbAddFileParams.Name = "grbAddFileParams";
            // 
            // grbAddFileParams.Panel
            // 
            this.grbAddFileParams.Panel.Controls.Add(this.lblAddFileESign);
            this.grbAddFileParams.Panel.Controls.Add(this.btnAddFileSelectESign);
            this.grbAddFileParams.Panel.Controls.Add(this.txtAddFileESign);
            this.grbAddFileParams.Panel.Controls.Add(this.chbAddFileUseESign);
            this.grbAddFileParams.Size = new System.Drawing.Size(435, 68);
            this.grbAddFileParams.TabIndex = 84;
            this.grbAddFileParams.Values.Heading = "Настройки дополнительного файла";
            // 
            // lblAddFileESign
            // 
            this.lblAddFileESign.Location = new System.Drawing.Point(6, 20);
            this.lblAddFileESign.Name = "lblAddFileESign";
            this.lblAddFileESign.Size = new System.Drawing.Size(134, 20);
            this.lblAddFileESign.TabIndex = 61;
            this.lblAddFileESign.Values.Text = "Электронная подпись";
            // 
            // btnAddFileSelectESign
            // 
            this.btnAddFileSelectESign.Enabled = false;
            this.btnAddFileSelectESign.Location = new System.Drawing.Point(400, 17);
            this.btnAddFileSelectESign.Name = "btnAddFileSelectESign";
            this.btnAddFileSelectESign.Size = new System.Drawing.Size(26, 25);
            this.btnAddFileSelectESign.TabIndex = 60;
            this.btnAddFileSelectESign.Values.Text = "...";
            this.btnAddFileSelectESign.Click += new System.EventHandler(this.btnAddFileSelectESign_Click);
            // 
            // txtAddFileESign
            // 
            this.txtAddFileESign.AcceptsReturn = true;
            this.txtAddFileESign.Enabled = false;
            this.txtAddFileESign.Location = new System.Drawing.Point(172, 19);
            this.txtAddFileESign.MaxLength = 50;
            this.txtAddFileESign.Name = "txtAddFileESign";
            this.txtAddFileESign.ReadOnly = true;
            this.txtAddFileESign.Size = new System.Drawing.Size(229, 23);
            this.txtAddFileESign.TabIndex = 59;
            // 
            // chbAddFileUseESign
            // 
            this.chbAddFileUseESign.Location = new System.Drawing.Point(10, -2);
            this.chbAddFileUseESign.Name = "chbAddFileUseESign";
            this.chbAddFileUseESign.Size = new System.Drawing.Size(131, 20);
            this.chbAddFileUseESign.TabIndex = 28;
            this.chbAddFileUseESign.Values.Text = "Использовать ЭЦП";
            this.chbAddFileUseESign.CheckedChanged += new System.EventHandler(this.chbAddFileUseESign_CheckedChanged);
            // 
            // grbPrevios
            // 
            this.grbPrevios.Location = new System.Drawing.Point(33, 258);
            this.grbPrevios.Name = "grbPrevios";
            // 
            // grbPrevios.Panel
            // 
            this.grbPrevios.Panel.Controls.Add(this.numDays);
            this.grbPrevios.Panel.Controls.Add(this.kryptonLabel9);
            this.grbPrevios.Panel.Controls.Add(this.chbFormMaketsPrevios);
            this.grbPrevios.Size = new System.Drawing.Size(433, 35);
            this.grbPrevios.TabIndex = 86;
            this.grbPrevios.Values.Heading = "";
            this.grbPrevios.Visible = false;
            // 
            // numDays
            // 
            this.numDays.Location = new System.Drawing.Point(282, 4);
            this.numDays.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDays.Name = "numDays";
            this.numDays.Size = new System.Drawing.Size(49, 22);
            this.numDays.TabIndex = 88;
            this.numDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Location = new System.Drawing.Point(352, 3);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(34, 20);
            this.kryptonLabel9.TabIndex = 87;
            this.kryptonLabel9.Values.Text = "днів";
            // 
            // chbFormMaketsPrevios
            // 
            this.chbFormMaketsPrevios.Location = new System.Drawing.Point(3, 3);
            this.chbFormMaketsPrevios.Name = "chbFormMaketsPrevios";
            this.chbFormMaketsPrevios.Size = new System.Drawing.Size(269, 20);
            this.chbFormMaketsPrevios.TabIndex = 85;
            this.chbFormMaketsPrevios.Values.Text = "Перевіряти появу повних даних за глибину";
            this.chbFormMaketsPrevios.CheckedChanged += new System.EventHandler(this.chbFormMaketsPrevios_CheckedChanged);
            // 
            // tsComplicatedMaket
            // 
            this.tsComplicatedMaket.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsComplicatedMaket.Controls.Add(this.panComplicated);
            this.tsComplicatedMaket.Flags = 65534;
            this.tsComplicatedMaket.LastVisibleSet = true;
            this.tsComplicatedMaket.Margin = new System.Windows.Forms.Padding(0);
            this.tsComplicatedMaket.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsComplicatedMaket.Name = "tsComplicatedMaket";
            this.tsComplicatedMaket.Size = new System.Drawing.Size(503, 274);
            this.tsComplicatedMaket.Text = "Составной";
            this.tsComplicatedMaket.ToolTipTitle = "Page ToolTip";
            this.tsComplicatedMaket.UniqueName = "59DA2C35D0EA4F88DB8A3D5D67E076AE";
            // 
            // panComplicated
            // 
            this.panComplicated.Controls.Add(this.grbComplicatedMakets);
            this.panComplicated.Controls.Add(this.chbComplicatedMaketLeader);
            this.panComplicated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panComplicated.Location = new System.Drawing.Point(0, 0);
            this.panComplicated.Margin = new System.Windows.Forms.Padding(0);
            this.panComplicated.Name = "panComplicated";
            this.panComplicated.Size = new System.Drawing.Size(503, 274);
            this.panComplicated.TabIndex = 29;
            // 
            // grbComplicatedMakets
            // 
            this.grbComplicatedMakets.Enabled = false;
            this.grbComplicatedMakets.Location = new System.Drawing.Point(30, 30);
            this.grbComplicatedMakets.Margin = new System.Windows.Forms.Padding(0);
            this.grbComplicatedMakets.Name = "grbComplicatedMakets";
            // 
            // grbComplicatedMakets.Panel
            // 
            this.grbComplicatedMakets.Panel.Controls.Add(this.panSlaveList);
            this.grbComplicatedMakets.Panel.Controls.Add(this.btnCompMaketDel);
            this.grbComplicatedMakets.Panel.Controls.Add(this.btnCompMaketAdd);
            this.grbComplicatedMakets.Size = new System.Drawing.Size(440, 230);
            this.grbComplicatedMakets.TabIndex = 0;
            this.grbComplicatedMakets.Values.Heading = "Подчиненные макеты (которые составят единый результирующий файл)";
            // 
            // panSlaveList
            // 
            this.panSlaveList.Controls.Add(this.grdSlaveList);
            this.panSlaveList.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSlaveList.Location = new System.Drawing.Point(0, 0);
            this.panSlaveList.Margin = new System.Windows.Forms.Padding(0);
            this.panSlaveList.Name = "panSlaveList";
            this.panSlaveList.Size = new System.Drawing.Size(436, 162);
            this.panSlaveList.TabIndex = 31;
            // 
            // grdSlaveList
            // 
            this.grdSlaveList.AllowUserToAddRows = false;
            this.grdSlaveList.AllowUserToDeleteRows = false;
            this.grdSlaveList.AllowUserToResizeColumns = false;
            this.grdSlaveList.AllowUserToResizeRows = false;
            this.grdSlaveList.ColumnHeadersHeight = 29;
            this.grdSlaveList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cMark,
            this.cId,
            this.cNumInList,
            this.cTaskName});
            this.grdSlaveList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSlaveList.Location = new System.Drawing.Point(0, 0);
            this.grdSlaveList.Margin = new System.Windows.Forms.Padding(0);
            this.grdSlaveList.Name = "grdSlaveList";
            this.grdSlaveList.RowHeadersVisible = false;
            this.grdSlaveList.RowHeadersWidth = 51;
            this.grdSlaveList.Size = new System.Drawing.Size(436, 162);
            this.grdSlaveList.TabIndex = 0;
            // 
            // cMark
            // 
            this.cMark.FillWeight = 50F;
            this.cMark.HeaderText = " ";
            this.cMark.MinimumWidth = 6;
            this.cMark.Name = "cMark";
            this.cMark.Width = 50;
            // 
            // cId
            // 
            this.cId.HeaderText = "Id";
            this.cId.MinimumWidth = 6;
            this.cId.Name = "cId";
            this.cId.ReadOnly = true;
            this.cId.Visible = false;
            this.cId.Width = 125;
            // 
            // cNumInList
            // 
            this.cNumInList.HeaderText = "№ п/п";
            this.cNumInList.MinimumWidth = 6;
            this.cNumInList.Name = "cNumInList";
            this.cNumInList.Width = 80;
            // 
            // cTaskName
            // 
            this.cTaskName.HeaderText = "Название";
            this.cTaskName.MinimumWidth = 6;
            this.cTaskName.Name = "cTaskName";
            this.cTaskName.ReadOnly = true;
            this.cTaskName.Width = 260;
            // 
            // btnCompMaketDel
            // 
            this.btnCompMaketDel.Location = new System.Drawing.Point(232, 172);
            this.btnCompMaketDel.Name = "btnCompMaketDel";
            this.btnCompMaketDel.Size = new System.Drawing.Size(178, 27);
            this.btnCompMaketDel.TabIndex = 30;
            this.btnCompMaketDel.Values.Text = "Удалить";
            this.btnCompMaketDel.Click += new System.EventHandler(this.btnCompMaketDel_Click);
            // 
            // btnCompMaketAdd
            // 
            this.btnCompMaketAdd.Location = new System.Drawing.Point(22, 172);
            this.btnCompMaketAdd.Name = "btnCompMaketAdd";
            this.btnCompMaketAdd.Size = new System.Drawing.Size(178, 27);
            this.btnCompMaketAdd.TabIndex = 29;
            this.btnCompMaketAdd.Values.Text = "Добавить";
            this.btnCompMaketAdd.Click += new System.EventHandler(this.btnCompMaketAdd_Click);
            // 
            // chbComplicatedMaketLeader
            // 
            this.chbComplicatedMaketLeader.Location = new System.Drawing.Point(35, 7);
            this.chbComplicatedMaketLeader.Name = "chbComplicatedMaketLeader";
            this.chbComplicatedMaketLeader.Size = new System.Drawing.Size(312, 20);
            this.chbComplicatedMaketLeader.TabIndex = 94;
            this.chbComplicatedMaketLeader.Values.Text = "Режим составного макета (текущий макет - лидер)";
            this.chbComplicatedMaketLeader.CheckedChanged += new System.EventHandler(this.chbComplicatedMaketLeader_CheckedChanged);
            // 
            // tsChannelsWork
            // 
            this.tsChannelsWork.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tsChannelsWork.Controls.Add(this.kryptonPanel1);
            this.tsChannelsWork.Flags = 65534;
            this.tsChannelsWork.LastVisibleSet = true;
            this.tsChannelsWork.MinimumSize = new System.Drawing.Size(50, 50);
            this.tsChannelsWork.Name = "tsChannelsWork";
            this.tsChannelsWork.Size = new System.Drawing.Size(503, 274);
            this.tsChannelsWork.Text = "Склад макета";
            this.tsChannelsWork.ToolTipTitle = "Page ToolTip";
            this.tsChannelsWork.UniqueName = "41CF63B3908A4F9A5D9AAD916136DE9D";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.pnUzel);
            this.kryptonPanel1.Controls.Add(this.pnSvo);
            this.kryptonPanel1.Controls.Add(this.grbTypeFill);
            this.kryptonPanel1.Controls.Add(this.chkbListMaket);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(503, 274);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // pnUzel
            // 
            this.pnUzel.Controls.Add(this.lbUzel);
            this.pnUzel.Controls.Add(this.kryptonTextBox1);
            this.pnUzel.Location = new System.Drawing.Point(275, 115);
            this.pnUzel.Name = "pnUzel";
            this.pnUzel.Size = new System.Drawing.Size(209, 140);
            this.pnUzel.TabIndex = 3;
            this.pnUzel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnUzel_Paint);
            // 
            // lbUzel
            // 
            this.lbUzel.Location = new System.Drawing.Point(8, 13);
            this.lbUzel.Name = "lbUzel";
            this.lbUzel.Size = new System.Drawing.Size(65, 20);
            this.lbUzel.TabIndex = 3;
            this.lbUzel.Values.Text = "Значення";
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Location = new System.Drawing.Point(119, 11);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new System.Drawing.Size(83, 23);
            this.kryptonTextBox1.TabIndex = 2;
            // 
            // pnSvo
            // 
            this.pnSvo.Controls.Add(this.kryptonPanel2);
            this.pnSvo.Controls.Add(this.grbSpravka);
            this.pnSvo.Controls.Add(this.grbUzelName);
            this.pnSvo.Location = new System.Drawing.Point(25, 104);
            this.pnSvo.Name = "pnSvo";
            this.pnSvo.Size = new System.Drawing.Size(249, 149);
            this.pnSvo.TabIndex = 2;
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.cbVal);
            this.kryptonPanel2.Controls.Add(this.SelectedValue);
            this.kryptonPanel2.Controls.Add(this.lbValue);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 108);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size(249, 41);
            this.kryptonPanel2.TabIndex = 2;
            // 
            // cbVal
            // 
            this.cbVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVal.DropDownWidth = 121;
            this.cbVal.Location = new System.Drawing.Point(81, 7);
            this.cbVal.Name = "cbVal";
            this.cbVal.Size = new System.Drawing.Size(164, 21);
            this.cbVal.TabIndex = 2;
            this.cbVal.SelectedIndexChanged += new System.EventHandler(this.cbVal_SelectedIndexChanged);
            // 
            // SelectedValue
            // 
            this.SelectedValue.Location = new System.Drawing.Point(81, 6);
            this.SelectedValue.Name = "SelectedValue";
            this.SelectedValue.Size = new System.Drawing.Size(100, 23);
            this.SelectedValue.TabIndex = 1;
            this.SelectedValue.Visible = false;
            this.SelectedValue.TextChanged += new System.EventHandler(this.SelectedValue_TextChanged);
            // 
            // lbValue
            // 
            this.lbValue.Location = new System.Drawing.Point(10, 7);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(65, 20);
            this.lbValue.TabIndex = 0;
            this.lbValue.Values.Text = "Значення";
            // 
            // grbSpravka
            // 
            this.grbSpravka.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbSpravka.Location = new System.Drawing.Point(0, 51);
            this.grbSpravka.Name = "grbSpravka";
            // 
            // grbSpravka.Panel
            // 
            this.grbSpravka.Panel.Controls.Add(this.cmbUzelSpravka);
            this.grbSpravka.Size = new System.Drawing.Size(249, 51);
            this.grbSpravka.TabIndex = 1;
            this.grbSpravka.Values.Heading = "Список довідників вузла";
            // 
            // cmbUzelSpravka
            // 
            this.cmbUzelSpravka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbUzelSpravka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUzelSpravka.DropDownWidth = 420;
            this.cmbUzelSpravka.Location = new System.Drawing.Point(0, 0);
            this.cmbUzelSpravka.Name = "cmbUzelSpravka";
            this.cmbUzelSpravka.Size = new System.Drawing.Size(245, 21);
            this.cmbUzelSpravka.TabIndex = 0;
            this.cmbUzelSpravka.SelectedIndexChanged += new System.EventHandler(this.cmbUzelSpravka_SelectedIndexChanged);
            // 
            // grbUzelName
            // 
            this.grbUzelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbUzelName.Location = new System.Drawing.Point(0, 0);
            this.grbUzelName.Name = "grbUzelName";
            // 
            // grbUzelName.Panel
            // 
            this.grbUzelName.Panel.Controls.Add(this.cmbUzelTypes);
            this.grbUzelName.Size = new System.Drawing.Size(249, 51);
            this.grbUzelName.TabIndex = 0;
            this.grbUzelName.Values.Heading = "Список вузлів";
            // 
            // cmbUzelTypes
            // 
            this.cmbUzelTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbUzelTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUzelTypes.DropDownWidth = 245;
            this.cmbUzelTypes.Location = new System.Drawing.Point(0, 0);
            this.cmbUzelTypes.Name = "cmbUzelTypes";
            this.cmbUzelTypes.Size = new System.Drawing.Size(245, 21);
            this.cmbUzelTypes.TabIndex = 0;
            this.cmbUzelTypes.SelectedIndexChanged += new System.EventHandler(this.cmbUzelTypes_SelectedIndexChanged);
            // 
            // grbTypeFill
            // 
            this.grbTypeFill.Location = new System.Drawing.Point(25, 45);
            this.grbTypeFill.Name = "grbTypeFill";
            // 
            // grbTypeFill.Panel
            // 
            this.grbTypeFill.Panel.Controls.Add(this.cmbChooseRule);
            this.grbTypeFill.Size = new System.Drawing.Size(424, 57);
            this.grbTypeFill.TabIndex = 1;
            this.grbTypeFill.Values.Heading = "Набір правил формування списку точок макету";
            // 
            // cmbChooseRule
            // 
            this.cmbChooseRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbChooseRule.DropButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.cmbChooseRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChooseRule.DropDownWidth = 268;
            this.cmbChooseRule.Location = new System.Drawing.Point(0, 0);
            this.cmbChooseRule.Name = "cmbChooseRule";
            this.cmbChooseRule.Size = new System.Drawing.Size(420, 21);
            this.cmbChooseRule.TabIndex = 0;
            this.cmbChooseRule.SelectedIndexChanged += new System.EventHandler(this.cmbChooseRule_SelectedIndexChanged);
            // 
            // chkbListMaket
            // 
            this.chkbListMaket.Location = new System.Drawing.Point(25, 20);
            this.chkbListMaket.Name = "chkbListMaket";
            this.chkbListMaket.Size = new System.Drawing.Size(275, 20);
            this.chkbListMaket.TabIndex = 0;
            this.chkbListMaket.Values.Text = "Формувати список точок макету по правилу";
            this.chkbListMaket.CheckedChanged += new System.EventHandler(this.chkbListMaket_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(271, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 27);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(133, 322);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 27);
            this.btnOK.TabIndex = 10;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.Text = "Сохранить";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "#";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Название";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Название";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 200;
            // 
            // AddTask
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(505, 357);
            this.Controls.Add(this.panForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddTask";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки макета";
            this.Load += new System.EventHandler(this.AddTask_Load);
            this.Shown += new System.EventHandler(this.AddTask_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panForm)).EndInit();
            this.panForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TC)).EndInit();
            this.TC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsMain)).EndInit();
            this.tsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbMaketClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbMaketTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbTransportType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsMaket)).EndInit();
            this.tsMaket.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMaket)).EndInit();
            this.panMaket.ResumeLayout(false);
            this.panMaket.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbEnergyUnit.Panel)).EndInit();
            this.grbEnergyUnit.Panel.ResumeLayout(false);
            this.grbEnergyUnit.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbEnergyUnit)).EndInit();
            this.grbEnergyUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbFinal.Panel)).EndInit();
            this.grbFinal.Panel.ResumeLayout(false);
            this.grbFinal.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbFinal)).EndInit();
            this.grbFinal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbLossesUseType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbTextEncoding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsRound)).EndInit();
            this.tsRound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panNumbers)).EndInit();
            this.panNumbers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbNumberMask.Panel)).EndInit();
            this.grbNumberMask.Panel.ResumeLayout(false);
            this.grbNumberMask.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbNumberMask)).EndInit();
            this.grbNumberMask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbRounding.Panel)).EndInit();
            this.grbRounding.Panel.ResumeLayout(false);
            this.grbRounding.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbRounding)).EndInit();
            this.grbRounding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbRoundType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsDirections)).EndInit();
            this.tsDirections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDir)).EndInit();
            this.panDir.ResumeLayout(false);
            this.panDir.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceType.Panel)).EndInit();
            this.grbSourceType.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceType)).EndInit();
            this.grbSourceType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbQMask.Panel)).EndInit();
            this.grbQMask.Panel.ResumeLayout(false);
            this.grbQMask.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbQMask)).EndInit();
            this.grbQMask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbDrMask.Panel)).EndInit();
            this.grbDrMask.Panel.ResumeLayout(false);
            this.grbDrMask.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDrMask)).EndInit();
            this.grbDrMask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsEmail)).EndInit();
            this.tsEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panEmail)).EndInit();
            this.panEmail.ResumeLayout(false);
            this.panEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbEmails.Panel)).EndInit();
            this.grbEmails.Panel.ResumeLayout(false);
            this.grbEmails.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbEmails)).EndInit();
            this.grbEmails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsESign)).EndInit();
            this.tsESign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panEcp)).EndInit();
            this.panEcp.ResumeLayout(false);
            this.panEcp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbESign.Panel)).EndInit();
            this.grbESign.Panel.ResumeLayout(false);
            this.grbESign.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbESign)).EndInit();
            this.grbESign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsAdditional)).EndInit();
            this.tsAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panAdditional)).EndInit();
            this.panAdditional.ResumeLayout(false);
            this.flowLayoutPan.ResumeLayout(false);
            this.flowLayoutPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbMaketMaking.Panel)).EndInit();
            this.grbMaketMaking.Panel.ResumeLayout(false);
            this.grbMaketMaking.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbMaketMaking)).EndInit();
            this.grbMaketMaking.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbNodes.Panel)).EndInit();
            this.grbNodes.Panel.ResumeLayout(false);
            this.grbNodes.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbNodes)).EndInit();
            this.grbNodes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSendingNodeDenom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSelectNodeDenom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbAddFileParams.Panel)).EndInit();
            this.grbAddFileParams.Panel.ResumeLayout(false);
            this.grbAddFileParams.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbAddFileParams)).EndInit();
            this.grbAddFileParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbPrevios.Panel)).EndInit();
            this.grbPrevios.Panel.ResumeLayout(false);
            this.grbPrevios.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbPrevios)).EndInit();
            this.grbPrevios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsComplicatedMaket)).EndInit();
            this.tsComplicatedMaket.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panComplicated)).EndInit();
            this.panComplicated.ResumeLayout(false);
            this.panComplicated.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbComplicatedMakets.Panel)).EndInit();
            this.grbComplicatedMakets.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbComplicatedMakets)).EndInit();
            this.grbComplicatedMakets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panSlaveList)).EndInit();
            this.panSlaveList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSlaveList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsChannelsWork)).EndInit();
            this.tsChannelsWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUzel)).EndInit();
            this.pnUzel.ResumeLayout(false);
            this.pnUzel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnSvo)).EndInit();
            this.pnSvo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            this.kryptonPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbSpravka.Panel)).EndInit();
            this.grbSpravka.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSpravka)).EndInit();
            this.grbSpravka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbUzelSpravka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbUzelName.Panel)).EndInit();
            this.grbUzelName.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbUzelName)).EndInit();
            this.grbUzelName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbUzelTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbTypeFill.Panel)).EndInit();
            this.grbTypeFill.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbTypeFill)).EndInit();
            this.grbTypeFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbChooseRule)).EndInit();
            this.ResumeLayout(false);
        }

        #region Controls
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panForm;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator TC;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private System.Windows.Forms.PictureBox imgDirection;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtSortNum;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSortNum;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbMaketClass;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblMaketClass;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtObjectID;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblObjectID;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btMakeMask;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtFileMask;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblFileMask;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbIsActive;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtTaskName;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbMaketTypes;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbTransportType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblMaketType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTaskName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTransportType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDirection;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbH25AtNaturalPosition;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbEnergyUnit;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtMWt;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbtKWt;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbFinal;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFinalColon;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFinalCR;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbForecast;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTextEncoding;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtNullValue;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblNullValue;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbLossesUseType;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbWithout49_50HalfHour;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFullDataSending;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtDateMask;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtZeroValue;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtDecimalSeparator;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblZeroValue;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDateMask;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDecimalSeparator;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbKoef;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbTextEncoding;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbAutoCompensation;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRevertDr;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsRound;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panNumbers;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbNumberMask;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtNumberMask;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblNumberMask;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbRounding;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblRoundPlace;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRoundPlace;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblRoundType;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbRoundType;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsDirections;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDir;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbSourceType;
        private ARM.DataSourcesListControl cbListS;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSourceType;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbQMask;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRFour;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRThree;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRTwo;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudROne;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRFour;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRThree;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRTwo;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbROne;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbDrMask;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirRMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirRPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirAMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirAPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirRMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirRPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirAMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirAPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbNonUseRawIDasGroupID;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbEmails;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnReplaceAdress;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCopyAddresses;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnPasteAddresses;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnRemoveEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lstEmailReceivers;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtEmailReceiver;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnTextInbody;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox textEmailInbody;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblEmailInbodyText;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSubjectMask;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnTestEmail;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtEmailSubject;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label6;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsESign;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panEcp;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbESign;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbKeepOriginalFile;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lUsedSign;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSelESign;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edESign;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseESign;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsAdditional;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panAdditional;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPan;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDisablePokazRecalc;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbMaketMaking;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbUseTemplateParser;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbConvertToPDF;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbNodes;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSendingNodeDenom;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSelectNodeDenom;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSendingNodeDenom;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSelectNodeDenom;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblEmailParamDenom;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtEmailParamDenom;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbCreateAddFileFidersFromRP;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbAddFileParams;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAddFileESign;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddFileSelectESign;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtAddFileESign;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbAddFileUseESign;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbPrevios;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numDays;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFormMaketsPrevios;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsComplicatedMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panComplicated;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbComplicatedMakets;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSlaveList;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdSlaveList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cMark;
        private System.Windows.Forms.DataGridViewTextBoxColumn cId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNumInList;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTaskName;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCompMaketDel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCompMaketAdd;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbComplicatedMaketLeader;
        private ComponentFactory.Krypton.Navigator.KryptonPage tsChannelsWork;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnUzel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbUzel;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnSvo;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbVal;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox SelectedValue;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbValue;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbSpravka;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbUzelSpravka;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbUzelName;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbUzelTypes;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbTypeFill;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbChooseRule;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkbListMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private System.Windows.Forms.ToolTip toolTipNumberMask;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        #endregion
    }
}

using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
	public partial class addFider : KryptonForm
	{
		/// <summary>
		/// Builds the dialog's tabs; starts on the second tab, SelectedIndex 1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(addFider));
			kryptonButton1 = new KryptonButton();
			kryptonLabel8 = new KryptonLabel();
			kryptonLabel7 = new KryptonLabel();
			kryptonLabel6 = new KryptonLabel();
			kryptonLabel5 = new KryptonLabel();
			kryptonLabel4 = new KryptonLabel();
			kryptonLabel3 = new KryptonLabel();
			kryptonLabel2 = new KryptonLabel();
			kryptonLabel1 = new KryptonLabel();
			panBtn = new KryptonPanel();
			btnCancel = new KryptonButton();
			btnOK = new KryptonButton();
			TC = new KryptonNavigator();
			tsMain = new KryptonPage();
			pnl = new KryptonPanel();
			cbTransPower = new KryptonComboBox();
			lTransPower = new KryptonLabel();
			lEICCode = new KryptonLabel();
			edEICCode = new KryptonTextBox();
			cbRes = new KryptonComboBox();
			grbKoef = new GroupBox();
			edKtUH = new KryptonTextBox();
			edKtIH = new KryptonTextBox();
			LKtUL = new KryptonLabel();
			LKtIH = new KryptonLabel();
			LKtUH = new KryptonLabel();
			LKtIL = new KryptonLabel();
			LKT = new KryptonLabel();
			edKtIL = new KryptonTextBox();
			edKtUL = new KryptonTextBox();
			btKoef = new KryptonButton();
			edKT = new KryptonTextBox();
			lblRes = new KryptonLabel();
			lblNum = new KryptonLabel();
			lblName = new KryptonLabel();
			edName = new KryptonTextBox();
			edSortNum = new KryptonTextBox();
			edDTStart = new KryptonDateTimePicker();
			LDTStart = new KryptonLabel();
			tsDopParam = new KryptonPage();
			p3 = new KryptonPanel();
			groupBox1 = new GroupBox();
			btnInputRest = new KryptonButton();
			btnReplaceHistory = new KryptonButton();
			grbTime = new GroupBox();
			cbDSLT = new KryptonCheckBox();
			cbTimeZone = new KryptonComboBox();
			lblTimeZone = new KryptonLabel();
			grbOther = new GroupBox();
			lblFixedDay = new KryptonLabel();
			txtFixedDay = new KryptonTextBox();
			lPrc = new KryptonLabel();
			edCompensation = new KryptonNumericUpDown();
			lCompensation = new KryptonLabel();
			cbIsFixed = new KryptonCheckBox();
			lblDate = new KryptonLabel();
			lblCalcDay = new KryptonLabel();
			lblZoneSut = new KryptonLabel();
			nudCalcDay = new KryptonNumericUpDown();
			cbbZoneSut = new KryptonComboBox();
			grbNEK = new GroupBox();
			grbNEKDrIn = new GroupBox();
			rbtNEKAmIn = new KryptonRadioButton();
			rbtNEKApIn = new KryptonRadioButton();
			grbNEKDrOut = new GroupBox();
			rbtNEKApOut = new KryptonRadioButton();
			rbtNEKAmOut = new KryptonRadioButton();
			grbBalance = new GroupBox();
			grbDrIn = new GroupBox();
			rbtAmIn = new KryptonRadioButton();
			rbtApIn = new KryptonRadioButton();
			lblDr = new KryptonLabel();
			grbDrOut = new GroupBox();
			rbtApOut = new KryptonRadioButton();
			rbtAmOut = new KryptonRadioButton();
			cbbTypeCalc = new KryptonComboBox();
			lblTypeCalc = new KryptonLabel();
			grbInOut = new GroupBox();
			cbType = new KryptonComboBox();
			lblType = new KryptonLabel();
			tsBypass = new KryptonPage();
			p4 = new KryptonPanel();
			rb_BpReplace = new KryptonRadioButton();
			rb_BpSum = new KryptonRadioButton();
			btAddJur = new KryptonButton();
			dtSwitch = new DateTimePicker();
			grJournal = new KryptonDataGridView();
			dtBeg = new DataGridViewTextBoxColumn();
			dtEnd = new DataGridViewTextBoxColumn();
			btDelPeriod = new KryptonDataGridViewButtonColumn();
			lblSwitchJournal = new KryptonLabel();
			btSelBypass = new Button();
			edBypass = new KryptonTextBox();
			btDelBypass = new KryptonButton();
			lOB = new KryptonLabel();
			lblStateChangeDate = new KryptonLabel();
			lblCalcMode = new KryptonLabel();
			tsControl = new KryptonPage();
			scControl = new KryptonSplitContainer();
			grdControl = new KryptonDataGridView();
			grdControlParam = new KryptonDataGridView();
			lblParams = new KryptonLabel();
			tsMetrology = new KryptonPage();
			panelMetrology = new KryptonPanel();
			lblAccuracyClassTI = new KryptonLabel();
			lblAccuracyClassTU = new KryptonLabel();
			cbbAccuracyClassTU = new KryptonComboBox();
			cbbAccuracyClassTI = new KryptonComboBox();
			lblKVt2 = new KryptonLabel();
			tbMaxPower = new KryptonNumericUpDown();
			lblKVt1 = new KryptonLabel();
			tbConPower = new KryptonNumericUpDown();
			lblMaxPower = new KryptonLabel();
			lblConnectedPower = new KryptonLabel();
			cbPhase = new KryptonComboBox();
			lblElem = new KryptonLabel();
			lblIncl = new KryptonLabel();
			tsSchemes = new KryptonPage();
			kryptonPanel2 = new KryptonPanel();
			grdSchemes = new KryptonDataGridView();
			colId = new DataGridViewTextBoxColumn();
			colName = new DataGridViewTextBoxColumn();
			tabPageNodeParams = new KryptonPage();
			addNodeParams = new AddNodeParams();
			tabDataSource = new KryptonPage();
			grdDS = new KryptonDataGridView();
			nameDS = new DataGridViewTextBoxColumn();
			dateDS = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
			((ISupportInitialize)panBtn).BeginInit();
			panBtn.SuspendLayout();
			((ISupportInitialize)TC).BeginInit();
			TC.SuspendLayout();
			((ISupportInitialize)tsMain).BeginInit();
			tsMain.SuspendLayout();
			((ISupportInitialize)pnl).BeginInit();
			pnl.SuspendLayout();
			((ISupportInitialize)cbTransPower).BeginInit();
			((ISupportInitialize)cbRes).BeginInit();
			grbKoef.SuspendLayout();
			((ISupportInitialize)tsDopParam).BeginInit();
			tsDopParam.SuspendLayout();
			((ISupportInitialize)p3).BeginInit();
			p3.SuspendLayout();
			groupBox1.SuspendLayout();
			grbTime.SuspendLayout();
			((ISupportInitialize)cbTimeZone).BeginInit();
			grbOther.SuspendLayout();
			((ISupportInitialize)cbbZoneSut).BeginInit();
			grbNEK.SuspendLayout();
			grbNEKDrIn.SuspendLayout();
			grbNEKDrOut.SuspendLayout();
			grbBalance.SuspendLayout();
			grbDrIn.SuspendLayout();
			grbDrOut.SuspendLayout();
			((ISupportInitialize)cbbTypeCalc).BeginInit();
			grbInOut.SuspendLayout();
			((ISupportInitialize)cbType).BeginInit();
			((ISupportInitialize)tsBypass).BeginInit();
			tsBypass.SuspendLayout();
			((ISupportInitialize)p4).BeginInit();
			p4.SuspendLayout();
			((ISupportInitialize)grJournal).BeginInit();
			((ISupportInitialize)tsControl).BeginInit();
			tsControl.SuspendLayout();
			((ISupportInitialize)scControl).BeginInit();
			((ISupportInitialize)scControl.Panel1).BeginInit();
			scControl.Panel1.SuspendLayout();
			((ISupportInitialize)scControl.Panel2).BeginInit();
			scControl.Panel2.SuspendLayout();
			scControl.SuspendLayout();
			((ISupportInitialize)grdControl).BeginInit();
			((ISupportInitialize)grdControlParam).BeginInit();
			((ISupportInitialize)tsMetrology).BeginInit();
			tsMetrology.SuspendLayout();
			((ISupportInitialize)panelMetrology).BeginInit();
			panelMetrology.SuspendLayout();
			((ISupportInitialize)cbbAccuracyClassTU).BeginInit();
			((ISupportInitialize)cbbAccuracyClassTI).BeginInit();
			((ISupportInitialize)cbPhase).BeginInit();
			((ISupportInitialize)tsSchemes).BeginInit();
			tsSchemes.SuspendLayout();
			((ISupportInitialize)kryptonPanel2).BeginInit();
			kryptonPanel2.SuspendLayout();
			((ISupportInitialize)grdSchemes).BeginInit();
			((ISupportInitialize)tabPageNodeParams).BeginInit();
			tabPageNodeParams.SuspendLayout();
			((ISupportInitialize)tabDataSource).BeginInit();
			tabDataSource.SuspendLayout();
			((ISupportInitialize)grdDS).BeginInit();
			SuspendLayout();
			// kryptonButton1
			kryptonButton1.Location = new Point(282, 68);
			kryptonButton1.Name = "kryptonButton1";
			kryptonButton1.Size = new Size(26, 22);
			kryptonButton1.TabIndex = 73;
			kryptonButton1.Values.Text = "...";
			// kryptonLabel8
			kryptonLabel8.Location = new Point(9, 21);
			kryptonLabel8.Name = "kryptonLabel8";
			kryptonLabel8.Size = new Size(30, 19);
			kryptonLabel8.TabIndex = 72;
			kryptonLabel8.Values.Text = "Код";
			// kryptonLabel7
			kryptonLabel7.Location = new Point(8, 46);
			kryptonLabel7.Name = "kryptonLabel7";
			kryptonLabel7.Size = new Size(60, 19);
			kryptonLabel7.TabIndex = 71;
			kryptonLabel7.Values.Text = "Название";
			// kryptonLabel6
			kryptonLabel6.Location = new Point(8, 71);
			kryptonLabel6.Name = "kryptonLabel6";
			kryptonLabel6.Size = new Size(71, 19);
			kryptonLabel6.TabIndex = 70;
			kryptonLabel6.Values.Text = "Тип учета";
			// kryptonLabel5
			kryptonLabel5.Location = new Point(8, 94);
			kryptonLabel5.Name = "kryptonLabel5";
			kryptonLabel5.Size = new Size(73, 19);
			kryptonLabel5.TabIndex = 69;
			kryptonLabel5.Values.Text = "КТ тока выс.";
			// kryptonLabel4
			kryptonLabel4.Location = new Point(9, 120);
			kryptonLabel4.Name = "kryptonLabel4";
			kryptonLabel4.Size = new Size(72, 19);
			kryptonLabel4.TabIndex = 68;
			kryptonLabel4.Values.Text = "КТ тока низ.";
			// kryptonLabel3
			kryptonLabel3.Location = new Point(9, 146);
			kryptonLabel3.Name = "kryptonLabel3";
			kryptonLabel3.Size = new Size(115, 19);
			kryptonLabel3.TabIndex = 67;
			kryptonLabel3.Values.Text = "КТ напряжения выс.";
			// kryptonLabel2
			kryptonLabel2.Location = new Point(9, 172);
			kryptonLabel2.Name = "kryptonLabel2";
			kryptonLabel2.Size = new Size(114, 19);
			kryptonLabel2.TabIndex = 66;
			kryptonLabel2.Values.Text = "КТ напряжения низ.";
			// kryptonLabel1
			kryptonLabel1.Location = new Point(9, 198);
			kryptonLabel1.Name = "kryptonLabel1";
			kryptonLabel1.Size = new Size(90, 19);
			kryptonLabel1.TabIndex = 65;
			kryptonLabel1.Values.Text = "Дата установки";
			// panBtn
			panBtn.Controls.Add(btnCancel);
			panBtn.Controls.Add(btnOK);
			panBtn.Dock = DockStyle.Bottom;
			panBtn.Location = new Point(0, 457);
			panBtn.Name = "panBtn";
			panBtn.PanelBackStyle = (PaletteBackStyle)55;
			panBtn.Size = new Size(405, 44);
			panBtn.TabIndex = 4;
			// btnCancel
			btnCancel.Anchor = AnchorStyles.Bottom;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(220, 11);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(109, 24);
			btnCancel.TabIndex = 11;
			btnCancel.Values.Image = (Image)resources.GetObject("btnCancel.Values.Image");
			btnCancel.Values.Text = "Отмена";
			btnCancel.Click += btnCancel_Click;
			// btnOK
			btnOK.Anchor = AnchorStyles.Bottom;
			btnOK.Location = new Point(82, 11);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(109, 24);
			btnOK.TabIndex = 10;
			btnOK.Values.Image = (Image)resources.GetObject("btnOK.Values.Image");
			btnOK.Values.Text = "Добавить";
			btnOK.Click += btnOK_Click;
			// TC
			TC.AllowPageReorder = false;
			TC.Bar.ItemMaximumSize = new Size(300, 300);
			TC.Button.CloseButtonDisplay = ButtonDisplay.Hide;
			TC.Dock = DockStyle.Fill;
			TC.Location = new Point(0, 0);
			TC.Name = "TC";
			TC.Pages.AddRange(new KryptonPage[]
			{
				tsMain,
				tsDopParam,
				tsBypass,
				tsControl,
				tsMetrology,
				tsSchemes,
				tabPageNodeParams,
				tabDataSource
			});
			TC.SelectedIndex = 1;
			TC.Size = new Size(405, 457);
			TC.TabIndex = 0;
			TC.SelectedPageChanged += TC_SelectedIndexChanged;
			// tsMain
			tsMain.AutoHiddenSlideSize = new Size(200, 200);
			tsMain.Controls.Add(pnl);
			tsMain.Flags = 65534;
			tsMain.LastVisibleSet = true;
			tsMain.MinimumSize = new Size(50, 50);
			tsMain.Name = "tsMain";
			tsMain.Size = new Size(403, 430);
			tsMain.Text = "Основная";
			tsMain.ToolTipTitle = "Page ToolTip";
			tsMain.UniqueName = "89003E94D6FC40EEB8A6A62D0284F99A";
			// pnl
			pnl.Controls.Add(cbTransPower);
			pnl.Controls.Add(lTransPower);
			pnl.Controls.Add(lEICCode);
			pnl.Controls.Add(edEICCode);
			pnl.Controls.Add(cbRes);
			pnl.Controls.Add(grbKoef);
			pnl.Controls.Add(lblRes);
			pnl.Controls.Add(lblNum);
			pnl.Controls.Add(lblName);
			pnl.Controls.Add(edName);
			pnl.Controls.Add(edSortNum);
			pnl.Controls.Add(edDTStart);
			pnl.Controls.Add(LDTStart);
			pnl.Dock = DockStyle.Fill;
			pnl.Location = new Point(0, 0);
			pnl.Name = "pnl";
			pnl.PanelBackStyle = (PaletteBackStyle)55;
			pnl.Size = new Size(403, 430);
			pnl.TabIndex = 0;
			// cbTransPower
			cbTransPower.DropDownHeight = 225;
			cbTransPower.DropDownStyle = ComboBoxStyle.DropDownList;
			cbTransPower.DropDownWidth = 207;
			cbTransPower.Location = new Point(173, 269);
			cbTransPower.Name = "cbTransPower";
			cbTransPower.Size = new Size(192, 21);
			cbTransPower.TabIndex = 81;
			// lTransPower
			lTransPower.Location = new Point(17, 271);
			lTransPower.Name = "lTransPower";
			lTransPower.Size = new Size(152, 20);
			lTransPower.TabIndex = 82;
			lTransPower.Values.Text = "Силовой трансформатор";
			// lEICCode
			lEICCode.Location = new Point(36, 85);
			lEICCode.Name = "lEICCode";
			lEICCode.Size = new Size(53, 20);
			lEICCode.TabIndex = 79;
			lEICCode.Values.Text = "EIC-код";
			// edEICCode
			edEICCode.BackColor = SystemColors.Window;
			edEICCode.Location = new Point(134, 83);
			edEICCode.MaxLength = 20;
			edEICCode.Name = "edEICCode";
			edEICCode.Size = new Size(207, 23);
			edEICCode.TabIndex = 78;
			edEICCode.TextChanged += edEICCode_TextChanged;
			edEICCode.Enter += edEICCode_Enter;
			edEICCode.Leave += edEICCode_Leave;
			// cbRes
			cbRes.DropDownHeight = 225;
			cbRes.DropDownStyle = ComboBoxStyle.DropDownList;
			cbRes.DropDownWidth = 207;
			cbRes.Location = new Point(134, 4);
			cbRes.Name = "cbRes";
			cbRes.Size = new Size(207, 21);
			cbRes.TabIndex = 0;
			cbRes.SelectedIndexChanged += cbRes_SelectedIndexChanged;
			// grbKoef
			grbKoef.BackColor = Color.Transparent;
			grbKoef.Controls.Add(edKtUH);
			grbKoef.Controls.Add(edKtIH);
			grbKoef.Controls.Add(LKtUL);
			grbKoef.Controls.Add(LKtIH);
			grbKoef.Controls.Add(LKtUH);
			grbKoef.Controls.Add(LKtIL);
			grbKoef.Controls.Add(LKT);
			grbKoef.Controls.Add(edKtIL);
			grbKoef.Controls.Add(edKtUL);
			grbKoef.Controls.Add(btKoef);
			grbKoef.Controls.Add(edKT);
			grbKoef.Location = new Point(17, 115);
			grbKoef.Name = "grbKoef";
			grbKoef.Size = new Size(348, 147);
			grbKoef.TabIndex = 3;
			grbKoef.TabStop = false;
			grbKoef.Text = "Коэффициент трансформации";
			// edKtUH
			edKtUH.BackColor = SystemColors.Window;
			edKtUH.Location = new Point(156, 65);
			edKtUH.Name = "edKtUH";
			edKtUH.Size = new Size(168, 23);
			edKtUH.TabIndex = 5;
			edKtUH.Text = "1";
			edKtUH.TextChanged += KTChange;
			// edKtIH
			edKtIH.BackColor = SystemColors.Window;
			edKtIH.Location = new Point(156, 19);
			edKtIH.Name = "edKtIH";
			edKtIH.Size = new Size(168, 23);
			edKtIH.TabIndex = 4;
			edKtIH.Text = "1";
			edKtIH.TextChanged += KTChange;
			// LKtUL
			LKtUL.Location = new Point(19, 88);
			LKtUL.Name = "LKtUL";
			LKtUL.Size = new Size(124, 20);
			LKtUL.TabIndex = 66;
			LKtUL.Values.Text = "КТ напряжения низ.";
			// LKtIH
			LKtIH.Location = new Point(18, 19);
			LKtIH.Name = "LKtIH";
			LKtIH.Size = new Size(79, 20);
			LKtIH.TabIndex = 69;
			LKtIH.Values.Text = "КТ тока выс.";
			// LKtUH
			LKtUH.Location = new Point(19, 65);
			LKtUH.Name = "LKtUH";
			LKtUH.Size = new Size(125, 20);
			LKtUH.TabIndex = 67;
			LKtUH.Values.Text = "КТ напряжения выс.";
			// LKtIL
			LKtIL.Location = new Point(19, 42);
			LKtIL.Name = "LKtIL";
			LKtIL.Size = new Size(78, 20);
			LKtIL.TabIndex = 68;
			LKtIL.Values.Text = "КТ тока низ.";
			// LKT
			LKT.Location = new Point(19, 114);
			LKT.Name = "LKT";
			LKT.Size = new Size(66, 20);
			LKT.TabIndex = 80;
			LKT.Values.Text = "КТ общий";
			// edKtIL
			edKtIL.BackColor = SystemColors.Window;
			edKtIL.Location = new Point(156, 42);
			edKtIL.Name = "edKtIL";
			edKtIL.Size = new Size(168, 23);
			edKtIL.TabIndex = 4;
			edKtIL.Text = "1";
			edKtIL.TextChanged += KTChange;
			// edKtUL
			edKtUL.BackColor = SystemColors.Window;
			edKtUL.Location = new Point(156, 88);
			edKtUL.Name = "edKtUL";
			edKtUL.Size = new Size(168, 23);
			edKtUL.TabIndex = 6;
			edKtUL.Text = "1";
			edKtUL.TextChanged += KTChange;
			// btKoef
			btKoef.Location = new Point(255, 112);
			btKoef.Name = "btKoef";
			btKoef.Size = new Size(69, 24);
			btKoef.TabIndex = 8;
			btKoef.Values.Text = "Изменить";
			btKoef.Click += btKoef_Click;
			// edKT
			edKT.AcceptsReturn = true;
			edKT.BackColor = SystemColors.Control;
			edKT.Location = new Point(156, 113);
			edKT.Name = "edKT";
			edKT.ReadOnly = true;
			edKT.Size = new Size(96, 23);
			edKT.TabIndex = 7;
			edKT.TabStop = false;
			edKT.Text = "1";
			// lblRes
			lblRes.Location = new Point(37, 6);
			lblRes.Name = "lblRes";
			lblRes.Size = new Size(80, 20);
			lblRes.TabIndex = 77;
			lblRes.Values.Text = "Вид ресурса";
			// lblNum
			lblNum.Location = new Point(37, 35);
			lblNum.Name = "lblNum";
			lblNum.Size = new Size(47, 20);
			lblNum.TabIndex = 72;
			lblNum.Values.Text = "№ п/п";
			// lblName
			lblName.Location = new Point(36, 59);
			lblName.Name = "lblName";
			lblName.Size = new Size(65, 20);
			lblName.TabIndex = 71;
			lblName.Values.Text = "Название";
			// edName
			edName.BackColor = SystemColors.Window;
			edName.Location = new Point(134, 57);
			edName.Name = "edName";
			edName.Size = new Size(207, 23);
			edName.TabIndex = 2;
			// edSortNum
			edSortNum.BackColor = SystemColors.Window;
			edSortNum.Location = new Point(134, 31);
			edSortNum.Name = "edSortNum";
			edSortNum.Size = new Size(100, 23);
			edSortNum.TabIndex = 1;
			// edDTStart
			edDTStart.CalendarTodayDate = new DateTime(2013, 2, 26, 0, 0, 0, 0);
			edDTStart.Location = new Point(134, 387);
			edDTStart.Name = "edDTStart";
			edDTStart.Size = new Size(207, 21);
			edDTStart.TabIndex = 9;
			edDTStart.TabStop = false;
			edDTStart.Visible = false;
			edDTStart.Enter += edDTStart_Enter;
			// LDTStart
			LDTStart.Location = new Point(36, 387);
			LDTStart.Name = "LDTStart";
			LDTStart.Size = new Size(97, 20);
			LDTStart.TabIndex = 65;
			LDTStart.Values.Text = "Дата установки";
			LDTStart.Visible = false;
			// tsDopParam
			tsDopParam.AutoHiddenSlideSize = new Size(200, 200);
			tsDopParam.Controls.Add(p3);
			tsDopParam.Flags = 65534;
			tsDopParam.LastVisibleSet = true;
			tsDopParam.MinimumSize = new Size(50, 50);
			tsDopParam.Name = "tsDopParam";
			tsDopParam.Size = new Size(403, 430);
			tsDopParam.Text = "Доп.параметры";
			tsDopParam.ToolTipTitle = "Page ToolTip";
			tsDopParam.UniqueName = "1B85CD6052DA4500378E3B99F3706D98";
			// p3
			p3.Controls.Add(groupBox1);
			p3.Controls.Add(grbTime);
			p3.Controls.Add(grbOther);
			p3.Controls.Add(grbNEK);
			p3.Controls.Add(grbBalance);
			p3.Controls.Add(grbInOut);
			p3.Dock = DockStyle.Fill;
			p3.Location = new Point(0, 0);
			p3.Name = "p3";
			p3.PanelBackStyle = (PaletteBackStyle)55;
			p3.Size = new Size(403, 430);
			p3.TabIndex = 26;
			// groupBox1
			groupBox1.BackColor = Color.Transparent;
			groupBox1.Controls.Add(btnInputRest);
			groupBox1.Controls.Add(btnReplaceHistory);
			groupBox1.Dock = DockStyle.Top;
			groupBox1.Location = new Point(0, 364);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(403, 44);
			groupBox1.TabIndex = 3;
			groupBox1.TabStop = false;
			// btnInputRest
			btnInputRest.Location = new Point(154, 12);
			btnInputRest.Name = "btnInputRest";
			btnInputRest.Size = new Size(125, 24);
			btnInputRest.TabIndex = 90;
			btnInputRest.Values.Text = "Входной остаток";
			btnInputRest.Click += btnInputRest_Click;
			// btnReplaceHistory
			btnReplaceHistory.Location = new Point(23, 12);
			btnReplaceHistory.Name = "btnReplaceHistory";
			btnReplaceHistory.Size = new Size(125, 24);
			btnReplaceHistory.TabIndex = 89;
			btnReplaceHistory.Values.Text = "История замен";
			btnReplaceHistory.Click += btnReplaceHistory_Click;
			// grbTime
			grbTime.BackColor = Color.Transparent;
			grbTime.Controls.Add(cbDSLT);
			grbTime.Controls.Add(cbTimeZone);
			grbTime.Controls.Add(lblTimeZone);
			grbTime.Dock = DockStyle.Top;
			grbTime.Location = new Point(0, 302);
			grbTime.Name = "grbTime";
			grbTime.Size = new Size(403, 62);
			grbTime.TabIndex = 2;
			grbTime.TabStop = false;
			grbTime.Text = "Настойка времени";
			// cbDSLT
			cbDSLT.Checked = true;
			cbDSLT.CheckState = CheckState.Checked;
			cbDSLT.Location = new Point(6, 37);
			cbDSLT.Name = "cbDSLT";
			cbDSLT.RightToLeft = RightToLeft.Yes;
			cbDSLT.Size = new Size(169, 20);
			cbDSLT.TabIndex = 12;
			cbDSLT.Values.Text = "Переход на летнее время";
			// cbTimeZone
			cbTimeZone.DropDownStyle = ComboBoxStyle.DropDownList;
			cbTimeZone.DropDownWidth = 341;
			cbTimeZone.Location = new Point(100, 12);
			cbTimeZone.Name = "cbTimeZone";
			cbTimeZone.Size = new Size(274, 21);
			cbTimeZone.TabIndex = 11;
			// lblTimeZone
			lblTimeZone.Location = new Point(6, 14);
			lblTimeZone.Name = "lblTimeZone";
			lblTimeZone.Size = new Size(89, 20);
			lblTimeZone.TabIndex = 1;
			lblTimeZone.Values.Text = "Часовой пояс";
			// grbOther
			grbOther.BackColor = Color.Transparent;
			grbOther.Controls.Add(lblFixedDay);
			grbOther.Controls.Add(txtFixedDay);
			grbOther.Controls.Add(lPrc);
			grbOther.Controls.Add(edCompensation);
			grbOther.Controls.Add(lCompensation);
			grbOther.Controls.Add(cbIsFixed);
			grbOther.Controls.Add(lblDate);
			grbOther.Controls.Add(lblCalcDay);
			grbOther.Controls.Add(lblZoneSut);
			grbOther.Controls.Add(nudCalcDay);
			grbOther.Controls.Add(cbbZoneSut);
			grbOther.Dock = DockStyle.Top;
			grbOther.Location = new Point(0, 159);
			grbOther.Name = "grbOther";
			grbOther.Size = new Size(403, 143);
			grbOther.TabIndex = 1;
			grbOther.TabStop = false;
			grbOther.Text = "Расширенные параметры";
			// lblFixedDay
			lblFixedDay.Location = new Point(6, 86);
			lblFixedDay.Name = "lblFixedDay";
			lblFixedDay.Size = new Size(165, 20);
			lblFixedDay.TabIndex = 100;
			lblFixedDay.Values.Text = "Данные зафиксированы до";
			lblFixedDay.Visible = false;
			// txtFixedDay
			txtFixedDay.BackColor = SystemColors.Window;
			txtFixedDay.Enabled = false;
			txtFixedDay.Location = new Point(184, 86);
			txtFixedDay.Name = "txtFixedDay";
			txtFixedDay.Size = new Size(125, 23);
			txtFixedDay.TabIndex = 99;
			txtFixedDay.TextAlign = HorizontalAlignment.Right;
			txtFixedDay.Visible = false;
			// lPrc
			lPrc.Location = new Point(309, 110);
			lPrc.Name = "lPrc";
			lPrc.Size = new Size(21, 20);
			lPrc.TabIndex = 98;
			lPrc.Values.Text = "%";
			// edCompensation
			edCompensation.Location = new Point(269, 109);
			edCompensation.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			edCompensation.Name = "edCompensation";
			edCompensation.Size = new Size(40, 22);
			edCompensation.TabIndex = 97;
			// lCompensation
			lCompensation.Location = new Point(6, 111);
			lCompensation.Name = "lCompensation";
			lCompensation.Size = new Size(248, 20);
			lCompensation.TabIndex = 96;
			lCompensation.Values.Text = "Максимальный размер автокомпенсации";
			// cbIsFixed
			cbIsFixed.Location = new Point(6, 62);
			cbIsFixed.Name = "cbIsFixed";
			cbIsFixed.RightToLeft = RightToLeft.Yes;
			cbIsFixed.Size = new Size(286, 20);
			cbIsFixed.TabIndex = 2;
			cbIsFixed.Values.Text = "Проводить компенсацию и фиксацию данных";
			cbIsFixed.CheckedChanged += cbIsFixed_CheckedChanged;
			// lblDate
			lblDate.Location = new Point(268, 13);
			lblDate.Name = "lblDate";
			lblDate.Size = new Size(44, 20);
			lblDate.TabIndex = 95;
			lblDate.Values.Text = "число";
			// lblCalcDay
			lblCalcDay.Location = new Point(6, 14);
			lblCalcDay.Name = "lblCalcDay";
			lblCalcDay.Size = new Size(101, 20);
			lblCalcDay.TabIndex = 90;
			lblCalcDay.Values.Text = "Расчетный день";
			// lblZoneSut
			lblZoneSut.Location = new Point(6, 38);
			lblZoneSut.Name = "lblZoneSut";
			lblZoneSut.Size = new Size(83, 20);
			lblZoneSut.TabIndex = 91;
			lblZoneSut.Values.Text = "Зонный учет";
			// nudCalcDay
			nudCalcDay.Location = new Point(184, 12);
			nudCalcDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
			nudCalcDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			nudCalcDay.Name = "nudCalcDay";
			nudCalcDay.Size = new Size(78, 22);
			nudCalcDay.TabIndex = 0;
			nudCalcDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// cbbZoneSut
			cbbZoneSut.DropDownStyle = ComboBoxStyle.DropDownList;
			cbbZoneSut.DropDownWidth = 72;
			cbbZoneSut.Location = new Point(184, 37);
			cbbZoneSut.Name = "cbbZoneSut";
			cbbZoneSut.Size = new Size(190, 21);
			cbbZoneSut.TabIndex = 1;
			// grbNEK
			grbNEK.BackColor = Color.Transparent;
			grbNEK.Controls.Add(grbNEKDrIn);
			grbNEK.Controls.Add(grbNEKDrOut);
			grbNEK.Dock = DockStyle.Top;
			grbNEK.Location = new Point(0, 109);
			grbNEK.Name = "grbNEK";
			grbNEK.Size = new Size(403, 50);
			grbNEK.TabIndex = 5;
			grbNEK.TabStop = false;
			grbNEK.Text = "Направления НЕК";
			// grbNEKDrIn
			grbNEKDrIn.Controls.Add(rbtNEKAmIn);
			grbNEKDrIn.Controls.Add(rbtNEKApIn);
			grbNEKDrIn.Location = new Point(184, 9);
			grbNEKDrIn.Name = "grbNEKDrIn";
			grbNEKDrIn.Size = new Size(85, 33);
			grbNEKDrIn.TabIndex = 99;
			grbNEKDrIn.TabStop = false;
			grbNEKDrIn.Text = "IN";
			// rbtNEKAmIn
			rbtNEKAmIn.Checked = true;
			rbtNEKAmIn.Location = new Point(45, 11);
			rbtNEKAmIn.Name = "rbtNEKAmIn";
			rbtNEKAmIn.Size = new Size(35, 20);
			rbtNEKAmIn.TabIndex = 97;
			rbtNEKAmIn.Values.Text = "A-";
			// rbtNEKApIn
			rbtNEKApIn.Location = new Point(6, 11);
			rbtNEKApIn.Name = "rbtNEKApIn";
			rbtNEKApIn.Size = new Size(39, 20);
			rbtNEKApIn.TabIndex = 96;
			rbtNEKApIn.Values.Text = "A+";
			rbtNEKApIn.CheckedChanged += rbtNEKApIn_CheckedChanged;
			// grbNEKDrOut
			grbNEKDrOut.Controls.Add(rbtNEKApOut);
			grbNEKDrOut.Controls.Add(rbtNEKAmOut);
			grbNEKDrOut.Location = new Point(289, 9);
			grbNEKDrOut.Name = "grbNEKDrOut";
			grbNEKDrOut.Size = new Size(85, 33);
			grbNEKDrOut.TabIndex = 98;
			grbNEKDrOut.TabStop = false;
			grbNEKDrOut.Text = "OUT";
			// rbtNEKApOut
			rbtNEKApOut.Checked = true;
			rbtNEKApOut.Location = new Point(6, 11);
			rbtNEKApOut.Name = "rbtNEKApOut";
			rbtNEKApOut.Size = new Size(39, 20);
			rbtNEKApOut.TabIndex = 94;
			rbtNEKApOut.Values.Text = "A+";
			rbtNEKApOut.CheckedChanged += rbtNEKApOut_CheckedChanged;
			// rbtNEKAmOut
			rbtNEKAmOut.Location = new Point(45, 11);
			rbtNEKAmOut.Name = "rbtNEKAmOut";
			rbtNEKAmOut.Size = new Size(35, 20);
			rbtNEKAmOut.TabIndex = 95;
			rbtNEKAmOut.Values.Text = "A-";
			// grbBalance
			grbBalance.BackColor = Color.Transparent;
			grbBalance.Controls.Add(grbDrIn);
			grbBalance.Controls.Add(lblDr);
			grbBalance.Controls.Add(grbDrOut);
			grbBalance.Controls.Add(cbbTypeCalc);
			grbBalance.Controls.Add(lblTypeCalc);
			grbBalance.Dock = DockStyle.Top;
			grbBalance.Location = new Point(0, 34);
			grbBalance.Name = "grbBalance";
			grbBalance.Size = new Size(403, 75);
			grbBalance.TabIndex = 4;
			grbBalance.TabStop = false;
			grbBalance.Text = "Баланс";
			// grbDrIn
			grbDrIn.Controls.Add(rbtAmIn);
			grbDrIn.Controls.Add(rbtApIn);
			grbDrIn.Location = new Point(184, 38);
			grbDrIn.Name = "grbDrIn";
			grbDrIn.Size = new Size(85, 33);
			grbDrIn.TabIndex = 99;
			grbDrIn.TabStop = false;
			grbDrIn.Text = "Прием";
			// rbtAmIn
			rbtAmIn.Location = new Point(45, 11);
			rbtAmIn.Name = "rbtAmIn";
			rbtAmIn.Size = new Size(35, 20);
			rbtAmIn.TabIndex = 97;
			rbtAmIn.Values.Text = "A-";
			// rbtApIn
			rbtApIn.Checked = true;
			rbtApIn.Location = new Point(6, 11);
			rbtApIn.Name = "rbtApIn";
			rbtApIn.Size = new Size(39, 20);
			rbtApIn.TabIndex = 96;
			rbtApIn.Values.Text = "A+";
			rbtApIn.CheckedChanged += rbtApIn_CheckedChanged;
			// lblDr
			lblDr.Location = new Point(6, 46);
			lblDr.Name = "lblDr";
			lblDr.Size = new Size(87, 20);
			lblDr.TabIndex = 100;
			lblDr.Values.Text = "Направление";
			// grbDrOut
			grbDrOut.Controls.Add(rbtApOut);
			grbDrOut.Controls.Add(rbtAmOut);
			grbDrOut.Location = new Point(289, 38);
			grbDrOut.Name = "grbDrOut";
			grbDrOut.Size = new Size(85, 33);
			grbDrOut.TabIndex = 98;
			grbDrOut.TabStop = false;
			grbDrOut.Text = "Отпуск";
			// rbtApOut
			rbtApOut.Location = new Point(6, 11);
			rbtApOut.Name = "rbtApOut";
			rbtApOut.Size = new Size(39, 20);
			rbtApOut.TabIndex = 94;
			rbtApOut.Values.Text = "A+";
			rbtApOut.CheckedChanged += rbtApOut_CheckedChanged;
			// rbtAmOut
			rbtAmOut.Checked = true;
			rbtAmOut.Location = new Point(45, 11);
			rbtAmOut.Name = "rbtAmOut";
			rbtAmOut.Size = new Size(35, 20);
			rbtAmOut.TabIndex = 95;
			rbtAmOut.Values.Text = "A-";
			// cbbTypeCalc
			cbbTypeCalc.DropDownStyle = ComboBoxStyle.DropDownList;
			cbbTypeCalc.DropDownWidth = 72;
			cbbTypeCalc.Location = new Point(184, 12);
			cbbTypeCalc.Name = "cbbTypeCalc";
			cbbTypeCalc.Size = new Size(190, 21);
			cbbTypeCalc.TabIndex = 97;
			// lblTypeCalc
			lblTypeCalc.Location = new Point(6, 14);
			lblTypeCalc.Name = "lblTypeCalc";
			lblTypeCalc.Size = new Size(79, 20);
			lblTypeCalc.TabIndex = 96;
			lblTypeCalc.Values.Text = "Тип расчета";
			// grbInOut
			grbInOut.BackColor = Color.Transparent;
			grbInOut.Controls.Add(cbType);
			grbInOut.Controls.Add(lblType);
			grbInOut.Dock = DockStyle.Top;
			grbInOut.Location = new Point(0, 0);
			grbInOut.Name = "grbInOut";
			grbInOut.Size = new Size(403, 34);
			grbInOut.TabIndex = 0;
			grbInOut.TabStop = false;
			// cbType
			cbType.DropDownStyle = ComboBoxStyle.DropDownList;
			cbType.DropDownWidth = 72;
			cbType.Location = new Point(184, 9);
			cbType.Name = "cbType";
			cbType.Size = new Size(190, 21);
			cbType.TabIndex = 92;
			// lblType
			lblType.Location = new Point(6, 10);
			lblType.Name = "lblType";
			lblType.Size = new Size(65, 20);
			lblType.TabIndex = 98;
			lblType.Values.Text = "Тип учета";
			// tsBypass
			tsBypass.AutoHiddenSlideSize = new Size(200, 200);
			tsBypass.Controls.Add(p4);
			tsBypass.Flags = 65534;
			tsBypass.LastVisibleSet = true;
			tsBypass.MinimumSize = new Size(50, 50);
			tsBypass.Name = "tsBypass";
			tsBypass.Size = new Size(403, 435);
			tsBypass.Text = "Обх. выключатель";
			tsBypass.ToolTipTitle = "Page ToolTip";
			tsBypass.UniqueName = "5590C729E1F845E3978F3792B91B1E78";
			// p4
			p4.Controls.Add(rb_BpReplace);
			p4.Controls.Add(rb_BpSum);
			p4.Controls.Add(btAddJur);
			p4.Controls.Add(dtSwitch);
			p4.Controls.Add(grJournal);
			p4.Controls.Add(lblSwitchJournal);
			p4.Controls.Add(btSelBypass);
			p4.Controls.Add(edBypass);
			p4.Controls.Add(btDelBypass);
			p4.Controls.Add(lOB);
			p4.Controls.Add(lblStateChangeDate);
			p4.Controls.Add(lblCalcMode);
			p4.Dock = DockStyle.Fill;
			p4.Location = new Point(0, 0);
			p4.Name = "p4";
			p4.PanelBackStyle = (PaletteBackStyle)55;
			p4.Size = new Size(403, 435);
			p4.TabIndex = 0;
			// rb_BpReplace
			rb_BpReplace.Location = new Point(235, 55);
			rb_BpReplace.Name = "rb_BpReplace";
			rb_BpReplace.Size = new Size(88, 20);
			rb_BpReplace.TabIndex = 5;
			rb_BpReplace.Values.Text = "Замещение";
			rb_BpReplace.CheckedChanged += rb_BpSum_CheckedChanged;
			// rb_BpSum
			rb_BpSum.Checked = true;
			rb_BpSum.Location = new Point(143, 55);
			rb_BpSum.Name = "rb_BpSum";
			rb_BpSum.Size = new Size(60, 20);
			rb_BpSum.TabIndex = 4;
			rb_BpSum.Values.Text = "Сумма";
			rb_BpSum.CheckedChanged += rb_BpSum_CheckedChanged;
			// btAddJur
			btAddJur.Enabled = false;
			btAddJur.Location = new Point(215, 334);
			btAddJur.Name = "btAddJur";
			btAddJur.Size = new Size(109, 24);
			btAddJur.TabIndex = 8;
			btAddJur.Values.Text = "Переключить";
			btAddJur.Click += btAddJur_Click;
			// dtSwitch
			dtSwitch.Enabled = false;
			dtSwitch.Format = DateTimePickerFormat.Custom;
			dtSwitch.Location = new Point(21, 337);
			dtSwitch.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			dtSwitch.Name = "dtSwitch";
			dtSwitch.Size = new Size(178, 20);
			dtSwitch.TabIndex = 7;
			dtSwitch.TabStop = false;
			dtSwitch.ValueChanged += dtSwitch_ValueChanged;
			dtSwitch.Validating += dtSwitch_Validating;
			// grJournal
			grJournal.AllowUserToAddRows = false;
			grJournal.AllowUserToDeleteRows = false;
			grJournal.Columns.AddRange(new DataGridViewColumn[]
			{
				dtBeg,
				dtEnd,
				btDelPeriod
			});
			grJournal.Location = new Point(20, 101);
			grJournal.Name = "grJournal";
			grJournal.ReadOnly = true;
			grJournal.RowHeadersWidth = 20;
			grJournal.Size = new Size(355, 211);
			grJournal.TabIndex = 6;
			grJournal.CellContentClick += grJournal_CellContentClick;
			// dtBeg
			dtBeg.DataPropertyName = "dtBeg";
			dtBeg.HeaderText = "Дата включения";
			dtBeg.MaxInputLength = 50;
			dtBeg.Name = "dtBeg";
			dtBeg.ReadOnly = true;
			dtBeg.Width = 142;
			// dtEnd
			dtEnd.DataPropertyName = "dtEnd";
			dtEnd.HeaderText = "Дата отключения";
			dtEnd.MaxInputLength = 50;
			dtEnd.Name = "dtEnd";
			dtEnd.ReadOnly = true;
			dtEnd.Width = 142;
			// btDelPeriod
			btDelPeriod.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			btDelPeriod.DataPropertyName = "dx";
			btDelPeriod.HeaderText = "x";
			btDelPeriod.Name = "btDelPeriod";
			btDelPeriod.ReadOnly = true;
			btDelPeriod.Resizable = DataGridViewTriState.False;
			btDelPeriod.Text = "x";
			btDelPeriod.Width = 28;
			// lblSwitchJournal
			lblSwitchJournal.Location = new Point(23, 83);
			lblSwitchJournal.Name = "lblSwitchJournal";
			lblSwitchJournal.Size = new Size(143, 20);
			lblSwitchJournal.TabIndex = 84;
			lblSwitchJournal.Values.Text = "Журнал переключений";
			// btSelBypass
			btSelBypass.BackColor = SystemColors.GradientActiveCaption;
			btSelBypass.Location = new Point(322, 30);
			btSelBypass.Name = "btSelBypass";
			btSelBypass.Size = new Size(24, 21);
			btSelBypass.TabIndex = 2;
			btSelBypass.Text = "...";
			btSelBypass.UseVisualStyleBackColor = false;
			btSelBypass.Click += btSelBypass_Click;
			// edBypass
			edBypass.BackColor = SystemColors.Window;
			edBypass.Location = new Point(21, 29);
			edBypass.Name = "edBypass";
			edBypass.ReadOnly = true;
			edBypass.Size = new Size(296, 23);
			edBypass.TabIndex = 1;
			edBypass.Tag = "0";
			edBypass.TextChanged += edBypass_TextChanged;
			// btDelBypass
			btDelBypass.Enabled = false;
			btDelBypass.Location = new Point(350, 28);
			btDelBypass.Name = "btDelBypass";
			btDelBypass.Size = new Size(25, 25);
			btDelBypass.TabIndex = 3;
			btDelBypass.Values.Image = (Image)resources.GetObject("btDelBypass.Values.Image");
			btDelBypass.Values.Text = " ";
			btDelBypass.Click += btDelBypass_Click;
			// lOB
			lOB.Location = new Point(21, 9);
			lOB.Name = "lOB";
			lOB.Size = new Size(150, 20);
			lOB.TabIndex = 45;
			lOB.Values.Text = "Обходной выключатель:";
			// lblStateChangeDate
			lblStateChangeDate.Location = new Point(20, 318);
			lblStateChangeDate.Name = "lblStateChangeDate";
			lblStateChangeDate.Size = new Size(138, 20);
			lblStateChangeDate.TabIndex = 87;
			lblStateChangeDate.Values.Text = "Дата смены состояния";
			// lblCalcMode
			lblCalcMode.Location = new Point(23, 56);
			lblCalcMode.Name = "lblCalcMode";
			lblCalcMode.Size = new Size(96, 20);
			lblCalcMode.TabIndex = 91;
			lblCalcMode.Values.Text = "Режим расчета";
			// tsControl
			tsControl.AutoHiddenSlideSize = new Size(200, 200);
			tsControl.Controls.Add(scControl);
			tsControl.Flags = 65534;
			tsControl.LastVisibleSet = true;
			tsControl.MinimumSize = new Size(50, 50);
			tsControl.Name = "tsControl";
			tsControl.Padding = new Padding(3);
			tsControl.Size = new Size(404, 435);
			tsControl.Text = "Контроль";
			tsControl.ToolTipTitle = "Page ToolTip";
			tsControl.UniqueName = "6CD3E9188DCC4DA904A5A4E5E447366D";
			// scControl
			scControl.Cursor = Cursors.Default;
			scControl.Dock = DockStyle.Fill;
			scControl.Location = new Point(3, 3);
			scControl.Name = "scControl";
			scControl.Orientation = Orientation.Horizontal;
			scControl.Panel1.Controls.Add(grdControl);
			scControl.Panel2.Controls.Add(grdControlParam);
			scControl.Panel2.Controls.Add(lblParams);
			scControl.SeparatorStyle = SeparatorStyle.HighInternalProfile;
			scControl.Size = new Size(398, 429);
			scControl.SplitterDistance = 216;
			scControl.TabIndex = 0;
			// grdControl
			grdControl.AllowUserToAddRows = false;
			grdControl.Dock = DockStyle.Fill;
			grdControl.Location = new Point(0, 0);
			grdControl.Name = "grdControl";
			grdControl.RowHeadersVisible = false;
			grdControl.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdControl.Size = new Size(398, 216);
			grdControl.TabIndex = 106;
			grdControl.CellEndEdit += grdControl_CellEndEdit;
			grdControl.RowEnter += grdControl_RowEnter;
			// grdControlParam
			grdControlParam.AllowUserToAddRows = false;
			grdControlParam.Dock = DockStyle.Fill;
			grdControlParam.Location = new Point(0, 20);
			grdControlParam.Name = "grdControlParam";
			grdControlParam.RowHeadersVisible = false;
			grdControlParam.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdControlParam.Size = new Size(398, 188);
			grdControlParam.TabIndex = 106;
			grdControlParam.CellEndEdit += grdControlParam_CellEndEdit;
			// lblParams
			lblParams.Dock = DockStyle.Top;
			lblParams.Location = new Point(0, 0);
			lblParams.Name = "lblParams";
			lblParams.Size = new Size(398, 20);
			lblParams.TabIndex = 107;
			lblParams.Values.Text = "Параметры";
			// tsMetrology
			tsMetrology.AutoHiddenSlideSize = new Size(200, 200);
			tsMetrology.Controls.Add(panelMetrology);
			tsMetrology.Flags = 65534;
			tsMetrology.LastVisibleSet = true;
			tsMetrology.MinimumSize = new Size(50, 50);
			tsMetrology.Name = "tsMetrology";
			tsMetrology.Size = new Size(403, 430);
			tsMetrology.Text = "Метрология";
			tsMetrology.ToolTipTitle = "Page ToolTip";
			tsMetrology.UniqueName = "8A6F682DD531490A10B9A2A367F37491";
			// panelMetrology
			panelMetrology.Controls.Add(lblAccuracyClassTI);
			panelMetrology.Controls.Add(lblAccuracyClassTU);
			panelMetrology.Controls.Add(cbbAccuracyClassTU);
			panelMetrology.Controls.Add(cbbAccuracyClassTI);
			panelMetrology.Controls.Add(lblKVt2);
			panelMetrology.Controls.Add(tbMaxPower);
			panelMetrology.Controls.Add(lblKVt1);
			panelMetrology.Controls.Add(tbConPower);
			panelMetrology.Controls.Add(lblMaxPower);
			panelMetrology.Controls.Add(lblConnectedPower);
			panelMetrology.Controls.Add(cbPhase);
			panelMetrology.Controls.Add(lblElem);
			panelMetrology.Controls.Add(lblIncl);
			panelMetrology.Dock = DockStyle.Fill;
			panelMetrology.Location = new Point(0, 0);
			panelMetrology.Name = "panelMetrology";
			panelMetrology.Size = new Size(403, 430);
			panelMetrology.TabIndex = 0;
			// lblAccuracyClassTI
			lblAccuracyClassTI.Location = new Point(15, 100);
			lblAccuracyClassTI.Name = "lblAccuracyClassTI";
			lblAccuracyClassTI.Size = new Size(113, 20);
			lblAccuracyClassTI.TabIndex = 92;
			lblAccuracyClassTI.Values.Text = "Класс точности ТТ";
			// lblAccuracyClassTU
			lblAccuracyClassTU.Location = new Point(15, 127);
			lblAccuracyClassTU.Name = "lblAccuracyClassTU";
			lblAccuracyClassTU.Size = new Size(116, 20);
			lblAccuracyClassTU.TabIndex = 93;
			lblAccuracyClassTU.Values.Text = "Класс точности ТН";
			// cbbAccuracyClassTU
			cbbAccuracyClassTU.DropDownStyle = ComboBoxStyle.DropDownList;
			cbbAccuracyClassTU.DropDownWidth = 78;
			cbbAccuracyClassTU.Items.AddRange(new object[] { "0.2", "0.2S", "0.5", "0.5S", "1.0", "2.0", "3.0" });
			cbbAccuracyClassTU.Location = new Point(185, 126);
			cbbAccuracyClassTU.Name = "cbbAccuracyClassTU";
			cbbAccuracyClassTU.Size = new Size(72, 21);
			cbbAccuracyClassTU.TabIndex = 95;
			// cbbAccuracyClassTI
			cbbAccuracyClassTI.DropDownStyle = ComboBoxStyle.DropDownList;
			cbbAccuracyClassTI.DropDownWidth = 78;
			cbbAccuracyClassTI.Items.AddRange(new object[] { "0.2", "0.2S", "0.5", "0.5S", "1.0", "2.0", "3.0" });
			cbbAccuracyClassTI.Location = new Point(185, 99);
			cbbAccuracyClassTI.Name = "cbbAccuracyClassTI";
			cbbAccuracyClassTI.Size = new Size(72, 21);
			cbbAccuracyClassTI.TabIndex = 94;
			// lblKVt2
			lblKVt2.Location = new Point(263, 71);
			lblKVt2.Name = "lblKVt2";
			lblKVt2.Size = new Size(29, 20);
			lblKVt2.TabIndex = 8;
			lblKVt2.Values.Text = "кВт";
			// tbMaxPower
			tbMaxPower.Location = new Point(185, 72);
			tbMaxPower.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			tbMaxPower.Name = "tbMaxPower";
			tbMaxPower.Size = new Size(72, 22);
			tbMaxPower.TabIndex = 2;
			// lblKVt1
			lblKVt1.Location = new Point(263, 46);
			lblKVt1.Name = "lblKVt1";
			lblKVt1.Size = new Size(29, 20);
			lblKVt1.TabIndex = 6;
			lblKVt1.Values.Text = "кВт";
			// tbConPower
			tbConPower.Location = new Point(185, 45);
			tbConPower.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
			tbConPower.Name = "tbConPower";
			tbConPower.Size = new Size(72, 22);
			tbConPower.TabIndex = 1;
			// lblMaxPower
			lblMaxPower.Location = new Point(15, 71);
			lblMaxPower.Name = "lblMaxPower";
			lblMaxPower.Size = new Size(155, 20);
			lblMaxPower.TabIndex = 4;
			lblMaxPower.Values.Text = "Максимальная мощность";
			// lblConnectedPower
			lblConnectedPower.Location = new Point(15, 46);
			lblConnectedPower.Name = "lblConnectedPower";
			lblConnectedPower.Size = new Size(168, 20);
			lblConnectedPower.TabIndex = 3;
			lblConnectedPower.Values.Text = "Присоединенная мощность";
			// cbPhase
			cbPhase.DropDownStyle = ComboBoxStyle.DropDownList;
			cbPhase.DropDownWidth = 72;
			cbPhase.Items.AddRange(new object[] { "1", "2", "3" });
			cbPhase.Location = new Point(185, 18);
			cbPhase.Name = "cbPhase";
			cbPhase.Size = new Size(72, 21);
			cbPhase.TabIndex = 0;
			// lblElem
			lblElem.Location = new Point(263, 19);
			lblElem.Name = "lblElem";
			lblElem.Size = new Size(77, 20);
			lblElem.TabIndex = 1;
			lblElem.Values.Text = "элементное";
			// lblIncl
			lblIncl.Location = new Point(15, 19);
			lblIncl.Name = "lblIncl";
			lblIncl.Size = new Size(75, 20);
			lblIncl.TabIndex = 0;
			lblIncl.Values.Text = "Включение";
			// tsSchemes
			tsSchemes.AutoHiddenSlideSize = new Size(200, 200);
			tsSchemes.Controls.Add(kryptonPanel2);
			tsSchemes.Flags = 65534;
			tsSchemes.LastVisibleSet = true;
			tsSchemes.MinimumSize = new Size(50, 50);
			tsSchemes.Name = "tsSchemes";
			tsSchemes.Size = new Size(403, 435);
			tsSchemes.Text = "Схемы учета";
			tsSchemes.ToolTipTitle = "Page ToolTip";
			tsSchemes.UniqueName = "ABBFD10AF01C498A34B3D2FB1DBBF4EC";
			// kryptonPanel2
			kryptonPanel2.Controls.Add(grdSchemes);
			kryptonPanel2.Dock = DockStyle.Fill;
			kryptonPanel2.Location = new Point(0, 0);
			kryptonPanel2.Name = "kryptonPanel2";
			kryptonPanel2.Padding = new Padding(3);
			kryptonPanel2.Size = new Size(403, 435);
			kryptonPanel2.TabIndex = 1;
			// grdSchemes
			grdSchemes.AllowUserToAddRows = false;
			grdSchemes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grdSchemes.Columns.AddRange(new DataGridViewColumn[]
			{
				colId,
				colName
			});
			grdSchemes.Dock = DockStyle.Fill;
			grdSchemes.Location = new Point(3, 3);
			grdSchemes.Name = "grdSchemes";
			grdSchemes.RowHeadersVisible = false;
			grdSchemes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdSchemes.Size = new Size(397, 429);
			grdSchemes.TabIndex = 107;
			// colId
			colId.DataPropertyName = "idtree";
			colId.Name = "colId";
			colId.Visible = false;
			// colName
			colName.DataPropertyName = "nametree";
			colName.HeaderText = "Название";
			colName.Name = "colName";
			// tabPageNodeParams
			tabPageNodeParams.AutoHiddenSlideSize = new Size(200, 200);
			tabPageNodeParams.Controls.Add(addNodeParams);
			tabPageNodeParams.Flags = 65534;
			tabPageNodeParams.LastVisibleSet = true;
			tabPageNodeParams.MinimumSize = new Size(50, 50);
			tabPageNodeParams.Name = "tabPageNodeParams";
			tabPageNodeParams.Size = new Size(403, 430);
			tabPageNodeParams.Text = "Справочники";
			tabPageNodeParams.ToolTipTitle = "Page ToolTip";
			tabPageNodeParams.UniqueName = "1A5D4BC8EC0A4E35DDAC1C77DFDDD05D";
			// addNodeParams
			addNodeParams.Dm = null;
			addNodeParams.Dock = DockStyle.Fill;
			addNodeParams.EtypeParam = null;
			addNodeParams.Location = new Point(0, 0);
			addNodeParams.Name = "addNodeParams";
			addNodeParams.NodeId = 0;
			addNodeParams.ParentId = 0;
			addNodeParams.Size = new Size(403, 430);
			addNodeParams.TabIndex = 0;
			addNodeParams.TypeDenom = null;
			// tabDataSource
			tabDataSource.AutoHiddenSlideSize = new Size(200, 200);
			tabDataSource.Controls.Add(grdDS);
			tabDataSource.Flags = 65534;
			tabDataSource.LastVisibleSet = true;
			tabDataSource.MinimumSize = new Size(50, 50);
			tabDataSource.Name = "tabDataSource";
			tabDataSource.Size = new Size(404, 435);
			tabDataSource.Text = "Информация по источникам";
			tabDataSource.ToolTipTitle = "Page ToolTip";
			tabDataSource.UniqueName = "F86064DBC11444753393C0257C43933C";
			// grdDS
			grdDS.AllowUserToAddRows = false;
			grdDS.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grdDS.Columns.AddRange(new DataGridViewColumn[]
			{
				nameDS,
				dateDS
			});
			grdDS.Dock = DockStyle.Fill;
			grdDS.Location = new Point(0, 0);
			grdDS.Name = "grdDS";
			grdDS.RowHeadersVisible = false;
			grdDS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdDS.Size = new Size(404, 435);
			grdDS.TabIndex = 108;
			// nameDS
			nameDS.DataPropertyName = "nameDS";
			nameDS.HeaderText = "Источник данных";
			nameDS.Name = "nameDS";
			nameDS.ReadOnly = true;
			// dateDS
			dateDS.DataPropertyName = "dateDS";
			dateDS.HeaderText = "Дата последних данных";
			dateDS.Name = "dateDS";
			dateDS.ReadOnly = true;
			// dataGridViewTextBoxColumn1
			dataGridViewTextBoxColumn1.DataPropertyName = "dtBeg";
			dataGridViewTextBoxColumn1.HeaderText = "Дата включения";
			dataGridViewTextBoxColumn1.MaxInputLength = 50;
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.ReadOnly = true;
			dataGridViewTextBoxColumn1.Visible = false;
			dataGridViewTextBoxColumn1.Width = 142;
			// dataGridViewTextBoxColumn2
			dataGridViewTextBoxColumn2.DataPropertyName = "dtEnd";
			dataGridViewTextBoxColumn2.HeaderText = "Дата отключения";
			dataGridViewTextBoxColumn2.MaxInputLength = 50;
			dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			dataGridViewTextBoxColumn2.ReadOnly = true;
			dataGridViewTextBoxColumn2.Width = 142;
			// dataGridViewTextBoxColumn3
			dataGridViewTextBoxColumn3.DataPropertyName = "idtree";
			dataGridViewTextBoxColumn3.HeaderText = "Дата включения";
			dataGridViewTextBoxColumn3.MaxInputLength = 50;
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			dataGridViewTextBoxColumn3.Visible = false;
			dataGridViewTextBoxColumn3.Width = 142;
			// dataGridViewTextBoxColumn4
			dataGridViewTextBoxColumn4.DataPropertyName = "nametree";
			dataGridViewTextBoxColumn4.HeaderText = "Название";
			dataGridViewTextBoxColumn4.MaxInputLength = 50;
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.Width = 395;
			// dataGridViewTextBoxColumn5
			dataGridViewTextBoxColumn5.DataPropertyName = "nameDS";
			dataGridViewTextBoxColumn5.HeaderText = "Источник данных";
			dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			dataGridViewTextBoxColumn5.ReadOnly = true;
			dataGridViewTextBoxColumn5.Width = 198;
			// dataGridViewTextBoxColumn6
			dataGridViewTextBoxColumn6.DataPropertyName = "dateDS";
			dataGridViewTextBoxColumn6.HeaderText = "Дата последних данных";
			dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			dataGridViewTextBoxColumn6.ReadOnly = true;
			dataGridViewTextBoxColumn6.Width = 197;
			// addFider
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.LightSteelBlue;
			CancelButton = btnCancel;
			ClientSize = new Size(405, 501);
			Controls.Add(TC);
			Controls.Add(panBtn);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "addFider";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Точка учета";
			Load += formLoad;
			Shown += addFider_Shown;
			((ISupportInitialize)panBtn).EndInit();
			panBtn.ResumeLayout(false);
			((ISupportInitialize)TC).EndInit();
			TC.ResumeLayout(false);
			((ISupportInitialize)tsMain).EndInit();
			tsMain.ResumeLayout(false);
			((ISupportInitialize)pnl).EndInit();
			pnl.ResumeLayout(false);
			pnl.PerformLayout();
			((ISupportInitialize)cbTransPower).EndInit();
			((ISupportInitialize)cbRes).EndInit();
			grbKoef.ResumeLayout(false);
			grbKoef.PerformLayout();
			((ISupportInitialize)tsDopParam).EndInit();
			tsDopParam.ResumeLayout(false);
			((ISupportInitialize)p3).EndInit();
			p3.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			grbTime.ResumeLayout(false);
			grbTime.PerformLayout();
			((ISupportInitialize)cbTimeZone).EndInit();
			grbOther.ResumeLayout(false);
			grbOther.PerformLayout();
			((ISupportInitialize)cbbZoneSut).EndInit();
			grbNEK.ResumeLayout(false);
			grbNEKDrIn.ResumeLayout(false);
			grbNEKDrIn.PerformLayout();
			grbNEKDrOut.ResumeLayout(false);
			grbNEKDrOut.PerformLayout();
			grbBalance.ResumeLayout(false);
			grbBalance.PerformLayout();
			grbDrIn.ResumeLayout(false);
			grbDrIn.PerformLayout();
			grbDrOut.ResumeLayout(false);
			grbDrOut.PerformLayout();
			((ISupportInitialize)cbbTypeCalc).EndInit();
			grbInOut.ResumeLayout(false);
			grbInOut.PerformLayout();
			((ISupportInitialize)cbType).EndInit();
			((ISupportInitialize)tsBypass).EndInit();
			tsBypass.ResumeLayout(false);
			((ISupportInitialize)p4).EndInit();
			p4.ResumeLayout(false);
			p4.PerformLayout();
			((ISupportInitialize)grJournal).EndInit();
			((ISupportInitialize)tsControl).EndInit();
			tsControl.ResumeLayout(false);
			((ISupportInitialize)scControl.Panel1).EndInit();
			scControl.Panel1.ResumeLayout(false);
			((ISupportInitialize)scControl.Panel2).EndInit();
			scControl.Panel2.ResumeLayout(false);
			scControl.Panel2.PerformLayout();
			((ISupportInitialize)scControl).EndInit();
			scControl.ResumeLayout(false);
			((ISupportInitialize)grdControl).EndInit();
			((ISupportInitialize)grdControlParam).EndInit();
			((ISupportInitialize)tsMetrology).EndInit();
			tsMetrology.ResumeLayout(false);
			((ISupportInitialize)panelMetrology).EndInit();
			panelMetrology.ResumeLayout(false);
			panelMetrology.PerformLayout();
			((ISupportInitialize)cbbAccuracyClassTU).EndInit();
			((ISupportInitialize)cbbAccuracyClassTI).EndInit();
			((ISupportInitialize)cbPhase).EndInit();
			((ISupportInitialize)tsSchemes).EndInit();
			tsSchemes.ResumeLayout(false);
			((ISupportInitialize)kryptonPanel2).EndInit();
			kryptonPanel2.ResumeLayout(false);
			((ISupportInitialize)grdSchemes).EndInit();
			((ISupportInitialize)tabPageNodeParams).EndInit();
			tabPageNodeParams.ResumeLayout(false);
			((ISupportInitialize)tabDataSource).EndInit();
			tabDataSource.ResumeLayout(false);
			((ISupportInitialize)grdDS).EndInit();
			ResumeLayout(false);
		}
	}
}

namespace Mailer
{
    partial class EditMailFider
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMailFider));
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.TC = new System.Windows.Forms.TabControl();
            this.tsDirections = new System.Windows.Forms.TabPage();
            this.panDir = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grbQrs = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.nudRFour = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbROne = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.nudRThree = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbRTwo = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.nudRTwo = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbRThree = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.nudROne = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbRFour = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbDrs = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.nudDirRMinus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbDirAPlus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.nudDirRPlus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbDirAMinus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.nudDirAMinus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbDirRPlus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.nudDirAPlus = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbDirRMinus = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.grbOther = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cbbNodeParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.chbParamToCodeInMaket = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbEICToCodeInMaket = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblCodeInMaket = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nudSortNum = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbUseSufix = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbSNToCodeInMaket = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblSortNum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtCodeInMaket = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btnOKToAll = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            this.TC.SuspendLayout();
            this.tsDirections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDir)).BeginInit();
            this.panDir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbQrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbQrs.Panel)).BeginInit();
            this.grbQrs.Panel.SuspendLayout();
            this.grbQrs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbDrs.Panel)).BeginInit();
            this.grbDrs.Panel.SuspendLayout();
            this.grbDrs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbOther.Panel)).BeginInit();
            this.grbOther.Panel.SuspendLayout();
            this.grbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbNodeParam)).BeginInit();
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
            // panBottom
            // 
            this.panBottom.Controls.Add(this.TC);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Controls.Add(this.btnOK);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 0);
            this.panBottom.Name = "panBottom";
            this.panBottom.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panBottom.Size = new System.Drawing.Size(329, 451);
            this.panBottom.TabIndex = 1;
            // 
            // TC
            // 
            this.TC.Controls.Add(this.tsDirections);
            this.TC.Dock = System.Windows.Forms.DockStyle.Top;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Margin = new System.Windows.Forms.Padding(0);
            this.TC.Name = "TC";
            this.TC.SelectedIndex = 0;
            this.TC.Size = new System.Drawing.Size(329, 406);
            this.TC.TabIndex = 25;
            // 
            // tsDirections
            // 
            this.tsDirections.Controls.Add(this.panDir);
            this.tsDirections.Location = new System.Drawing.Point(4, 22);
            this.tsDirections.Name = "tsDirections";
            this.tsDirections.Size = new System.Drawing.Size(321, 380);
            this.tsDirections.TabIndex = 3;
            this.tsDirections.Text = "Направления";
            this.tsDirections.UseVisualStyleBackColor = true;
            // 
            // panDir
            // 
            this.panDir.Controls.Add(this.grbQrs);
            this.panDir.Controls.Add(this.grbDrs);
            this.panDir.Controls.Add(this.grbOther);
            this.panDir.Controls.Add(this.btnOKToAll);
            this.panDir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panDir.Location = new System.Drawing.Point(0, 0);
            this.panDir.Margin = new System.Windows.Forms.Padding(0);
            this.panDir.Name = "panDir";
            this.panDir.Size = new System.Drawing.Size(321, 380);
            this.panDir.TabIndex = 27;
            // 
            // grbQrs
            // 
            this.grbQrs.Location = new System.Drawing.Point(10, 261);
            this.grbQrs.Name = "grbQrs";
            // 
            // grbQrs.Panel
            // 
            this.grbQrs.Panel.Controls.Add(this.nudRFour);
            this.grbQrs.Panel.Controls.Add(this.chbROne);
            this.grbQrs.Panel.Controls.Add(this.nudRThree);
            this.grbQrs.Panel.Controls.Add(this.chbRTwo);
            this.grbQrs.Panel.Controls.Add(this.nudRTwo);
            this.grbQrs.Panel.Controls.Add(this.chbRThree);
            this.grbQrs.Panel.Controls.Add(this.nudROne);
            this.grbQrs.Panel.Controls.Add(this.chbRFour);
            this.grbQrs.Size = new System.Drawing.Size(300, 75);
            this.grbQrs.TabIndex = 94;
            this.grbQrs.Values.Heading = " Активность и интерпритация квадрантов ";
            // 
            // nudRFour
            // 
            this.nudRFour.Enabled = false;
            this.nudRFour.Location = new System.Drawing.Point(216, 25);
            this.nudRFour.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRFour.Name = "nudRFour";
            this.nudRFour.Size = new System.Drawing.Size(44, 22);
            this.nudRFour.TabIndex = 21;
            this.nudRFour.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbROne
            // 
            this.chbROne.Location = new System.Drawing.Point(27, 1);
            this.chbROne.Name = "chbROne";
            this.chbROne.Size = new System.Drawing.Size(38, 20);
            this.chbROne.TabIndex = 11;
            this.chbROne.Values.Text = "R I";
            this.chbROne.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // nudRThree
            // 
            this.nudRThree.Enabled = false;
            this.nudRThree.Location = new System.Drawing.Point(216, 0);
            this.nudRThree.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRThree.Name = "nudRThree";
            this.nudRThree.Size = new System.Drawing.Size(44, 22);
            this.nudRThree.TabIndex = 20;
            this.nudRThree.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbRTwo
            // 
            this.chbRTwo.Location = new System.Drawing.Point(27, 27);
            this.chbRTwo.Name = "chbRTwo";
            this.chbRTwo.Size = new System.Drawing.Size(41, 20);
            this.chbRTwo.TabIndex = 13;
            this.chbRTwo.Values.Text = "R II";
            this.chbRTwo.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // nudRTwo
            // 
            this.nudRTwo.Enabled = false;
            this.nudRTwo.Location = new System.Drawing.Point(73, 26);
            this.nudRTwo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRTwo.Name = "nudRTwo";
            this.nudRTwo.Size = new System.Drawing.Size(44, 22);
            this.nudRTwo.TabIndex = 19;
            this.nudRTwo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbRThree
            // 
            this.chbRThree.Location = new System.Drawing.Point(170, 1);
            this.chbRThree.Name = "chbRThree";
            this.chbRThree.Size = new System.Drawing.Size(44, 20);
            this.chbRThree.TabIndex = 15;
            this.chbRThree.Values.Text = "R III";
            this.chbRThree.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // nudROne
            // 
            this.nudROne.Enabled = false;
            this.nudROne.Location = new System.Drawing.Point(73, 0);
            this.nudROne.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudROne.Name = "nudROne";
            this.nudROne.Size = new System.Drawing.Size(44, 22);
            this.nudROne.TabIndex = 18;
            this.nudROne.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbRFour
            // 
            this.chbRFour.Location = new System.Drawing.Point(170, 27);
            this.chbRFour.Name = "chbRFour";
            this.chbRFour.Size = new System.Drawing.Size(45, 20);
            this.chbRFour.TabIndex = 17;
            this.chbRFour.Values.Text = "R IV";
            this.chbRFour.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // grbDrs
            // 
            this.grbDrs.Location = new System.Drawing.Point(10, 186);
            this.grbDrs.Name = "grbDrs";
            // 
            // grbDrs.Panel
            // 
            this.grbDrs.Panel.Controls.Add(this.nudDirRMinus);
            this.grbDrs.Panel.Controls.Add(this.chbDirAPlus);
            this.grbDrs.Panel.Controls.Add(this.nudDirRPlus);
            this.grbDrs.Panel.Controls.Add(this.chbDirAMinus);
            this.grbDrs.Panel.Controls.Add(this.nudDirAMinus);
            this.grbDrs.Panel.Controls.Add(this.chbDirRPlus);
            this.grbDrs.Panel.Controls.Add(this.nudDirAPlus);
            this.grbDrs.Panel.Controls.Add(this.chbDirRMinus);
            this.grbDrs.Size = new System.Drawing.Size(300, 75);
            this.grbDrs.TabIndex = 93;
            this.grbDrs.Values.Heading = " Активность и интерпритация направлений ";
            // 
            // nudDirRMinus
            // 
            this.nudDirRMinus.Enabled = false;
            this.nudDirRMinus.Location = new System.Drawing.Point(220, 26);
            this.nudDirRMinus.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDirRMinus.Name = "nudDirRMinus";
            this.nudDirRMinus.Size = new System.Drawing.Size(44, 22);
            this.nudDirRMinus.TabIndex = 21;
            this.nudDirRMinus.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbDirAPlus
            // 
            this.chbDirAPlus.Location = new System.Drawing.Point(27, 1);
            this.chbDirAPlus.Name = "chbDirAPlus";
            this.chbDirAPlus.Size = new System.Drawing.Size(40, 20);
            this.chbDirAPlus.TabIndex = 11;
            this.chbDirAPlus.Values.Text = "А+";
            this.chbDirAPlus.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // nudDirRPlus
            // 
            this.nudDirRPlus.Enabled = false;
            this.nudDirRPlus.Location = new System.Drawing.Point(220, 0);
            this.nudDirRPlus.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDirRPlus.Name = "nudDirRPlus";
            this.nudDirRPlus.Size = new System.Drawing.Size(44, 22);
            this.nudDirRPlus.TabIndex = 20;
            this.nudDirRPlus.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbDirAMinus
            // 
            this.chbDirAMinus.Location = new System.Drawing.Point(27, 27);
            this.chbDirAMinus.Name = "chbDirAMinus";
            this.chbDirAMinus.Size = new System.Drawing.Size(36, 20);
            this.chbDirAMinus.TabIndex = 13;
            this.chbDirAMinus.Values.Text = "А-";
            this.chbDirAMinus.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // nudDirAMinus
            // 
            this.nudDirAMinus.Enabled = false;
            this.nudDirAMinus.Location = new System.Drawing.Point(74, 26);
            this.nudDirAMinus.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDirAMinus.Name = "nudDirAMinus";
            this.nudDirAMinus.Size = new System.Drawing.Size(44, 22);
            this.nudDirAMinus.TabIndex = 19;
            this.nudDirAMinus.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbDirRPlus
            // 
            this.chbDirRPlus.Location = new System.Drawing.Point(170, 1);
            this.chbDirRPlus.Name = "chbDirRPlus";
            this.chbDirRPlus.Size = new System.Drawing.Size(39, 20);
            this.chbDirRPlus.TabIndex = 15;
            this.chbDirRPlus.Values.Text = "R+";
            this.chbDirRPlus.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // nudDirAPlus
            // 
            this.nudDirAPlus.Enabled = false;
            this.nudDirAPlus.Location = new System.Drawing.Point(74, 0);
            this.nudDirAPlus.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDirAPlus.Name = "nudDirAPlus";
            this.nudDirAPlus.Size = new System.Drawing.Size(44, 22);
            this.nudDirAPlus.TabIndex = 18;
            this.nudDirAPlus.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbDirRMinus
            // 
            this.chbDirRMinus.Location = new System.Drawing.Point(170, 27);
            this.chbDirRMinus.Name = "chbDirRMinus";
            this.chbDirRMinus.Size = new System.Drawing.Size(36, 20);
            this.chbDirRMinus.TabIndex = 17;
            this.chbDirRMinus.Values.Text = "R-";
            this.chbDirRMinus.CheckedChanged += new System.EventHandler(this.chbDir_CheckedChanged);
            // 
            // grbOther
            // 
            this.grbOther.Location = new System.Drawing.Point(10, 0);
            this.grbOther.Margin = new System.Windows.Forms.Padding(0);
            this.grbOther.Name = "grbOther";
            // 
            // grbOther.Panel
            // 
            this.grbOther.Panel.Controls.Add(this.cbbNodeParam);
            this.grbOther.Panel.Controls.Add(this.chbParamToCodeInMaket);
            this.grbOther.Panel.Controls.Add(this.chbEICToCodeInMaket);
            this.grbOther.Panel.Controls.Add(this.lblCodeInMaket);
            this.grbOther.Panel.Controls.Add(this.nudSortNum);
            this.grbOther.Panel.Controls.Add(this.chbUseSufix);
            this.grbOther.Panel.Controls.Add(this.chbSNToCodeInMaket);
            this.grbOther.Panel.Controls.Add(this.lblSortNum);
            this.grbOther.Panel.Controls.Add(this.txtCodeInMaket);
            this.grbOther.Size = new System.Drawing.Size(300, 185);
            this.grbOther.TabIndex = 2;
            this.grbOther.Values.Heading = "Другое";
            // 
            // cbbNodeParam
            // 
            this.cbbNodeParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbNodeParam.DropDownWidth = 121;
            this.cbbNodeParam.Enabled = false;
            this.cbbNodeParam.Items.AddRange(new object[] {
            "Почта",
            "FTP",
            "УППД",
            "Файлом",
            "WebAPI",
            "Гарантований покупець",
            "DataHub"});
            this.cbbNodeParam.Location = new System.Drawing.Point(28, 133);
            this.cbbNodeParam.Name = "cbbNodeParam";
            this.cbbNodeParam.Size = new System.Drawing.Size(260, 21);
            this.cbbNodeParam.TabIndex = 100;
            // 
            // chbParamToCodeInMaket
            // 
            this.chbParamToCodeInMaket.Location = new System.Drawing.Point(10, 111);
            this.chbParamToCodeInMaket.Name = "chbParamToCodeInMaket";
            this.chbParamToCodeInMaket.Size = new System.Drawing.Size(227, 20);
            this.chbParamToCodeInMaket.TabIndex = 99;
            this.chbParamToCodeInMaket.Values.Text = "Перенести параметр в код в макеті:";
            this.chbParamToCodeInMaket.CheckedChanged += new System.EventHandler(this.ChbToCodeInMaket_CheckedChanged);
            // 
            // chbEICToCodeInMaket
            // 
            this.chbEICToCodeInMaket.Location = new System.Drawing.Point(10, 91);
            this.chbEICToCodeInMaket.Name = "chbEICToCodeInMaket";
            this.chbEICToCodeInMaket.Size = new System.Drawing.Size(216, 20);
            this.chbEICToCodeInMaket.TabIndex = 98;
            this.chbEICToCodeInMaket.Values.Text = "Перенести EIC-код в код в макете";
            this.chbEICToCodeInMaket.CheckedChanged += new System.EventHandler(this.ChbToCodeInMaket_CheckedChanged);
            // 
            // lblCodeInMaket
            // 
            this.lblCodeInMaket.Location = new System.Drawing.Point(6, 0);
            this.lblCodeInMaket.Name = "lblCodeInMaket";
            this.lblCodeInMaket.Size = new System.Drawing.Size(84, 20);
            this.lblCodeInMaket.TabIndex = 95;
            this.lblCodeInMaket.Values.Text = "Код в макете";
            // 
            // nudSortNum
            // 
            this.nudSortNum.Location = new System.Drawing.Point(223, 25);
            this.nudSortNum.Name = "nudSortNum";
            this.nudSortNum.Size = new System.Drawing.Size(65, 22);
            this.nudSortNum.TabIndex = 93;
            this.nudSortNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chbUseSufix
            // 
            this.chbUseSufix.Location = new System.Drawing.Point(10, 51);
            this.chbUseSufix.Name = "chbUseSufix";
            this.chbUseSufix.Size = new System.Drawing.Size(187, 20);
            this.chbUseSufix.TabIndex = 91;
            this.chbUseSufix.Values.Text = "Использовать суфикс канала";
            // 
            // chbSNToCodeInMaket
            // 
            this.chbSNToCodeInMaket.Location = new System.Drawing.Point(10, 71);
            this.chbSNToCodeInMaket.Name = "chbSNToCodeInMaket";
            this.chbSNToCodeInMaket.Size = new System.Drawing.Size(270, 20);
            this.chbSNToCodeInMaket.TabIndex = 97;
            this.chbSNToCodeInMaket.Values.Text = "Перенести серийный номер в код в макете";
            this.chbSNToCodeInMaket.CheckedChanged += new System.EventHandler(this.ChbToCodeInMaket_CheckedChanged);
            // 
            // lblSortNum
            // 
            this.lblSortNum.Location = new System.Drawing.Point(6, 25);
            this.lblSortNum.Name = "lblSortNum";
            this.lblSortNum.Size = new System.Drawing.Size(175, 20);
            this.lblSortNum.TabIndex = 94;
            this.lblSortNum.Values.Text = "Порядковый номер в макете";
            // 
            // txtCodeInMaket
            // 
            this.txtCodeInMaket.BackColor = System.Drawing.SystemColors.Window;
            this.txtCodeInMaket.Location = new System.Drawing.Point(135, -1);
            this.txtCodeInMaket.MaxLength = 255;
            this.txtCodeInMaket.Name = "txtCodeInMaket";
            this.txtCodeInMaket.Size = new System.Drawing.Size(153, 23);
            this.txtCodeInMaket.TabIndex = 96;
            // 
            // btnOKToAll
            // 
            this.btnOKToAll.Location = new System.Drawing.Point(10, 345);
            this.btnOKToAll.Name = "btnOKToAll";
            this.btnOKToAll.Size = new System.Drawing.Size(300, 24);
            this.btnOKToAll.TabIndex = 92;
            this.btnOKToAll.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOKToAll.Values.Image")));
            this.btnOKToAll.Values.Text = "Применить ко всем точкам учета в макете";
            this.btnOKToAll.Click += new System.EventHandler(this.btnOKToAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(176, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 27);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(38, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 27);
            this.btnOK.TabIndex = 10;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.Text = "Применить";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // EditMailFider
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(329, 451);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMailFider";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройка параметров точки учета";
            this.Load += new System.EventHandler(this.EditMailFider_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.TC.ResumeLayout(false);
            this.tsDirections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDir)).EndInit();
            this.panDir.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbQrs.Panel)).EndInit();
            this.grbQrs.Panel.ResumeLayout(false);
            this.grbQrs.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbQrs)).EndInit();
            this.grbQrs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbDrs.Panel)).EndInit();
            this.grbDrs.Panel.ResumeLayout(false);
            this.grbDrs.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDrs)).EndInit();
            this.grbDrs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbOther.Panel)).EndInit();
            this.grbOther.Panel.ResumeLayout(false);
            this.grbOther.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbOther)).EndInit();
            this.grbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbNodeParam)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panBottom;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private System.Windows.Forms.TabControl TC;
        private System.Windows.Forms.TabPage tsDirections;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDir;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirRMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirRPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirAMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDirAPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirRMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirRPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirAMinus;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbDirAPlus;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRThree;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRFour;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRThree;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbRTwo;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbROne;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbUseSufix;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRTwo;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudROne;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOKToAll;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudRFour;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudSortNum;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSortNum;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblCodeInMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtCodeInMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbSNToCodeInMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbEICToCodeInMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbOther;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbDrs;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbQrs;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbParamToCodeInMaket;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbNodeParam;
    }
}

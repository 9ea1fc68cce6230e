namespace ARM
{
    partial class TaskF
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskF));
            this.pTop = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbUseLinkMeters = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbIgnoreErr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.edEicList = new System.Windows.Forms.TextBox();
            this.cbType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edName = new System.Windows.Forms.TextBox();
            this.lId = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edId = new System.Windows.Forms.TextBox();
            this.lEic = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.gbSetRelay = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.lRelayMode = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbRelayModeSet = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lOn = new System.Windows.Forms.Label();
            this.rbOff = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbOn = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.lOff = new System.Windows.Forms.Label();
            this.gbSetLimit = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.lObis = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbObis = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lModeR = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbRelayMode = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.threshold = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lThreshold = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.underDur = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lMin2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.overDur = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lMin1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panData = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.errorProv = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pTop)).BeginInit();
            this.pTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetRelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetRelay.Panel)).BeginInit();
            this.gbSetRelay.Panel.SuspendLayout();
            this.gbSetRelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRelayModeSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetLimit.Panel)).BeginInit();
            this.gbSetLimit.Panel.SuspendLayout();
            this.gbSetLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbObis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRelayMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panData)).BeginInit();
            this.panData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProv)).BeginInit();
            this.SuspendLayout();
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.cbUseLinkMeters);
            this.pTop.Controls.Add(this.cbIgnoreErr);
            this.pTop.Controls.Add(this.edEicList);
            this.pTop.Controls.Add(this.cbType);
            this.pTop.Controls.Add(this.lType);
            this.pTop.Controls.Add(this.edName);
            this.pTop.Controls.Add(this.lId);
            this.pTop.Controls.Add(this.edId);
            this.pTop.Controls.Add(this.lEic);
            this.pTop.Controls.Add(this.lName);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(838, 187);
            this.pTop.TabIndex = 12;
            // 
            // cbUseLinkMeters
            // 
            this.cbUseLinkMeters.Location = new System.Drawing.Point(22, 160);
            this.cbUseLinkMeters.Name = "cbUseLinkMeters";
            this.cbUseLinkMeters.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbUseLinkMeters.Size = new System.Drawing.Size(293, 20);
            this.cbUseLinkMeters.TabIndex = 102;
            this.cbUseLinkMeters.Values.Text = "Використати лічильники які ще не опитувались";
            // 
            // cbIgnoreErr
            // 
            this.cbIgnoreErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIgnoreErr.Location = new System.Drawing.Point(645, 160);
            this.cbIgnoreErr.Name = "cbIgnoreErr";
            this.cbIgnoreErr.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbIgnoreErr.Size = new System.Drawing.Size(172, 20);
            this.cbIgnoreErr.TabIndex = 101;
            this.cbIgnoreErr.Values.Text = "Ігнорувати попередження";
            this.cbIgnoreErr.CheckedChanged += new System.EventHandler(this.cbIgnoreErr_CheckedChanged);
            // 
            // edEicList
            // 
            this.edEicList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edEicList.BackColor = System.Drawing.SystemColors.Window;
            this.edEicList.Location = new System.Drawing.Point(143, 84);
            this.edEicList.Multiline = true;
            this.edEicList.Name = "edEicList";
            this.edEicList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.edEicList.Size = new System.Drawing.Size(674, 70);
            this.edEicList.TabIndex = 99;
            this.edEicList.TextChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // cbType
            // 
            this.cbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.DropDownWidth = 72;
            this.cbType.Location = new System.Drawing.Point(299, 27);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(518, 21);
            this.cbType.TabIndex = 98;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // lType
            // 
            this.lType.Location = new System.Drawing.Point(217, 28);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(55, 20);
            this.lType.TabIndex = 30;
            this.lType.Values.Text = "Функція";
            // 
            // edName
            // 
            this.edName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edName.BackColor = System.Drawing.SystemColors.Window;
            this.edName.Location = new System.Drawing.Point(143, 57);
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(674, 20);
            this.edName.TabIndex = 27;
            this.edName.TextChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lId
            // 
            this.lId.Location = new System.Drawing.Point(22, 29);
            this.lId.Name = "lId";
            this.lId.Size = new System.Drawing.Size(22, 20);
            this.lId.TabIndex = 26;
            this.lId.Values.Text = "ID";
            // 
            // edId
            // 
            this.edId.BackColor = System.Drawing.SystemColors.Window;
            this.edId.Enabled = false;
            this.edId.Location = new System.Drawing.Point(143, 29);
            this.edId.Name = "edId";
            this.edId.ReadOnly = true;
            this.edId.Size = new System.Drawing.Size(57, 20);
            this.edId.TabIndex = 25;
            // 
            // lEic
            // 
            this.lEic.Location = new System.Drawing.Point(22, 100);
            this.lEic.Name = "lEic";
            this.lEic.Size = new System.Drawing.Size(105, 36);
            this.lEic.TabIndex = 100;
            this.lEic.Values.Text = "Список EIC кодів\r\nточок обліку";
            // 
            // lName
            // 
            this.lName.Location = new System.Drawing.Point(22, 57);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(99, 20);
            this.lName.TabIndex = 28;
            this.lName.Values.Text = "Назва завдання";
            // 
            // gbSetRelay
            // 
            this.gbSetRelay.Location = new System.Drawing.Point(3, 6);
            this.gbSetRelay.Name = "gbSetRelay";
            // 
            // gbSetRelay.Panel
            // 
            this.gbSetRelay.Panel.Controls.Add(this.lRelayMode);
            this.gbSetRelay.Panel.Controls.Add(this.cbRelayModeSet);
            this.gbSetRelay.Panel.Controls.Add(this.lOn);
            this.gbSetRelay.Panel.Controls.Add(this.rbOff);
            this.gbSetRelay.Panel.Controls.Add(this.rbOn);
            this.gbSetRelay.Panel.Controls.Add(this.lOff);
            this.gbSetRelay.Size = new System.Drawing.Size(412, 116);
            this.gbSetRelay.TabIndex = 31;
            this.gbSetRelay.Values.Heading = "Встановити реле";
            this.gbSetRelay.Visible = false;
            // 
            // lRelayMode
            // 
            this.lRelayMode.Location = new System.Drawing.Point(19, 47);
            this.lRelayMode.Name = "lRelayMode";
            this.lRelayMode.Size = new System.Drawing.Size(142, 20);
            this.lRelayMode.TabIndex = 98;
            this.lRelayMode.Values.Text = "Режим керування реле";
            // 
            // cbRelayModeSet
            // 
            this.cbRelayModeSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRelayModeSet.DropDownWidth = 72;
            this.cbRelayModeSet.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.cbRelayModeSet.Location = new System.Drawing.Point(167, 48);
            this.cbRelayModeSet.Name = "cbRelayModeSet";
            this.cbRelayModeSet.Size = new System.Drawing.Size(168, 21);
            this.cbRelayModeSet.TabIndex = 97;
            this.cbRelayModeSet.SelectedIndexChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lOn
            // 
            this.lOn.BackColor = System.Drawing.Color.Transparent;
            this.lOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lOn.ForeColor = System.Drawing.Color.DarkGreen;
            this.lOn.Location = new System.Drawing.Point(190, 17);
            this.lOn.Name = "lOn";
            this.lOn.Size = new System.Drawing.Size(101, 23);
            this.lOn.TabIndex = 96;
            this.lOn.Text = "УВІМКНЕНО";
            this.lOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lOn.Click += new System.EventHandler(this.label1_Click);
            // 
            // rbOff
            // 
            this.rbOff.Location = new System.Drawing.Point(20, 18);
            this.rbOff.Name = "rbOff";
            this.rbOff.Size = new System.Drawing.Size(22, 20);
            this.rbOff.TabIndex = 94;
            this.rbOff.Values.ExtraText = " ";
            this.rbOff.Values.Text = "";
            this.rbOff.CheckedChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // rbOn
            // 
            this.rbOn.Checked = true;
            this.rbOn.Location = new System.Drawing.Point(167, 18);
            this.rbOn.Name = "rbOn";
            this.rbOn.Size = new System.Drawing.Size(22, 20);
            this.rbOn.TabIndex = 95;
            this.rbOn.Values.ExtraText = " ";
            this.rbOn.Values.Text = "";
            this.rbOn.CheckedChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lOff
            // 
            this.lOff.BackColor = System.Drawing.Color.Transparent;
            this.lOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lOff.ForeColor = System.Drawing.Color.Red;
            this.lOff.Location = new System.Drawing.Point(41, 17);
            this.lOff.Name = "lOff";
            this.lOff.Size = new System.Drawing.Size(101, 23);
            this.lOff.TabIndex = 71;
            this.lOff.Text = "ВИМКНЕНО";
            this.lOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lOff.Click += new System.EventHandler(this.edMeterRelayState_Click);
            // 
            // gbSetLimit
            // 
            this.gbSetLimit.Location = new System.Drawing.Point(217, 0);
            this.gbSetLimit.Name = "gbSetLimit";
            // 
            // gbSetLimit.Panel
            // 
            this.gbSetLimit.Panel.Controls.Add(this.lObis);
            this.gbSetLimit.Panel.Controls.Add(this.cbObis);
            this.gbSetLimit.Panel.Controls.Add(this.lModeR);
            this.gbSetLimit.Panel.Controls.Add(this.cbRelayMode);
            this.gbSetLimit.Panel.Controls.Add(this.threshold);
            this.gbSetLimit.Panel.Controls.Add(this.lThreshold);
            this.gbSetLimit.Panel.Controls.Add(this.underDur);
            this.gbSetLimit.Panel.Controls.Add(this.lMin2);
            this.gbSetLimit.Panel.Controls.Add(this.overDur);
            this.gbSetLimit.Panel.Controls.Add(this.lMin1);
            this.gbSetLimit.Size = new System.Drawing.Size(505, 212);
            this.gbSetLimit.TabIndex = 32;
            this.gbSetLimit.Values.Heading = "Налаштування ліміту";
            this.gbSetLimit.Visible = false;
            // 
            // lObis
            // 
            this.lObis.Location = new System.Drawing.Point(20, 13);
            this.lObis.Name = "lObis";
            this.lObis.Size = new System.Drawing.Size(134, 20);
            this.lObis.TabIndex = 95;
            this.lObis.Values.Text = "Моніторити значення";
            // 
            // cbObis
            // 
            this.cbObis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbObis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObis.DropDownWidth = 72;
            this.cbObis.Items.AddRange(new object[] {
            "Абсолютна середня потужність [Вт] (15.24.0)"});
            this.cbObis.Location = new System.Drawing.Point(168, 13);
            this.cbObis.Name = "cbObis";
            this.cbObis.Size = new System.Drawing.Size(310, 21);
            this.cbObis.TabIndex = 94;
            this.cbObis.SelectedIndexChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lModeR
            // 
            this.lModeR.Location = new System.Drawing.Point(20, 133);
            this.lModeR.Name = "lModeR";
            this.lModeR.Size = new System.Drawing.Size(142, 20);
            this.lModeR.TabIndex = 93;
            this.lModeR.Values.Text = "Режим керування реле";
            // 
            // cbRelayMode
            // 
            this.cbRelayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRelayMode.DropDownWidth = 72;
            this.cbRelayMode.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.cbRelayMode.Location = new System.Drawing.Point(168, 134);
            this.cbRelayMode.Name = "cbRelayMode";
            this.cbRelayMode.Size = new System.Drawing.Size(168, 21);
            this.cbRelayMode.TabIndex = 92;
            this.cbRelayMode.SelectedIndexChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // threshold
            // 
            this.threshold.Location = new System.Drawing.Point(238, 106);
            this.threshold.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.threshold.Name = "threshold";
            this.threshold.Size = new System.Drawing.Size(98, 22);
            this.threshold.TabIndex = 20;
            this.threshold.Value = new decimal(new int[] {
            18400,
            0,
            0,
            0});
            this.threshold.ValueChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lThreshold
            // 
            this.lThreshold.Location = new System.Drawing.Point(20, 107);
            this.lThreshold.Name = "lThreshold";
            this.lThreshold.Size = new System.Drawing.Size(65, 20);
            this.lThreshold.TabIndex = 19;
            this.lThreshold.Values.Text = "Поріг (Вт)";
            // 
            // underDur
            // 
            this.underDur.Location = new System.Drawing.Point(273, 78);
            this.underDur.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.underDur.Name = "underDur";
            this.underDur.Size = new System.Drawing.Size(63, 22);
            this.underDur.TabIndex = 18;
            this.underDur.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.underDur.ValueChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lMin2
            // 
            this.lMin2.Location = new System.Drawing.Point(20, 79);
            this.lMin2.Name = "lMin2";
            this.lMin2.Size = new System.Drawing.Size(209, 20);
            this.lMin2.TabIndex = 17;
            this.lMin2.Values.Text = "Мін. тривалість нижче порогу (сек)";
            // 
            // overDur
            // 
            this.overDur.Location = new System.Drawing.Point(273, 50);
            this.overDur.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.overDur.Name = "overDur";
            this.overDur.Size = new System.Drawing.Size(63, 22);
            this.overDur.TabIndex = 16;
            this.overDur.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.overDur.ValueChanged += new System.EventHandler(this.edName_TextChanged);
            // 
            // lMin1
            // 
            this.lMin1.Location = new System.Drawing.Point(20, 51);
            this.lMin1.Name = "lMin1";
            this.lMin1.Size = new System.Drawing.Size(250, 20);
            this.lMin1.TabIndex = 15;
            this.lMin1.Values.Text = "Мін. тривалість перевищення порогу (сек)";
            // 
            // panData
            // 
            this.panData.Controls.Add(this.btnCancel);
            this.panData.Controls.Add(this.btnOK);
            this.panData.Controls.Add(this.gbSetLimit);
            this.panData.Controls.Add(this.gbSetRelay);
            this.panData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panData.Location = new System.Drawing.Point(0, 187);
            this.panData.Name = "panData";
            this.panData.Size = new System.Drawing.Size(838, 254);
            this.panData.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(668, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(133, 26);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.Text = "Відмінити";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(519, 218);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(133, 26);
            this.btnOK.TabIndex = 33;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.Text = "Створити";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProv
            // 
            this.errorProv.ContainerControl = this;
            // 
            // TaskF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(838, 441);
            this.Controls.Add(this.panData);
            this.Controls.Add(this.pTop);
            this.Name = "TaskF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Масове завдання";
            this.Load += new System.EventHandler(this.TaskF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pTop)).EndInit();
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetRelay.Panel)).EndInit();
            this.gbSetRelay.Panel.ResumeLayout(false);
            this.gbSetRelay.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetRelay)).EndInit();
            this.gbSetRelay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbRelayModeSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetLimit.Panel)).EndInit();
            this.gbSetLimit.Panel.ResumeLayout(false);
            this.gbSetLimit.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSetLimit)).EndInit();
            this.gbSetLimit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbObis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRelayMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panData)).EndInit();
            this.panData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProv)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel pTop;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lName;
        private System.Windows.Forms.TextBox edName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lId;
        private System.Windows.Forms.TextBox edId;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lType;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbSetRelay;
        private System.Windows.Forms.Label lOff;
        private System.Windows.Forms.Label lOn;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbOff;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbOn;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbSetLimit;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown overDur;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lMin1;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown underDur;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lMin2;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown threshold;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lThreshold;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lModeR;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbRelayMode;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lObis;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbObis;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lRelayMode;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbRelayModeSet;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panData;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lEic;
        private System.Windows.Forms.TextBox edEicList;
        private System.Windows.Forms.ErrorProvider errorProv;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbIgnoreErr;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseLinkMeters;
    }
}

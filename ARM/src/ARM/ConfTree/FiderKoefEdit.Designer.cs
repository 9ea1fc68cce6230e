namespace ARM.ConfTree
{
    partial class FiderKoefEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiderKoefEdit));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pnl = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pValEnd = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edValEnd1 = new System.Windows.Forms.TextBox();
            this.lDrEnd4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lDrEnd3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edValEnd4 = new System.Windows.Forms.TextBox();
            this.edValEnd3 = new System.Windows.Forms.TextBox();
            this.edValEnd2 = new System.Windows.Forms.TextBox();
            this.lDrEnd2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lDrEnd1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lValEnd = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pValStart = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edValStart1 = new System.Windows.Forms.TextBox();
            this.lDrStart4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lDrStart3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edValStart4 = new System.Windows.Forms.TextBox();
            this.edValStart3 = new System.Windows.Forms.TextBox();
            this.edValStart2 = new System.Windows.Forms.TextBox();
            this.lDrStart2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lDrStart1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lValStart = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.LDTStart = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edDTStart = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.edKT = new System.Windows.Forms.TextBox();
            this.LKT = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.LKtIH = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.LKtIL = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.LDTEnd = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edDTEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btCleanDtEnd = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
            this.edKtUL = new System.Windows.Forms.TextBox();
            this.edKtUH = new System.Windows.Forms.TextBox();
            this.edKtIL = new System.Windows.Forms.TextBox();
            this.edKtIH = new System.Windows.Forms.TextBox();
            this.LKtUH = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.LKtUL = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl)).BeginInit();
            this.pnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pValEnd)).BeginInit();
            this.pValEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pValStart)).BeginInit();
            this.pValStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.pnl);
            this.kryptonPanel1.Controls.Add(this.btnCancel);
            this.kryptonPanel1.Controls.Add(this.btnOK);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.kryptonPanel1.Size = new System.Drawing.Size(514, 313);
            this.kryptonPanel1.TabIndex = 2;
            // 
            // pnl
            // 
            this.pnl.Controls.Add(this.pValEnd);
            this.pnl.Controls.Add(this.pValStart);
            this.pnl.Controls.Add(this.LDTStart);
            this.pnl.Controls.Add(this.edDTStart);
            this.pnl.Controls.Add(this.edKT);
            this.pnl.Controls.Add(this.LKT);
            this.pnl.Controls.Add(this.LKtIH);
            this.pnl.Controls.Add(this.LKtIL);
            this.pnl.Controls.Add(this.LDTEnd);
            this.pnl.Controls.Add(this.edDTEnd);
            this.pnl.Controls.Add(this.edKtUL);
            this.pnl.Controls.Add(this.edKtUH);
            this.pnl.Controls.Add(this.edKtIL);
            this.pnl.Controls.Add(this.edKtIH);
            this.pnl.Controls.Add(this.LKtUH);
            this.pnl.Controls.Add(this.LKtUL);
            this.pnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl.Location = new System.Drawing.Point(0, 0);
            this.pnl.Name = "pnl";
            this.pnl.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.pnl.Size = new System.Drawing.Size(514, 265);
            this.pnl.TabIndex = 25;
            // 
            // pValEnd
            // 
            this.pValEnd.Controls.Add(this.edValEnd1);
            this.pValEnd.Controls.Add(this.lDrEnd4);
            this.pValEnd.Controls.Add(this.lDrEnd3);
            this.pValEnd.Controls.Add(this.edValEnd4);
            this.pValEnd.Controls.Add(this.edValEnd3);
            this.pValEnd.Controls.Add(this.edValEnd2);
            this.pValEnd.Controls.Add(this.lDrEnd2);
            this.pValEnd.Controls.Add(this.lDrEnd1);
            this.pValEnd.Controls.Add(this.lValEnd);
            this.pValEnd.Location = new System.Drawing.Point(319, 136);
            this.pValEnd.Name = "pValEnd";
            this.pValEnd.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.pValEnd.Size = new System.Drawing.Size(180, 120);
            this.pValEnd.TabIndex = 91;
            // 
            // edValEnd1
            // 
            this.edValEnd1.BackColor = System.Drawing.SystemColors.Window;
            this.edValEnd1.Location = new System.Drawing.Point(60, 22);
            this.edValEnd1.Name = "edValEnd1";
            this.edValEnd1.Size = new System.Drawing.Size(100, 20);
            this.edValEnd1.TabIndex = 87;
            // 
            // lDrEnd4
            // 
            this.lDrEnd4.Location = new System.Drawing.Point(17, 91);
            this.lDrEnd4.Name = "lDrEnd4";
            this.lDrEnd4.Size = new System.Drawing.Size(17, 20);
            this.lDrEnd4.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrEnd4.TabIndex = 104;
            this.lDrEnd4.Values.Text = "R-";
            // 
            // lDrEnd3
            // 
            this.lDrEnd3.Location = new System.Drawing.Point(17, 68);
            this.lDrEnd3.Name = "lDrEnd3";
            this.lDrEnd3.Size = new System.Drawing.Size(20, 20);
            this.lDrEnd3.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrEnd3.TabIndex = 101;
            this.lDrEnd3.Values.Text = "R+";
            // 
            // edValEnd4
            // 
            this.edValEnd4.BackColor = System.Drawing.SystemColors.Window;
            this.edValEnd4.Location = new System.Drawing.Point(60, 91);
            this.edValEnd4.Name = "edValEnd4";
            this.edValEnd4.Size = new System.Drawing.Size(100, 20);
            this.edValEnd4.TabIndex = 100;
            // 
            // edValEnd3
            // 
            this.edValEnd3.BackColor = System.Drawing.SystemColors.Window;
            this.edValEnd3.Location = new System.Drawing.Point(60, 68);
            this.edValEnd3.Name = "edValEnd3";
            this.edValEnd3.Size = new System.Drawing.Size(100, 20);
            this.edValEnd3.TabIndex = 97;
            // 
            // edValEnd2
            // 
            this.edValEnd2.BackColor = System.Drawing.SystemColors.Window;
            this.edValEnd2.Location = new System.Drawing.Point(60, 45);
            this.edValEnd2.Name = "edValEnd2";
            this.edValEnd2.Size = new System.Drawing.Size(100, 20);
            this.edValEnd2.TabIndex = 93;
            // 
            // lDrEnd2
            // 
            this.lDrEnd2.Location = new System.Drawing.Point(17, 45);
            this.lDrEnd2.Name = "lDrEnd2";
            this.lDrEnd2.Size = new System.Drawing.Size(17, 20);
            this.lDrEnd2.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrEnd2.TabIndex = 92;
            this.lDrEnd2.Values.Text = "A-";
            // 
            // lDrEnd1
            // 
            this.lDrEnd1.Location = new System.Drawing.Point(17, 22);
            this.lDrEnd1.Name = "lDrEnd1";
            this.lDrEnd1.Size = new System.Drawing.Size(21, 20);
            this.lDrEnd1.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrEnd1.TabIndex = 90;
            this.lDrEnd1.Values.Text = "A+";
            // 
            // lValEnd
            // 
            this.lValEnd.Location = new System.Drawing.Point(12, 3);
            this.lValEnd.Name = "lValEnd";
            this.lValEnd.Size = new System.Drawing.Size(138, 20);
            this.lValEnd.TabIndex = 88;
            this.lValEnd.Values.Text = "Показания при снятии";
            // 
            // pValStart
            // 
            this.pValStart.Controls.Add(this.edValStart1);
            this.pValStart.Controls.Add(this.lDrStart4);
            this.pValStart.Controls.Add(this.lDrStart3);
            this.pValStart.Controls.Add(this.edValStart4);
            this.pValStart.Controls.Add(this.edValStart3);
            this.pValStart.Controls.Add(this.edValStart2);
            this.pValStart.Controls.Add(this.lDrStart2);
            this.pValStart.Controls.Add(this.lDrStart1);
            this.pValStart.Controls.Add(this.lValStart);
            this.pValStart.Location = new System.Drawing.Point(319, 10);
            this.pValStart.Name = "pValStart";
            this.pValStart.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.pValStart.Size = new System.Drawing.Size(180, 120);
            this.pValStart.TabIndex = 90;
            // 
            // edValStart1
            // 
            this.edValStart1.BackColor = System.Drawing.SystemColors.Window;
            this.edValStart1.Location = new System.Drawing.Point(60, 22);
            this.edValStart1.Name = "edValStart1";
            this.edValStart1.Size = new System.Drawing.Size(100, 20);
            this.edValStart1.TabIndex = 87;
            // 
            // lDrStart4
            // 
            this.lDrStart4.Location = new System.Drawing.Point(17, 91);
            this.lDrStart4.Name = "lDrStart4";
            this.lDrStart4.Size = new System.Drawing.Size(17, 20);
            this.lDrStart4.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrStart4.TabIndex = 104;
            this.lDrStart4.Values.Text = "R-";
            // 
            // lDrStart3
            // 
            this.lDrStart3.Location = new System.Drawing.Point(17, 68);
            this.lDrStart3.Name = "lDrStart3";
            this.lDrStart3.Size = new System.Drawing.Size(20, 20);
            this.lDrStart3.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrStart3.TabIndex = 101;
            this.lDrStart3.Values.Text = "R+";
            // 
            // edValStart4
            // 
            this.edValStart4.BackColor = System.Drawing.SystemColors.Window;
            this.edValStart4.Location = new System.Drawing.Point(60, 91);
            this.edValStart4.Name = "edValStart4";
            this.edValStart4.Size = new System.Drawing.Size(100, 20);
            this.edValStart4.TabIndex = 100;
            // 
            // edValStart3
            // 
            this.edValStart3.BackColor = System.Drawing.SystemColors.Window;
            this.edValStart3.Location = new System.Drawing.Point(60, 68);
            this.edValStart3.Name = "edValStart3";
            this.edValStart3.Size = new System.Drawing.Size(100, 20);
            this.edValStart3.TabIndex = 97;
            // 
            // edValStart2
            // 
            this.edValStart2.BackColor = System.Drawing.SystemColors.Window;
            this.edValStart2.Location = new System.Drawing.Point(60, 45);
            this.edValStart2.Name = "edValStart2";
            this.edValStart2.Size = new System.Drawing.Size(100, 20);
            this.edValStart2.TabIndex = 93;
            // 
            // lDrStart2
            // 
            this.lDrStart2.Location = new System.Drawing.Point(17, 45);
            this.lDrStart2.Name = "lDrStart2";
            this.lDrStart2.Size = new System.Drawing.Size(17, 20);
            this.lDrStart2.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrStart2.TabIndex = 92;
            this.lDrStart2.Values.Text = "A-";
            // 
            // lDrStart1
            // 
            this.lDrStart1.Location = new System.Drawing.Point(17, 22);
            this.lDrStart1.Name = "lDrStart1";
            this.lDrStart1.Size = new System.Drawing.Size(21, 20);
            this.lDrStart1.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, 0, -1);
            this.lDrStart1.TabIndex = 90;
            this.lDrStart1.Values.Text = "A+";
            // 
            // lValStart
            // 
            this.lValStart.Location = new System.Drawing.Point(12, 3);
            this.lValStart.Name = "lValStart";
            this.lValStart.Size = new System.Drawing.Size(156, 20);
            this.lValStart.TabIndex = 88;
            this.lValStart.Values.Text = "Показания при установке";
            // 
            // LDTStart
            // 
            this.LDTStart.Location = new System.Drawing.Point(9, 10);
            this.LDTStart.Name = "LDTStart";
            this.LDTStart.Size = new System.Drawing.Size(97, 20);
            this.LDTStart.TabIndex = 84;
            this.LDTStart.Values.Text = "Дата установки";
            // 
            // edDTStart
            // 
            this.edDTStart.CalendarTodayDate = new System.DateTime(2012, 9, 5, 0, 0, 0, 0);
            this.edDTStart.CustomFormat = "dd.MM.yyyy HH:mm";
            this.edDTStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edDTStart.Location = new System.Drawing.Point(133, 10);
            this.edDTStart.Name = "edDTStart";
            this.edDTStart.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.edDTStart.Size = new System.Drawing.Size(159, 21);
            this.edDTStart.TabIndex = 1;
            this.edDTStart.TabStop = false;
            this.edDTStart.ValueNullable = new System.DateTime(2012, 9, 5, 0, 0, 0, 0);
            this.edDTStart.Enter += new System.EventHandler(this.edDTStart_Enter);
            // 
            // edKT
            // 
            this.edKT.AcceptsReturn = true;
            this.edKT.BackColor = System.Drawing.SystemColors.Control;
            this.edKT.Location = new System.Drawing.Point(133, 167);
            this.edKT.Name = "edKT";
            this.edKT.ReadOnly = true;
            this.edKT.Size = new System.Drawing.Size(180, 20);
            this.edKT.TabIndex = 82;
            this.edKT.TabStop = false;
            this.edKT.Text = "1";
            // 
            // LKT
            // 
            this.LKT.Location = new System.Drawing.Point(9, 168);
            this.LKT.Name = "LKT";
            this.LKT.Size = new System.Drawing.Size(66, 20);
            this.LKT.TabIndex = 80;
            this.LKT.Values.Text = "КТ общий";
            // 
            // LKtIH
            // 
            this.LKtIH.Location = new System.Drawing.Point(9, 64);
            this.LKtIH.Name = "LKtIH";
            this.LKtIH.Size = new System.Drawing.Size(79, 20);
            this.LKtIH.TabIndex = 69;
            this.LKtIH.Values.Text = "КТ тока выс.";
            // 
            // LKtIL
            // 
            this.LKtIL.Location = new System.Drawing.Point(9, 90);
            this.LKtIL.Name = "LKtIL";
            this.LKtIL.Size = new System.Drawing.Size(78, 20);
            this.LKtIL.TabIndex = 68;
            this.LKtIL.Values.Text = "КТ тока низ.";
            // 
            // LDTEnd
            // 
            this.LDTEnd.Location = new System.Drawing.Point(9, 36);
            this.LDTEnd.Name = "LDTEnd";
            this.LDTEnd.Size = new System.Drawing.Size(78, 20);
            this.LDTEnd.TabIndex = 65;
            this.LDTEnd.Values.Text = "Дата снятия";
            // 
            // edDTEnd
            // 
            this.edDTEnd.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.btCleanDtEnd});
            this.edDTEnd.CalendarTodayDate = new System.DateTime(2012, 9, 5, 0, 0, 0, 0);
            this.edDTEnd.CustomFormat = "dd.MM.yyyy HH:mm";
            this.edDTEnd.CustomNullText = " ";
            this.edDTEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edDTEnd.Location = new System.Drawing.Point(133, 36);
            this.edDTEnd.Name = "edDTEnd";
            this.edDTEnd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.edDTEnd.Size = new System.Drawing.Size(180, 22);
            this.edDTEnd.TabIndex = 2;
            this.edDTEnd.TabStop = false;
            this.edDTEnd.ValueNullable = new System.DateTime(2012, 9, 6, 0, 0, 0, 0);
            this.edDTEnd.ValueChanged += new System.EventHandler(this.edDTEnd_ValueChanged);
            this.edDTEnd.Enter += new System.EventHandler(this.edDTEnd_Enter);
            // 
            // btCleanDtEnd
            // 
            this.btCleanDtEnd.Image = global::ARM.Properties.Resources.clean_date;
            this.btCleanDtEnd.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Inherit;
            this.btCleanDtEnd.ToolTipStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ToolTip;
            this.btCleanDtEnd.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.Generic;
            this.btCleanDtEnd.UniqueName = "50FDDD7DBA914F4E50FDDD7DBA914F4E";
            this.btCleanDtEnd.Click += new System.EventHandler(this.btCleanDtEnd_Click);
            // 
            // edKtUL
            // 
            this.edKtUL.BackColor = System.Drawing.SystemColors.Window;
            this.edKtUL.Location = new System.Drawing.Point(133, 142);
            this.edKtUL.Name = "edKtUL";
            this.edKtUL.Size = new System.Drawing.Size(180, 20);
            this.edKtUL.TabIndex = 6;
            this.edKtUL.Text = "1";
            this.edKtUL.TextChanged += new System.EventHandler(this.KTChange);
            // 
            // edKtUH
            // 
            this.edKtUH.BackColor = System.Drawing.SystemColors.Window;
            this.edKtUH.Location = new System.Drawing.Point(133, 116);
            this.edKtUH.Name = "edKtUH";
            this.edKtUH.Size = new System.Drawing.Size(180, 20);
            this.edKtUH.TabIndex = 5;
            this.edKtUH.Text = "1";
            this.edKtUH.TextChanged += new System.EventHandler(this.KTChange);
            // 
            // edKtIL
            // 
            this.edKtIL.BackColor = System.Drawing.SystemColors.Window;
            this.edKtIL.Location = new System.Drawing.Point(133, 90);
            this.edKtIL.Name = "edKtIL";
            this.edKtIL.Size = new System.Drawing.Size(180, 20);
            this.edKtIL.TabIndex = 4;
            this.edKtIL.Text = "1";
            this.edKtIL.TextChanged += new System.EventHandler(this.KTChange);
            // 
            // edKtIH
            // 
            this.edKtIH.BackColor = System.Drawing.SystemColors.Window;
            this.edKtIH.Location = new System.Drawing.Point(133, 64);
            this.edKtIH.Name = "edKtIH";
            this.edKtIH.Size = new System.Drawing.Size(180, 20);
            this.edKtIH.TabIndex = 3;
            this.edKtIH.Text = "1";
            this.edKtIH.TextChanged += new System.EventHandler(this.KTChange);
            // 
            // LKtUH
            // 
            this.LKtUH.Location = new System.Drawing.Point(9, 116);
            this.LKtUH.Name = "LKtUH";
            this.LKtUH.Size = new System.Drawing.Size(125, 20);
            this.LKtUH.TabIndex = 67;
            this.LKtUH.Values.Text = "КТ напряжения выс.";
            // 
            // LKtUL
            // 
            this.LKtUL.Location = new System.Drawing.Point(9, 142);
            this.LKtUL.Name = "LKtUL";
            this.LKtUL.Size = new System.Drawing.Size(124, 20);
            this.LKtUL.TabIndex = 66;
            this.LKtUL.Values.Text = "КТ напряжения низ.";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(272, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.Text = "Отмена";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(134, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.Text = "Добавить";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FiderKoefEdit
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(514, 313);
            this.Controls.Add(this.kryptonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FiderKoefEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Коэффициент трансформации";
            this.Load += new System.EventHandler(this.FiderKoefEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl)).EndInit();
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pValEnd)).EndInit();
            this.pValEnd.ResumeLayout(false);
            this.pValEnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pValStart)).EndInit();
            this.pValStart.ResumeLayout(false);
            this.pValStart.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnl;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LDTStart;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker edDTStart;
        private System.Windows.Forms.TextBox edKT;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LKT;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LKtIH;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LKtIL;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LDTEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker edDTEnd;
        private System.Windows.Forms.TextBox edKtUL;
        private System.Windows.Forms.TextBox edKtUH;
        private System.Windows.Forms.TextBox edKtIL;
        private System.Windows.Forms.TextBox edKtIH;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LKtUH;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel LKtUL;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btCleanDtEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pValEnd;
        private System.Windows.Forms.TextBox edValEnd1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrEnd4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrEnd3;
        private System.Windows.Forms.TextBox edValEnd4;
        private System.Windows.Forms.TextBox edValEnd3;
        private System.Windows.Forms.TextBox edValEnd2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrEnd2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrEnd1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lValEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pValStart;
        private System.Windows.Forms.TextBox edValStart1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrStart4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrStart3;
        private System.Windows.Forms.TextBox edValStart4;
        private System.Windows.Forms.TextBox edValStart3;
        private System.Windows.Forms.TextBox edValStart2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrStart2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lDrStart1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lValStart;
    }
}

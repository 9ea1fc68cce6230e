namespace ARM
{
    partial class fViewReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent ()
        {
            this.panZ1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel ();
            this.cbTypeDt = new ComponentFactory.Krypton.Toolkit.KryptonComboBox ();
            this.dtEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker ();
            this.dtBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker ();
            this.btAddMonthE = new PelleLia.DateChangeButton ();
            this.btAddDayE = new PelleLia.DateChangeButton ();
            this.btDelDayE = new PelleLia.DateChangeButton ();
            this.btDelMonthE = new PelleLia.DateChangeButton ();
            this.btAddMonthB = new PelleLia.DateChangeButton ();
            this.btAddDayB = new PelleLia.DateChangeButton ();
            this.btDelDayB = new PelleLia.DateChangeButton ();
            this.btDelMonthB = new PelleLia.DateChangeButton ();
            this.kryptonLabel14 = new ComponentFactory.Krypton.Toolkit.KryptonLabel ();
            this.labdtSut1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel ();
            this.labdtSut2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel ();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel ();
            this.btSaveTxt = new ComponentFactory.Krypton.Toolkit.KryptonButton ();
            this.panZ = new ComponentFactory.Krypton.Toolkit.KryptonPanel ();
            this.cbReportType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox ();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel ();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel ();
            this.kryptonSplitContainer1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer ();
            this.tbReportContent = new ComponentFactory.Krypton.Toolkit.KryptonRichTextBox ();
            this.lbReports = new ComponentFactory.Krypton.Toolkit.KryptonListBox ();
            this.printDocument = new MultipadPrintDocument ();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.panZ1)).BeginInit ();
            this.panZ1.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeDt)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit ();
            this.kryptonPanel2.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.panZ)).BeginInit ();
            this.panZ.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.cbReportType)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit ();
            this.kryptonPanel3.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel1)).BeginInit ();
            this.kryptonSplitContainer1.Panel1.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel2)).BeginInit ();
            this.kryptonSplitContainer1.Panel2.SuspendLayout ();
            this.kryptonSplitContainer1.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // panZ1
            // 
            this.panZ1.Controls.Add (this.cbTypeDt);
            this.panZ1.Controls.Add (this.dtEnd);
            this.panZ1.Controls.Add (this.dtBeg);
            this.panZ1.Controls.Add (this.btAddMonthE);
            this.panZ1.Controls.Add (this.btAddDayE);
            this.panZ1.Controls.Add (this.btDelDayE);
            this.panZ1.Controls.Add (this.btDelMonthE);
            this.panZ1.Controls.Add (this.btAddMonthB);
            this.panZ1.Controls.Add (this.btAddDayB);
            this.panZ1.Controls.Add (this.btDelDayB);
            this.panZ1.Controls.Add (this.btDelMonthB);
            this.panZ1.Controls.Add (this.kryptonLabel14);
            this.panZ1.Controls.Add (this.labdtSut1);
            this.panZ1.Controls.Add (this.labdtSut2);
            this.panZ1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZ1.Location = new System.Drawing.Point (0, 0);
            this.panZ1.Name = "panZ1";
            this.panZ1.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panZ1.Size = new System.Drawing.Size (440, 53);
            this.panZ1.TabIndex = 35;
            this.panZ1.Tag = "1";
            // 
            // cbTypeDt
            // 
            this.cbTypeDt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeDt.DropDownWidth = 108;
            this.cbTypeDt.Items.AddRange (new object[] {
            "день",
            "месяц",
            "период",
            "последнее зн."});
            this.cbTypeDt.Location = new System.Drawing.Point (5, 19);
            this.cbTypeDt.Name = "cbTypeDt";
            this.cbTypeDt.Size = new System.Drawing.Size (93, 21);
            this.cbTypeDt.TabIndex = 85;
            this.cbTypeDt.SelectedIndexChanged += new System.EventHandler (this.cbTypeDt_SelectedIndexChanged);
            // 
            // dtEnd
            // 
            this.dtEnd.CalendarTodayDate = new System.DateTime (((long)(0)));
            this.dtEnd.CalendarTodayText = "Сегодня:";
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEnd.Location = new System.Drawing.Point (308, 4);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size (103, 21);
            this.dtEnd.TabIndex = 49;
            this.dtEnd.Visible = false;
            this.dtEnd.ValueChanged += new System.EventHandler (this.dtEnd_ValueChanged);
            // 
            // dtBeg
            // 
            this.dtBeg.CalendarTodayDate = new System.DateTime (((long)(0)));
            this.dtBeg.CalendarTodayText = "Сегодня:";
            this.dtBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBeg.Location = new System.Drawing.Point (149, 4);
            this.dtBeg.Name = "dtBeg";
            this.dtBeg.Size = new System.Drawing.Size (103, 21);
            this.dtBeg.TabIndex = 48;
            this.dtBeg.ValueChanged += new System.EventHandler (this.dtBeg_ValueChanged);
            // 
            // btAddMonthE
            // 
            this.btAddMonthE.DateControl = this.dtEnd;
            this.btAddMonthE.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthE.Location = new System.Drawing.Point (386, 26);
            this.btAddMonthE.Margin = new System.Windows.Forms.Padding (0);
            this.btAddMonthE.Name = "btAddMonthE";
            this.btAddMonthE.Size = new System.Drawing.Size (25, 15);
            this.btAddMonthE.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btAddMonthE.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btAddMonthE.TabIndex = 47;
            this.btAddMonthE.Values.Text = "+M";
            this.btAddMonthE.Visible = false;
            // 
            // btAddDayE
            // 
            this.btAddDayE.DateControl = this.dtEnd;
            this.btAddDayE.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayE.Location = new System.Drawing.Point (360, 26);
            this.btAddDayE.Margin = new System.Windows.Forms.Padding (0);
            this.btAddDayE.Name = "btAddDayE";
            this.btAddDayE.Size = new System.Drawing.Size (24, 15);
            this.btAddDayE.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btAddDayE.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btAddDayE.TabIndex = 46;
            this.btAddDayE.Values.Text = "+1";
            this.btAddDayE.Visible = false;
            // 
            // btDelDayE
            // 
            this.btDelDayE.DateControl = this.dtEnd;
            this.btDelDayE.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayE.Location = new System.Drawing.Point (334, 26);
            this.btDelDayE.Margin = new System.Windows.Forms.Padding (0);
            this.btDelDayE.Name = "btDelDayE";
            this.btDelDayE.Size = new System.Drawing.Size (24, 15);
            this.btDelDayE.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btDelDayE.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btDelDayE.TabIndex = 45;
            this.btDelDayE.Values.Text = "-1";
            this.btDelDayE.Visible = false;
            // 
            // btDelMonthE
            // 
            this.btDelMonthE.DateControl = this.dtEnd;
            this.btDelMonthE.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE.Location = new System.Drawing.Point (308, 26);
            this.btDelMonthE.Margin = new System.Windows.Forms.Padding (0);
            this.btDelMonthE.Name = "btDelMonthE";
            this.btDelMonthE.Size = new System.Drawing.Size (24, 15);
            this.btDelMonthE.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btDelMonthE.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btDelMonthE.TabIndex = 44;
            this.btDelMonthE.Values.Text = "-M";
            this.btDelMonthE.Visible = false;
            // 
            // btAddMonthB
            // 
            this.btAddMonthB.DateControl = this.dtBeg;
            this.btAddMonthB.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB.Location = new System.Drawing.Point (227, 26);
            this.btAddMonthB.Margin = new System.Windows.Forms.Padding (0);
            this.btAddMonthB.Name = "btAddMonthB";
            this.btAddMonthB.Size = new System.Drawing.Size (25, 15);
            this.btAddMonthB.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btAddMonthB.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btAddMonthB.TabIndex = 43;
            this.btAddMonthB.Values.Text = "+M";
            this.btAddMonthB.Click += new System.EventHandler (this.btDelMonthB_Click);
            // 
            // btAddDayB
            // 
            this.btAddDayB.DateControl = this.dtBeg;
            this.btAddDayB.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB.Location = new System.Drawing.Point (201, 26);
            this.btAddDayB.Margin = new System.Windows.Forms.Padding (0);
            this.btAddDayB.Name = "btAddDayB";
            this.btAddDayB.Size = new System.Drawing.Size (24, 15);
            this.btAddDayB.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btAddDayB.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btAddDayB.TabIndex = 42;
            this.btAddDayB.Values.Text = "+1";
            this.btAddDayB.Click += new System.EventHandler (this.btDelMonthB_Click);
            // 
            // btDelDayB
            // 
            this.btDelDayB.DateControl = this.dtBeg;
            this.btDelDayB.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB.Location = new System.Drawing.Point (175, 26);
            this.btDelDayB.Margin = new System.Windows.Forms.Padding (0);
            this.btDelDayB.Name = "btDelDayB";
            this.btDelDayB.Size = new System.Drawing.Size (24, 15);
            this.btDelDayB.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btDelDayB.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btDelDayB.TabIndex = 41;
            this.btDelDayB.Values.Text = "-1";
            this.btDelDayB.Click += new System.EventHandler (this.btDelMonthB_Click);
            // 
            // btDelMonthB
            // 
            this.btDelMonthB.DateControl = this.dtBeg;
            this.btDelMonthB.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB.Location = new System.Drawing.Point (149, 26);
            this.btDelMonthB.Margin = new System.Windows.Forms.Padding (0);
            this.btDelMonthB.Name = "btDelMonthB";
            this.btDelMonthB.Size = new System.Drawing.Size (24, 15);
            this.btDelMonthB.StateCommon.Content.Padding = new System.Windows.Forms.Padding (-1, -1, -1, -3);
            this.btDelMonthB.StateCommon.Content.ShortText.Font = new System.Drawing.Font ("Microsoft Sans Serif", 6F);
            this.btDelMonthB.TabIndex = 40;
            this.btDelMonthB.Values.Text = "-M";
            this.btDelMonthB.Click += new System.EventHandler (this.btDelMonthB_Click);
            // 
            // kryptonLabel14
            // 
            this.kryptonLabel14.Location = new System.Drawing.Point (14, 3);
            this.kryptonLabel14.Name = "kryptonLabel14";
            this.kryptonLabel14.Size = new System.Drawing.Size (62, 20);
            this.kryptonLabel14.TabIndex = 39;
            this.kryptonLabel14.Values.Text = "Тип даты";
            // 
            // labdtSut1
            // 
            this.labdtSut1.AutoSize = false;
            this.labdtSut1.Location = new System.Drawing.Point (96, 6);
            this.labdtSut1.Name = "labdtSut1";
            this.labdtSut1.Size = new System.Drawing.Size (54, 33);
            this.labdtSut1.TabIndex = 38;
            this.labdtSut1.Values.Text = global::ARM.Properties.CommonResource.lblToDate;
            // 
            // labdtSut2
            // 
            this.labdtSut2.Location = new System.Drawing.Point (251, 7);
            this.labdtSut2.Name = "labdtSut2";
            this.labdtSut2.Size = new System.Drawing.Size (59, 36);
            this.labdtSut2.TabIndex = 37;
            this.labdtSut2.Values.Text = global::ARM.Properties.CommonResource.lblPeriodEnd;
            this.labdtSut2.Visible = false;
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add (this.btSaveTxt);
            this.kryptonPanel2.Controls.Add (this.panZ);
            this.kryptonPanel2.Controls.Add (this.panZ1);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel2.Location = new System.Drawing.Point (0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size (851, 53);
            this.kryptonPanel2.TabIndex = 37;
            // 
            // btSaveTxt
            // 
            this.btSaveTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSaveTxt.Enabled = false;
            this.btSaveTxt.Location = new System.Drawing.Point (744, 9);
            this.btSaveTxt.Name = "btSaveTxt";
            this.btSaveTxt.Size = new System.Drawing.Size (95, 35);
            this.btSaveTxt.TabIndex = 37;
            this.btSaveTxt.Values.Text = "Сохранить";
            this.btSaveTxt.Click += new System.EventHandler (this.btSaveTxt_Click);
            // 
            // panZ
            // 
            this.panZ.Controls.Add (this.cbReportType);
            this.panZ.Controls.Add (this.label1);
            this.panZ.Dock = System.Windows.Forms.DockStyle.Left;
            this.panZ.Location = new System.Drawing.Point (440, 0);
            this.panZ.Name = "panZ";
            this.panZ.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.panZ.Size = new System.Drawing.Size (171, 53);
            this.panZ.TabIndex = 36;
            this.panZ.Tag = "2";
            // 
            // cbReportType
            // 
            this.cbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportType.DropDownWidth = 108;
            this.cbReportType.Items.AddRange (new object[] {
            "день",
            "месяц",
            "период",
            "последнее зн."});
            this.cbReportType.Location = new System.Drawing.Point (4, 20);
            this.cbReportType.Name = "cbReportType";
            this.cbReportType.Size = new System.Drawing.Size (164, 21);
            this.cbReportType.TabIndex = 86;
            this.cbReportType.SelectionChangeCommitted += new System.EventHandler (this.cbReportType_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point (32, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size (72, 20);
            this.label1.TabIndex = 12;
            this.label1.Values.Text = "Тип отчета";
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add (this.kryptonSplitContainer1);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Location = new System.Drawing.Point (0, 53);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Size = new System.Drawing.Size (851, 400);
            this.kryptonPanel3.TabIndex = 38;
            // 
            // kryptonSplitContainer1
            // 
            this.kryptonSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.kryptonSplitContainer1.Location = new System.Drawing.Point (0, 0);
            this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
            // 
            // kryptonSplitContainer1.Panel1
            // 
            this.kryptonSplitContainer1.Panel1.Controls.Add (this.tbReportContent);
            // 
            // kryptonSplitContainer1.Panel2
            // 
            this.kryptonSplitContainer1.Panel2.Controls.Add (this.lbReports);
            this.kryptonSplitContainer1.SeparatorStyle = ((ComponentFactory.Krypton.Toolkit.SeparatorStyle)(1));
            this.kryptonSplitContainer1.Size = new System.Drawing.Size (851, 400);
            this.kryptonSplitContainer1.SplitterDistance = 724;
            this.kryptonSplitContainer1.TabIndex = 1;
            // 
            // tbReportContent
            // 
            this.tbReportContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbReportContent.Location = new System.Drawing.Point (0, 0);
            this.tbReportContent.Name = "tbReportContent";
            this.tbReportContent.ReadOnly = true;
            this.tbReportContent.Size = new System.Drawing.Size (724, 400);
            this.tbReportContent.StateCommon.Content.Font = new System.Drawing.Font ("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReportContent.TabIndex = 0;
            this.tbReportContent.Text = "";
            // 
            // lbReports
            // 
            this.lbReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbReports.Location = new System.Drawing.Point (0, 0);
            this.lbReports.Name = "lbReports";
            this.lbReports.Size = new System.Drawing.Size (122, 400);
            this.lbReports.TabIndex = 0;
            this.lbReports.SelectedValueChanged += new System.EventHandler (this.lbReports_SelectedIndexChanged);
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "Отчёт";
            this.printDocument.Font = new System.Drawing.Font ("Courier New", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.printDocument.Text = "";
            // 
            // fViewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.ClientSize = new System.Drawing.Size (851, 453);
            this.Controls.Add (this.kryptonPanel3);
            this.Controls.Add (this.kryptonPanel2);
            this.Name = "fViewReport";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler (this.fViewReport_FormClosed);
            this.Load += new System.EventHandler (this.fViewReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.panZ1)).EndInit ();
            this.panZ1.ResumeLayout (false);
            this.panZ1.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypeDt)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit ();
            this.kryptonPanel2.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(this.panZ)).EndInit ();
            this.panZ.ResumeLayout (false);
            this.panZ.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.cbReportType)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit ();
            this.kryptonPanel3.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel1)).EndInit ();
            this.kryptonSplitContainer1.Panel1.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1.Panel2)).EndInit ();
            this.kryptonSplitContainer1.Panel2.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).EndInit ();
            this.kryptonSplitContainer1.ResumeLayout (false);
            this.ResumeLayout (false);
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panZ1;
        private PelleLia.DateChangeButton btAddMonthE;
        private PelleLia.DateChangeButton btAddDayE;
        private PelleLia.DateChangeButton btDelDayE;
        private PelleLia.DateChangeButton btDelMonthE;
        private PelleLia.DateChangeButton btAddMonthB;
        private PelleLia.DateChangeButton btAddDayB;
        private PelleLia.DateChangeButton btDelDayB;
        private PelleLia.DateChangeButton btDelMonthB;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel14;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labdtSut1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labdtSut2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panZ;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private ComponentFactory.Krypton.Toolkit.KryptonRichTextBox tbReportContent;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer1;
        private ComponentFactory.Krypton.Toolkit.KryptonListBox lbReports;
        private MultipadPrintDocument printDocument;
        public ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtBeg;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTypeDt;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbReportType;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSaveTxt;
    }
}

namespace ARM
{
    partial class fViewUpTime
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
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.dtUTEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.dateChangeBooton1 = new PelleLia.DateChangeButton();
            this.dtUTBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btAddDayE_UT = new PelleLia.DateChangeButton();
            this.btDelDayE_UT = new PelleLia.DateChangeButton();
            this.btDelMonthE_UT = new PelleLia.DateChangeButton();
            this.btAddMonthE_UT = new PelleLia.DateChangeButton();
            this.btAddDayB_UT = new PelleLia.DateChangeButton();
            this.btDelDayB_UT = new PelleLia.DateChangeButton();
            this.btDelMonthB_UT = new PelleLia.DateChangeButton();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbUTbegin = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.PanUpTime = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lTimeInPeriod = new System.Windows.Forms.Label();
            this.kryptonLabel19 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lTimeDelay = new System.Windows.Forms.Label();
            this.kryptonLabel18 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lUpTime = new System.Windows.Forms.Label();
            this.kryptonLabel17 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanUpTime)).BeginInit();
            this.PanUpTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.dtUTEnd);
            this.kryptonPanel1.Controls.Add(this.dateChangeBooton1);
            this.kryptonPanel1.Controls.Add(this.btAddDayE_UT);
            this.kryptonPanel1.Controls.Add(this.btDelDayE_UT);
            this.kryptonPanel1.Controls.Add(this.btDelMonthE_UT);
            this.kryptonPanel1.Controls.Add(this.dtUTBeg);
            this.kryptonPanel1.Controls.Add(this.btAddMonthE_UT);
            this.kryptonPanel1.Controls.Add(this.btAddDayB_UT);
            this.kryptonPanel1.Controls.Add(this.btDelDayB_UT);
            this.kryptonPanel1.Controls.Add(this.btDelMonthB_UT);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel5);
            this.kryptonPanel1.Controls.Add(this.kryptonLabel6);
            this.kryptonPanel1.Controls.Add(this.cbUTbegin);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.kryptonPanel1.Size = new System.Drawing.Size(801, 45);
            this.kryptonPanel1.TabIndex = 11;
            // 
            // dtUTEnd
            // 
            this.dtUTEnd.CalendarDayOfWeekStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.dtUTEnd.CalendarDayStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.dtUTEnd.CalendarHeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Calendar;
            this.dtUTEnd.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtUTEnd.CalendarTodayText = "Сегодня:";
            this.dtUTEnd.DropButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.dtUTEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUTEnd.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            this.dtUTEnd.Location = new System.Drawing.Point(189, 4);
            this.dtUTEnd.Name = "dtUTEnd";
            this.dtUTEnd.Size = new System.Drawing.Size(103, 20);
            this.dtUTEnd.TabIndex = 90;
            this.dtUTEnd.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.dtUTEnd.ValueChanged += new System.EventHandler(this.dtUTstart_ValueChanged);
            // 
            // dateChangeBooton1
            // 
            this.dateChangeBooton1.DateControl = this.dtUTBeg;
            this.dateChangeBooton1.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeBooton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeBooton1.Location = new System.Drawing.Point(134, 26);
            this.dateChangeBooton1.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeBooton1.Name = "dateChangeBooton1";
            this.dateChangeBooton1.Size = new System.Drawing.Size(25, 15);
            this.dateChangeBooton1.TabIndex = 89;
            this.dateChangeBooton1.Text = "+M";
            // 
            // dtUTBeg
            // 
            this.dtUTBeg.CalendarDayOfWeekStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.dtUTBeg.CalendarDayStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            this.dtUTBeg.CalendarHeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Calendar;
            this.dtUTBeg.CalendarTodayDate = new System.DateTime(((long)(0)));
            this.dtUTBeg.CalendarTodayText = "Сегодня:";
            this.dtUTBeg.DropButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.dtUTBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUTBeg.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            this.dtUTBeg.Location = new System.Drawing.Point(56, 4);
            this.dtUTBeg.Name = "dtUTBeg";
            this.dtUTBeg.Size = new System.Drawing.Size(103, 20);
            this.dtUTBeg.TabIndex = 85;
            this.dtUTBeg.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.dtUTBeg.ValueChanged += new System.EventHandler(this.dtUTstart_ValueChanged);
            // 
            // btAddDayE_UT
            // 
            this.btAddDayE_UT.DateControl = this.dtUTEnd;
            this.btAddDayE_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayE_UT.Location = new System.Drawing.Point(241, 26);
            this.btAddDayE_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayE_UT.Name = "btAddDayE_UT";
            this.btAddDayE_UT.Size = new System.Drawing.Size(24, 15);
            this.btAddDayE_UT.TabIndex = 88;
            this.btAddDayE_UT.Text = "+1";
            // 
            // btDelDayE_UT
            // 
            this.btDelDayE_UT.DateControl = this.dtUTEnd;
            this.btDelDayE_UT.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayE_UT.Location = new System.Drawing.Point(215, 26);
            this.btDelDayE_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayE_UT.Name = "btDelDayE_UT";
            this.btDelDayE_UT.Size = new System.Drawing.Size(24, 15);
            this.btDelDayE_UT.TabIndex = 87;
            this.btDelDayE_UT.Text = "-1";
            // 
            // btDelMonthE_UT
            // 
            this.btDelMonthE_UT.DateControl = this.dtUTEnd;
            this.btDelMonthE_UT.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthE_UT.Location = new System.Drawing.Point(189, 26);
            this.btDelMonthE_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthE_UT.Name = "btDelMonthE_UT";
            this.btDelMonthE_UT.Size = new System.Drawing.Size(24, 15);
            this.btDelMonthE_UT.TabIndex = 86;
            this.btDelMonthE_UT.Text = "-M";
            // 
            // btAddMonthE_UT
            // 
            this.btAddMonthE_UT.DateControl = this.dtUTEnd;
            this.btAddMonthE_UT.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthE_UT.Location = new System.Drawing.Point(267, 26);
            this.btAddMonthE_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthE_UT.Name = "btAddMonthE_UT";
            this.btAddMonthE_UT.Size = new System.Drawing.Size(25, 15);
            this.btAddMonthE_UT.TabIndex = 84;
            this.btAddMonthE_UT.Text = "+M";
            // 
            // btAddDayB_UT
            // 
            this.btAddDayB_UT.DateControl = this.dtUTBeg;
            this.btAddDayB_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_UT.Location = new System.Drawing.Point(108, 26);
            this.btAddDayB_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_UT.Name = "btAddDayB_UT";
            this.btAddDayB_UT.Size = new System.Drawing.Size(24, 15);
            this.btAddDayB_UT.TabIndex = 83;
            this.btAddDayB_UT.Text = "+1";
            // 
            // btDelDayB_UT
            // 
            this.btDelDayB_UT.DateControl = this.dtUTBeg;
            this.btDelDayB_UT.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_UT.Location = new System.Drawing.Point(82, 26);
            this.btDelDayB_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_UT.Name = "btDelDayB_UT";
            this.btDelDayB_UT.Size = new System.Drawing.Size(24, 15);
            this.btDelDayB_UT.TabIndex = 82;
            this.btDelDayB_UT.Text = "-1";
            // 
            // btDelMonthB_UT
            // 
            this.btDelMonthB_UT.DateControl = this.dtUTBeg;
            this.btDelMonthB_UT.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_UT.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_UT.Location = new System.Drawing.Point(56, 26);
            this.btDelMonthB_UT.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_UT.Name = "btDelMonthB_UT";
            this.btDelMonthB_UT.Size = new System.Drawing.Size(24, 15);
            this.btDelMonthB_UT.TabIndex = 81;
            this.btDelMonthB_UT.Text = "-M";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.kryptonLabel5.Location = new System.Drawing.Point(7, 12);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonLabel5.Size = new System.Drawing.Size(43, 19);
            this.kryptonLabel5.TabIndex = 80;
            this.kryptonLabel5.Text = "Дата с";
            this.kryptonLabel5.Values.ExtraText = "";
            this.kryptonLabel5.Values.Image = null;
            this.kryptonLabel5.Values.Text = "Дата с";
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.kryptonLabel6.Location = new System.Drawing.Point(162, 12);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonLabel6.Size = new System.Drawing.Size(23, 19);
            this.kryptonLabel6.TabIndex = 79;
            this.kryptonLabel6.Text = "по";
            this.kryptonLabel6.Values.ExtraText = "";
            this.kryptonLabel6.Values.Image = null;
            this.kryptonLabel6.Values.Text = "по";
            // 
            // cbUTbegin
            // 
            this.cbUTbegin.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.cbUTbegin.Location = new System.Drawing.Point(298, 12);
            this.cbUTbegin.Name = "cbUTbegin";
            this.cbUTbegin.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.cbUTbegin.Size = new System.Drawing.Size(114, 19);
            this.cbUTbegin.TabIndex = 14;
            this.cbUTbegin.Text = "С даты установки";
            this.cbUTbegin.Values.ExtraText = "";
            this.cbUTbegin.Values.Image = null;
            this.cbUTbegin.Values.Text = "С даты установки";
            this.cbUTbegin.CheckedChanged += new System.EventHandler(this.dtUTstart_ValueChanged);
            // 
            // PanUpTime
            // 
            this.PanUpTime.Controls.Add(this.lTimeInPeriod);
            this.PanUpTime.Controls.Add(this.kryptonLabel19);
            this.PanUpTime.Controls.Add(this.lTimeDelay);
            this.PanUpTime.Controls.Add(this.kryptonLabel18);
            this.PanUpTime.Controls.Add(this.lUpTime);
            this.PanUpTime.Controls.Add(this.kryptonLabel17);
            this.PanUpTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanUpTime.Location = new System.Drawing.Point(0, 45);
            this.PanUpTime.Name = "PanUpTime";
            this.PanUpTime.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.PanUpTime.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelRibbonInactive;
            this.PanUpTime.Size = new System.Drawing.Size(801, 301);
            this.PanUpTime.TabIndex = 12;
            // 
            // lTimeInPeriod
            // 
            this.lTimeInPeriod.AutoSize = true;
            this.lTimeInPeriod.BackColor = System.Drawing.Color.PowderBlue;
            this.lTimeInPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lTimeInPeriod.Location = new System.Drawing.Point(18, 179);
            this.lTimeInPeriod.Name = "lTimeInPeriod";
            this.lTimeInPeriod.Size = new System.Drawing.Size(13, 16);
            this.lTimeInPeriod.TabIndex = 8;
            this.lTimeInPeriod.Text = "-";
            // 
            // kryptonLabel19
            // 
            this.kryptonLabel19.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.kryptonLabel19.Location = new System.Drawing.Point(12, 94);
            this.kryptonLabel19.Name = "kryptonLabel19";
            this.kryptonLabel19.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonLabel19.Size = new System.Drawing.Size(91, 19);
            this.kryptonLabel19.TabIndex = 7;
            this.kryptonLabel19.Text = "Время простоя:";
            this.kryptonLabel19.Values.ExtraText = "";
            this.kryptonLabel19.Values.Image = null;
            this.kryptonLabel19.Values.Text = "Время простоя:";
            // 
            // lTimeDelay
            // 
            this.lTimeDelay.AutoSize = true;
            this.lTimeDelay.BackColor = System.Drawing.Color.PowderBlue;
            this.lTimeDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lTimeDelay.Location = new System.Drawing.Point(18, 116);
            this.lTimeDelay.Name = "lTimeDelay";
            this.lTimeDelay.Size = new System.Drawing.Size(13, 16);
            this.lTimeDelay.TabIndex = 6;
            this.lTimeDelay.Text = "-";
            // 
            // kryptonLabel18
            // 
            this.kryptonLabel18.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.kryptonLabel18.Location = new System.Drawing.Point(12, 148);
            this.kryptonLabel18.Name = "kryptonLabel18";
            this.kryptonLabel18.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonLabel18.Size = new System.Drawing.Size(147, 19);
            this.kryptonLabel18.TabIndex = 5;
            this.kryptonLabel18.Text = "Всего времени в периоде:";
            this.kryptonLabel18.Values.ExtraText = "";
            this.kryptonLabel18.Values.Image = null;
            this.kryptonLabel18.Values.Text = "Всего времени в периоде:";
            // 
            // lUpTime
            // 
            this.lUpTime.AutoSize = true;
            this.lUpTime.BackColor = System.Drawing.Color.PowderBlue;
            this.lUpTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lUpTime.Location = new System.Drawing.Point(18, 58);
            this.lUpTime.Name = "lUpTime";
            this.lUpTime.Size = new System.Drawing.Size(13, 16);
            this.lUpTime.TabIndex = 4;
            this.lUpTime.Text = "-";
            // 
            // kryptonLabel17
            // 
            this.kryptonLabel17.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.kryptonLabel17.Location = new System.Drawing.Point(12, 27);
            this.kryptonLabel17.Name = "kryptonLabel17";
            this.kryptonLabel17.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonLabel17.Size = new System.Drawing.Size(257, 19);
            this.kryptonLabel17.TabIndex = 1;
            this.kryptonLabel17.Text = "За указанный период устройство проработало:";
            this.kryptonLabel17.Values.ExtraText = "";
            this.kryptonLabel17.Values.Image = null;
            this.kryptonLabel17.Values.Text = "За указанный период устройство проработало:";
            // 
            // fViewUpTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(801, 346);
            this.Controls.Add(this.PanUpTime);
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "fViewUpTime";
            this.Load += new System.EventHandler(this.fViewUpTime_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewUpTime_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanUpTime)).EndInit();
            this.PanUpTime.ResumeLayout(false);
            this.PanUpTime.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private PelleLia.DateChangeButton dateChangeBooton1;
        private PelleLia.DateChangeButton btAddDayE_UT;
        private PelleLia.DateChangeButton btDelDayE_UT;
        private PelleLia.DateChangeButton btDelMonthE_UT;
        private PelleLia.DateChangeButton btAddMonthE_UT;
        private PelleLia.DateChangeButton btAddDayB_UT;
        private PelleLia.DateChangeButton btDelDayB_UT;
        private PelleLia.DateChangeButton btDelMonthB_UT;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUTbegin;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PanUpTime;
        private System.Windows.Forms.Label lTimeInPeriod;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel19;
        private System.Windows.Forms.Label lTimeDelay;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel18;
        private System.Windows.Forms.Label lUpTime;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel17;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtUTEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtUTBeg;
    }
}

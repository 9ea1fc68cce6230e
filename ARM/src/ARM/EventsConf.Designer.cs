namespace ARM
{
    partial class EventsConf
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsConf));
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panButtons = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panConf = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.chbSortByDateFirst = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chbLowPr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblSec = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nudPeriod = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.lblPeriod = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.chbMiddlePr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblDays = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.nudDeep = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chbHighPr = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lblDeep = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblAck = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).BeginInit();
            this.panButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panConf)).BeginInit();
            this.panConf.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panButtons);
            this.panMain.Controls.Add(this.panConf);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)55;
            this.panMain.Size = new System.Drawing.Size(402, 161);
            this.panMain.TabIndex = 9;
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnCancel);
            this.panButtons.Controls.Add(this.btnOK);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtons.Location = new System.Drawing.Point(0, 119);
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(402, 42);
            this.panButtons.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(219, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 24);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(75, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 24);
            this.btnOK.TabIndex = 17;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.Text = "Сохранить";
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // panConf
            // 
            this.panConf.Controls.Add(this.chbSortByDateFirst);
            this.panConf.Controls.Add(this.chbLowPr);
            this.panConf.Controls.Add(this.lblSec);
            this.panConf.Controls.Add(this.nudPeriod);
            this.panConf.Controls.Add(this.lblPeriod);
            this.panConf.Controls.Add(this.chbMiddlePr);
            this.panConf.Controls.Add(this.lblDays);
            this.panConf.Controls.Add(this.nudDeep);
            this.panConf.Controls.Add(this.chbHighPr);
            this.panConf.Controls.Add(this.lblDeep);
            this.panConf.Controls.Add(this.lblAck);
            this.panConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panConf.Location = new System.Drawing.Point(0, 0);
            this.panConf.Name = "panConf";
            this.panConf.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)55;
            this.panConf.Size = new System.Drawing.Size(402, 161);
            this.panConf.TabIndex = 14;
            // 
            // chbSortByDateFirst
            // 
            this.chbSortByDateFirst.CheckPosition = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.chbSortByDateFirst.Location = new System.Drawing.Point(17, 66);
            this.chbSortByDateFirst.Name = "chbSortByDateFirst";
            this.chbSortByDateFirst.Size = new System.Drawing.Size(319, 20);
            this.chbSortByDateFirst.TabIndex = 37;
            this.chbSortByDateFirst.Values.Text = "Сортировать сначала по дате, потом по приоритету";
            // 
            // chbLowPr
            // 
            this.chbLowPr.Checked = true;
            this.chbLowPr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLowPr.Location = new System.Drawing.Point(319, 93);
            this.chbLowPr.Name = "chbLowPr";
            this.chbLowPr.Size = new System.Drawing.Size(65, 20);
            this.chbLowPr.TabIndex = 32;
            this.chbLowPr.Values.Text = "Низкий";
            // 
            // lblSec
            // 
            this.lblSec.Location = new System.Drawing.Point(351, 41);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(31, 20);
            this.lblSec.TabIndex = 35;
            this.lblSec.Values.Text = "сек.";
            // 
            // nudPeriod
            // 
            this.nudPeriod.Location = new System.Drawing.Point(295, 38);
            this.nudPeriod.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudPeriod.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudPeriod.Name = "nudPeriod";
            this.nudPeriod.Size = new System.Drawing.Size(50, 22);
            this.nudPeriod.TabIndex = 34;
            this.nudPeriod.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblPeriod
            // 
            this.lblPeriod.Location = new System.Drawing.Point(17, 40);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(178, 20);
            this.lblPeriod.TabIndex = 33;
            this.lblPeriod.Values.Text = "Период обновления событий";
            // 
            // chbMiddlePr
            // 
            this.chbMiddlePr.Checked = true;
            this.chbMiddlePr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbMiddlePr.Location = new System.Drawing.Point(247, 93);
            this.chbMiddlePr.Name = "chbMiddlePr";
            this.chbMiddlePr.Size = new System.Drawing.Size(73, 20);
            this.chbMiddlePr.TabIndex = 31;
            this.chbMiddlePr.Values.Text = "Средний";
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(351, 15);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(38, 20);
            this.lblDays.TabIndex = 28;
            this.lblDays.Values.Text = "дней";
            // 
            // nudDeep
            // 
            this.nudDeep.Location = new System.Drawing.Point(295, 12);
            this.nudDeep.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nudDeep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDeep.Name = "nudDeep";
            this.nudDeep.Size = new System.Drawing.Size(50, 22);
            this.nudDeep.TabIndex = 27;
            this.nudDeep.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chbHighPr
            // 
            this.chbHighPr.Checked = true;
            this.chbHighPr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHighPr.Location = new System.Drawing.Point(173, 93);
            this.chbHighPr.Name = "chbHighPr";
            this.chbHighPr.Size = new System.Drawing.Size(73, 20);
            this.chbHighPr.TabIndex = 30;
            this.chbHighPr.Values.Text = "Высокий";
            // 
            // lblDeep
            // 
            this.lblDeep.Location = new System.Drawing.Point(17, 14);
            this.lblDeep.Name = "lblDeep";
            this.lblDeep.Size = new System.Drawing.Size(167, 20);
            this.lblDeep.TabIndex = 26;
            this.lblDeep.Values.Text = "Глубина проверки событий";
            // 
            // lblAck
            // 
            this.lblAck.Location = new System.Drawing.Point(17, 93);
            this.lblAck.Name = "lblAck";
            this.lblAck.Size = new System.Drawing.Size(154, 20);
            this.lblAck.TabIndex = 29;
            this.lblAck.Values.Text = "Квитировать приоритеты";
            // 
            // EventsConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 161);
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EventsConf";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройка мониторинга уведомлений";
            this.Load += new System.EventHandler(this.EventsConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).EndInit();
            this.panButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panConf)).EndInit();
            this.panConf.ResumeLayout(false);
            this.panConf.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panConf;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panButtons;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDays;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudDeep;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDeep;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAck;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbLowPr;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbMiddlePr;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbHighPr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblSec;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudPeriod;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblPeriod;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbSortByDateFirst;
    }
}

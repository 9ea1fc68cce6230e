using System.Windows.Forms;

namespace ARM
{
    partial class InputRest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputRest));
            panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panVals = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            lblInputRestDir = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            nudTailVal4 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            lblRm = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            nudTailVal3 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            lblRp = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            nudTailVal2 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            lblAm = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            nudTailVal1 = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            lblAp = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            lblDate = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            dtpTailDate = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)panMain).BeginInit();
            panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panVals).BeginInit();
            panVals.SuspendLayout();
            SuspendLayout();
            // 
            // panMain
            // 
            panMain.Controls.Add(panVals);
            panMain.Controls.Add(btnCancel);
            panMain.Controls.Add(btnOK);
            panMain.Dock = DockStyle.Fill;
            panMain.Location = new System.Drawing.Point(0, 0);
            panMain.Name = "panMain";
            panMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panMain.Size = new System.Drawing.Size(377, 171);
            panMain.TabIndex = 2;
            // 
            // panVals
            // 
            panVals.Controls.Add(lblInputRestDir);
            panVals.Controls.Add(nudTailVal4);
            panVals.Controls.Add(lblRm);
            panVals.Controls.Add(nudTailVal3);
            panVals.Controls.Add(lblRp);
            panVals.Controls.Add(nudTailVal2);
            panVals.Controls.Add(lblAm);
            panVals.Controls.Add(nudTailVal1);
            panVals.Controls.Add(lblAp);
            panVals.Controls.Add(lblDate);
            panVals.Controls.Add(dtpTailDate);
            panVals.Dock = DockStyle.Top;
            panVals.Location = new System.Drawing.Point(0, 0);
            panVals.Name = "panVals";
            panVals.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            panVals.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            panVals.Size = new System.Drawing.Size(377, 132);
            panVals.TabIndex = 25;
            // 
            // lblInputRestDir
            // 
            lblInputRestDir.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            lblInputRestDir.Location = new System.Drawing.Point(19, 38);
            lblInputRestDir.Name = "lblInputRestDir";
            lblInputRestDir.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            lblInputRestDir.Size = new System.Drawing.Size(210, 20);
            lblInputRestDir.TabIndex = 21;
            lblInputRestDir.Text = "Входные остатки по направлениям";
            lblInputRestDir.Values.Image = null;
            lblInputRestDir.Values.Text = "Входные остатки по направлениям";
            // 
            // nudTailVal4
            // 
            nudTailVal4.DecimalPlaces = 5;
            nudTailVal4.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            nudTailVal4.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            nudTailVal4.Location = new System.Drawing.Point(227, 88);
            nudTailVal4.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudTailVal4.Name = "nudTailVal4";
            nudTailVal4.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            nudTailVal4.Size = new System.Drawing.Size(128, 22);
            nudTailVal4.TabIndex = 20;
            nudTailVal4.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            nudTailVal4.ValueChanged += Control_ValueChanged;
            // 
            // lblRm
            // 
            lblRm.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            lblRm.Location = new System.Drawing.Point(190, 90);
            lblRm.Name = "lblRm";
            lblRm.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            lblRm.Size = new System.Drawing.Size(29, 20);
            lblRm.TabIndex = 19;
            lblRm.Text = "R- :";
            lblRm.Values.Image = null;
            lblRm.Values.Text = "R- :";
            // 
            // nudTailVal3
            // 
            nudTailVal3.DecimalPlaces = 5;
            nudTailVal3.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            nudTailVal3.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            nudTailVal3.Location = new System.Drawing.Point(227, 63);
            nudTailVal3.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudTailVal3.Name = "nudTailVal3";
            nudTailVal3.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            nudTailVal3.Size = new System.Drawing.Size(128, 22);
            nudTailVal3.TabIndex = 18;
            nudTailVal3.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            nudTailVal3.ValueChanged += Control_ValueChanged;
            // 
            // lblRp
            // 
            lblRp.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            lblRp.Location = new System.Drawing.Point(190, 65);
            lblRp.Name = "lblRp";
            lblRp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            lblRp.Size = new System.Drawing.Size(32, 20);
            lblRp.TabIndex = 17;
            lblRp.Text = "R+ :";
            lblRp.Values.Image = null;
            lblRp.Values.Text = "R+ :";
            // 
            // nudTailVal2
            // 
            nudTailVal2.DecimalPlaces = 5;
            nudTailVal2.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            nudTailVal2.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            nudTailVal2.Location = new System.Drawing.Point(56, 88);
            nudTailVal2.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudTailVal2.Name = "nudTailVal2";
            nudTailVal2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            nudTailVal2.Size = new System.Drawing.Size(128, 22);
            nudTailVal2.TabIndex = 16;
            nudTailVal2.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            nudTailVal2.ValueChanged += Control_ValueChanged;
            // 
            // lblAm
            // 
            lblAm.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            lblAm.Location = new System.Drawing.Point(19, 90);
            lblAm.Name = "lblAm";
            lblAm.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            lblAm.Size = new System.Drawing.Size(29, 20);
            lblAm.TabIndex = 15;
            lblAm.Text = "A- :";
            lblAm.Values.Image = null;
            lblAm.Values.Text = "A- :";
            // 
            // nudTailVal1
            // 
            nudTailVal1.DecimalPlaces = 5;
            nudTailVal1.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            nudTailVal1.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            nudTailVal1.Location = new System.Drawing.Point(56, 61);
            nudTailVal1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudTailVal1.Name = "nudTailVal1";
            nudTailVal1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            nudTailVal1.Size = new System.Drawing.Size(128, 22);
            nudTailVal1.TabIndex = 14;
            nudTailVal1.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            nudTailVal1.ValueChanged += Control_ValueChanged;
            // 
            // lblAp
            // 
            lblAp.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            lblAp.Location = new System.Drawing.Point(19, 63);
            lblAp.Name = "lblAp";
            lblAp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            lblAp.Size = new System.Drawing.Size(33, 20);
            lblAp.TabIndex = 13;
            lblAp.Text = "A+ :";
            lblAp.Values.Image = null;
            lblAp.Values.Text = "A+ :";
            // 
            // lblDate
            // 
            lblDate.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            lblDate.Location = new System.Drawing.Point(19, 12);
            lblDate.Name = "lblDate";
            lblDate.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            lblDate.Size = new System.Drawing.Size(39, 20);
            lblDate.TabIndex = 12;
            lblDate.Text = "Дата:";
            lblDate.Values.Image = null;
            lblDate.Values.Text = "Дата:";
            // 
            // dtpTailDate
            // 
            dtpTailDate.CalendarAnnuallyBoldedDates = new System.DateTime[] { new System.DateTime(2011, 1, 1, 0, 0, 0, 0), new System.DateTime(2011, 1, 7, 0, 0, 0, 0), new System.DateTime(2011, 3, 8, 0, 0, 0, 0), new System.DateTime(2011, 5, 1, 0, 0, 0, 0), new System.DateTime(2011, 5, 9, 0, 0, 0, 0), new System.DateTime(2011, 6, 28, 0, 0, 0, 0), new System.DateTime(2011, 8, 24, 0, 0, 0, 0) };
            dtpTailDate.CalendarDayOfWeekStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            dtpTailDate.CalendarDayStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.CalendarDay;
            dtpTailDate.CalendarHeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Calendar;
            dtpTailDate.CalendarTodayDate = new System.DateTime(0L);
            dtpTailDate.CalendarTodayText = "Сегодня: ";
            dtpTailDate.CausesValidation = false;
            dtpTailDate.DropButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            dtpTailDate.Format = DateTimePickerFormat.Short;
            dtpTailDate.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            dtpTailDate.Location = new System.Drawing.Point(66, 12);
            dtpTailDate.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            dtpTailDate.Name = "dtpTailDate";
            dtpTailDate.Size = new System.Drawing.Size(138, 21);
            dtpTailDate.TabIndex = 11;
            dtpTailDate.UpDownButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            dtpTailDate.ValueNullable = new System.DateTime(0L);
            dtpTailDate.ValueChanged += Control_ValueChanged;
            dtpTailDate.Enter += dtpTailDate_Enter;
            // 
            // btnCancel
            // 
            btnCancel.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(187, 138);
            btnCancel.Name = "btnCancel";
            btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            btnCancel.Size = new System.Drawing.Size(109, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Отмена";
            btnCancel.Values.Image = (System.Drawing.Image)resources.GetObject("btnCancel.Values.Image");
            btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            btnCancel.Values.Text = "Отмена";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            btnOK.Location = new System.Drawing.Point(67, 138);
            btnOK.Name = "btnOK";
            btnOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            btnOK.Size = new System.Drawing.Size(109, 24);
            btnOK.TabIndex = 1;
            btnOK.Text = "Добавить";
            btnOK.Values.Image = (System.Drawing.Image)resources.GetObject("btnOK.Values.Image");
            btnOK.Values.ImageStates.ImageCheckedNormal = null;
            btnOK.Values.ImageStates.ImageCheckedPressed = null;
            btnOK.Values.ImageStates.ImageCheckedTracking = null;
            btnOK.Values.Text = "Добавить";
            btnOK.Click += btnOK_Click;
            // 
            // InputRest
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(377, 171);
            Controls.Add(panMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputRest";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = " Входной остаток для округления с переносом в макетах";
            ((System.ComponentModel.ISupportInitialize)panMain).EndInit();
            panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panVals).EndInit();
            panVals.ResumeLayout(false);
            panVals.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panVals;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblInputRestDir;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudTailVal4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblRm;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudTailVal3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblRp;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudTailVal2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAm;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nudTailVal1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblAp;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDate;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtpTailDate;
    }
}

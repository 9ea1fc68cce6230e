using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    partial class ZoneSutMetrages
    {
        private System.ComponentModel.IContainer components = null;

        private KryptonPanel panMain;
        private KryptonButton btnOK;
        private KryptonButton btnCancel;
        private KryptonLabel lblZoneT1;
        private KryptonLabel lblZoneT3;
        private KryptonLabel lblZoneT2;
        private KryptonLabel lblRm;
        private KryptonLabel lblRp;
        private KryptonLabel lblAm;
        private KryptonLabel lblAp;
        private KryptonTextBox txtRmT1;
        private KryptonTextBox txtRpT1;
        private KryptonTextBox txtAmT1;
        private KryptonTextBox txtApT1;
        private KryptonTextBox txtRmT3;
        private KryptonTextBox txtRpT3;
        private KryptonTextBox txtAmT3;
        private KryptonTextBox txtApT3;
        private KryptonTextBox txtRmT2;
        private KryptonTextBox txtRpT2;
        private KryptonTextBox txtAmT2;
        private KryptonTextBox txtApT2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoneSutMetrages));
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblRm = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblRp = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblAm = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblAp = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtRmT3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtRpT3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtAmT3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtApT3 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtRmT2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtRpT2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtAmT2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtApT2 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblZoneT3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblZoneT2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtRmT1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtRpT1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtAmT1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtApT1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblZoneT1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.lblRm);
            this.panMain.Controls.Add(this.lblRp);
            this.panMain.Controls.Add(this.lblAm);
            this.panMain.Controls.Add(this.lblAp);
            this.panMain.Controls.Add(this.txtRmT3);
            this.panMain.Controls.Add(this.txtRpT3);
            this.panMain.Controls.Add(this.txtAmT3);
            this.panMain.Controls.Add(this.txtApT3);
            this.panMain.Controls.Add(this.txtRmT2);
            this.panMain.Controls.Add(this.txtRpT2);
            this.panMain.Controls.Add(this.txtAmT2);
            this.panMain.Controls.Add(this.txtApT2);
            this.panMain.Controls.Add(this.lblZoneT3);
            this.panMain.Controls.Add(this.lblZoneT2);
            this.panMain.Controls.Add(this.txtRmT1);
            this.panMain.Controls.Add(this.txtRpT1);
            this.panMain.Controls.Add(this.txtAmT1);
            this.panMain.Controls.Add(this.txtApT1);
            this.panMain.Controls.Add(this.lblZoneT1);
            this.panMain.Controls.Add(this.btnCancel);
            this.panMain.Controls.Add(this.btnOK);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.panMain.Size = new System.Drawing.Size(315, 180);
            this.panMain.TabIndex = 0;
            // 
            // lblRm
            // 
            this.lblRm.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblRm.Location = new System.Drawing.Point(12, 116);
            this.lblRm.Name = "lblRm";
            this.lblRm.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblRm.Size = new System.Drawing.Size(21, 19);
            this.lblRm.TabIndex = 129;
            this.lblRm.Text = "R-";
            this.lblRm.Values.ExtraText = "";
            this.lblRm.Values.Image = null;
            this.lblRm.Values.Text = "R-";
            // 
            // lblRp
            // 
            this.lblRp.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblRp.Location = new System.Drawing.Point(12, 90);
            this.lblRp.Name = "lblRp";
            this.lblRp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblRp.Size = new System.Drawing.Size(25, 19);
            this.lblRp.TabIndex = 128;
            this.lblRp.Text = "R+";
            this.lblRp.Values.ExtraText = "";
            this.lblRp.Values.Image = null;
            this.lblRp.Values.Text = "R+";
            // 
            // lblAm
            // 
            this.lblAm.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblAm.Location = new System.Drawing.Point(12, 64);
            this.lblAm.Name = "lblAm";
            this.lblAm.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblAm.Size = new System.Drawing.Size(22, 19);
            this.lblAm.TabIndex = 127;
            this.lblAm.Text = "A-";
            this.lblAm.Values.ExtraText = "";
            this.lblAm.Values.Image = null;
            this.lblAm.Values.Text = "A-";
            // 
            // lblAp
            // 
            this.lblAp.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblAp.Location = new System.Drawing.Point(12, 38);
            this.lblAp.Name = "lblAp";
            this.lblAp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblAp.Size = new System.Drawing.Size(25, 19);
            this.lblAp.TabIndex = 126;
            this.lblAp.Text = "A+";
            this.lblAp.Values.ExtraText = "";
            this.lblAp.Values.Image = null;
            this.lblAp.Values.Text = "A+";
            // 
            // txtRmT3
            // 
            this.txtRmT3.BackColor = System.Drawing.SystemColors.Window;
            this.txtRmT3.Location = new System.Drawing.Point(217, 115);
            this.txtRmT3.Name = "txtRmT3";
            this.txtRmT3.Size = new System.Drawing.Size(75, 20);
            this.txtRmT3.TabIndex = 125;
            this.txtRmT3.Text = "0";
            // 
            // txtRpT3
            // 
            this.txtRpT3.BackColor = System.Drawing.SystemColors.Window;
            this.txtRpT3.Location = new System.Drawing.Point(217, 89);
            this.txtRpT3.Name = "txtRpT3";
            this.txtRpT3.Size = new System.Drawing.Size(75, 20);
            this.txtRpT3.TabIndex = 124;
            this.txtRpT3.Text = "0";
            // 
            // txtAmT3
            // 
            this.txtAmT3.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmT3.Location = new System.Drawing.Point(217, 63);
            this.txtAmT3.Name = "txtAmT3";
            this.txtAmT3.Size = new System.Drawing.Size(75, 20);
            this.txtAmT3.TabIndex = 123;
            this.txtAmT3.Text = "0";
            // 
            // txtApT3
            // 
            this.txtApT3.BackColor = System.Drawing.SystemColors.Window;
            this.txtApT3.Location = new System.Drawing.Point(217, 37);
            this.txtApT3.Name = "txtApT3";
            this.txtApT3.Size = new System.Drawing.Size(75, 20);
            this.txtApT3.TabIndex = 122;
            this.txtApT3.Text = "0";
            // 
            // txtRmT2
            // 
            this.txtRmT2.BackColor = System.Drawing.SystemColors.Window;
            this.txtRmT2.Location = new System.Drawing.Point(134, 115);
            this.txtRmT2.Name = "txtRmT2";
            this.txtRmT2.Size = new System.Drawing.Size(75, 20);
            this.txtRmT2.TabIndex = 121;
            this.txtRmT2.Text = "0";
            // 
            // txtRpT2
            // 
            this.txtRpT2.BackColor = System.Drawing.SystemColors.Window;
            this.txtRpT2.Location = new System.Drawing.Point(134, 89);
            this.txtRpT2.Name = "txtRpT2";
            this.txtRpT2.Size = new System.Drawing.Size(75, 20);
            this.txtRpT2.TabIndex = 120;
            this.txtRpT2.Text = "0";
            // 
            // txtAmT2
            // 
            this.txtAmT2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmT2.Location = new System.Drawing.Point(134, 63);
            this.txtAmT2.Name = "txtAmT2";
            this.txtAmT2.Size = new System.Drawing.Size(75, 20);
            this.txtAmT2.TabIndex = 119;
            this.txtAmT2.Text = "0";
            // 
            // txtApT2
            // 
            this.txtApT2.BackColor = System.Drawing.SystemColors.Window;
            this.txtApT2.Location = new System.Drawing.Point(134, 37);
            this.txtApT2.Name = "txtApT2";
            this.txtApT2.Size = new System.Drawing.Size(75, 20);
            this.txtApT2.TabIndex = 118;
            this.txtApT2.Text = "0";
            // 
            // lblZoneT3
            // 
            this.lblZoneT3.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblZoneT3.Location = new System.Drawing.Point(217, 12);
            this.lblZoneT3.Name = "lblZoneT3";
            this.lblZoneT3.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblZoneT3.Size = new System.Drawing.Size(59, 19);
            this.lblZoneT3.TabIndex = 117;
            this.lblZoneT3.Text = "Ночь (Т3)";
            this.lblZoneT3.Values.ExtraText = "";
            this.lblZoneT3.Values.Image = null;
            this.lblZoneT3.Values.Text = "Ночь (Т3)";
            // 
            // lblZoneT2
            // 
            this.lblZoneT2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblZoneT2.Location = new System.Drawing.Point(134, 12);
            this.lblZoneT2.Name = "lblZoneT2";
            this.lblZoneT2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblZoneT2.Size = new System.Drawing.Size(77, 19);
            this.lblZoneT2.TabIndex = 116;
            this.lblZoneT2.Text = "Полупик (Т2)";
            this.lblZoneT2.Values.ExtraText = "";
            this.lblZoneT2.Values.Image = null;
            this.lblZoneT2.Values.Text = "Полупик (Т2)";
            // 
            // txtRmT1
            // 
            this.txtRmT1.BackColor = System.Drawing.SystemColors.Window;
            this.txtRmT1.Location = new System.Drawing.Point(51, 115);
            this.txtRmT1.Name = "txtRmT1";
            this.txtRmT1.Size = new System.Drawing.Size(75, 20);
            this.txtRmT1.TabIndex = 115;
            this.txtRmT1.Text = "0";
            // 
            // txtRpT1
            // 
            this.txtRpT1.BackColor = System.Drawing.SystemColors.Window;
            this.txtRpT1.Location = new System.Drawing.Point(51, 89);
            this.txtRpT1.Name = "txtRpT1";
            this.txtRpT1.Size = new System.Drawing.Size(75, 20);
            this.txtRpT1.TabIndex = 114;
            this.txtRpT1.Text = "0";
            // 
            // txtAmT1
            // 
            this.txtAmT1.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmT1.Location = new System.Drawing.Point(51, 63);
            this.txtAmT1.Name = "txtAmT1";
            this.txtAmT1.Size = new System.Drawing.Size(75, 20);
            this.txtAmT1.TabIndex = 113;
            this.txtAmT1.Text = "0";
            // 
            // txtApT1
            // 
            this.txtApT1.BackColor = System.Drawing.SystemColors.Window;
            this.txtApT1.Location = new System.Drawing.Point(51, 37);
            this.txtApT1.Name = "txtApT1";
            this.txtApT1.Size = new System.Drawing.Size(75, 20);
            this.txtApT1.TabIndex = 112;
            this.txtApT1.Text = "0";
            // 
            // lblZoneT1
            // 
            this.lblZoneT1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblZoneT1.Location = new System.Drawing.Point(51, 12);
            this.lblZoneT1.Name = "lblZoneT1";
            this.lblZoneT1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblZoneT1.Size = new System.Drawing.Size(52, 19);
            this.lblZoneT1.TabIndex = 47;
            this.lblZoneT1.Text = "Пик (Т1)";
            this.lblZoneT1.Values.ExtraText = "";
            this.lblZoneT1.Values.Image = null;
            this.lblZoneT1.Values.Text = "Пик (Т1)";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(171, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.btnCancel.Size = new System.Drawing.Size(109, 24);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Values.ExtraText = "";
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btnCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btnCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btnCancel.Values.Text = "Отмена";
            // 
            // btnOK
            // 
            this.btnOK.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.btnOK.Location = new System.Drawing.Point(43, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.btnOK.Size = new System.Drawing.Size(109, 24);
            this.btnOK.TabIndex = 30;
            this.btnOK.Text = "Выбрать";
            this.btnOK.Values.ExtraText = "";
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.ImageStates.ImageCheckedNormal = null;
            this.btnOK.Values.ImageStates.ImageCheckedPressed = null;
            this.btnOK.Values.ImageStates.ImageCheckedTracking = null;
            this.btnOK.Values.Text = "Выбрать";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ZoneSutMetrages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(315, 180);
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoneSutMetrages";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Показания по зонам суток";
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

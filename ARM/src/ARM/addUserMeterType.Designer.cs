namespace ARM
{
    partial class addUserMeterType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addUserMeterType));
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panData = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.lblName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edName = new System.Windows.Forms.TextBox();
            this.cbBaseTypes = new System.Windows.Forms.ComboBox();
            this.lblBase = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbVendor = new System.Windows.Forms.ComboBox();
            this.lblVendor = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panData)).BeginInit();
            this.panData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panData);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panMain.Size = new System.Drawing.Size(333, 161);
            this.panMain.TabIndex = 0;
            // 
            // panData
            // 
            this.panData.Controls.Add(this.lblName);
            this.panData.Controls.Add(this.edName);
            this.panData.Controls.Add(this.cbBaseTypes);
            this.panData.Controls.Add(this.lblBase);
            this.panData.Controls.Add(this.btCancel);
            this.panData.Controls.Add(this.btOK);
            this.panData.Controls.Add(this.cbVendor);
            this.panData.Controls.Add(this.lblVendor);
            this.panData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panData.Location = new System.Drawing.Point(0, 0);
            this.panData.Name = "panData";
            this.panData.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.panData.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.panData.Size = new System.Drawing.Size(333, 161);
            this.panData.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblName.Location = new System.Drawing.Point(12, 81);
            this.lblName.Name = "lblName";
            this.lblName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblName.Size = new System.Drawing.Size(94, 20);
            this.lblName.TabIndex = 106;
            this.lblName.Text = "Название типа";
            this.lblName.Values.ExtraText = "";
            this.lblName.Values.Image = null;
            this.lblName.Values.Text = "Название типа";
            // 
            // edName
            // 
            this.edName.BackColor = System.Drawing.SystemColors.Window;
            this.edName.Location = new System.Drawing.Point(118, 81);
            this.edName.MaxLength = 20;
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(188, 20);
            this.edName.TabIndex = 105;
            // 
            // cbBaseTypes
            // 
            this.cbBaseTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaseTypes.FormattingEnabled = true;
            this.cbBaseTypes.Location = new System.Drawing.Point(118, 50);
            this.cbBaseTypes.Name = "cbBaseTypes";
            this.cbBaseTypes.Size = new System.Drawing.Size(189, 21);
            this.cbBaseTypes.TabIndex = 104;
            this.cbBaseTypes.SelectedIndexChanged += new System.EventHandler(this.cbBaseTypes_SelectedIndexChanged);
            // 
            // lblBase
            // 
            this.lblBase.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblBase.Location = new System.Drawing.Point(12, 50);
            this.lblBase.Name = "lblBase";
            this.lblBase.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblBase.Size = new System.Drawing.Size(82, 20);
            this.lblBase.TabIndex = 103;
            this.lblBase.Text = "Базовый тип";
            this.lblBase.Values.ExtraText = "";
            this.lblBase.Values.Image = null;
            this.lblBase.Values.Text = "Базовый тип";
            // 
            // btCancel
            // 
            this.btCancel.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(206, 122);
            this.btCancel.Name = "btCancel";
            this.btCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.btCancel.Size = new System.Drawing.Size(100, 25);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Отмена";
            this.btCancel.Values.ExtraText = "";
            this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
            this.btCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.btCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.btCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.btCancel.Values.Text = "Отмена";
            // 
            // btOK
            // 
            this.btOK.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.btOK.Location = new System.Drawing.Point(100, 122);
            this.btOK.Name = "btOK";
            this.btOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.btOK.Size = new System.Drawing.Size(100, 25);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "Сохранить";
            this.btOK.Values.ExtraText = "";
            this.btOK.Values.Image = ARM.Properties.Resources.apply16;
            this.btOK.Values.ImageStates.ImageCheckedNormal = null;
            this.btOK.Values.ImageStates.ImageCheckedPressed = null;
            this.btOK.Values.ImageStates.ImageCheckedTracking = null;
            this.btOK.Values.Text = "Сохранить";
            this.btOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbVendor
            // 
            this.cbVendor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVendor.FormattingEnabled = true;
            this.cbVendor.Location = new System.Drawing.Point(118, 18);
            this.cbVendor.Name = "cbVendor";
            this.cbVendor.Size = new System.Drawing.Size(189, 21);
            this.cbVendor.TabIndex = 102;
            this.cbVendor.SelectedIndexChanged += new System.EventHandler(this.cbVendor_SelectedIndexChanged);
            // 
            // lblVendor
            // 
            this.lblVendor.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.lblVendor.Location = new System.Drawing.Point(12, 18);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.lblVendor.Size = new System.Drawing.Size(99, 20);
            this.lblVendor.TabIndex = 101;
            this.lblVendor.Text = "Производитель";
            this.lblVendor.Values.ExtraText = "";
            this.lblVendor.Values.Image = null;
            this.lblVendor.Values.Text = "Производитель";
            // 
            // addUserMeterType
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(333, 161);
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "addUserMeterType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Новый тип счетчика";
            this.Load += new System.EventHandler(this.Firma_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panData)).EndInit();
            this.panData.ResumeLayout(false);
            this.panData.PerformLayout();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panData;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
        private System.Windows.Forms.ComboBox cbVendor;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblVendor;
        private System.Windows.Forms.ComboBox cbBaseTypes;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblBase;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblName;
        private System.Windows.Forms.TextBox edName;
    }
}

namespace ARM.Common
{
    partial class ConsClassSelect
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsClassSelect));
            this.hgrClass = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbClass = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.hgrClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrClass.Panel)).BeginInit();
            this.hgrClass.Panel.SuspendLayout();
            this.hgrClass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbClass)).BeginInit();
            this.SuspendLayout();
            // 
            // hgrClass
            // 
            this.hgrClass.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnCollapse});
            this.hgrClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgrClass.HeaderVisibleSecondary = false;
            this.hgrClass.Location = new System.Drawing.Point(0, 0);
            this.hgrClass.Name = "hgrClass";
            // 
            // hgrClass.Panel
            // 
            this.hgrClass.Panel.Controls.Add(this.panMain);
            this.hgrClass.Size = new System.Drawing.Size(260, 52);
            this.hgrClass.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrClass.TabIndex = 32;
            this.hgrClass.ValuesPrimary.Heading = "Класс потребителя";
            this.hgrClass.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrClass.ValuesPrimary.Image")));
            // 
            // btnCollapse
            // 
            this.btnCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnCollapse.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbbClass);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(258, 28);
            this.panMain.TabIndex = 0;
            // 
            // cbbClass
            // 
            this.cbbClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbClass.DropDownWidth = 73;
            this.cbbClass.Location = new System.Drawing.Point(3, 3);
            this.cbbClass.Name = "cbbClass";
            this.cbbClass.Size = new System.Drawing.Size(252, 21);
            this.cbbClass.TabIndex = 39;
            // 
            // ConsClassSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hgrClass);
            this.Name = "ConsClassSelect";
            this.Size = new System.Drawing.Size(260, 52);
            ((System.ComponentModel.ISupportInitialize)(this.hgrClass.Panel)).EndInit();
            this.hgrClass.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrClass)).EndInit();
            this.hgrClass.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbClass)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrClass;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCollapse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbClass;
    }
}

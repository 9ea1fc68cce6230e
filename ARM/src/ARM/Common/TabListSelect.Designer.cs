namespace ARM.Common
{
    partial class TabListSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabListSelect));
            this.hgrTabList = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbTabList = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.hgrTabList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrTabList.Panel)).BeginInit();
            this.hgrTabList.Panel.SuspendLayout();
            this.hgrTabList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbTabList)).BeginInit();
            this.SuspendLayout();
            // 
            // hgrTabList
            // 
            this.hgrTabList.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnCollapse});
            this.hgrTabList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgrTabList.HeaderVisibleSecondary = false;
            this.hgrTabList.Location = new System.Drawing.Point(0, 0);
            this.hgrTabList.Name = "hgrTabList";
            // 
            // hgrTabList.Panel
            // 
            this.hgrTabList.Panel.Controls.Add(this.panMain);
            this.hgrTabList.Size = new System.Drawing.Size(260, 52);
            this.hgrTabList.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrTabList.TabIndex = 32;
            this.hgrTabList.ValuesPrimary.Heading = "Список вкладок";
            this.hgrTabList.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrTabList.ValuesPrimary.Image")));
            // 
            // btnCollapse
            // 
            this.btnCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnCollapse.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbbTabList);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(258, 28);
            this.panMain.TabIndex = 0;
            // 
            // cbbTabList
            // 
            this.cbbTabList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbTabList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTabList.DropDownWidth = 73;
            this.cbbTabList.Location = new System.Drawing.Point(3, 3);
            this.cbbTabList.Name = "cbbTabList";
            this.cbbTabList.Size = new System.Drawing.Size(252, 21);
            this.cbbTabList.TabIndex = 39;
            // 
            // TabListSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hgrTabList);
            this.Name = "TabListSelect";
            this.Size = new System.Drawing.Size(260, 52);
            ((System.ComponentModel.ISupportInitialize)(this.hgrTabList.Panel)).EndInit();
            this.hgrTabList.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrTabList)).EndInit();
            this.hgrTabList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbTabList)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrTabList;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCollapse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbTabList;
    }
}

namespace ARM.Common
{
    partial class SchemeSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemeSelect));
            this.hgrScheme = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbScheme = new FilterCbbSelect();
            ((System.ComponentModel.ISupportInitialize)(this.hgrScheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrScheme.Panel)).BeginInit();
            this.hgrScheme.Panel.SuspendLayout();
            this.hgrScheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // hgrScheme
            // 
            this.hgrScheme.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnCollapse});
            this.hgrScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgrScheme.HeaderVisibleSecondary = false;
            this.hgrScheme.Location = new System.Drawing.Point(0, 0);
            this.hgrScheme.Name = "hgrScheme";
            // 
            // hgrScheme.Panel
            // 
            this.hgrScheme.Panel.Controls.Add(this.panMain);
            this.hgrScheme.Size = new System.Drawing.Size(259, 52);
            this.hgrScheme.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrScheme.TabIndex = 7;
            this.hgrScheme.ValuesPrimary.Heading = "Схема учета";
            this.hgrScheme.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrScheme.ValuesPrimary.Image")));
            // 
            // btnCollapse
            // 
            this.btnCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnCollapse.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbbScheme);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(257, 28);
            this.panMain.TabIndex = 0;
            // 
            // cbbScheme
            // 
            this.cbbScheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cbbScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbScheme.Location = new System.Drawing.Point(3, 3);
            this.cbbScheme.Name = "cbbScheme";
            this.cbbScheme.SelectedIndex = -1;
            this.cbbScheme.SelectedText = "";
            this.cbbScheme.SelectedValue = 0;
            this.cbbScheme.Size = new System.Drawing.Size(251, 22);
            this.cbbScheme.TabIndex = 0;
            // 
            // SchemeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.hgrScheme);
            this.Name = "SchemeSelect";
            this.Size = new System.Drawing.Size(259, 52);
            ((System.ComponentModel.ISupportInitialize)(this.hgrScheme.Panel)).EndInit();
            this.hgrScheme.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrScheme)).EndInit();
            this.hgrScheme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrScheme;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCollapse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        public FilterCbbSelect cbbScheme;
    }
}

namespace ARM.Common
{
    partial class SortButton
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortButton));
            this.BtnSort = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.imlSort = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // BtnSort
            // 
            this.BtnSort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BtnSort.Location = new System.Drawing.Point(0, 0);
            this.BtnSort.Name = "BtnSort";
            this.BtnSort.Size = new System.Drawing.Size(28, 27);
            this.BtnSort.TabIndex = 5;
            this.BtnSort.Values.Text = "";
            this.BtnSort.Click += new System.EventHandler(this.BtnSort_Click);
            // 
            // imlSort
            // 
            this.imlSort.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSort.ImageStream")));
            this.imlSort.TransparentColor = System.Drawing.Color.Silver;
            this.imlSort.Images.SetKeyName(0, "Alphabet");
            this.imlSort.Images.SetKeyName(1, "Number");
            // 
            // SortButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnSort);
            this.Name = "SortButton";
            this.Size = new System.Drawing.Size(28, 27);
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton BtnSort;
        private System.Windows.Forms.ImageList imlSort;
        private System.Windows.Forms.ToolTip toolTip;
    }
}

namespace ARM
{
    partial class FidersKoefList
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
            this.spRightCont.SuspendLayout();
            this.SuspendLayout();
            // 
            // FidersKoefList
            // 
            this.ClientSize = new System.Drawing.Size(465, 279);
            this.Name = "FidersKoefList";
            this.spRightCont.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace ARM
{
	partial class ViewImportLog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.prBr = new System.Windows.Forms.ProgressBar();
			this.btnClose = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.LogList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add(this.prBr);
			this.kryptonPanel1.Controls.Add(this.btnClose);
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size(697, 38);
			this.kryptonPanel1.TabIndex = 0;
			// 
			// prBr
			// 
			this.prBr.Dock = System.Windows.Forms.DockStyle.Left;
			this.prBr.Location = new System.Drawing.Point(0, 0);
			this.prBr.Name = "prBr";
			this.prBr.Size = new System.Drawing.Size(576, 38);
			this.prBr.Step = 1;
			this.prBr.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Enabled = false;
			this.btnClose.Location = new System.Drawing.Point(596, 7);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 25);
			this.btnClose.TabIndex = 0;
			this.btnClose.Values.Text = "Закрити";
			// 
			// LogList
			// 
			this.LogList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogList.Location = new System.Drawing.Point(0, 38);
			this.LogList.Name = "LogList";
			this.LogList.Padding = new System.Windows.Forms.Padding(3);
			this.LogList.Size = new System.Drawing.Size(697, 412);
			this.LogList.TabIndex = 1;
			// 
			// ViewImportLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(697, 450);
			this.Controls.Add(this.LogList);
			this.Controls.Add(this.kryptonPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewImportLog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Shown += new System.EventHandler(this.ViewImportLog_Shown);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btnClose;
		private ComponentFactory.Krypton.Toolkit.KryptonListBox LogList;
		private System.Windows.Forms.ProgressBar prBr;
	}
}

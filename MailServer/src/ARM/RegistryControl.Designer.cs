namespace ARM
{
	partial class RegistryControl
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
			this.cbState = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.SuspendLayout();
			// 
			// cbState
			// 
			this.cbState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbState.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			this.cbState.Location = new System.Drawing.Point(0, 0);
			this.cbState.Name = "cbState";
			this.cbState.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
			this.cbState.Size = new System.Drawing.Size(167, 51);
			this.cbState.TabIndex = 0;
			this.cbState.Text = "Состояние реестра";
			this.cbState.Values.ExtraText = "";
			this.cbState.Values.Image = null;
			this.cbState.Values.Text = "Состояние реестра";
			// 
			// RegistryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.cbState);
			this.Name = "RegistryControl";
			this.Size = new System.Drawing.Size(167, 51);
			this.Load += new System.EventHandler(this.RegistryControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbState;
	}
}

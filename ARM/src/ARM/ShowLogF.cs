/*
 * Shows log text in a read-only box and lets the user save it to a file. The text is either passed
 * in directly or fetched for filePath through ServicesFunc.GetLogByExeName. If fetching fails, an
 * error is shown and DialogResult is set to Cancel. Load also cancels when the box is empty. The
 * save button writes the current text to a file the user picks and reports any write error in a
 * message box.
 */
using ecServicesManager;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
	public class ShowLogF : KryptonForm
	{
		private IContainer components;
		private KryptonTextBox txtLog;
		private KryptonPanel panelTop;
		private KryptonButton btToTxt;

		public ShowLogF()
		{
			InitializeComponent();
		}

		public ShowLogF(string filePath, string txt = null)
		{
			InitializeComponent();
			// Text that is passed in takes precedence, and filePath is then not used.
			if(txt !=null)
			{
				txtLog.Text = txt;
			}
			else
			{
				string errorMessage;
				string log = ServicesFunc.GetLogByExeName(filePath, out errorMessage, -1, -1);
				if(log!=null)
				{
					txtLog.Text = log;
				}
				else
				{
					// Falls back to "Unknown error" when no message was returned.
					MessageBox.Show(this, string.IsNullOrEmpty(errorMessage) ? "Unknown error" : errorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					DialogResult = DialogResult.Cancel;
				}
			}
		}

		private void ShowLogF_Load(object sender, EventArgs e)
		{
			// Puts the caret at the start, so the text does not appear fully selected when shown.
			txtLog.Select(0, 0);
			if (string.IsNullOrEmpty(txtLog.Text))
			{
				// Under ShowDialog, a DialogResult other than None closes the form, so an empty
				// log is never left on screen.
				DialogResult = DialogResult.Cancel;
			}
		}

		private void btToTxt_Click(object sender, EventArgs e)
		{
			SaveFileDialog save = new SaveFileDialog()
			{
				CheckPathExists = true,
				DefaultExt = "txt",
				Filter = string.Format("Txt {0} (*.txt)|*.txt|{1} (*.*)|*.*", global::ARM.Properties.CommonResource.colFile, global::ARM.Properties.CommonResource.cAllFiles),
				InitialDirectory = Application.StartupPath,
				OverwritePrompt = true,
				Title = Properties.CommonResource.cFileName,
			};

			if(save.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			// Errors such as a bad path or a denied write are shown to the user instead of being
			// thrown.
			try
			{
				File.WriteAllText(save.FileName, txtLog.Text);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, global::ARM.Properties.CommonResource.cException, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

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
			this.txtLog = new KryptonTextBox();
			this.panelTop = new KryptonPanel();
			this.btToTxt = new KryptonButton();
			((ISupportInitialize)(this.panelTop)).BeginInit();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtLog
			// 
			this.txtLog.Dock = DockStyle.Fill;
			this.txtLog.Location = new Point(0, 42);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = ScrollBars.Both;
			this.txtLog.Size = new Size(890, 420);
			this.txtLog.TabIndex = 0;
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.btToTxt);
			this.panelTop.Dock = DockStyle.Top;
			this.panelTop.Location = new Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.PanelBackStyle = (PaletteBackStyle)55;
			this.panelTop.Size = new Size(890, 42);
			this.panelTop.TabIndex = 2;
			// 
			// btToTxt
			// 
			this.btToTxt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btToTxt.Location = new Point(9, 8);
			this.btToTxt.Name = "btToTxt";
			this.btToTxt.Size = new Size(154, 27);
			this.btToTxt.TabIndex = 103;
			this.btToTxt.Values.ExtraText = global::ARM.Properties.CommonResource.lblMonthEnd;
			this.btToTxt.Values.Text = "Зберегти у файлі...";
			this.btToTxt.Click += new EventHandler(this.btToTxt_Click);
			// 
			// ShowLogF
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(890, 462);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.panelTop);
			this.Name = "ShowLogF";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Show Log Form";
			this.Load += new EventHandler(this.ShowLogF_Load);
			((ISupportInitialize)(this.panelTop)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

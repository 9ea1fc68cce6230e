using ComponentFactory.Krypton.Toolkit;
using PresentationControls;

namespace ARM
{
    partial class ChannelListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            CheckBoxProperties checkBoxProperties2 = new CheckBoxProperties();
            pnlChannels = new KryptonPanel();
            cbRM = new KryptonCheckBox();
            cbRP = new KryptonCheckBox();
            cbAM = new KryptonCheckBox();
            cbAP = new KryptonCheckBox();
            cbChannels = new CheckBoxComboBox();
            ((System.ComponentModel.ISupportInitialize)pnlChannels).BeginInit();
            pnlChannels.SuspendLayout();
            SuspendLayout();
            // 
            // pnlChannels
            // 
            pnlChannels.Controls.Add(cbRM);
            pnlChannels.Controls.Add(cbRP);
            pnlChannels.Controls.Add(cbAM);
            pnlChannels.Controls.Add(cbAP);
            pnlChannels.Dock = System.Windows.Forms.DockStyle.Left;
            pnlChannels.Location = new System.Drawing.Point(0, 0);
            pnlChannels.Name = "pnlChannels";
            pnlChannels.PanelBackStyle = PaletteBackStyle.PanelStandalone;
            pnlChannels.Size = new System.Drawing.Size(91, 41);
            pnlChannels.TabIndex = 24;
            pnlChannels.Tag = "3";
            // 
            // cbRM
            // 
            cbRM.Location = new System.Drawing.Point(41, 20);
            cbRM.Name = "cbRM";
            cbRM.Size = new System.Drawing.Size(36, 20);
            cbRM.TabIndex = 3;
            cbRM.Values.Text = "R-";
            cbRM.CheckedChanged += cbCH_CheckedChanged;
            // 
            // cbRP
            // 
            cbRP.Location = new System.Drawing.Point(41, 1);
            cbRP.Name = "cbRP";
            cbRP.Size = new System.Drawing.Size(39, 20);
            cbRP.TabIndex = 2;
            cbRP.Values.Text = "R+";
            cbRP.CheckedChanged += cbCH_CheckedChanged;
            // 
            // cbAM
            // 
            cbAM.Location = new System.Drawing.Point(4, 20);
            cbAM.Name = "cbAM";
            cbAM.Size = new System.Drawing.Size(36, 20);
            cbAM.TabIndex = 1;
            cbAM.Values.Text = "А-";
            cbAM.CheckedChanged += cbCH_CheckedChanged;
            // 
            // cbAP
            // 
            cbAP.Checked = true;
            cbAP.CheckState = System.Windows.Forms.CheckState.Checked;
            cbAP.Location = new System.Drawing.Point(4, 1);
            cbAP.Name = "cbAP";
            cbAP.Size = new System.Drawing.Size(40, 20);
            cbAP.TabIndex = 0;
            cbAP.Values.Text = "А+";
            cbAP.CheckedChanged += cbCH_CheckedChanged;
            // 
            // cbChannels
            // 
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            cbChannels.CheckBoxProperties = checkBoxProperties2;
            cbChannels.DisplayMemberSingleItem = " ";
            cbChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            cbChannels.FormattingEnabled = true;
            cbChannels.Location = new System.Drawing.Point(0, 0);
            cbChannels.Name = "cbChannels";
            cbChannels.Size = new System.Drawing.Size(245, 21);
            cbChannels.TabIndex = 0;
            cbChannels.CheckBoxCheckedChanged += cbCH_CheckedChanged;
            // 
            // ChannelListControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(pnlChannels);
            Controls.Add(cbChannels);
            Name = "ChannelListControl";
            Size = new System.Drawing.Size(245, 41);
            ((System.ComponentModel.ISupportInitialize)pnlChannels).EndInit();
            pnlChannels.ResumeLayout(false);
            pnlChannels.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private CheckBoxComboBox cbChannels;
        private KryptonPanel pnlChannels;
        private KryptonCheckBox cbRM;
        private KryptonCheckBox cbRP;
        private KryptonCheckBox cbAM;
        private KryptonCheckBox cbAP;
    }
}

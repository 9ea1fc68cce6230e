/*
 * A confirmation dialog whose title, message and button captions are supplied by the caller, with
 * a rich-text box for a free comment under a warning icon. OK and Cancel carry DialogResult
 * values, so either one closes the form. Only a click on OK, or Enter through AcceptButton, copies
 * the typed text into Comment for the caller to read after the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;


namespace ARM.Common
{
	public class DialogWithComment : KryptonForm
	{
        /// <summary>
        /// Stays null unless OK was clicked, because only btOK_Click assigns it.
        /// </summary>
        public string Comment;
        private System.ComponentModel.IContainer components;
        private KryptonPanel pnlTop;
        private KryptonPanel pnlBottom;
        private KryptonButton btCancel;
        private KryptonButton btOK;
        private KryptonPanel pnlCenter;
        private KryptonLabel lbMessage;
        private PictureBox pictureBox1;
        private KryptonPanel kryptonPanel1;
        private KryptonGroupBox grbBox;
        private RichTextBox txtDescr;
       
        public DialogWithComment(string NameForm,string TextMessage,string OKBut,string CancelBut)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
            this.Text = NameForm;
            lbMessage.Text = TextMessage;
            btOK.Text = OKBut;
            btCancel.Text = CancelBut;
            // Replaces the heading set in InitializeComponent with the resource text.
            grbBox.Values.Heading = ARM.Properties.CommonResource.txtObjTypeCom;
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs before ShowDialog returns, so Comment is already filled when the caller sees
        /// DialogResult.OK.
        /// </summary>
        void btOK_Click(object sender, EventArgs e)
        {
            Comment = txtDescr.Text;
        }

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
            this.pnlTop = new KryptonPanel();
            this.lbMessage = new KryptonLabel();
            this.pictureBox1 = new PictureBox();
            this.kryptonPanel1 = new KryptonPanel();
            this.pnlBottom = new KryptonPanel();
            this.btCancel = new KryptonButton();
            this.btOK = new KryptonButton();
            this.pnlCenter = new KryptonPanel();
            this.grbBox = new KryptonGroupBox();
            this.txtDescr = new RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenter)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbBox.Panel)).BeginInit();
            this.grbBox.Panel.SuspendLayout();
            this.grbBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lbMessage);
            this.pnlTop.Controls.Add(this.pictureBox1);
            this.pnlTop.Controls.Add(this.kryptonPanel1);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(384, 50);
            this.pnlTop.TabIndex = 0;
            // 
            // lbMessage
            // 
            this.lbMessage.Dock = DockStyle.Fill;
            this.lbMessage.Location = new Point(60, 0);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(324, 50);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Values.Text = "kryptonLabel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Image = ARM.Properties.Resources.icons8_осторожно_48;
            this.pictureBox1.Location = new Point(10, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(50, 50);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Dock = DockStyle.Left;
            this.kryptonPanel1.Location = new Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new Size(10, 50);
            this.kryptonPanel1.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 125);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(384, 36);
            this.pnlBottom.TabIndex = 1;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(275, 5);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(103, 27);
            this.btCancel.TabIndex = 0;
            this.btCancel.Values.Image = ARM.Properties.Resources.delete16_2;
            this.btCancel.Values.Text = "Cancel";
            // 
            // btOK
            // 
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(175, 5);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(90, 25);
            this.btOK.TabIndex = 1;
            this.btOK.Values.Image = ARM.Properties.Resources.apply16;
            this.btOK.Values.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.grbBox);
            this.pnlCenter.Dock = DockStyle.Fill;
            this.pnlCenter.Location = new Point(0, 50);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new Size(384, 75);
            this.pnlCenter.TabIndex = 2;
            // 
            // grbBox
            // 
            this.grbBox.Dock = DockStyle.Fill;
            this.grbBox.Location = new Point(0, 0);
            this.grbBox.Name = "grbBox";
            this.grbBox.Panel.Controls.Add(this.txtDescr);
            this.grbBox.Panel.Padding = new Padding(2);
            this.grbBox.Size = new Size(384, 75);
            this.grbBox.TabIndex = 0;
            this.grbBox.Values.Heading = "Коментарі";
            // 
            // txtDescr
            // 
            this.txtDescr.Dock = DockStyle.Fill;
            this.txtDescr.Location = new Point(2, 2);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new Size(376, 47);
            this.txtDescr.TabIndex = 0;
            this.txtDescr.Text = "";
            // 
            // DialogWithComment
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new Size(384, 161);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogWithComment";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DialogWithComment";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCenter)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbBox.Panel)).EndInit();
            this.grbBox.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbBox)).EndInit();
            this.grbBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}

using System.ComponentModel;

namespace ARM
{
    partial class ChUserPasswordF
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChUserPasswordF));
            pan = new System.Windows.Forms.Panel();
            btCancel = new System.Windows.Forms.Button();
            btOk = new System.Windows.Forms.Button();
            edNewPwd2 = new System.Windows.Forms.TextBox();
            lNewP2 = new System.Windows.Forms.Label();
            edNewPwd = new System.Windows.Forms.TextBox();
            lNewP = new System.Windows.Forms.Label();
            edName = new System.Windows.Forms.TextBox();
            lName = new System.Windows.Forms.Label();
            edOldPwd = new System.Windows.Forms.TextBox();
            lOldP = new System.Windows.Forms.Label();
            errorProv = new System.Windows.Forms.ErrorProvider(components);
            pan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProv).BeginInit();
            this.SuspendLayout();
            // 
            // pan
            // 
            pan.Controls.Add(btCancel);
            pan.Controls.Add(btOk);
            pan.Controls.Add(edNewPwd2);
            pan.Controls.Add(lNewP2);
            pan.Controls.Add(edNewPwd);
            pan.Controls.Add(lNewP);
            pan.Controls.Add(edName);
            pan.Controls.Add(lName);
            pan.Controls.Add(edOldPwd);
            pan.Controls.Add(lOldP);
            pan.Dock = System.Windows.Forms.DockStyle.Fill;
            pan.Location = new System.Drawing.Point(0, 0);
            pan.Name = "pan";
            pan.Size = new System.Drawing.Size(378, 166);
            pan.TabIndex = 0;
            // 
            // btCancel
            // 
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Image = (System.Drawing.Image)resources.GetObject("btCancel.Image");
            btCancel.Location = new System.Drawing.Point(224, 130);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(122, 23);
            btCancel.TabIndex = 5;
            btCancel.Text = "Отмена";
            btCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btCancel.UseVisualStyleBackColor = true;
            // 
            // btOk
            // 
            btOk.Enabled = false;
            btOk.Image = (System.Drawing.Image)resources.GetObject("btOk.Image");
            btOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btOk.Location = new System.Drawing.Point(77, 130);
            btOk.Name = "btOk";
            btOk.Size = new System.Drawing.Size(141, 23);
            btOk.TabIndex = 4;
            btOk.Text = "Сменить пароль";
            btOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += btOk_Click;
            // 
            // edNewPwd2
            // 
            edNewPwd2.Location = new System.Drawing.Point(166, 94);
            edNewPwd2.Name = "edNewPwd2";
            edNewPwd2.PasswordChar = '*';
            edNewPwd2.Size = new System.Drawing.Size(180, 20);
            edNewPwd2.TabIndex = 3;
            edNewPwd2.TextChanged += ed_TextChanged;
            // 
            // lNewP2
            // 
            lNewP2.AutoSize = true;
            lNewP2.Location = new System.Drawing.Point(24, 97);
            lNewP2.Name = "lNewP2";
            lNewP2.Size = new System.Drawing.Size(136, 13);
            lNewP2.TabIndex = 6;
            lNewP2.Text = "Новый пароль (повторно)";
            // 
            // edNewPwd
            // 
            edNewPwd.Location = new System.Drawing.Point(166, 68);
            edNewPwd.Name = "edNewPwd";
            edNewPwd.PasswordChar = '*';
            edNewPwd.Size = new System.Drawing.Size(180, 20);
            edNewPwd.TabIndex = 2;
            edNewPwd.TextChanged += ed_TextChanged;
            // 
            // lNewP
            // 
            lNewP.AutoSize = true;
            lNewP.Location = new System.Drawing.Point(24, 71);
            lNewP.Name = "lNewP";
            lNewP.Size = new System.Drawing.Size(80, 13);
            lNewP.TabIndex = 4;
            lNewP.Text = "Новый пароль";
            // 
            // edName
            // 
            edName.Location = new System.Drawing.Point(166, 16);
            edName.Name = "edName";
            edName.ReadOnly = true;
            edName.Size = new System.Drawing.Size(180, 20);
            edName.TabIndex = 0;
            // 
            // lName
            // 
            lName.AutoSize = true;
            lName.Location = new System.Drawing.Point(24, 19);
            lName.Name = "lName";
            lName.Size = new System.Drawing.Size(80, 13);
            lName.TabIndex = 2;
            lName.Text = "Пользователь";
            // 
            // edOldPwd
            // 
            edOldPwd.Location = new System.Drawing.Point(166, 42);
            edOldPwd.Name = "edOldPwd";
            edOldPwd.PasswordChar = '*';
            edOldPwd.Size = new System.Drawing.Size(180, 20);
            edOldPwd.TabIndex = 1;
            edOldPwd.TextChanged += ed_TextChanged;
            // 
            // lOldP
            // 
            lOldP.AutoSize = true;
            lOldP.Location = new System.Drawing.Point(24, 45);
            lOldP.Name = "lOldP";
            lOldP.Size = new System.Drawing.Size(84, 13);
            lOldP.TabIndex = 0;
            lOldP.Text = "Старый пароль";
            // 
            // errorProv
            // 
            errorProv.ContainerControl = this;
            // 
            // ChUserPasswordF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 166);
            this.Controls.Add(pan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChUserPasswordF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChUserPasswordF";
            pan.ResumeLayout(false);
            pan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errorProv).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel pan;
        private System.Windows.Forms.TextBox edOldPwd;
        private System.Windows.Forms.Label lOldP;
        private System.Windows.Forms.TextBox edNewPwd2;
        private System.Windows.Forms.Label lNewP2;
        private System.Windows.Forms.TextBox edNewPwd;
        private System.Windows.Forms.Label lNewP;
        private System.Windows.Forms.TextBox edName;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.ErrorProvider errorProv;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
    }
}

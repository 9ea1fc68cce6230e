namespace ARM.Common
{
    partial class ParamFilterEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamFilterEdit));
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.contList = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.lvParam = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.kryptonPanel19 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btRejectedParam = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lUserF = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lvAllParam = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.kryptonPanel20 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btAcceptParam = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.lAllF = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btPan = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contList.Panel1)).BeginInit();
            this.contList.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contList.Panel2)).BeginInit();
            this.contList.Panel2.SuspendLayout();
            this.contList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).BeginInit();
            this.kryptonPanel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel20)).BeginInit();
            this.kryptonPanel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btPan)).BeginInit();
            this.btPan.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(567, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 25);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Values.Image")));
            this.btnCancel.Values.Text = "Отмена";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(450, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 25);
            this.btnOK.TabIndex = 21;
            this.btnOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Values.Image")));
            this.btnOK.Values.Text = "Изменить";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.contList);
            this.kryptonPanel2.Controls.Add(this.btPan);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.kryptonPanel2.Size = new System.Drawing.Size(696, 412);
            this.kryptonPanel2.TabIndex = 4;
            // 
            // contList
            // 
            this.contList.Cursor = System.Windows.Forms.Cursors.Default;
            this.contList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contList.Location = new System.Drawing.Point(0, 0);
            this.contList.Name = "contList";
            // 
            // contList.Panel1
            // 
            this.contList.Panel1.Controls.Add(this.lvParam);
            this.contList.Panel1.Controls.Add(this.kryptonPanel19);
            this.contList.Panel1MinSize = 200;
            // 
            // contList.Panel2
            // 
            this.contList.Panel2.Controls.Add(this.lvAllParam);
            this.contList.Panel2.Controls.Add(this.kryptonPanel20);
            this.contList.Panel2MinSize = 200;
            this.contList.SeparatorStyle = ((ComponentFactory.Krypton.Toolkit.SeparatorStyle)(1));
            this.contList.Size = new System.Drawing.Size(696, 373);
            this.contList.SplitterDistance = 341;
            this.contList.TabIndex = 84;
            // 
            // lvParam
            // 
            this.lvParam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParam.FullRowSelect = true;
            this.lvParam.GridLines = true;
            this.lvParam.HideSelection = false;
            this.lvParam.Location = new System.Drawing.Point(0, 40);
            this.lvParam.Name = "lvParam";
            this.lvParam.Size = new System.Drawing.Size(341, 333);
            this.lvParam.TabIndex = 3;
            this.lvParam.UseCompatibleStateImageBehavior = false;
            this.lvParam.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Название параметра";
            this.columnHeader1.Width = 309;
            // 
            // kryptonPanel19
            // 
            this.kryptonPanel19.Controls.Add(this.btRejectedParam);
            this.kryptonPanel19.Controls.Add(this.lUserF);
            this.kryptonPanel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel19.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel19.Name = "kryptonPanel19";
            this.kryptonPanel19.Size = new System.Drawing.Size(341, 40);
            this.kryptonPanel19.TabIndex = 2;
            // 
            // btRejectedParam
            // 
            this.btRejectedParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRejectedParam.Location = new System.Drawing.Point(263, 4);
            this.btRejectedParam.Name = "btRejectedParam";
            this.btRejectedParam.Size = new System.Drawing.Size(75, 30);
            this.btRejectedParam.TabIndex = 5;
            this.btRejectedParam.Values.Text = ">>>>";
            this.btRejectedParam.Click += new System.EventHandler(this.btRejectedParam_Click);
            // 
            // lUserF
            // 
            this.lUserF.Location = new System.Drawing.Point(14, 10);
            this.lUserF.Name = "lUserF";
            this.lUserF.Size = new System.Drawing.Size(141, 20);
            this.lUserF.StateNormal.ShortText.TextH = ((ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign)(1));
            this.lUserF.TabIndex = 8;
            this.lUserF.Values.Text = "Фильтры пользователя";
            // 
            // lvAllParam
            // 
            this.lvAllParam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvAllParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAllParam.FullRowSelect = true;
            this.lvAllParam.GridLines = true;
            this.lvAllParam.HideSelection = false;
            this.lvAllParam.Location = new System.Drawing.Point(0, 40);
            this.lvAllParam.Name = "lvAllParam";
            this.lvAllParam.Size = new System.Drawing.Size(350, 333);
            this.lvAllParam.TabIndex = 4;
            this.lvAllParam.UseCompatibleStateImageBehavior = false;
            this.lvAllParam.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Название параметра";
            this.columnHeader2.Width = 318;
            // 
            // kryptonPanel20
            // 
            this.kryptonPanel20.Controls.Add(this.btAcceptParam);
            this.kryptonPanel20.Controls.Add(this.lAllF);
            this.kryptonPanel20.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel20.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel20.Name = "kryptonPanel20";
            this.kryptonPanel20.Size = new System.Drawing.Size(350, 40);
            this.kryptonPanel20.TabIndex = 2;
            // 
            // btAcceptParam
            // 
            this.btAcceptParam.Location = new System.Drawing.Point(3, 4);
            this.btAcceptParam.Name = "btAcceptParam";
            this.btAcceptParam.Size = new System.Drawing.Size(75, 30);
            this.btAcceptParam.TabIndex = 6;
            this.btAcceptParam.Values.Text = "<<<<";
            this.btAcceptParam.Click += new System.EventHandler(this.btAcceptParam_Click);
            // 
            // lAllF
            // 
            this.lAllF.Location = new System.Drawing.Point(94, 10);
            this.lAllF.Name = "lAllF";
            this.lAllF.Size = new System.Drawing.Size(83, 20);
            this.lAllF.StateNormal.ShortText.TextH = ((ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign)(1));
            this.lAllF.TabIndex = 6;
            this.lAllF.Values.Text = "Все фильтры";
            // 
            // btPan
            // 
            this.btPan.Controls.Add(this.btnOK);
            this.btPan.Controls.Add(this.btnCancel);
            this.btPan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btPan.Location = new System.Drawing.Point(0, 373);
            this.btPan.Name = "btPan";
            this.btPan.PanelBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(55));
            this.btPan.Size = new System.Drawing.Size(696, 39);
            this.btPan.TabIndex = 85;
            // 
            // ParamFilterEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 412);
            this.Controls.Add(this.kryptonPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParamFilterEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "dct";
            this.Load += new System.EventHandler(this.formLoad);
            this.Shown += new System.EventHandler(this.addNode_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contList.Panel1)).EndInit();
            this.contList.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contList.Panel2)).EndInit();
            this.contList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contList)).EndInit();
            this.contList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).EndInit();
            this.kryptonPanel19.ResumeLayout(false);
            this.kryptonPanel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel20)).EndInit();
            this.kryptonPanel20.ResumeLayout(false);
            this.kryptonPanel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btPan)).EndInit();
            this.btPan.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer contList;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel19;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btRejectedParam;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lUserF;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel20;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAcceptParam;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lAllF;
        private System.Windows.Forms.ListView lvParam;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView lvAllParam;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel btPan;
    }
}

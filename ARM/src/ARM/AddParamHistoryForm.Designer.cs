namespace ARM
{
    partial class AddParamHistoryForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddParamHistoryForm));
            this.grdValues = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btNew = new System.Windows.Forms.ToolStripButton();
            this.btEdit = new System.Windows.Forms.ToolStripButton();
            this.btPost = new System.Windows.Forms.ToolStripButton();
            this.btCancel = new System.Windows.Forms.ToolStripButton();
            this.btDelete = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdValues
            // 
            this.grdValues.AllowUserToAddRows = false;
            this.grdValues.AllowUserToDeleteRows = false;
            this.grdValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdValues.Location = new System.Drawing.Point(0, 0);
            this.grdValues.Name = "grdValues";
            this.grdValues.Size = new System.Drawing.Size(452, 349);
            this.grdValues.TabIndex = 1;
            this.grdValues.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ValuesGrd_CellBeginEdit);
            this.grdValues.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdValues_CellDoubleClick);
            this.grdValues.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdValues_CellDoubleClick);
            this.grdValues.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.ValuesGrd_RowLeave);
            this.grdValues.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.ValuesGrd_RowsAdded);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btNew,
            this.btEdit,
            this.btPost,
            this.btCancel,
            this.btDelete});
            this.toolStrip1.Location = new System.Drawing.Point(452, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip1.Size = new System.Drawing.Size(32, 349);
            this.toolStrip1.TabIndex = 7;
            // 
            // btNew
            // 
            this.btNew.Image = ((System.Drawing.Image)(resources.GetObject("btNew.Image")));
            this.btNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(29, 28);
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btEdit
            // 
            this.btEdit.Image = ((System.Drawing.Image)(resources.GetObject("btEdit.Image")));
            this.btEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(29, 28);
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btPost
            // 
            this.btPost.Image = ((System.Drawing.Image)(resources.GetObject("btPost.Image")));
            this.btPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btPost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPost.Name = "btPost";
            this.btPost.Size = new System.Drawing.Size(29, 28);
            this.btPost.Click += new System.EventHandler(this.btPost_Click);
            // 
            // btCancel
            // 
            this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
            this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(29, 28);
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btDelete
            // 
            this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
            this.btDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(29, 28);
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // AddParamHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 349);
            this.Controls.Add(this.grdValues);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddParamHistoryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AddParamHistory";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddParamHistory_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdValues;
        public System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripButton btNew;
        public System.Windows.Forms.ToolStripButton btEdit;
        public System.Windows.Forms.ToolStripButton btPost;
        public System.Windows.Forms.ToolStripButton btCancel;
        public System.Windows.Forms.ToolStripButton btDelete;
    }
}

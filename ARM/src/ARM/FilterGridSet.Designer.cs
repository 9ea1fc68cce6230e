namespace ARM
{
	partial class FilterGridSet
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterGridSet));
			this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.spc = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
			this.panF = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.grdF = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.colF1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colF2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colF3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colF4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tsF = new System.Windows.Forms.ToolStrip();
			this.tsbAddF = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelF = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelAllF = new System.Windows.Forms.ToolStripButton();
			this.grdS = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.colS1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colS2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colS3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tsS = new System.Windows.Forms.ToolStrip();
			this.tsbAddS = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelS = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelAllS = new System.Windows.Forms.ToolStripButton();
			this.panData = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
			this.panMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spc.Panel1)).BeginInit();
			this.spc.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spc.Panel2)).BeginInit();
			this.spc.Panel2.SuspendLayout();
			this.spc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panF)).BeginInit();
			this.panF.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdF)).BeginInit();
			this.tsF.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdS)).BeginInit();
			this.tsS.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panData)).BeginInit();
			this.panData.SuspendLayout();
			this.SuspendLayout();
			// 
			// panMain
			// 
			this.panMain.Controls.Add(this.spc);
			this.panMain.Controls.Add(this.panData);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)55;
			this.panMain.Size = new System.Drawing.Size(935, 341);
			this.panMain.TabIndex = 0;
			// 
			// spc
			// 
			this.spc.Cursor = System.Windows.Forms.Cursors.Default;
			this.spc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spc.Location = new System.Drawing.Point(0, 0);
			this.spc.Name = "spc";
			// 
			// spc.Panel1
			// 
			this.spc.Panel1.Controls.Add(this.panF);
			this.spc.Panel1.Controls.Add(this.tsF);
			// 
			// spc.Panel2
			// 
			this.spc.Panel2.Controls.Add(this.grdS);
			this.spc.Panel2.Controls.Add(this.tsS);
			this.spc.Size = new System.Drawing.Size(935, 292);
			this.spc.SplitterDistance = 453;
			this.spc.TabIndex = 1;
			// 
			// panF
			// 
			this.panF.Controls.Add(this.grdF);
			this.panF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panF.Location = new System.Drawing.Point(0, 25);
			this.panF.Name = "panF";
			this.panF.Size = new System.Drawing.Size(453, 267);
			this.panF.TabIndex = 1;
			// 
			// grdF
			// 
			this.grdF.AllowUserToAddRows = false;
			this.grdF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colF1,
			this.colF2,
			this.colF3,
			this.colF4});
			this.grdF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdF.Location = new System.Drawing.Point(0, 0);
			this.grdF.Name = "grdF";
			this.grdF.Size = new System.Drawing.Size(453, 267);
			this.grdF.TabIndex = 2;
			this.grdF.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.grdF_RowsAdded);
			// 
			// colF1
			// 
			this.colF1.HeaderText = "Назва колонки";
			this.colF1.Name = "colF1";
			this.colF1.Width = 200;
			// 
			// colF2
			// 
			this.colF2.HeaderText = "Умова";
			this.colF2.Name = "colF2";
			// 
			// colF3
			// 
			this.colF3.HeaderText = "Значення";
			this.colF3.Name = "colF3";
			// 
			// colF4
			// 
			this.colF4.HeaderText = "Поле";
			this.colF4.Name = "colF4";
			this.colF4.Visible = false;
			// 
			// tsF
			// 
			this.tsF.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.tsF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbAddF,
			this.toolStripSeparator1,
			this.tsbDelF,
			this.toolStripSeparator2,
			this.tsbDelAllF});
			this.tsF.Location = new System.Drawing.Point(0, 0);
			this.tsF.Name = "tsF";
			this.tsF.Size = new System.Drawing.Size(453, 25);
			this.tsF.TabIndex = 0;
			this.tsF.Text = "toolStrip1";
			// 
			// tsbAddF
			// 
			this.tsbAddF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddF.Image = global::ARM.Properties.Resources.filter_add;
			this.tsbAddF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAddF.Name = "tsbAddF";
			this.tsbAddF.Size = new System.Drawing.Size(23, 22);
			this.tsbAddF.Text = "toolStripButton2";
			this.tsbAddF.Click += new System.EventHandler(this.tsbAddF_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbDelF
			// 
			this.tsbDelF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelF.Image = global::ARM.Properties.Resources.filter_del;
			this.tsbDelF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelF.Name = "tsbDelF";
			this.tsbDelF.Size = new System.Drawing.Size(23, 22);
			this.tsbDelF.Text = "toolStripButton3";
			this.tsbDelF.Click += new System.EventHandler(this.tsbDelF_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbDelAllF
			// 
			this.tsbDelAllF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelAllF.Image = global::ARM.Properties.Resources.delete16_2;
			this.tsbDelAllF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelAllF.Name = "tsbDelAllF";
			this.tsbDelAllF.Size = new System.Drawing.Size(23, 22);
			this.tsbDelAllF.Text = "toolStripButton4";
			this.tsbDelAllF.Click += new System.EventHandler(this.tsbDelAllF_Click);
			// 
			// grdS
			// 
			this.grdS.AllowUserToAddRows = false;
			this.grdS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colS1,
			this.colS2,
			this.colS3});
			this.grdS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdS.Location = new System.Drawing.Point(0, 25);
			this.grdS.Name = "grdS";
			this.grdS.Size = new System.Drawing.Size(477, 267);
			this.grdS.TabIndex = 1;
			this.grdS.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.grdS_RowsAdded);
			// 
			// colS1
			// 
			this.colS1.HeaderText = "Назва колонки";
			this.colS1.Name = "colS1";
			this.colS1.Width = 200;
			// 
			// colS2
			// 
			this.colS2.HeaderText = "Сортування";
			this.colS2.Name = "colS2";
			// 
			// colS3
			// 
			this.colS3.HeaderText = "Поле";
			this.colS3.Name = "colS3";
			this.colS3.Visible = false;
			// 
			// tsS
			// 
			this.tsS.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.tsS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbAddS,
			this.toolStripSeparator3,
			this.tsbDelS,
			this.toolStripSeparator4,
			this.tsbDelAllS});
			this.tsS.Location = new System.Drawing.Point(0, 0);
			this.tsS.Name = "tsS";
			this.tsS.Size = new System.Drawing.Size(477, 25);
			this.tsS.TabIndex = 0;
			this.tsS.Text = "toolStrip2";
			// 
			// tsbAddS
			// 
			this.tsbAddS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddS.Image = global::ARM.Properties.Resources.plus16;
			this.tsbAddS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAddS.Name = "tsbAddS";
			this.tsbAddS.Size = new System.Drawing.Size(23, 22);
			this.tsbAddS.Text = "toolStripButton5";
			this.tsbAddS.Click += new System.EventHandler(this.tsbAddS_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbDelS
			// 
			this.tsbDelS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelS.Image = global::ARM.Properties.Resources.edit_remove;
			this.tsbDelS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelS.Name = "tsbDelS";
			this.tsbDelS.Size = new System.Drawing.Size(23, 22);
			this.tsbDelS.Text = "toolStripButton2";
			this.tsbDelS.Click += new System.EventHandler(this.tsbDelS_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbDelAllS
			// 
			this.tsbDelAllS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelAllS.Image = global::ARM.Properties.Resources.delete16_2;
			this.tsbDelAllS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelAllS.Name = "tsbDelAllS";
			this.tsbDelAllS.Size = new System.Drawing.Size(23, 22);
			this.tsbDelAllS.Text = "toolStripButton1";
			this.tsbDelAllS.Click += new System.EventHandler(this.tsbDelAllS_Click);
			// 
			// panData
			// 
			this.panData.Controls.Add(this.btCancel);
			this.panData.Controls.Add(this.btOK);
			this.panData.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panData.Location = new System.Drawing.Point(0, 292);
			this.panData.Name = "panData";
			this.panData.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)50;
			this.panData.Size = new System.Drawing.Size(935, 49);
			this.panData.TabIndex = 0;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(823, 12);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(100, 25);
			this.btCancel.TabIndex = 1;
			this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
			this.btCancel.Values.Text = "Отмена";
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(717, 12);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(100, 25);
			this.btOK.TabIndex = 2;
			this.btOK.Values.Image = global::ARM.Properties.Resources.apply16;
			this.btOK.Values.Text = "Применить";
			this.btOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// FilterGridSet
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(935, 341);
			this.Controls.Add(this.panMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterGridSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Фільтр";
			this.Load += new System.EventHandler(this.FilterGridSet_Load);
			((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
			this.panMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spc.Panel1)).EndInit();
			this.spc.Panel1.ResumeLayout(false);
			this.spc.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spc.Panel2)).EndInit();
			this.spc.Panel2.ResumeLayout(false);
			this.spc.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spc)).EndInit();
			this.spc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panF)).EndInit();
			this.panF.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdF)).EndInit();
			this.tsF.ResumeLayout(false);
			this.tsF.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdS)).EndInit();
			this.tsS.ResumeLayout(false);
			this.tsS.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panData)).EndInit();
			this.panData.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panData;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer spc;
		private System.Windows.Forms.ToolStrip tsF;
		private System.Windows.Forms.ToolStrip tsS;
		private System.Windows.Forms.ToolStripButton tsbDelAllS;
		private System.Windows.Forms.ToolStripButton tsbAddF;
		private System.Windows.Forms.ToolStripButton tsbDelF;
		private System.Windows.Forms.ToolStripButton tsbDelAllF;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panF;
		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdS;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbAddS;
		private System.Windows.Forms.ToolStripButton tsbDelS;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdF;
		private System.Windows.Forms.DataGridViewComboBoxColumn colS1;
		private System.Windows.Forms.DataGridViewComboBoxColumn colS2;
		private System.Windows.Forms.DataGridViewTextBoxColumn colS3;
		private System.Windows.Forms.DataGridViewComboBoxColumn colF1;
		private System.Windows.Forms.DataGridViewComboBoxColumn colF2;
		private System.Windows.Forms.DataGridViewTextBoxColumn colF3;
		private System.Windows.Forms.DataGridViewTextBoxColumn colF4;
	}
}

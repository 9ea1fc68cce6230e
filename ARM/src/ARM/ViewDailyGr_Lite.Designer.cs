namespace ARM
{
    partial class ViewDailyGr_Lite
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDailyGr_Lite));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.gridSut = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.cmnEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.gridSutHeaders = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.panBottom = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSut)).BeginInit();
            this.cmnEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.gridSut);
            this.kryptonPanel1.Controls.Add(this.gridSutHeaders);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(744, 735);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // gridSut
            // 
            this.gridSut.AllowUserToAddRows = false;
            this.gridSut.AllowUserToDeleteRows = false;
            this.gridSut.AllowUserToResizeColumns = false;
            this.gridSut.AllowUserToResizeRows = false;
            this.gridSut.ColumnHeadersHeight = 24;
            this.gridSut.ContextMenuStrip = this.cmnEvents;
            this.gridSut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSut.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridSut.GridStyles.StyleBackground = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)48;
            this.gridSut.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSut.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSut.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSut.Location = new System.Drawing.Point(0, 75);
            this.gridSut.Name = "gridSut";
            this.gridSut.ReadOnly = true;
            this.gridSut.RowHeadersWidth = 15;
            this.gridSut.RowTemplate.Height = 24;
            this.gridSut.Size = new System.Drawing.Size(744, 660);
            this.gridSut.TabIndex = 16;
            this.gridSut.DoubleClick += new System.EventHandler(this.mnEvents_Click);
            // 
            // cmnEvents
            // 
            this.cmnEvents.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmnEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnEvents});
            this.cmnEvents.Name = "cmnEvents";
            this.cmnEvents.Size = new System.Drawing.Size(170, 26);
            // 
            // mnEvents
            // 
            this.mnEvents.Name = "mnEvents";
            this.mnEvents.Size = new System.Drawing.Size(169, 22);
            this.mnEvents.Text = "Показать журнал";
            this.mnEvents.Click += new System.EventHandler(this.mnEvents_Click);
            // 
            // gridSutHeaders
            // 
            this.gridSutHeaders.AllowUserToAddRows = false;
            this.gridSutHeaders.AllowUserToDeleteRows = false;
            this.gridSutHeaders.AllowUserToResizeRows = false;
            this.gridSutHeaders.ColumnHeadersHeight = 24;
            this.gridSutHeaders.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridSutHeaders.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleBackground = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)48;
            this.gridSutHeaders.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridSutHeaders.Location = new System.Drawing.Point(0, 0);
            this.gridSutHeaders.Name = "gridSutHeaders";
            this.gridSutHeaders.ReadOnly = true;
            this.gridSutHeaders.RowHeadersWidth = 15;
            this.gridSutHeaders.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSutHeaders.RowTemplate.Height = 24;
            this.gridSutHeaders.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridSutHeaders.Size = new System.Drawing.Size(744, 75);
            this.gridSutHeaders.TabIndex = 15;
            this.gridSutHeaders.ColumnHeadersHeightChanged += new System.EventHandler(this.gridSutHeaders_ColumnHeadersHeightChanged);
            this.gridSutHeaders.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridSutHeaders_ColumnWidthChanged);
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 735);
            this.panBottom.Name = "panBottom";
            this.panBottom.PanelBackStyle = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)55;
            this.panBottom.Size = new System.Drawing.Size(744, 41);
            this.panBottom.TabIndex = 1;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(632, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(100, 25);
            this.btCancel.TabIndex = 4;
            this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
            this.btCancel.Values.Text = "Закрыть";
            // 
            // ViewDailyGr_Lite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 776);
            this.Controls.Add(this.kryptonPanel1);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewDailyGr_Lite";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Суточный график";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewDailyGr_Lite_FormClosed);
            this.Load += new System.EventHandler(this.ViewDailyGr_Lite_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSut)).EndInit();
            this.cmnEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panBottom;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridSutHeaders;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridSut;
        private System.Windows.Forms.ContextMenuStrip cmnEvents;
        private System.Windows.Forms.ToolStripMenuItem mnEvents;
    }
}

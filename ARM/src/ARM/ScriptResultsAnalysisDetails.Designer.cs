namespace ARM
{
    partial class ScriptResultsAnalysisDetails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptResultsAnalysisDetails));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabC = new System.Windows.Forms.TabControl();
            this.tabV = new System.Windows.Forms.TabPage();
            this.tabJ = new System.Windows.Forms.TabPage();
            this.gridJur = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btWork = new System.Windows.Forms.ToolStripButton();
            this.cdVectorPhasesColor = new System.Windows.Forms.ColorDialog();
            this.panParamGr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panLineV = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbLineV = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panKoef = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbUseKoefGraf = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.zedGrVectDiag = new ZedGraph.ZedGraphControl();
            this.panVectDiag = new System.Windows.Forms.Panel();
            this.lbPossibleDates = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.tabC.SuspendLayout();
            this.tabV.SuspendLayout();
            this.tabJ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridJur)).BeginInit();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panParamGr)).BeginInit();
            this.panParamGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLineV)).BeginInit();
            this.panLineV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panKoef)).BeginInit();
            this.panKoef.SuspendLayout();
            this.panVectDiag.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.tabC);
            this.kryptonPanel1.Controls.Add(this.toolStrip);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(675, 327);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // tabC
            // 
            this.tabC.Controls.Add(this.tabV);
            this.tabC.Controls.Add(this.tabJ);
            this.tabC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabC.Location = new System.Drawing.Point(0, 0);
            this.tabC.Name = "tabC";
            this.tabC.SelectedIndex = 0;
            this.tabC.Size = new System.Drawing.Size(675, 327);
            this.tabC.TabIndex = 0;
            this.tabC.SelectedIndexChanged += new System.EventHandler(this.tabC_SelectedIndexChanged);
            // 
            // tabV
            // 
            this.tabV.Controls.Add(this.zedGrVectDiag);
            this.tabV.Controls.Add(this.panVectDiag);
            this.tabV.Controls.Add(this.panParamGr);
            this.tabV.Location = new System.Drawing.Point(4, 22);
            this.tabV.Name = "tabV";
            this.tabV.Padding = new System.Windows.Forms.Padding(3);
            this.tabV.Size = new System.Drawing.Size(667, 301);
            this.tabV.TabIndex = 0;
            this.tabV.Text = "Векторная диаграмма";
            this.tabV.UseVisualStyleBackColor = true;
            this.tabV.Resize += new System.EventHandler(this.tabV_Resize);
            // 
            // tabJ
            // 
            this.tabJ.Controls.Add(this.gridJur);
            this.tabJ.Location = new System.Drawing.Point(4, 22);
            this.tabJ.Name = "tabJ";
            this.tabJ.Padding = new System.Windows.Forms.Padding(3);
            this.tabJ.Size = new System.Drawing.Size(667, 301);
            this.tabJ.TabIndex = 1;
            this.tabJ.Text = "Журнал событий";
            this.tabJ.UseVisualStyleBackColor = true;
            // 
            // gridJur
            // 
            this.gridJur.AllowUserToAddRows = false;
            this.gridJur.AllowUserToDeleteRows = false;
            this.gridJur.ColumnHeadersHeight = 24;
            this.gridJur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridJur.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.gridJur.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.gridJur.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridJur.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridJur.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.gridJur.Location = new System.Drawing.Point(3, 3);
            this.gridJur.Name = "gridJur";
            this.gridJur.ReadOnly = true;
            this.gridJur.RowHeadersWidth = 20;
            this.gridJur.RowTemplate.Height = 24;
            this.gridJur.Size = new System.Drawing.Size(661, 295);
            this.gridJur.TabIndex = 12;
            this.gridJur.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridJur_ColumnWidthChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.PowderBlue;
            this.toolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btWork});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(675, 39);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 4;
            this.toolStrip.Text = "ToolStrip";
            this.toolStrip.Visible = false;
            // 
            // btWork
            // 
            this.btWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btWork.Image = ((System.Drawing.Image)(resources.GetObject("btWork.Image")));
            this.btWork.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btWork.Name = "btWork";
            this.btWork.Size = new System.Drawing.Size(36, 36);
            this.btWork.Text = "Учет";
            this.btWork.Click += new System.EventHandler(this.btWork_Click);
            // 
            // panParamGr
            // 
            this.panParamGr.AutoScroll = true;
            this.panParamGr.Controls.Add(this.panLineV);
            this.panParamGr.Controls.Add(this.panKoef);
            this.panParamGr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panParamGr.Location = new System.Drawing.Point(3, 3);
            this.panParamGr.Name = "panParamGr";
            this.panParamGr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panParamGr.Size = new System.Drawing.Size(661, 44);
            this.panParamGr.TabIndex = 12;
            // 
            // panLineV
            // 
            this.panLineV.Controls.Add(this.cbLineV);
            this.panLineV.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLineV.Location = new System.Drawing.Point(123, 0);
            this.panLineV.Name = "panLineV";
            this.panLineV.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panLineV.Size = new System.Drawing.Size(108, 44);
            this.panLineV.TabIndex = 85;
            this.panLineV.Tag = "3";
            // 
            // cbLineV
            // 
            this.cbLineV.Location = new System.Drawing.Point(6, 5);
            this.cbLineV.Name = "cbLineV";
            this.cbLineV.Size = new System.Drawing.Size(94, 36);
            this.cbLineV.TabIndex = 86;
            this.cbLineV.Values.Text = "Линейное\r\nнапряжение";
            this.cbLineV.CheckedChanged += new System.EventHandler(this.cbLineV_CheckedChanged);
            // 
            // panKoef
            // 
            this.panKoef.Controls.Add(this.cbUseKoefGraf);
            this.panKoef.Dock = System.Windows.Forms.DockStyle.Left;
            this.panKoef.Location = new System.Drawing.Point(0, 0);
            this.panKoef.Name = "panKoef";
            this.panKoef.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panKoef.Size = new System.Drawing.Size(123, 44);
            this.panKoef.TabIndex = 84;
            this.panKoef.Tag = "3";
            // 
            // cbUseKoefGraf
            // 
            this.cbUseKoefGraf.Checked = true;
            this.cbUseKoefGraf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseKoefGraf.Location = new System.Drawing.Point(4, 3);
            this.cbUseKoefGraf.Name = "cbUseKoefGraf";
            this.cbUseKoefGraf.Size = new System.Drawing.Size(102, 36);
            this.cbUseKoefGraf.TabIndex = 14;
            this.cbUseKoefGraf.Values.Text = "Использовать\r\nкоэффициент";
            this.cbUseKoefGraf.CheckedChanged += new System.EventHandler(this.cbUseKoefGraf_CheckedChanged);
            // 
            // zedGrVectDiag
            // 
            this.zedGrVectDiag.Location = new System.Drawing.Point(3, 50);
            this.zedGrVectDiag.Margin = new System.Windows.Forms.Padding(4);
            this.zedGrVectDiag.Name = "zedGrVectDiag";
            this.zedGrVectDiag.PointDateFormat = "G";
            this.zedGrVectDiag.PointValueFormat = "g";
            this.zedGrVectDiag.ScrollGrace = 0D;
            this.zedGrVectDiag.ScrollMaxX = 0D;
            this.zedGrVectDiag.ScrollMaxY = 0D;
            this.zedGrVectDiag.ScrollMaxY2 = 0D;
            this.zedGrVectDiag.ScrollMinX = 0D;
            this.zedGrVectDiag.ScrollMinY = 0D;
            this.zedGrVectDiag.ScrollMinY2 = 0D;
            this.zedGrVectDiag.Size = new System.Drawing.Size(419, 184);
            this.zedGrVectDiag.TabIndex = 13;
            this.zedGrVectDiag.Click += new System.EventHandler(this.zedGrVectDiag_Click);
            // 
            // panVectDiag
            // 
            this.panVectDiag.Controls.Add(this.lbPossibleDates);
            this.panVectDiag.Dock = System.Windows.Forms.DockStyle.Right;
            this.panVectDiag.Location = new System.Drawing.Point(528, 47);
            this.panVectDiag.Name = "panVectDiag";
            this.panVectDiag.Size = new System.Drawing.Size(136, 251);
            this.panVectDiag.TabIndex = 14;
            // 
            // lbPossibleDates
            // 
            this.lbPossibleDates.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbPossibleDates.FormattingEnabled = true;
            this.lbPossibleDates.Location = new System.Drawing.Point(3, 0);
            this.lbPossibleDates.Name = "lbPossibleDates";
            this.lbPossibleDates.Size = new System.Drawing.Size(133, 251);
            this.lbPossibleDates.TabIndex = 0;
            this.lbPossibleDates.SelectedIndexChanged += new System.EventHandler(this.lbPossibleDates_SelectedIndexChanged);
            // 
            // ScriptResultsAnalysisDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 327);
            this.Controls.Add(this.kryptonPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScriptResultsAnalysisDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Подробности скрипта/события";
            this.Activated += new System.EventHandler(this.ScriptResultsAnalysisDetails_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScriptResultsAnalysisDetails_FormClosing);
            this.Load += new System.EventHandler(this.ScriptResultsAnalysisDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            this.tabC.ResumeLayout(false);
            this.tabV.ResumeLayout(false);
            this.tabJ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridJur)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panParamGr)).EndInit();
            this.panParamGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panLineV)).EndInit();
            this.panLineV.ResumeLayout(false);
            this.panLineV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panKoef)).EndInit();
            this.panKoef.ResumeLayout(false);
            this.panKoef.PerformLayout();
            this.panVectDiag.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private System.Windows.Forms.TabControl tabC;
        private System.Windows.Forms.TabPage tabV;
        private System.Windows.Forms.TabPage tabJ;
        private System.Windows.Forms.ColorDialog cdVectorPhasesColor;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridJur;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btWork;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panParamGr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panLineV;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbLineV;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panKoef;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseKoefGraf;
        private ZedGraph.ZedGraphControl zedGrVectDiag;
        private System.Windows.Forms.Panel panVectDiag;
        private System.Windows.Forms.ListBox lbPossibleDates;
    }
}

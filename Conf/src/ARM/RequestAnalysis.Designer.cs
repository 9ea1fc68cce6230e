namespace ARM
{
    partial class RequestAnalysis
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RequestAnalysis));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panelMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panelCenter = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.splMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.panelTree = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.SchemeTree = new System.Windows.Forms.TreeView();
            this.DataSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.MainGrid = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.panelTop = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnExport = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.labelInfo = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.BtRefresh = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.EdDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.EdDtStart = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label41 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.DatailsGrid = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.trfRequest = new ARM.Common.TreeFinder();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splMain.Panel1)).BeginInit();
            this.splMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splMain.Panel2)).BeginInit();
            this.splMain.Panel2.SuspendLayout();
            this.splMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTree)).BeginInit();
            this.panelTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSplitContainer.Panel1)).BeginInit();
            this.DataSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSplitContainer.Panel2)).BeginInit();
            this.DataSplitContainer.Panel2.SuspendLayout();
            this.DataSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DatailsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 407);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1070, 23);
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.progressBar);
            this.panelMain.Controls.Add(this.panelCenter);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1070, 430);
            this.panelMain.TabIndex = 0;
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.splMain);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 0);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(1070, 430);
            this.panelCenter.TabIndex = 1;
            // 
            // splMain
            // 
            this.splMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splMain.Location = new System.Drawing.Point(0, 0);
            this.splMain.Name = "splMain";
            // 
            // splMain.Panel1
            // 
            this.splMain.Panel1.Controls.Add(this.panelTree);
            this.splMain.Panel1MinSize = 180;
            // 
            // splMain.Panel2
            // 
            this.splMain.Panel2.Controls.Add(this.DataSplitContainer);
            this.splMain.Panel2MinSize = 0;
            this.splMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.splMain.Size = new System.Drawing.Size(1070, 430);
            this.splMain.SplitterDistance = 180;
            this.splMain.TabIndex = 1;
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.SchemeTree);
            this.panelTree.Controls.Add(this.trfRequest);
            this.panelTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTree.Location = new System.Drawing.Point(0, 0);
            this.panelTree.Name = "panelTree";
            this.panelTree.Size = new System.Drawing.Size(180, 430);
            this.panelTree.TabIndex = 0;
            // 
            // SchemeTree
            // 
            this.SchemeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SchemeTree.HideSelection = false;
            this.SchemeTree.Indent = 27;
            this.SchemeTree.ItemHeight = 24;
            this.SchemeTree.Location = new System.Drawing.Point(0, 22);
            this.SchemeTree.Name = "SchemeTree";
            this.SchemeTree.ShowNodeToolTips = true;
            this.SchemeTree.Size = new System.Drawing.Size(180, 408);
            this.SchemeTree.TabIndex = 7;
            // 
            // DataSplitContainer
            // 
            this.DataSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.DataSplitContainer.Name = "DataSplitContainer";
            this.DataSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // DataSplitContainer.Panel1
            // 
            this.DataSplitContainer.Panel1.Controls.Add(this.MainGrid);
            this.DataSplitContainer.Panel1.Controls.Add(this.panelTop);
            this.DataSplitContainer.Panel1MinSize = 125;
            // 
            // DataSplitContainer.Panel2
            // 
            this.DataSplitContainer.Panel2.Controls.Add(this.DatailsGrid);
            this.DataSplitContainer.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.DataSplitContainer.Size = new System.Drawing.Size(885, 430);
            this.DataSplitContainer.SplitterDistance = 245;
            this.DataSplitContainer.TabIndex = 1;
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.AllowUserToOrderColumns = true;
            this.MainGrid.AllowUserToResizeRows = false;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 88);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowHeadersVisible = false;
            this.MainGrid.Size = new System.Drawing.Size(885, 157);
            this.MainGrid.StateSelected.DataCell.Border.Color1 = System.Drawing.Color.White;
            this.MainGrid.StateSelected.DataCell.Border.Color2 = System.Drawing.Color.White;
            this.MainGrid.StateSelected.DataCell.Border.ColorAngle = 1F;
            this.MainGrid.StateSelected.DataCell.Border.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Dashed;
            this.MainGrid.StateSelected.DataCell.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.MainGrid.StateSelected.DataCell.Border.Width = 2;
            this.MainGrid.StateSelected.DataCell.Content.Color1 = System.Drawing.Color.White;
            this.MainGrid.TabIndex = 0;
            this.MainGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.MainGrid_SortCompare);
            this.MainGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.MainGrid_CellFormatting);
            this.MainGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.MainGrid_CellEnter);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnExport);
            this.panelTop.Controls.Add(this.panel5);
            this.panelTop.Controls.Add(this.panel3);
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.panel2);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.panel4);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.labelInfo);
            this.panelTop.Controls.Add(this.BtRefresh);
            this.panelTop.Controls.Add(this.EdDtEnd);
            this.panelTop.Controls.Add(this.EdDtStart);
            this.panelTop.Controls.Add(this.kryptonLabel2);
            this.panelTop.Controls.Add(this.kryptonLabel1);
            this.panelTop.Controls.Add(this.label41);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.panelTop.Size = new System.Drawing.Size(885, 88);
            this.panelTop.TabIndex = 1;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(275, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(48, 48);
            this.btnExport.TabIndex = 32;
            this.btnExport.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Values.Image")));
            this.btnExport.Values.Text = "";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Pink;
            this.panel5.Location = new System.Drawing.Point(576, 39);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(13, 11);
            this.panel5.TabIndex = 30;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightGray;
            this.panel3.Location = new System.Drawing.Point(576, 71);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(13, 11);
            this.panel3.TabIndex = 29;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(592, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 20);
            this.label3.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, -1, -1);
            this.label3.TabIndex = 28;
            this.label3.Tag = "LightGray";
            this.label3.Values.Text = "- запусков не было(x=0)";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gold;
            this.panel1.Location = new System.Drawing.Point(576, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(13, 11);
            this.panel1.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(592, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(201, 20);
            this.label2.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, -1, -1);
            this.label2.TabIndex = 27;
            this.label2.Tag = "Gold";
            this.label2.Values.Text = "- не все запуски успешные (x!=x1)";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.YellowGreen;
            this.panel2.Location = new System.Drawing.Point(576, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(13, 11);
            this.panel2.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(592, 2);
            this.label1.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 20);
            this.label1.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, -1, -1);
            this.label1.TabIndex = 24;
            this.label1.Tag = "YellowGreen";
            this.label1.Values.Text = "- все запуски успешные (x<=x1)";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.OrangeRed;
            this.panel4.Location = new System.Drawing.Point(576, 22);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(13, 11);
            this.panel4.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(592, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(187, 20);
            this.label4.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, -1, -1);
            this.label4.TabIndex = 23;
            this.label4.Tag = "OrangeRed";
            this.label4.Values.Text = "- успешных запусков нет (x1=0)";
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(324, 3);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(259, 68);
            this.labelInfo.TabIndex = 21;
            this.labelInfo.Values.Text = "Формат данных: x/x1/y/z\r\nx - кол-во запусков, из них x1 удачных\r\ny - кол-во ошибок\r\nz - суммарная длительность опроса (минут)";
            // 
            // BtRefresh
            // 
            this.BtRefresh.Location = new System.Drawing.Point(172, 7);
            this.BtRefresh.Name = "BtRefresh";
            this.BtRefresh.Size = new System.Drawing.Size(100, 48);
            this.BtRefresh.TabIndex = 20;
            this.BtRefresh.Values.Text = "Обновить";
            this.BtRefresh.Click += new System.EventHandler(this.BtRefresh_Click);
            // 
            // EdDtEnd
            // 
            this.EdDtEnd.CalendarTodayDate = new System.DateTime(2010, 1, 11, 0, 0, 0, 0);
            this.EdDtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EdDtEnd.Location = new System.Drawing.Point(88, 33);
            this.EdDtEnd.Name = "EdDtEnd";
            this.EdDtEnd.Size = new System.Drawing.Size(80, 21);
            this.EdDtEnd.TabIndex = 19;
            this.EdDtEnd.Enter += new System.EventHandler(this.EdDtEnd_Enter);
            // 
            // EdDtStart
            // 
            this.EdDtStart.CalendarTodayDate = new System.DateTime(2010, 1, 11, 0, 0, 0, 0);
            this.EdDtStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EdDtStart.Location = new System.Drawing.Point(88, 7);
            this.EdDtStart.Name = "EdDtStart";
            this.EdDtStart.Size = new System.Drawing.Size(80, 21);
            this.EdDtStart.TabIndex = 18;
            this.EdDtStart.Enter += new System.EventHandler(this.EdDtStart_Enter);
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(63, 34);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(25, 20);
            this.kryptonLabel2.TabIndex = 16;
            this.kryptonLabel2.Values.Text = "по";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(12, 8);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(76, 20);
            this.kryptonLabel1.TabIndex = 17;
            this.kryptonLabel1.Values.Text = "Период:    с";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(592, 35);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(301, 20);
            this.label41.StateNormal.Padding = new System.Windows.Forms.Padding(0, -1, -1, -1);
            this.label41.TabIndex = 31;
            this.label41.Tag = "Pink";
            this.label41.Values.Text = "- успешных запусков нет, были попытки (x1=0, z>0)";
            // 
            // DatailsGrid
            // 
            this.DatailsGrid.AllowUserToAddRows = false;
            this.DatailsGrid.AllowUserToDeleteRows = false;
            this.DatailsGrid.AllowUserToOrderColumns = true;
            this.DatailsGrid.AllowUserToResizeRows = false;
            this.DatailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatailsGrid.Location = new System.Drawing.Point(0, 0);
            this.DatailsGrid.MultiSelect = false;
            this.DatailsGrid.Name = "DatailsGrid";
            this.DatailsGrid.ReadOnly = true;
            this.DatailsGrid.RowHeadersVisible = false;
            this.DatailsGrid.Size = new System.Drawing.Size(885, 180);
            this.DatailsGrid.StateSelected.DataCell.Content.Color1 = System.Drawing.Color.White;
            this.DatailsGrid.TabIndex = 1;
            // 
            // trfRequest
            // 
            this.trfRequest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfRequest.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfRequest.Location = new System.Drawing.Point(0, 0);
            this.trfRequest.Name = "trfRequest";
            this.trfRequest.Size = new System.Drawing.Size(180, 22);
            this.trfRequest.TabIndex = 6;
            this.trfRequest.Tree = this.SchemeTree;
            // 
            // RequestAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1070, 430);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 220);
            this.Name = "RequestAnalysis";
            this.Text = "Анализ опроса";
            this.Load += new System.EventHandler(this.RequestAnalysis_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RequestAnalysis_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splMain.Panel1)).EndInit();
            this.splMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splMain.Panel2)).EndInit();
            this.splMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).EndInit();
            this.splMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTree)).EndInit();
            this.panelTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSplitContainer.Panel1)).EndInit();
            this.DataSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSplitContainer.Panel2)).EndInit();
            this.DataSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSplitContainer)).EndInit();
            this.DataSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DatailsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelCenter;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer splMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelTree;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer DataSplitContainer;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView MainGrid;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView DatailsGrid;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panelTop;
        private System.Windows.Forms.Panel panel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label3;
        private System.Windows.Forms.Panel panel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labelInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtRefresh;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker EdDtEnd;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker EdDtStart;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private System.Windows.Forms.Panel panel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label41;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnExport;
        private System.Windows.Forms.TreeView SchemeTree;
        private ARM.Common.TreeFinder trfRequest;
    }
}

namespace ARM
{
    partial class UnbalanceDetailsNew
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.grdDetails = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbTop = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.rbNotloss = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rblossData = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTop.Panel)).BeginInit();
            this.gbTop.Panel.SuspendLayout();
            this.gbTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.grdDetails);
            this.panMain.Controls.Add(this.gbTop);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(479, 411);
            this.panMain.TabIndex = 2;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowUserToAddRows = false;
            this.grdDetails.AllowUserToDeleteRows = false;
            this.grdDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.grdDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colType,
            this.colIn,
            this.colOut});
            this.grdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetails.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdDetails.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this.grdDetails.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdDetails.Location = new System.Drawing.Point(3, 61);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowHeadersVisible = false;
            this.grdDetails.RowHeadersWidth = 15;
            this.grdDetails.RowTemplate.Height = 24;
            this.grdDetails.Size = new System.Drawing.Size(473, 347);
            this.grdDetails.TabIndex = 11;
            this.grdDetails.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdDetails_CellFormatting);
            // 
            // colName
            // 
            this.colName.HeaderText = "Наименование";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 150;
            // 
            // colType
            // 
            this.colType.HeaderText = ARM.Properties.CommonResource.lblType;
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 130;
            // 
            // colIn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colIn.DefaultCellStyle = dataGridViewCellStyle4;
            this.colIn.HeaderText = "Прием";
            this.colIn.Name = "colIn";
            this.colIn.ReadOnly = true;
            this.colIn.Width = 85;
            // 
            // colOut
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colOut.DefaultCellStyle = dataGridViewCellStyle5;
            this.colOut.HeaderText = "Отдача";
            this.colOut.Name = "colOut";
            this.colOut.ReadOnly = true;
            this.colOut.Width = 85;
            // 
            // gbTop
            // 
            this.gbTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTop.Location = new System.Drawing.Point(3, 3);
            this.gbTop.Name = "gbTop";
            // 
            // gbTop.Panel
            // 
            this.gbTop.Panel.Controls.Add(this.rblossData);
            this.gbTop.Panel.Controls.Add(this.rbNotloss);
            this.gbTop.Size = new System.Drawing.Size(473, 58);
            this.gbTop.TabIndex = 12;
            this.gbTop.Values.Heading = "Тип даних для аналізу";
            // 
            // rbNotloss
            // 
            this.rbNotloss.Location = new System.Drawing.Point(114, 7);
            this.rbNotloss.Name = "rbNotloss";
            this.rbNotloss.Size = new System.Drawing.Size(144, 20);
            this.rbNotloss.TabIndex = 1;
            this.rbNotloss.Values.Text = "Без врахування втрат";
            // 
            // rblossData
            // 
            this.rblossData.Checked = true;
            this.rblossData.Location = new System.Drawing.Point(7, 7);
            this.rblossData.Name = "rblossData";
            this.rblossData.Size = new System.Drawing.Size(87, 20);
            this.rblossData.TabIndex = 0;
            this.rblossData.Values.Text = "Із втратами";
            // 
            // UnbalanceDetailsNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 411);
            this.Controls.Add(this.panMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnbalanceDetailsNew";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Присоединения";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UnbalanceDetailsNew_FormClosing);
            this.Load += new System.EventHandler(this.UnbalanceDetailsNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTop.Panel)).EndInit();
            this.gbTop.Panel.ResumeLayout(false);
            this.gbTop.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTop)).EndInit();
            this.gbTop.ResumeLayout(false);
            this.ResumeLayout(false);

             }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOut;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbTop;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbNotloss;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rblossData;
    }
}

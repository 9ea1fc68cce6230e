namespace ARM
{
    partial class AddNodeParams
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grdParam = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.tabGroupSP = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVal = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.colDenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVocSql = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.withHistory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNameGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDt2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroupSP)).BeginInit();
            this.tabGroupSP.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdParam
            // 
            this.grdParam.AllowUserToAddRows = false;
            this.grdParam.AllowUserToDeleteRows = false;
            this.grdParam.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colVal,
            this.colDenom,
            this.colType,
            this.colVocSql,
            this.withHistory,
            this.colUserId,
            this.colUser,
            this.colNameGroup,
            this.colDt2});
            this.grdParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdParam.Location = new System.Drawing.Point(0, 0);
            this.grdParam.Name = "grdParam";
            this.grdParam.RowHeadersWidth = 20;
            this.grdParam.Size = new System.Drawing.Size(328, 210);
            this.grdParam.TabIndex = 85;
            this.grdParam.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdParam_DataError);
            this.grdParam.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grdParam_EditingControlShowing);
            // 
            // tabGroupSP
            // 
            this.tabGroupSP.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroupSP.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroupSP.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroupSP.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabGroupSP.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabGroupSP.Location = new System.Drawing.Point(0, 210);
            this.tabGroupSP.Name = "tabGroupSP";
            this.tabGroupSP.Size = new System.Drawing.Size(328, 31);
            this.tabGroupSP.TabIndex = 86;
            this.tabGroupSP.Text = "kryptonNavigator1";
            this.tabGroupSP.Visible = false;
            this.tabGroupSP.SelectedPageChanged += new System.EventHandler(this.tabGroupSP_SelectedPageChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "nameparam";
            this.dataGridViewTextBoxColumn1.FillWeight = 65F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Параметр";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 200;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "paramdenom";
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "paramtype";
            this.dataGridViewTextBoxColumn3.HeaderText = "";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "vocsql";
            this.dataGridViewTextBoxColumn4.HeaderText = "";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "withHistory";
            this.dataGridViewTextBoxColumn5.HeaderText = "";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "idUser";
            this.dataGridViewTextBoxColumn6.FillWeight = 39.59391F;
            this.dataGridViewTextBoxColumn6.HeaderText = "colUserId";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            this.dataGridViewTextBoxColumn6.Width = 40;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.FillWeight = 62.12378F;
            this.dataGridViewTextBoxColumn7.HeaderText = "Пользователь";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 64;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "colNameGroup";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "nameparam";
            this.colName.FillWeight = 67.30571F;
            this.colName.HeaderText = "Параметр";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colVal
            // 
            this.colVal.FillWeight = 130.9766F;
            this.colVal.HeaderText = "Значение";
            this.colVal.Name = "colVal";
            this.colVal.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colVal.Width = 155;
            // 
            // colDenom
            // 
            this.colDenom.DataPropertyName = "paramdenom";
            this.colDenom.HeaderText = "";
            this.colDenom.Name = "colDenom";
            this.colDenom.Visible = false;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "paramtype";
            this.colType.HeaderText = "";
            this.colType.Name = "colType";
            this.colType.Visible = false;
            // 
            // colVocSql
            // 
            this.colVocSql.DataPropertyName = "vocsql";
            this.colVocSql.HeaderText = "";
            this.colVocSql.Name = "colVocSql";
            this.colVocSql.Visible = false;
            // 
            // withHistory
            // 
            this.withHistory.DataPropertyName = "withHistory";
            this.withHistory.HeaderText = "";
            this.withHistory.Name = "withHistory";
            this.withHistory.Visible = false;
            // 
            // colUserId
            // 
            this.colUserId.DataPropertyName = "idUser";
            this.colUserId.FillWeight = 39.59391F;
            this.colUserId.HeaderText = "colUserId";
            this.colUserId.Name = "colUserId";
            this.colUserId.ReadOnly = true;
            this.colUserId.Visible = false;
            // 
            // colUser
            // 
            this.colUser.FillWeight = 62.12378F;
            this.colUser.HeaderText = "Пользователь";
            this.colUser.Name = "colUser";
            this.colUser.ReadOnly = true;
            // 
            // colNameGroup
            // 
            this.colNameGroup.HeaderText = "colNameGroup";
            this.colNameGroup.Name = "colNameGroup";
            this.colNameGroup.Visible = false;
            // 
            // colDt2
            // 
            this.colDt2.HeaderText = "colDt2";
            this.colDt2.Name = "colDt2";
            this.colDt2.Visible = false;
            // 
            // AddNodeParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdParam);
            this.Controls.Add(this.tabGroupSP);
            this.Name = "AddNodeParams";
            this.Size = new System.Drawing.Size(328, 241);
            this.Load += new System.EventHandler(this.AddNodeParams_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroupSP)).EndInit();
            this.tabGroupSP.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdParam;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tabGroupSP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn colVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDenom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVocSql;
        private System.Windows.Forms.DataGridViewTextBoxColumn withHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNameGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDt2;
    }
}

namespace BalanceViewsVELDAVO
{
    partial class ViewAddParDenom
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewAddParDenom));
            this.grdValues = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.contextMenuVOC = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripICB = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btNew = new System.Windows.Forms.ToolStripButton();
            this.btEdit = new System.Windows.Forms.ToolStripButton();
            this.btPost = new System.Windows.Forms.ToolStripButton();
            this.btCancel = new System.Windows.Forms.ToolStripButton();
            this.btDelete = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).BeginInit();
            this.contextMenuVOC.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdValues
            // 
            this.grdValues.AllowUserToAddRows = false;
            this.grdValues.AllowUserToDeleteRows = false;
            this.grdValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdValues.ColumnHeadersHeight = 29;
            this.grdValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdValues.Location = new System.Drawing.Point(0, 0);
            this.grdValues.Name = "grdValues";
            this.grdValues.RowHeadersWidth = 51;
            this.grdValues.Size = new System.Drawing.Size(438, 349);
            this.grdValues.TabIndex = 1;
            this.grdValues.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ValuesGrd_CellBeginEdit);
            this.grdValues.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdValues_CellContentClick);
            this.grdValues.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdValues_CellDoubleClick);
            this.grdValues.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.ValuesGrd_RowLeave);
            this.grdValues.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.ValuesGrd_RowsAdded);
            // 
            // contextMenuVOC
            // 
            this.contextMenuVOC.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuVOC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripICB});
            this.contextMenuVOC.Name = "contextMenuVOC";
            this.contextMenuVOC.ShowImageMargin = false;
            this.contextMenuVOC.Size = new System.Drawing.Size(186, 31);
            // 
            // toolStripICB
            // 
            this.toolStripICB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripICB.DropDownWidth = 150;
            this.toolStripICB.Items.AddRange(new object[] {
            "dasd",
            "asdas",
            "asdas"});
            this.toolStripICB.Name = "toolStripICB";
            this.toolStripICB.Size = new System.Drawing.Size(150, 23);
            this.contextMenuVOC.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuVOC_Opening);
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
            this.toolStrip1.Location = new System.Drawing.Point(438, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip1.Size = new System.Drawing.Size(46, 349);
            this.toolStrip1.TabIndex = 7;
            // 
            // btNew
            // 
            this.btNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(43, 19);
            this.btNew.Text = "new";
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btEdit
            // 
            this.btEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(43, 19);
            this.btEdit.Text = "edit";
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btPost
            // 
            this.btPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btPost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btPost.Name = "btPost";
            this.btPost.Size = new System.Drawing.Size(43, 19);
            this.btPost.Text = "post";
            this.btPost.Click += new System.EventHandler(this.btPost_Click);
            // 
            // btCancel
            // 
            this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(43, 19);
            this.btCancel.Text = "cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btDelete
            // 
            this.btDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(43, 19);
            this.btDelete.Text = "del";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 121;
            // 
            // ViewAddParDenom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 349);
            this.Controls.Add(this.grdValues);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewAddParDenom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Редагування параметра";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.bViewAddComment_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).EndInit();
            this.contextMenuVOC.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripButton btNew;
        public System.Windows.Forms.ToolStripButton btEdit;
        public System.Windows.Forms.ToolStripButton btPost;
        public System.Windows.Forms.ToolStripButton btCancel;
        public System.Windows.Forms.ToolStripButton btDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        public ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdValues;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtpValueDate;

        /// <summary>
        /// Поле - индекс новой строки, котороая пустая
        /// </summary>
        private int _newRowIndex;

        /// <summary>
        /// Таблица значений
        /// </summary>
        private System.Data.DataTable tblValues;
        private System.Data.DataTable spList;

        // Секция файла конфигурации с параметрами таблицы
        private const string _gridSectionConfig = "bViewAddCommentForm_grdValues";
        private System.Windows.Forms.ContextMenuStrip contextMenuVOC;
        private string _state = "VIEW";
        private System.Windows.Forms.ToolStripComboBox toolStripICB;
        private string sDenom;
        private int count = 0;

        private int curRow = 0;
        private bool boolUser = true;
        private string errorDate = "";
        private VOCDenom selectedvocDenom;
        private System.Collections.Generic.List<VOCDenom> listVocDenom = new System.Collections.Generic.List<VOCDenom>();
        private string oldParamval;
    }
    public class VOCDenom

    {
        public string Name_Param { get; set; }
        public string Val { get; set; }
        public override string ToString()
        {
            return Name_Param;
        }
    }
}

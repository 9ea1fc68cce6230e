using System.Windows.Forms;

namespace ARM
{
  partial class Vocab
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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vocab));
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.btNew = new System.Windows.Forms.ToolStripButton();
      this.btEdit = new System.Windows.Forms.ToolStripButton();
      this.btPost = new System.Windows.Forms.ToolStripButton();
      this.btCancel = new System.Windows.Forms.ToolStripButton();
      this.btDelete = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.btChoose = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.btClose = new System.Windows.Forms.ToolStripButton();
      this.spRightCont = new System.Windows.Forms.SplitContainer();
      this.VocGrd = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
      this.tslFilter = new System.Windows.Forms.ToolStrip();
      this.lbText = new System.Windows.Forms.ToolStripLabel();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spRightCont)).BeginInit();
      this.spRightCont.Panel1.SuspendLayout();
      this.spRightCont.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.VocGrd)).BeginInit();
      this.tslFilter.SuspendLayout();
      this.SuspendLayout();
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
            this.btDelete,
            this.toolStripSeparator2,
            this.btChoose,
            this.toolStripSeparator1,
            this.btClose});
      this.toolStrip1.Location = new System.Drawing.Point(329, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.toolStrip1.Size = new System.Drawing.Size(116, 308);
      this.toolStrip1.TabIndex = 4;
      // 
      // btNew
      // 
      this.btNew.Image = ((System.Drawing.Image)(resources.GetObject("btNew.Image")));
      this.btNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btNew.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btNew.Name = "btNew";
      this.btNew.Size = new System.Drawing.Size(113, 28);
      this.btNew.Text = "Новый";
      this.btNew.Click += new System.EventHandler(this.btNew_Click);
      // 
      // btEdit
      // 
      this.btEdit.Image = ((System.Drawing.Image)(resources.GetObject("btEdit.Image")));
      this.btEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btEdit.Name = "btEdit";
      this.btEdit.Size = new System.Drawing.Size(113, 28);
      this.btEdit.Text = "Редактировать";
      this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
      // 
      // btPost
      // 
      this.btPost.Image = ((System.Drawing.Image)(resources.GetObject("btPost.Image")));
      this.btPost.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btPost.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btPost.Name = "btPost";
      this.btPost.Size = new System.Drawing.Size(113, 28);
      this.btPost.Text = "Сохранить";
      this.btPost.Click += new System.EventHandler(this.btSave_Click);
      // 
      // btCancel
      // 
      this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
      this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(113, 28);
      this.btCancel.Text = "Отмена";
      this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
      // 
      // btDelete
      // 
      this.btDelete.Image = ((System.Drawing.Image)(resources.GetObject("btDelete.Image")));
      this.btDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btDelete.Name = "btDelete";
      this.btDelete.Size = new System.Drawing.Size(113, 28);
      this.btDelete.Text = "Удалить";
      this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(113, 6);
      // 
      // btChoose
      // 
      this.btChoose.BackColor = System.Drawing.SystemColors.Control;
      this.btChoose.Image = ((System.Drawing.Image)(resources.GetObject("btChoose.Image")));
      this.btChoose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btChoose.ImageTransparentColor = System.Drawing.Color.Silver;
      this.btChoose.Name = "btChoose";
      this.btChoose.Size = new System.Drawing.Size(113, 28);
      this.btChoose.Text = "Выбрать";
      this.btChoose.Click += new System.EventHandler(this.btChoose_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(113, 6);
      // 
      // btClose
      // 
      this.btClose.Image = ((System.Drawing.Image)(resources.GetObject("btClose.Image")));
      this.btClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btClose.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btClose.Name = "btClose";
      this.btClose.Size = new System.Drawing.Size(113, 28);
      this.btClose.Text = "Выход";
      this.btClose.Click += new System.EventHandler(this.btClose_Click);
      // 
      // spRightCont
      // 
      this.spRightCont.Dock = DockStyle.Fill;
      this.spRightCont.Location = new System.Drawing.Point(0, 0);
      this.spRightCont.Name = "spRightCont";
      this.spRightCont.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // spRightCont.Panel1
      // 
      this.spRightCont.Panel1.Controls.Add(this.VocGrd);
      this.spRightCont.Panel1.Controls.Add(this.tslFilter);
      // 
      // spRightCont.Panel2
      // 
      this.spRightCont.Panel2Collapsed = true;
      this.spRightCont.Size = new System.Drawing.Size(329, 308);
      this.spRightCont.SplitterDistance = 183;
      this.spRightCont.TabIndex = 4;
      // 
      // VocGrd
      // 
      this.VocGrd.AllowUserToAddRows = false;
      this.VocGrd.AllowUserToDeleteRows = false;
      this.VocGrd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      this.VocGrd.Dock = DockStyle.Fill;
      this.VocGrd.Location = new System.Drawing.Point(0, 25);
      this.VocGrd.Name = "VocGrd";
      this.VocGrd.Size = new System.Drawing.Size(329, 283);
      this.VocGrd.TabIndex = 0;
      this.VocGrd.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.VocGrd_CellBeginEdit);
      this.VocGrd.RowLeave += new DataGridViewCellEventHandler(this.VocGrd_RowLeave);
      this.VocGrd.RowsAdded += new DataGridViewRowsAddedEventHandler(this.VocGrd_RowsAdded);
      this.VocGrd.KeyDown += new KeyEventHandler(this.VocGrd_KeyDown);
      this.VocGrd.MouseDoubleClick += new MouseEventHandler(this.VocGrd_MouseDoubleClick);
      // 
      // tslFilter
      // 
      this.tslFilter.AutoSize = false;
      this.tslFilter.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.tslFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tslFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbText});
      this.tslFilter.Location = new System.Drawing.Point(0, 0);
      this.tslFilter.Name = "tslFilter";
      this.tslFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.tslFilter.Size = new System.Drawing.Size(329, 25);
      this.tslFilter.TabIndex = 17;
      this.tslFilter.Visible = false;
      // 
      // lbText
      // 
      this.lbText.Name = "lbText";
      this.lbText.Size = new System.Drawing.Size(103, 22);
      this.lbText.Text = "Всього елементів";
      // 
      // Vocab
      // 
      this.ClientSize = new System.Drawing.Size(445, 308);
      this.Controls.Add(this.spRightCont);
      this.Controls.Add(this.toolStrip1);
      this.Name = "Vocab";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Vocab_FormClosing);
      this.Load += new System.EventHandler(this.Vocab_Load);
      this.Shown += new System.EventHandler(this.Vocab_Shown);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.spRightCont.Panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.spRightCont)).EndInit();
      this.spRightCont.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.VocGrd)).EndInit();
      this.tslFilter.ResumeLayout(false);
      this.tslFilter.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    public System.Windows.Forms.ToolStrip toolStrip1;
    public System.Windows.Forms.ToolStripButton btNew;
    public System.Windows.Forms.ToolStripButton btEdit;
    public System.Windows.Forms.ToolStripButton btPost;
    public System.Windows.Forms.ToolStripButton btCancel;
    public System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    public System.Windows.Forms.ToolStripButton btClose;
    public System.Windows.Forms.ToolStripButton btDelete;
    public System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    public System.Windows.Forms.ToolStripButton btChoose;
    public SplitContainer spRightCont;
    public ComponentFactory.Krypton.Toolkit.KryptonDataGridView VocGrd;
    private System.Windows.Forms.ToolStripLabel lbText;
    public System.Windows.Forms.ToolStrip tslFilter;
  }
}

/*
 * Shows result-code colors as checkbox rows and edits, in place, the color-to-bool dictionary the
 * caller passes in, where each color key records whether that category is ticked. The constructor
 * adds twelve rows, the first keyed by Color.Empty acting as a select-all row, and every row keeps
 * its color only as the BackColor of its second cell, which the click handler reads back to find
 * the dictionary key. A copy of the incoming dictionary is taken first, so Cancel can hand the old
 * state back through InitCheckLocal, while OK leaves the edited dictionary as it is.
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;

namespace ARM.ViewForms
{
  public class ColorLegend_veldavo : KryptonForm
  {
    private Dictionary<Color, bool> check = new Dictionary<Color, bool>(12);
    /// <summary>
    /// Copied before any edit; the values are bools, so later clicks on check leave this copy
    /// unchanged.
    /// </summary>
    private Dictionary<Color, bool> checkCopy;
    private DataAnalysis_veldavo dataAnalysis;

    private System.ComponentModel.IContainer components;
    private KryptonDataGridView grd;
    private DataGridViewCheckBoxColumn chek;
    private Button btnOK;
    private Button btnCANSEL;
    private DataGridViewTextBoxColumn ccol;

    /// <summary>
    /// Does not call InitializeComponent, so the grid and buttons stay null with this constructor.
    /// </summary>
    public ColorLegend_veldavo()
    {
    }

    public ColorLegend_veldavo(Dictionary<Color, bool> checkLocal, DataAnalysis_veldavo dataAnalysis)
    {
      InitializeComponent();
      check = checkLocal;
      this.dataAnalysis = dataAnalysis;
      checkCopy = new Dictionary<Color, bool>(checkLocal);

      // Выбираем все
      int i = grd.Rows.Add(ResultDicToChek(Color.Empty), CommonResource.txtDataSourceAll);
      // This BackColor is the only link between a row and its dictionary key, so it must equal the
      // color the row was looked up with.
      grd.Rows[i].Cells[1].Style.BackColor = Color.Empty;

      i = grd.Rows.Add(ResultDicToChek(Color.White), CommonResource.RCodeAutoData);
      grd.Rows[i].Cells[1].Style.BackColor = Color.White;

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.BypassFiderData)),
                                        CommonResource.RCodeBypassFiderData);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.BypassFiderData);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.FromMaketData)), CommonResource.RCodeFromMaketData);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FromMaketData);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.Manual)), CommonResource.RCodeManual);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.Manual);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.ManualFixed)), CommonResource.RCodeManualFixed);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.ManualFixed);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.CalculatedData)),
                                        CommonResource.RCodeCalculatedData);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedData);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.CalculatedDataNotFull)),
                                        CommonResource.RCodeCalculatedDataNotFull);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedDataNotFull);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.FillData)), CommonResource.RCodeFillData);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FillData);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.CompensationData)),
                                        CommonResource.RCodeСompensationData);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CompensationData);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.NotFull)),
                                        CommonResource.RCodeNotFull);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NotFull);

      i = grd.Rows.Add(ResultDicToChek(MainVar.Rcode2Color(MainVar.Rcode.NoData)), CommonResource.RCodeNoData);
      grd.Rows[i].Cells[1].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NoData);

      // Makes a selected row keep its legend color instead of the default highlight.
      for (int j = 0; j < grd.Rows.Count; j++)
        grd.Rows[j].Cells[1].Style.SelectionBackColor = grd.Rows[j].Cells[1].Style.BackColor;
    }

    private void ColorLegend_Load(object sender, EventArgs e)
    {
      // Sizes the form to fit every row, e.g. 12 rows of 22 px plus 24 plus a 30 px button gives
      // 318 px high.
      int height = grd.Rows[0].Height * grd.Rows.Count + 24 + btnOK.Height;
      int width = grd.Columns[0].Width + 1 + grd.Columns[1].Width + 1 + 1 + 1;
      Size = new Size(width, height);
      // Dereferences Owner, so the form must be shown with an owner set.
      Location = new Point(Owner.Location.X + 638, Owner.Location.Y + 80);
    }

    #region Events

    private void grd_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.ColumnIndex == 0)
      {
        bool ch = (bool)grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        Color color = grd.Rows[e.RowIndex].Cells[1].Style.BackColor;

        grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !ch;
        check[color] = !ch;

        // A tick on the select-all row ticks all eleven rows below it, and removing that tick
        // clears them.
        if (color == Color.Empty && !ch)
        {
          for (int i = 1; i < grd.Rows.Count; i++)
          {
            grd.Rows[i].Cells[0].Value = true;
            check[grd.Rows[i].Cells[1].Style.BackColor] = true;
          }
        }
        else if (color == Color.Empty && ch)
        {
          for (int i = 1; i < grd.Rows.Count; i++)
          {
            grd.Rows[i].Cells[0].Value = false;
            check[grd.Rows[i].Cells[1].Style.BackColor] = false;
          }
        }
      }
      // Runs after any click on rows 1 to 11: the select-all row stays ticked only when all eleven
      // are, so with 10 of 11 ticked cg is 10 and it is cleared.
      if (e.RowIndex >= 1 && e.RowIndex <= 11)
      {
        int cg = 0;
        for (int i = 1; i < 12; i++)
          if ((bool)grd.Rows[i].Cells[0].Value) cg++;

        grd.Rows[0].Cells[0].Value = cg == 11;
        check[Color.Empty] = cg == 11;
      }
    }

    private bool ResultDicToChek(Color color)
    {
      // A color missing from the dictionary yields the default pair, whose Value is false, so its
      // row starts unticked.
      return check.Where(x => x.Key == color).FirstOrDefault().Value;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Setting DialogResult closes a form shown modally.
      DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void btnCANSEL_Click(object sender, EventArgs e)
    {
      // Restores the state from before the dialog opened, undoing every toggle already written
      // into check.
      dataAnalysis.InitCheckLocal(checkCopy);
      Close();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      grd = new KryptonDataGridView();
      chek = new DataGridViewCheckBoxColumn();
      ccol = new DataGridViewTextBoxColumn();
      btnOK = new Button();
      btnCANSEL = new Button();
      ((System.ComponentModel.ISupportInitialize)grd).BeginInit();
      SuspendLayout();
      // 
      // grd
      // 
      grd.AllowUserToAddRows = false;
      grd.AllowUserToDeleteRows = false;
      grd.AllowUserToResizeColumns = false;
      grd.AllowUserToResizeRows = false;
      grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      grd.ColumnHeadersHeight = 29;
      grd.ColumnHeadersVisible = false;
      grd.Columns.AddRange(new DataGridViewColumn[] { chek, ccol });
      grd.Dock = DockStyle.Top;
      grd.Location = new Point(0, 0);
      grd.Margin = new Padding(4);
      grd.MultiSelect = false;
      grd.Name = "grd";
      grd.ReadOnly = true;
      grd.RowHeadersVisible = false;
      grd.RowHeadersWidth = 51;
      grd.ScrollBars = ScrollBars.None;
      grd.Size = new Size(379, 353);
      grd.StateCommon.Background.Color1 = Color.FromArgb(192, 192, 255);
      grd.StateCommon.BackStyle = PaletteBackStyle.ControlClient;
      grd.TabIndex = 0;
      grd.CellContentClick += new DataGridViewCellEventHandler(grd_CellContentClick);
      // 
      // chek
      // 
      chek.HeaderText = "chek";
      chek.MinimumWidth = 6;
      chek.Name = "chek";
      chek.ReadOnly = true;
      chek.Width = 6;
      // 
      // ccol
      // 
      ccol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      ccol.HeaderText = "Column1";
      ccol.MinimumWidth = 6;
      ccol.Name = "ccol";
      ccol.ReadOnly = true;
      ccol.Width = 6;
      // 
      // btnOK
      // 
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      btnOK.BackColor = Color.White;
      btnOK.BackgroundImageLayout = ImageLayout.Center;
      btnOK.FlatStyle = FlatStyle.Flat;
      btnOK.Location = new Point(12, 369);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(110, 30);
      btnOK.TabIndex = 1;
      btnOK.Text = "Застосувати";
      btnOK.UseVisualStyleBackColor = false;
      btnOK.Click += new EventHandler(btnOK_Click);
      // 
      // btnCANSEL
      // 
      btnCANSEL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCANSEL.BackColor = Color.White;
      btnCANSEL.BackgroundImageLayout = ImageLayout.Center;
      btnCANSEL.FlatStyle = FlatStyle.Flat;
      btnCANSEL.Location = new Point(257, 369);
      btnCANSEL.Name = "btnCANSEL";
      btnCANSEL.Size = new Size(110, 30);
      btnCANSEL.TabIndex = 2;
      btnCANSEL.Text = "Скасувати";
      btnCANSEL.UseVisualStyleBackColor = false;
      btnCANSEL.Click += new EventHandler(btnCANSEL_Click);
      // 
      // ColorLegend_veldavo
      // 
      AutoScaleDimensions = new SizeF(8F, 16F);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.FromArgb(192, 192, 255);
      ClientSize = new Size(379, 413);
      ControlBox = false;
      Controls.Add(btnCANSEL);
      Controls.Add(btnOK);
      Controls.Add(grd);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Margin = new Padding(4);
      Name = "ColorLegend_veldavo";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      Load += new EventHandler(ColorLegend_Load);
      ((System.ComponentModel.ISupportInitialize)grd).EndInit();
      ResumeLayout(false);
    }
  }
}

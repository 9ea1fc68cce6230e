/*
 * Shows a legend dialog where the user ticks which status colors to include. It edits a
 * color-to-flag dictionary that it holds by reference, so each change reaches the caller's
 * dictionary at once. The constructor builds ten rows from that dictionary, and the load handler
 * sizes the form and places it next to its owner. Cell clicks keep the flags and the "all" row in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using ComponentFactory.Krypton.Toolkit;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using ComponentFactory.Krypton.Navigator;
using Oracle.DataAccess.Client;

namespace ARM
{
    public class AnalysisColorLegend_veldavo : KryptonForm
    {
        private IContainer components;
        private KryptonDataGridView grd;
        private DataGridViewTextBoxColumn ccol;
        private DataGridViewCheckBoxColumn chekAnalis;
        private Button btnAnalisOK;
        private Button btnAnalisCANSEL;
        Dictionary<Color, bool> checkAnalis = new Dictionary<Color, bool>(5);
        private Dictionary<Color, bool> checkCopyAnalis;
        private DataAnalysis_veldavo dataAnalis;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        public AnalysisColorLegend_veldavo()
        {
        }

        public AnalysisColorLegend_veldavo(Dictionary<Color, bool> checkLocalAnalis, DataAnalysis_veldavo dataAnalis, Image[] imgs)
        {
            this.InitializeComponent();
            this.checkAnalis = checkLocalAnalis;
            this.dataAnalis = dataAnalis;
            // This is a copy, not an alias: later clicks change checkAnalis but leave this
            // snapshot as it was, so Close can restore it.
            this.checkCopyAnalis = new Dictionary<Color, bool>(checkLocalAnalis);
            btnAnalisOK.Text = Properties.CommonResource.btApply;
            btnAnalisCANSEL.Text = Properties.CommonResource.btnClose;

            // Rows 0 to 5 are color rows, and the back color of column 1 is the dictionary key
            // that the row toggles; row 0, with Color.Empty, stands for all colors.
            int rw = grd.Rows.Add(ResultDicToChek(Color.Empty), Properties.CommonResource.lbFullAll);
            grd.Rows[rw].Cells[1].Style.BackColor = Color.Empty;
            rw = grd.Rows.Add(ResultDicToChek(Color.LightGreen), Properties.CommonResource.cDAfull);
            grd.Rows[rw].Cells[1].Style.BackColor = Color.LightGreen;
            rw = grd.Rows.Add(ResultDicToChek(Color.Gold), Properties.CommonResource.cDAnotFull);
            grd.Rows[rw].Cells[1].Style.BackColor = Color.Gold;
            rw = grd.Rows.Add(ResultDicToChek(Color.OrangeRed), Properties.CommonResource.cDAnoData);
            grd.Rows[rw].Cells[1].Style.BackColor = Color.OrangeRed;
            rw = grd.Rows.Add(ResultDicToChek(Color.LightGray), Properties.CommonResource.lbNoAsk);
            grd.Rows[rw].Cells[1].Style.BackColor = Color.LightGray;
            rw = grd.Rows.Add(ResultDicToChek(Color.Violet), Properties.CommonResource.lbWithoutPort);
            grd.Rows[rw].Cells[1].Style.BackColor = Color.Violet;
            // Rows 6 to 9 are legend text only; their checkbox cell is swapped for an empty text
            // cell, so no box is drawn.
            rw = grd.Rows.Add(false, Properties.CommonResource.lbCalcD);
            grd.Rows[rw].Cells[0] = new DataGridViewTextBoxCell { Value = "" };
            rw = grd.Rows.Add(false, Properties.CommonResource.lbCalcC);
            grd.Rows[rw].Cells[0] = new DataGridViewTextBoxCell { Value = "" };
            rw = grd.Rows.Add(false, Properties.CommonResource.lbDifferent);
            grd.Rows[rw].Cells[0] = new DataGridViewTextBoxCell { Value = "" };
            // The last row also shows imgs[0], which needs ccol to create TextAndImageCell cells
            // and imgs to hold at least one image.
            rw = grd.Rows.Add(false, Properties.CommonResource.lbAnalysisRcodesAttention + " ");
            grd.Rows[rw].Cells[0] = new DataGridViewTextBoxCell { Value = "" };
            (grd.Rows[rw].Cells[1] as TextAndImageCell).Image = imgs[0];
            // Keeps the six color rows showing their own color when selected, instead of the
            // grid's selection highlight.
            for (int i = 0; i < 6; i++)
            {
                grd.Rows[i].Cells[1].Style.SelectionBackColor = grd.Rows[i].Cells[1].Style.BackColor;
            }
        }

        private void InitializeComponent()
        {
            this.grd = new KryptonDataGridView();
            this.chekAnalis = new DataGridViewCheckBoxColumn();
            this.btnAnalisOK = new Button();
            this.btnAnalisCANSEL = new Button();
            this.ccol = new TextAndImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.AllowUserToResizeColumns = false;
            this.grd.AllowUserToResizeRows = false;
            this.grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.grd.ColumnHeadersVisible = false;
            this.grd.Columns.AddRange(new DataGridViewColumn[] {
            this.chekAnalis,
            this.ccol});
            this.grd.Dock = DockStyle.Fill;
            this.grd.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.List;
            this.grd.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.grd.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.List;
            this.grd.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.List;
            this.grd.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.List;
            this.grd.Location = new Point(0, 0);
            this.grd.MultiSelect = false;
            this.grd.Name = "grd";
            this.grd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.grd.ScrollBars = ScrollBars.None;
            this.grd.ReadOnly = true;
            this.grd.RowHeadersVisible = false;
            this.grd.Size = new Size(379, 353);            
            this.grd.StateCommon.Background.Color1 = Color.FromArgb(192, 192, 255);
            this.grd.StateCommon.BackStyle = PaletteBackStyle.GridBackgroundList;
            this.grd.TabIndex = 0;
            this.grd.CellContentClick += new DataGridViewCellEventHandler(grd_CellContentClick);
            // 
            // ccol
            // 
            this.ccol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.ccol.HeaderText = "Column1";
            this.ccol.Name = "ccol";
            this.ccol.ReadOnly = true;
            this.ccol.Width = 5;
            // 
            // ColorLegend
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(379, 413);
            this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.ControlBox = false;
            this.Controls.Add(this.btnAnalisOK);
            this.Controls.Add(this.btnAnalisCANSEL);
            this.Controls.Add(this.grd);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.Name = "ColorLegend";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new EventHandler(ColorLegend_Load);          
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);

            // 
            // chekAnalis
            // 
            this.chekAnalis.HeaderText = "chekAnalis";
            this.chekAnalis.MinimumWidth = 6;
            this.chekAnalis.Name = "chekAnalis";
            this.chekAnalis.ReadOnly = true;
            this.chekAnalis.Width = 6;
            // 
            // btnAnalisOK
            // 
            btnAnalisOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAnalisOK.BackColor = System.Drawing.Color.White;
            btnAnalisOK.BackgroundImageLayout = ImageLayout.Center;
            btnAnalisOK.FlatStyle = FlatStyle.Flat;
            btnAnalisOK.Location = new Point(12, 300);
            btnAnalisOK.Name = "btnAnalisOK";
            btnAnalisOK.Size = new Size(110, 30);
            btnAnalisOK.TabIndex = 1;
            btnAnalisOK.Text = "Применить";
            btnAnalisOK.UseVisualStyleBackColor = false;
            btnAnalisOK.Click += new EventHandler(btnAnalisOK_Click);
            // 
            // btnAnalisCANSEL
            // 
            btnAnalisCANSEL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAnalisCANSEL.BackColor = System.Drawing.Color.White;
            btnAnalisCANSEL.BackgroundImageLayout = ImageLayout.Center;
            btnAnalisCANSEL.FlatStyle = FlatStyle.Flat;
            btnAnalisCANSEL.Location = new Point(163, 300);
            btnAnalisCANSEL.Name = "btnAnalisCANSEL";
            btnAnalisCANSEL.Size = new Size(110, 30);
            btnAnalisCANSEL.TabIndex = 2;
            btnAnalisCANSEL.Text = "Отменить";
            btnAnalisCANSEL.UseVisualStyleBackColor = false;
            btnAnalisCANSEL.Click += new EventHandler(btnAnalisCANSEL_Click);
        }

        private void ColorLegend_Load(object sender, EventArgs e)
        {
            // Assumes every row is as tall as row 0: for example, 10 rows of 22 px plus 24 plus a
            // 30 px button gives 274.
            int height = (grd.Rows[0].Height) * grd.Rows.Count + 24 + btnAnalisOK.Height;
            int heigt = grd.Columns[0].Width + grd.Columns[1].Width + 6;
            this.Size = new Size(heigt, height);
            btnAnalisOK.Width = heigt / 3 + 20;
            btnAnalisCANSEL.Width = heigt / 3 + 10;
            btnAnalisCANSEL.Location = new Point(btnAnalisOK.Location.X + btnAnalisOK.Width + 10, btnAnalisOK.Location.Y);
            // Uses a fixed offset from the owner form, so the dialog must be shown with Owner set.
            Location = new Point(Owner.Location.X + 590, Owner.Location.Y + 80);
        }
        void grd_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // The grid is read-only, so the box is toggled here by hand and mirrored into
                // checkAnalis under the row's color.
                bool value = (bool)grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                Color colorAnalis = grd.Rows[e.RowIndex].Cells[1].Style.BackColor;
                grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !value;
                checkAnalis[colorAnalis] = !value;
                // Ticking the all row turns on rows 1 to 3 only and leaves rows 4 and 5 as they
                // were, while unticking it clears all five color rows.
                if (colorAnalis == Color.Empty && !value)
                {
                    for (int i = 1; i < 4; i++)
                    {
                        grd.Rows[i].Cells[0].Value = true;
                        checkAnalis[grd.Rows[i].Cells[1].Style.BackColor] = true;
                    }
                }
                else if (colorAnalis == Color.Empty & value)
                {
                    for (int i = 1; i < 6; i++)
                    {
                        grd.Rows[i].Cells[0].Value = false;
                        checkAnalis[grd.Rows[i].Cells[1].Style.BackColor] = false;
                    }
                }
            }
            // After a click on a color row, the all row is ticked only when all five are; with
            // four ticked it stays unticked. Clicks on row 0 skip this check, so row 0 can stay
            // ticked while row 4 or 5 is not.
            if (e.RowIndex >= 1 && e.RowIndex <= 5)
            {
                int count = 0;
                for (int i = 1; i < 6; i++)
                {
                    if ((bool)grd.Rows[i].Cells[0].Value) count++;
                }
                grd.Rows[0].Cells[0].Value = count == 5 ? true : false;
                checkAnalis[Color.Empty] = count == 5 ? true : false;

                count = grd.RowCount;
            }
        }

        private bool ResultDicToChek(Color color)
        {
            // A color missing from the dictionary yields the default pair, so its box starts
            // unticked.
            return checkAnalis.Where(x => x.Key == color).FirstOrDefault().Value;
        }

        void btnAnalisOK_Click(object sender, EventArgs e)
        {
            // The flags were already written into the shared dictionary during clicks, so Apply
            // only reports OK.
            DialogResult = DialogResult.OK;
        }
        void btnAnalisCANSEL_Click(object sender, EventArgs e)
        {
            // Восстанавливаем значения на последние состояния.
            dataAnalis.InitCheckAnalysisLocal(this.checkCopyAnalis);
            Close();
        }
    }
}

/*
 * Shows a borderless popup legend that explains the colours and the icon used by the data analysis
 * view. The constructor fills a one-column grid with localized labels. Some rows get a background
 * colour, and the last row gets the first image of the passed array. On load the form sizes itself
 * to fit the grid and centres over its owner. It closes as soon as it loses focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
    public partial class AnalysisColorLegend
    {
        public AnalysisColorLegend(Image[] imgs)
        {
            InitializeComponent();
            int rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.cDAfull });
            grd.Rows[rowIndex].Cells[0].Style.BackColor = Color.YellowGreen;
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.cDAnotFull });
            grd.Rows[rowIndex].Cells[0].Style.BackColor = Color.Gold;
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.cDAnoData });
            grd.Rows[rowIndex].Cells[0].Style.BackColor = Color.OrangeRed;
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.lbNoAsk });
            grd.Rows[rowIndex].Cells[0].Style.BackColor = Color.LightGray;
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.lbWithoutPort });
            grd.Rows[rowIndex].Cells[0].Style.BackColor = Color.Violet;
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.lbCalcD });
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.lbCalcC });
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.lbDifferent });
            // The column is a TextAndImageColumn, so this cast succeeds; imgs needs at least one
            // element.
            rowIndex = grd.Rows.Add(new object[] { ARM.Properties.CommonResource.lbAnalysisRcodesAttention + " " });
            (grd.Rows[rowIndex].Cells[0] as TextAndImageCell).Image = imgs[0];
            // Copying each back colour into the selection colour keeps a selected row looking the
            // same as when unselected.
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                grd.Rows[i].Cells[0].Style.SelectionBackColor = grd.Rows[i].Cells[0].Style.BackColor;
            }
        }

        private void ColorLegend_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        private void ColorLegend_Load(object sender, EventArgs e)
        {
            // The first row's height is multiplied by the row count: nine rows of 22 pixels give
            // 199.
            int height = grd.Rows[0].Height * grd.Rows.Count + 1;
            int width = grd.Columns[0].Width + 1;
            Size = new Size(width, height);
            // This needs a non-null Owner, so the form must be shown with an owner.
            Location = new Point(Owner.Location.X + (Owner.Size.Width - Width) / 2, Owner.Location.Y + (Owner.Size.Height - Height) / 2);
        }
    }
}

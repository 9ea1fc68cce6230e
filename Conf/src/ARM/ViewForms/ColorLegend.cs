/*
 * Shows a borderless popup legend. Each row holds a result-code caption from the resource strings,
 * with its cell painted in the colour MainVar.Rcode2Color gives for that code. On load the form
 * sizes itself to the rows and centres itself over its owner. It closes as soon as it loses focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM.ViewForms
{
    public partial class ColorLegend : KryptonForm
    {
        public ColorLegend()
        {
            InitializeComponent();
            int r;
            // Rows appear in the order of these Add calls. r receives the index of the row just
            // added.
            r = grd.Rows.Add(new object[] { CommonResource.RCodeAutoData });
            // If AutoData maps to Color.Empty, white is used instead. The other codes take
            // whatever colour Rcode2Color returns.
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.AutoData) == Color.Empty ? Color.White : MainVar.Rcode2Color(MainVar.Rcode.AutoData);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeBypassFiderData });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.BypassFiderData);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeFromMaketData });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FromMaketData);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeManual });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.Manual);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeManualFixed });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.ManualFixed);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeCalculatedData });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedData);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeCalculatedDataNotFull });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedDataNotFull);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeFillData });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FillData);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeСompensationData });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CompensationData);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeNotFull });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NotFull);
            r = grd.Rows.Add(new object[] { CommonResource.RCodeNoData });
            grd.Rows[r].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NoData);
            // The selection colour is copied from the back colour, so a selected row keeps its
            // legend colour instead of the highlight.
            for (int i = 0; i < grd.Rows.Count; i++)
            {
                grd.Rows[i].Cells[0].Style.SelectionBackColor = grd.Rows[i].Cells[0].Style.BackColor;
            }
        }

        private void ColorLegend_Deactivate(object sender, EventArgs e)
        {
            // Closing on Deactivate dismisses the legend when the user clicks anywhere else.
            Close();
        }

        private void ColorLegend_Load(object sender, EventArgs e)
        {
            // This assumes every row is as tall as row 0 and that at least one row exists. The
            // constructor adds 11, so at 22 px per row the height is 22*11+1 = 243.
            int wh = grd.Rows[0].Height * grd.Rows.Count + 1;
            int ww = grd.Columns[0].Width + 1;
            Size = new Size(ww, wh);
            // Owner must be set before the form is shown, or this line throws. Example: owner at
            // (100,100) sized 800x600 and form 200x243 gives X = 100+300 = 400 and Y = 100+357/2 =
            // 278.
            Location = new Point(Owner.Location.X + (Owner.Size.Width - Width) / 2, Owner.Location.Y + (Owner.Size.Height - Height) / 2);
        }
    }
}

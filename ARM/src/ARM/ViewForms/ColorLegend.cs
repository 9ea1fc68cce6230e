/*
 * Shows a borderless popup legend that pairs each Rcode category with its display color. The
 * constructor adds one grid row per category, with the label taken from CommonResource and the
 * back color from MainVar.Rcode2Color. When the form loads, it sizes itself to fit the rows and
 * centers itself over its Owner. When it loses activation it closes, so clicking anywhere else
 * dismisses it.
 */
using System;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM.ViewForms
{
    /// <summary>
    /// Цветовая легенда
    /// </summary>
    public partial class ColorLegend : KryptonForm
    {
        public ColorLegend()
        {
            InitializeComponent();

            // AutoData alone falls back to White when Rcode2Color returns Color.Empty, so its row
            // still shows a concrete fill.
            var i = grd.Rows.Add(CommonResource.RCodeAutoData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.AutoData)==System.Drawing.Color.Empty? System.Drawing.Color.White : MainVar.Rcode2Color(MainVar.Rcode.AutoData); 
            
            i = grd.Rows.Add(CommonResource.RCodeBypassFiderData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.BypassFiderData);
            
            i = grd.Rows.Add(CommonResource.RCodeFromMaketData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FromMaketData);
            
            i = grd.Rows.Add(CommonResource.RCodeManual);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.Manual);
            
            i = grd.Rows.Add(CommonResource.RCodeManualFixed);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.ManualFixed);
            
            i = grd.Rows.Add(CommonResource.RCodeCalculatedData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedData);
            
            i = grd.Rows.Add(CommonResource.RCodeCalculatedDataNotFull);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedDataNotFull);
            
            i = grd.Rows.Add(CommonResource.RCodeFillData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FillData);
            
            i = grd.Rows.Add(CommonResource.RCodeСompensationData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CompensationData);
            
            i = grd.Rows.Add(CommonResource.RCodeNotFull);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NotFull);
            
            i = grd.Rows.Add(CommonResource.RCodeNoData);
            grd.Rows[i].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NoData);
            
            // Selection color is set equal to back color, so a selected row keeps its legend color
            // instead of the grid highlight.
            for (int j = 0; j < grd.Rows.Count; j++)
            {
                grd.Rows[j].Cells[0].Style.SelectionBackColor = grd.Rows[j].Cells[0].Style.BackColor;
            }
        }

        private void ColorLegend_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        private void ColorLegend_Load(object sender, EventArgs e)
        {
            // Assumes every row has the first row's height, and needs at least one row, which the
            // constructor's 11 rows provide; with 22 px rows, h = 22*11+1 = 243.
            int h = grd.Rows[0].Height * grd.Rows.Count + 1;
            int w = grd.Columns[0].Width + 1;

            Size = new System.Drawing.Size(w, h);
            // Owner must be set before Load runs; for an owner at (100,50) sized 800x600 and a
            // 150x243 legend, Location = (425, 228), using integer division.
            Location = new System.Drawing.Point(Owner.Location.X + (Owner.Size.Width - Width) / 2, Owner.Location.Y + (Owner.Size.Height - Height) / 2);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Prints a DataGridView as a table: the title on the first page, the visible columns scaled
    /// to the page width, the column headers repeated on every page.
    /// </summary>
    public static class PrintDGV
    {
        public static void Print_DataGridView(DataGridView dgv, string title)
        {
            if (dgv == null || dgv.Columns.Count == 0)
                return;
            var doc = new PrintDocument { DocumentName = title ?? string.Empty };
            doc.DefaultPageSettings.Landscape = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) > 700; // Mono's GetColumnsWidth(Visible) finds no column
            using (var dlg = new PrintDialog { Document = doc, UseEXDialog = true })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
            }
            List<DataGridViewColumn> cols = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<DataGridViewRow> rows = dgv.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).ToList();
            int next = 0;
            bool first = true;
            doc.BeginPrint += (s, e) => { next = 0; first = true; };
            doc.PrintPage += (s, e) =>
            {
                // Drawn in points, the fonts sized in page units: Mono's printing draws lines in the page
                // unit, but places text, and sizes a font given in points, as if the page's 1/100 inch
                // were points. k turns the sizes below, in 1/100 inch as .NET printed them, into points.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                const float k = 0.72f;
                var m = new RectangleF(e.MarginBounds.X * k, e.MarginBounds.Y * k, e.MarginBounds.Width * k, e.MarginBounds.Height * k);
                Font font = dgv.Font;
                Font text = new Font(font.FontFamily, font.SizeInPoints, font.Style, GraphicsUnit.World);
                Font bold = new Font(text, FontStyle.Bold);
                var pen = new Pen(Color.Black, k);
                float y = m.Top;
                if (first && !string.IsNullOrEmpty(title))
                {
                    e.Graphics.DrawString(title, new Font(font.FontFamily, font.SizeInPoints + 4, FontStyle.Bold, GraphicsUnit.World), Brushes.Black, m.Left, y);
                    y += font.Height * 2.5f * k;
                }
                first = false;
                float total = cols.Sum(c => (float)c.Width);
                float scale = total * k > m.Width ? m.Width / total : k;
                float rowH = (font.Height + 6) * k;
                float x = m.Left;
                foreach (var c in cols)
                {
                    var r = new RectangleF(x, y, c.Width * scale, rowH * 2);
                    e.Graphics.FillRectangle(Brushes.LightGray, r);
                    e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    e.Graphics.DrawString(c.HeaderText, bold, Brushes.Black, r);
                    x += r.Width;
                }
                y += rowH * 2;
                while (next < rows.Count && y + rowH <= m.Bottom)
                {
                    x = m.Left;
                    foreach (var c in cols)
                    {
                        var r = new RectangleF(x, y, c.Width * scale, rowH);
                        e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        object v = rows[next].Cells[c.Index].FormattedValue;
                        e.Graphics.DrawString(v == null ? string.Empty : v.ToString(), text, Brushes.Black, r);
                        x += r.Width;
                    }
                    y += rowH;
                    next++;
                }
                e.HasMorePages = next < rows.Count;
            };
            doc.Print();
        }
    }
}

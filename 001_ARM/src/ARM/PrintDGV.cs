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
            doc.DefaultPageSettings.Landscape = dgv.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) > 700;
            using (var dlg = new PrintDialog { Document = doc, UseEXDialog = true })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
            }
            List<DataGridViewColumn> cols = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<DataGridViewRow> rows = dgv.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).ToList();
            int next = 0;
            bool first = true;
            // Whole lines inside the cell, not clipped to it: Mono's printing measures the cell in
            // device pixels and draws no text into a cell clipped that way.
            var cell = new StringFormat(StringFormatFlags.NoClip | StringFormatFlags.LineLimit);
            doc.BeginPrint += (s, e) => { next = 0; first = true; };
            doc.PrintPage += (s, e) =>
            {
                Rectangle m = e.MarginBounds;
                Font font = dgv.Font;
                Font bold = new Font(font, FontStyle.Bold);
                float y = m.Top;
                if (first && !string.IsNullOrEmpty(title))
                {
                    e.Graphics.DrawString(title, new Font(font.FontFamily, font.Size + 4, FontStyle.Bold), Brushes.Black, m.Left, y);
                    y += font.Height * 2.5f;
                }
                first = false;
                float total = cols.Sum(c => (float)c.Width);
                float scale = total > m.Width ? m.Width / total : 1f;
                float rowH = font.Height + 6;
                float x = m.Left;
                foreach (var c in cols)
                {
                    var r = new RectangleF(x, y, c.Width * scale, rowH * 2);
                    e.Graphics.FillRectangle(Brushes.LightGray, r);
                    e.Graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                    e.Graphics.DrawString(c.HeaderText, bold, Brushes.Black, r, cell);
                    x += r.Width;
                }
                y += rowH * 2;
                while (next < rows.Count && y + rowH <= m.Bottom)
                {
                    x = m.Left;
                    foreach (var c in cols)
                    {
                        var r = new RectangleF(x, y, c.Width * scale, rowH);
                        e.Graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                        object v = rows[next].Cells[c.Index].FormattedValue;
                        e.Graphics.DrawString(v == null ? string.Empty : v.ToString(), font, Brushes.Black, r, cell);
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

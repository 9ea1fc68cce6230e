/*
 * Prints a text string on as many pages as it needs. Each page draws the part of the text,
 * starting at offset, that fits inside the margins, and offset then moves past it until the text
 * is used up.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace ARM
{
    /// <summary>
    /// A print document for plain text: Text is printed in Font, page after page, wrapping long
    /// lines to the page width.
    /// </summary>
    public class MultipadPrintDocument : PrintDocument
    {
        private Font font = new Font("Courier New", 10);
        private string text = string.Empty;
        /// <summary>
        /// Index in text where the next page starts. It is reset at the start of each print job and
        /// after the last page, so a new job starts from the beginning.
        /// </summary>
        private int offset;

        public Font Font
        {
            get { return font; }
            set { if (value != null) font = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            offset = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            RectangleF area = e.MarginBounds;
            int chars, lines;
            using (var fmt = new StringFormat(StringFormatFlags.LineLimit))
            {
                string rest = text.Substring(offset);
                // LineLimit makes MeasureString count only the characters of lines that fit whole
                // in the area, so each page ends on a complete line.
                e.Graphics.MeasureString(rest, font, area.Size, fmt, out chars, out lines);
                e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, area, fmt);
            }
            offset += chars;
            // When nothing fits, chars is 0 and printing stops instead of adding empty pages
            // forever. For example, with 5000 characters of which 3200 fit on page one, page two
            // starts at 3200 and ends the job at 5000.
            e.HasMorePages = chars > 0 && offset < text.Length;
            if (!e.HasMorePages)
                offset = 0;
        }
    }
}

// Stands in for SelectPdf (the "Select.HtmlToPdf" HTML-to-PDF converter; commercial, with a Windows-only
// engine, not served by any registry). No converter exists here: ConvertHtmlString throws
// NotSupportedException, which the caller (Common.PdfConverter) turns into its error string.
using System;
using System.IO;

namespace SelectPdf
{
    public enum PdfPageSize { A0, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, B0, B1, B2, B3, B4, B5, Letter, Legal, Ledger, Custom }
    public enum HtmlToPdfPageFitMode { NoAdjustment, ShrinkOnly, AutoFit }

    public class HtmlToPdfOptions
    {
        public PdfPageSize PdfPageSize { get; set; } = PdfPageSize.A4;
        public int WebPageWidth { get; set; } = 1024;
        public float MarginLeft { get; set; }
        public HtmlToPdfPageFitMode AutoFitWidth { get; set; } = HtmlToPdfPageFitMode.ShrinkOnly;
    }

    public class PdfDocument
    {
        private PdfDocument() { }
        public void Save(Stream stream) { throw new NotSupportedException("HTML to PDF conversion is not available."); }
        public void Save(string filePath) { throw new NotSupportedException("HTML to PDF conversion is not available."); }
        public void Close() { }
    }

    public class HtmlToPdf
    {
        public HtmlToPdfOptions Options { get; } = new HtmlToPdfOptions();

        public PdfDocument ConvertHtmlString(string htmlString) { return ConvertHtmlString(htmlString, string.Empty); }

        /// <summary>No HTML-to-PDF engine is available here.</summary>
        public PdfDocument ConvertHtmlString(string htmlString, string baseUrl)
        {
            throw new NotSupportedException("HTML to PDF conversion is not available (no SelectPdf engine).");
        }
    }
}

namespace Select.HtmlToPdf
{
    /// <summary>Placeholder so that <c>using Select.HtmlToPdf;</c> resolves; the converter lives in SelectPdf.</summary>
    internal static class NamespacePlaceholder { }
}

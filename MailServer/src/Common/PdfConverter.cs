/*
 * Renders an HTML string to PDF with SelectPdf's HtmlToPdf converter and returns the result either
 * as a byte array or as a file on disk. Every public call ends in the full-parameter
 * GetPdfDocument, which applies page size, web page width, left margin and fit mode to a new
 * converter. The shorter overloads fill those options from the static defaults below. Conversion
 * failures do not throw: the exception message comes back through the error out parameter with a
 * null document, which callers turn into a null array or false.
 */
using System;
using System.Linq;


using System.IO;

namespace Common
{
    public static class PdfConverter
    {
        //Options
        static SelectPdf.PdfPageSize PageSize = SelectPdf.PdfPageSize.A4;
        static int WebPageWidth = 650;
        static int MarginLeft = 0;
        static SelectPdf.HtmlToPdfPageFitMode AutoFitWidth = SelectPdf.HtmlToPdfPageFitMode.AutoFit;
        static string ImagesPath = string.Empty;

        /// <summary>
        /// A new converter is built on every call, so the static defaults are never changed and
        /// calls with different options do not affect each other. imagesPath is passed to
        /// ConvertHtmlString as its base URL, which is used to resolve relative references in the
        /// HTML.
        /// </summary>
        private static SelectPdf.PdfDocument GetPdfDocument(string html, SelectPdf.PdfPageSize pageSize, int webPageWidth, int marginLeft, SelectPdf.HtmlToPdfPageFitMode autoFitWidth, string imagesPath, out string error)
        {
            try
            {
                error = string.Empty;
                var converter = new SelectPdf.HtmlToPdf();

                //options
                converter.Options.PdfPageSize = pageSize;
                converter.Options.WebPageWidth = webPageWidth;
                converter.Options.MarginLeft = marginLeft;
                converter.Options.AutoFitWidth = autoFitWidth;

                return converter.ConvertHtmlString(html, imagesPath);
            }
            catch (Exception e)
            {
                error = e.Message;
                return null;
            }
        }

        private static SelectPdf.PdfDocument GetPdfDocument(string html, out string error)
        {
            return GetPdfDocument(html, PageSize, WebPageWidth, MarginLeft, AutoFitWidth, ImagesPath, out error);
        }
        private static SelectPdf.PdfDocument GetPdfDocument(string html, string imagesPath, out string error)
        {
            return GetPdfDocument(html, PageSize, WebPageWidth, MarginLeft, AutoFitWidth, imagesPath, out error);
        }

        /// <summary>
        /// Returns null when conversion failed, with error already set. Otherwise the document is
        /// saved into memory and closed before its bytes are copied out. Exceptions thrown by Save
        /// are not caught here and reach the caller.
        /// </summary>
        public static byte[] GetPdfByteArr(string html, SelectPdf.PdfPageSize pageSize, int webPageWidth, int marginLeft, SelectPdf.HtmlToPdfPageFitMode autoFitWidth, string imagesPath, out string error)
        {
            var doc = GetPdfDocument(html, pageSize, webPageWidth, marginLeft, autoFitWidth, imagesPath, out error);
            if (doc == null)
                return null;
            using (var mem = new MemoryStream())
            {
                doc.Save(mem);
                doc.Close();

                return mem.ToArray();
            }
        }
        public static byte[] GetPdfByteArr(string html, out string error)
        {
            return GetPdfByteArr(html, PageSize, WebPageWidth, MarginLeft, AutoFitWidth, ImagesPath, out error);
        }
        public static byte[] GetPdfByteArr(string html, string imagesPath, out string error)
        {
            return GetPdfByteArr(html, PageSize, WebPageWidth, MarginLeft, AutoFitWidth, imagesPath, out error);
        }

        /// <summary>
        /// Returns false either when conversion failed, with error holding the converter's message,
        /// or when saving to filePath throws.
        /// </summary>
        public static bool SaveToFile(string html, string filePath, SelectPdf.PdfPageSize pageSize, int webPageWidth, int marginLeft, SelectPdf.HtmlToPdfPageFitMode autoFitWidth, string imagesPath, out string error)
        {
            var doc = GetPdfDocument(html, pageSize, webPageWidth, marginLeft, autoFitWidth, imagesPath, out error);
            if (doc == null)
                return false;
            try
            {
                error = string.Empty;
                doc.Save(filePath);
                doc.Close();
                return true;
            }
            catch
            { return false; }
        }
        public static bool SaveToFile(string html, string filePath, out string error)
        {
            return SaveToFile(html, filePath, PageSize, WebPageWidth, MarginLeft, AutoFitWidth, ImagesPath, out error);
        }

        /// <summary>
        /// Note the argument order: imagesPath comes before filePath here, the reverse of the full
        /// overload, so swapping the two strings still compiles.
        /// </summary>
        public static bool SaveToFile(string html, string imagesPath, string filePath, out string error)
        {
            return SaveToFile(html, filePath, PageSize, WebPageWidth, MarginLeft, AutoFitWidth, imagesPath, out error);
        }
    }
}

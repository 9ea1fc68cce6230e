/*
 * Drives Word through late-bound COM calls made with reflection. It keeps one application object,
 * its Documents collection and the current document in fields that all methods share. Create
 * starts Word on first use and adds a document from a template. Merge, Replace, Show and Save then
 * work on that document. Close or Quit end Word and call Release, which drops the COM references
 * and restores the thread culture that Create saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Runtime;
using System.Reflection;

namespace Office
{
    public class MsWord : ATextDocument
    {
        private const string AppId = "Word.Application";
        /// <summary>
        /// Culture saved by Create before switching to en-US; it is put back by Create itself, by
        /// Release and by the catch blocks of Close and Quit.
        /// </summary>
        private CultureInfo oldCI;
        private Type tWordObj;
        /// <summary>
        /// Kept across calls, so a second Create reuses the running Word and only adds another
        /// document, replacing oDocument.
        /// </summary>
        private Object oWord;
        private Object oDocuments;
        private Object oDocument;

        static public bool IsCorrectExt(string file)
        {
            if (string.IsNullOrEmpty(file)) return false;
            // The extension is lower-cased first, so "A.DOC" passes, while ".docx" or a name
            // without an extension returns false.
            if (System.IO.Path.GetExtension(file).ToLower() == ".doc" || System.IO.Path.GetExtension(file).ToLower() == ".dot")
            {
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return "Microsoft Office Word";
        }

        public override bool Create(string template, int page)
        {
            // Reset first so that a failure at any later step leaves Opened false and Create
            // returns false.
            Opened = false;
            try
            {
                if (!base.Create(template, page)) return false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                oldCI = Thread.CurrentThread.CurrentCulture;
                // The en-US culture is set only for the COM calls below and is restored on both
                // the success and the failure path.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // Release sets oWord to null, so a Create after Close or Quit starts a new Word
                // process.
                if (oWord == null)
                {
                    tWordObj = Type.GetTypeFromProgID(GetAppId());
                    oWord = Activator.CreateInstance(tWordObj);
                    oDocuments = oWord.GetType().InvokeMember("Documents", BindingFlags.GetProperty, null, oWord, null);
                }
                oDocument = oDocuments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oDocuments, new object[] { template });
                // Clears AttachedTemplate, replacing the template that Add attached to the new
                // document.
                oDocument.GetType().InvokeMember("AttachedTemplate", BindingFlags.SetProperty, null, oDocument, new object[] { string.Empty });

                Opened = true;
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
            catch
            {
                // The exception is swallowed, so the caller learns of the failure only from the
                // false return.
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return Opened;
        }

        public override void Release()
        {
            Opened = false;
            try
            {
                // If any release throws, the remaining releases and the nulling are skipped, and
                // the catch only restores the culture.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oWord);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oDocuments);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oDocument);
                oWord = null; oDocuments = null; oDocument = null;
                // GetTotalMemory(true) forces a collection and Collect runs another, so the
                // released COM wrappers can be reclaimed now.
                GC.GetTotalMemory(true);
                GC.Collect();
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
            catch
            {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }

        public override void Show()
        {
            if (Opened) oWord.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, oWord, new object[] { true });
        }

        public override void Merge()
        {
            try
            {
                LastException = null;
                // Counted before the merged document is added, so count is the number of documents
                // that were already open.
                long count = (int)oDocuments.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, oDocuments, null);
                oDocument = oDocuments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oDocuments, null);
                Object range1 = oDocument.GetType().InvokeMember("Content", BindingFlags.GetProperty, null, oDocument, null);
                // Runs count times; for example, with three open documents i takes 2, 3 and 4.
                for (long i = 2; i < (count + 2); i++)
                {
                    // Always takes index 2; because each pass closes that document, the next one
                    // moves into index 2.
                    Object docItem = oDocuments.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, oDocuments, new object[] { 2 });
                    Object range2 = docItem.GetType().InvokeMember("Content", BindingFlags.GetProperty, null, docItem, null);
                    int n1 = (int)range1.GetType().InvokeMember("End", BindingFlags.GetProperty, null, range1, null);
                    // The paste targets the last position of the merged content, so each source is
                    // placed after the text pasted before it.
                    int n2 = n1 - 1;
                    int a2 = (int)range2.GetType().InvokeMember("End", BindingFlags.GetProperty, null, range2, null);
                    int a1 = (int)range2.GetType().InvokeMember("Start", BindingFlags.GetProperty, null, range2, null);
                    Object rangeCopyFrom = docItem.GetType().InvokeMember("Range", BindingFlags.InvokeMethod, null, docItem, new object[] { a1, a2 });
                    // Copy and Paste go through the system clipboard, whose previous content is
                    // overwritten.
                    rangeCopyFrom.GetType().InvokeMember("Copy", BindingFlags.InvokeMethod, null, rangeCopyFrom, null);
                    Object rangePasteTo = oDocument.GetType().InvokeMember("Range", BindingFlags.InvokeMethod, null, oDocument, new object[] { n2, n1 });
                    rangePasteTo.GetType().InvokeMember("Paste", BindingFlags.InvokeMethod, null, rangePasteTo, null);
                    // Closed with false so the source is discarded without saving.
                    docItem.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, docItem, new object[] { false });
                }
            }
            catch (Exception e)
            {
                // Errors are stored rather than thrown; documents merged and closed before the
                // failure stay that way.
                LastException = e;
            }
        }

        /// <summary>
        /// Has no effect for Word documents.
        /// </summary>
        public override void MergeCells(int topLeftRow, int topLeftCol, int bottomRightRow, int bottomRightCol)
        {
        }

        public override bool Save(string outFile)
        {
            try
            {
                if (!base.Save(outFile)) return false;
                // Type.Missing leaves the file format to Word; when no document is open nothing is
                // written, yet true is returned after the base check.
                if (Opened) oDocument.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, oDocument, new object[] { outFile, Type.Missing });
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override void Close()
        {
            try
            {
                if (Opened)
                {
                    // The document is closed without saving before Word quits; Release runs
                    // whether or not a document was open.
                    oDocument.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, oDocument, new object[] { false });
                    oWord.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oWord, null);
                }
                Release();
            }
            catch
            {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }

        public override void Quit()
        {
            try
            {
                if (Opened) oWord.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oWord, null);
                Release();
            }
            catch
            {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }

        protected override string GetAppId()
        {
            return AppId;
        }

        public override string GetDefaultTemplateExtX()
        {
            return "dot";
        }

        public override string GetDefaultTemplateExt()
        {
            return "dot";
        }

        public override string GetDefaultDocumentExt()
        {
            return "doc";
        }

        public override void Replace(string findStr, object[,] replaceValues, InsertMode mode)
        {
            const int wdReplaceAll = 2;
            try
            {
                StringBuilder sbReplace = new StringBuilder();
                // Joins every cell row by row, each followed by a vertical-tab character.
                for (int i = 0; i < replaceValues.GetLength(0); i++)
                    for (int j = 0; j < replaceValues.GetLength(1); j++)
                        sbReplace.Append(Convert.ToString(replaceValues[i, j]) + (char)0xB);

                Object oSelection = oWord.GetType().InvokeMember("Selection", BindingFlags.GetProperty, null, oWord, null);
                Object oSelFind = oSelection.GetType().InvokeMember("Find", BindingFlags.GetProperty, null, oSelection, null);
                var findFlag = false;

                do
                {
                    string replaceStr;
                    // Word's Find limits replacement text to 255 characters, so the text goes in
                    // chunks; each chunk ends with findStr so the next pass finds the marker again
                    // right after the inserted text. With a 3-character marker and 600 characters,
                    // passes insert 252, then 252, then the last 96.
                    if (sbReplace.Length >= 255)
                    {
                        replaceStr = sbReplace.ToString().Substring(0, 255 - findStr.Length) + findStr;
                        sbReplace.Remove(0, 255 - findStr.Length);
                    }
                    else
                    {
                        // The final chunk is trimmed of the separator at both ends, and the flag
                        // ends the loop after this replace.
                        replaceStr = sbReplace.ToString().Trim((char)0xB);
                        findFlag = true;
                    }
                    // The arguments are the search text, match case on, whole word, wildcards,
                    // sounds-like and all word forms off, forward on, wrap and format off, the
                    // replacement text, and replace all, so every match of findStr receives the
                    // same chunk.
                    oSelFind.GetType().InvokeMember("Execute", BindingFlags.InvokeMethod, null, oSelFind, new object[] {
		                                                                                                       findStr,
		                                                                                                       true,
		                                                                                                       false,
		                                                                                                       false,
		                                                                                                       false,
		                                                                                                       false,
		                                                                                                       true,
		                                                                                                       false,
		                                                                                                       false,
		                                                                                                       replaceStr, wdReplaceAll
		                                                                                                       });
                } while (!findFlag);
            }
            catch
            { }
        }
    }
}

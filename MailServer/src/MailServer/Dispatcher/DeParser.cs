using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Common;
using MailServer.Parser;

namespace MailServer.Dispatcher
{
    /// <summary>
    /// Builds the maket file of a sending task with the parser of its maket type.
    /// </summary>
    public class DeParser
    {
        private readonly MaketTypes maketType;
        private readonly MailTaskRecord task;
        private readonly DateTime date;
        public string FileName;
        public int SessionId;
        public List<string> AddFiles;
        public string SpecialEmailSubject;

        public DeParser(string fileName, MaketTypes maketType, MailTaskRecord task, DateTime date)
        {
            FileName = fileName;
            this.maketType = maketType;
            this.task = task;
            this.date = date;
        }

        /// <summary>
        /// Writes the file; a parser that writes another file (SpecialFileName) replaces FileName by it.
        /// </summary>
        public SMaketProcessingResult Start()
        {
            string maketTypeName = string.Empty;
            string specialFileName = string.Empty;
            IPMaket maket = CMaketTypes.MaketTypesAnalyze(maketType, task, ref maketTypeName);
            if (maket == null)
                return new SMaketProcessingResult(0);
            SMaketProcessingResult result;
            using (var writer = new StreamWriter(new FileStream(FileName, FileMode.Create), Encoding.GetEncoding(1251)))
            {
                result = maket.DoDeParsing(task, date, writer, ref specialFileName, ref SpecialEmailSubject);
            }
            if (!string.IsNullOrEmpty(specialFileName) && specialFileName != FileName)
            {
                // A template maket with an Excel mask is written as an HTML table; its .xlsx is
                // made from that table.
                if (!File.Exists(specialFileName) && ARM.MaskEditF.IsExcel(task.FileMask))
                {
                    var excel = new HtmlTableToExcel();
                    if (excel.Load(File.ReadAllText(FileName, Encoding.GetEncoding(1251))))
                        excel.Save(specialFileName);
                }
                File.Delete(FileName);
                FileName = specialFileName;
            }
            return result;
        }
    }
}

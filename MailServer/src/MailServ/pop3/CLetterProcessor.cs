/*
 * Takes a parsed mail message, pulls out a text block delimited by "((//" and "))" from its
 * plain-text body plus its non-image attachments, and writes each one as a file into the
 * transport's inbox directory. ProcessMail is the entry point: FindInbodyMaket finds the in-body
 * block, and LookupAttachment collects the attachments, decoding each through GetAttachmentBody.
 * Both paths end in SaveAttachmentToFile, which adds a timestamp prefix to each file name and
 * avoids overwriting existing files. The constructor captures the inbox path and the task
 * settings; the other methods read them and never change them.
 */
using MimeKit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ARM;
using Common;

namespace MailServ.pop3
{
    public class CLetterProcessor
    {
        /// <summary>
        /// Prefix put in front of every saved file name: two-digit year, month, day, hour, minute
        /// and second, then an underscore.
        /// </summary>
        private const string DatePrefixFormat = "yyMMddHHmmss_";

        /// <summary>
        /// Absolute inbox directory; the constructor resolves a relative configured path against
        /// the application base directory.
        /// </summary>
        private string InDir;
        private bool MaketInbody;
        /// <summary>
        /// Mask, report time and object id are copied from the task record; GenerateMaketFilename
        /// uses them to build a file name.
        /// </summary>
        private string lcFileMask;
        private DateTime lcReportTime;
        private string lcObjectID;
        private int TransportID;
        private MaketTypes MaketType;


       	/// <summary>
       	/// Copies the transport and task settings into fields so the processing methods need no
       	/// further access to the task objects.
       	/// </summary>
       	public CLetterProcessor(STransportInfo inTaskDescr, MailTaskRecord inTaskDescription)
        {
            InDir = Path.IsPathRooted(inTaskDescr.InboxPath) ? inTaskDescr.InboxPath : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, inTaskDescr.InboxPath);
            MaketInbody = inTaskDescr.EmailInBody;
            lcFileMask = inTaskDescription.FileMask;
            lcReportTime = inTaskDescription.ReportTime;
            lcObjectID = inTaskDescription.ObjectId;
            TransportID = inTaskDescr.TransportId;
            try
            {
                // Converts the numeric id from the task record to the enum; the catch assigns
                // Maket_30817 as the fallback value.
                MaketType = (MaketTypes)(inTaskDescription.MaketId);
            }
            catch
            {
                MaketType = MaketTypes.Maket_30817;
            }
        }

        /// <summary>
        /// Value type holding one file to save. Equality is field by field, so List.Contains in
        /// LookupAttachment treats two entries with the same name and body as duplicates.
        /// </summary>
        public struct SAttachment
        {
            public string Name;
            public string Body;

            /// <summary>
            /// A struct created with new SAttachment() has null fields; Init sets them to empty
            /// strings instead.
            /// </summary>
            public void Init()
            {
                Name = "";
                Body = "";
            }

            public SAttachment(string inName, string inBody)
            {
                this.Name = inName;
                this.Body = inBody;
            }
        }

        /// <summary>
        /// Writes source to filename and returns true on success. In base64 mode the text is
        /// decoded to bytes first; otherwise it is written as text. Every failure is logged and
        /// returns false rather than throwing.
        /// </summary>
        private bool CrFile(string filename, string source, bool needBase64Convert)
        {
            try
            {
                if (needBase64Convert)
                {
                    byte[] body = new byte[source.Length];
                    try
                    {
                        // Everything from the first "-------" onward is cut off before decoding,
                        // but only when that marker is not at position 0.
                        int pos = source.IndexOf("-------");
                        if (pos > 0)
                        {
                             source = source.Substring(0, pos);
                        }
                        body = Convert.FromBase64String(source);
                    }
                    catch (Exception e)
                    {
                        WWErrors.ToConsole(1, TransportID, source);
                        WWErrors.ToConsole(1, TransportID, e.Message);
                        // If the text is not valid base64, the raw characters are saved as ASCII
                        // bytes instead, so a file is still produced.
                        body = Encoding.ASCII.GetBytes(source);
                    }
                    FileStream Target;
                    try
                    {
                        Target = new FileStream(filename, FileMode.Create);
                    }
                    catch (IOException exc)
                    {
                        WWErrors.ToConsole(1, TransportID, String.Format(ARM.Properties.CommonResource.logErrCreateSaveFile, filename), exc);
                        return false;
                    }
                    Target.Write(body, 0, body.Length);
                    Target.Close();
                }
                else
                {
                    // Text mode: File.CreateText writes UTF-8 and replaces any existing file.
                    var tmp = File.CreateText(filename);
                    tmp.Write(source);
                    tmp.Close();
                }
            }
            catch (Exception exc)
            {
                WWErrors.ToConsole(1, TransportID, String.Format(ARM.Properties.CommonResource.logErrWriteSaveFile, filename), exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the date prefix from the "Date:" header in raw message text. It returns "" when
        /// neither parse attempt succeeds, and rethrows any other failure as a plain Exception
        /// after logging it.
        /// </summary>
        private static String NameDateProcessing(String inStr, int inTransport)
        {
            string sourceMessage = inStr;
            var NameDate = "";
            try
            {
                // The +6 skips "Date:" and the space after it.
                int pos = sourceMessage.IndexOf("Date:") + 6;
                sourceMessage = sourceMessage.Substring(pos);
                pos = -1;
                if (sourceMessage.IndexOf("+") != -1)
                {
                    pos = sourceMessage.IndexOf("+");
                }
                else if (sourceMessage.IndexOf("-") != -1)
                {
                    pos = sourceMessage.IndexOf("-");
                }

                if (pos > -1)
                {
                    // Keeps the time-zone sign plus the four characters after it and drops the
                    // rest of the header. If there is no '+', the first '-' is used instead.
                    sourceMessage = sourceMessage.Substring(0, pos + 5);
                }

                DateTime mailDateTime;
                var formats = new[] { "dd MMM yyyy HH':'mm':'ss", "d MMM yyyy HH':'mm':'ss", "dd MMM yyyy HH':'mm':'ss zzzz", "d MMM yyyy HH':'mm':'ss zzzz", };
                var tmp = "";
                // Collapses runs of spaces into one, so single-digit days padded with an extra
                // space still match the formats.
                foreach (var p in sourceMessage.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    tmp = tmp + ' ' + p;
                }
                sourceMessage = tmp.Trim();

                if (!DateTime.TryParseExact(sourceMessage, formats, new CultureInfo("en-US", false).DateTimeFormat, DateTimeStyles.None, out mailDateTime))
                {
                    // The first attempt fails on a leading weekday such as "Mon, ". Dropping five
                    // characters removes it, and the parse is tried again.
                    sourceMessage = sourceMessage.Substring(5).Trim();

                    if (!DateTime.TryParseExact(sourceMessage, formats, new CultureInfo("en-US", false).DateTimeFormat, DateTimeStyles.None, out mailDateTime))
                    {
                        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logDateLetter);
                        return NameDate;
                    }
                }

                // Uses the same pattern as DatePrefixFormat, so files named from this date sort
                // the same way.
                NameDate = mailDateTime.ToString("yyMMddHHmmss") + "_";
            }
            catch (Exception exc)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logErrDateLetter, exc);
                throw new Exception();
            }

            return NameDate;
        }

        /// <summary>
        /// Saves each attachment as InDir plus date prefix plus the bare file name.
        /// Path.GetFileName strips any directories from the attachment name, so files are only
        /// created inside InDir.
        /// </summary>
        private void CheckAndCreate(List<SAttachment> inArray, String inNameDate, bool needBase64Convert)
        {
            var countAtt = inArray.Count;
            for (int i = 0; i < countAtt; i++)
            {
                var filename = Path.GetFileName(inArray[i].Name);
                var FileBody = inArray[i].Body;

                // CreateDirectory does nothing if the directory already exists, so calling it for
                // every attachment is harmless.
                Directory.CreateDirectory(InDir);
                var FullPath = Path.Combine(InDir, inNameDate + filename);
                if (CrFile(FullPath, FileBody, needBase64Convert))
                {
                    WWErrors.ToConsole(1, TransportID, String.Format(ARM.Properties.CommonResource.logSaveDataMaket, FullPath));
                }
            }
        }

        /// <summary>
        /// Saves the whole message text under a Spam subfolder of InDir as
        /// "&lt;prefix&gt;UnknownMail.eml", written as plain text rather than base64.
        /// </summary>
        private void SaveUnknownMail(String inSr, String inNameDate)
        {
            var spamPath = String.Format(InDir + @"{0}Spam{0}", Path.DirectorySeparatorChar);
            var FullPath = spamPath + inNameDate + "UnknownMail.eml";
            if (!Directory.Exists(spamPath))
            {
                Directory.CreateDirectory(spamPath);
            }

            if (CrFile(FullPath, inSr, false))
            {
                WWErrors.ToConsole(1, TransportID, String.Format(ARM.Properties.CommonResource.logSaveLetter, FullPath));
            }
        }

        /// <summary>
        /// Returns a one-element list holding the name MaskEditF builds from the task's file mask,
        /// report time and object id.
        /// </summary>
        private ArrayList GenerateMaketFilename()
        {
            var result = new ArrayList();
            result.Add(MaskEditF.GetFileNameByMask(lcFileMask, lcReportTime, lcObjectID, false));
            return result;
        }

        /// <summary>
        /// Returns at most one attachment: the first "((//" … "))" block in the text, with the
        /// delimiters included in Body. An empty list means no complete block was found, or no
        /// usable name could be built. Any exception is logged and rethrown as a plain Exception,
        /// which makes ProcessMail return -1.
        /// </summary>
        private static List<CLetterProcessor.SAttachment> FindInbodyMaket(String inSr, int inTransport, MaketTypes maketType)
        {
            // Undoes the quoted-printable escapes for CR, LF and '=' only, so delimiters and
            // colons can be found in text that is still encoded.
            var sr = inSr.Replace("=0D=0A", "\n").Replace("=0D", "\r").Replace("=0A", "\n").Replace("=3D", "=");
            List<CLetterProcessor.SAttachment> array = new List<CLetterProcessor.SAttachment>();

            CLetterProcessor.SAttachment attach;
            attach = new CLetterProcessor.SAttachment();

            try
            {
                // FINDING NAME PROCEDURE
                //     (//Alias_Name:KEY
                int sPosition = sr.IndexOf("((//");
                if (sPosition > -1 )
                {
                    // Searches for the closing "))" starting from the opening marker, so an
                    // earlier "))" does not end the block.
                    int ePosition = sr.IndexOf("))", sPosition);
                    if (ePosition > -1)
                    {
                        attach.Body = sr.Substring(sPosition, ePosition - sPosition + 2);

                        // FINDING ALIAS_NAME PROCEDURE
                        int NStart = attach.Body.IndexOf("((//");
                        if (NStart > -1)
                        {
                            NStart = NStart + 4;
                            int NEnd = attach.Body.IndexOf(":", NStart);
                            if (NEnd > -1)
                            {
                                // Only the first line of the block is split on ':'. With fewer than
                                // two colons the last field is used in place of the third.
                                String[] mail_parts = attach.Body.Split(new char[] { '\n' })[0].Split(new char[] { '\r' })[0].Split(new char[] { ':' });
                                // Example: a first line "((//ABC:x:KEY1" splits into "((//ABC",
                                // "x" and "KEY1". That gives "KEY1" as the key and "ABC_KEY1" as
                                // the name.
                                string keyPart = mail_parts[Math.Min(2, mail_parts.Length - 1)];
                                // A key of 30 or more characters leaves Name null; the block is
                                // then logged and skipped instead of saved.
                                if(keyPart.Length < 30)
                                {                           
                                    var filename = attach.Body.Substring(NStart, NEnd - NStart) + "_" + keyPart;
                                    attach.Name = filename;
                                }
                            }
                        }

                        if (string.IsNullOrEmpty(attach.Name))
                        {
                            WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logErrSaveAlias);
                        }
                        else
                        {
                            array.Add(attach);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logErrFindLetter + e);
                throw new Exception();
            }
            return array;
        }

        /// <summary>
        /// Removes the first boundary whose closing form "boundary--" appears in inStr. The break
        /// is required because removing an item from a List while a foreach is still walking it
        /// throws InvalidOperationException.
        /// </summary>
        public void UpdateBoundList(ref List<String> inBoundList, String inStr)
        {
            foreach (string boundItem in inBoundList)
            {
                if (inStr.IndexOf(boundItem + "--") != -1)
                {
                    // Item which actually is the end of sequence
                    inBoundList.Remove(boundItem);
                    break;
                }
            }
            
        }

        /// <summary>
        /// Check is one of boundaries items is in the string
        /// </summary>
        /// <param name="inBoundList">List of boundaries</param>
        /// <param name="inStr">String to check</param>
        /// <returns>True if a boundary is found in the string</returns>
        public bool IsEndInBoundList(List<String> inBoundList, String inStr)
        {
            // Returns true if either the closing "boundary--" form or the plain boundary appears
            // in inStr, and false for an empty list.
            foreach (string boundItem in inBoundList)
            {
                if (inStr.Contains(boundItem + "--"))
                {
                    // Item which actually is the end of sequence
                    return true;
                }
                else if (inStr.Contains(boundItem))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decodes quoted-printable text in three regex passes; their order matters because each
        /// pass prepares the input for the next.
        /// </summary>
        private string ParseQuotedPrintable(string source)
        {
            // While Python libraries can return _ as space Net Libraries can't
            // so we just convert to space before running the REGEX match
            source = source.Replace("_", " ");

            // match all groups like "=\r\n.."
            // and convert to "=\r\n."
            source = Regex.Replace(
              source, @"(\=\r\n\.\.)", "=\r\n.");

            // now handle cases like "=\r\n"
            // for quoted printable strings
            source = Regex.Replace(
              source, @"(\=)([^\dABCDEFabcdef]{2})", @"");

            // decodes any quoted printable text in the buffer

            return Regex.Replace(source, @"\=(?<char>[\d\w]{2})", QuotedPrintableEncode);

        }

        /// <summary>
        /// Turns two hex digits into one char with that code. A multi-byte character therefore
        /// becomes one char per byte rather than a single combined char.
        /// </summary>
        private string QuotedPrintableEncode(Match m)
        {
            // Callback function to handle each quoted printable character
            return ((char)int.Parse(m.Groups["char"].Value, NumberStyles.AllowHexSpecifier)).ToString();
        }

        /// <summary>
        /// Процедура обработки почты
        /// </summary>
        /// <param name="message">Полученная почта</param>
        /// <param name="transportId">ID почтового транспорта</param>
        /// <returns>Сlear for delete mail (позже)</returns>
        public int ProcessMail(MimeMessage message, int transportId)
        {
            // Process Mail file Procedure
            // 1. Parse Mail File and find Maket
            // 2. create files in EU inbox
          
            try
            {
                // A null plain-text body is treated as empty, so only attachments are then looked
                // for.
                var array = FindInbodyMaket(message.TextBody??"", TransportID, MaketType);
                WWErrors.ToConsole(2, transportId, ARM.Properties.CommonResource.logFindMaketOk + " " + array.Count);

                // The in-body block and the attachments are saved separately, and both use the
                // message's Date header as the timestamp for file names.
                if (array.Count > 0)
                {
                    SaveAttachmentToFile(array, message.Date.DateTime);            
                }

                LookupAttachment(message, transportId, message.Date.DateTime);
            }

            catch (System.Exception)
            {
                // Any exception from either step ends up here, is logged with the sender and
                // subject, and gives -1. A return of 1 means both steps finished.
                WWErrors.ToConsole(1, TransportID, String.Format( ARM.Properties.CommonResource.logErrProcMaket, String.Format("From:{0} \nSubject:{1}", message.From, message.Subject)));
                return -1;
            }

            return 1; // True - Delete
        }

        /// <summary>
        /// Collects attachments in two passes, first over BodyParts and then over Attachments, and
        /// saves them all at once. MimeKit often lists the same part in both collections; the
        /// Contains checks stop it from being saved twice.
        /// </summary>
        private void LookupAttachment(MimeMessage inMessage, int inTransport, DateTime messDate)
        {
            // Any image MIME type is logged and skipped in both passes.
            string ctypesPattern = "^(image/.*)$";
            List<SAttachment> array = new List<SAttachment>();
            WWErrors.ToConsole(4, inTransport, "Content: " + inMessage.TextBody);

            foreach (var part in inMessage.BodyParts)
            {
                if (part is MimePart)
                {
                    // only process actual attachments and exclude the message text and the alternative Html body content
                    if ((part as MimePart)?.FileName != null)
                    {
                        //catching no need types
                        if (Regex.IsMatch(part.ContentType.MimeType, ctypesPattern, RegexOptions.IgnoreCase))
                        {
                            WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.mMimeBadContentType + part.ContentType.MimeType);
                            continue;
                        }

                        string FileBody = this.GetAttachmentBody(part);
                        var attach = new SAttachment((part as MimePart).FileName, FileBody);
                        
                        if(!array.Contains(attach))
                            array.Add(attach);
                    }
                }
            }

            foreach (MimeEntity attachment in inMessage.Attachments)
            {
                // An entity is accepted if it is marked as an attachment or if its disposition
                // carries a file name longer than one character.
                if (attachment.ContentDisposition.IsAttachment || attachment.ContentDisposition.FileName.Length > 1)
                {
                    if (Regex.IsMatch(attachment.ContentType.MimeType, ctypesPattern, RegexOptions.IgnoreCase))
                    {
                        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.mMimeBadContentType + attachment.ContentType.MimeType);
                        continue;
                    }

                    // If the disposition has no file name, the name from the Content-Type header
                    // is used instead.
                    var fileName = (attachment.ContentDisposition?.FileName) ?? (attachment.ContentType.Name);

                    // Only an empty string is caught here; such an entity is logged and not saved.
                    if (String.Empty == fileName)
                    {
                        WWErrors.ToConsole(2, inTransport, "No file name was found in the detected attachment.");
                        WWErrors.ToConsole(3, inTransport, "Mail body: ");
                    }
                    else
                    {
                        string FileBody = this.GetAttachmentBody(attachment);
                        var attach = new SAttachment(fileName, FileBody);

                        if(!array.Contains(attach))
                            array.Add(attach);
                    }
                }
            }
            SaveAttachmentToFile(array, messDate);
        }

        /// <summary>
        /// Get body for non image attachment
        /// </summary>
        /// <param name="inEntity">Attachment entity</param>
        /// <returns>Attachment body as text</returns>
        private string GetAttachmentBody(MimeEntity inEntity)
        {
            string FileBody = "";
            // Decoded bytes are read as Windows-1251 (Cyrillic) text, and SaveAttachmentToFile
            // writes them back with the same code page.
            Encoding encod = Encoding.GetEncoding(1251);
            using (var memory = new MemoryStream())
            {
                //WriteTo method automatically decoding from base 64;
                if (inEntity as MessagePart != null)
                {
                    (inEntity as MessagePart).Message.WriteTo(memory);
                }
                else
                {
                    (inEntity as MimePart).Content.DecodeTo(memory);
                }
                // The decoded bytes are converted to base64 and back before the text is produced.
                // The fallback in the catch saves the base64 characters themselves as the body.
                var base64 = Convert.ToBase64String(memory.ToArray());
                try
                {
                    int pos = base64.IndexOf("-------");
                    if (pos > 0)
                    {
                        base64 = base64.Substring(0, pos);
                    }
                    FileBody = encod.GetString(Convert.FromBase64String(base64));
                }
                catch (System.Exception e)
                {
                    WWErrors.ToConsole(1, TransportID, base64);
                    WWErrors.ToConsole(1, TransportID, e.Message);
                    FileBody = encod.GetString(Encoding.ASCII.GetBytes(base64));
                }
            }

            return FileBody;
        }


        /// <summary>
        /// Сохранение вложения в файл
        /// </summary>
        /// <param name="inArray">Вложения</param>
        /// <param name="messDate">Дата письма</param>
        private void SaveAttachmentToFile(List<SAttachment> inArray, DateTime messDate)
        {
            // messDate is shared by every pass of the loop, so each seconds bump carries over to
            // the attachments that follow.
            var countAtt = inArray.Count;
            for (int i = 0; i < countAtt; i++)
            {
                Directory.CreateDirectory(InDir);
                string FileName;
                string name = Path.GetFileName(inArray[i].Name);
                // Moves the timestamp forward one second at a time until the prefixed name is
                // free, so an existing file is never overwritten. For example, if the name for
                // second 00 is taken, the name for second 01 is tried next.
                do
                {
                    FileName = Path.Combine(InDir, messDate.ToString(DatePrefixFormat) + name);
                    messDate = messDate.AddSeconds(1); // Увеличиваем дату для того чтобы сохранить письмо в исходном виде
                }
                while (File.Exists(FileName));

                Encoding encod = Encoding.GetEncoding(1251);
                try
                {
                    // If the write fails, the error is logged and the loop moves on, so one bad
                    // attachment does not stop the rest from being saved.
                    File.WriteAllText(FileName, inArray[i].Body, encod ?? Encoding.Default);
                }
                catch (Exception)
                {
                    WWErrors.ToConsole(1, TransportID, String.Format(ARM.Properties.CommonResource.logErrSaveFile, FileName));
                    continue;
                }
                WWErrors.ToConsole(1, TransportID, String.Format(ARM.Properties.CommonResource.logSaveDataMaket, FileName));
            }
        }
    }
}

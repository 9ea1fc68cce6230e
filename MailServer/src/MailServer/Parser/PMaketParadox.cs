/*
 * Reads and writes Paradox tables of half-hourly meter data through OLE DB. DoParsing takes an
 * incoming .db file, or a zip holding one, and makes a working copy beside the input under a new
 * name. It reads every row into ParamList as a MaketData with 52 values, then deletes the working
 * copy. DoDeParsing writes one row per feeder into a temporary TmpBase table in the output
 * directory and renames it to a name carrying the row count. It optionally zips the result and
 * sets the file path and email subject for the caller. Import into the database goes through the
 * shared base routine.
 */
using ARM;
using ARM.Properties;
using Common;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MailServer.Parser
{
    class PMaketParadox : IPMaket
    {
        /*------------------------------------------------------------------*/
        public PMaketParadox()
            : base()
        {

        }

        /*------------------------------------------------------------------*/
        public PMaketParadox(MailTaskRecord inTaskRecord)
            : base()
        {
            // All formatting masks, the encoding and the company code come from the task record;
            // textEncoding can only be set here because the field is readonly.
            this.HeaderDateMask = inTaskRecord.DateMask;
            this.NumberMask = inTaskRecord.NumberMask;
            this.DecSeparator = inTaskRecord.DecimalSeparator;
            this.ZeroMask = inTaskRecord.ZeroValue;
            this.NullMask = inTaskRecord.NullValue;
            this.NeedCRAfterData = inTaskRecord.FinalCR;
            this.NeedLastDot = inTaskRecord.FinalColon;
            this.mCodeCompany = inTaskRecord.ObjectId;
            this.DrMask = inTaskRecord.DrMask;
            this.textEncoding = inTaskRecord.TextEncoding;
        }

        /*------------------------------------------------------------------*/
        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            string longPath = Path.GetDirectoryName(fin.Name);
            string fname = "";
            string currfile = String.Empty;
            // Only a lower-case .zip extension counts as an archive; any other file is read
            // directly as a Paradox table.
            bool isZip = Path.GetExtension(fin.Name) == ".zip";
            if (isZip)
            {
                // ExtractZipFile writes the archive's first file next to the input and closes fin
                // together with the archive. The extracted file is then renamed with a
                // yyyyMMddHHmmss suffix and .db extension, e.g. meter.db becomes
                // meter_<timestamp>.db.
                this.ExtractZipFile(fin, String.Empty, longPath, ref fname, inTransport);
                string savefile = Path.GetFileNameWithoutExtension(fname) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".db";
                File.Move(Path.Combine(Path.GetDirectoryName(fin.Name), fname), Path.Combine(Path.GetDirectoryName(fin.Name), savefile));
                fname = savefile;
            }
            else
            {
                // The trailing underscore keeps the copy's name apart from the input file's name.
                // A copy left over from an earlier run that failed to parse is overwritten.
                fname = Path.GetFileNameWithoutExtension(fin.Name) + "_" + ".db";
                currfile = Path.Combine(Path.GetDirectoryName(fin.Name), fname);
                File.Copy(fin.Name, currfile, true);
            }

            // The data source is the directory and each .db file in it is a table, so the working
            // copy's file name serves as the table name below.
            using (OleDbConnection myConnection = new OleDbConnection(Config.Instance.ParadoxConnectionStr + @"Data Source=" + longPath + @";"))
            {
                myConnection.Open();

                // Column order fixes the indexes used below: 0 is Podstan and Point joined by '|',
                // 1 NumberCounter, 2 Date, 3 Channel, and 4 to 7 the totals Pok_S..Pok_T3. Indexes
                // 8 to 55 hold the 48 half-hour values T00_00..T23_30. A ']' in the name is
                // doubled so the bracketed name stays one identifier.
                OleDbCommand myCommand = new OleDbCommand("SELECT Podstan + '|' + Point, NumberCounter, [Date], Channel, Pok_S, Pok_T1, Pok_T2, Pok_T3, T00_00, T00_30, T01_00, T01_30, T02_00, T02_30, T03_00, T03_30, T04_00, T04_30, T05_00, T05_30, T06_00, T06_30, T07_00, T07_30, T08_00, T08_30, T09_00, T09_30, T10_00, T10_30, T11_00, T11_30, T12_00, T12_30, T13_00, T13_30, T14_00, T14_30, T15_00, T15_30, T16_00, T16_30, T17_00, T17_30, T18_00, T18_30, T19_00, T19_30, T20_00, T20_30, T21_00, T21_30, T22_00, T22_30, T23_00, T23_30 FROM [" + fname.Replace("]", "]]") + "]", myConnection);
                OleDbDataReader myReader = myCommand.ExecuteReader();
                ParamList = new System.Collections.ArrayList();
                bool isFirstRow = true;
                while (myReader.Read())
                {
                    // The maket date is taken from the first row only; if the table has no rows,
                    // mDate is not set here, yet the result is still reported as complete.
                    if (isFirstRow)
                    {
                        try
                        {
                            // Only the first ten characters of the date text are matched against
                            // HeaderDateMask; a mismatch is logged and ends parsing with an
                            // OverflowException.
                            this.mDate = DateTime.ParseExact(myReader[2].ToString().Substring(0, 10), HeaderDateMask, null);
                            this.maket = MaketTypes.Paradox;
                        }
                        catch (Exception e)
                        {
                            WWErrors.ToConsole(LogLevel.ERROR, inTransport, CommonResource.errProcessDate2, myReader[2].ToString(), e.Message);
                            throw new OverflowException();
                        }

                        isFirstRow = false;
                    }

                    IPMaket.MaketData oneData = new IPMaket.MaketData();
                    // Channel becomes the parameter code and NumberCounter the serial; these
                    // conversions sit outside the try below, so a non-numeric value ends parsing
                    // instead of skipping the row.
                    oneData.mCodeParam = Convert.ToInt32(myReader[3].ToString());
                    oneData.mParam = new IPMaket.AcceptibleValues[52];
                    oneData.mSerial = Convert.ToInt64(myReader[1]);

                    try
                    {
                        oneData.mCodeFider = myReader[0].ToString();

                        // When the task names a code page other than 1251 (0 means none), the text
                        // is encoded with the task's code page and decoded as 1251; if either code
                        // page is unavailable the text is kept as read.
                        if (textEncoding != defaultEncoding && textEncoding != 0)
                        {
                            try
                            {
                                Encoding enc1 = Encoding.GetEncoding(textEncoding);
                                Encoding enc2 = Encoding.GetEncoding(defaultEncoding);
                                oneData.mCodeFider = enc2.GetString(enc1.GetBytes(myReader[0].ToString()));
                            }
                            catch { }
                        }
                    }
                    catch (Exception)
                    {
                        WWErrors.ToConsole(LogLevel.ERROR, inTransport, CommonResource.errProcessSerNum, myReader[1].ToString());
                        continue;
                    }

                    // Fields 4..55 fill mParam[0..51]; the four totals are stored as read, and
                    // each half-hour value (field 8 onward) is halved, e.g. 10.4 becomes 5.2. A
                    // missing value is logged with feeder, channel and field index, and the row is
                    // still kept.
                    for (int field = 4; field < 56; ++field)
                    {
                        oneData.mParam[field - 4].Val = IPMaket.ValParsing(myReader[field].ToString(), this.DecSeparator, ref oneData.mParam[field - 4].IsDataPresent);
                        if (field > 7)
                        {
                            oneData.mParam[field - 4].Val /= 2;
                        }
                        if (!oneData.mParam[field - 4].IsDataPresent)
                        {
                            WWErrors.ToConsole(LogLevel.ERROR, inTransport, CommonResource.errProcessNullVal, oneData.mCodeFider, oneData.mCodeParam, field);
                        }

                    }

                    ParamList.Add(oneData);
                }

                myReader.Close();
                // Reached after all rows are read, so the result is reported as complete at 100
                // percent regardless of missing values.
                outDataResult.ReturnCode = eMaketReturnCode.DataOk;
                outDataResult.DataPercentage = 100;
                myConnection.Close();

                try
                {
                    myConnection.Dispose();
                }
                catch { }
            }

            try
            {
                // Removes whichever working file was made; a failed delete is ignored so the
                // parsed data is still returned.
                if (isZip)
                {
                    File.Delete(Path.Combine(longPath, fname));
                }
                else
                {
                    File.Delete(currfile);
                }
            }
            catch { }

            return this;
        }

        /// <summary>
        /// Extracts every file entry into outFolder and returns the first one's name through
        /// outInnerFileName. Later files are still extracted but each logs an archive error.
        /// Entries whose path resolves outside outFolder are logged and skipped.
        /// </summary>
        public void ExtractZipFile(FileStream fs, String password, String outFolder, ref String outInnerFileName, int inTransport)
        {
            ZipFile zf = null;
            // Cleared first so an archive without a usable file yields an empty name.
            outInnerFileName = "";
            try
            {
                zf = new ZipFile(fs);
                if (!String.IsNullOrEmpty(password))
                {
                    zf.Password = password;
                }
                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue;           // Ignore directories
                    }
                    String entryFileName = zipEntry.Name;
                    String fullZipToPath = Path.Combine(outFolder, entryFileName);
                    if (!IsInsideFolder(outFolder, fullZipToPath))
                    {
                        WWErrors.ToConsole(LogLevel.ERROR, inTransport, CommonResource.errProcessArc, fs.Name);
                        continue;
                    }
                    if (outInnerFileName == "")
                    {
                        outInnerFileName = entryFileName;
                    }
                    else
                    {
                        WWErrors.ToConsole(LogLevel.ERROR, inTransport, CommonResource.errProcessArc, fs.Name);
                    }

                    byte[] buffer = new byte[4096];
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    // Entry names may contain subfolders; they are created before the file is
                    // written.
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                        if (streamWriter != null)
                            streamWriter.Close();
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                }
            }
        }

        /// <summary>
        /// Both paths are made absolute and compared case-insensitively; the added trailing
        /// separator stops a sibling such as out2 from matching folder out. An empty folder means
        /// the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(String.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /*------------------------------------------------------------------*/
        private string GetAutoread(double val, int roundplace)
        {
            // Rounds only when SyriToRounding is on, then formats with the invariant culture so a
            // dot is used, e.g. 1.23456 with two places gives "1.23".
            return (Config.Instance.SyriToRounding ? Math.Round(val, roundplace, MidpointRounding.AwayFromZero) : val).ToString(CultureInfo.InvariantCulture);
        }

        /*------------------------------------------------------------------*/
        public override SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date, StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
        {
            // Half-hour values are multiplied by this factor before writing, e.g. 1.5 is written
            // as 3 when SyriToDoubling is set.
            double Koeff = Config.Instance.SyriToDoubling ? 2 : 1;
            List<FiderGrInfo> fidersList;
            try
            {
                fidersList = ARM.Program.dbManager.GetFiderDataGR(Task, date, false, false, 30, 1);
            }
            catch (Exception e)
            {
                SMaketProcessingResult outDataResult = new SMaketProcessingResult(0);
                outDataResult.ReturnCode = eMaketReturnCode.DataError;
                WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.errProcessCreateMaket + " " + e);

                // A lost connection is rethrown to the caller; other failures return the DataError
                // result without writing a file.
                if (e.Source == "DB_CONN_LOST")
                    throw e;
                return outDataResult;
            }

            WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 1");

            if (fidersList == null)
            {
                WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.logNoData);
                return new SMaketProcessingResult(0){ReturnCode = eMaketReturnCode.DataAbsent};
            }

            WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 2");

            // Per-feeder integrity results are merged into one; with SendFullDataOnly, incomplete
            // data stops the export before any file is created.
            SMaketProcessingResult[] MPRList = new SMaketProcessingResult[fidersList.Count];
            int i = 0;
            foreach (FiderGrInfo oneFider in fidersList)
            {
                MPRList[i++] = oneFider.DataIntegrity;
            }
            SMaketProcessingResult result = ARM.Program.dbManager.MPRConsolidation(MPRList);
            if (result.ReturnCode == eMaketReturnCode.DataError && Task.SendFullDataOnly)
            {
                return result;
            }

            WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 3");

            try
            {
                String fname = ((FileStream)newFile.BaseStream).Name;
                String longPath = Path.GetDirectoryName(fname);
                if (!Directory.Exists(longPath))
                {
                    WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.errProcessTransportDir, longPath);
                    return new SMaketProcessingResult(0){ReturnCode = eMaketReturnCode.DataAbsent};
                }

                fname = Path.GetFileName(fname);

                //define records quantity in the result file
                int dataRowsCnt = 0;

                // A TmpBase.db left by an earlier run is removed so CREATE TABLE can succeed.
                if (File.Exists(Path.Combine(longPath, "TmpBase.db")))
                    File.Delete(Path.Combine(longPath, "TmpBase.db"));

                WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 4");
                String connect = Config.Instance.ParadoxConnectionStr + @"Data Source=" + longPath + @";";

                DataSet dataResult = new DataSet();
                using (OleDbConnection myConnection = new OleDbConnection(connect))
                {

                    // The 48 half-hour columns are generated from midnight in 30-minute steps with
                    // the HH_mm format: j=0 gives T00_00, j=1 T00_30, j=47 T23_30, the names
                    // DoParsing reads. The primary key rejects a second row with the same
                    // substation, point, counter, period, date and channel.
                    string commandText = String.Format(@"CREATE TABLE {0}
(
	Podstan character varying(250),
	Point character varying(250),
	NumberCounter character varying(250),
	Period integer,
	[Date] date,
	Channel character varying(250),
	StatusCode integer,
	Pok_S double precision,
	Pok_T1 double precision,
	Pok_T2 double precision,
	Pok_T3 double precision,
	{1},
	CONSTRAINT {0} PRIMARY KEY(Podstan, Point, NumberCounter, Period, [Date], Channel)
)", "TmpBase", String.Join(", ", Enumerable.Range(0, 48).Select(j => { string s = "T{0:HH_mm} double precision"; DateTime d = new DateTime(); return String.Format(s, d.AddMinutes(j * 30)); }).ToArray()));

                    WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 5");

                    OleDbDataAdapter myCommand = new OleDbDataAdapter(commandText, myConnection);
                    WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 5.1");
                    myConnection.Open();
                    WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 5.2");
                    // Fill executes the CREATE TABLE statement; the DataSet is not read
                    // afterwards.
                    myCommand.Fill(dataResult, "TmpBase");

                    WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 6");

                    string writecommand;
                    // The date is embedded as a literal; the '/' in this format is replaced by the
                    // current culture's date separator.
                    string curDate = date.ToString("dd/MM/yyyy");

                    foreach (var fid in fidersList)
                    {
                        // Only the four text columns are ? parameters, bound by order; Period is
                        // fixed at 30 and StatusCode at 0. The totals and the 48 half-hour values
                        // are written as invariant-culture literals.
                        writecommand = String.Format("INSERT INTO {0} VALUES (?, ?, ?, 30, '{1}', ?, 0, {2}, {3}, {4}, {5}, {6})",
                            "TmpBase", curDate,
                            GetAutoread(fid.Zn1, Task.RoundingPlace), GetAutoread(fid.Zn2, Task.RoundingPlace), GetAutoread(fid.Zn3, Task.RoundingPlace), GetAutoread(fid.Zn4, Task.RoundingPlace),
                            String.Join(", ", Enumerable.Range(0, 48).Select(j => (fid.Val[j].Val * Koeff).ToString(CultureInfo.InvariantCulture)).ToArray()));

                        myCommand.SelectCommand = new OleDbCommand(writecommand, myConnection);
                        myCommand.SelectCommand.Parameters.AddWithValue("Podstan", "" + fid.Object);
                        myCommand.SelectCommand.Parameters.AddWithValue("Point", "" + fid.FiderName);
                        // The billing serial is used, or the plain serial when the billing one is
                        // empty.
                        myCommand.SelectCommand.Parameters.AddWithValue("NumberCounter", "" + (string.IsNullOrEmpty(fid.SerialBilNumber) ? fid.SerialNumber : fid.SerialBilNumber));
                        myCommand.SelectCommand.Parameters.AddWithValue("Channel", fid.Dr.ToString());

                        myCommand.SelectCommand.ExecuteNonQuery();

                        dataRowsCnt++;
                    }

                    WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 7");

                    myConnection.Close();
                }

                // The output name needs at least 32 characters because positions 12 to 31 are
                // reused. The first 12 are kept, positions 12 to 21 are replaced by a ten-digit
                // zero-padded row count, and positions 22 to 31 follow; anything after 32 is
                // dropped. E.g. 57 rows put 0000000057 in the middle.
                if (fname.Length < 32)
                {
                    WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId,
                                          CommonResource.errProcessMaketName);
                    throw new Exception();
                }
                fname = fname.Substring(0, 12) + dataRowsCnt.ToString("0000000000") + fname.Substring(22, 10);


                File.Move(Path.Combine(longPath, "TmpBase.db"), Path.Combine(longPath, fname + ".db"));
                // The TmpBase.px file beside the table is removed; only the renamed .db is
                // delivered.
                File.Delete(Path.Combine(longPath, "TmpBase.px"));

                WWErrors.ToConsole(LogLevel.TRACE, Task.TransportId, CommonResource.errStep + " 8");

                // With zip packing the .db goes into a maximum-compression archive without Zip64
                // and SpecialFileName points to the .zip. The .db is deleted only after the
                // archive is finished, and a zipping failure is only logged.
                if (Config.Instance.UseZipPacking)
                {
                    try
                    {
                        string currfile = Path.Combine(longPath, fname + ".db");
                        SpecialFileName = Path.Combine(longPath, fname + ".zip");
                        using (ZipOutputStream stream = new ZipOutputStream(File.Create(SpecialFileName)))
                        {
                            stream.SetLevel(9);
                            stream.UseZip64 = UseZip64.Off;
                            byte[] buffer = new byte[4096];

                            ZipEntry entry = new ZipEntry(Path.GetFileName(currfile));
                            entry.DateTime = DateTime.Now;
                            stream.PutNextEntry(entry);

                            using (FileStream fs = File.OpenRead(currfile))
                            {
                                int sourceBytes;
                                // Copies in 4096-byte chunks until Read returns 0; the final
                                // zero-length write adds nothing.
                                do
                                {
                                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                    stream.Write(buffer, 0, sourceBytes);
                                } while (sourceBytes > 0);
                            }
                            stream.Finish();
                            stream.Close();

                            File.Delete(Path.Combine(longPath, fname + ".db"));
                        }
                    }
                    catch (Exception e)
                    {
                        WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.errArc, e.Message);
                    }
                }
                else
                {
                    SpecialFileName = Path.Combine(longPath, fname + ".db");
                }

                // The subject carries positions 22 to 31 of the name as CodPredpr plus the row
                // count, e.g. CodPredpr=<those ten characters>;CountRecord=57.
                SpecialEmailSubject = "CodPredpr=" + fname.Substring(22, 10) + ";CountRecord=" + dataRowsCnt.ToString();
                WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.logProcessCreateStr, dataRowsCnt);
            }
            catch (Exception e)
            {
                WWErrors.ToConsole(LogLevel.ERROR, Task.TransportId, CommonResource.errProcessCreateMaket2, e.ToString());
                // Any failure while building the file is logged and surfaces as a plain Exception,
                // so the archive request below is skipped.
                throw new Exception();
            }

            // Feeders are registered for an archive request only after the file has been produced.
            result.DataArchiveRequest = ARM.Program.dbManager.setArchivDataGPRequest(fidersList, Task, 50);
            return result;
        }

        /*------------------------------------------------------------------*/
        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            // Import uses the shared base routine with the Paradox processing type.
            return base.AddToDataBaseCommon(taskId, maketItem, DBProcessTypeEnum.Paradox);
        }

        /// <summary>
        /// Code page of the task's text; when it is 0 or equals defaultEncoding, feeder names are
        /// used unchanged.
        /// </summary>
        private readonly int textEncoding;
        private readonly int defaultEncoding = 1251;

    }
}

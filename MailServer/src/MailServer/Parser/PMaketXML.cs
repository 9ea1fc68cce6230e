/*
 * Builds an XML Package of tariff-zone register readings for one task and date from database rows.
 * DoDeParsing reads the rows and the per-feeder quadrant masks, then merges each row's integrity
 * into one result. When the task accepts only full data and that result falls short, it deletes
 * the caller's stream file and stops. Otherwise it writes one Counter element for each run of
 * consecutive rows that share a FiderId, with Scale children for zones or a quadrant, and attaches
 * an archive request to the result. Receiving files and database writes only log that they are not
 * implemented.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ARM;
using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Writes tariff-zone counter readings as an XML Package, one Counter element per feeder with
    /// Scale children.
    /// </summary>
    class PMaketXML : IPMaket
    {
        public PMaketXML()
        {

        }

        /// <summary>
        /// Copies the formatting settings from the task record. DoDeParsing uses ZeroMask,
        /// NumberMask and DecSeparator for every Value attribute it writes.
        /// </summary>
        public PMaketXML(MailTaskRecord inTaskRecord)
        {
            HeaderDateMask = inTaskRecord.DateMask;
            NumberMask = inTaskRecord.NumberMask;
            DecSeparator = inTaskRecord.DecimalSeparator;
            ZeroMask = inTaskRecord.ZeroValue;
            NullMask = inTaskRecord.NullValue;
            NeedCRAfterData = inTaskRecord.FinalCR;
            NeedLastDot = inTaskRecord.FinalColon;
        }

        #region "ИПМакет Парсинг"

        /// <summary>
        /// Receiving XML files is not supported. The messages are logged and null is returned, so
        /// the caller gets no parsed maket.
        /// </summary>
        public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
        {
            Common.WWErrors.ToConsole(1, inTransport, "Прием макетов типа 'XML' не реализован");

            Common.WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessNotImplem, "XML");

            return null;
        }

        #endregion

        #region "ИПМакет Декодирование"

        public override SMaketProcessingResult DoDeParsing(Common.MailTaskRecord Task, DateTime date, StreamWriter newFile,
                                        ref String SpecialFileName, ref String SpecialEmailSubject)
        {
            // Starts as an empty result. It is replaced by the consolidated result once the rows
            // have been read.
            SMaketProcessingResult result = new SMaketProcessingResult(0);

            int count = 0;
            int packet = 0;

            List<fiders_AUTOREAD_info> data_AUTOREAD_info;
            IDictionary<int, QuadrantMask> queryMultiQuadrant;
            try
            {
                // Both reads share one try block, so a failure in either one ends the method
                // before any file is touched.
                data_AUTOREAD_info = Program.dbManager.GetFiderDataAUTOREAD(date, Task, false, null, null, false, 0);
                queryMultiQuadrant = Program.dbManager.GetFiderSQuadrantByTaskId(Task.TaskId, date);
            }
            catch (Exception ex)
            {
                Common.WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessGetData);

                result.ReturnCode = eMaketReturnCode.DataError;
                Common.WWErrors.ToConsole(1, Task.TransportId,
                                   ARM.Properties.CommonResource.errProcessCreateMaket + " " + ex);

                // A lost database connection is rethrown. Other errors return DataError.
                if (ex.Source == "DB_CONN_LOST")
                    throw ex;

                return result;
            }

            // With no rows at all, the result is DataError and no XML file is created.
            if (data_AUTOREAD_info == null)
            {
                Common.WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logNoData);

                result.ReturnCode = eMaketReturnCode.DataError;
                return result;
            }

            // Holds one integrity entry per row, in row order, for MPRConsolidation.
            var dataIntegrityItems = new SMaketProcessingResult[data_AUTOREAD_info.Count];

            var i = 0;
            foreach (var item in data_AUTOREAD_info)
            {
                dataIntegrityItems[i++] = item.DataIntegrity;
            }            

            // The consolidated code drives the full-data check below and is also the result the
            // method returns.
            result = Program.dbManager.MPRConsolidation(dataIntegrityItems);

            //Если нужны только полные данные, и данные не полные - выходим из макета.
            if (Task.SendFullDataOnly)
                if (result.ReturnCode == eMaketReturnCode.DataError ||
                    result.ReturnCode == eMaketReturnCode.DataAbsent ||
                    result.ReturnCode == eMaketReturnCode.DataNotFull)
                {
                    Common.WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessNotFullData);

                    //Удаляем неиспользованный выходной файл
                    if (newFile != null)
                    {
                        // This assumes the writer wraps a FileStream. The path is read before
                        // Close because closing the writer also closes its stream, and the file is
                        // then deleted so no empty output is left.
                        string path = ((FileStream)newFile.BaseStream).Name;
                        newFile.Close();
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    return result;
                }
            try
            {
                // The XML goes to a separate file named after the stream file plus ".xml". It is
                // reported through SpecialFileName.
                SpecialFileName = ((FileStream)newFile.BaseStream).Name + ".xml";

                // Passing a null encoding makes XmlTextWriter write UTF-8, and the file is named
                // from the stream's path, so the text stream itself gets no content here.
                XmlTextWriter xmldoc = new XmlTextWriter(SpecialFileName, null);
                xmldoc.Formatting = Formatting.Indented;
                xmldoc.WriteStartDocument();
                xmldoc.WriteStartElement("Package");
                xmldoc.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                xmldoc.WriteAttributeString("xsi", "noNamespaceSchemaLocation", null, "xmldata.xsd");
                // The Date attribute always uses a fixed year-month-day form and ignores
                // HeaderDateMask.
                xmldoc.WriteAttributeString("Date", date.ToString("yyyy-MM-dd"));

                // Holds the FiderId of the Counter that is currently open. An empty string means
                // no Counter is open yet, so the first row opens one without closing anything.
                // inFider records that at least one Counter was opened.
                String oldFiderCode = "";
                bool inFider = false;
                String isActive = "";
                String isBackward = "";
                foreach (var data in data_AUTOREAD_info)
                {
                    var daoldCode = data;
                    // Rows marked DataAbsent write nothing and neither open nor close a Counter.
                    if (daoldCode.DataIntegrity.ReturnCode == eMaketReturnCode.DataAbsent)
                        continue;

                    // Grouping depends only on adjacent rows. A new FiderId closes the previous
                    // Counter and opens a new one, so a feeder whose rows are not next to each
                    // other gets more than one Counter.
                    if (oldFiderCode != daoldCode.FiderId)
                    {
                        if (oldFiderCode != "")
                        {
                            xmldoc.WriteEndElement();
                        }

                        xmldoc.WriteStartElement("Counter");
                        // With FinalColon set, the billing serial number is preferred, falling
                        // back to the plain serial when it is empty.
                        xmldoc.WriteAttributeString("Number", (Task.FinalColon) ? (daoldCode.SerialBilNumber == String.Empty ? daoldCode.SerialNumber : daoldCode.SerialBilNumber) : daoldCode.SerialNumber);
                        oldFiderCode = daoldCode.FiderId;
                        inFider = true;
                    }

                    //Выдача данных только по тем квадрантам, которые указаны в настройке целевой опции.
                    var compareForQm = queryMultiQuadrant.ContainsKey(daoldCode.FidId)
                        ? queryMultiQuadrant[daoldCode.FidId]
                        : new QuadrantMask();

                    // A feeder mask with any nonzero quadrant overrides the task-wide mask. A
                    // missing or all-zero feeder mask falls back to Task.QuadrantMask. For
                    // example, a feeder mask of (0,0,0,0) uses the task's mask.
                    var Qm = new[] {compareForQm.ROne, compareForQm.RTwo, compareForQm.RThree, compareForQm.RFour}
                            .Any(q => q != 0)
                        ? compareForQm
                        : Task.QuadrantMask;

                    // Uses a copy because UnMaskQuadrant can rewrite it through ref. The else
                    // branch reads the unchanged daoldCode.Dr.
                    var inDr = daoldCode.Dr;
                    // A successful unmask that yields a negative Dr means a quadrant reading. Only
                    // Zn1 is written, with Quadrant set to the absolute value.
                    if (Program.dbManager.UnMaskQuadrant(Qm, Task.SourceType, ref inDr) && (inDr < 0))
                    {
                        xmldoc.WriteStartElement("Scale");
                        xmldoc.WriteAttributeString("IsActive", "false");
                        // An odd Dr means backward, and RevertDr inverts that.
                        isBackward = Task.RevertDr ? ((inDr & 1) != 0) ? "false" : "true" : (inDr & 1) != 0 ? "true" : "false";
                        // For example, with RevertDr off, inDr -3 is odd and gives IsBackward
                        // "true", while -4 gives "false". Quadrant is then 3 or 4.
                        xmldoc.WriteAttributeString("IsBackward", isBackward);
                        xmldoc.WriteAttributeString("Quadrant", Math.Abs(inDr).ToString());
                        xmldoc.WriteAttributeString("Value", ARM.ClassExtentions.ToStringOur(daoldCode.Zn1, (daoldCode.Zn1 == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator));
                        xmldoc.WriteEndElement();
                    }
                    else
                    {

                        // Dr values below 3 count as active energy.
                        isActive = (daoldCode.Dr < 3) ? "true" : "false";
                        // Worked values with RevertDr off: Dr 1 gives IsActive true and IsBackward
                        // true, Dr 2 gives true and false, and Dr 3 gives false and true. RevertDr
                        // swaps only IsBackward.
                        isBackward = Task.RevertDr ? ((daoldCode.Dr & 1) != 0) ? "false" : "true" : (daoldCode.Dr & 1) != 0 ? "true" : "false";

                        //Если заполнен первый тариф то записываем
                        if (daoldCode.Zn2 >= 0)
                        {
                            // Zn2, Zn3 and Zn4 map to ZoneType 1, 2 and 3. A negative value skips
                            // that Scale, while zero is still written using ZeroMask.
                            xmldoc.WriteStartElement("Scale");
                            xmldoc.WriteAttributeString("IsActive", isActive);
                            xmldoc.WriteAttributeString("IsBackward", isBackward);
                            xmldoc.WriteAttributeString("ZoneType", "1");
                            xmldoc.WriteAttributeString("Value", ARM.ClassExtentions.ToStringOur(daoldCode.Zn2, (daoldCode.Zn2 == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator));
                            xmldoc.WriteEndElement();
                            count++;
                        }

                        //Если заполнен второй тариф то записываем
                        if (daoldCode.Zn3 >= 0)
                        {
                            xmldoc.WriteStartElement("Scale");
                            xmldoc.WriteAttributeString("IsActive", isActive);
                            xmldoc.WriteAttributeString("IsBackward", isBackward);
                            xmldoc.WriteAttributeString("ZoneType", "2");
                            xmldoc.WriteAttributeString("Value", ARM.ClassExtentions.ToStringOur(daoldCode.Zn3, (daoldCode.Zn3 == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator));
                            xmldoc.WriteEndElement();
                            count++;
                        }

                        //Если заполнен третий тариф то записываем
                        if (daoldCode.Zn4 >= 0)
                        {
                            xmldoc.WriteStartElement("Scale");
                            xmldoc.WriteAttributeString("IsActive", isActive);
                            xmldoc.WriteAttributeString("IsBackward", isBackward);
                            xmldoc.WriteAttributeString("ZoneType", "3");
                            xmldoc.WriteAttributeString("Value", ARM.ClassExtentions.ToStringOur(daoldCode.Zn4, (daoldCode.Zn4 == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator));
                            xmldoc.WriteEndElement();
                            count++;
                        }

                        // Zn1 is written last and has no ZoneType attribute, so it comes after the
                        // zoned Scales within the same Counter.
                        if (daoldCode.Zn1 >= 0)
                        {
                            xmldoc.WriteStartElement("Scale");
                            xmldoc.WriteAttributeString("IsActive", isActive);
                            xmldoc.WriteAttributeString("IsBackward", isBackward);
                            xmldoc.WriteAttributeString("Value", ARM.ClassExtentions.ToStringOur(daoldCode.Zn1, (daoldCode.Zn1 == 0 ? ZeroMask : NumberMask)).Replace('.', DecSeparator));
                            xmldoc.WriteEndElement();
                            count++;
                        }

                        packet += 4;
                    }
                }

                // This closes the last open Counter element, then the Package element.
                if (inFider) { xmldoc.WriteEndElement(); }

                // Closes Package after the last Counter. The Flush and Close that follow complete
                // the file before the archive request is built.
                xmldoc.WriteEndElement();

                xmldoc.WriteEndDocument();
                xmldoc.Flush();
                xmldoc.Close();
            }
            catch (Exception ex)
            {
                // Writing errors are logged with their message and rethrown unchanged, so the
                // caller gets the exception instead of a result.
                Common.WWErrors.ToConsole(1, Task.TransportId, "Exception during processing. {0}", ex.Message);
                throw;
            }

            // The archive request is built from all rows, including those skipped for DataAbsent.
            result.DataArchiveRequest = Program.dbManager.setArchivDataAutoreadRequest(data_AUTOREAD_info, Task);
            // Returns the consolidated integrity result, now carrying the archive request.
            return result;
        }

        #endregion

        #region "ИПМакет Запись в БД"

        public override SMaketProcessingResult AddToDataBase(int taskId, IPMaket.SMaketItem maketItem)
        {
            // The task is loaded only to give the log its transport and maket name. Nothing is
            // stored, and an empty result is returned.
            MailTaskRecord Task = Program.dbManager.GetTaskById(taskId, DateTime.Now);
            Common.WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessNotImplem, Task.MaketName);

            return new SMaketProcessingResult(0);
        }
        #endregion
    }
}

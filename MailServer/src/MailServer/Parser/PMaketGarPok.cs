/*
 * Reads an incoming XML document of userRequest elements, each carrying one metering point's
 * values by timepoint, into MaketData entries in ParamList. Points are later stored as graph data
 * through AddToDataBaseCommon. DoParsing decodes the whole stream as code page 1251 and reads each
 * point's date and number_station attributes. It then walks the children of the point's first
 * amount_Group, placing each val into a 25-slot array at timepoint minus 1. Bad points or
 * parameters are logged and skipped, not fatal. After the loop, each point's count of present
 * slots is checked against a 24-interval day, and the merged result goes to dataResult. A new
 * parser filled through Clone(this) is returned.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ARM;
using Common;
using static ARM.MainVar;
using static ARM.ClassExtentions;
using static ARM.Properties.CommonResource;

namespace MailServer.Parser
{
    internal class PMaketGarPok : IPMaket
    {
        private const string TagUserRequest = "userRequest";    // имя тэга контейнера данных
        private const string TagAmountGroup = "amount_Group";   // имя тэга контейнера группы параметров
        private const string TagAmount = "amount";              // имя тэга параметра
        private const string AttrDate = "date";                 // имя арибута даты снятия параметров со счетчика
        private const string AttrNumberStation = "number_station";  // имя атрибута идентификатора точки - к.п.
        private const string AttrTimepoint = "timepoint";           // имя атрибута интервала замера в сутках (нумерация с 1)
        private const string AttrVal = "val";                       // имя атрибута значения измерения

        #region Переопределённые методы

        /// <summary>
        /// Set only by the task constructor; values are multiplied by 1000 only when it is MWt.
        /// </summary>
        private readonly EnergyUnits energyUnit;

        public PMaketGarPok()
        {
            maket = MaketTypes.Maket_GarPokReceive;
        }

        public PMaketGarPok(MailTaskRecord task)
        {
            maket = MaketTypes.Maket_GarPokReceive;
            HeaderDateMask = task.DateMask;         // Date format in Header
            NumberMask = task.NumberMask;           // Value format
            DecSeparator = task.DecimalSeparator;   // dec seperator
            ZeroMask = task.ZeroValue;              // value of Zero data
            NullMask = task.NullValue;              // "", "none", ...
            NeedCRAfterData = task.FinalCR;			// need CR after Data
            NeedLastDot = task.FinalColon;			// need colon at the End of Data line
            mCodeCompany = task.ObjectId;
            DrMask = task.DrMask;
            IsForecast = task.IsForecast;
            // Expected intervals per day, passed to the integrity check for each point.
            IntPeriod = 24;
            energyUnit = task.EnergyUnit;
        }

        public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
        {
            try
            {
                // A null resolver keeps the document from loading external resources such as DTDs.
                var xml = new XmlDocument { XmlResolver = null };
                // Disposing the reader also closes the FileStream passed in.
                using (var sr = new StreamReader(file, Encoding.GetEncoding(1251) ?? Encoding.Default)) xml.LoadXml(sr.ReadToEnd());
                // ParamList is replaced on each call, so earlier parsed points are dropped.
                ParamList = new ArrayList();
                // GetElementsByTagName matches userRequest elements at any depth.
                var cursor = xml.GetElementsByTagName(TagUserRequest);
                for (var v = 0; v < cursor.Count; v++)
                {
                    var elem = cursor[v];
                    // Every point gets parameter code 1, and its 25 slots match the accepted
                    // timepoint range; slots not filled keep the array default.
                    var fider = new MaketData { mParam = new AcceptibleValues[25], mCodeParam = 1 };
                    XmlAttribute attr;
                    attr = elem.Attributes[AttrDate];
                    if (attr == null)
                    {
                        WWErrors.ToConsole(1, transportId, string.Format(errGarPokInError, AttrDate));
                        continue;
                    }
                    DateTime cd;
                    // mDate is one field shared by all points, so the last valid date read applies
                    // to every point.
                    if (DateTime.TryParseExact(attr.Value, MainVar.cDT, null, DateTimeStyles.None, out cd))
                    {
                        mDate = cd;
                        WWErrors.ToConsole(3, transportId, string.Format("{0}: {1}", AttrDate, mDate));
                    }
                    else
                    {
                        WWErrors.ToConsole(1, transportId, string.Format(errGarPokInWrongFormat, AttrDate, attr.Value));
                        continue;
                    }
                    attr = elem.Attributes[AttrNumberStation];
                    if (attr == null)
                    {
                        WWErrors.ToConsole(1, transportId, string.Format(errGarPokInError, AttrNumberStation));
                        continue;
                    }
                    fider.mCodeFider = attr.Value;
                    WWErrors.ToConsole(3, transportId, string.Format("{0}: {1}", AttrNumberStation, fider.mCodeFider));
                    // Only the first amount_Group child is read. A point with none, or with an
                    // empty group, is skipped and never added.
                    var grp = elem.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => n.LocalName == TagAmountGroup);
                    if (grp == null || grp.ChildNodes.Count == 0)
                    {
                        WWErrors.ToConsole(1, transportId, string.Format(errGarPokInError, TagAmount));
                        continue;
                    }
                    var paramLst = grp.ChildNodes;
                    for (var c = 0; c < paramLst.Count; c++)
                    {
                        var param = paramLst[c];
                        attr = param.Attributes[AttrTimepoint];
                        if (attr == null)
                        {
                            WWErrors.ToConsole(1, transportId, string.Format(errGarPokInError, AttrTimepoint));
                            continue;
                        }
                        int tp;
                        // Timepoint "1" fills slot 0 and "25" fills slot 24; 0, 26 or non-numbers
                        // are logged and skipped.
                        if (!int.TryParse(attr.Value, out tp) || tp < 1 || tp > 25)
                        {
                            WWErrors.ToConsole(1, transportId, string.Format(errGarPokInWrongFormat, AttrTimepoint, attr.Value));
                            continue;
                        }
                        attr = param.Attributes[AttrVal];
                        if (attr == null)
                        {
                            WWErrors.ToConsole(1, transportId, string.Format(errGarPokInError, AttrVal));
                            continue;
                        }
                        double val;
                        if (!double.TryParse(attr.Value.ReplaceDecSeparator(""), out val))
                        {
                            WWErrors.ToConsole(1, transportId, string.Format(errGarPokInWrongFormat, AttrVal, attr.Value));
                            continue;
                        }

                        // A reading of 1.5 in a megawatt task is stored as 1500. A repeated
                        // timepoint overwrites the earlier slot.
                        val *= (energyUnit == EnergyUnits.MWt) ? 1000 : 1;
                        fider.mParam[tp - 1] = new AcceptibleValues { IsDataPresent = true, Val = val };
                    }
                    // A point is added even if none of its parameters were valid.
                    ParamList.Add(fider);
                }
            }
            catch (Exception e)
            {
                // Parse errors are logged and rethrown, so dataResult is left unset and nothing is
                // returned.
                WWErrors.ToConsole(1, transportId, e.ToString());
                throw e;
            }

            var data = ParamList.Cast<MaketData>().Select(f =>
                Program.dbManager.DataIntegrutyCheck(IntPeriod, f.mParam.Count(d => d.IsDataPresent), mDate)).ToArray();

            dataResult = Program.dbManager.MPRConsolidation(data);
            return new PMaketGarPok().Clone(this);
        }

        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            // Stored as graph data through the shared base-class routine, whose result is returned
            // as is.
            return AddToDataBaseCommon(taskId, maketItem, DBProcessTypeEnum.Graph);
        }
        #endregion

    }
}

/*
 * Reads a semicolon-separated heat meter export into one MaketData entry per mapped parameter and
 * stores them as heat data. The mapping from the file's parameter numbers to internal ids comes
 * from an sp_list string for the company in "key=value%%key=value" form. When that string yields
 * no pairs, DefaultParams is used instead. DoParsing expects two header lines of at least 14
 * columns, with the second giving the timestamp and node id, and every later line is a data row.
 * Only the first block in a file is read. AddToDataBase reports 100% or 0% depending on whether
 * any entry was parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ARM;
using static ARM.MainVar;
using static ARM.ClassExtentions;
using Common;

namespace MailServer.Parser
{
    internal class PMaketHeatEVRORO : IPMaket
    {
        /// <summary>
        /// Time comes before the day in the second header's timestamp column.
        /// </summary>
        private const string DtFormat = "HH:mm:ss dd.MM.yyyy";

        /// <summary>
        /// Fallback mapping from the file's parameter number to internal parameter id, used only
        /// when the configured string gives no pairs.
        /// </summary>
        private readonly Dictionary<int, int> DefaultParams = new Dictionary<int, int>() { { 2, 4001 }, { 3, 4115 }, { 4, 4230 }, { 5, 4113 }, { 6, 4201 }, { 7, 4202 }, { 8, 4703 }, { 10, 4145 }, { 11, 4147 }, { 12, 4146 } };

        #region Переопределённые методы

        public PMaketHeatEVRORO()
        {
            maket = MaketTypes.Maket_Heat_EVRORO;
            IntPeriod = 1;
        }

        public PMaketHeatEVRORO(MailTaskRecord task)
        {
            maket = MaketTypes.Maket_Heat_EVRORO;
            IntPeriod = 1;
            mCodeCompany = task.ObjectId;
        }

        /// <summary>
        /// Получение сопостовления параметров качества
        /// </summary>
        /// <returns>Сопостовление параметров КЭ или NULL в случае ошибки</returns>
        private Dictionary<int, int> GetParamIdList()
        {
            // Single quotes in the company code are doubled for the SQL text. A value like
            // "2=4001%%3=4115" becomes the pairs {2,4001} and {3,4115}.
            var idlist = MainVar.localDM.GetStringNE(
                "SELECT val FROM sp_list WHERE denom = 'HEAT_PARAM_ASSOCIATION' AND name_param = '{0}'",
                mCodeCompany?.Replace("'", "''")).SplitRemoveEmpty("%%").Select(p => p.SplitRemoveEmpty("=")).ToList();
            // в случае наличия ошибок в строке сопоставления
            if (idlist.Any(p =>
            {
                int tmp;
                return p.Length != 2 || !int.TryParse(p[0].Trim(), out tmp) || !int.TryParse(p[1].Trim(), out tmp);
            })) return null;
            var idPairs =
                idlist.Select(
                    p => new { sPack = Convert.ToInt32(p[0].Trim()), valPack = Convert.ToInt32(p[1].Trim()) });
            //если имеются повторения ключей сопоставления
            return idPairs.ToLookup(p => p.sPack).Any(gr => gr.Count() > 1)
                ? null
                : idPairs.ToDictionary(x => x.sPack, x => x.valPack);
        }

        public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
        {
            var sr = new StreamReader(file);

            // получение сопостовления параметров
            var paramIdList = GetParamIdList();
            // A malformed mapping stops parsing with an exception before any line is read.
            if (paramIdList == null)
                throw new Exception("Ошибка в строке соответствия параметров качества!");
            else if (paramIdList.Count() == 0)
            {
                WWErrors.ToConsole(1, transportId,
                    "Не задана строка соответствия параметров качества, будет использована стандартная конфигурация ('{0}')",
                    String.Join("%%", DefaultParams.Select(d => d.Key + "=" + d.Value)));
                paramIdList = DefaultParams;
            }
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    // The first non-empty line is the first header; only its column count is
                    // checked.
                    var list = line.Split(';');
                    if (list.Length < 14)
                        throw new Exception(ARM.Properties.CommonResource.errWrongColumnsNumber);

                    // A missing or empty second header ends parsing with a null result.
                    line = sr.ReadLine();
                    if (string.IsNullOrEmpty(line))
                        break;

                    list = line.Split(';');
                    if (list.Length < 14)
                        throw new Exception(ARM.Properties.CommonResource.errWrongColumnsNumber);

                    // установка даты
                    if (!DateTime.TryParseExact(list[1].Trim(), DtFormat, null, System.Globalization.DateTimeStyles.None, out mDate))
                        throw new Exception("Не удалось распознать TimePoint (дата/время)!");

                    long nodeId; // получение сер. номера из второго файла
                    // The node id from the second header becomes both the serial and the feeder
                    // code of every entry.
                    if (!long.TryParse(list[2].Trim(), out nodeId))
                        throw new Exception("Не удалось распознать Node ID (серийный номер счетчика)!");

                    // ParamList is reset for the block.
                    ParamList = new ArrayList();

                    var i = 2;

                    while ((line = sr.ReadLine()) != null)
                    {
                        i++;

                        // Data rows need at least 8 columns; a shorter row is skipped with a
                        // warning.
                        list = line.Split(';');
                        if (list.Length < 8)
                        {
                            WWErrors.ToConsole(1, transportId, "{0} {1}{2} - {3}", ARM.Properties.CommonResource.cWarning,
                                ARM.Properties.CommonResource.cRowNumber, i, ARM.Properties.CommonResource.errWrongColumnsNumber);
                            continue;
                        }

                        int param_id;
                        // Column 5 holds the file's parameter number and column 7 its value; a bad
                        // row is logged and skipped. A blank line inside the data splits into one
                        // column and is skipped the same way.
                        if (!int.TryParse(list[5].Trim(), out param_id))
                        {
                            WWErrors.ToConsole(1, transportId, "{0} {1}{2} - {3}", ARM.Properties.CommonResource.cWarning,
                                ARM.Properties.CommonResource.cRowNumber, i, "Не удалось распознать N Param (код параметра)!");
                            continue;
                        }

                        double val;
                        if (!double.TryParse(list[7].Trim().ReplaceDecSeparator(""), out val))
                        {
                            WWErrors.ToConsole(1, transportId, "{0} {1}{2} - {3}", ARM.Properties.CommonResource.cWarning,
                                ARM.Properties.CommonResource.cRowNumber, i, "Не удалось распознать Value (значение параметра)!");
                            continue;
                        }

                        // получение данных
                        var md = new MaketData
                        {
                            mSerial = nodeId,
                            mCodeFider = nodeId.ToString(),
                            mParam = new[] { new AcceptibleValues { IsDataPresent = true, Val = val } }
                        };

                        // Parameters absent from the mapping are dropped without a warning.
                        if (paramIdList.ContainsKey(param_id))
                        {
                            md.mCodeParam = paramIdList[param_id];
                            ParamList.Add(md);
                        }
                    }
                    // Returns after the first block, once the reader has consumed the rest of the
                    // file.
                    return new PMaketHeatEVRORO().Clone(this);
                }
            }

            // Reached only when the file has no non-empty line or lacks the second header.
            return null;
        }

        public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
        {
            // The shared routine's result is not used; the method always reports DataOk, with 100%
            // if any entry was parsed and 0% otherwise.
            AddToDataBaseCommon(taskId, maketItem, DBProcessTypeEnum.Heat);
            return new SMaketProcessingResult
            {
                DataPercentage = maketItem.Maket.ParamList.Count==0?0:100,
                ReturnCode = Common.eMaketReturnCode.DataOk
            };
        }

        #endregion
    }
}

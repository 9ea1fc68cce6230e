/*
 * Turns one semicolon-separated statement row into a Payment, finds the company and bill it
 * belongs to through database lookups, and stores it. A format string such as DefaultParseFormat
 * is first turned by GetFormat into FormatPart entries, each mapping a field type to a 1-based
 * column and an optional parse pattern. Parse(row, string) checks that all five types are present,
 * then hands over to Parse(row, List), which splits the row with SplitCSV. Every problem is
 * recorded in the res dictionary, keyed by ParseResult, and a Payment carrying IsError and Status
 * is still returned. Parse returns null only for blank rows, rows that are too short or an
 * incomplete format. IsExist, Save and SaveToArchive then work on that instance through
 * MainVar.localDM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ARM;
using System.Data;
using System.Data.Common;
using ARM.Properties;
using static ARM.MainVar;

namespace Common
{
    public class Payment
    {
        /// <summary>
        /// Each match is an optional leading ';' followed either by a double-quoted field, where ""
        /// stands for an embedded quote, or by a run of non-semicolon characters, so semicolons
        /// inside quotes do not split a field.
        /// </summary>
        private static readonly Regex regexSplit = new Regex(@"(?:^|;)(""(?:[^""]+|"""")*""|[^;]*)", RegexOptions.Compiled);
        /// <summary>
        /// Finds an account-and-month token in the purpose text, e.g. "AB-12/3-1" followed by a
        /// word boundary or by up to two non-digits.
        /// </summary>
        private static readonly Regex regexFindAccMonthIndex = new Regex(@"(\w*)-(\w*)/(\d{1,2})-(\d)(\b|\D{1,2})", RegexOptions.Compiled);
        private static readonly Regex regexFindContract = new Regex(@"(\d{2,3})/(\d{1,3})-(\D{0,2})", RegexOptions.Compiled);

        /// <summary>
        /// Parts are separated by "%%" and each reads name=column|pattern. This default puts the
        /// date in column 2, parsed as dd.MM.yyyy, the time in column 9, EDRPOU in 4, purpose in 8
        /// and sum in 7.
        /// </summary>
        public static string DefaultParseFormat = "Dt=2|dd.MM.yyyy%%Time=9|%H:mm:ss%%EDRPOU=4%%Purpose=8%%Sum=7";

        private static readonly string strDt = "dt";
        private static readonly string strTime = "time";
        private static readonly string strEDRPOU = "edrpou";
        private static readonly string strPurpose = "purpose";
        private static readonly string strSum = "sum";

        public static readonly Dictionary<string, FormatType> TypeNames = new Dictionary<string, FormatType>
        {
            { strDt, FormatType.Date }
            , { strTime, FormatType.Time }
            , { strEDRPOU, FormatType.EDRPOU }
            , { strPurpose, FormatType.Purpose }
            , { strSum, FormatType.Sum }
        };

        /// <summary>
        /// Parts whose name is not a TypeNames key (compared case-insensitively) or whose column is
        /// not an integer are dropped without any report. "Dt=2|dd.MM.yyyy" becomes Date, column 2,
        /// pattern "dd.MM.yyyy", while "Sum=7" gets an empty pattern. A type listed twice yields
        /// two parts.
        /// </summary>
        public static List<FormatPart> GetFormat(string format)
        {
            return format.SplitRemoveEmpty("%%")
                    .Where(p => TypeNames.Any(n => p.ToLower().StartsWith(n.Key + "=")))
                    .Where(p => int.TryParse(p.Split('=')[1].SplitRemoveEmpty("|")[0], out int n))
                    .Select(p =>
                    {
                        var param = p.SplitRemoveEmpty("=");
                        var param_1 = param[1].SplitRemoveEmpty("|");
                        return new FormatPart(TypeNames[param[0].ToLower()], Convert.ToInt32(param_1[0]), param_1.Length > 1 ? param_1[1] : string.Empty);
                    })
                    .ToList();
        }

        public static string[] SplitCSV(string text)
        {
            List<string> list = new List<string>();
            // A leading ';' gets a space in front so that the empty first field still produces its
            // own match: ";a;b" becomes " ;a;b" and yields " ", "a", "b".
            regexSplit.Matches(text.StartsWith(";") ? " " + text : text)
                .Cast<Match>().ToList()
                .ForEach(m =>
                {
                    // Quoted fields keep their surrounding quotes; only the separator is stripped.
                    list.Add(string.IsNullOrEmpty(m.Value) ? string.Empty : m.Value.TrimStart(';'));
                });
            return list.ToArray();
        }

        public int CompanyId { get; set; }
        public DateTime Dt { get; set; }
        public string EDRPOU { get; set; }
        public string Purpose { get; set; }
        public string AccMonthIndex { get; set; }
        public int BillId { get; set; }
        public double Sum { get; set; }
        public bool IsError { get; set; }
        public PaymentStatus Status { get; set; }
        public string FullText { get; set; }

        public Payment(int companyId, DateTime dt, string edrpou, string purpose, string accMonthIndex, int billId, double sum, string fullText, bool isError = false, PaymentStatus status = PaymentStatus.OK)
        {
            CompanyId = companyId;
            Dt = dt;
            EDRPOU = edrpou;
            Purpose = purpose;
            AccMonthIndex = accMonthIndex;
            BillId = billId;
            Sum = sum;
            FullText = fullText;
            IsError = isError;
            Status = status;
        }

        /// <summary>
        /// MinValue dates, a NaN sum and int.MinValue ids mark "not set"; the lookups below are
        /// also compared against int.MinValue to detect that nothing was found.
        /// </summary>
        public static Payment Parse(string row, List<FormatPart> format, out Dictionary<ParseResult, string> res)
        {
            DateTime dt = DateTime.MinValue;
            DateTime tm = DateTime.MinValue;
            string edrpou = string.Empty;
            string purpose = string.Empty;
            string accMonthIndex = string.Empty;
            double sum = Double.NaN;
            int ndog = int.MinValue;
            int billId = int.MinValue;
            bool noerr = true;

            res = new Dictionary<ParseResult, string>();

            string[] values = SplitCSV(row);
            if (values.All(p => string.IsNullOrEmpty(p.Trim())))
            {
                res.Add(ParseResult.EmptyRow, "Empty row");
                return null;
            }

            if (values.Length < format.Max(f => f.Column))
            {
                res.Add(ParseResult.ColumnsCount, CommonResource.errWrongColumnsNumber);
                return null;
            }

            foreach (var f in format)
            {
                string v = values[f.Column - 1];

                switch (f.Type)
                {
                    case FormatType.Date:
                        // Parsed exactly with the current culture. The time of day is dropped
                        // because the Time part supplies it, and a failed parse leaves dt at
                        // MinValue.
                        if (DateTime.TryParseExact(v, f.Format, null, System.Globalization.DateTimeStyles.None, out DateTime res_dt))
                            dt = res_dt.Date;
                        break;

                    case FormatType.Time:
                        // Without a pattern the time of processing is used, so such a row never
                        // fails on time.
                        if (string.IsNullOrEmpty(f.Format))
                            tm = DateTime.Now;
                        else
                            DateTime.TryParseExact(v, f.Format, null, System.Globalization.DateTimeStyles.None, out tm);
                        break;

                    case FormatType.EDRPOU:
                        edrpou = v.Trim();
                        break;

                    case FormatType.Purpose:
                        purpose = v;
                        break;

                    case FormatType.Sum:
                        // Every character other than digits, ',' and '.' is removed before
                        // parsing, e.g. "1 234,50 UAH" becomes "1234,50" before
                        // ReplaceDecSeparator adjusts the decimal mark.
                        if (!double.TryParse(String.Join(String.Empty, v.ToCharArray().Where(ch => Char.IsDigit(ch) || ch == ',' || ch == '.').Select(ch => ch.ToString()).ToArray()).ReplaceDecSeparator(), out sum))
                            sum = Double.NaN;
                        break;
                }
            }

            // All three checks run, so one row can collect several messages, each quoting the raw
            // cell text.
            if (dt == DateTime.MinValue)
            {
                res.Add(ParseResult.Date, string.Format(CommonResource.errCSVCantParseDate, values[format.Get(FormatType.Date).Column - 1]));
                noerr = false;
            }

            if (!string.IsNullOrEmpty(format.Get(FormatType.Time).Format) && tm == DateTime.MinValue)
            {
                res.Add(ParseResult.Time, string.Format(CommonResource.errCSVCantParseTime, values[format.Get(FormatType.Time).Column - 1]));
                noerr = false;
            }

            if (Double.IsNaN(sum))
            {
                res.Add(ParseResult.Sum, string.Format(CommonResource.errCSVCantParseSum, values[format.Get(FormatType.Sum).Column - 1]));
                noerr = false;
            }

            // Company resolution runs only when date, time and sum are valid. It tries three
            // sources in turn: account number, then contract number, then EDRPOU.
            if (noerr)
            {
                // Each candidate is normalised before lookup: "ab-12/3-1?" becomes "AB-12/3-1",
                // and then, because the part between '/' and '-' has one digit, "AB-12/03-1". Only
                // the text before '/' is compared with IBS_NLIC. The value used is the one at the
                // latest date not after now, or at the latest date overall if none is that old,
                // among nodes at the MIN_TREE_LEVEL level. The loop stops at the first token that
                // resolves.
                MatchCollection mc = regexFindAccMonthIndex.Matches(purpose);
                for (int i = 0; i < mc.Count && ndog == int.MinValue; i++)
                {
                    accMonthIndex = mc[i].Groups[0].Value.ToUpper().Trim().TrimEnd('?');
                    var acc = accMonthIndex.SplitRemoveEmpty("/");
                    var acc_1 = acc[1];
                    if (acc_1.SplitRemoveEmpty("-")[0].Length == 1)
                        accMonthIndex = acc[0] + "/0" + acc_1;
                    ndog = localDM.GetNumberNE(@"
SELECT ct.idnode FROM t_conftree ct
LEFT JOIN (SELECT idnode, paramval as ndog FROM t_nodeparam np WHERE paramdenom = 'IBS_NLIC' AND dateval = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_NLIC' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_NLIC' AND nph.idnode = np.idnode))) d ON d.idnode = ct.idnode
WHERE typedenom = (select val FROM t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND d.ndog = '{1}'", SqlNow(), acc[0]);
                }

                if (ndog == int.MinValue)
                {
                    // Same lookup against IBS_NDOG, using the whole contract match, e.g.
                    // "123/45-".
                    MatchCollection mcContract = regexFindContract.Matches(purpose);
                    for (int i = 0; i < mcContract.Count && ndog == int.MinValue; i++)
                    {
                        string contr = mcContract[i].Groups[0].Value.ToUpper().Trim();
                        ndog = localDM.GetNumberNE(@"
SELECT ct.idnode FROM t_conftree ct
LEFT JOIN (SELECT idnode, paramval as ndog FROM t_nodeparam np WHERE paramdenom = 'IBS_NDOG' AND dateval = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_NDOG' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_NDOG' AND nph.idnode = np.idnode))) d ON d.idnode = ct.idnode
WHERE typedenom = (select val FROM t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND d.ndog = '{1}'", SqlNow(), contr.Replace("'", "''"));
                    }
                }

                // This message is added without clearing noerr, so a payment later found through
                // EDRPOU still counts as valid but carries a warning. The message names the
                // account when the account pattern matched and quotes the whole purpose otherwise.
                if (ndog == int.MinValue)
                {
                    res.Add(ParseResult.Purpose, string.Format(mc.Count > 0 ? CommonResource.errCSVCantFindCompanyWithAcc : CommonResource.errCSVWrongMonthIndexFormat,
                        (mc.Count > 0 ? accMonthIndex.SplitRemoveEmpty("/")[0] : purpose), edrpou));

                    ndog = localDM.GetNumberNE(@"
SELECT ct.idnode FROM t_conftree ct
LEFT JOIN (SELECT idnode, paramval as ndog FROM t_nodeparam np WHERE paramdenom = 'IBS_EDRPOU' AND dateval = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_EDRPOU' AND nph.idnode = np.idnode AND nph.dateval <= {0}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_EDRPOU' AND nph.idnode = np.idnode))) d ON d.idnode = ct.idnode
WHERE typedenom = (select val FROM t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND d.ndog = '{1}'", SqlNow(), edrpou.Replace("'", "''"));
                }

                if (ndog == int.MinValue)
                {
                    res.Add(ParseResult.CompanyId, CommonResource.errCSVCompanyNotFound);
                    noerr = false;
                }
                else
                {
                    // Looks for a bill of that company whose number equals accMonthIndex and which
                    // starts no earlier than ten months before the payment date. When no account
                    // token matched, accMonthIndex is empty and the search is for an empty bill
                    // number.
                    billId = localDM.GetNumberNE("SELECT id FROM ibs_bill WHERE noderef = {0} AND b_d1 >= {1} AND b_num = '{2}'", ndog, DateToDateFormat(dt.AddMonths(-10)), accMonthIndex.Replace("'", "''"));
                    if (billId == int.MinValue)
                    {
                        res.Add(ParseResult.BillId, string.Format(CommonResource.errCSVBillNotFound, accMonthIndex));
                        noerr = false;
                    }
                }
            }

            DateTime retDt = dt.AddHours(tm.Hour).AddMinutes(tm.Minute).AddSeconds(tm.Second);
            // A missing bill gives EmptyBill even though IsError is set; any other failure gives
            // NotSaved. CompanyId stays int.MinValue when no company was found.
            return new Payment(ndog, retDt, edrpou, purpose, accMonthIndex, billId, sum, row, isError: !noerr, 
                status: res.ContainsKey(ParseResult.BillId) ? PaymentStatus.EmptyBill : (!noerr ? PaymentStatus.NotSaved : PaymentStatus.OK));
        }

        public static Payment Parse(string row, string strFormat, out Dictionary<ParseResult, string> res)
        {
            var format = GetFormat(strFormat);
            // Example: a format without a Sum part returns null with a FormatNotFull message
            // ending in ": sum".
            if (!TypeNames.Values.All(t => format.Select(f => f.Type).Contains(t)))
            {
                res = new Dictionary<ParseResult, string>
                    {{ ParseResult.FormatNotFull, $"{CommonResource.errCSVNotAllColumnsSet}: {string.Join(", ", TypeNames.Where(t => !format.Select(f => f.Type).Contains(t.Value)).Select(t => t.Key).ToArray())}" }};
                return null;
            }
            return Parse(row, format, out res);
        }

        /// <summary>
        /// Duplicate check against stored payments; the timestamp is compared to the millisecond
        /// and the other fields exactly.
        /// </summary>
        public bool IsExist()
        {
            return localDM.GetNumberNE("SELECT count(*) FROM ibs_pay WHERE noderef = {0} AND dt = {1} AND suma = {2} AND edrpou = '{3}' AND month_index = '{4}' AND pay_purpose = '{5}'",
                CompanyId, DateToDateTimeFormatMiSec(Dt), Sum, EDRPOU?.Replace("'", "''"), AccMonthIndex?.Replace("'", "''"), Purpose.Replace("'", "''")) > 0;
        }

        /// <summary>
        /// In-memory counterpart of IsExist(), for payments not saved yet; Sum uses exact double
        /// equality.
        /// </summary>
        public bool IsExist(IEnumerable<Payment> list)
        {
            return list.Any(p => p.CompanyId == CompanyId && p.Dt == Dt && p.Sum == Sum && p.EDRPOU == EDRPOU && p.AccMonthIndex == AccMonthIndex && p.Purpose == Purpose);
        }

        /// <summary>
        /// bill_ref is written only when CompareVersion reports DB_VERS newer than 4.1.1; otherwise
        /// the insert leaves that column out.
        /// </summary>
        public bool Save()
        {
            return localDM.ExecCommandNE(MainVar.CompareVersion(DB_VERS, "4.1.1") > 0 ? 
                "INSERT INTO ibs_pay (noderef, dt, suma, edrpou, month_index, dateedit, pay_purpose, bill_ref) VALUES ({0}, {1}, {2}, '{3}', '{4}', {5}, '{6}', {7})"
                :
                "INSERT INTO ibs_pay (noderef, dt, suma, edrpou, month_index, dateedit, pay_purpose) VALUES ({0}, {1}, {2}, '{3}', '{4}', {5}, '{6}')",
                CompanyId, DateToDateTimeFormatMiSec(Dt), Sum, EDRPOU?.Replace("'", "''"), AccMonthIndex?.Replace("'", "''"), SqlNow(), Purpose.Replace("'", "''"), BillId);
        }

        /// <summary>
        /// Returns false without writing unless row archiving is enabled. Otherwise it stores the
        /// raw row, with the payment type and status as short codes.
        /// </summary>
        public bool SaveToArchive(int arcId, PaymentType type)
        {
            if (!Program.dbManager.IsArchiveRows)
                return false;
            return localDM.ExecCommandNE("INSERT INTO ms_archiverows (idrow, idarc, dtaccept, textrow, typerow, status) VALUES ({0}, {1}, {2}, '{3}', {4}, {5})",
                localDM.GetMaxInt("idrow", "ms_archiverows"), arcId, SqlNow(), FullText.Replace("'", "''"), (short)type, (short)Status);
        }
    }

    public static class FormatExtention
    {
        /// <summary>
        /// Returns null when the list has no part of that type.
        /// </summary>
        public static FormatPart Get(this List<FormatPart> format, FormatType type)
        {
            return format.FirstOrDefault(f => f.Type == type);
        }
    }
}

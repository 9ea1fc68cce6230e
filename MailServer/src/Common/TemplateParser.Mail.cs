using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ARM;

namespace Common
{
    public partial class TemplateParser
    {
        /// <summary>
        /// Energy of a direction: 1 and 2 (A+, A-) are active, 3 and 4 (R+, R-) reactive.
        /// </summary>
        public static EnergyType GetEnergyType(int dr)
        {
            return dr == 1 || dr == 2 ? EnergyType.Active : dr == 3 || dr == 4 ? EnergyType.Reactive : EnergyType.None;
        }

        /// <summary>
        /// Drops the layout white space between the tags of a template (line breaks are written by the CRLF tag).
        /// </summary>
        public static void OptimizTemplateText(ref string templateText)
        {
            templateText = Regex.Replace(templateText ?? string.Empty, @">\s+<", "><").Trim();
        }

        /// <summary>
        /// Parameter values of a node: the value itself, or, when the parameter type has a query
        /// (valsql, with {0} for the value), one value per row of that query.
        /// </summary>
        private static IEnumerable<AddParam> getAddParam(string grouping, string valueDenom, string value, string type, string valSql, DateTime? dt)
        {
            if (string.IsNullOrEmpty(valSql))
                return new[] { new AddParam(grouping, valueDenom, value, dt ?? DateTime.MinValue) };
            DataTable tbl = MainVar.localDM.ExecQryNE(string.Format(valSql, value));
            return tbl == null ? Enumerable.Empty<AddParam>() : tbl.Rows.Cast<DataRow>().Select(r => new AddParam(grouping, valueDenom, r[0], dt ?? DateTime.MinValue)).ToList();
        }
        /// <summary>
        /// GetFiderData for every fider of the list, in list order.
        /// </summary>
        public static List<DataElem> GetFidersData(List<int> fiders, List<int> drs, DateTime date, ElemType type, int integration, bool hideH25, bool useLoss, bool lossOnly, bool useKoef, ERoundType roundType, int roundPlace, EnergyUnits unit, List<string> addParams, int indSh, string strFunction, List<string> nodeDenoms, bool isForecast, int idRP, bool eicToCodeInMaket, List<int> rCodes = null, bool noDataTemplate = false)
        {
            return fiders.SelectMany(f => GetFiderData(f, drs, date, type, integration, hideH25, useLoss, lossOnly, useKoef, roundType, roundPlace, unit, addParams, indSh, strFunction, nodeDenoms, isForecast, idRP, eicToCodeInMaket, rCodes, noDataTemplate)).ToList();
        }

        /// <summary>
        /// Text of a maket from its template: header and footer once, the body once per element
        /// group; a final line break when the task asks for it.
        /// </summary>
        public static string GetFinalText(List<DataElem> data, List<TemplateWorkingPart> workArr, bool finalCR, bool finalColon, bool hideH25, bool useKoef, string zeroMask, string nullMask, string numberMask, char decSeparator)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var part in workArr.Where(w => w.Parent == null && w.Template != null))
                sb.Append(GetFinalBody(part.TemplateType == WPTemplateType.Body ? data : data.Take(1).ToList(), workArr, part, 0, hideH25, useKoef, zeroMask, nullMask, numberMask, decSeparator, null));
            if (finalCR)
                sb.Append("\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Value as the maket writes it: zero by the zero mask, other values by the number mask, with the maket's decimal separator.
        /// </summary>
        public static string ZnOut(SVal val, string zeroMask, string numberMask, char decSeparator)
        {
            return ClassExtentions.ReplaceDecSeparator(val.Val.ToString(val.Val == 0 ? zeroMask : numberMask), decSeparator);
        }

        private static readonly string[] cyr = { "а", "б", "в", "г", "ґ", "д", "е", "є", "ж", "з", "и", "і", "ї", "й", "к", "л", "м", "н", "о", "п", "р", "с", "т", "у", "ф", "х", "ц", "ч", "ш", "щ", "ь", "ю", "я", "ы", "э", "ъ", "ё", "'" };
        private static readonly string[] lat = { "a", "b", "v", "h", "g", "d", "e", "ie", "zh", "z", "y", "i", "i", "i", "k", "l", "m", "n", "o", "p", "r", "s", "t", "u", "f", "kh", "ts", "ch", "sh", "shch", "", "iu", "ia", "y", "e", "", "io", "" };

        /// <summary>
        /// Cyrillic name written in Latin letters (Ukrainian transliteration).
        /// </summary>
        public static string Transliterate(string text)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char ch in text ?? string.Empty)
            {
                int i = Array.IndexOf(cyr, char.ToLower(ch).ToString());
                if (i < 0)
                    sb.Append(ch);
                else if (char.IsUpper(ch) && lat[i].Length > 0)
                    sb.Append(char.ToUpper(lat[i][0]) + lat[i].Substring(1));
                else
                    sb.Append(lat[i]);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Sums written in Ukrainian words.
    /// </summary>
    public static class NumByWords
    {
        private static readonly string[] units = { "", "один", "два", "три", "чотири", "п'ять", "шість", "сім", "вісім", "дев'ять", "десять", "одинадцять", "дванадцять", "тринадцять", "чотирнадцять", "п'ятнадцять", "шістнадцять", "сімнадцять", "вісімнадцять", "дев'ятнадцять" };
        private static readonly string[] unitsFem = { "", "одна", "дві" };
        private static readonly string[] tens = { "", "", "двадцять", "тридцять", "сорок", "п'ятдесят", "шістдесят", "сімдесят", "вісімдесят", "дев'яносто" };
        private static readonly string[] hundreds = { "", "сто", "двісті", "триста", "чотириста", "п'ятсот", "шістсот", "сімсот", "вісімсот", "дев'ятсот" };
        // Forms for 1, 2-4 and 5+ of: hryvnia, thousand, million, billion.
        private static readonly string[][] forms = { new[] { "гривня", "гривні", "гривень" }, new[] { "тисяча", "тисячі", "тисяч" }, new[] { "мільйон", "мільйони", "мільйонів" }, new[] { "мільярд", "мільярди", "мільярдів" } };

        private static string Form(long n, string[] f)
        {
            n %= 100;
            if (n >= 11 && n <= 19) return f[2];
            n %= 10;
            return n == 1 ? f[0] : n >= 2 && n <= 4 ? f[1] : f[2];
        }

        private static string Triad(int n, bool feminine)
        {
            var words = new List<string> { hundreds[n / 100] };
            int r = n % 100;
            if (r < 20)
                words.Add(feminine && r < 3 && r > 0 ? unitsFem[r] : units[r]);
            else
            {
                words.Add(tens[r / 10]);
                words.Add(feminine && r % 10 < 3 && r % 10 > 0 ? unitsFem[r % 10] : units[r % 10]);
            }
            return string.Join(" ", words.Where(w => w.Length > 0));
        }

        /// <summary>
        /// Amount in hryvnias written in words, kopecks in digits: "сто двадцять три гривні 45 копійок".
        /// </summary>
        public static string UkrPhrase(decimal sum)
        {
            long whole = (long)Math.Truncate(Math.Abs(sum));
            int kop = (int)Math.Round((Math.Abs(sum) - whole) * 100);
            var parts = new List<string>();
            for (int g = 3; g >= 0; g--)
            {
                int triad = (int)(whole / (long)Math.Pow(1000, g) % 1000);
                if (triad == 0 && !(g == 0 && whole == 0)) continue;
                parts.Add((triad == 0 ? "нуль" : Triad(triad, g <= 1)) + (g > 0 ? " " + Form(triad, forms[g]) : ""));
            }
            string text = string.Join(" ", parts) + " " + Form(whole, forms[0]) + " " + kop.ToString("00") + " " + Form(kop, new[] { "копійка", "копійки", "копійок" });
            return (sum < 0 ? "мінус " : "") + char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}

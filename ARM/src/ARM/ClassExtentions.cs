/*
 * Static extension helpers shared across the program. They round DateTime values to a TimeSpan
 * grid, detect daylight-saving change days, format doubles by cutting rather than rounding digits,
 * tidy strings, read enum descriptions, shuffle lists, write and parse a 13-character timestamp
 * text, and look up rows and columns in Krypton grids. The methods are independent apart from
 * RoundToNearest delegating to RoundUp and RoundDown, the ReplaceDecSeparator overloads chaining,
 * and ToStringOur calling SplitRemoveEmpty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using ComponentFactory.Krypton.Toolkit;


namespace ARM
{
    public static class ClassExtentions
    {
        /// <summary>
        /// One Random instance shared by every Randomize call.
        /// </summary>
        private static Random rng = new Random();


        public static DateTime RoundUp(this DateTime dt, TimeSpan d)
        {
            // With d of 15 minutes, 10:07 gives 7 minutes of remainder, so it moves to 10:15. The
            // outer modulo keeps an exact multiple unchanged, since (15 - 0) % 15 is 0. A zero d
            // throws DivideByZeroException.
            return new DateTime(dt.Ticks + (d.Ticks - dt.Ticks % d.Ticks) % d.Ticks, dt.Kind);
        }

        public static DateTime RoundDown(this DateTime dt, TimeSpan d)
        {
            // Integer division drops the remainder, so 10:07 with 15 minutes becomes 10:00.
            return new DateTime((dt.Ticks / d.Ticks) * d.Ticks, dt.Kind);
        }

        public static DateTime RoundToNearest(this DateTime dt, TimeSpan d)
        {
            // An exact halfway remainder rounds down, so 10:07:30 with 15 minutes gives 10:00.
            if (dt.Ticks % d.Ticks <= d.Ticks / 2)
                return dt.RoundDown(d);
            return dt.RoundUp(d);
        }

        public static bool isSummerToWinter(this DateTime dt)
        {
            // Compares local-time DST status at this date's midnight with the next midnight; true
            // when the day starts in DST and the next one does not.
            return dt.Date.IsDaylightSavingTime() && dt.Date.IsDaylightSavingTime() != dt.Date.AddDays(1).IsDaylightSavingTime();
        }
        public static bool isWinterToSummer(this DateTime dt)
        {
            return !dt.Date.IsDaylightSavingTime() && dt.Date.IsDaylightSavingTime() != dt.Date.AddDays(1).IsDaylightSavingTime();
        }

        public static string ToStringOur(this double val, string format)
        {
            string res;
            // Split before the ';' handling below, so the later branches use the parts of the
            // original format.
            string[] formated = format.Split('.');

            // A sectioned format is used as is; if formatting throws, only its first section is
            // kept.
            if(format.Contains(";"))
                try
                {
                    return val.ToString(format);
                }
                catch
                {
                    format = format.SplitRemoveEmpty(";")[0];
                }

            // Without a fraction, five extra decimals are formatted and then cut off, so 2.7 with
            // "0" gives "2" rather than "3".
            if (formated.Length < 2)
            {
                res = val.ToString(format + ".00000");
                res = res.Substring(0, res.Length - ".00000".Length);
            }
            else
            {
                res = Math.Truncate(val).ToString(formated[0] + ".00000");
                if (val < 0 && !res.StartsWith("-")) res = "-" + res; // -0.5 truncates to 0, which loses the sign
                res = res.Substring(0, res.Length - ".00000".Length);
                // Fraction digits are cut from the F15 text to the pattern's length, so 1.239 with
                // "0.00" gives "1.23" with a '.' separator.
                res = res + "." + (val.ToString("F15").Replace(',', '.').Split('.')[1]).Substring(0, formated[1].Length);
            }
            return res;
        }

        public static string[] SplitRemoveEmpty(this string str, params char[] args)
        {
            return str.Split(args, StringSplitOptions.RemoveEmptyEntries);
        }
        public static string[] SplitRemoveEmpty(this string str, params string[] args)
        {
            return str.Split(args, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string Description(this Enum value)
        {
            MemberInfo[] memInfo = value.GetType().GetMember(value.ToString());
            // A value with no matching member, such as a combined flag, falls back to its ToString
            // text.
            var attributes = memInfo.FirstOrDefault()?.GetCustomAttributes(typeof(DescriptionAttribute), false) ?? new object[0];
            var desc = attributes.FirstOrDefault() as DescriptionAttribute;
            return desc != null ? desc.Description : value.ToString();
        }

        public static void Randomize<T>(this IList<T> list)
        {
            // In-place Fisher–Yates shuffle; lists of zero or one item are left unchanged.
            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        public static string Qt(this string str)
        {
            return "'" + str + "'";
        }

        public static string AddColon(this string str)
        {
            return str + ":";
        }

        public static string ReplaceDecSeparator(this string str, char custom)
        {
            return str.ReplaceDecSeparator(custom.ToString());
        }
        public static string ReplaceDecSeparator(this string str, string custom = "")
        {
            // An empty custom value means the current thread culture's separator; both '.' and ','
            // are replaced.
            string separator = string.IsNullOrEmpty(custom) ? System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator : custom;
            return str.Trim().Replace(".", separator).Replace(",", separator);
        }

        public static List<string> ValuesInParentheses(this string str)
        {
            // "a(1)b(2)" yields "1" and "2".
            return Regex.Matches(str, @"\(([^)]*)\)").Cast<Match>().Select(match => match.Groups[1].Value).ToList();
        }

        public static string ToEicString(this DateTime dt)
        {
            // A literal "0", a two-digit year, then month to second, giving 13 characters.
            return "0" + (dt.Year % 2000).ToString("00") + dt.ToString("MMddHHmmss");
        }

        public static DateTime FromEicString(this string str)
        {
            // The first character is treated as a literal prefix, and only the first 13 characters
            // are parsed; a shorter string throws.
            return DateTime.ParseExact(str.Substring(0, 13), str[0].ToString() + "yyMMddHHmmss", null);
        }


        public static DataGridViewRow RowByInd(this KryptonDataGridView grd, int ind)
        {
            // A null Tag converts to 0, so index 0 can match untagged rows. Returns null when
            // nothing matches.
            return grd.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r != null && Convert.ToInt32(r.Tag) == ind);
        }


        public static List<DataGridViewColumn> GetColumns(this KryptonDataGridView grd, bool startsWith, string colName, params object[] args)
        {
            // colName is a composite format, so "Col{0}" with 3 searches for "Col3".
            string val = string.Format(colName, args);
            return grd.Columns.Cast<DataGridViewColumn>().Where(c => startsWith ? c.Name.StartsWith(val) : c.Name.Contains(val)).ToList();
        }

        public static void Clear(this Control.ControlCollection controls, bool dispose)
        {
            // Runs backwards because disposing a child control removes it from this collection,
            // which shifts the later indices.
            for (int i = controls.Count - 1; i >= 0; --i)
            {
                if (dispose)
                    controls[i].Dispose();
                else
                    controls.RemoveAt(i);
            }
        }
     }
}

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
    }
}

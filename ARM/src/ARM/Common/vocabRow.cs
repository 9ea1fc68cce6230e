/*
 * Pairs a value with display text, taken either from a data row or from two strings.
 */
using System.Data;
using ARM.Common;

namespace ARM.Common
{
    public class vocabRow
    {

        public string val;
        public string txt;

        public vocabRow(DataRow r)
        {
            // A null row, or one with no columns, leaves both fields null.
            if (r != null)
            {
                // A single-column row supplies both fields; otherwise column 0 is the value and
                // column 1 the text, and any further columns are ignored.
                if (r.Table.Columns.Count == 1)
                {
                    val = r[0].ToString();
                    txt = r[0].ToString();
                }
                else
                {
                    if (r.Table.Columns.Count > 1)
                    {
                        val = r[0].ToString();
                        txt = r[1].ToString();
                    }
                }
            }
        }

        public vocabRow(string _val, string _txt)
        {
            val = _val;
            txt = _txt;
        }

        public override string ToString()
        {
            // String conversion yields the text, not the value.
            return this.txt;
        }
    }
}

/*
 * Counts, for each day column of a grid whose cells the caller has coloured, how many visible rows
 * carry each of five colours, and adds a total row. Each day column becomes one row of the
 * statistics grid. That row holds the date, one count per colour, and the share of the first
 * colour among the counted cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Статистика полноты данных: for every day column of the analysis grid (named dd.MM.yyyy)
    /// between the filter dates, how many points are full, not full, without data, not polled and
    /// without a port - the colours the analysis gives the cells (see AnalysisColorLegend_veldavo).
    /// </summary>
    public class Statistic_veldavo : KryptonForm
    {
        /// <summary>
        /// Order matters here. Index i pairs with names[i] and column k{i}, and index 0 is the
        /// colour that the percentage counts.
        /// </summary>
        static readonly Color[] kinds = { Color.LightGreen, Color.Gold, Color.OrangeRed, Color.LightGray, Color.Violet };

        public Statistic_veldavo(DataGridView grid, int tabIndex, DateTime dtStart, DateTime dtEnd)
        {
            Text = MainVar.ToLang(Config.Instance.activeLanguage, "Статистика", "Statistics", "Статистика");
            Size = new Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;
            var stat = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            stat.Columns.Add("date", MainVar.ToLang(Config.Instance.activeLanguage, "Дата", "Date", "Дата"));
            string[] names =
            {
                Properties.CommonResource.cDAfull, Properties.CommonResource.cDAnotFull, Properties.CommonResource.cDAnoData,
                Properties.CommonResource.lbNoAsk, Properties.CommonResource.lbWithoutPort
            };
            for (int i = 0; i < kinds.Length; i++)
            {
                int c = stat.Columns.Add("k" + i, names[i]);
                stat.Columns[c].HeaderCell.Style.BackColor = kinds[i];
            }
            stat.Columns.Add("full", "%");
            Controls.Add(stat);
            // Without a source grid, the form shows only the empty columns.
            if (grid == null)
                return;

            var total = new int[kinds.Length];
            foreach (DataGridViewColumn col in grid.Columns)
            {
                DateTime day;
                // Skips columns whose name is not a dd.MM.yyyy date, or whose day lies outside the
                // two dates compared by day.
                if (!DateTime.TryParseExact(col.Name, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out day)
                    || day < dtStart.Date || day > dtEnd.Date)
                    continue;
                var cnt = new int[kinds.Length];
                int all = 0;
                foreach (DataGridViewRow r in grid.Rows)
                {
                    if (!r.Visible)
                        continue;
                    // Array.IndexOf compares with Color.Equals, which also checks whether a colour
                    // is a named one, so only cells set to these named colours are counted. A cell
                    // of any other colour is left out of all as well.
                    int k = Array.IndexOf(kinds, r.Cells[col.Index].Style.BackColor);
                    if (k < 0)
                        continue;
                    cnt[k]++;
                    total[k]++;
                    all++;
                }
                AddRow(stat, col.Name, cnt, all);
            }
            int sum = 0;
            foreach (int t in total)
                sum += t;
            // The total row sums each colour over all counted days, so its percentage weighs each
            // day by its counted rows.
            AddRow(stat, MainVar.ToLang(Config.Instance.activeLanguage, "Усього", "Total", "Всего"), total, sum);
        }

        static void AddRow(DataGridView stat, string caption, int[] cnt, int all)
        {
            var values = new List<object> { caption };
            foreach (int c in cnt)
                values.Add(c);
            // Share of the first colour, rounded to one decimal: 37 of 45 gives 82.2. With nothing
            // counted the share is 0 rather than a division by zero.
            values.Add(all > 0 ? Math.Round(cnt[0] * 100.0 / all, 1) : 0);
            stat.Rows.Add(values.ToArray());
        }
    }
}

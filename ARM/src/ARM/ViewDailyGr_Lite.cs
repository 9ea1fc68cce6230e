/*
 * Shows one fider's half-hour readings for a date range as a grid, with one column per direction
 * and day, and a second three-row grid above it that acts as a shared header. The constructor
 * stores the parameters and calls RefreshTextData. That method reads aggregated rows into the
 * shared DataSet, builds the header and data columns, fills the cells, and adds two summary rows
 * computed by Compute. Later width changes to header columns are mirrored onto the data grid's day
 * columns. The window position and size are loaded from Config on open and saved back on close.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using ZedGraph;
using System.Runtime.InteropServices;
using Npgsql;
using System.Resources;
using ComponentFactory.Krypton.Toolkit;
using System.Data.SqlClient;

namespace ARM
{
    public partial class ViewDailyGr_Lite : KryptonForm
    {
        private DM _dm;
        private int _fider;
        /// <summary>
        /// Holds every query result by table name, "tblResult" for the grid data and "fiderpath"
        /// for path lookups, so all the queries here share one DataSet.
        /// </summary>
        private DataSet _ds = new DataSet();
        private DateTime _dtStart;
        private DateTime _dtEnd;
        /// <summary>
        /// Captured once from the header grid's row template; with the designer's 24 pixels,
        /// RefreshTextData makes the header grid 72 pixels tall.
        /// </summary>
        private int _grdHeadersRowHeight;
        /// <summary>
        /// Inclusive day count: 1 to 3 March gives 3. The width handler uses it to locate the day
        /// columns under a header column.
        /// </summary>
        private int datesCount;
        private string _sDr;
        private bool _useDS;

        public ViewDailyGr_Lite(DM dm, int fider, DateTime dtStart, DateTime dtEnd, string sDr, bool useDS = false)
        {
            InitializeComponent();
            SetLang();
            _dm = dm;
            _fider = fider;
            _dtStart = dtStart;
            _dtEnd = dtEnd;
            // An empty direction list falls back to directions 1 to 4; null is kept as null.
            _sDr = sDr == "" ? "1,2,3,4" : sDr;
            _useDS = useDS;
            _grdHeadersRowHeight = gridSutHeaders.RowTemplate.Height;
            datesCount = (dtEnd.Date - dtStart.Date).Days + 1;
            RefreshTextData();
        }

        private void SetLang()
        {
            btCancel.Text = Properties.CommonResource.btnClose;
            this.Text = Properties.CommonResource.lblDayGraph;
            mnEvents.Text = Properties.CommonResource.pmnShowJournal;
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers, trimmed, and joins them
        /// back with commas, so " 1, x,3" becomes "1,3". Null returns null, and a list with no
        /// integers gives an empty string.
        /// </summary>
        private static string ToIntList(string list)
        {
            if (list == null)
                return list;
            int value;
            return string.Join(",", list.Split(',').Select(p => p.Trim()).Where(p => int.TryParse(p, out value)));
        }

        /// <summary>
        /// Rebuilds both grids from scratch. The header grid has one column per fider and
        /// direction, while the data grid has one column per fider, direction and day. Rows are
        /// 30-minute slots, followed by two summary rows. If the query fails or returns nothing,
        /// both grids are left cleared.
        /// </summary>
        public void RefreshTextData()
        {
            gridSutHeaders.Rows.Clear();
            gridSutHeaders.Columns.Clear();
            gridSut.AutoGenerateColumns = false;
            gridSut.Rows.Clear();
            gridSut.Columns.Clear();

            gridSutHeaders.Height = _grdHeadersRowHeight * 3;
            gridSut.Height = gridSut.Parent.Height - gridSutHeaders.Height + 3;
            gridSutHeaders.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridSutHeaders.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridSutHeaders.DefaultCellStyle.BackColor = gridSutHeaders.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            gridSut.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridSut.AllowUserToResizeRows = gridSutHeaders.AllowUserToResizeRows = false;

            // The upper bound is one day past _dtEnd and exclusive, so the whole last day of the
            // range is included.
            string filter = string.Format("dt>={0} and dt<{1}", MainVar.DateToDateFormat(_dtStart), MainVar.DateToDateFormat(_dtEnd.AddDays(1)));
            int iDays = (_dtEnd.Date - _dtStart.Date).Days + 1;
            string table = "tblResult";

            // The slot length in minutes. The SQL divides it by 30, so "30" keeps each stored
            // half-hour index as its own row; it also sets the step of the row loop below.
            string grPeriod = "30";
            string koef = "1";

            // Inner query: sums readings per fider, date string, direction and slot. It uses trunc
            // on Oracle so the slot division stays integral, and it filters on the one fider and
            // the cleaned direction list. Format slot {3} is not referenced in the text.
            string qryDT = string.Format(@"
SELECT {7} dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, tf.namefider, 1.0 as koef,
	sum(real_val) as real_val, sum(real_val2) as real_val2, sum(real_val - real_val2) as loss, max(rcode) as rcode, tg.idfiders, min(dt) as dt,
	{6}(max(ind - 1) / ({1} / 30) + 1) as ind, dr, ({1:G} / 30) / count(*) as cnt_koef, min(val_pokaz) as val_pokaz, max(tf.etype) as etype, sum(val) as val
FROM d_gr30 tg, t_fiders tf
WHERE tg.idfiders = tf.idfiders AND {2}{4}{5}
GROUP BY tg.idfiders, namefider, {7}, dr, {6}((ind - 1) / ({1} / 30))",
                MainVar.FuncPrefix, grPeriod, filter, string.Empty,
                string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", _fider, ToIntList(_sDr)),
                string.Empty, MainVar.cDB_TYPE == "ORA" ? "trunc" : string.Empty, MainVar.DbDateToDbDateStr("dt"));

            // Outer query: rounds real_val and real_val2 to 5 decimals, using str() on MS SQL and
            // round() elsewhere. It left-joins tariff zone colors whose slot range and month
            // match, and the fider's sort number, then orders by the time label.
            string query = string.Format(@"
SELECT dts, g.tms, g.namefider, {0}/{6} as real_val2, g.idfiders, g.dt, g.ind, g.dr, g.cnt_koef, g.rcode, g.val_pokaz / {6} as val_pokaz, val/{6} as val, z.color, ct.sortnum, etype{1}
FROM
(
{2}
) g
LEFT JOIN
(
	SELECT v.*, m.idmonth
	FROM v_zones v, t_seasonsmonth m
	WHERE v.idsTree = {3} AND v.idseason = m.idseason
) z
ON
(
	(g.ind - 1) >= (z.startw - 1) * 30 / {4} AND (g.ind-1) < z.endw *30/{4} AND z.idmonth = {5}
)
LEFT JOIN
(
	SELECT sortnum, objref
	FROM t_conftree
	WHERE typedenom = 'FIDER' OR typedenom = 'CALCDATA'
) ct
ON
(
	g.idfiders = ct.objref
)
ORDER BY tms
",
                MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(g.real_val2 * {0}, 15, 5) as float)", koef) : string.Format("cast(round(g.real_val2 * {0} , 5) as float)", koef),
                string.Format(", {0} / {1} as real_val, g.loss / {1} as loss",
                MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(g.real_val * {0}, 15, 5) as float)", koef) : string.Format("cast(round(g.real_val * {0} , 5) as float)", koef), 1),
                qryDT, 0, grPeriod,
                MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" :
                MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", 1);

            if (_dm.ExecQry(_ds, table, query))
            {
                // Returning here leaves both grids with no columns at all, not just empty rows.
                if (_ds.Tables[table].Rows.Count == 0)
                    return;
                
                // Загружаем список фидеров
                List<FiderNameSortNum> listFiders = new List<FiderNameSortNum>();
                List<int> listDrs = new List<int>();

                // Column 0 of both grids is the frozen time/label column; its width is mirrored
                // from the header grid.
                gridSutHeaders.Columns.Add("tms", Properties.CommonResource.cPath);
                gridSutHeaders.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;
                gridSutHeaders.Columns["tms"].Width = 105;
                gridSutHeaders.Columns["tms"].Resizable = DataGridViewTriState.False;
                gridSutHeaders.ColumnHeadersVisible = true;

                gridSut.Columns.Add("tms", Properties.CommonResource.lblTimeSlashData);
                gridSut.Columns["tms"].Width = gridSutHeaders.Columns["tms"].Width;
                gridSut.Columns["tms"].Frozen = gridSutHeaders.Columns["tms"].Frozen = true;
                gridSut.Columns["tms"].DefaultCellStyle.BackColor = Color.AliceBlue;
                gridSut.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Collects distinct directions and distinct fiders in first-seen order; both lists
                // are sorted further down.
                foreach (DataRow row in _ds.Tables[table].Rows)
                {
                    if (!listDrs.Contains(Convert.ToInt32(row["dr"])))
                        listDrs.Add(Convert.ToInt32(row["dr"]));
                    int id = Convert.ToInt32(row["idfiders"]);
                    if (listFiders.Where(f => f.id == id).Count() == 0)
                        listFiders.Add(new FiderNameSortNum(
                            Convert.ToInt32(row["idfiders"]),
                            row["namefider"].ToString(),
                            Convert.ToInt64(row["sortnum"]), Convert.ToByte(row["etype"])));
                }

                // Slot 0 holds the row caption, slots 1..n hold one entry per fider and direction
                // pair, and the last slot stays null for the ForScroll column added later.
                object[]
                    TheRealHeaderRow = new object[listFiders.Count * listDrs.Count + 2],
                    TheRealHeaderRow2 = new object[listFiders.Count * listDrs.Count + 2];
                int c = 0;
                TheRealHeaderRow[0] = Properties.CommonResource.cPoint;
                TheRealHeaderRow2[0] = Properties.CommonResource.lblDr;
                TheRealHeaderRow[TheRealHeaderRow.Length - 1] = TheRealHeaderRow2[TheRealHeaderRow2.Length - 1] = null;
                listDrs.Sort();
                // Orders fiders by their tree sort number ascending, so header and data columns
                // follow the configuration tree order.
                listFiders.Sort(new Comparison<FiderNameSortNum>((FiderNameSortNum f1, FiderNameSortNum f2) =>
                {
                    return f1.sortNum == f2.sortNum ? 0 : f1.sortNum > f2.sortNum ? 1 : -1;
                }));
                foreach (FiderNameSortNum fider in listFiders)
                {
                    // One path query and one serial query run per fider, not per direction.
                    string path = GetFiderPath(fider.id);
                    string serial = GetSchetSerial(fider.id);
                    foreach (int dr in listDrs)
                    {
                        string strEdIzm = string.Empty;
                        // Picks the unit suffix from the fider's energy type. For type 5 the unit
                        // also depends on the direction: direction 1 gets kg per hour and the
                        // others kW per hour. Unlisted types get no unit.
                        if (fider.eType == 1)
                            strEdIzm = "*" + Properties.CommonResource.lblMultiplyHour;
                        else
                            switch (fider.eType)
                            {
                                case 2:
                                    strEdIzm = Properties.CommonResource.lblCubicMeter;
                                    break;
                                case 3:
                                    strEdIzm = Properties.CommonResource.lblCubicMeter;
                                    break;
                                case 4:
                                    strEdIzm = Properties.CommonResource.lblGKal + "*" + Properties.CommonResource.lblHour;
                                    break;
                                case 5:
                                    strEdIzm = dr == 1 ? Properties.CommonResource.kg + "/" + Properties.CommonResource.lblHour : Properties.CommonResource.kVt + "/" + Properties.CommonResource.lblHour;
                                    break;
                                case 7:
                                    strEdIzm = Properties.CommonResource.lblCubicMeter;
                                    break;
                                case 8:
                                    strEdIzm = Properties.CommonResource.Pa;
                                    break;
                                default:
                                    strEdIzm = string.Empty;
                                    break;
                            }
                        string cnm = string.Format("{0}_{1}", fider.id, dr);
                        gridSutHeaders.Columns.Add(cnm, path);
                        gridSutHeaders.Columns[cnm].SortMode = DataGridViewColumnSortMode.NotSortable;
                        gridSutHeaders.Columns[cnm].FillWeight = 1;
                        // Header width depends on the day count: 1 day gives 150, 2 days give 200,
                        // and 5 days give 85*5 = 425. Setting it fires the width handler before
                        // this pair's day columns exist, so that handler can miss columns; the
                        // loop further down sets all widths again.
                        gridSutHeaders.Columns[cnm].Width = iDays == 2 ? 200 : (iDays == 1 ? 150 : 85 * iDays);
                        TheRealHeaderRow[++c] = string.Format("{0} ({1})", fider.name, serial);
                        // Energy type 1 shows the direction as text, with W units for directions 1
                        // and 2 and var units otherwise. Other types show the raw direction number
                        // and the unit.
                        TheRealHeaderRow2[c] = fider.eType == 1 ?
                            string.Format("{0} ({1})", MainVar.DirectionToStr(dr, fider.eType, _useDS), dr == 1 || dr == 2 ? string.Format("{0}{1}{2}", MainVar.GetM_or_k(), Properties.CommonResource.cW, strEdIzm)
                                : string.Format("{0}{1}{2}", MainVar.GetM_or_k(), Properties.CommonResource.cVar, strEdIzm)) : string.Format("{0} ({1})", dr, strEdIzm);

                        //  столбцы с датами на весь период
                        for (DateTime d = _dtStart.Date; d <= _dtEnd.Date; d = d.AddDays(1))
                        {
                            // Data column names are fider_direction_dd.MM.yyyy. Cell lookups and
                            // summary filters below rebuild the same pattern, so the date format
                            // must stay identical everywhere.
                            cnm = string.Format("{0}_{1}_{2}", fider.id, dr, d.ToString("dd.MM.yyyy"));
                            gridSut.Columns.Add(cnm, d.ToShortDateString());
                            gridSut.Columns[cnm].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            gridSut.Columns[cnm].SortMode = DataGridViewColumnSortMode.NotSortable;
                            gridSut.Columns[cnm].FillWeight = 1;
                            gridSut.Columns[cnm].Tag = 5;
                        }
                    }
                }
                gridSutHeaders.Rows.Add(TheRealHeaderRow);
                gridSutHeaders.Rows.Add(TheRealHeaderRow2);
                gridSutHeaders.Rows[0].Cells[0].Selected = false;

                // With 30-minute steps the loop adds 48 rows, 00:00-00:30 through 23:30-00:00.
                // rInd ends on the last one.
                int rInd = 0;
                
                // строки с временнЫми точками (7:00-7:30)
                for (DateTime currDT = new DateTime(1, 1, 1, 0, 0, 0); currDT < new DateTime(1, 1, 2, 0, 0, 0); currDT = currDT.AddMinutes(Convert.ToDouble(grPeriod)))
                {
                    string sTime = string.Format("{0:HH:mm}-{1:HH:mm}", currDT, currDT.AddMinutes(Convert.ToDouble(grPeriod)));
                    rInd = gridSut.Rows.Add();
                    gridSut.Rows[rInd].Cells["tms"].Value = sTime;
                }
                // Relabels the last slot from 23:30-00:00 to 23:30-24:00 so the end time sorts and
                // reads as the day's end.
                gridSut.Rows[rInd].Cells["tms"].Value = string.Format("{0:HH:mm}{1}",
                    new DateTime(1, 1, 2, 0, 0, 0).AddMinutes(Convert.ToDouble(-1 * Convert.ToDouble(grPeriod))), "-24:00");

                foreach (DataRow rw in _ds.Tables[table].Rows)
                {
                    // ind is the 1-based slot number from the query, so row index-1 is used. Rows
                    // beyond the grid are skipped.
                    int index = Convert.ToInt32(rw["ind"]);
                    if (index <= gridSut.Rows.Count)
                    {
                        // Energy type 1 rows, or rows whose full fider_direction_date column
                        // exists, go to that column. Otherwise the lookup uses a fider_date name.
                        // Either way it relies on dts having the same dd.MM.yyyy form as the
                        // column names.
                        DataGridViewCell cell =
                            (Convert.ToByte(rw["etype"]) == 1 || gridSut.Columns.Contains(string.Format("{0}_{1}_{2}", rw["idfiders"], rw["dr"], rw["dts"])))
                            ? gridSut.Rows[index - 1].Cells[string.Format("{0}_{1}_{2}", rw["idfiders"], rw["dr"], rw["dts"])]
                            : gridSut.Rows[index - 1].Cells[string.Format("{0}_{1}", rw["idfiders"], rw["dts"])];

                        cell.Value = rw["real_val"];
                        // A status code that maps to a non-empty color tints the cell; Color.Empty
                        // leaves the default style.
                        Color rowCol = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rw["rcode"]));
                        if (rowCol != Color.Empty)
                            cell.Style.BackColor = rowCol;
                    }
                }

                gridSut.Columns["tms"].Width = gridSutHeaders.Columns["tms"].Width;
                // Spreads each header column's width over its day columns. With iDays = 3, header
                // column 1 covers data columns 1..3 and column 2 covers 4..6. A 100-pixel header
                // gives 33 each, and the leftover 1 pixel goes to the first day. ForScroll is
                // added afterwards, so it is not part of this loop.
                if (_ds.Tables[table].Rows.Count > 0)
                    for (int i = 1; i < gridSutHeaders.Columns.Count; i++)
                    {
                        int iWidth = gridSutHeaders.Columns[i].Width / iDays;
                        for (int j = 0; j < iDays; j++)
                            gridSut.Columns[i * iDays + j - (iDays - 1)].Width = iWidth;

                        if (gridSutHeaders.Columns[i].Width > iWidth * iDays)
                            gridSut.Columns[i * iDays - (iDays - 1)].Width += (gridSutHeaders.Columns[i].Width - iWidth * iDays);
                    }

                // An extra header column as wide as a vertical scrollbar, so the header grid lines
                // up with the data grid when that grid shows its scrollbar.
                gridSutHeaders.Columns.Add("ForScroll", "");
                gridSutHeaders.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;

                // Second-to-last row: totals per fider, direction and day. Last row: grand total
                // per direction over all rows, written only into the first fider's first-day
                // column for that direction.
                gridSut.Rows.Add(2);
                gridSut.Rows[gridSut.Rows.Count - 2].Cells[0].Value = Properties.CommonResource.cOverall;
                gridSut.Rows[gridSut.Rows.Count - 2].DefaultCellStyle.BackColor = Color.Khaki;
                gridSut.Rows[gridSut.Rows.Count - 1].Cells[0].Value = Properties.CommonResource.mAllOverall;
                gridSut.Rows[gridSut.Rows.Count - 1].DefaultCellStyle.BackColor = Color.SandyBrown;
                string columnOfSummaryRow = "real_val";
                // Values are rounded to 5 decimals before summing, matching the rounding in the
                // SQL.
                int round = 5;

                DateTime start = _dtStart;
                foreach (int dr in listDrs)
                {
                    gridSut.Rows[gridSut.Rows.Count - 1].Cells[string.Format("{0}_{1}_{2}", listFiders[0].id, dr, start.ToString("dd.MM.yyyy"))].Value =
                        Compute(_ds.Tables[table], Operations.Plus, columnOfSummaryRow, string.Format("dr = {0}", dr), round);

                    foreach (FiderNameSortNum listFider in listFiders)
                        for (DateTime d = _dtStart.Date; d <= _dtEnd.Date; d = d.AddDays(1))
                        {
                            // Compute returns null when no rows match, which leaves the cell blank
                            // rather than showing 0.
                            gridSut.Rows[gridSut.Rows.Count - 2].Cells[string.Format("{0}_{1}_{2}",
                                listFider.id, dr, d.ToString("dd.MM.yyyy"))].Value =
                                Compute(_ds.Tables[table], Operations.Plus,
                                columnOfSummaryRow, string.Format("idfiders = {0} AND dr = {1} AND dts = '{2}'",
                                listFider.id, dr, d.ToString("dd.MM.yyyy")), round);
                        }
                }
            }
        }

        /// <summary>
        /// Returns the first cell of the path function's result, or an empty string if the query
        /// fails or returns no rows.
        /// </summary>
        protected string GetFiderPath(int fiderId)
        {
            string qry = string.Format("SELECT {0}fgetfiderpath({1}, 0) as pathfider{2}",
                MainVar.FuncPrefix, fiderId, MainVar.OraDual);

            if (_dm.ExecQry(_ds, "fiderpath", qry))
            {
                if (_ds.Tables["fiderpath"].Rows.Count > 0)
                    return _ds.Tables["fiderpath"].Rows[0][0].ToString();
            }
            return string.Empty;
        }

        private string GetSchetSerial(int fiderId)
        {
            // Looks up the meter serial through the fider's meter id, casting it to varchar2(20)
            // on Oracle and to varchar elsewhere.
            string qry = string.Format("SELECT cast(serial as {2}) FROM t_schet WHERE idschet = {1}fgetidschet({0}, null)",
                fiderId, MainVar.FuncPrefix, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar");
            return _dm.GetString(qry);
        }

        private string GetFiderName(int fiderId)
        {
            string qry = string.Format("SELECT namefider FROM t_fiders WHERE idfiders = {0}", fiderId);
            return _dm.GetString(qry);
        }

        /// <summary>
        /// Folds one column over the rows matched by a DataTable.Select filter. Plus and Multiply
        /// round each value to prec with banker's rounding and treat DBNull as 0 or 1. Min and Max
        /// skip DBNull and seed from the first row, or from a sentinel if that row is DBNull, so
        /// all-null input returns double.MaxValue or MinValue. Avg sums unrounded values and
        /// divides by all matched rows, nulls included: 1, null, 2 gives 3/3 = 1. No matches or an
        /// unknown operation gives null.
        /// </summary>
        protected double? Compute(DataTable tbl, Operations operation, string field, string filter, int prec)
        {
            DataRow[] rows = tbl.Select(filter);
            if (rows.Length == 0)
                return null;

            double result;
            switch (operation)
            {
                case Operations.Plus:
                    result = 0;
                    break;
                case Operations.Multiply:
                    result = 1;
                    break;
                case Operations.Min:
                    result = rows[0][field] == DBNull.Value ? double.MaxValue : Convert.ToDouble(rows[0][field]);
                    break;
                case Operations.Max:
                    result = rows[0][field] == DBNull.Value ? double.MinValue : Convert.ToDouble(rows[0][field]);
                    break;
                case Operations.Avg:
                    result = 0;
                    break;
                default:
                    return null;
            }

            foreach (DataRow row in rows)
            {
                switch (operation)
                {
                    case Operations.Plus:
                        result += row[field] == DBNull.Value ? 0 : Math.Round(Convert.ToDouble(row[field]), prec, MidpointRounding.ToEven);
                        break;
                    case Operations.Multiply:
                        result *= row[field] == DBNull.Value ? 1 : Math.Round(Convert.ToDouble(row[field]), prec, MidpointRounding.ToEven);
                        break;
                    case Operations.Min:
                        if (row[field] != DBNull.Value)
                            if (result > Convert.ToDouble(row[field]))
                                result = Convert.ToDouble(row[field]);
                        break;
                    case Operations.Max:
                        if (row[field] != DBNull.Value)
                            if (result < Convert.ToDouble(row[field]))
                                result = Convert.ToDouble(row[field]);
                        break;
                    case Operations.Avg:
                        result += row[field] == DBNull.Value ? 0 : Convert.ToDouble(row[field]);
                        break;
                }
            }

            switch (operation)
            {
                case Operations.Avg:
                    return result / rows.Length;
                default:
                    return result;
            }
        }

        protected enum Operations
        {
            Plus,
            Multiply,
            Min,
            Max,
            Avg
        }

        /// <summary>
        /// Immutable per-fider record used to build distinct, ordered column groups.
        /// </summary>
        class FiderNameSortNum
        {
            public readonly int id;
            public readonly string name;
            public readonly long sortNum;
            public readonly byte eType;

            public FiderNameSortNum(int id, string name, long sortNum, byte eType)
            {
                this.id = id;
                this.name = name;
                this.sortNum = sortNum;
                this.eType = eType;
            }
        }

        /// <summary>
        /// Keeps the data grid day columns under a header column and the horizontal offset in step
        /// with the header grid. The two grids only match index for index when iDays is 1.
        /// </summary>
        private void gridSutHeaders_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // With only the time column present there are no day columns to resize. This covers
            // the time column's width being set before any data columns exist.
            if (gridSut.Columns.Count <= 1)
                return;
            try
            {
                if (e.Column.Name != "ForScroll")
                {
                    // Header column 0 maps to data column 0. Header column k maps to datesCount
                    // data columns starting at (k-1)*datesCount+1: with 3 days, column 2 maps to
                    // 4..6. Any exception from a missing column is swallowed.
                    int first = e.Column.Index == 0 ? 0 : (e.Column.Index - 1) * datesCount + 1;
                    int count = e.Column.Index == 0 ? 1 : datesCount;
                    int iWidth = e.Column.Width / count;
                    for (int j = 0; j < count; j++)
                        gridSut.Columns[first + j].Width = iWidth + (j == 0 ? e.Column.Width - iWidth * count : 0);
                }
            }
            catch { }
            try
            {
                // ForScroll is shown only when the data grid's preferred width minus a scrollbar
                // width is at least its visible width.
                gridSutHeaders.Columns["ForScroll"].Visible = gridSut.PreferredSize.Width - SystemInformation.VerticalScrollBarWidth >= gridSut.Width;
            }
            catch { }
            // Copies the data grid's horizontal scroll position to the header grid so the two stay
            // aligned after resizing.
            gridSutHeaders.HorizontalScrollingOffset = gridSut.HorizontalScrollingOffset;
        }

        /// <summary>
        /// Resets the header grid's column header height to 24 whenever anything changes it.
        /// </summary>
        private void gridSutHeaders_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            ((DataGridView)sender).ColumnHeadersHeight = 24;
        }

        /// <summary>
        /// Also wired to double-click on the data grid. It parses the selected row's "HH:mm-HH:mm"
        /// label and adds those hours and minutes to _dtStart, so the interval is always on the
        /// start date whatever day column is selected. "23:30-24:00" ends at the next midnight.
        /// Labels without a '-' do nothing, and a non-numeric part makes int.Parse throw.
        /// </summary>
        private void mnEvents_Click(object sender, EventArgs e)
        {
            DateTime d1 = DateTime.Now, d2 = DateTime.Now;
            if (gridSut.CurrentRow == null || gridSut.CurrentRow.Cells[0].Value == null)
                return;
            string[] rowHeader = gridSut.CurrentRow.Cells[0].Value.ToString().Split(new char[] { '-' });
            if (rowHeader.Length < 2)
                return;
            string[] strT = rowHeader[0].Split(new char[] { ':' });
            d1 = _dtStart.AddHours(int.Parse(strT[0])).AddMinutes(int.Parse(strT[1]));
            strT = rowHeader[1].Split(new char[] { ':' });
            d2 = _dtStart.AddHours(int.Parse(strT[0])).AddMinutes(int.Parse(strT[1]));
            ViewEventLog_Lite frm = new ViewEventLog_Lite(_dm, _fider, d1, d2);
            frm.ShowDialog(this);
        }

        private void ViewDailyGr_Lite_Load(object sender, EventArgs e)
        {
            // A saved location is applied only when both coordinates are non-negative, and a saved
            // size only when both sides are positive; otherwise the designer's values stay.
            if (Config.Instance.ViewDailyGrLiteLocation.X >= 0 && Config.Instance.ViewDailyGrLiteLocation.Y >= 0)
            {
                this.Location = Config.Instance.ViewDailyGrLiteLocation;
            }
            if (Config.Instance.ViewDailyGrLiteSize.Height > 0 && Config.Instance.ViewDailyGrLiteSize.Width > 0)
            {
                this.Size = Config.Instance.ViewDailyGrLiteSize;
            }
        }

        private void ViewDailyGr_Lite_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the current position and size for the next time the form is opened.
            Config.Instance.ViewDailyGrLiteLocation = this.Location;
            Config.Instance.ViewDailyGrLiteSize = this.Size;
        }
    }
}

/*
 * Shows, for one feeder passed as fider, the slot values stored in d_gr30 over a date range, split
 * by dr code, in a read-only data grid with a separate header grid above it. ShowDetails stores
 * the parameters and calls RefreshTextData, which runs one SQL query into the shared DataSet. It
 * then collects the distinct feeders and dr codes and builds gridSutHeaders with one column per
 * feeder and dr, and gridSut with one column per feeder, dr and date. When _isDay is set, gridSut
 * gets one row per 30-minute slot filled from the query, followed by two total rows computed by
 * Compute over the same result table. gridSutHeaders_ColumnWidthChanged ties the data grid's
 * column widths and scroll offset to the header grid, and the form's location and size are
 * restored on load and saved on closing through Config.Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ARM.Properties;

namespace ARM
{
    public class fViewBalanceRPDetails : KryptonForm
    {
        #region Поля

        /// <summary>
        /// Shared by RefreshTextData (table "tblResult") and GetFiderPath (table "fiderpath"); the
        /// result table is read again after the query for cell values and totals.
        /// </summary>
        private readonly DataSet _ds = new DataSet();
        private readonly DM _dm;
        private int _fider;
        private DateTime _dtStart;
        private DateTime _dtEnd;
        /// <summary>
        /// Template row height of the header grid, captured in ShowDetails and used to size the
        /// header grid to three rows: the column header plus the name row and the direction row.
        /// </summary>
        private int _grdHeadersRowHeight;
        /// <summary>
        /// Number of calendar days in the range, both ends included; drives the header column width
        /// in RefreshTextData.
        /// </summary>
        private int datesCount;
        /// <summary>
        /// Comma-separated dr codes to show; ShowDetails replaces an empty string with "1,2,3,4".
        /// </summary>
        private string _sDr;
        /// <summary>
        /// When true, the form shows pval instead of real_val, and the title gets the forecast
        /// suffix.
        /// </summary>
        private Boolean _isProg;

        /// <summary>
        /// When true, gridSut gets the 30-minute rows and the per-slot values; when false, only the
        /// two total rows are added.
        /// </summary>
        private Boolean _isDay;

        private System.ComponentModel.IContainer components = null;
        private KryptonPanel kryptonPanel1;
        private KryptonDataGridView gridSutHeaders;
        private KryptonDataGridView gridSut;

        #endregion Поля

        #region Конструкторы

        /// <summary>
        /// SetLang runs before ShowDetails, so _isProg is still false here and the title stays the
        /// plain one until RefreshTextData sets it again.
        /// </summary>
        public fViewBalanceRPDetails(DM dm)
        {
            _dm = dm;
            InitializeComponent();
            SetLang();
        }

        #endregion Конструкторы

        #region Методы

        /// <summary>
        /// Must be called to fill the form; every call rebuilds both grids from scratch through
        /// RefreshTextData.
        /// </summary>
        public void ShowDetails(int fider, DateTime dtStart, DateTime dtEnd, string sDr, Boolean isProg, Boolean isDay)
        {
            _fider = fider;
            _dtStart = dtStart;
            _dtEnd = dtEnd;
            // An empty list means all four dr codes; a null list is passed on unchanged.
            _sDr = sDr== "" ? "1,2,3,4" : sDr;
            _isProg = isProg;
            _isDay = isDay;
            _grdHeadersRowHeight = gridSutHeaders.RowTemplate.Height;
            // Both ends count, so the 1st to the 3rd of a month gives 3.
            datesCount = (dtEnd.Date - dtStart.Date).Days + 1;
            RefreshTextData();
        }

        /// <summary>
        /// Restores the saved location only when both coordinates are non-negative, and the saved
        /// size only when both sides are positive, so unset values leave the designer defaults;
        /// StartPosition is Manual, so the assigned Location is kept.
        /// </summary>
        private void fViewBalanceRPDetails_Load(object sender, EventArgs e)
        {
            if (Config.Instance.ViewBalanceRPDetailsLocation.X >= 0 && Config.Instance.ViewBalanceRPDetailsLocation.Y >= 0)
            {
                Location = Config.Instance.ViewBalanceRPDetailsLocation;
            }
            if (Config.Instance.ViewBalanceRPDetailsSize.Height > 0 && Config.Instance.ViewBalanceRPDetailsSize.Width > 0)
            {
                Size = Config.Instance.ViewBalanceRPDetailsSize;
            }
        }

        private void fViewBalanceRPDetails_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void fViewBalanceRPDetails_Activated(object sender, EventArgs e)
        {
            // Registers this form as the active MDI child of its parent, which the cast requires
            // to be a MainW.
            if (ParentForm != null)
            {
                ((MainW)ParentForm).MDIActiveForm = this;
            }
           
        }

        /// <summary>
        /// Sets the window title from the resources, adding the forecast suffix when _isProg is
        /// set.
        /// </summary>
        private void SetLang()
        {
            Text = _isProg ? CommonResource.lblDayGraph + " (" + CommonResource.cForecast + ")" : CommonResource.lblDayGraph;
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps only the parts that parse as int, so " 1,
        /// 2,x,3" becomes "1,2,3"; null gives null and an empty string gives an empty string. The
        /// result goes into the SQL IN list for dr.
        /// </summary>
        private static string SanitizeIdList(string list)
        {
            if (list == null)
                return null;
            return string.Join(",", list.Split(',').Select(s => s.Trim()).Where(s =>
            {
                int value;
                return int.TryParse(s, out value);
            }));
        }

        /// <summary>
        /// Clears both grids first; if the query fails or returns no rows, it returns right after
        /// clearing and leaves the grids empty.
        /// </summary>
        public void RefreshTextData()
        {
            Text = _isProg ? CommonResource.lblDayGraph + " (" + CommonResource.cForecast + ")" : CommonResource.lblDayGraph;
            gridSutHeaders.Rows.Clear();
            gridSutHeaders.Columns.Clear();
            gridSut.AutoGenerateColumns = false;
            gridSut.Rows.Clear();
            gridSut.Columns.Clear();

            // Three template rows tall: the column header row with the feeder path, plus the two
            // data rows added below.
            gridSutHeaders.Height = _grdHeadersRowHeight * 3;

            gridSutHeaders.ColumnHeadersDefaultCellStyle.Alignment =
                gridSutHeaders.DefaultCellStyle.Alignment =
                gridSut.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gridSutHeaders.DefaultCellStyle.BackColor = gridSutHeaders.DefaultCellStyle.SelectionBackColor =
                Color.AliceBlue;

            gridSut.AllowUserToResizeRows = gridSutHeaders.AllowUserToResizeRows = false;

            string qry;
            string condDt;
            int countCells;
            string tblResult;
            // Scale factor written into the outer query; with "1" the values are only rounded to 5
            // decimals.
            string koef1 = "1";

            // Slot length in minutes. The query treats each ind as a 30-minute slot and merges
            // interval/30 slots into one output row, so "30" keeps one slot per row and gives 48
            // rows per day.
            string interval = "30";
            
            // Half-open range ending one day after _dtEnd, so the slots of the end day fall
            // inside.
            condDt = "dt>=" + MainVar.DateToDateFormat(_dtStart) + " and dt<" + MainVar.DateToDateFormat(_dtEnd.AddDays(1));
            // Same value as datesCount: the number of date columns under each feeder-dr header
            // column, used to split widths.
            countCells = (_dtEnd.Date - _dtStart.Date).Days + 1;
           

            // 4. Формируем таблицу с условиями для группировки.
            tblResult = "tblResult";


           // Database expression that turns dt into its date string. It is selected as dts and
           // grouped on, so each output row belongs to one day, and dts is later matched against
           // the dd.MM.yyyy part of gridSut column names.
           var tms = MainVar.DbDateToDbDateStr("dt");
           // Inner query: for each feeder, dr, day and slot group, it sums the stored values,
           // keeps the max rcode and the earliest dt, and computes the slot number ind. {6} adds
           // trunc on Oracle so the slot division is an integer one, and {4} restricts to the one
           // feeder and the cleaned dr list; with interval 30, (ind-1)/(30/30) leaves each slot
           // its own group.
           qry = String.Format(@"
SELECT {7} dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, tf.namefider, 1.0 as koef,
	sum(real_val) as real_val, sum(real_val2) as real_val2, sum(real_val - real_val2) as loss, max(rcode) as rcode, tg.idfiders, min(dt) as dt,
	{6}(max(ind - 1) / ({1} / 30) + 1) as ind, dr, ({1:G} / 30) / count(*) as cnt_koef, min(val_pokaz) as val_pokaz, max(tf.etype) as etype, sum(val) as val, sum(pr_val) as pval
FROM d_gr30 tg, t_fiders tf
WHERE tg.idfiders = tf.idfiders AND {2}{4}{5}
GROUP BY tg.idfiders, namefider, {7}, dr, {6}((ind - 1) / ({1} / 30))",
                MainVar.FuncPrefix, interval, condDt, String.Empty, string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", _fider, SanitizeIdList(_sDr)), String.Empty, MainVar.cDB_TYPE == "ORA" ? "trunc" : String.Empty, tms);
            // Outer query wraps the inner one and rounds real_val and real_val2 to 5 decimals in
            // the active database's syntax (str() on MS, round() elsewhere), then divides by 1. It
            // attaches the zone color for the slot and month from v_zones of tree 0, and the
            // sortnum from t_conftree for FIDER or CALCDATA nodes; both joins are LEFT, so color
            // and sortnum can be null.
            qry = string.Format(@"
SELECT dts, g.tms, g.namefider, {0}/{6} as real_val2, g.idfiders, g.dt, g.ind, g.dr, g.cnt_koef, g.rcode, g.val_pokaz / {6} as val_pokaz, val/{6} as val, z.color, ct.sortnum, etype{1}, pval/{6} as pval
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
  MainVar.cDB_TYPE == "MS" ? string.Format("cast(str(g.real_val2 * {0}, 15, 5) as float)", koef1) : string.Format("cast(round(g.real_val2 * {0} , 5) as float)", koef1),
  string.Format(", {0} / {1} as real_val, g.loss / {1} as loss", (MainVar.cDB_TYPE == "MS") ? string.Format("cast(str(g.real_val * {0}, 15, 5) as float)", koef1) : string.Format("cast(round(g.real_val * {0} , 5) as float)", koef1), 1),
  qry, 0,
   interval,
   MainVar.cDB_TYPE == "ORA" ? "extract(month from g.dt)" : MainVar.cDB_TYPE == "MS" ? "month(g.dt)" : "DATE_PART('MONTH', g.dt)", 1
  );


            // On failure the grids stay cleared and empty.
            if (!_dm.ExecQry(_ds, tblResult, qry))
                return;

            if (_ds.Tables[tblResult].Rows.Count == 0) return;

            // Distinct feeders and dr codes present in the result; they fix the order of every
            // column built below.
            var fiderSortNum = new List < FiderNameSortNum >();
            var dayIndexes   = new List<int>();

            // Column 0 of both grids holds the labels; it is frozen so it stays visible while
            // scrolling horizontally.
            gridSutHeaders.Columns.Add("tms", CommonResource.cPath);
            gridSutHeaders.Columns["tms"].Frozen = true;
            gridSutHeaders.Columns["tms"].SortMode =  DataGridViewColumnSortMode.NotSortable;
            gridSutHeaders.Columns["tms"].Width = 105;
            gridSutHeaders.Columns["tms"].Resizable = DataGridViewTriState.False;

            gridSutHeaders.ColumnHeadersVisible = true;
            
            
            gridSut.Columns.Add("tms", CommonResource.lblTimeSlashData);
            gridSut.Columns["tms"].Width = gridSutHeaders.Columns["tms"].Width;
            gridSut.Columns["tms"].Frozen = true;
            gridSut.Columns["tms"].DefaultCellStyle.BackColor = Color.AliceBlue;
            gridSut.Columns["tms"].SortMode = DataGridViewColumnSortMode.NotSortable;

           foreach (DataRow row in _ds.Tables[tblResult].Rows)
            {
       
                // Keeps the first occurrence of each dr and of each idfiders; a feeder's name,
                // sortnum and etype come from its first row.
                if (!dayIndexes.Contains(Convert.ToInt32(row["dr"])))
                        dayIndexes.Add(Convert.ToInt32(row["dr"]));
                    
                int idfiders = Convert.ToInt32(row["idfiders"]);

                if (fiderSortNum.Where(f => f.id == idfiders).Count() == 0)
                    fiderSortNum.Add(new FiderNameSortNum(Convert.ToInt32(row["idfiders"]), row["namefider"].ToString(), Convert.ToInt64(row["sortnum"]), Convert.ToByte( row["etype"])));
            }

                // One slot per feeder-dr column, plus slot 0 for the label column and a trailing
                // slot left null.
                object[] objHeaders = new object[fiderSortNum.Count * dayIndexes.Count + 2];
                object[] objSubHeaders = new object[fiderSortNum.Count * dayIndexes.Count + 2];
                int j = 0;
                objHeaders[0] = CommonResource.cPoint;
                objSubHeaders[0] = CommonResource.lblDr;
                objHeaders[objHeaders.Length - 1] = objSubHeaders[objSubHeaders.Length - 1] = null;

                // Both lists are sorted before any column is built, so columns run by feeder
                // sortnum ascending and, within each feeder, by dr ascending; gridSut uses the
                // same order, which the width split below relies on.
                dayIndexes.Sort();
                fiderSortNum.Sort(new Comparison<FiderNameSortNum>((f1, f2) => f1.sortNum == f2.sortNum ? 0 : f1.sortNum > f2.sortNum ? 1 : -1));
            
                foreach (FiderNameSortNum fs in fiderSortNum)
                {
                    // Two database queries per feeder: the path becomes the header column caption,
                    // and the serial is shown in brackets after the feeder name.
                    String pathFider = GetFiderPath(fs.id);
                    String schet = GetSchetSerial(fs.id);
                    foreach (int drIndex in dayIndexes)
                    {
                        

                        // Unit suffix by etype: 1 gives "*" plus the hour word, combined with the
                        // W or Var prefix below; 2, 3 and 7 give cubic meters; 4 gives GKal*hour;
                        // 5 depends on dr (1 gives kg per hour, other codes kVt per hour); 8 gives
                        // Pa; any other type gets no unit.
                        var em = String.Empty;
                        if (fs.eType == 1)
                        {
                            em = "*" + CommonResource.lblMultiplyHour;
                        }
                        else
                        {
                            switch (fs.eType)
                            {
                 
                                case 2:
                                    em = CommonResource.lblCubicMeter;
                                    break;
                                case 3:
                                    em = CommonResource.lblCubicMeter;
                                    break;
                                case 4:
                                    em = CommonResource.lblGKal + "*" + CommonResource.lblHour;
                                    break;
                                case 5:
                                    em = (drIndex==1) ? CommonResource.kg + "/" + CommonResource.lblHour : CommonResource.kVt + "/" + CommonResource.lblHour;
                                    break;
                                case 7:
                                    em = CommonResource.lblCubicMeter;
                                    break;
                                case 8:
                                    em = CommonResource.Pa;
                                    break;
                                default:
                                    em = String.Empty;
                                    break;
                            }
                        }
                        
                        // Header column key is the feeder id and dr, for example "12_1"; the
                        // caption is the feeder path.
                        var idsdr = string.Format("{0}_{1}", fs.id, drIndex);
                     
                        gridSutHeaders.Columns.Add(idsdr, pathFider);
                        gridSutHeaders.Columns[idsdr].SortMode = DataGridViewColumnSortMode.NotSortable;
                        gridSutHeaders.Columns[idsdr].FillWeight = 1f;
                        // One day gives 150, two days give 200, and more days give 85 each, so 4
                        // days give 340; this width is later split across that group's date
                        // columns in gridSut.
                        gridSutHeaders.Columns[idsdr].Width = datesCount == 2 ? 200 : datesCount == 1 ? 150 : 85 * datesCount;
                   
                        // j advances once per feeder-dr column, so slot j matches header column j.
                        objHeaders[++j] =
                            string.Format("{0} ({1})",fs.name, schet);
                        
                        // For etype 1, the subheader is the direction text plus a unit built from
                        // GetM_or_k, using cW for dr 1 or 2 and cVar for other codes; other types
                        // show the raw dr code and the unit.
                        objSubHeaders[j] = fs.eType == 1
                            ? string.Format(
                                "{0} ({1})",
                                MainVar.DirectionToStr(drIndex),
                                (drIndex == 1 || drIndex == 2)
                                    ? string.Format("{0}" + CommonResource.cW + "{1}",
                                        MainVar.GetM_or_k(),
                                        em)
                                    : string.Format("{0}" + CommonResource.cVar + "{1}",
                                        MainVar.GetM_or_k(),
                                        em))
                            : string.Format("{0} ({1})", drIndex, em);

                        // One data column per day, keyed by feeder id, dr and the day in
                        // dd.MM.yyyy; the result rows and both total rows find their cells by this
                        // exact key.
                        for (DateTime dt = _dtStart.Date;
                            dt <= _dtEnd.Date;
                            dt = dt.AddDays(1))
                        {
                            idsdr = String.Format("{0}_{1}_{2}", fs.id, drIndex, dt.ToString("dd.MM.yyyy"));

                            gridSut.Columns.Add(idsdr, dt.ToShortDateString());
                            gridSut.Columns[idsdr].DefaultCellStyle.Alignment =
                                DataGridViewContentAlignment.MiddleRight;
                            gridSut.Columns[idsdr].SortMode = DataGridViewColumnSortMode.NotSortable;
                            gridSut.Columns[idsdr].FillWeight = 1f;
                            gridSut.Columns[idsdr].Tag = 5;
                        }
                    }
                }
                // Row 0 holds feeder names with serials, and row 1 holds the direction or dr with
                // its unit.
                gridSutHeaders.Rows.Add(objHeaders);
                gridSutHeaders.Rows.Add(objSubHeaders);
 
                // Clears the default selection of the first cell.
                gridSutHeaders.Rows[0].Cells[0].Selected = false;

                // Without _isDay, no slot rows are made and no per-slot values are shown; only the
                // total rows follow.
                if (_isDay)
                {
                    var currentRow = 0;
                    // Walks one day from midnight in interval steps, giving 48 rows for 30 minutes
                    // with labels like "00:00-00:30"; a row's index plus 1 equals the query's ind.
                    DateTime dt = new DateTime(1, 1, 1, 0, 0, 0);
                    while (dt < new DateTime(1, 1, 2, 0, 0, 0))
                    {
                        String tm = String.Format("{0:HH:mm}-{1:HH:mm}", dt, dt.AddMinutes(Convert.ToDouble(interval)));
                        currentRow = gridSut.Rows.Add();
                        gridSut.Rows[currentRow].Cells["tms"].Value = tm;
                        dt = dt.AddMinutes(Convert.ToDouble(interval));
                    }
                    // The last label would read "23:30-00:00" because HH:mm wraps at midnight, so
                    // it is rewritten as "23:30-24:00".
                    gridSut.Rows[currentRow].Cells["tms"].Value = String.Format(
                        "{0:HH:mm}{1}",
                        new DateTime(1, 1, 2, 0, 0, 0).AddMinutes(-Convert.ToDouble(interval)),
                        "-24:00");

                  foreach (var row in _ds.Tables[tblResult].Rows)
                  {
                      // ind is 1-based; slots beyond the number of rows are dropped.
                      int ind = Convert.ToInt32(((DataRow) row)["ind"]);
                      if (ind > gridSut.Rows.Count)
                          continue;

                      // Picks the cell by feeder, dr and the dts day string. For etype 1 that key
                      // is used directly; for other types it is used only if such a column exists,
                      // and otherwise the key without dr is looked up.
                      var cell =
                          (Convert.ToByte(((DataRow)row)["etype"]) == 1 || gridSut.Columns.Contains(String.Format("{0}_{1}_{2}",
                                 ((DataRow) row)["idfiders"], ((DataRow) row)["dr"], ((DataRow) row)["dts"])))
                              ? gridSut.Rows[ind - 1].Cells[
                                  String.Format("{0}_{1}_{2}", ((DataRow) row)["idfiders"], ((DataRow) row)["dr"],
                                      ((DataRow) row)["dts"])]
                              : gridSut.Rows[ind - 1].Cells[String.Format("{0}_{1}", ((DataRow) row)["idfiders"],
                                      ((DataRow) row)["dts"])];
                    
                      // The forecast view shows pval and the normal view shows real_val; the
                      // background reflects rcode whenever Rcode2Color maps it to a color.
                      cell.Value = _isProg ? ((DataRow) row)["pval"] : ((DataRow) row)["real_val"];

                      var color = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(((DataRow) row)["rcode"]));
                      if (color != Color.Empty)
                          cell.Style.BackColor = color;

                  }
                }
               
                // Re-syncs the label column width from the header grid.
                var idStgTmp = gridSutHeaders.Columns["tms"].Width;
                gridSut.Columns["tms"].Width = idStgTmp;

                if (_ds.Tables[tblResult].Rows.Count > 0)
                {
                    // Header column i (counting from 1) owns gridSut columns (i-1)*countCells+1 to
                    // i*countCells; each gets width/countCells, and the remainder goes to the
                    // group's first column. With 3 days and width 255, i=2 covers columns 4, 5 and
                    // 6 at 85 each; the loop runs before ForScroll is added, so it covers only the
                    // feeder-dr columns.
                    for (int i = 1; i < gridSutHeaders.Columns.Count; i++)
                    {
                        int w = gridSutHeaders.Columns[i].Width / countCells;
                        for (int j1 = 0; j1 < countCells; j1++)
                            gridSut.Columns[i * countCells + j1 - (countCells - 1)].Width = w;
                        
                        if (gridSutHeaders.Columns[i].Width > (w * countCells))
                            gridSut.Columns[(i * countCells) - (countCells - 1)].Width +=
                                gridSutHeaders.Columns[i].Width -
                                (w * countCells);
                    }
                }
            
                // Spacer header column as wide as a vertical scroll bar, so the header grid lines
                // up when gridSut shows its scroll bar; its visibility is set in
                // gridSutHeaders_ColumnWidthChanged.
                gridSutHeaders.Columns.Add("ForScroll", string.Empty);
                gridSutHeaders.Columns["ForScroll"].Width = SystemInformation.VerticalScrollBarWidth;

                // With exactly 3 columns (the label plus two days), the second day copies the
                // first day's width. Otherwise column 2 is widened to column 3 if it is narrower,
                // and the empty catch absorbs an index out of range when fewer than four columns
                // exist.
                if (gridSut.Columns.Count > 1 && gridSut.Columns.Count != 3)
                {
                    try
                    {
                        gridSut.Columns[2].Width = (gridSut.Columns[2].Width < gridSut.Columns[3].Width) ? gridSut.Columns[3].Width : gridSut.Columns[2].Width;
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
                else
                    if (gridSut.Columns.Count == 3)
                    {
                        gridSut.Columns[2].Width = gridSut.Columns[1].Width;
                    }
                    else
                        gridSut.Columns[1].Width = gridSutHeaders.Columns[1].Width;

                // Two summary rows at the bottom: the second to last gets per-feeder, per-dr,
                // per-day sums, and the last gets one grand total per dr.
                gridSut.Rows.Add(2);
                gridSut.Rows[gridSut.Rows.Count - 2].Cells[0].Value = CommonResource.cOverall;
                gridSut.Rows[gridSut.Rows.Count - 2].DefaultCellStyle.BackColor = Color.Khaki;
                gridSut.Rows[gridSut.Rows.Count - 1].Cells[0].Value = CommonResource.mAllOverall;
                gridSut.Rows[gridSut.Rows.Count - 1].DefaultCellStyle.BackColor = Color.SandyBrown;

                // prec 5 matches the rounding done in the query.
                var fieldName = _isProg ? "pval" : "real_val";
                const int prec = 5;
                var dtStart = _dtStart;

                foreach (var dayIndex in dayIndexes)
                {
                    // Sum over all rows of this dr. Compute returns null when no row matches,
                    // .Value then throws, and the catch turns that into 0; the total is written
                    // only into the first feeder's column for the first date.
                    var firstSum = Compute(_ds.Tables[tblResult], Operations.Plus, fieldName,
                       string.Format("dr = {0}", dayIndex), prec);
                    try
                    {
                        firstSum = Math.Round(firstSum.Value, prec, MidpointRounding.ToEven);
                    } catch (Exception ex2)
                    {
                        firstSum = 0.0;
                    }
                    
                    gridSut.Rows[gridSut.Rows.Count - 1].
                                Cells[String.Format("{0}_{1}_{2}", fiderSortNum[0].id, dayIndex, dtStart.ToString("dd.MM.yyyy"))].
                                Value = firstSum;

                    foreach (var fider in fiderSortNum)
                    {
                        for (DateTime dt = _dtStart.Date;
                             dt <= _dtEnd.Date;
                             dt = dt.AddDays(1))
                        {
                            // Sum per feeder, dr and day, using the same dts string match as the
                            // cell lookup; a day with no rows shows 0.
                            var summ = Compute(_ds.Tables[tblResult], Operations.Plus, fieldName,
                                String.Format("idfiders = {0} AND dr = {1} AND dts = '{2}'", fider.id, dayIndex, dt.ToString("dd.MM.yyyy")), prec);
                            try
                            {
                                summ = Math.Round(summ.Value, prec, MidpointRounding.ToEven);
                            } catch (Exception ex2)
                            {
                                summ = 0.0;
                            }

                            gridSut.Rows[gridSut.Rows.Count - 2].
                                Cells[String.Format("{0}_{1}_{2}", fider.id, dayIndex, dt.ToString("dd.MM.yyyy"))].
                                Value = summ;
                        }
                    }
                }
            
            // Runs the width handler once with header column 1, which spreads that column's width
            // over all gridSut data columns and syncs the spacer column and the scroll offset.
            gridSutHeaders_ColumnWidthChanged(gridSutHeaders,
                new DataGridViewColumnEventArgs(gridSutHeaders.Columns[1]));
        }

        /// <summary>
        /// Calls the database function fgetfiderpath for the feeder (second argument 0) into the
        /// shared table "fiderpath"; returns the first column of row 0, or an empty string when the
        /// query fails or returns no rows.
        /// </summary>
        protected string GetFiderPath(int fiderId)
        {
            var query = string.Format("SELECT {0}fgetfiderpath({1}, 0) as pathfider{2}", MainVar.FuncPrefix, fiderId,
                                 MainVar.OraDual);
            return _dm.ExecQry(_ds, "fiderpath", query)
                ? _ds.Tables["fiderpath"].Rows.Count > 0
                ? ((DataRow)_ds.Tables["fiderpath"].Rows[0])[0].ToString()
                : string.Empty
                : string.Empty;
        }

        /// <summary>
        /// Reads the serial of the schet that fgetidschet returns for the feeder, cast to text
        /// (varchar2(20) on Oracle, varchar elsewhere), through _dm.GetString.
        /// </summary>
        private string GetSchetSerial(int fiderId)
        {
            string query = string.Format("SELECT cast(serial as {2}) FROM t_schet WHERE idschet = {1}fgetidschet({0}, null)",
                                 fiderId, MainVar.FuncPrefix, 
                                 MainVar.cDB_TYPE == "ORA" ?"varchar2(20)": "varchar");
            return _dm.GetString(query);
        }

        /// <summary>
        /// Aggregates one field over the rows of tbl that match a DataTable.Select filter; returns
        /// null when no row matches or the operation is unknown. DBNull counts as 0 for Plus and
        /// Avg and as 1 for Multiply, and Min and Max skip it. Plus and Multiply first round each
        /// value to prec decimals with banker's rounding, so 0.1234561 and 0.0000004 sum to
        /// 0.12346.
        /// </summary>
        protected double? Compute(DataTable tbl, Operations operation, string field, string filter, int prec)
        {
            var rows = tbl.Select(filter);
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
                    // Min and Max start from the first row, or from the opposite extreme when that
                    // row is DBNull, so any non-null row replaces the start value.
                    result = rows[0][field] == DBNull.Value ? Double.MaxValue : Convert.ToDouble(rows[0][field]);
                    break;
                case Operations.Max:
                    result = rows[0][field] == DBNull.Value ? Double.MinValue : Convert.ToDouble(rows[0][field]);
                    break;
                case Operations.Avg:
                    result = 0;
                    break;
                default:
                    return null;
            }

            foreach (var row in rows)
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
                        if (row[field] != DBNull.Value && result > Convert.ToDouble(row[field]))
                            result = Convert.ToDouble(row[field]);
                        break;
                    case Operations.Max:
                        if (row[field] != DBNull.Value && result < Convert.ToDouble(row[field]))
                            result = Convert.ToDouble(row[field]);
                        break;
                    case Operations.Avg:
                        result += row[field] == DBNull.Value ? 0 : Convert.ToDouble(row[field]);
                        break;
                }
            }

            // Avg divides by every matching row, nulls included, so 2, null and 4 average to 2.
            return operation == Operations.Avg ? result / rows.Length : result;
        }

        /// <summary>
        /// Синхронизация ширины столбцов таблицы
        /// </summary>
        private void gridSutHeaders_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Needs at least one data column besides the label column.
            if (gridSut.Columns.Count <= 1)
                return;

            try
            {
                // Splits the changed header column's width evenly over all data columns and gives
                // the last one the remainder, so width 100 over 3 columns gives 33, 33 and 34.
                var cnt = gridSut.Columns.Count - 1;
                for (int i = 1; i <= cnt; i++)
                {
                    gridSut.Columns[i].Width = e.Column.Width / cnt;
                }
                gridSut.Columns[cnt].Width = e.Column.Width - ((e.Column.Width / cnt) * (cnt - 1));
            }
            catch
            {
                
            }

            try
            {
                // Shows the spacer column only when the data grid's preferred width, less one
                // scroll bar width, reaches its actual width.
                gridSutHeaders.Columns["ForScroll"].Visible = gridSut.PreferredSize.Width - SystemInformation.VerticalScrollBarWidth
                                                              >= gridSut.Width;
            }
            catch
            {
                
            }

            // Copies the data grid's horizontal scroll offset so that both grids stay aligned.
            gridSutHeaders.HorizontalScrollingOffset = gridSut.HorizontalScrollingOffset;
        }

        /// <summary>
        /// Forces the header row back to 24 whenever it changes, which keeps the three-row height
        /// set in RefreshTextData valid.
        /// </summary>
        private void gridSutHeaders_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            ((KryptonDataGridView)sender).ColumnHeadersHeight = 24;
        }

        /// <summary>
        /// Saves the location and size for the next load.
        /// </summary>
        private void fViewBalanceRPDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            Config.Instance.ViewBalanceRPDetailsLocation = Location;
            Config.Instance.ViewBalanceRPDetailsSize = Size;
        }

        #endregion Методы

        /// <summary>
        /// Disposes the designer container when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// gridSutHeaders is docked to the top with no scroll bars, and gridSut fills the rest;
        /// gridSut is added to the panel first, so it is docked last and takes only the space left
        /// under the header grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel1 = new KryptonPanel();
            this.gridSut = new KryptonDataGridView();
            this.gridSutHeaders = new KryptonDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.gridSut);
            this.kryptonPanel1.Controls.Add(this.gridSutHeaders);
            this.kryptonPanel1.Dock = DockStyle.Fill;
            this.kryptonPanel1.Location = new Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new Size(675, 327);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // gridSut
            // 
            this.gridSut.AllowUserToAddRows = false;
            this.gridSut.AllowUserToDeleteRows = false;
            this.gridSut.AllowUserToResizeColumns = false;
            this.gridSut.AllowUserToResizeRows = false;
            this.gridSut.ColumnHeadersHeight = 24;
            this.gridSut.Dock = DockStyle.Fill;
            this.gridSut.GridStyles.Style = DataGridViewStyle.Custom1;
            this.gridSut.GridStyles.StyleBackground = PaletteBackStyle.GridBackgroundCustom1;
            this.gridSut.GridStyles.StyleColumn = GridStyle.Custom1;
            this.gridSut.GridStyles.StyleDataCells = GridStyle.Custom1;
            this.gridSut.GridStyles.StyleRow = GridStyle.Custom1;
            this.gridSut.Location = new Point(0, 75);
            this.gridSut.Name = "gridSut";
            this.gridSut.ReadOnly = true;
            this.gridSut.RowHeadersWidth = 15;
            this.gridSut.RowTemplate.Height = 24;
            this.gridSut.Size = new Size(675, 252);
            this.gridSut.TabIndex = 16;
            // 
            // gridSutHeaders
            // 
            this.gridSutHeaders.AllowUserToAddRows = false;
            this.gridSutHeaders.AllowUserToDeleteRows = false;
            this.gridSutHeaders.AllowUserToResizeRows = false;
            this.gridSutHeaders.ColumnHeadersHeight = 24;
            this.gridSutHeaders.Dock = DockStyle.Top;
            this.gridSutHeaders.GridStyles.Style = DataGridViewStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleBackground = PaletteBackStyle.GridBackgroundCustom1;
            this.gridSutHeaders.GridStyles.StyleColumn = GridStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleDataCells = GridStyle.Custom1;
            this.gridSutHeaders.GridStyles.StyleRow = GridStyle.Custom1;
            this.gridSutHeaders.Location = new Point(0, 0);
            this.gridSutHeaders.Name = "gridSutHeaders";
            this.gridSutHeaders.ReadOnly = true;
            this.gridSutHeaders.RowHeadersWidth = 15;
            this.gridSutHeaders.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSutHeaders.RowTemplate.Height = 24;
            this.gridSutHeaders.ScrollBars = ScrollBars.None;
            this.gridSutHeaders.Size = new Size(675, 75);
            this.gridSutHeaders.TabIndex = 15;
            this.gridSutHeaders.ColumnHeadersHeightChanged += new EventHandler(this.gridSutHeaders_ColumnHeadersHeightChanged);
            this.gridSutHeaders.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.gridSutHeaders_ColumnWidthChanged);
            // 
            // fViewBalanceRPDetails
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(675, 327);
            this.Controls.Add(this.kryptonPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fViewBalanceRPDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Суточный график";
            this.Load += new EventHandler(this.fViewBalanceRPDetails_Load);
            this.Activated += new EventHandler(this.fViewBalanceRPDetails_Activated);
            this.FormClosing += new FormClosingEventHandler(this.fViewBalanceRPDetails_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSutHeaders)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Aggregations understood by Compute.
        /// </summary>
        protected enum Operations { Plus, Multiply, Min, Max, Avg }

        /// <summary>
        /// One entry per distinct idfiders in the result: its name, its sortnum for column order,
        /// and its etype for the unit label.
        /// </summary>
        private class FiderNameSortNum
        {
            public readonly int id;
            public readonly String name;
            public readonly Int64 sortNum;
            public readonly byte eType;

            public FiderNameSortNum(int id, String name, Int64 sortNum, byte eType)
            {
                this.id = id;
                this.name = name;
                this.sortNum = sortNum;
                this.eType = eType;
            }
        }
    }
}

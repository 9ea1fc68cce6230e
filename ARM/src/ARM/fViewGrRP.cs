/*
 * Shows, for one chosen day, an hour-by-hour table of a calculated parameter and the fiders that
 * make it up, plus a chart of the same data. RefreshGrid reads the selected tree node and lets
 * doPrepList walk formula membership recursively to collect every fider id valid on that day. It
 * then loads hourly sums from d_gr30 into ds, and doGrd walks the same formulas again to add
 * indented grid rows per fider and direction code. CreateGraph later reads ids and directions back
 * from the grid row tags, queries data per fider and draws lines or bars in whichever ZedGraph
 * control is active. Shared fields such as sIdFiders, is25, nLev and selSource carry state between
 * these steps, so RefreshGrid must run before doGrd reads ds and before CreateGraph reads the
 * tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ZedGraph;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Форма просмотра баланса потребления (выработки) ЭЭ.
    /// </summary>
    public class fViewGrRP : fBaseViewForm
    {
        /// <summary>
        /// True only when the source panel is shown and the selection holds more than one entry, or
        /// a single entry other than 0; for example [0] gives false and [10100] gives true. When
        /// true, RefreshGrid adds the whole tree once per source, and direction texts are built
        /// with the source flag set.
        /// </summary>
        private bool isCheckSource
        {
            get
            {
                return panSource.Visible && (selSource.Count > 1 || (selSource.Count == 1 && !selSource.Contains(0)));
            }
        }
        /// <summary>
        /// Passed to MainVar.DirectionToLabelEType in CreateGraph to build the Y axis title;
        /// nothing in this class changes it.
        /// </summary>
        int eType = 1; // Режим расчета
        /// <summary>
        /// Данные источника (ключ - тип источника)
        /// </summary>
        Dictionary<string, string> dicSource = new Dictionary<string, string>();

        /// <summary>
        /// Taken from MainVar.localDM in the constructor rather than from the _dm argument, which
        /// goes only to the base form; every query in this class runs through this object.
        /// </summary>
        DM dm;

        /// <summary>
        /// Set to 1 on each date change, or to 2 when the forecast box is ticked.
        /// </summary>
        int datesCount;
        /// <summary>
        /// nLev is the depth limit doGrd obeys, taken from numLevel with 0 read as 20. lastLevel
        /// and maxLastLevel record the level doGrd last entered and the largest level seen before
        /// it. rowOld is the grid row index last handled by the cell click handler.
        /// </summary>
        int nLev, lastLevel, maxLastLevel, rowOld;

		/// <summary>
		/// 25 часов выведены отдельной строкой  ("Часы перехода на зимнее время")
		/// </summary>
		private bool is25 = false;

		/// <summary>
		/// Maps each fider id to the distinct direction codes it was shown with; RefreshGrid clears
		/// it and only addToDicDR fills it.
		/// </summary>
		Dictionary<int, List<int>> dicDR = new Dictionary<int, List<int>>();
        /// <summary>
        /// strDrS is the comma list of direction codes placed in the SQL IN filter. sTemplate is
        /// the five-space indent added once per tree level below the first. strDB and strDE are
        /// dates fifty years before and after the chosen day, which doPrepList uses in place of
        /// open period bounds.
        /// </summary>
        string strDr = "1,2,3,4", strDrS = "0",
        sTemplate = "     ", strDB = "", strDE = "";

		/// <summary>
		/// Элементы дерева, которые расчитывались
		/// </summary>
		string sIdFiders = "";
		/// <summary>
		/// RefreshTextData does nothing while this is false; it starts true and the load handler
		/// sets it true again.
		/// </summary>
		bool canDo = true;
        /// <summary>
        /// Deduplicated list form of sIdFiders, passed to doGrd so that only members accepted by
        /// doPrepList get rows.
        /// </summary>
        List<string> listIdFiders = new List<string>();
        /// <summary>
		/// Список всех возможных направлений для направлений поиска - Прием, Отдача, ТН, ВЛ.
		/// </summary>
		List<string> listDr = new List<string>() { "1", "2", "3", "4" },
                     listDrS = new List<string>() { "1", "2", "3", "4" };

        //Получить значения всех выбранных источноков
        List<int> selSource = new List<int>();

        /// <summary>
        /// Set in the load handler when sp_list holds a TYPESOURCE row. SetPanelsVisible shows the
        /// source panel only then, and that visibility decides isCheckSource and what getListSource
        /// returns.
        /// </summary>
        private bool useDataSources = false; //Использовать источники данных

        /// <summary>
        /// Largest curLev value reached by doPrepList during one RefreshGrid run; RefreshGrid
        /// resets it to 0.
        /// </summary>
        int countRec = 0;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_dm">Местный объект DM</param>
        /// <param name="_mainW">Ссылка на основную форму</param>
        /// <param name="_viewF">Вид формы (вкладки)</param>
        public fViewGrRP(DM _dm, object _mainW, object _viewF, bool _isCalc)
            : base(_dm, _mainW, _viewF, _isCalc)
        {
            // Controls must exist before SetLang writes localized texts into them.
            InitializeComponent();
            SetLang();
            dm = MainVar.localDM;
        }
        //Установить язык
        public void SetLang()
        {
            // Each Items[n] assignment below replaces the designer item in the same position, so
            // the designer lists must keep at least as many entries as the highest index used
            // here.
            Text = CommonResource.txtBalansRP;
            labdtBeg.Values.Text = CommonResource.lblPeriodStart;
            rbKW.Text = CommonResource.kVt;
            rbMW.Text = CommonResource.MVt;
            cbUseDt.Text = CommonResource.cbByDate;
            btDelYearB_Potr.Text = "-" + CommonResource.btYear;
            btAddYearB_Potr.Text = "+" + CommonResource.btYear;
            cbUsePred.Text = CommonResource.cForecast;
            lbSource.Text = CommonResource.txtDataSource2;
            lbLevel.Text = CommonResource.txtLevel;
            lbFullD.Text = CommonResource.cCont;
            // Index 0 is the unfiltered choice and index 1 the incomplete-data choice, in the
            // designer order.
            cbFullD.Items[0] = CommonResource.cAll;
            cbFullD.Items[1] = CommonResource.rctDataNotFull;
            // Assigning the index raises the combo's SelectedIndexChanged handler, already wired
            // by InitializeComponent, so RefreshDataRP runs during construction.
            cbFullD.SelectedIndex = 0;
            // Header of the name column joins the parameter caption and the tree caption with a
            // slash.
            grdBalance.Columns["fname"].HeaderText = CommonResource.tabCalcPar + "/" + CommonResource.tabTreeFider;
            grdBalance.Columns["dr"].HeaderText = CommonResource.cDr;
            // Index 0 is the whole period, and indices 1 to 13 step down from a day to one hour.
            // The designer list has exactly fourteen entries, so 13 is the last valid index.
            cbbGraphWidth.Items[0] = CommonResource.cbbAllPeriod;
            cbbGraphWidth.Items[1] = CommonResource.cbbDayPeriod;
            cbbGraphWidth.Items[2] = CommonResource.cbbHalfDayPeriod;
            cbbGraphWidth.Items[3] = CommonResource.cbb11hPeriod;
            cbbGraphWidth.Items[4] = CommonResource.cbb10hPeriod;
            cbbGraphWidth.Items[5] = CommonResource.cbb9hPeriod;
            cbbGraphWidth.Items[6] = CommonResource.cbb8hPeriod;
            cbbGraphWidth.Items[7] = CommonResource.cbb7hPeriod;
            cbbGraphWidth.Items[8] = CommonResource.cbb6hPeriod;
            cbbGraphWidth.Items[9] = CommonResource.cbb5hPeriod;
            cbbGraphWidth.Items[10] = CommonResource.cbb4hPeriod;
            cbbGraphWidth.Items[11] = CommonResource.cbb3hPeriod;
            cbbGraphWidth.Items[12] = CommonResource.cbb2hPeriod;
            cbbGraphWidth.Items[13] = CommonResource.cbb1hPeriod;

            // The second toolbar's combo gets the same fourteen labels, so both charts offer
            // identical window widths.
            cbbGraphWidth2.Items[0] = CommonResource.cbbAllPeriod;
            cbbGraphWidth2.Items[1] = CommonResource.cbbDayPeriod;
            cbbGraphWidth2.Items[2] = CommonResource.cbbHalfDayPeriod;
            cbbGraphWidth2.Items[3] = CommonResource.cbb11hPeriod;
            cbbGraphWidth2.Items[4] = CommonResource.cbb10hPeriod;
            cbbGraphWidth2.Items[5] = CommonResource.cbb9hPeriod;
            cbbGraphWidth2.Items[6] = CommonResource.cbb8hPeriod;
            cbbGraphWidth2.Items[7] = CommonResource.cbb7hPeriod;
            cbbGraphWidth2.Items[8] = CommonResource.cbb6hPeriod;
            cbbGraphWidth2.Items[9] = CommonResource.cbb5hPeriod;
            cbbGraphWidth2.Items[10] = CommonResource.cbb4hPeriod;
            cbbGraphWidth2.Items[11] = CommonResource.cbb3hPeriod;
            cbbGraphWidth2.Items[12] = CommonResource.cbb2hPeriod;
            cbbGraphWidth2.Items[13] = CommonResource.cbb1hPeriod;

            // Index 1 selects the one-day window. Each assignment raises the combo's
            // SelectedIndexChanged handler, which runs ScaleRecalculation on the matching chart.
            cbbGraphWidth.SelectedIndex = 1;
            cbbGraphWidth2.SelectedIndex = 1;

            // Tooltips for the first toolbar, which belongs to the chart under the grid.
            btGr1p.ToolTipText = CommonResource.btnLinearGr;
            btGr2p.ToolTipText = CommonResource.btnColumnGr;
            btGr3p.ToolTipText = CommonResource.btnRoundGr;
            btLineIncreasePotr.ToolTipText = CommonResource.btnIncLineWidth;
            btLineDecreasePotr.ToolTipText = CommonResource.btnDecLineWidth;
            btGraphLineType.ToolTipText = CommonResource.btnLineType;
            mnGraphLineStandart.Text = CommonResource.mnPlain;
            mnGraphLineSmoothing.Text = CommonResource.mnSmoothing;
            mnGraphLineHisto.Text = CommonResource.mnGistogram;
            chbNodes.ToolTipText = CommonResource.cDisableNodeIcons;
            tsbLegend.ToolTipText = CommonResource.btnHideLegend;

            // Same texts for the second toolbar, which belongs to the chart on its own tab.
            btGr1p2.ToolTipText = CommonResource.btnLinearGr;
            btGr2p2.ToolTipText = CommonResource.btnColumnGr;
            btGr3p2.ToolTipText = CommonResource.btnRoundGr;
            btLineIncreasePotr2.ToolTipText = CommonResource.btnIncLineWidth;
            btLineDecreasePotr2.ToolTipText = CommonResource.btnDecLineWidth;
            btGraphLineType2.ToolTipText = CommonResource.btnLineType;
            mnGraphLineStandart2.Text = CommonResource.mnPlain;
            mnGraphLineSmoothing2.Text = CommonResource.mnSmoothing;
            mnGraphLineHisto2.Text = CommonResource.mnGistogram;
            chbNodes2.ToolTipText = CommonResource.cDisableNodeIcons;
            tsbLegend2.ToolTipText = CommonResource.btnHideLegend;

            // Titles of the two navigator pages: text with inline chart, and chart only.
            tabTextGr.Text = CommonResource.tabText;
            tabGrGr.Text = CommonResource.tabGraph;

            // These two boxes add the serial number and the path to leaf names built in doGrd.
            cbSerial.Text = CommonResource.LSer;
            cbPath.Text = CommonResource.cbPath;
        }

        #region Загрузка формы
        /// <summary>
        /// Restores saved control states and decides whether the source panel is shown.
        /// </summary>
        private void fViewGrRP_Load(object sender, EventArgs e)
        {
            // The date handler is detached while settings are restored, so no date-driven refresh
            // runs in between. Handlers of the check boxes and numLevel stay attached and can
            // still fire when their values are restored.
            dtPotrBeg.ValueChanged -= dtPotrBeg_ValueChanged;

            MainVar.FixFormIcon(this);
            // Fills cbSource with source types before getListSource or RefreshGrid read its
            // selection.
            MainVar.LoadSourceTypes(true,cbSource,MainVar.SourceGroup.All,false);

            // Only existence is tested here; no source type values are read.
            useDataSources = dm.Exists("select 1 from sp_list where denom='TYPESOURCE'");

            // Restoring happens only when window settings are kept; otherwise the designer
            // defaults stay.
            if (Config.Instance.saveWins)
            {
                rbMW.Checked = Config.Instance.UseMW;
                cbUseDt.Checked = Config.Instance.balRpCbUseDtChecked;
                cbUsePred.Checked = Config.Instance.balRpCbPrognozChecked;
                // The stored level is assigned straight to numLevel, whose designer range is 0 to
                // 10.
                numLevel.Value = Config.Instance.balRpNumLevelG;
                cbPath.Checked = Config.Instance.fViewGrRPCbPath;
                cbSerial.Checked = Config.Instance.fViewGrRPCbSerial;
                cbShowTabG.Checked = Config.Instance.fViewGrRPcbShowTabG;
            }

            // Reattached only after all restored values are in place.
            dtPotrBeg.ValueChanged += dtPotrBeg_ValueChanged;

            // canDo and panel visibility are set last, once useDataSources is known.
            canDo = true;
            SetPanelsVisible();
        }

        /// <summary>
        /// Writes back the same control states the load handler restored and persists them with
        /// Config.Instance.Save; nothing is written when window settings are not kept.
        /// </summary>
        private void fViewGrRP_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Config.Instance.saveWins)
            {
                Config.Instance.UseMW = rbMW.Checked;
                Config.Instance.balRpCbUseDtChecked = cbUseDt.Checked;
                Config.Instance.balRpCbPrognozChecked = cbUsePred.Checked;
                Config.Instance.balRpNumLevelG = numLevel.Value;
                Config.Instance.fViewGrRPCbPath = cbPath.Checked;
                Config.Instance.fViewGrRPCbSerial = cbSerial.Checked;
                Config.Instance.fViewGrRPcbShowTabG = cbShowTabG.Checked;
                Config.Instance.fViewGrRPcbShowTabG = cbShowTabG.Checked;
                Config.Instance.Save();
            }
        }
        #endregion


        #region Обновление окна
        /// <summary>
        /// Обновление данных.
        /// </summary>
        public override void RefreshTextData()
        {
            // Returns without touching the grid until the form allows it.
            if (!canDo) return;
            // The previous cursor is restored in finally, so a failing query does not leave the
            // wait cursor showing.
            Cursor oldc = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                RefreshGrid();
            }
            finally
            {
                Cursor.Current = oldc;
            }
            // Runs after the grid is filled because CreateGraph reads fider ids and directions
            // from the grid row tags; it also re-applies the tab or split layout for the current
            // cbShowTabG state.
            cbShowTabG_CheckedChanged(cbShowTabG, null);
        }
        #endregion
        #region Обновление данных
        /// <summary>
        /// SQL expression summed per hour in RefreshGrid's queries, where it is inserted as format
        /// argument {3}.
        /// </summary>
        private string MainFieldName
        {
            get
            {
                return "(tg.real_val2)";
            }
        }


        /// <summary>
        /// Appends fidID and every member of its formula that is valid on sd1 to sIdFiders, and
        /// descends into members that have a formula of their own. A member is kept when it has no
        /// period row for this formula, or when one of its period rows covers sd1 with a null
        /// datefrom or dateto replaced by strDB or strDE, so an open bound always matches. The list
        /// comes out with a leading comma and repeated ids, which RefreshGrid strips and
        /// deduplicates.
        /// </summary>
        void doPrepList(int fidID, string sd1, string sd2, int idF = 0)
        {
            // Local to this call: it starts at 1 and grows by one for each accepted member with
            // its own formula, so two such members lift it to 3.
            int curLev = 1;
            string Sql;
            // Every call adds its own id first, so the start node is always present and the later
            // Substring(1) always has a comma to strip.
            sIdFiders += "," + fidID.ToString();

            // Top-level calls pass 0 and look the formula up; recursive calls already know it from
            // the parent loop and save one query.
            if (idF == 0)
            {
                idF = dm.GetNumberNE(string.Format("select idformula from t_fiders where idfiders = {0}", fidID));
            }
            // Members exclude the fider itself, so a formula that lists its own owner does not
            // recurse into itself.
            Sql = string.Format("select idfiders from t_formula_member m  where idformula ={1}  and idfiders <> {0}",fidID,idF);
            DataTable DTN;
            DTN = dm.ExecQryNE(Sql);
		
			foreach (DataRow dr in DTN.Rows)
			{
				string idd = dr["idfiders"].ToString();
				// Read before the period test so the child's formula id can go straight into the
				// recursive call.
				Sql = string.Format("select idformula from t_fiders where idfiders = {0}", idd);
				int idFod = dm.GetNumberNE(Sql);
				// A member whose period rows all end before the chosen day, or start after it,
				// fails both tests and is left out together with its whole subtree.
				if (!dm.Exists("select 1 from t_formula_member_period where idfiders={0} and idformula={1}", idd, idF) ||
                    dm.Exists("select 1 from t_formula_member_period where idfiders ={0} and idformula = {1} " +
                    "\r\nand ({2}  between COALESCE(datefrom,{3}) and  COALESCE(dateto,{4}) )", idd, idF, sd1, strDB, strDE))
				{
					// Every accepted member is listed; only those with a formula of their own are
					// descended into.
					sIdFiders += "," + idd;
					if (idFod > 0)
					{
						curLev++;
						countRec = curLev > countRec ? curLev : countRec;
						// The recursive call adds idd again at its start, which produces the
						// duplicates removed in RefreshGrid.
						doPrepList(int.Parse(idd), sd1, sd2, idFod);
					}
				}
            }

        }

        /// <summary>
        /// Rebuilds the grid for the day in dtPotrBeg: collects direction codes and fider ids,
        /// loads hourly sums into ds, adds rows through doGrd and relabels the hour columns. A
        /// failed query returns after the rows were already cleared, leaving the grid empty.
        /// </summary>
        void RefreshGrid()
        {
            // Reset first because doPrepList only ever appends to these.
            sIdFiders = "";
            countRec = 0;
            // Interval length in minutes; the query divides it by 30 to know how many half-hour
            // ind values form one output interval, here two.
            string tempQual = "60";
            is25 = false;
            // Fills selSource, which isCheckSource and the doGrd loop below read.
            getListSource();
            //Получить список возможных направлений
            List<int> listAllIntDr = new List<int>() { 1, 2, 3, 4 };

            // Default filter is the four base direction codes; it is kept when no source adds
            // codes.
            strDrS = string.Join(",", listAllIntDr.Select(x => x.ToString()).ToList().ToArray());

            var tmpDr = new List<int>();
            // Получить список направлений, исходя из выбранных источников
            var listSources = cbSource.DataSourcesList;

            if (listSources.Contains(-1)) // В списке выбран пункт - Все
                listSources = cbSource.AllDataSourcesList; // Получить все значени из комбобокса

            if (listSources.Count > 0)
            {
                foreach (int x in listSources)
                {
                    foreach (var xx in listAllIntDr.ToArray())
                    {
                        // A direction code is the source value plus a base direction: a source
                        // value of 10100 yields 10101 to 10104, and a source value of 0 yields the
                        // plain codes 1 to 4.
                        int n = x + xx;
                        if (!tmpDr.Contains(n))
                            tmpDr.Add(n);
                    }
                }
            }
            // Only when some source produced codes does the filter switch from 1,2,3,4 to the
            // combined set.
            if (tmpDr.Any())
            {
                listAllIntDr = tmpDr;
                strDrS = string.Join(",", tmpDr.Select(x => x.ToString()).ToList().ToArray());
            }


            string selectDtBeg;
			string selectDtEnd;

			string fieldDt, Sql;

			// Recomputed on every refresh, before doPrepList reads them.
			strDB = MainVar.DateToDateTimeFormat(dtPotrBeg.Value.Date.AddYears(-50));
			strDE = MainVar.DateToDateTimeFormat(dtPotrBeg.Value.Date.AddYears(50));

			// selectDtBeg is the day start handed to doPrepList as its validity date; selectDtEnd
			// is the next midnight.
			selectDtBeg = MainVar.DateToDateTimeFormat(dtPotrBeg.Value.Date);
			selectDtEnd = MainVar.DateToDateTimeFormat(dtPotrBeg.Value.Date.AddDays(1));
			// Half-open range from the day's midnight up to but not including the next midnight,
			// so exactly one day of rows is read.
			fieldDt = "dt>=" + MainVar.DateToDateFormat(dtPotrBeg.Value.Date) + " and dt<" + MainVar.DateToDateFormat(dtPotrBeg.Value.Date.AddDays(1));

			//Параметр для расчёта kWh 
			int koef = rbMW.Checked ? 1000 : 1;

			// Rows are cleared before any query runs, so a failed query leaves an empty grid
			// rather than stale rows.
			grdBalance.Rows.Clear();
			grdBalance.AutoGenerateColumns = true;

			// Получить список всех вычисляемых параметров
			Sql = "";
			int idFiders = 0;
			// The tree node name is expected to hold an id; a missing selection or a non-numeric
			// name leaves 0, and the empty catch swallows the error.
			try { idFiders = int.Parse(viewFRP.trvCalcData.SelectedNode.Name); }
			catch { };


			// The database function maps the tree node id to the fider id whose formula is
			// expanded.
			Sql = string.Format("SELECT * {0}FROM fgetnodefidersid({1})",
				MainVar.FuncPrefix,
				idFiders);
			idFiders = dm.GetNumberNE(Sql);
			// Starts the walk at the top node with the chosen day as validity date.
			doPrepList(idFiders, selectDtBeg, selectDtEnd);
			// Drops the leading comma; doPrepList always appends at least the start id, so the
			// string is not empty here.
			sIdFiders = sIdFiders.Substring(1);

			// Empty entries are removed and repeated ids collapsed, so "5,7,7,9" becomes "5,7,9";
			// nested calls add each nested fider twice.
			string[] temp = sIdFiders.Split(',').Where(s => s != "").Distinct().ToArray();
			sIdFiders = String.Join(",", temp);
			listIdFiders = temp.ToList();
			Sql = "";

			// Groups half-hour rows into hours: (ind - 1) / (60 / 30) puts ind 1 and 2 in group 0
			// and ind 3 and 4 in group 1, and max(ind - 1) / 2 + 1 turns group 1 back into hour 2.
			// Each row carries the hour sum of real_val2 divided by koef (with MW selected koef is
			// 1000, so 2500 shows as 2.5), the largest rcode, fider, direction and, with the
			// forecast box ticked, pr_val. On Oracle the divisions are wrapped in trunc.
			Sql = string.Format("\r\n" +
				" SELECT to_char(dt,'dd.mm.yyyy') dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, " +
				"\r\n        sum({3} / {9}) as real_val, max(rcode) as rcode, tg.idfiders, min(dt) as dt, " +
				" {6}(max(ind - 1) / ({1} / 30) + 1) as ind, dr{8} " +
				"\r\n FROM d_gr30 tg, t_fiders tf " +
				"\r\n WHERE tg.idfiders = tf.idfiders " +
				"\r\n       AND {2}{4}{5} " +
				"\r\nGROUP BY tg.idfiders, {7}, dr, {6}((ind - 1) / ({1} / 30))\r\n",
				MainVar.FuncPrefix,
				tempQual,
				fieldDt,
				MainFieldName,
				string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", sIdFiders, strDrS),
				Config.Instance.Show25h ? " AND h25 = 0" : String.Empty,
				MainVar.cDB_TYPE == "ORA" ? "trunc" : String.Empty,
				MainVar.DbDateToDbDateStr("dt"),
				cbUsePred.Checked ?
					MainVar.cDB_TYPE == "MS" ?
					string.Format(", sum(tg.pr_val)/{0} as pr_val ", koef) :
					string.Format(", sum(tg.pr_val)/{0} as pr_val ", koef) :
				"",
				koef);
			
			// The result goes into ds table tblResult, where doGrd looks values up by fider,
			// direction and hour index.
			if (!dm.ExecQry(ds, "tblResult", Sql)) return;

			// With Show25h the main query excludes h25 rows and this second query loads only those
			// into tblResult25, so the repeated hour can get a column of its own.
			if (Config.Instance.Show25h)
			{
				Sql = string.Format("\r\n" +
					" SELECT to_char(dt,'dd.mm.yyyy') dts, {0}fIntervalToStr((max(ind - 1) / (cast({1} as integer) / 30) + 1), cast({1} as integer)) as tms, " +
					"\r\n        sum({3} / {9}) as real_val, max(rcode) as rcode, tg.idfiders, min(dt) as dt, " +
					" {6}(max(ind - 1) / ({1} / 30) + 1) as ind, dr{8} " +
					"\r\n FROM d_gr30 tg, t_fiders tf " +
					"\r\n WHERE tg.idfiders = tf.idfiders " +
					"\r\n       AND {2}{4}{5} " +
					"\r\nGROUP BY tg.idfiders, {7}, dr, {6}((ind - 1) / ({1} / 30))\r\n",
					MainVar.FuncPrefix,
					tempQual,
					fieldDt,
					MainFieldName,
					string.Format(" AND tg.idfiders IN ({0}) AND dr IN ({1})", sIdFiders, strDrS),
					Config.Instance.Show25h ? " AND h25 <> 0" : String.Empty,
					MainVar.cDB_TYPE == "ORA" ? "trunc" : String.Empty,
					MainVar.DbDateToDbDateStr("dt"),
					cbUsePred.Checked ?
						MainVar.cDB_TYPE == "MS" ?
						string.Format(", sum(tg.pr_val)/{0} as pr_val ", koef) :
						string.Format(", sum(tg.pr_val)/{0} as pr_val ", koef) :
					"",
					koef);

				// is25 becomes true only when the day really has such rows; other days keep the
				// 24-column layout.
				if (!dm.ExecQry(ds, "tblResult25", Sql)) return;
				if (ds.Tables["tblResult25"].Rows.Count > 0)
				{
					is25 = true;
				}
			}

			// A level of 0 is read as 20, deeper than the control's maximum of 10, so doGrd can
			// show the tree up to twenty levels.
			nLev = int.Parse(numLevel.Value.ToString());
			nLev = nLev == 0 ? 20 : nLev;


			// Cleared before doGrd refills them; maxLastLevel starts at 1 and lastLevel at 0.
			dicDR.Clear();
			maxLastLevel = 1;
			lastLevel = 0;

			// With several sources the whole tree is added once per source, and skod shifts every
			// direction code by that source value; -1 entries are skipped.
			if (isCheckSource)
			{
				foreach (int id in selSource)
				{
					if (id != -1)
						doGrd(idFiders, 1, listIdFiders, id);
				}
			}
			else
			{
				// Without a source selection the tree is added once with the plain direction
				// codes.
				doGrd(idFiders, 1, listIdFiders, 0);
			}
			int nn;

			// Grid index 0 is fname, 1 is dr and 2 to 26 are col1 to col25, so i from 6 to 26
			// covers col5 to col25.
			if (is25)
			{
				// With the extra hour, col5 is labelled 4 for the repeated hour, col6 to col25
				// become 5 to 24, and col25 is shown.
				for (int i = 6; i <= 26; i++)
				{
					nn = i - 2;
					String str = nn.ToString();
					grdBalance.Columns[i].HeaderText = str;
				}
				grdBalance.Columns[26].Visible = true;
			}
			else
			{
				// Without it, col5 to col25 get 5 to 25 and col25 is hidden; labels are rewritten
				// each time because a previous day may have shifted them.
				for (int i = 6; i <= 26; i++)
				{
					nn = i - 1;
					String str = nn.ToString();
					grdBalance.Columns[i].HeaderText = str;
				}
				grdBalance.Columns[26].Visible = false;
			}
		}

		/// <summary>
		/// Adds a row for fidID at the given indent level, then for each accepted member either
		/// recurses when the member has a formula of its own or adds a leaf row. skod is added to
		/// every direction code read from the database, so rows look up the values of the matching
		/// source in tblResult. listIdF restricts members to those doPrepList accepted for the
		/// chosen day.
		/// </summary>
		void doGrd(int fidID, int level, List<string> listIdF, int skod) //id, уровень древа,  список всех подобранных ид объектов (для которых что то считалось)
		{
			string Sql = "";
			string mark;
			Color c = Color.Empty;
			// Copied once so the limit stays fixed through this call's loop.
			int lNLev = nLev;
			// Keeps the deepest level entered before this call, then records this call's level.
			maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
			lastLevel = level;
			string idFid = fidID.ToString();

			int dr;


			// The row's own direction comes from calcdatadr, not from any formula member row.
			dr = dm.GetNumberNE("select calcdatadr from t_fiders where idfiders =" + fidID);

			// For example calcdatadr 2 with skod 10100 gives 10102.
			dr += skod;
			string fName;
			Sql = "select namefider from t_fiders where idfiders = " + idFid;
			fName = dm.GetStringNE(Sql);

			addToDicDR(fidID, dr);
			string Sign = "0";
			int r;

			// Indent is (level - 1) copies of the five-space template, so level 3 gives ten
			// spaces.
			string spacer = "";
			for (int i = 2; i <= level; i++)
				spacer += sTemplate;
			fName = spacer + fName;
			r = grdBalance.Rows.Add();
			grdBalance.Rows[r].Cells["fname"].Value = fName;
			// The id goes into the name cell's Tag and the direction code into the dr cell's Tag;
			// CreateGraph reads both back to build its queries.
			grdBalance.Rows[r].Cells["fname"].Tag = fidID;
			string strDirection = MainVar.DirectionToStr(dr, 1, isCheckSource);

			// A sign value read from the members of this fider's own formula; when non-empty it is
			// shown in brackets before the direction text.
			mark = dm.GetStringNE("select sign from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID);
			grdBalance.Rows[r].Cells["dr"].Value = mark == "" ? strDirection : "(" + mark + ") " + strDirection;
			grdBalance.Rows[r].Cells["dr"].Tag = dr;

			string val = "";
			// With the extra hour the loop fills col1 to col25, otherwise col1 to col24.
			int ms = is25 ? 26 : 25;
			for (int i = 1; i < ms; i++)
			{
				// Hour index for column i: equal to i up to 4, then i - 1 when is25, so col5 reads
				// hour 4 from tblResult25 and col6 onward read hours 5 to 24.
				int ind = i;
				if (is25)
				{
					if (i > 4)
						ind = i - 1;
				}
				val = "";
				// Column 2 of the result is real_val and column 3 rcode; a missing row makes
				// Select return an empty array, indexing it throws and the catch leaves the cell
				// empty.
				try { val = ds.Tables["tblResult"].Select("idfiders = " + fidID + " and dr = " + dr + " and ind = " + ind)[0][2].ToString(); if (is25 && i == 5) val = ds.Tables["tblResult25"].Select("idfiders = " + fidID + " and dr = " + dr + " and ind = " + ind)[0][2].ToString(); }
				catch (Exception) { val = ""; }
				grdBalance.Rows[r].Cells["col" + i.ToString()].Value = val;
				//Получить значение Rcode для определения цвета.
				try { Sign = ds.Tables["tblResult"].Select("idfiders = " + fidID + " and dr = " + dr + " and ind = " + ind)[0][3].ToString(); if (is25 && i == 5) Sign = ds.Tables["tblResult25"].Select("idfiders = " + fidID + " and dr = " + dr + " and ind = " + ind)[0][3].ToString(); }
				catch (Exception) { Sign = "0"; }
				// rcode picks the cell colour; when no colour is returned, the cell keeps its
				// existing back colour.
				c = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(Sign));
				if (c == Color.Empty) c = grdBalance.Rows[r].Cells["col" + i.ToString()].Style.BackColor;
				grdBalance.Rows[r].Cells["col" + i.ToString()].Style.BackColor = c;
			}


			DataTable DTN;
			// Same member query as doPrepList, now also reading each member's direction and sign.
			Sql = String.Format("select idfiders, dr, sign from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID);

			DTN = dm.ExecQryNE(Sql);
			// Only fiders that have members get the reception or out label and child rows.
			if (DTN.Rows.Count > 0)
			{
				// Codes 1 and 3, and any combined code ending in 01 or 03, mean reception;
				// everything else means out. For example 10103 gives reception and 10104 out.
				switch (dr)
				{
					case 1:
					case 3:
						strDirection = CommonResource.cReception;
						break;
					default:
						strDirection = dr % 100 == 1 || dr % 100 == 3 ? CommonResource.cReception : CommonResource.cOut;
						break;
				}

				grdBalance.Rows[r].Cells["dr"].Value = mark == "" ? strDirection : "(" + mark + ") " + strDirection;
				// Children sit one level deeper than this row.
				level++;
				foreach (DataRow dr1 in DTN.Rows)
				{
					// level does not change inside the loop, so this either ends the loop at the
					// first member or never fires. With nLev 2 the level-2 row is shown but its
					// members are not.
					if (level > lNLev)
					{
						level--;
						grdBalance.Rows[r].Cells["fname"].Value = fName;
						grdBalance.Rows[r].Cells["dr"].Value = mark == "" ? strDirection : "(" + mark + ") " + strDirection;
						return;
					}
					string idfiders = dr1["idfiders"].ToString();
					// Each member's own sign replaces mark, so a leaf row shows the sign it has in
					// the parent formula.
					mark = dr1["sign"].ToString();
					// Member direction from the formula row, shifted by the source value like the
					// parent's.
					string drr = (int.Parse(dr1["dr"].ToString()) + skod).ToString();
					// Members rejected for the chosen day by doPrepList get no row.
					if (listIdF.Contains(idfiders))
					{
						addToDicDR(int.Parse(idfiders), int.Parse(drr));
						Sql = string.Format("select idformula from t_fiders where idfiders = {0}", idfiders);
						// A member with a formula of its own is drawn through a recursive call,
						// which reads its direction from calcdatadr rather than from this member
						// row.
						if (dm.GetNumberNE(Sql) > 0)
						{
							doGrd(int.Parse(idfiders), level, listIdF, skod);
						}
						else
						{
							spacer = "";

							// Optional SQL concatenations with ||: the serial number in brackets,
							// and the path from fgetfiderpath after a dash.
							string param = cbSerial.Checked ? "|| ' (' || serial || ') '" : "";
							string param2 = cbPath.Checked ? string.Format("|| ' - ' ||  {0}fgetfiderpath(f.idFiders, 0)", MainVar.FuncPrefix) : "";
							// Only t_Schet rows whose dt_end is null are joined.
							Sql = string.Format("select namefider {0}{1} as nm from t_fiders f, t_Schet s where f.idfiders = {2} and f.idfiders=s.idfiders and dt_end is null ", param, param2, idfiders);
							fName = dm.GetStringNE(Sql);
							// Leaf indent uses the child level, like rows added through recursion.
							for (int i = 2; i <= level; i++)
								spacer += sTemplate;
							fName = spacer + fName;
							r = grdBalance.Rows.Add();
							grdBalance.Rows[r].Cells["fname"].Value = fName;
							grdBalance.Rows[r].Cells["fname"].Tag = idfiders;
							strDirection = MainVar.DirectionToStr(Convert.ToInt32(drr), 1, isCheckSource);


							grdBalance.Rows[r].Cells["dr"].Value = mark == "" ? strDirection : "(" + mark + ") " + strDirection;
							// Leaf rows store the shifted member direction, which CreateGraph
							// reads back.
							grdBalance.Rows[r].Cells["dr"].Tag = drr;

							val = "";
							ms = is25 ? 26 : 25;

							// Same column-to-hour mapping as the parent row, keyed on the member
							// id and its shifted direction.
							for (int i = 1; i < ms; i++)
							{
								int ind = i;
								if (is25)
								{
									if (i > 4)
										ind = i - 1;
								}
								val = "";
								try { val = ds.Tables["tblResult"].Select("idfiders = " + idfiders + " and dr = " + drr + " and ind = " + ind)[0][2].ToString(); if (is25 && i == 5) val = ds.Tables["tblResult25"].Select("idfiders = " + idfiders + " and dr = " + drr + " and ind = " + ind)[0][2].ToString(); }
								catch (Exception) { val = ""; }
								grdBalance.Rows[r].Cells["col" + i.ToString()].Value = val;
								//Получить значение Rcode для определения цвета.
								try { Sign = ds.Tables["tblResult"].Select("idfiders = " + idfiders + " and dr = " + drr + " and ind = " + ind)[0][3].ToString(); if (is25 && i == 5) Sign = ds.Tables["tblResult25"].Select("idfiders = " + idfiders + " and dr = " + drr + " and ind = " + ind)[0][3].ToString(); }
								catch (Exception) { Sign = "0"; }
								c = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(Sign));
								if (c == Color.Empty) c = grdBalance.Rows[r].Cells["col" + i.ToString()].Style.BackColor;
								grdBalance.Rows[r].Cells["col" + i.ToString()].Style.BackColor = c;
							}

						}
					}
				}
			}

		}

		/// <summary>
		/// Adds fdr to the direction list of fidID and creates the list on first use; a direction
		/// already present is not added again, so adding 2 twice for id 5 leaves [2].
		/// </summary>
		void addToDicDR(int fidID, int fdr)
		{
			List<int> list = new List<int>();
			if (dicDR.Count == 0 || !dicDR.ContainsKey(fidID))
			{
				list.Add(fdr);
				dicDR.Add(fidID, list);
			}
			else
				if (dicDR.ContainsKey(fidID))
			{
				list = dicDR[fidID];
				if (!list.Contains(fdr))
				{
					list.Add(fdr);
					dicDR[fidID] = list;
				}
			}
		}

		/// <summary>
		/// Создать график прихода/расхода ЭЭ.
		/// </summary>
		/// <param name="zgc">ZedGraphControl, в котором отображается график.</param>
		public override void CreateGraph(ZedGraphControl zgc)
        {
            // Collects the distinct fider ids and direction codes from every grid row's tags, so
            // the chart covers all rows, not only the selected one.
            List<string> lSN = new List<string>();
            string drr;

            List<string> listDr = new List<string>();
            for (int i = 0; i <= grdBalance.Rows.Count - 1; i++)
            {
                string sn = grdBalance.Rows[i].Cells["fname"].Tag.ToString();
                string dr = grdBalance.Rows[i].Cells["dr"].Tag.ToString();
                if (!lSN.Contains(sn))
                {
                    lSN.Add(sn.ToString());
                }
                if (!listDr.Contains(dr.ToString()))
                {
                    listDr.Add(dr);
                }
            }
            drr = "";
            drr = string.Join(", ", listDr.ToArray());
            sIdFiders = string.Join(", ", lSN.ToArray());

            // With an empty grid there is nothing to query, and the chart is left as it was.
            if (sIdFiders == string.Empty || drr == string.Empty) return;
            // Only the first pane is kept.
            if (zgc.MasterPane.PaneList.Count > 1) zgc.MasterPane.PaneList.RemoveAt(1);
            GraphPane gr = zgc.GraphPane;
            gr.Tag = "MainPane";
            // SetLayout needs a Graphics for measurement; it is disposed right after.
            using (Graphics g = this.CreateGraphics())
            {
                zgc.MasterPane.SetLayout(g, PaneLayout.SquareRowPreferred);
            }

            // Curves and objects from the previous drawing are removed before the axes are reset.
            gr.CurveList.Clear();
            gr.GraphObjList.Clear();
            gr.XAxis.IsVisible = true;
            gr.YAxis.IsVisible = true;
            gr.XAxis.Scale.Min = 0;
            gr.YAxis.Scale.Min = 0;
            gr.XAxis.Type = AxisType.Linear;
            if (zgc == this.zedGrPotreb) gr.Legend.FontSpec.Size = 10; else gr.Legend.FontSpec.Size = 8f;

            // Extremes are used so the first value sets both bounds; f_ymax is reset to 0 once the
            // query succeeds, so an all-negative data set keeps 0 as its maximum.
            double f_ymax = Double.MinValue;
            double f_ymin = Double.MaxValue;

            //----Обобщенные настройки---------------------
            zgc.IsShowHScrollBar = true;
            // Horizontal pan and zoom are allowed; vertical ones are not.
            zgc.IsAutoScrollRange = true;
            zgc.ScrollGrace = 0.010;
            zgc.IsEnableHPan = true;
            zgc.IsEnableHZoom = true;
            zgc.IsEnableVPan = false;
            zgc.IsEnableVZoom = false;
            //----------------------------------------------
            bool lg_line = GetGraphType() == GraphType.Lines;
            btLineIncreasePotr.Visible = lg_line;
            btLineDecreasePotr.Visible = lg_line;
            toolStripSeparator2.Visible = lg_line;
            btGraphLineType.Visible = lg_line;
            chbNodes.Visible = lg_line;
            cbbGraphWidth.Visible = lg_line;
            btLineIncreasePotr2.Visible = lg_line;
            btLineDecreasePotr2.Visible = lg_line;
            toolStripSeparator2.Visible = lg_line;
            btGraphLineType2.Visible = lg_line;
            chbNodes2.Visible = lg_line;
            cbbGraphWidth2.Visible = lg_line;
            //------------------
            string par = "dt>=";
            // Same half-open one-day filter that RefreshGrid uses.
            string strDateForm = par + MainVar.DateToDateFormat(dtPotrBeg.Value.Date) + " and dt<" + MainVar.DateToDateFormat(dtPotrBeg.Value.Date.AddDays(1));
            DateTime dtBeg = dtPotrBeg.Value;
            DateTime dtEnd = dtPotrBeg.Value;

            #region Начальный диапазон графика

            string txt = ""; string ent = "";

            txt = dtPotrBeg.Value.Date.ToString(MainVar.cDT);
            ent = CommonResource.lblTimeHours;
            gr.YAxis.Title.Text = MainVar.DirectionToLabelEType(eType, false);
            string txt2 = CommonResource.lblGraphDay;
            gr.Title.Text = txt2 + txt;
            gr.XAxis.Title.Text = ent;
            // The X axis spans the chosen day as OLE dates, from midnight to the next midnight.
            gr.XAxis.Scale.Min = dtBeg.Date.ToOADate();
            gr.XAxis.Scale.Max = dtEnd.Date.AddDays(1).ToOADate();
            gr.XAxis.Type = AxisType.Date;
            #endregion

            SetGraphFonts(ref gr);

            #region Основной запрос
            string upCap = "";
            string fIdn = "";

            // Names and paths for every collected fider, ordered by id; each row becomes one group
            // of curves.
            Sql = string.Format("SELECT idfiders, {0}fgetfiderpath(idfiders, 0) as fiderpath, namefider FROM t_fiders f WHERE idfiders IN ({1}) ORDER BY idfiders", MainVar.FuncPrefix, sIdFiders);

            // The previous result table is removed so ExecQry fills a fresh tt.
            if (ds.Tables["tt"] != null) ds.Tables.Remove("tt");

            if (dm.ExecQry(ds, "tt", Sql))
            {
                int cc = 0;
                f_ymax = 0;

                //----------------------
                gr.CurveList.Clear();
                gr.GraphObjList.Clear();
                //---------------------

                string res;
                //Линии
                res = "60";
                // Direction tags parsed into numbers, to key one point list per direction.
                List<int> listDrInt = drr.Split(',').Select(x => int.Parse(x)).ToList();
                foreach (DataRow drr1 in ds.Tables["tt"].Rows)
                {
                    double koef = 1;
                    string fiderPath = drr1["FiderPath"].ToString();
                    bool addVal = false;
                    fIdn = drr1["idfiders"].ToString();
                    //строка заголовка
                    if (!(Config.Instance.ShowFiderPath))
                    {
                        // Caption is the bare name, or path and name when the configuration asks
                        // for paths.
                        upCap = drr1["namefider"].ToString();
                    }
                    else
                    {
                        upCap = fiderPath + "/" + drr1["namefider"]?.ToString();
                    }
                    // getSQLMaska supplies the per-interval query, filled with the interval
                    // length, the date, fider and direction filter, and the database prefix.
                    string ss = String.Format(getSQLMaska(false, false), res, "and " + strDateForm +
                        " and tg.idFiders in (" + fIdn + ") and tg.dr in (" + drr + ")", MainVar.GetDbPrefix());

                    // addVal is false here, so only rows with a non-null val are kept, ordered by
                    // date, direction and index.
                    string param = addVal ? " WHERE (g.val IS NOT NULL or g.pr_val IS NOT NULL) order by dt,dr,ind" : " WHERE (g.val IS NOT NULL) order by dt,dr,ind";

                    // Wraps the interval query to add the value columns read below.
                    Sql = "select g.*,g.val*koef as real_val, g.real_val2 as real_val2, g.val*" + koef.ToString() + " as val1 from (" + ss + ") g " + param;

                    //Создать плейлисты
                    Dictionary<int, PointPairList> dictPPL = new Dictionary<int, PointPairList>();
                    // One empty list per direction code, so a row whose direction is missing from
                    // the list throws on lookup and is dropped by the catch below.
                    for (int i = 0; i < listDrInt.Count; i++)
                    {
                        int dd = listDrInt[i];
                        dictPPL.Add(dd, new PointPairList());
                    }

                    int cLine = 0;
                    if (Sql != "" && dm.ExecQry(ds, "grD", Sql))
                    {
                        string curDt = "";
                        XDate prevx = 0;

                        int dxGrInt = int.Parse(res);
                        foreach (DataRow drw in ds.Tables["grD"].Rows)
                        {
                            cLine = 1;
                            // cLine is 1, so buf is the interval index itself.
                            double buf = double.Parse(drw["ind"].ToString()) / cLine;
                            string ent2 = drw["real_val2"].ToString();
                            // A null value is plotted as 0.
                            if (string.IsNullOrEmpty(ent2))
                                ent2 = "0";
                            double y_c = double.Parse(ent2) * koef;

                            // When kW is not selected the value is divided by 1000, so 2500
                            // becomes 2.5.
                            if (!rbKW.Checked)
                                y_c /= 1000f;
                            if (f_ymax < y_c)
                                f_ymax = y_c;
                            if (f_ymin > y_c)
                                f_ymin = y_c;

                            if (drw["dt"].ToString() != curDt)
                            {
                                curDt = drw["dt"].ToString();
                            }

                            // Index times 60 gives minutes from midnight: index 5 gives 300
                            // minutes, which becomes 05:00.
                            buf *= 60; //минут от начала суток
                            DateTime curDay = DateTime.Parse(curDt);
                            int hours = (int)(buf / 60);
                            int minutes = (int)(buf % 60);
                            XDate pointDt = new XDate(curDay.Year, curDay.Month, curDay.Day, hours, minutes, 0);
                            int idDr = int.Parse(drw["Dr"].ToString());
                            try
                            {
                                // Gap markers are inserted before the point, so a missing interval
                                // breaks the line.
                                FillingHoles(ref prevx, dxGrInt, pointDt, dictPPL[idDr], f_ymin);
                                dictPPL[idDr].Add(pointDt.XLDate, y_c);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Each non-empty direction list becomes one curve, or one bar series, for this
                    // fider.
                    switch (GetGraphType())
                    {
                        case GraphType.Lines:
                            int cLines = 0;
                            foreach (var pair in dictPPL)
                            {
                                cLines++;
                                int c = pair.Key;
                                PointPairList list1 = pair.Value;

                                if (list1.Count > 0)
                                {
                                    string txtDr = MainVar.DirectionToStr(c, 1, true);

                                    SymbolType curSymbol = SymbolType.Default;
                                    Color curColor = GetColor(cLines);
                                    // Combined codes above 10000 take the symbol and an extra
                                    // colour from their last two digits: 10102 ends in 2 and gives
                                    // a circle with colour 14. Plain codes keep the colour from
                                    // their position and get a symbol by code.
                                    if (c > 10000)
                                    {
                                        //Цвет и обозначение по последнему значению комбинации
                                        switch (c % 100)
                                        {
                                            case 1:
                                                curSymbol = SymbolType.Default;
                                                curColor = GetColor(13);//дополнительный
                                                break;
                                            case 2:
                                                curSymbol = SymbolType.Circle;
                                                curColor = GetColor(14);//дополнительный
                                                break;
                                            case 3:
                                                curSymbol = SymbolType.TriangleDown;
                                                curColor = GetColor(15);//дополнительный
                                                break;
                                            case 4:
                                                curSymbol = SymbolType.Triangle;
                                                curColor = GetColor(16);//дополнительный
                                                break;
                                            // In this branch c is above 10000, so none of the
                                            // tests match and the symbol stays Default with the
                                            // positional colour.
                                            default:
                                                if (c == 1)
                                                {
                                                    curSymbol = SymbolType.Default;
                                                }
                                                else if (c == 2)
                                                {
                                                    curSymbol = SymbolType.Circle;
                                                }
                                                else if (c == 3)
                                                {
                                                    curSymbol = SymbolType.TriangleDown;
                                                }
                                                else if (c == 4)
                                                {
                                                    curSymbol = SymbolType.Triangle;
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        if (c == 1)
                                        {
                                            curSymbol = SymbolType.Default;
                                        }
                                        else if (c == 2)
                                        {
                                            curSymbol = SymbolType.Circle;
                                        }
                                        else if (c == 3)
                                        {
                                            curSymbol = SymbolType.TriangleDown;
                                        }
                                        else if (c == 4)
                                        {
                                            curSymbol = SymbolType.Triangle;
                                        }
                                    }
                                    // Curve name joins the fider caption and the direction text.
                                    gr.AddCurve(upCap + " " + txtDr, list1, curColor, curSymbol);

                                }

                            }
                            break;
                        case GraphType.Bars:
                            //Добавить столбики
                            foreach (var d in dictPPL)
                            {
                                if (dictPPL[d.Key].Count > 0)
                                {
                                    string suf = "";

                                    suf = MainVar.DirectionToStr(d.Key, 1, false);

                                    // Each bar series takes the next colour in sequence across all
                                    // fiders.
                                    gr.AddBar(upCap + " (" + suf + ")", dictPPL[d.Key], GetColor(cc++));
                                }
                            }
                            break;
                    }

                    if (GetGraphType() != GraphType.Bars) cc++;
                }
            }
            #endregion

            // With no points at all f_ymin keeps its start value; both bounds fall back to 0 and
            // the axis becomes 0 to 1.
            if (f_ymin == Double.MaxValue) { f_ymin = 0; f_ymax = 0; }
            switch (GetGraphType())
            {
                case GraphType.Lines:
                    // A flat nonzero series gets plus and minus ten percent: 50 gives 45 to 55,
                    // and -50 gives -55 to -45.
                    if (f_ymin == f_ymax && f_ymin != 0)
                    {
                        gr.YAxis.Scale.Min = f_ymax > 0 ? f_ymax - f_ymax / 10 : f_ymax + f_ymax / 10;
                        gr.YAxis.Scale.Max = f_ymax > 0 ? f_ymax + f_ymax / 10 : f_ymax - f_ymax / 10;
                    }
                    else
                        if (f_ymin == 0 && f_ymax == 0) gr.YAxis.Scale.Max = 1;
                    else
                    {
                        // Otherwise the range is padded by a tenth, with 0 kept as the edge when
                        // the data touches it: 0..80 gives 0..88, and 20..80 gives 14..86.
                        gr.YAxis.Scale.Min = f_ymin == 0 && f_ymax > 0 ? 0 : f_ymin - (f_ymax - f_ymin) / 10;
                        gr.YAxis.Scale.Max = f_ymax == 0 && f_ymin < 0 ? 0 : f_ymax + (f_ymax - f_ymin) / 10;
                    }
                    gr.YAxis.MajorGrid.IsVisible = true;
                    gr.YAxis.MinorGrid.IsVisible = true;

                    // Up to 12 curves get colours by position and a legend shown as tsbLegend.Tag
                    // says; more curves always hide the legend.
                    if (gr.CurveList.Count <= 12)
                    {
                        int i = 0;
                        foreach (LineItem curve in gr.CurveList)
                        {
                            curve.Color = GetColor(i++);
                            // Curves with more than one point get the default symbol, overriding
                            // the per-direction one.
                            if (curve.Points.Count != 1)
                                curve.Symbol.Type = SymbolType.Default;
                        }
                        if (tsbLegend.Tag != null)
                        {
                            // Tag "show" makes the legend visible; the button's checked state
                            // means the legend is hidden.
                            zgc.GraphPane.Legend.IsVisible = tsbLegend.Tag.ToString() == "show";
                            tsbLegend.Checked = !zgc.GraphPane.Legend.IsVisible;
                        }
                    }
                    else
                    {
                        zgc.GraphPane.Legend.IsVisible = false;
                        tsbLegend.Checked = !zgc.GraphPane.Legend.IsVisible;
                    }

                    break;
                case GraphType.Bars:
                    if (f_ymin == f_ymax && f_ymin != 0) { gr.YAxis.Scale.Min = f_ymax > 0 ? f_ymax - f_ymax / 10 : f_ymax + f_ymax / 10; gr.YAxis.Scale.Max = f_ymax > 0 ? f_ymax + f_ymax / 10 : f_ymax - f_ymax / 10; }
                    else if (f_ymin == 0 && f_ymax == 0) gr.YAxis.Scale.Max = 1;
                    else
                    {
                        gr.YAxis.Scale.Min = f_ymin == 0 && f_ymax > 0 ? 0 : f_ymin - (f_ymax - f_ymin) / 10;
                        gr.YAxis.Scale.Max = f_ymax == 0 && f_ymin < 0 ? 0 : f_ymax + (f_ymax - f_ymin) / 10;
                    }
                    gr.YAxis.MajorGrid.IsVisible = true;
                    gr.YAxis.MinorGrid.IsVisible = true;
                    break;
                case GraphType.Pie:
                    gr.YAxis.MajorGrid.IsVisible = false;
                    gr.YAxis.MinorGrid.IsVisible = false;
                    break;
            }
            // Gradient fills for the chart area and the pane background.
            gr.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45f);

            gr.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45f);
            // AxisChange recomputes the scales before line settings and the view window are
            // applied.
            zgc.AxisChange();
            GraphSettingsRechecking(zgc);

            zgc.Refresh();
        }


		/// <summary>
		/// Вставляет разрывы (точки double.MaxValue) на месте пропущенных интервалов.
		/// Используется только для графиков - списков.
		/// </summary>
		/// <param name="prevx">Предыдущий элемент списка</param>
		/// <param name="dxGrInt">Интервал графика</param>
		/// <param name="x">Текущий добавляемый элемент списка</param>
		/// <param name="list">Список, в котором создаются дырки</param>
		/// <param name="y_min">Минимум на графике</param>
		private static void FillingHoles(ref XDate prevx, int dxGrInt, XDate x, IPointListEdit list, double y_min)
        {
            // prevx 0 marks the first point of a list, which needs no gap check.
            if (((float)prevx)>0)
            {
                bool wasInserted = false;                      

                // prevx now holds the time at which the next point is expected.
                prevx.AddMinutes(dxGrInt);
                // With a 60-minute interval, a point at 06:00 after one at 03:00 makes prevx step
                // through 04:00 and 05:00; one marker goes in inside the loop and one after it, so
                // two markers precede 06:00. A point at 04:00 adds nothing.
                while (prevx.DateTime < x.DateTime)
                {
                    // A remaining gap shorter than one interval does not count as a gap.
                    if ((x.DateTime - prevx.DateTime).TotalMinutes < dxGrInt)
                        break;

                    if (!wasInserted)
                    {
                        prevx.AddMinutes(-dxGrInt);

                        if (y_min >= 0)
                        {
                            // double.MaxValue is ZedGraph's missing-value marker, which breaks the
                            // drawn line at this place.
                            list.Add(Double.MaxValue, double.MaxValue);
                        }
                        else
                        {
                            list.Add(Double.MaxValue, double.MaxValue);
                        }
                        prevx.AddMinutes(dxGrInt);

                        wasInserted = true;
                    }

                    prevx.AddMinutes(dxGrInt);
                }
                // Closing marker added once the loop has passed the gap.
                if (wasInserted)
                {
                    if (y_min >= 0)
                    {
                        list.Add (double.MaxValue,  double.MaxValue);
                    }
                    else
                    {
                        list.Add(double.MaxValue, double.MaxValue);
                    }
                }
            }
            // Whether or not a gap was found, the current point becomes the reference for the next
            // call.
            prevx = x;
        }

        /// <summary>
        /// Обновляет состояние графика в соответствии с настройками.
        /// </summary>
        /// <param name="zgc">ZedGraphControl - график.</param>
        void GraphSettingsRechecking(ZedGraphControl zgc)
        {
            // Only line charts carry width, smoothing, step and symbol settings.
            if (GetGraphType() != GraphType.Lines)
                return;
            if (zgc.MasterPane.PaneList.Count > 0)
                foreach (LineItem curve in zgc.MasterPane.PaneList[0].CurveList)
                {
                    // Width is stored in the button's Tag as an invariant-culture string such as
                    // "1.0"; the settings are read from the first toolbar's controls.
                    curve.Line.Width=float.Parse((string)btLineIncreasePotr.Tag, System.Globalization.CultureInfo.InvariantCulture);
                    curve.Line.IsSmooth = mnGraphLineSmoothing.Checked;
                    // Histogram mode draws forward steps; the other modes draw straight segments.
                    if (mnGraphLineHisto.Checked)
                        curve.Line.StepType = ZedGraph.StepType.ForwardStep;
                    else curve.Line.StepType = ZedGraph.StepType.NonStep;

                        // When chbNodes is checked the point symbols are hidden.
                        curve.Symbol.IsVisible = (!chbNodes.Checked);
                    ScaleRecalculation(zgc, false, cbbGraphWidth, GetDtBeg(), GetDtEnd());
                }
        }

        protected override GraphType GetGraphType()
        {
            GraphType result = GraphType.None;
            // On the text page the first toolbar decides; on any other page the second one does.
            // With no button checked the result is None and CreateGraph adds no curves.
            if (((tabTCGr.SelectedPage == tabTextGr))) 
            {
                if (btGr1p.Checked)
                {
                    result=GraphType.Lines;
                }
                else if (btGr2p.Checked)
                {
                    result=GraphType.Bars;
                }
                else if (btGr3p.Checked)
                {
                    result=GraphType.Pie;
                }
            }
            else if (btGr1p2.Checked)
            {
                result=GraphType.Lines;
            }
            else if (btGr2p2.Checked)
            {
                result=GraphType.Bars;
            }
            else if (btGr3p2.Checked)
            {
                result=GraphType.Pie;
            }
            return result;
        }

        #endregion

        #region Изменение даты и Границы данных (от и до)

        /// <summary>
        /// Обновление окна баланса потребления.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Same as RefreshTextData, but without the canDo check and without redrawing the
            // chart.
            Cursor oldc = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                RefreshGrid();
            }
            finally
            {
                Cursor.Current = oldc;
            }
        }

        /// <summary>
        /// Дата изменилась.
        /// </summary>
        private void dtPotrBeg_ValueChanged(object sender, System.EventArgs e)
        {
            // Count of date series: 1, or 2 when the forecast is shown too.
            datesCount = 1;
            if (cbUsePred.Checked)
                datesCount *= 2;
            RefreshDataRP();
        }

		public override void AdjustControlsEx()
		{
			// Single-day mode: short date format, month and day buttons enabled, and the date
			// panel sized to the picker's right edge plus 5 px, for example 68 + 121 + 5 = 194.
			dtPotrBeg.Format = DateTimePickerFormat.Short;
			btDelMonthB_Potr.Enabled = btAddMonthB_Potr.Enabled = true;
			btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
			labdtBeg.Values.Text = CommonResource.lblToDate;
			panDt.Width = dtPotrBeg.Left + dtPotrBeg.Width + 5;
			SetPanelsVisible();
		}

		/// <summary>
		/// Проставить все видимости панелей с управлением
		/// </summary>
		private void SetPanelsVisible()
		{
			// The source panel follows useDataSources, which the load handler sets.
			panSource.Visible = useDataSources;
		}

		/// <summary>
		/// Изменился период расчёта и дата потребления ЭЭ
		/// </summary>
		private void cbPeriodPotr_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Controls are adjusted first so the date handler runs with the new layout.
            AdjustControls();
            dtPotrBeg_ValueChanged(dtPotrBeg, null);
        }       

        /// <summary>
        /// Дата окончания временного диапазона изменилась.
        /// </summary>
        private void dtPotrEnd_ValueChanged(object sender, System.EventArgs e)
        {
            // Shared handler for cbUseDt, cbUsePred, cbSource, cbFullD and numLevel, as wired in
            // the designer.
            RefreshDataRP();
        }

        protected override DateTime GetDtBeg()
        {
            // Begin and end both return the picked date, so ScaleRecalculation works on that
            // single day.
            return dtPotrBeg.Value;
        }

        protected override DateTime GetDtEnd()
        {
            return dtPotrBeg.Value;
        }

		private void grdBalance_CellFormatting_1(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
		{
			// Applies only to hour columns (index 2 and up) with non-empty values and a precision
			// of 0 or more.
			int precision = Config.Instance.PrecisionGR;

			if (precision > -1 && e.Value != null && e.Value.ToString() != string.Empty && e.ColumnIndex >= 2)
			{
				string prec = string.Empty;
				// prec holds one zero per decimal place, so precision 2 gives "00" and the format
				// 0.00.
				for (int i = 0; i < precision; i++)
				{
					prec = prec + "0";
				}
				try
				{
					// Banker's rounding: with precision 1, 0.25 becomes 0.2. Text that does not
					// parse makes Parse throw, and the value is shown unchanged.
					e.Value = Math.Round(Double.Parse(e.Value.ToString()), precision, MidpointRounding.ToEven);
					// The thousands separator pattern is prefixed only when the configuration asks
					// for separated digits.
					e.CellStyle.Format = string.Format("{0}0.{1}", (Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty), prec);
				}
				catch { }
			}
		}

		#endregion


		protected override DataGridView GetCurrentGrid()
        {
            // The grid is handed to base-form operations that work on the current grid.
            return grdBalance;
        }

        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool useFixedColumn)
        {
            // Hands the grid to the generic export with no report names and no fixed column.
            reportNames = null;
            dataView = grdBalance;
            useFixedColumn = false;
        }

		public void ToExcel()
		{
			// Exports the text grid into a spreadsheet template, headers on row 4 and data from
			// row 5; nothing happens while the chart page is selected.
			if (tabTCGr.SelectedPage == tabGrGr) return;
			Office.ATableDocument doc;
			string reportName;
			try
			{
				doc = Office.ATableDocument.GetInstance();
				// A null instance means no table editor is available, and an error is shown
				// instead.
				if (doc == null)
				{
					Err.ShowError($"{CommonResource.cError}!", CommonResource.mTableEditorErr);
					return;
				}

				// Template base names, tried in this order.
				string[] names = new string[] { "Cуточный график.", "Daily load profile.", "Добовий графік." };
				string[] exts = new string[] { doc.GetDefaultTemplateExt() };
				// For xls templates the xlsx variant is tried first.
				if (exts[0] == "xls")
					exts = new string[]{ "xlsx", "xls"};

				reportName = "";
				//Перебираем все доступные имена и расширения
				for (int i = 0; i < names.Length; i++)
				{
					for (int j = 0; j < exts.Length; j++)
					{
						reportName = Application.StartupPath + @"\Reports\Templates\" + names[i] + exts[j];
						if (System.IO.File.Exists(reportName))
						{
							break;
						}
						else
						{
							reportName = "";
						}
					}
					if (!string.IsNullOrEmpty(reportName))
					{
						break;
					}
				}

				// When nothing is found the message names the first candidate path.
				if (string.IsNullOrEmpty(reportName))
				{
					MessageBox.Show(CommonResource.mReportNotFound + Application.StartupPath + @"\Reports\Templates\" + names[0] + exts[0]);
					return;
				}

				if (!System.IO.File.Exists(reportName))
				{
					MessageBox.Show(CommonResource.mReportNotFound + reportName);
					return;
				}

				// The new document is created from the chosen template.
				doc.Create(reportName, 1);

				int ncol = grdBalance.Columns.Count;
				//Вывод заголовков

				int index = 1;
				
				// Visible headers go into consecutive columns from column 1 on row 4.
				for (int ccol = 0; ccol < grdBalance.Columns.Count; ccol++)
				{
					if (grdBalance.Columns[ccol].Visible)
					{
						doc.SetCellValue(4, index++, grdBalance.Columns[ccol].HeaderText);
						if (ccol + 1 == grdBalance.Columns.Count)
							break;
					}
				}
				// The buffer has a slot for every column, visible or not, so SetRangeValue can
				// write all rows in one call.
				object[,] values = new object[grdBalance.RowCount, ncol];

				for (int crow = 0; crow < grdBalance.RowCount; crow++)
				{
					for (int ccol = 0; ccol < grdBalance.Columns.Count; ccol++)
					{
						if (grdBalance.Columns[ccol].Visible)
						{
							// Name and direction columns are copied as they are; hour columns are
							// rounded to PrecisionGR and given a number format.
							if (ccol < 2)
							{
								values[crow, ccol] = grdBalance.Rows[crow].Cells[ccol].Value;
							}
							else
							{
								if (grdBalance.Rows[crow].Cells[ccol].Value != null && grdBalance.Rows[crow].Cells[ccol].Value != DBNull.Value)
								{
									try
									{
										values[crow, ccol] = Math.Round(Convert.ToDouble(grdBalance.Rows[crow].Cells[ccol].Value), Config.Instance.PrecisionGR);
									}
									catch (Exception)
									{
										// A value that does not convert to a number is exported as
										// an empty string.
										values[crow, ccol] = string.Empty;
									}
								}
								doc.SetCellNumberFormat(5 + crow, 1 + ccol, Config.Instance.PrecisionGR);
							}
							//Проверить доки, если ОТС и значение NULL, тогда меняем на пустое значение
							if (doc.GetDefaultTemplateExt() == "ots")
							{
								// For ots templates, empty slots become empty strings before
								// writing.
								if (values[crow, ccol] == null)
								{
									values[crow, ccol] = string.Empty;
								}
							}
						}
					}
				}

				//Заполняем таблицу в электронном виде
				int nrows = 5 + grdBalance.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1;
				// The range spans rows 5 to 5 + visible rows - 1 and columns 1 to ncol, so 10
				// visible rows fill rows 5 to 14.
				doc.SetRangeValue(5, 1, nrows, 1 + ncol - 1, values);
				// The document is shown before the instance is released.
				doc.Show();
				doc.Release();
			}
			catch (Exception ex)
			{
				// Any failure during export is reported in a message box with its message and
				// source.
				MessageBox.Show($"{CommonResource.cError}: {ex.Message} {CommonResource.cLine}: {ex.Source}", CommonResource.cError);
			}
		}

		private void tabTCGr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The graph page draws into zedGrPotreb2; the text page redraws zedGrPotreb only while
            // the inline chart is in use, that is with cbShowTabG off.
            if (tabTCGr.SelectedPage == tabGrGr)
            {
                CreateGraph(this.zedGrPotreb2);
            }
            if (tabTCGr.SelectedPage == tabTextGr && !cbShowTabG.Checked)
            {
                CreateGraph(this.zedGrPotreb);
            }
        }
        private void cbShowTabG_CheckedChanged(object sender, EventArgs e)
        {
            // Checked moves the chart to its own tab: the inline chart panel collapses and the
            // graph page appears, and unchecked reverses both. The value is stored in the
            // configuration and saved on close when window settings are kept.
            SpCont.Panel2Collapsed = tabGrGr.Visible = cbShowTabG.Checked;
            Config.Instance.fViewGrRPcbShowTabG = cbShowTabG.Checked;
            if (cbShowTabG.Checked)
            {
                // The page is added only once, however often the box is toggled.
                if (!(tabTCGr.Pages.Contains(tabGrGr))) tabTCGr.Pages.Add(tabGrGr);
                CreateGraph(zedGrPotreb2);
            }
            else
            {
                if ((tabTCGr.Pages.Contains(tabGrGr))) tabTCGr.Pages.Remove(tabGrGr);
                CreateGraph(zedGrPotreb);
            }
        }
        private void btGr1p_Click(object sender, EventArgs e)
        {
            // The three buttons act as a radio group on the first toolbar, and the chart is
            // redrawn in the new type.
            btGr1p.Checked = true; btGr2p.Checked = false; btGr3p.Checked = false;
            this.CreateGraph(zedGrPotreb);
        }

        private void btGr2p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = false; btGr2p.Checked = true; btGr3p.Checked = false;
            this.CreateGraph(zedGrPotreb);
        }

        private void btGr3p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = false; btGr2p.Checked = false; btGr3p.Checked = true;
            this.CreateGraph(zedGrPotreb);
        }

        private void btGr1p2_Click(object sender, EventArgs e)
        {
            // Same radio behaviour for the second toolbar and its chart.
            btGr1p2.Checked = true; btGr2p2.Checked = false; btGr3p2.Checked = false;
            this.CreateGraph(zedGrPotreb2);
        }

        private void btGr2p2_Click(object sender, EventArgs e)
        {
            btGr1p2.Checked = false; btGr2p2.Checked = true; btGr3p2.Checked = false;
            this.CreateGraph(zedGrPotreb2);
        }

        private void btGr3p2_Click(object sender, EventArgs e)
        {
            btGr1p2.Checked = false; btGr2p2.Checked = false; btGr3p2.Checked = true;
            this.CreateGraph(zedGrPotreb2);
        }

        private void btLineIncreasePotr_Click(object sender, EventArgs e)
        {
            float w;
            // LineIncreaseDecrease returns the new width, which is kept in Tag so
            // GraphSettingsRechecking can reapply it on the next redraw.
            LineIncreaseDecrease(zedGrPotreb, true, true, out w);
            btLineIncreasePotr.Tag = w.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private void btLineIncreasePotr2_Click(object sender, EventArgs e)
        {
            float w;
            // Width for the second chart is kept in its own button's Tag.
            LineIncreaseDecrease(zedGrPotreb2, true, true, out w);
            btLineIncreasePotr2.Tag = w.ToString();
        }

        private void btLineDecreasePotr_Click(object sender, EventArgs e)
        {
            float w;
            LineIncreaseDecrease(zedGrPotreb, false, true, out w);
            btLineIncreasePotr.Tag = w.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private void btLineDecreasePotr2_Click(object sender, EventArgs e)
        {
            float w;
            LineIncreaseDecrease(zedGrPotreb2, false, true, out w);
            btLineIncreasePotr2.Tag = w.ToString();
        }

        private void btGraphLineType_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Exactly one line-type menu item ends up checked: the one clicked.
            mnGraphLineStandart.Checked = e.ClickedItem == mnGraphLineStandart;
            mnGraphLineSmoothing.Checked = e.ClickedItem == mnGraphLineSmoothing;
            mnGraphLineHisto.Checked = e.ClickedItem == mnGraphLineHisto;
            // Applies smoothing or steps to the existing curves without re-querying data.
            CurveSmoothing(zedGrPotreb, mnGraphLineSmoothing.Checked, mnGraphLineHisto.Checked, true);
        }

        private void btGraphLineType2_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            mnGraphLineStandart2.Checked = e.ClickedItem == mnGraphLineStandart2;
            mnGraphLineSmoothing2.Checked = e.ClickedItem == mnGraphLineSmoothing2;
            mnGraphLineHisto2.Checked = e.ClickedItem == mnGraphLineHisto2;
            CurveSmoothing(zedGrPotreb2, mnGraphLineSmoothing2.Checked, mnGraphLineHisto2.Checked, true);
        }

        private void tsbLegend_Click(object sender, EventArgs e)
        {
            // A checked tsbLegend means the legend is hidden; clicking while checked shows the
            // legend and unchecks the button, and the reverse.
            if (zedGrPotreb.GraphPane != null)
            {
                zedGrPotreb.GraphPane.Legend.IsVisible = tsbLegend.Checked;
                tsbLegend.Checked = !tsbLegend.Checked;
                zedGrPotreb.Refresh();
            }
        }

        private void tsbLegend2_Click(object sender, EventArgs e)
        {
            if (zedGrPotreb2.GraphPane != null)
            {
                zedGrPotreb2.GraphPane.Legend.IsVisible = tsbLegend2.Checked;
                tsbLegend2.Checked = !tsbLegend2.Checked;
                zedGrPotreb2.Refresh();
            }
        }

        private void chbNodes_Click(object sender, EventArgs e)
        {
            // Toggles the node symbols on the inline chart through the clicked button.
            CharsTrigger(zedGrPotreb, (ToolStripButton)sender, true);
        }

        private void chbNodes2_Click(object sender, EventArgs e)
        {
            CharsTrigger(zedGrPotreb2, (ToolStripButton)sender, true);
        }

        private void cbbGraphWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-applies the chosen view window to the chart for the picked day.
            ScaleRecalculation(zedGrPotreb, true, (ToolStripComboBox)sender, GetDtBeg(), GetDtEnd());

        }

        private void cbbGraphWidth2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScaleRecalculation(zedGrPotreb2, true, (ToolStripComboBox)sender, GetDtBeg(), GetDtEnd());
        }

        private void grdBalance_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Redraws through the tab handler only when the current row differs from the one last
            // handled.
            if (rowOld != grdBalance.CurrentRow.Index)
            {
                rowOld = grdBalance.CurrentRow.Index;
                tabTCGr_SelectedIndexChanged(tabTCGr, null);
            }
        }
        private void cbSerial_CheckedChanged(object sender, EventArgs e)
        {
            // The choice is saved at once; leaf names change only on the next grid refresh, since
            // doGrd reads the box there.
            if (Config.Instance.saveWins)
            {
                Config.Instance.fViewGrRPCbSerial = cbSerial.Checked;
                Config.Instance.Save();
            }
        }
        private void cbPath_CheckedChanged(object sender, EventArgs e)
        {
            if (Config.Instance.saveWins)
            {
                // Saved at once like the serial box; the path shows up in leaf names from the next
                // refresh.
                Config.Instance.fViewGrRPCbPath = cbPath.Checked;
                Config.Instance.Save();
            }
        }
        //Получить значения источников с которымим работать
        public void getListSource()
        {
            // The result is never empty: [0] when the panel is hidden or nothing is chosen,
            // otherwise the chosen values, or the whole list when -1 is among them.
            selSource.Clear();
            if (!panSource.Visible) //Не активен выбор источников
            {
                selSource.Add(0); //Нулевое значение
                return;
            }
            selSource = cbSource.DataSourcesList;

            if (selSource.Count == 0) //Не выбран ни один источник
                selSource.Add(0); //Нулевое значение

            //Если выбран  -1 - это означает выбора всех значений. 
            if (selSource.Contains(-1))
            {
                selSource.Clear();
                selSource = cbSource.AllDataSourcesList; // Получить список всех возможных значений
            }

        }
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, before the base form
            // cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fViewGrRP));
            this.spcMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tabTCGr = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabTextGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.SpCont = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.grdBalance = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.fname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zedGrPotreb = new ZedGraph.ZedGraphControl();
            this.toolGrp = new System.Windows.Forms.ToolStrip();
            this.btGr1p = new System.Windows.Forms.ToolStripButton();
            this.btGr2p = new System.Windows.Forms.ToolStripButton();
            this.btGr3p = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btLineIncreasePotr = new System.Windows.Forms.ToolStripButton();
            this.btLineDecreasePotr = new System.Windows.Forms.ToolStripButton();
            this.btGraphLineType = new System.Windows.Forms.ToolStripSplitButton();
            this.mnGraphLineHisto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineSmoothing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineStandart = new System.Windows.Forms.ToolStripMenuItem();
            this.chbNodes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cbbGraphWidth = new System.Windows.Forms.ToolStripComboBox();
            this.tsbLegend = new System.Windows.Forms.ToolStripButton();
            this.tabGrGr = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.zedGrPotreb2 = new ZedGraph.ZedGraphControl();
            this.toolGrp2 = new System.Windows.Forms.ToolStrip();
            this.btGr1p2 = new System.Windows.Forms.ToolStripButton();
            this.btGr2p2 = new System.Windows.Forms.ToolStripButton();
            this.btGr3p2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btLineIncreasePotr2 = new System.Windows.Forms.ToolStripButton();
            this.btLineDecreasePotr2 = new System.Windows.Forms.ToolStripButton();
            this.btGraphLineType2 = new System.Windows.Forms.ToolStripSplitButton();
            this.mnGraphLineHisto2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineSmoothing2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnGraphLineStandart2 = new System.Windows.Forms.ToolStripMenuItem();
            this.chbNodes2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cbbGraphWidth2 = new System.Windows.Forms.ToolStripComboBox();
            this.tsbLegend2 = new System.Windows.Forms.ToolStripButton();
            this.panPotr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panPred = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbUseDt = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbUsePred = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panSource = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbSource = new DataSourcesListControl();
            this.lbSource = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panFullD = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbFullD = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lbFullD = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.panInfo = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbSerial = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cbPath = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.panUnits = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.rbKW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.rbMW = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.panLevel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbShowTabG = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.lbLevel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numLevel = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.panDt = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btDelYearB_Potr = new PelleLia.DateChangeButton();
            this.dtPotrBeg = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.btDelMonthB_Potr = new PelleLia.DateChangeButton();
            this.btDelDayB_Potr = new PelleLia.DateChangeButton();
            this.btAddDayB_Potr = new PelleLia.DateChangeButton();
            this.btAddMonthB_Potr = new PelleLia.DateChangeButton();
            this.labdtBeg = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btAddYearB_Potr = new PelleLia.DateChangeButton();
            this.HGToolFider = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel4 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel2)).BeginInit();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabTCGr)).BeginInit();
            this.tabTCGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabTextGr)).BeginInit();
            this.tabTextGr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpCont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpCont.Panel1)).BeginInit();
            this.SpCont.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpCont.Panel2)).BeginInit();
            this.SpCont.Panel2.SuspendLayout();
            this.SpCont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBalance)).BeginInit();
            this.toolGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrGr)).BeginInit();
            this.tabGrGr.SuspendLayout();
            this.toolGrp2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPotr)).BeginInit();
            this.panPotr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).BeginInit();
            this.panPred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSource)).BeginInit();
            this.panSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFullD)).BeginInit();
            this.panFullD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInfo)).BeginInit();
            this.panInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).BeginInit();
            this.panUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLevel)).BeginInit();
            this.panLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).BeginInit();
            this.panDt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).BeginInit();
            this.HGToolFider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).BeginInit();
            this.kryptonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
            this.kryptonPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).BeginInit();
            this.kryptonPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Margin = new System.Windows.Forms.Padding(0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Panel1Collapsed = true;
            this.spcMain.Panel1MinSize = 180;
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.panMain);
            this.spcMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.spcMain.Size = new System.Drawing.Size(1185, 414);
            this.spcMain.SplitterDistance = 395;
            this.spcMain.TabIndex = 3;
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.tabTCGr);
            this.panMain.Controls.Add(this.panPotr);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panMain.Size = new System.Drawing.Size(1185, 414);
            this.panMain.TabIndex = 1;
            // 
            // tabTCGr
            // 
            this.tabTCGr.AllowPageReorder = false;
            this.tabTCGr.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.tabTCGr.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabTCGr.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tabTCGr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTCGr.Location = new System.Drawing.Point(5, 56);
            this.tabTCGr.Name = "tabTCGr";
            this.tabTCGr.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabTextGr,
            this.tabGrGr});
            this.tabTCGr.SelectedIndex = 0;
            this.tabTCGr.Size = new System.Drawing.Size(1175, 355);
            this.tabTCGr.TabIndex = 14;
            this.tabTCGr.SelectedPageChanged += new System.EventHandler(this.tabTCGr_SelectedIndexChanged);
            // 
            // tabTextGr
            // 
            this.tabTextGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabTextGr.Controls.Add(this.SpCont);
            this.tabTextGr.Flags = 65534;
            this.tabTextGr.LastVisibleSet = true;
            this.tabTextGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabTextGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabTextGr.Name = "tabTextGr";
            this.tabTextGr.Size = new System.Drawing.Size(1173, 328);
            this.tabTextGr.Text = "tabTextGr";
            this.tabTextGr.ToolTipTitle = "Page ToolTip";
            this.tabTextGr.UniqueName = "7CDDAAD8A92F4563ED8AAB76DC1D49ED";
            // 
            // SpCont
            // 
            this.SpCont.Cursor = System.Windows.Forms.Cursors.Default;
            this.SpCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpCont.Location = new System.Drawing.Point(0, 0);
            this.SpCont.Name = "SpCont";
            this.SpCont.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SpCont.Panel1
            // 
            this.SpCont.Panel1.Controls.Add(this.grdBalance);
            // 
            // SpCont.Panel2
            // 
            this.SpCont.Panel2.Controls.Add(this.zedGrPotreb);
            this.SpCont.Panel2.Controls.Add(this.toolGrp);
            this.SpCont.Size = new System.Drawing.Size(1173, 328);
            this.SpCont.SplitterDistance = 147;
            this.SpCont.TabIndex = 14;
            // 
            // grdBalance
            // 
            this.grdBalance.AllowUserToAddRows = false;
            this.grdBalance.AllowUserToDeleteRows = false;
            this.grdBalance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fname,
            this.dr,
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5,
            this.col6,
            this.col7,
            this.col8,
            this.col9,
            this.col10,
            this.col11,
            this.col12,
            this.col13,
            this.col14,
            this.col15,
            this.col16,
            this.col17,
            this.col18,
            this.col19,
            this.col20,
            this.col21,
            this.col22,
            this.col23,
            this.col24,
            this.col25});
            this.grdBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBalance.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this.grdBalance.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
            this.grdBalance.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdBalance.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdBalance.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this.grdBalance.Location = new System.Drawing.Point(0, 0);
            this.grdBalance.Name = "grdBalance";
            this.grdBalance.ReadOnly = true;
            this.grdBalance.RowHeadersVisible = false;
            this.grdBalance.RowHeadersWidth = 15;
            this.grdBalance.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdBalance.RowTemplate.Height = 24;
            this.grdBalance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdBalance.Size = new System.Drawing.Size(1173, 147);
            this.grdBalance.TabIndex = 13;
            this.grdBalance.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdBalance_CellClick);
            this.grdBalance.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdBalance_CellFormatting_1);
            // 
            // fname
            // 
            this.fname.HeaderText = "Розрахункові параметри/ТО";
            this.fname.Name = "fname";
            this.fname.ReadOnly = true;
            this.fname.Width = 200;
            // 
            // dr
            // 
            this.dr.HeaderText = "Напрямок";
            this.dr.Name = "dr";
            this.dr.ReadOnly = true;
            // 
            // col1
            // 
            this.col1.HeaderText = "1";
            this.col1.Name = "col1";
            this.col1.ReadOnly = true;
            // 
            // col2
            // 
            this.col2.HeaderText = "2";
            this.col2.Name = "col2";
            this.col2.ReadOnly = true;
            // 
            // col3
            // 
            this.col3.HeaderText = "3";
            this.col3.Name = "col3";
            this.col3.ReadOnly = true;
            // 
            // col4
            // 
            this.col4.HeaderText = "4";
            this.col4.Name = "col4";
            this.col4.ReadOnly = true;
            // 
            // col5
            // 
            this.col5.HeaderText = "5";
            this.col5.Name = "col5";
            this.col5.ReadOnly = true;
            // 
            // col6
            // 
            this.col6.HeaderText = "6";
            this.col6.Name = "col6";
            this.col6.ReadOnly = true;
            // 
            // col7
            // 
            this.col7.HeaderText = "7";
            this.col7.Name = "col7";
            this.col7.ReadOnly = true;
            // 
            // col8
            // 
            this.col8.HeaderText = "8";
            this.col8.Name = "col8";
            this.col8.ReadOnly = true;
            // 
            // col9
            // 
            this.col9.HeaderText = "9";
            this.col9.Name = "col9";
            this.col9.ReadOnly = true;
            // 
            // col10
            // 
            this.col10.HeaderText = "10";
            this.col10.Name = "col10";
            this.col10.ReadOnly = true;
            // 
            // col11
            // 
            this.col11.HeaderText = "11";
            this.col11.Name = "col11";
            this.col11.ReadOnly = true;
            // 
            // col12
            // 
            this.col12.HeaderText = "12";
            this.col12.Name = "col12";
            this.col12.ReadOnly = true;
            // 
            // col13
            // 
            this.col13.HeaderText = "13";
            this.col13.Name = "col13";
            this.col13.ReadOnly = true;
            // 
            // col14
            // 
            this.col14.HeaderText = "14";
            this.col14.Name = "col14";
            this.col14.ReadOnly = true;
            // 
            // col15
            // 
            this.col15.HeaderText = "15";
            this.col15.Name = "col15";
            this.col15.ReadOnly = true;
            // 
            // col16
            // 
            this.col16.HeaderText = "16";
            this.col16.Name = "col16";
            this.col16.ReadOnly = true;
            // 
            // col17
            // 
            this.col17.HeaderText = "17";
            this.col17.Name = "col17";
            this.col17.ReadOnly = true;
            // 
            // col18
            // 
            this.col18.HeaderText = "18";
            this.col18.Name = "col18";
            this.col18.ReadOnly = true;
            // 
            // col19
            // 
            this.col19.HeaderText = "19";
            this.col19.Name = "col19";
            this.col19.ReadOnly = true;
            // 
            // col20
            // 
            this.col20.HeaderText = "20";
            this.col20.Name = "col20";
            this.col20.ReadOnly = true;
            // 
            // col21
            // 
            this.col21.HeaderText = "21";
            this.col21.Name = "col21";
            this.col21.ReadOnly = true;
            // 
            // col22
            // 
            this.col22.HeaderText = "22";
            this.col22.Name = "col22";
            this.col22.ReadOnly = true;
            // 
            // col23
            // 
            this.col23.HeaderText = "23";
            this.col23.Name = "col23";
            this.col23.ReadOnly = true;
            // 
            // col24
            // 
            this.col24.HeaderText = "24";
            this.col24.Name = "col24";
            this.col24.ReadOnly = true;
            // 
            // col25
            // 
            this.col25.HeaderText = "25";
            this.col25.Name = "col25";
            this.col25.ReadOnly = true;
            // 
            // zedGrPotreb
            // 
            this.zedGrPotreb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGrPotreb.IsShowPointValues = true;
            this.zedGrPotreb.Location = new System.Drawing.Point(0, 0);
            this.zedGrPotreb.Margin = new System.Windows.Forms.Padding(4);
            this.zedGrPotreb.Name = "zedGrPotreb";
            this.zedGrPotreb.PointDateFormat = "G";
            this.zedGrPotreb.PointValueFormat = "g";
            this.zedGrPotreb.ScrollGrace = 0D;
            this.zedGrPotreb.ScrollMaxX = 0D;
            this.zedGrPotreb.ScrollMaxY = 0D;
            this.zedGrPotreb.ScrollMaxY2 = 0D;
            this.zedGrPotreb.ScrollMinX = 0D;
            this.zedGrPotreb.ScrollMinY = 0D;
            this.zedGrPotreb.ScrollMinY2 = 0D;
            this.zedGrPotreb.Size = new System.Drawing.Size(1173, 145);
            this.zedGrPotreb.TabIndex = 12;
            // 
            // toolGrp
            // 
            this.toolGrp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolGrp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolGrp.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolGrp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btGr1p,
            this.btGr2p,
            this.btGr3p,
            this.toolStripSeparator4,
            this.btLineIncreasePotr,
            this.btLineDecreasePotr,
            this.btGraphLineType,
            this.chbNodes,
            this.toolStripSeparator5,
            this.cbbGraphWidth,
            this.tsbLegend});
            this.toolGrp.Location = new System.Drawing.Point(0, 145);
            this.toolGrp.Name = "toolGrp";
            this.toolGrp.Size = new System.Drawing.Size(1173, 31);
            this.toolGrp.TabIndex = 11;
            this.toolGrp.Text = "ToolStrip";
            // 
            // btGr1p
            // 
            this.btGr1p.AutoSize = false;
            this.btGr1p.Checked = true;
            this.btGr1p.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btGr1p.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr1p.Image = ((System.Drawing.Image)(resources.GetObject("btGr1p.Image")));
            this.btGr1p.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr1p.Name = "btGr1p";
            this.btGr1p.Size = new System.Drawing.Size(28, 24);
            this.btGr1p.Text = "toolStripButton2";
            this.btGr1p.ToolTipText = "Линейный график";
            this.btGr1p.Click += new System.EventHandler(this.btGr1p_Click);
            // 
            // btGr2p
            // 
            this.btGr2p.AutoSize = false;
            this.btGr2p.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr2p.Image = ((System.Drawing.Image)(resources.GetObject("btGr2p.Image")));
            this.btGr2p.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr2p.Name = "btGr2p";
            this.btGr2p.Size = new System.Drawing.Size(28, 24);
            this.btGr2p.Text = "toolStripButton3";
            this.btGr2p.ToolTipText = "Столбцы";
            this.btGr2p.Click += new System.EventHandler(this.btGr2p_Click);
            // 
            // btGr3p
            // 
            this.btGr3p.AutoSize = false;
            this.btGr3p.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr3p.Image = ((System.Drawing.Image)(resources.GetObject("btGr3p.Image")));
            this.btGr3p.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr3p.Name = "btGr3p";
            this.btGr3p.Size = new System.Drawing.Size(28, 24);
            this.btGr3p.Text = "toolStripButton4";
            this.btGr3p.ToolTipText = "Круговая диаграмма";
            this.btGr3p.Visible = false;
            this.btGr3p.Click += new System.EventHandler(this.btGr3p_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(15, 27);
            // 
            // btLineIncreasePotr
            // 
            this.btLineIncreasePotr.AutoSize = false;
            this.btLineIncreasePotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineIncreasePotr.Image = ((System.Drawing.Image)(resources.GetObject("btLineIncreasePotr.Image")));
            this.btLineIncreasePotr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineIncreasePotr.Name = "btLineIncreasePotr";
            this.btLineIncreasePotr.Size = new System.Drawing.Size(28, 24);
            this.btLineIncreasePotr.Tag = "1.0";
            this.btLineIncreasePotr.Text = "toolStripButton7";
            this.btLineIncreasePotr.ToolTipText = "Увеличить толщину линий графика";
            this.btLineIncreasePotr.Click += new System.EventHandler(this.btLineIncreasePotr_Click);
            // 
            // btLineDecreasePotr
            // 
            this.btLineDecreasePotr.AutoSize = false;
            this.btLineDecreasePotr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineDecreasePotr.Image = ((System.Drawing.Image)(resources.GetObject("btLineDecreasePotr.Image")));
            this.btLineDecreasePotr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineDecreasePotr.Name = "btLineDecreasePotr";
            this.btLineDecreasePotr.Size = new System.Drawing.Size(28, 24);
            this.btLineDecreasePotr.Text = "toolStripButton8";
            this.btLineDecreasePotr.ToolTipText = "Уменьшить толщину линий графика";
            this.btLineDecreasePotr.Click += new System.EventHandler(this.btLineDecreasePotr_Click);
            // 
            // btGraphLineType
            // 
            this.btGraphLineType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGraphLineType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGraphLineHisto,
            this.mnGraphLineSmoothing,
            this.mnGraphLineStandart});
            this.btGraphLineType.Image = ((System.Drawing.Image)(resources.GetObject("btGraphLineType.Image")));
            this.btGraphLineType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btGraphLineType.Name = "btGraphLineType";
            this.btGraphLineType.Size = new System.Drawing.Size(40, 28);
            this.btGraphLineType.Text = "Вид линий";
            this.btGraphLineType.ToolTipText = "Вид линий";
            this.btGraphLineType.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btGraphLineType_DropDownItemClicked);
            // 
            // mnGraphLineHisto
            // 
            this.mnGraphLineHisto.Name = "mnGraphLineHisto";
            this.mnGraphLineHisto.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineHisto.Text = "Гистограма";
            // 
            // mnGraphLineSmoothing
            // 
            this.mnGraphLineSmoothing.Name = "mnGraphLineSmoothing";
            this.mnGraphLineSmoothing.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineSmoothing.Text = "Сглаживание";
            // 
            // mnGraphLineStandart
            // 
            this.mnGraphLineStandart.Checked = true;
            this.mnGraphLineStandart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnGraphLineStandart.Name = "mnGraphLineStandart";
            this.mnGraphLineStandart.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineStandart.Text = "Обычный";
            // 
            // chbNodes
            // 
            this.chbNodes.AutoSize = false;
            this.chbNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chbNodes.Image = ((System.Drawing.Image)(resources.GetObject("chbNodes.Image")));
            this.chbNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chbNodes.Name = "chbNodes";
            this.chbNodes.Size = new System.Drawing.Size(28, 24);
            this.chbNodes.Text = "toolStripButton9";
            this.chbNodes.ToolTipText = "Отключение узловых значков";
            this.chbNodes.Click += new System.EventHandler(this.chbNodes_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // cbbGraphWidth
            // 
            this.cbbGraphWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphWidth.Items.AddRange(new object[] {
            "Весь период",
            "За день",
            "За пол-дня",
            "За 11 часов",
            "За 10 часов",
            "За 9 часов",
            "За 8 часов",
            "За 7 часов",
            "За 6 часов",
            "За 5 часов",
            "За 4 часа",
            "За 3 часа",
            "За 2 часа",
            "За 1 час"});
            this.cbbGraphWidth.Name = "cbbGraphWidth";
            this.cbbGraphWidth.Size = new System.Drawing.Size(121, 31);
            this.cbbGraphWidth.ToolTipText = "Ширина окна просмотра графика";
            this.cbbGraphWidth.SelectedIndexChanged += new System.EventHandler(this.cbbGraphWidth_SelectedIndexChanged);
            // 
            // tsbLegend
            // 
            this.tsbLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLegend.Image = ((System.Drawing.Image)(resources.GetObject("tsbLegend.Image")));
            this.tsbLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLegend.Name = "tsbLegend";
            this.tsbLegend.Size = new System.Drawing.Size(28, 28);
            this.tsbLegend.Text = "tsbLegend";
            this.tsbLegend.ToolTipText = "Отключение легенды графика";
            this.tsbLegend.Click += new System.EventHandler(this.tsbLegend_Click);
            // 
            // tabGrGr
            // 
            this.tabGrGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabGrGr.Controls.Add(this.zedGrPotreb2);
            this.tabGrGr.Controls.Add(this.toolGrp2);
            this.tabGrGr.Flags = 65534;
            this.tabGrGr.LastVisibleSet = true;
            this.tabGrGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabGrGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabGrGr.Name = "tabGrGr";
            this.tabGrGr.Size = new System.Drawing.Size(1167, 326);
            this.tabGrGr.Text = "tabGrGr";
            this.tabGrGr.ToolTipTitle = "Page ToolTip";
            this.tabGrGr.UniqueName = "3C725F801A4842648EB0B4FE205CE4FE";
            // 
            // zedGrPotreb2
            // 
            this.zedGrPotreb2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGrPotreb2.IsShowPointValues = true;
            this.zedGrPotreb2.Location = new System.Drawing.Point(0, 0);
            this.zedGrPotreb2.Margin = new System.Windows.Forms.Padding(4);
            this.zedGrPotreb2.Name = "zedGrPotreb2";
            this.zedGrPotreb2.PointDateFormat = "G";
            this.zedGrPotreb2.PointValueFormat = "g";
            this.zedGrPotreb2.ScrollGrace = 0D;
            this.zedGrPotreb2.ScrollMaxX = 0D;
            this.zedGrPotreb2.ScrollMaxY = 0D;
            this.zedGrPotreb2.ScrollMaxY2 = 0D;
            this.zedGrPotreb2.ScrollMinX = 0D;
            this.zedGrPotreb2.ScrollMinY = 0D;
            this.zedGrPotreb2.ScrollMinY2 = 0D;
            this.zedGrPotreb2.Size = new System.Drawing.Size(1167, 295);
            this.zedGrPotreb2.TabIndex = 14;
            // 
            // toolGrp2
            // 
            this.toolGrp2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolGrp2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolGrp2.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolGrp2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btGr1p2,
            this.btGr2p2,
            this.btGr3p2,
            this.toolStripSeparator1,
            this.btLineIncreasePotr2,
            this.btLineDecreasePotr2,
            this.btGraphLineType2,
            this.chbNodes2,
            this.toolStripSeparator2,
            this.cbbGraphWidth2,
            this.tsbLegend2});
            this.toolGrp2.Location = new System.Drawing.Point(0, 295);
            this.toolGrp2.Name = "toolGrp2";
            this.toolGrp2.Size = new System.Drawing.Size(1167, 31);
            this.toolGrp2.TabIndex = 13;
            this.toolGrp2.Text = "toolGrp2";
            this.toolGrp2.Click += new System.EventHandler(this.tsbLegend2_Click);
            // 
            // btGr1p2
            // 
            this.btGr1p2.AutoSize = false;
            this.btGr1p2.Checked = true;
            this.btGr1p2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btGr1p2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr1p2.Image = ((System.Drawing.Image)(resources.GetObject("btGr1p2.Image")));
            this.btGr1p2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr1p2.Name = "btGr1p2";
            this.btGr1p2.Size = new System.Drawing.Size(28, 24);
            this.btGr1p2.Text = "toolStripButton2";
            this.btGr1p2.ToolTipText = "Линейный график";
            this.btGr1p2.Click += new System.EventHandler(this.btGr1p2_Click);
            // 
            // btGr2p2
            // 
            this.btGr2p2.AutoSize = false;
            this.btGr2p2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr2p2.Image = ((System.Drawing.Image)(resources.GetObject("btGr2p2.Image")));
            this.btGr2p2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr2p2.Name = "btGr2p2";
            this.btGr2p2.Size = new System.Drawing.Size(28, 24);
            this.btGr2p2.Text = "toolStripButton3";
            this.btGr2p2.ToolTipText = "Столбцы";
            this.btGr2p2.Click += new System.EventHandler(this.btGr2p2_Click);
            // 
            // btGr3p2
            // 
            this.btGr3p2.AutoSize = false;
            this.btGr3p2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGr3p2.Image = ((System.Drawing.Image)(resources.GetObject("btGr3p2.Image")));
            this.btGr3p2.ImageTransparentColor = System.Drawing.Color.White;
            this.btGr3p2.Name = "btGr3p2";
            this.btGr3p2.Size = new System.Drawing.Size(28, 24);
            this.btGr3p2.Text = "toolStripButton4";
            this.btGr3p2.ToolTipText = "Круговая диаграмма";
            this.btGr3p2.Visible = false;
            this.btGr3p2.Click += new System.EventHandler(this.btGr3p2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(15, 27);
            // 
            // btLineIncreasePotr2
            // 
            this.btLineIncreasePotr2.AutoSize = false;
            this.btLineIncreasePotr2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineIncreasePotr2.Image = ((System.Drawing.Image)(resources.GetObject("btLineIncreasePotr2.Image")));
            this.btLineIncreasePotr2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineIncreasePotr2.Name = "btLineIncreasePotr2";
            this.btLineIncreasePotr2.Size = new System.Drawing.Size(28, 24);
            this.btLineIncreasePotr2.Tag = "1.0";
            this.btLineIncreasePotr2.Text = "toolStripButton7";
            this.btLineIncreasePotr2.ToolTipText = "Увеличить толщину линий графика";
            this.btLineIncreasePotr2.Click += new System.EventHandler(this.btLineIncreasePotr2_Click);
            // 
            // btLineDecreasePotr2
            // 
            this.btLineDecreasePotr2.AutoSize = false;
            this.btLineDecreasePotr2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btLineDecreasePotr2.Image = ((System.Drawing.Image)(resources.GetObject("btLineDecreasePotr2.Image")));
            this.btLineDecreasePotr2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLineDecreasePotr2.Name = "btLineDecreasePotr2";
            this.btLineDecreasePotr2.Size = new System.Drawing.Size(28, 24);
            this.btLineDecreasePotr2.Text = "toolStripButton8";
            this.btLineDecreasePotr2.ToolTipText = "Уменьшить толщину линий графика";
            this.btLineDecreasePotr2.Click += new System.EventHandler(this.btLineDecreasePotr2_Click);
            // 
            // btGraphLineType2
            // 
            this.btGraphLineType2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btGraphLineType2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnGraphLineHisto2,
            this.mnGraphLineSmoothing2,
            this.mnGraphLineStandart2});
            this.btGraphLineType2.Image = ((System.Drawing.Image)(resources.GetObject("btGraphLineType2.Image")));
            this.btGraphLineType2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btGraphLineType2.Name = "btGraphLineType2";
            this.btGraphLineType2.Size = new System.Drawing.Size(40, 28);
            this.btGraphLineType2.Text = "Вид линий";
            this.btGraphLineType2.ToolTipText = "Вид линий";
            this.btGraphLineType2.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btGraphLineType2_DropDownItemClicked);
            // 
            // mnGraphLineHisto2
            // 
            this.mnGraphLineHisto2.Name = "mnGraphLineHisto2";
            this.mnGraphLineHisto2.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineHisto2.Text = "Гистограма";
            // 
            // mnGraphLineSmoothing2
            // 
            this.mnGraphLineSmoothing2.Name = "mnGraphLineSmoothing2";
            this.mnGraphLineSmoothing2.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineSmoothing2.Text = "Сглаживание";
            // 
            // mnGraphLineStandart2
            // 
            this.mnGraphLineStandart2.Checked = true;
            this.mnGraphLineStandart2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnGraphLineStandart2.Name = "mnGraphLineStandart2";
            this.mnGraphLineStandart2.Size = new System.Drawing.Size(148, 22);
            this.mnGraphLineStandart2.Text = "Обычный";
            // 
            // chbNodes2
            // 
            this.chbNodes2.AutoSize = false;
            this.chbNodes2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chbNodes2.Image = ((System.Drawing.Image)(resources.GetObject("chbNodes2.Image")));
            this.chbNodes2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chbNodes2.Name = "chbNodes2";
            this.chbNodes2.Size = new System.Drawing.Size(28, 24);
            this.chbNodes2.Text = "toolStripButton9";
            this.chbNodes2.ToolTipText = "Отключение узловых значков";
            this.chbNodes2.Click += new System.EventHandler(this.chbNodes2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // cbbGraphWidth2
            // 
            this.cbbGraphWidth2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphWidth2.Items.AddRange(new object[] {
            "Весь период",
            "За день",
            "За пол-дня",
            "За 11 часов",
            "За 10 часов",
            "За 9 часов",
            "За 8 часов",
            "За 7 часов",
            "За 6 часов",
            "За 5 часов",
            "За 4 часа",
            "За 3 часа",
            "За 2 часа",
            "За 1 час"});
            this.cbbGraphWidth2.Name = "cbbGraphWidth2";
            this.cbbGraphWidth2.Size = new System.Drawing.Size(121, 31);
            this.cbbGraphWidth2.ToolTipText = "Ширина окна просмотра графика";
            this.cbbGraphWidth2.SelectedIndexChanged += new System.EventHandler(this.cbbGraphWidth2_SelectedIndexChanged);
            // 
            // tsbLegend2
            // 
            this.tsbLegend2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLegend2.Image = ((System.Drawing.Image)(resources.GetObject("tsbLegend2.Image")));
            this.tsbLegend2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLegend2.Name = "tsbLegend2";
            this.tsbLegend2.Size = new System.Drawing.Size(28, 28);
            this.tsbLegend2.Text = "tsbLegend";
            this.tsbLegend2.ToolTipText = "Отключение легенды графика";
            // 
            // panPotr
            // 
            this.panPotr.Controls.Add(this.panPred);
            this.panPotr.Controls.Add(this.panSource);
            this.panPotr.Controls.Add(this.panFullD);
            this.panPotr.Controls.Add(this.panInfo);
            this.panPotr.Controls.Add(this.panUnits);
            this.panPotr.Controls.Add(this.panLevel);
            this.panPotr.Controls.Add(this.panDt);
            this.panPotr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPotr.Location = new System.Drawing.Point(5, 3);
            this.panPotr.Name = "panPotr";
            this.panPotr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panPotr.Size = new System.Drawing.Size(1175, 53);
            this.panPotr.TabIndex = 3;
            // 
            // panPred
            // 
            this.panPred.Controls.Add(this.cbUseDt);
            this.panPred.Controls.Add(this.cbUsePred);
            this.panPred.Dock = System.Windows.Forms.DockStyle.Left;
            this.panPred.Location = new System.Drawing.Point(854, 0);
            this.panPred.Name = "panPred";
            this.panPred.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panPred.Size = new System.Drawing.Size(82, 53);
            this.panPred.TabIndex = 102;
            this.panPred.Tag = "7";
            this.panPred.Visible = false;
            // 
            // cbUseDt
            // 
            this.cbUseDt.Location = new System.Drawing.Point(3, 4);
            this.cbUseDt.Name = "cbUseDt";
            this.cbUseDt.Size = new System.Drawing.Size(76, 20);
            this.cbUseDt.TabIndex = 31;
            this.cbUseDt.Values.Text = "По датам";
            this.cbUseDt.CheckedChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // cbUsePred
            // 
            this.cbUsePred.Location = new System.Drawing.Point(3, 26);
            this.cbUsePred.Name = "cbUsePred";
            this.cbUsePred.Size = new System.Drawing.Size(71, 20);
            this.cbUsePred.TabIndex = 30;
            this.cbUsePred.Values.Text = "Прогноз";
            this.cbUsePred.CheckedChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // panSource
            // 
            this.panSource.Controls.Add(this.cbSource);
            this.panSource.Controls.Add(this.lbSource);
            this.panSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.panSource.Location = new System.Drawing.Point(733, 0);
            this.panSource.Name = "panSource";
            this.panSource.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panSource.Size = new System.Drawing.Size(121, 53);
            this.panSource.TabIndex = 101;
            this.panSource.Tag = "6";
            this.panSource.Visible = false;
            // 
            // cbSource
            // 
            this.cbSource.DataSourcesList = ((System.Collections.Generic.List<int>)(resources.GetObject("cbSource.DataSourcesList")));
            this.cbSource.DataSourcesListArr = new int[1];
            this.cbSource.DataSourcesListStr = "0";
            this.cbSource.Location = new System.Drawing.Point(3, 25);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(110, 20);
            this.cbSource.TabIndex = 28;
            this.cbSource.DataSourcesListSelect += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // lbSource
            // 
            this.lbSource.Location = new System.Drawing.Point(3, 1);
            this.lbSource.Name = "lbSource";
            this.lbSource.Size = new System.Drawing.Size(110, 20);
            this.lbSource.TabIndex = 27;
            this.lbSource.Values.Text = "Источник данных";
            // 
            // panFullD
            // 
            this.panFullD.Controls.Add(this.cbFullD);
            this.panFullD.Controls.Add(this.lbFullD);
            this.panFullD.Dock = System.Windows.Forms.DockStyle.Left;
            this.panFullD.Location = new System.Drawing.Point(559, 0);
            this.panFullD.Name = "panFullD";
            this.panFullD.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panFullD.Size = new System.Drawing.Size(174, 53);
            this.panFullD.TabIndex = 100;
            this.panFullD.Tag = "5";
            this.panFullD.Visible = false;
            // 
            // cbFullD
            // 
            this.cbFullD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFullD.DropDownWidth = 108;
            this.cbFullD.Items.AddRange(new object[] {
            "Все",
            "Неполные данные"});
            this.cbFullD.Location = new System.Drawing.Point(63, 10);
            this.cbFullD.Name = "cbFullD";
            this.cbFullD.Size = new System.Drawing.Size(108, 21);
            this.cbFullD.TabIndex = 29;
            this.cbFullD.SelectedIndexChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // lbFullD
            // 
            this.lbFullD.Location = new System.Drawing.Point(8, 8);
            this.lbFullD.Name = "lbFullD";
            this.lbFullD.Size = new System.Drawing.Size(49, 20);
            this.lbFullD.TabIndex = 27;
            this.lbFullD.Values.Text = "Состав";
            // 
            // panInfo
            // 
            this.panInfo.Controls.Add(this.cbSerial);
            this.panInfo.Controls.Add(this.cbPath);
            this.panInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panInfo.Location = new System.Drawing.Point(422, 0);
            this.panInfo.Name = "panInfo";
            this.panInfo.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panInfo.Size = new System.Drawing.Size(137, 53);
            this.panInfo.TabIndex = 99;
            this.panInfo.Tag = "4";
            // 
            // cbSerial
            // 
            this.cbSerial.Location = new System.Drawing.Point(3, 4);
            this.cbSerial.Name = "cbSerial";
            this.cbSerial.Size = new System.Drawing.Size(117, 20);
            this.cbSerial.TabIndex = 31;
            this.cbSerial.Values.Text = "Серійний номер";
            this.cbSerial.CheckedChanged += new System.EventHandler(this.cbSerial_CheckedChanged);
            // 
            // cbPath
            // 
            this.cbPath.Location = new System.Drawing.Point(3, 26);
            this.cbPath.Name = "cbPath";
            this.cbPath.Size = new System.Drawing.Size(104, 20);
            this.cbPath.TabIndex = 30;
            this.cbPath.Values.Text = "Розташування";
            this.cbPath.CheckedChanged += new System.EventHandler(this.cbPath_CheckedChanged);
            // 
            // panUnits
            // 
            this.panUnits.Controls.Add(this.rbKW);
            this.panUnits.Controls.Add(this.rbMW);
            this.panUnits.Dock = System.Windows.Forms.DockStyle.Left;
            this.panUnits.Location = new System.Drawing.Point(360, 0);
            this.panUnits.Name = "panUnits";
            this.panUnits.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panUnits.Size = new System.Drawing.Size(62, 53);
            this.panUnits.TabIndex = 98;
            this.panUnits.Tag = "3";
            // 
            // rbKW
            // 
            this.rbKW.Checked = true;
            this.rbKW.Location = new System.Drawing.Point(6, 6);
            this.rbKW.Name = "rbKW";
            this.rbKW.Size = new System.Drawing.Size(47, 20);
            this.rbKW.TabIndex = 1;
            this.rbKW.Values.ExtraText = " ";
            this.rbKW.Values.Text = "КВт";
            // 
            // rbMW
            // 
            this.rbMW.Location = new System.Drawing.Point(6, 25);
            this.rbMW.Name = "rbMW";
            this.rbMW.Size = new System.Drawing.Size(51, 20);
            this.rbMW.TabIndex = 0;
            this.rbMW.Values.ExtraText = " ";
            this.rbMW.Values.Text = "МВт";
            // 
            // panLevel
            // 
            this.panLevel.Controls.Add(this.cbShowTabG);
            this.panLevel.Controls.Add(this.lbLevel);
            this.panLevel.Controls.Add(this.numLevel);
            this.panLevel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLevel.Location = new System.Drawing.Point(199, 0);
            this.panLevel.Name = "panLevel";
            this.panLevel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panLevel.Size = new System.Drawing.Size(161, 53);
            this.panLevel.TabIndex = 97;
            this.panLevel.Tag = "2";
            // 
            // cbShowTabG
            // 
            this.cbShowTabG.Location = new System.Drawing.Point(7, 31);
            this.cbShowTabG.Name = "cbShowTabG";
            this.cbShowTabG.Size = new System.Drawing.Size(123, 20);
            this.cbShowTabG.TabIndex = 68;
            this.cbShowTabG.Values.Text = "Графік на вкладці";
            this.cbShowTabG.CheckedChanged += new System.EventHandler(this.cbShowTabG_CheckedChanged);
            // 
            // lbLevel
            // 
            this.lbLevel.AutoSize = false;
            this.lbLevel.Location = new System.Drawing.Point(7, 0);
            this.lbLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lbLevel.Name = "lbLevel";
            this.lbLevel.Size = new System.Drawing.Size(95, 39);
            this.lbLevel.TabIndex = 66;
            this.lbLevel.Values.Text = "Уровень\r\nвложенности\r\n";
            // 
            // numLevel
            // 
            this.numLevel.Location = new System.Drawing.Point(105, 9);
            this.numLevel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numLevel.Name = "numLevel";
            this.numLevel.Size = new System.Drawing.Size(43, 22);
            this.numLevel.TabIndex = 0;
            this.numLevel.ValueChanged += new System.EventHandler(this.dtPotrEnd_ValueChanged);
            // 
            // panDt
            // 
            this.panDt.Controls.Add(this.btDelYearB_Potr);
            this.panDt.Controls.Add(this.dtPotrBeg);
            this.panDt.Controls.Add(this.btDelMonthB_Potr);
            this.panDt.Controls.Add(this.btDelDayB_Potr);
            this.panDt.Controls.Add(this.btAddDayB_Potr);
            this.panDt.Controls.Add(this.btAddMonthB_Potr);
            this.panDt.Controls.Add(this.labdtBeg);
            this.panDt.Controls.Add(this.btAddYearB_Potr);
            this.panDt.Dock = System.Windows.Forms.DockStyle.Left;
            this.panDt.Location = new System.Drawing.Point(0, 0);
            this.panDt.Name = "panDt";
            this.panDt.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandardForm;
            this.panDt.Size = new System.Drawing.Size(199, 53);
            this.panDt.TabIndex = 90;
            this.panDt.Tag = "1";
            // 
            // btDelYearB_Potr
            // 
            this.btDelYearB_Potr.DateControl = this.dtPotrBeg;
            this.btDelYearB_Potr.DateOperation = PelleLia.DateOper.DelYear;
            this.btDelYearB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelYearB_Potr.Location = new System.Drawing.Point(68, 27);
            this.btDelYearB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelYearB_Potr.Name = "btDelYearB_Potr";
            this.btDelYearB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelYearB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelYearB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelYearB_Potr.TabIndex = 66;
            this.btDelYearB_Potr.Values.Text = "-Г";
            // 
            // dtPotrBeg
            // 
            this.dtPotrBeg.CalendarTodayDate = new System.DateTime(0L);
            this.dtPotrBeg.CalendarTodayText = "Сегодня:";
            this.dtPotrBeg.CustomFormat = "MM.yyyy";
            this.dtPotrBeg.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPotrBeg.Location = new System.Drawing.Point(68, 5);
            this.dtPotrBeg.Name = "dtPotrBeg";
            this.dtPotrBeg.Size = new System.Drawing.Size(121, 21);
            this.dtPotrBeg.TabIndex = 53;
            this.dtPotrBeg.ValueChanged += new System.EventHandler(this.dtPotrBeg_ValueChanged);
            // 
            // btDelMonthB_Potr
            // 
            this.btDelMonthB_Potr.DateControl = this.dtPotrBeg;
            this.btDelMonthB_Potr.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelMonthB_Potr.Location = new System.Drawing.Point(88, 27);
            this.btDelMonthB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelMonthB_Potr.Name = "btDelMonthB_Potr";
            this.btDelMonthB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelMonthB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelMonthB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelMonthB_Potr.TabIndex = 49;
            this.btDelMonthB_Potr.Values.Text = "-M";
            // 
            // btDelDayB_Potr
            // 
            this.btDelDayB_Potr.DateControl = this.dtPotrBeg;
            this.btDelDayB_Potr.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btDelDayB_Potr.Location = new System.Drawing.Point(108, 27);
            this.btDelDayB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btDelDayB_Potr.Name = "btDelDayB_Potr";
            this.btDelDayB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btDelDayB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btDelDayB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btDelDayB_Potr.TabIndex = 50;
            this.btDelDayB_Potr.Values.Text = "-1";
            // 
            // btAddDayB_Potr
            // 
            this.btAddDayB_Potr.DateControl = this.dtPotrBeg;
            this.btAddDayB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddDayB_Potr.Location = new System.Drawing.Point(128, 27);
            this.btAddDayB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddDayB_Potr.Name = "btAddDayB_Potr";
            this.btAddDayB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddDayB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddDayB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddDayB_Potr.TabIndex = 51;
            this.btAddDayB_Potr.Values.Text = "+1";
            // 
            // btAddMonthB_Potr
            // 
            this.btAddMonthB_Potr.DateControl = this.dtPotrBeg;
            this.btAddMonthB_Potr.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddMonthB_Potr.Location = new System.Drawing.Point(148, 27);
            this.btAddMonthB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddMonthB_Potr.Name = "btAddMonthB_Potr";
            this.btAddMonthB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddMonthB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddMonthB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddMonthB_Potr.TabIndex = 52;
            this.btAddMonthB_Potr.Values.Text = "+M";
            // 
            // labdtBeg
            // 
            this.labdtBeg.AutoSize = false;
            this.labdtBeg.Location = new System.Drawing.Point(3, 6);
            this.labdtBeg.Name = "labdtBeg";
            this.labdtBeg.Size = new System.Drawing.Size(64, 36);
            this.labdtBeg.TabIndex = 65;
            this.labdtBeg.Values.Text = "Начало\r\nпериода\r\n";
            // 
            // btAddYearB_Potr
            // 
            this.btAddYearB_Potr.DateControl = this.dtPotrBeg;
            this.btAddYearB_Potr.DateOperation = PelleLia.DateOper.AddYear;
            this.btAddYearB_Potr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btAddYearB_Potr.Location = new System.Drawing.Point(168, 27);
            this.btAddYearB_Potr.Margin = new System.Windows.Forms.Padding(0);
            this.btAddYearB_Potr.Name = "btAddYearB_Potr";
            this.btAddYearB_Potr.Size = new System.Drawing.Size(21, 17);
            this.btAddYearB_Potr.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.btAddYearB_Potr.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.btAddYearB_Potr.TabIndex = 67;
            this.btAddYearB_Potr.Values.Text = "+Г";
            // 
            // HGToolFider
            // 
            this.HGToolFider.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this.HGToolFider.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGToolFider.HeaderVisiblePrimary = false;
            this.HGToolFider.HeaderVisibleSecondary = false;
            this.HGToolFider.Location = new System.Drawing.Point(0, 0);
            this.HGToolFider.Name = "HGToolFider";
            this.HGToolFider.Size = new System.Drawing.Size(181, 31);
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGToolFider.TabIndex = 10;
            this.HGToolFider.ValuesPrimary.Image = null;
            // 
            // buttonSpecHeaderGroup1
            // 
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel2
            // 
            this.kryptonPanel2.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Size = new System.Drawing.Size(307, 31);
            this.kryptonPanel2.TabIndex = 0;
            // 
            // kryptonPanel3
            // 
            this.kryptonPanel3.Controls.Add(this.kryptonButton1);
            this.kryptonPanel3.Controls.Add(this.kryptonPanel4);
            this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel3.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel3.Size = new System.Drawing.Size(307, 31);
            this.kryptonPanel3.TabIndex = 32;
            // 
            // kryptonButton1
            // 
            this.kryptonButton1.Location = new System.Drawing.Point(5, 3);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(52, 25);
            this.kryptonButton1.TabIndex = 33;
            this.kryptonButton1.Values.Text = "Искать";
            // 
            // kryptonPanel4
            // 
            this.kryptonPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel4.Controls.Add(this.kryptonTextBox1);
            this.kryptonPanel4.Location = new System.Drawing.Point(63, 4);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel4.Size = new System.Drawing.Size(239, 24);
            this.kryptonPanel4.TabIndex = 33;
            // 
            // kryptonTextBox1
            // 
            this.kryptonTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonTextBox1.Location = new System.Drawing.Point(1, 1);
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            this.kryptonTextBox1.Size = new System.Drawing.Size(237, 20);
            this.kryptonTextBox1.TabIndex = 0;
            // 
            // fViewGrRP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1185, 414);
            this.Controls.Add(this.spcMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "fViewGrRP";
            this.Text = "Анализ графика РП";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fViewGrRP_FormClosed);
            this.Load += new System.EventHandler(this.fViewGrRP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMain.Panel2)).EndInit();
            this.spcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
            this.spcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabTCGr)).EndInit();
            this.tabTCGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabTextGr)).EndInit();
            this.tabTextGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpCont.Panel1)).EndInit();
            this.SpCont.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpCont.Panel2)).EndInit();
            this.SpCont.Panel2.ResumeLayout(false);
            this.SpCont.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpCont)).EndInit();
            this.SpCont.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBalance)).EndInit();
            this.toolGrp.ResumeLayout(false);
            this.toolGrp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrGr)).EndInit();
            this.tabGrGr.ResumeLayout(false);
            this.tabGrGr.PerformLayout();
            this.toolGrp2.ResumeLayout(false);
            this.toolGrp2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPotr)).EndInit();
            this.panPotr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panPred)).EndInit();
            this.panPred.ResumeLayout(false);
            this.panPred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSource)).EndInit();
            this.panSource.ResumeLayout(false);
            this.panSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFullD)).EndInit();
            this.panFullD.ResumeLayout(false);
            this.panFullD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panInfo)).EndInit();
            this.panInfo.ResumeLayout(false);
            this.panInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panUnits)).EndInit();
            this.panUnits.ResumeLayout(false);
            this.panUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLevel)).EndInit();
            this.panLevel.ResumeLayout(false);
            this.panLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDt)).EndInit();
            this.panDt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).EndInit();
            this.HGToolFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            this.kryptonPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Outer split container; its first panel is collapsed in the designer, so only panMain
        /// shows.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer spcMain;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGToolFider;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;
        private PelleLia.DateChangeButton btDelYearB_Potr;
        /// <summary>
        /// The single date picker for the shown day; the DateChangeButton controls shift it by day,
        /// month or year through their DateControl link.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrBeg;
        private PelleLia.DateChangeButton btDelMonthB_Potr;
        private PelleLia.DateChangeButton btDelDayB_Potr;
        private PelleLia.DateChangeButton btAddDayB_Potr;
        private PelleLia.DateChangeButton btAddMonthB_Potr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labdtBeg;
        private PelleLia.DateChangeButton btAddYearB_Potr;
        /// <summary>
        /// Read-only, full-row-select grid: fname holds indented names, dr the direction label, and
        /// col1 to col25 the hourly values.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdBalance;
        /// <summary>
        /// Two pages: tabTextGr with the grid and inline chart, and tabGrGr with the separate
        /// chart, which cbShowTabG adds or removes.
        /// </summary>
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tabTCGr;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabTextGr;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabGrGr;
        /// <summary>
        /// Chart on the separate graph page, driven by the toolbar controls whose names end in 2.
        /// </summary>
        private ZedGraph.ZedGraphControl zedGrPotreb2;
        private System.Windows.Forms.ToolStrip toolGrp2;
        private System.Windows.Forms.ToolStripButton btGr1p2;
        private System.Windows.Forms.ToolStripButton btGr2p2;
        private System.Windows.Forms.ToolStripButton btGr3p2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btLineIncreasePotr2;
        private System.Windows.Forms.ToolStripButton btLineDecreasePotr2;
        private System.Windows.Forms.ToolStripSplitButton btGraphLineType2;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineHisto2;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineSmoothing2;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineStandart2;
        private System.Windows.Forms.ToolStripButton chbNodes2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox cbbGraphWidth2;
        private System.Windows.Forms.ToolStripButton tsbLegend2;
        /// <summary>
        /// Horizontal split with the grid above and the inline chart with its toolbar below; Panel2
        /// collapses when the chart moves to its own tab.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer SpCont;
        /// <summary>
        /// Inline chart under the grid, driven by the first toolbar.
        /// </summary>
        private ZedGraph.ZedGraphControl zedGrPotreb;
        private System.Windows.Forms.ToolStrip toolGrp;
        private System.Windows.Forms.ToolStripButton btGr1p;
        private System.Windows.Forms.ToolStripButton btGr2p;
        /// <summary>
        /// The pie button is hidden in the designer.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btGr3p;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btLineIncreasePotr;
        private System.Windows.Forms.ToolStripButton btLineDecreasePotr;
        private System.Windows.Forms.ToolStripSplitButton btGraphLineType;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineHisto;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineSmoothing;
        private System.Windows.Forms.ToolStripMenuItem mnGraphLineStandart;
        private System.Windows.Forms.ToolStripButton chbNodes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Fourteen view-window widths, from the whole period down to one hour.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cbbGraphWidth;
        private System.Windows.Forms.ToolStripButton tsbLegend;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panLevel;
        /// <summary>
        /// Chooses between the inline chart and the separate chart page.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbShowTabG;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbLevel;
        /// <summary>
        /// Depth limit for the tree, 0 to 10 in the designer, with 0 read as 20 by RefreshGrid.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panInfo;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbSerial;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbPath;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panUnits;
        /// <summary>
        /// kW is selected by default, so values start undivided.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbKW;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbMW;
        /// <summary>
        /// Hidden in the designer and not shown by SetPanelsVisible.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFullD;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbFullD;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbFullD;
        /// <summary>
        /// Shown only when useDataSources is true.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSource;
        /// <summary>
        /// Source selector whose lists feed getListSource and the direction codes in RefreshGrid.
        /// </summary>
        private DataSourcesListControl cbSource;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbSource;
        /// <summary>
        /// Hidden in the designer; its boxes still trigger refreshes when their values change.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panPred;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseDt;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUsePred;
        /// <summary>
        /// Grid column index 0; its Tag holds the fider id per row.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn fname;
        /// <summary>
        /// Grid column index 1; its Tag holds the direction code per row.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dr;
        /// <summary>
        /// col1 to col4 keep their designer headers 1 to 4; RefreshGrid relabels col5 to col25.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn col1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col3;
        private System.Windows.Forms.DataGridViewTextBoxColumn col4;
        /// <summary>
        /// In the 25-hour layout this column shows the repeated fourth hour from tblResult25.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn col5;
        private System.Windows.Forms.DataGridViewTextBoxColumn col6;
        private System.Windows.Forms.DataGridViewTextBoxColumn col7;
        private System.Windows.Forms.DataGridViewTextBoxColumn col8;
        private System.Windows.Forms.DataGridViewTextBoxColumn col9;
        private System.Windows.Forms.DataGridViewTextBoxColumn col10;
        private System.Windows.Forms.DataGridViewTextBoxColumn col11;
        private System.Windows.Forms.DataGridViewTextBoxColumn col12;
        private System.Windows.Forms.DataGridViewTextBoxColumn col13;
        private System.Windows.Forms.DataGridViewTextBoxColumn col14;
        private System.Windows.Forms.DataGridViewTextBoxColumn col15;
        private System.Windows.Forms.DataGridViewTextBoxColumn col16;
        private System.Windows.Forms.DataGridViewTextBoxColumn col17;
        private System.Windows.Forms.DataGridViewTextBoxColumn col18;
        private System.Windows.Forms.DataGridViewTextBoxColumn col19;
        private System.Windows.Forms.DataGridViewTextBoxColumn col20;
        private System.Windows.Forms.DataGridViewTextBoxColumn col21;
        private System.Windows.Forms.DataGridViewTextBoxColumn col22;
        private System.Windows.Forms.DataGridViewTextBoxColumn col23;
        private System.Windows.Forms.DataGridViewTextBoxColumn col24;
        /// <summary>
        /// Visible only in the 25-hour layout.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn col25;
        #endregion
    }
}

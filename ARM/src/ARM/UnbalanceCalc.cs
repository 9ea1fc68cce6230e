/*
 * Computes inflow-versus-outflow unbalance for tree nodes, calculated-data items or
 * manual-unbalance items over a date range, and shows the figures in a WinForms grid. GetUnbalance
 * builds one of three SQL queries depending on the selection flags, runs it through
 * MainVar.localDM and stores the table in the caller's result. It then maps the rows to UnbRec,
 * loads the number of readings each node needs and the user names, and groups the records into
 * top-parent, parent, voltage-class and leaf rows. For each group it calls GetAUnbalance for the
 * allowed unbalance and NewRow to build the styled grid row. GetAUnbalance looks up error values
 * by load level through ValueByTableAC and ValueByTableTI, and mp parses the voltage text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ARM
{
    /// <summary>
    /// класс работы с расчетом небаланса
    /// </summary>
    public class UnbalanceCalc
    {
        /// <summary>
        /// Тип учета формулы
        /// 10 - на прием
        /// 20 - на отдачу
        /// 40 - для обоих
        /// </summary>
        public const string UnbalanceTypeCalc = "10, 20, 40";
        /// <summary>
        /// Функция получения значения из таблицы по классу точности счетчика и уровню загрузки ТТ
        /// </summary>
        /// <param name="ac">Класс точности счетчика</param>
        /// <param name="LoadTr">Уровень загрузки ТТ</param>
        /// <returns></returns>
        public static double ValueByTableAC(double ac, double LoadTr)
        {

            // Load-level band edges, in percent of transformer load. The function starts from 1
            // and keeps it whenever ac is not exactly 0.2, 0.5 or 1.0, or LoadTr falls in none of
            // the bands (zero, negative or above 120).
            const double cStep1 = 1.0;
            const double cStep2 = 5.0;
            const double cStep3 = 20.0;
            const double cStep4 = 100.0;
            const double cStep5 = 120.0;
            double value = 1;

            // The checks are separate ifs over non-overlapping ranges, so at most one of them
            // assigns. Example: ac = 0.5 and LoadTr = 10 falls in [5, 20) and returns 0.5, while
            // LoadTr = 3 returns 1.
            if (ac == 0.2)
            {
                if (LoadTr > 0 && LoadTr < 0.99) { value = 0.4; }
                if (LoadTr >= cStep1 && LoadTr < cStep2) { value = 0.4; }
                if (LoadTr >= cStep2 && LoadTr < cStep3) { value = 0.2; }
                if (LoadTr >= cStep3 && LoadTr < cStep4) { value = 0.2; }
                if (LoadTr >= cStep4 && LoadTr <= cStep5) { value = 0.2; }
            }
            if (ac == 0.5)
            {
                if (LoadTr > 0 && LoadTr < 0.99) { value = 1; }
                if (LoadTr >= cStep1 && LoadTr < cStep2) { value = 1; }
                if (LoadTr >= cStep2 && LoadTr < cStep3) { value = 0.5; }
                if (LoadTr >= cStep3 && LoadTr < cStep4) { value = 0.5; }
                if (LoadTr >= cStep4 && LoadTr <= cStep5) { value = 0.5; }
            }
            if (ac == 1.0)
            {
                if (LoadTr > 0 && LoadTr < 0.99) { value = 1.5; }
                if (LoadTr >= cStep1 && LoadTr < cStep2) { value = 1.5; }
                if (LoadTr >= cStep2 && LoadTr < cStep3) { value = 1.5; }
                if (LoadTr >= cStep3 && LoadTr < cStep4) { value = 1.0; }
                if (LoadTr >= cStep4 && LoadTr <= cStep5) { value = 1; }
            }
            return value;
        }
        /// <summary>
        /// Функция получения значения из таблицы по классу точности ТТ и уровню загрузки ТТ
        /// </summary>
        /// <param name="ti">Класс точности ТТ</param>
        /// <param name="LoadTr">Уровень загрузки ТТ</param>
        /// <returns></returns>
        public static double ValueByTableTI(double ti, double LoadTr)
        {
            // The same band edges as ValueByTableAC, but here the lowest band is (0, cStep1), and
            // unmatched classes or loads again keep the starting value 1.
            const double cStep1 = 1.0;
            const double cStep2 = 5.0;
            const double cStep3 = 20.0;
            const double cStep4 = 100.0;
            const double cStep5 = 120.0;
            double value = 1;

            // Worked case: ti = 0.2 with LoadTr = 12 hits [5, 20) and returns 0.35; ti = 1.0 with
            // LoadTr = 110 hits [100, 120] and returns 1.0.
            if (ti == 0.2)
            {
                if (LoadTr > 0 && LoadTr < cStep1) { value = 0.75; }
                if (LoadTr >= cStep1 && LoadTr < cStep2) { value = 0.75; }
                if (LoadTr >= cStep2 && LoadTr < cStep3) { value = 0.35; }
                if (LoadTr >= cStep3 && LoadTr < cStep4) { value = 0.2; }
                if (LoadTr >= cStep4 && LoadTr <= cStep5) { value = 0.2; }
            }
            if (ti == 0.5)
            {
                if (LoadTr > 0 && LoadTr < cStep1) { value = 1.5; }
                if (LoadTr >= cStep1 && LoadTr < cStep2) { value = 1.5; }
                if (LoadTr >= cStep2 && LoadTr < cStep3) { value = 0.75; }
                if (LoadTr >= cStep3 && LoadTr < cStep4) { value = 0.5; }
                if (LoadTr >= cStep4 && LoadTr <= cStep5) { value = 0.5; }
            }
            if (ti == 1.0)
            {
                if (LoadTr > 0 && LoadTr < cStep1) { value = 3.0; }
                if (LoadTr >= cStep1 && LoadTr < cStep2) { value = 3; }
                if (LoadTr >= cStep2 && LoadTr < cStep3) { value = 1.5; }
                if (LoadTr >= cStep3 && LoadTr < cStep4) { value = 1.5; }
                if (LoadTr >= cStep4 && LoadTr <= cStep5) { value = 1.0; }
            }

            return value;
        }

        /// <summary>
        /// One row of the unbalance query, filled in GetUnbalance and grouped by TopParentId,
        /// ParentRef, ShVolt and IdNode. Cons1 is inflow and Cons2 is outflow. K is the square root
        /// of the summed squares of the AC, TI and TU classes, and F1 and F2 are the consumption
        /// squared times K squared. GetAUnbalance reads these records in both of its calculation
        /// variants.
        /// </summary>
        public class UnbRec
        {
            public int TopParentId { get; set; }
            public string TopParentName { get; set; }
            public long TopParentSortNum { get; set; }
            public int ParentRef { get; set; }
            public string ParentName { get; set; }
            public long ParentSortNum { get; set; }
            public string ParentTypeDenom { get; set; }
            public string ParentReason { get; set; }
            public int IdNode { get; set; }
            public string NodeName { get; set; }
            public string TypeDenom { get; set; }
            public double ShVolt { get; set; }
            public string Reason { get; set; }
            /// <summary>
            /// Nullable because the query can return no consumption. The SumNull helper in
            /// GetUnbalance keeps "no data" apart from zero.
            /// </summary>
            public double? Cons1 { get; set; }
            public double? Cons2 { get; set; }
            public double? K { get; set; }
            public double? F1 { get; set; }
            public double? F2 { get; set; }
            /// <summary>
            /// Count of start and end readings found (fst + lst in the query). It is set against
            /// the Need count from the second query.
            /// </summary>
            public int Present { get; set; }
            public long SortNum { get; set; }
            /// <summary>
            /// Set to -1 when the database value is null. The UserName helper then shows "-1"
            /// unless such an id exists among the loaded users.
            /// </summary>
            public int ParentUser { get; set; }
            public int UserId { get; set; }
            public string PathNode { get; set; }
            /// <summary>
            /// Text of the form "commercial/technical" feeder counts, taken from the ComCount and
            /// TehCount columns.
            /// </summary>
            public string ComTehCount { get; set; }
            /// <summary>
            /// Current and voltage transformer ratios. They default to 1 when the column is absent
            /// (non-feeder queries) or null, so the load calculation never divides by an unset zero
            /// from a missing column.
            /// </summary>
            public int KI_h { get; set; }
            public int KU_h { get; set; }
            /// <summary>
            /// Accuracy classes of the meter, current transformer and voltage transformer. They
            /// default to 0.5, 0.5 and 1 when the query has no such column, matching the SQL
            /// coalesce defaults.
            /// </summary>
            public double AC { get; set; }
            public double TI { get; set; }
            public double TU { get; set; }

        }

        /// <summary>
        /// Tag written into trace log messages so this class's entries can be told apart.
        /// </summary>
        private const string alias = "UnbalanceCalc";
        /// <summary>
        /// Расчет допустимого небаланса по классам точности средств учета
        /// </summary>
        /// <param name="recs">Записи присоединений</param>
        /// <param name="dtStart">Начало периода</param>
        /// <param name="dtEnd">Конец периода</param>
        /// <returns></returns>
        public static double GetAUnbalance(List<UnbalanceCalc.UnbRec> recs, DateTime dtStart, DateTime dtEnd)
        {
            // Variant 1 combines the summed F1 and F2 terms. Variant 2 uses the load-dependent
            // tables and applies only when a logger exists and the UseNewUnbal setting is on.
            int nVariant = 1;

            // при наличии логгера и включенной настройке используется расчет с учетом загрузки ТТ
            if (MainVar.Logger != null && Config.Instance.UseNewUnbal) nVariant = 2;
            // Result returned to the caller. NewRow shows it as a percentage next to the actual
            // unbalance.
            double Unb_nVar = 0;
            // упрощенный вариант
            if (nVariant == 1)
            {
                // Sum over nullable doubles ignores nulls and yields 0 rather than null, so the
                // later .Value reads get numbers. With zero consumption the double division gives
                // infinity or NaN rather than an exception.
                var cons1 = recs.Sum(r => r.Cons1);
                var cons2 = recs.Sum(r => r.Cons2);
                var f1 = recs.Sum(r => r.F1);
                var f2 = recs.Sum(r => r.F2);
                try
                {
                    // sqrt(ΣF1/(ΣCons1)² + ΣF2/(ΣCons2)²). Example: one record with Cons1 = 100,
                    // Cons2 = 50, K = 1.2 on both sides gives F1 = 14400 and F2 = 3600. That is
                    // sqrt(1.44 + 1.44) ≈ 1.70.
                    Unb_nVar = (Math.Sqrt((f1.Value / (cons1.Value * cons1.Value)) + (f2.Value / (cons2.Value * cons2.Value))));
                }
                catch
                {
                    Unb_nVar = double.NaN;
                }
            }
            else  // вариант с учетом загрузки ТТ
            {
                // Whole-day difference converted to hours plus 24, so the end day is included.
                // Despite its name dDays holds hours: the 1st through the 3rd gives 48 + 24 = 72.
                TimeSpan ts = dtEnd.Date - dtStart.Date;
                double dDays = (ts.TotalHours + 24);

                double s_old = 0;
                for (int ri = 0; ri < recs.Count; ri++)
                {
                    // Missing consumption is treated as 1 here, so a record with no data still
                    // gets a load level and table values.
                    double cons1 = recs[ri].Cons1 ?? 1;
                    double cons2 = recs[ri].Cons2 ?? 1;
                    int KU_h = recs[ri].KU_h;
                    int KI_h = recs[ri].KI_h;
                    double lKlacc = recs[ri].AC;
                    double lKlacc_tn = recs[ri].TI;
                    double lKlacc_tu = recs[ri].TU;

                    // Both directions' energy divided by KU_h × hours × 0.89 × 1000 × √3. A zero
                    // KU_h makes this infinite, which matches no table band, so both lookups
                    // return 1.
                    double AveragePrimaryI = ((cons1 + cons2) / (KU_h * dDays * 0.89 * 1000 * Math.Sqrt(3)));   //ср.перв.ток по отпуск.потер.
                    // Example: an average current of 15 with KI_h = 100 gives LoadTr = 15%. That
                    // is 0.5 from the meter table for class 0.5 and 0.75 from the transformer
                    // table for class 0.5.
                    double LoadTr = AveragePrimaryI / KI_h * 100; //уровень загрузки  ТТ 

                    double ac = ValueByTableAC(lKlacc, LoadTr); // получили значение
                    double ti = ValueByTableTI(lKlacc_tn, LoadTr); // получили значение

                    // Each record adds its own root-sum-square. With the values above and TU = 1
                    // that is sqrt(0.25 + 0.5625 + 1) ≈ 1.35, and the records are summed linearly
                    // rather than combined as squares.
                    s_old = s_old + Math.Sqrt(ac * ac + ti * ti + lKlacc_tu * lKlacc_tu);
                    // The trace text is built for every record but written only when the logger
                    // exists and the UseDebug setting is true. The Time field is always 0.
                    string strDbg = string.Format("t={0},ac={1},ku_h={2},ki_h={3},ti = {4}, AveragePrimaryI={5}, LoadTr={6}, acLoad={7}, tiLoad = {8}",
                        dDays, lKlacc, KU_h, KI_h, lKlacc_tn, AveragePrimaryI, LoadTr, ac, ti);
                    if (MainVar.Logger != null && (bool)MainVar.GetConfigValue("UseDebug", false))
                        ((ecLogger)MainVar.Logger).ToLog(String.Format("Calc: Alias={0} Time={1} Values={2}", alias, 0, strDbg), MsgType.TRACE);
                }

                // In variant 2 the result is this plain sum over all records. An empty list gives
                // 0.
                Unb_nVar = s_old;
            }

            return Unb_nVar;
        }


        /// <summary>
        /// Рекурсивный метод получения участвующих в формуле листьев
        /// </summary>
        /// <param name="node">Текущий уровень дерева(объекта)</param>
        /// <param name="nodeFiders">Строки присоединений для листьев</param>
        /// <returns></returns>

        private string GetNodeFiders(ViewTreeNode node, Dictionary<TreeNode, string> nodeFiders)
        {
            // Recursive walk: a leaf returns its feeder string from nodeFiders, or empty when it
            // has no entry. An inner node joins its children's non-empty results.
            StringBuilder sb = new StringBuilder();
            if (node.Nodes.Count == 0)
            {
                string strNode;
                if (!nodeFiders.TryGetValue(node, out strNode)) return string.Empty;
                return strNode;
            }
            else
                foreach (ViewTreeNode treeNode in node.Nodes)
                {
                    string str = GetNodeFiders(treeNode, nodeFiders);
                    if (!string.IsNullOrEmpty(str))
                        sb.AppendFormat(",{0}", str);
                }

            // Every part is added with a leading comma, and trimming removes the outer ones.
            // Example: children "1,2", "" and "3" build ",1,2,3" and return "1,2,3".
            return sb.ToString().Trim(new char[] { ',' });
        }


        private static DataGridViewRow NewRow(DataGridView grid, string fiders, int parentId, int? nodeId, string denom, string topParent, string parentName, string name, double? valIn, double? valOut, double? val, double? unbalance, double? aunbalance, string dataFull, string reason, string userName, int precisionGR, bool isUnbalance, bool isParent, string PathNode, string CountType)
        {
            // Cloning the row template and calling CreateCells gives a detached row with the
            // grid's column layout. Cells are then addressed by index: 0 parent id, 1 node id, 2
            // the "+" marker, 3 type, 4 top parent, 5 path, 6 parent name, 7 name, 8 counts, 9 to
            // 11 in, out and difference, 12 unbalance, 13 allowed unbalance, 14 readings, 15
            // reason, 16 user.
            DataGridViewRow newRow = (DataGridViewRow)grid.RowTemplate.Clone();
            newRow.CreateCells(grid);
            // The feeder id list is kept in the row Tag so later grid actions can reach the
            // feeders behind the row.
            newRow.Tag = fiders;
            newRow.Cells[0].Value = parentId;
            newRow.Cells[1].Value = nodeId;
            newRow.Cells[2].Value = "+";
            newRow.Cells[3].Value = denom;
            newRow.Cells[4].Value = topParent;
            newRow.Cells[5].Value = PathNode;
            newRow.Cells[6].Value = parentName;
            newRow.Cells[7].Value = name;
            newRow.Cells[8].Value = CountType;
            newRow.Cells[14].Value = dataFull;
            newRow.Cells[15].Value = reason;
            // Each value is rounded to precisionGR digits only when present; a null leaves the
            // cell empty.
            if (valIn.HasValue)
                newRow.Cells[9].Value = Math.Round(valIn.Value, precisionGR);
            if (valOut.HasValue)
                newRow.Cells[10].Value = Math.Round(valOut.Value, precisionGR);
            if (val.HasValue)
                newRow.Cells[11].Value = Math.Round(val.Value, precisionGR);
            // A missing, NaN or infinite unbalance, for example when inflow is zero, leaves the
            // cell empty and paints it grey. Setting both colours keeps the grey visible when the
            // row is selected.
            if (unbalance == null || double.IsNaN(unbalance.Value) || double.IsInfinity(unbalance.Value))
            {
                newRow.Cells[12].Style.SelectionBackColor = newRow.Cells[12].Style.BackColor = Color.LightGray;
            }
            else
            {
                newRow.Cells[12].Value = string.Format("{0}%", Math.Round(unbalance.Value, 2));
                // Red marks only parent rows, and only when the show-over-limit filter is off and
                // the actual unbalance exceeds the allowed one by absolute value. Example: -7.5%
                // against an allowed 3% turns red.
                if (isParent && !isUnbalance && !double.IsNaN(aunbalance.Value) && Math.Abs(unbalance.Value) > aunbalance.Value)
                {
                    newRow.Cells[12].Style.SelectionBackColor = newRow.Cells[12].Style.BackColor = Color.Red;
                }
            }
            // The raw allowed value is kept in the Tag even when the cell shows no text.
            newRow.Cells[13].Tag = aunbalance;
            // For parent rows aunbalance must not be null, because its Value is read here.
            if (isParent)
            {
                if (double.IsNaN(aunbalance.Value))
                    newRow.Cells[13].Style.SelectionBackColor = newRow.Cells[13].Style.BackColor = Color.LightGray;
                else
                    newRow.Cells[13].Value = string.Format("{0}%", Math.Round(aunbalance.Value, 2));
                // Parent rows get a khaki background, and the name columns keep khaki when
                // selected.
                newRow.DefaultCellStyle.BackColor = newRow.Cells[6].Style.SelectionBackColor = newRow.Cells[7].Style.SelectionBackColor = Color.Khaki;
            }
            else
                newRow.Cells[13].Style.SelectionBackColor = newRow.Cells[13].Style.BackColor = Color.LightGray;
            // Rows with no parent name, such as top-parent and voltage rows in tree modes, are
            // recoloured pale turquoise, which overrides the khaki set above.
            if (string.IsNullOrEmpty(parentName))
                newRow.DefaultCellStyle.BackColor = newRow.Cells[6].Style.SelectionBackColor = newRow.Cells[7].Style.SelectionBackColor = Color.PaleTurquoise;

            newRow.Cells[16].Value = userName;
            return newRow;
        }

        public static bool GetUnbalance(List<ViewTreeNode> leafs, Dictionary<TreeNode, string> nodeFiders, string sfiders,
            List<CalcDataTreeNode> leafsCD, string txtLimit, bool IsFidersSelected, bool IsManualUnbalanceSelected, bool isChbUnbalance,
            int precisionGR, bool groupByVoltageClasses, DateTime dtStart, DateTime dtEnd, DataSet ds, ref DataTable result, DataGridView grid, TreeSortOrder sort, bool isThreeLevels = false)
        {
            // Three-level grouping applies only to feeder trees, not to manual-unbalance items.
            isThreeLevels = isThreeLevels & IsFidersSelected && !IsManualUnbalanceSelected;
            if (grid != null)
            {
                // The grid is cleared and its columns shown or hidden before any early return, so
                // an empty result still leaves the grid set up for the current mode.
                grid.AutoGenerateColumns = false;
                grid.Rows.Clear();
                grid.Columns["colPlus"].Visible = !IsManualUnbalanceSelected;
                grid.Columns["colTopParent"].Visible = isThreeLevels;
                grid.Columns["colName"].Visible = IsFidersSelected | IsManualUnbalanceSelected;

                grid.Columns["colAUnbalance"].Visible = grid.Columns["colReasonUnbalance"].Visible = IsFidersSelected;
                grid.Columns["PathNode"].Visible = IsFidersSelected;
                grid.Columns["ComTehCount"].Visible = IsFidersSelected;
            }

            // Returns false without running a query when the list for the active mode is empty;
            // result stays as the caller passed it.
            if ((IsFidersSelected ? leafs.Count : leafsCD.Count) == 0) return false;
            string strDtStart = dtStart.ToString(MainVar.cDT);
            // The end date is moved one day forward, so queries use the half-open range [dtStart,
            // dtEnd + 1 day).
            DateTime dt = dtEnd.AddDays(1);
            string strDtEnd = dt.ToString(MainVar.cDT);

            string strDtStartQ = MainVar.DateToDateFormat(dtStart);
            string strDtEndQ = MainVar.DateToDateFormat(dtEnd.AddDays(1));

            StringBuilder sql = new StringBuilder();

            // Databases at version 4.1.4 or above store a user id and a second date on reason
            // parameters. boolDt2 takes the same value, choosing period-overlap reason queries
            // over "latest before end" ones.
            bool boolUser = MainVar.CompareVersion(MainVar.DB_VERS, "4.1.4") >= 0;
            bool boolDt2 = boolUser;

            if (IsFidersSelected)
            {
                // For each leaf, a UNION of the FIDER and LINK node ids below it, tagged with the
                // leaf id from the node's Name.
                string selectSnapshot = string.Join(string.Format("{0}\t\tUNION{0}", Environment.NewLine), leafs.Select(l => string.Format("SELECT {0} as leaf_id,i.id as node_id from {1}fgetnodenodesid({0},'FIDER') i UNION SELECT {0} as leaf_id,i.id as node_id from {1}fgetnodenodesid({0},'LINK') i ", l.Name, MainVar.FuncPrefix)));


                // Maps each leaf id to a comma-joined list of its sub-node ids. The lookup merges
                // the rows of the same leaf into one entry.
                Dictionary<int, string> leafNodes = MainVar.localDM.ExecQryNE(selectSnapshot).Rows.Cast<DataRow>().Select(r => new
                {
                    LeafId = Convert.ToInt32(r["leaf_id"]),
                    NodeId = r["node_id"].ToString(),
                }).ToLookup(n => n.LeafId).ToDictionary(gr => gr.Key, gr => string.Join(", ", gr.Select(l => l.NodeId)));

                // One SELECT per leaf, joined with UNION, that lists the leaf node with each
                // feeder under it. fidin is 1 for calc types 10 and 40, fidout for 20 and 40. For
                // a LINK node whose HP_LINK_SPEC_PARAM is 1, the calc type and register directions
                // come from the node's parameters instead of the feeder's. The reason and idUser
                // columns take the latest 'Nebalans' parameter. Feeders come from sfiders when
                // both grid and nodeFiders are null, otherwise from leafNodes, with "0" when the
                // leaf has no entry.
                string selectLeaf = string.Join(string.Format("{0}\t\tUNION{0}", Environment.NewLine), leafs.Select(l => string.Format("SELECT n.parentref, n.idnode, n.nodename, n.typedenom, n.sortnum, f.idfiders, f.drin, f.drout,\r\n\t\t\tCASE WHEN f.idtypecalc in (10, 40) THEN 1 ELSE 0 END as fidin, CASE WHEN f.idtypecalc in (20, 40) THEN 1 ELSE 0 END as fidout," + (boolDt2 ? String.Format("(SELECT COALESCE(paramval, '') as paramval FROM t_nodeparam\r\n\t\t\tWHERE idnode = {0} AND paramdenom = 'Nebalans' AND dateval = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = {0}\r\n\t\t\tAND ((dateval >= {1} AND dateval < {2}) OR (dateval2 >= {1} and dateval2 < {2}) OR (dateval2 >= {1} AND dateval < {2})))) as reason,", l.Name, strDtStartQ, strDtEndQ) : String.Format("(SELECT paramval FROM t_nodeparam\r\n\t\t\tWHERE idnode = {0} AND paramdenom = 'Nebalans' and (dateval = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = {0}\r\n\t\t\tAND dateval <= {1}), (SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = {0})) OR dateVal is null)) as reason,", l.Name, strDtEndQ)) + (boolUser ? (boolDt2 ? String.Format("(SELECT idUser FROM t_nodeparam\r\n\t\t\tWHERE idnode = {0} AND paramdenom = 'Nebalans' AND dateval = (SELECT max(dateval) FROM t_nodeparam WHERE idnode = {0} AND paramdenom = 'Nebalans'\r\n\t\t\tAND ((dateval >= {1} AND dateval < {2}) OR (dateval2 >= {1} AND dateval2 < {2}) OR (dateval2 >= {1} AND dateval < {2})))) as idUser", l.Name, strDtStartQ, strDtEndQ): String.Format("(SELECT idUser FROM t_nodeparam\r\n\t\t\tWHERE idnode = {0} AND paramdenom = 'Nebalans' AND (dateval = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = {0}\r\n\t\t\tAND dateval <= {1}), (SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = {0})) OR dateVal is null)) as idUser", l.Name, strDtEndQ)): ("\t\t\t0 as idUser")) + string.Format(
                            "\r\n\t\tFROM t_conftree n,\r\n\t\t(\r\n\t\t\tSELECT objref as idfiders,\r\n\t\t\t\tCASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_ct.paramval as int) ELSE f.idtypecalc END as idtypecalc,\r\n\t\t\t\tCASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drin.paramval as int) ELSE f_drin.drin END as drin,\r\n\t\t\t\tCASE WHEN f_ct.typedenom = 'LINK' AND coalesce(cast(l_sp.paramval as int), 0) = 1 THEN cast(l_drout.paramval as int) ELSE f_drout.drout END as drout\r\n\t\t\tFROM t_conftree f_ct\r\n\t\t\tLEFT JOIN (SELECT idfiders, idtypecalc FROM t_fiders) f ON f.idfiders = f_ct.objref\r\n\t\t\tLEFT JOIN (SELECT cast(val as integer) as drin, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_IN') f_drin ON (f_drin.idfiders = f_ct.objref)\r\n\t\t\tLEFT JOIN (SELECT cast(val as integer) as drout, idfiders FROM t_fidersparam WHERE paramname = 'CALC_DR_OUT') f_drout ON (f_drout.idfiders = f_ct.objref)\r\n\t\t\tLEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_LINK_SPEC_PARAM') l_sp ON l_sp.idnode = f_ct.idnode\r\n\t\t\tLEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_TYPE') l_ct ON l_ct.idnode = f_ct.idnode\r\n\t\t\tLEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_IN') l_drin ON l_drin.idnode = f_ct.idnode\r\n\t\t\tLEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'HP_CALC_DR_OUT') l_drout ON l_drout.idnode = f_ct.idnode\r\n\t\t\tWHERE f_ct.idnode in ({0})\r\n\t\t) f\r\n\t\tWHERE n.idnode = {1} AND f.idtypecalc in ({2})", (grid == null && nodeFiders == null ? sfiders : (leafNodes.TryGetValue(Convert.ToInt32(l.Name), out string lstId) ? lstId : "0")), l.Name, UnbalanceTypeCalc))));

                // Leaf ids used to find the parent nodes joined as c.
                string leafIds = string.Join(",", leafs.Select(l => l.Name));

                // Main feeder-tree query. Per feeder it takes consumption for the in and out
                // registers, masked by fidin and fidout, plus the ratios and the accuracy classes.
                // Empty class text becomes 0.5 or 1, and commas become dots before the cast. fst
                // and lst count start and end readings for each active direction, so present
                // ranges from 0 to 4. The placeholders switch the top-parent, voltage, user and
                // reason columns on or off; on "MS" databases pathnode is left empty.
                sql.AppendFormat("\r\nSELECT coalesce({0}, 0) as top_parent_id,pathnode,ComCount, TehCount, {1} as top_parent_name, coalesce({2}, 0) as top_parent_sortnum, parentref, parentname, parent_sortnum, parenttypedenom, parentreason,\r\n\tr.idnode, nodename, typedenom, {3} as sh_volt, reason, cons1, cons2, k, ki_h,ku_h, ac, tu,ti," +
                    "\r\n\tPOWER(cons1, 2) * POWER(k, 2) as f1, POWER(cons2, 2) * POWER(k, 2) as f2, fst + lst as present, sortnum, {4} \r\nFROM\r\n(\r\n    SELECT f.*,\r\n\t\t{5}consumptionforunbalance(f.idfiders, drin, {6}, {7}) * fidin as cons1,"
                    + "\r\n\t\t{5}consumptionforunbalance(f.idfiders, drout, {6}, {7}) * fidout as cons2,"
                    + "\r\n\t\t{5}fgetfiderkoefih(f.idfiders,{6}) as ki_h,"
                    + "\r\n\t\t{5}fgetfiderkoefuh(f.idfiders,{6}) as ku_h,"
                    + "\r\n\t\tSQRT(POWER(coalesce(ac, 0.5), 2) + POWER(coalesce(ti, 0.5), 2) + POWER(coalesce(tu, 1), 2)) as k,"
                    + "\r\n\t\tcoalesce(ac, 0.5) as ac, coalesce(ti, 0.5) as ti, coalesce(tu, 1) as tu, drin, drout,"
                    + "\r\n\t\t(CASE WHEN estin.zn1 is null THEN 0 ELSE 1 END * fidin) + (CASE WHEN estout.zn1 is null THEN 0 ELSE 1 END * fidout) as fst,"
                    + "\r\n\t\t(CASE WHEN eendin.zn1 is null THEN 0 ELSE 1 END * fidin) + (CASE WHEN eendout.zn1 is null THEN 0 ELSE 1 END * fidout) as lst"
                    + "\r\n\tFROM"
                    + "\r\n\t(\r\n\t\t{8}"
                    + "\r\n\t) f"
                    + "\r\n\tLEFT JOIN (SELECT zn1, idfiders, dr FROM d_autoread WHERE dt = {6}) estin ON (estin.idfiders = f.idfiders AND estin.dr = f.drin)"
                    + "\r\n\tLEFT JOIN (SELECT zn1, idfiders, dr FROM d_autoread WHERE dt = {6}) estout ON (estout.idfiders = f.idfiders AND estout.dr = f.drout)"
                    + "\r\n\tLEFT JOIN (SELECT zn1, idfiders, dr FROM d_autoread WHERE dt = {7}) eendin ON (eendin.idfiders = f.idfiders AND eendin.dr = f.drin)"
                    + "\r\n\tLEFT JOIN (SELECT zn1, idfiders, dr FROM d_autoread WHERE dt = {7}) eendout ON (eendout.idfiders = f.idfiders AND eendout.dr = f.drout)"
                    + "\r\n\tLEFT JOIN (SELECT cast(CASE val WHEN '' THEN '0.5' ELSE replace(val, ',', '.') END as float) as ac, idschet FROM t_schetparam WHERE paramname = 'ACCURACY_CLASS') ac"
                    + "\r\n\t\tON (ac.idschet = {5}fgetidschet(f.idfiders, {6}))"
                    + "\r\n\tLEFT JOIN (SELECT cast(CASE val WHEN '' THEN '0.5' ELSE replace(val, ',', '.') END as float) as ti, idfiders FROM t_fidersparam WHERE paramname = 'ACCURACY_CLASS_TI') ti"
                    + "\r\n\t\tON (ti.idfiders = f.idfiders)"
                    + "\r\n\tLEFT JOIN (SELECT cast(CASE val WHEN '' THEN '1' ELSE replace(val, ',', '.') END as float) as tu, idfiders FROM t_fidersparam WHERE paramname = 'ACCURACY_CLASS_TU') tu"
                    + "\r\n\t\tON (tu.idfiders = f.idfiders)\r\n) r\r\nLEFT JOIN\r\n("
                    + "\r\n\tSELECT idnode,  nodename as parentname, typedenom as parenttypedenom, parentref as top_parent_id, sortnum as parent_sortnum,"
                    + "\r\n\t\t{9}"
                    + "\r\n\t\t{10} "
                    + "\r\n        {12}" //pathnode
                    + "\r\n        {13}" //столбец кол-во комм
                    + "\r\n\t\t{14}" //столбец кол-во тех

                    + "\r\n\r\n   "

                    + "\r\n\tFROM t_conftree pc where pc.idnode in (select parentref from t_conftree where idnode in ({15}))"
                    + "\r\n) c ON (r.parentref = c.idnode){11}"
                    + "\r\nLEFT JOIN (SELECT idnode, paramval FROM t_nodeparam WHERE paramdenom = 'VOLTAGE') volt ON volt.idnode = r.idnode",
                    isThreeLevels ? "top_parent_id" : "0", isThreeLevels ? "top_parent_name" : "''", isThreeLevels ? "top_parent_sortnum" : "0",
                    groupByVoltageClasses ? "volt.paramval" : "0",

                    boolUser ? " parentuser, r.iduser " : " 0 as parentuser, 0 as iduser",
                    MainVar.FuncPrefix,
                    MainVar.StrToDateTimeFormatNoZone(strDtStart),
                    MainVar.StrToDateTimeFormatNoZone(strDtEnd),

                    selectLeaf,
                    boolDt2 ? string.Format("(SELECT COALESCE(paramval, '') as paramval FROM t_nodeparam\r\n\t\tWHERE idnode = pc.idnode AND paramdenom = 'Nebalans' AND dateval = (SELECT max(dateval) FROM t_nodeparam WHERE idnode = pc.idnode AND paramdenom = 'Nebalans'\r\n\t\tAND dateval = (SELECT max(dateval) FROM t_nodeparam WHERE idnode = pc.idnode AND paramdenom = 'Nebalans' AND ((dateval >= {0} AND dateval < {1}) OR (dateval2 >= {0} AND dateval2 < {1}) OR (dateval2 >= {0} AND dateval < {1}))))) as parentreason,", strDtStartQ, strDtEndQ) : string.Format("(SELECT paramval FROM t_nodeparam WHERE idnode = pc.idnode AND paramdenom = 'Nebalans'\r\n\t\tAND (dateval = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = pc.idnode AND dateval <= {0}),\r\n\t\t(SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = pc.idnode)) OR dateVal is null)) as parentreason, ", strDtEndQ),
                    boolUser ? boolDt2 ? String.Format("(SELECT iduser FROM t_nodeparam WHERE idnode = pc.idnode AND paramdenom = 'Nebalans'\r\n\t\tAND dateval = (SELECT max(dateval) FROM t_nodeparam WHERE idnode = pc.idnode AND paramdenom = 'Nebalans'\r\n\t\tAND ((dateval >= {0} AND dateval < {1}) OR (dateval2 >= {0} AND dateval2 < {1}) OR (dateval2 >= {0} AND dateval < {1})))) as parentuser", strDtStartQ, strDtEndQ) : String.Format("(SELECT iduser FROM t_nodeparam WHERE idnode = pc.idnode AND paramdenom = 'Nebalans'\r\n\t\tAND (dateval = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = pc.idnode AND dateval <= {0}),\r\n\t\t(SELECT MAX(dateval) FROM t_nodeparam nph WHERE paramdenom = 'Nebalans' AND nph.idnode = pc.idnode)) OR dateVal is null)) as parentuser", strDtEndQ) : "0 as parentuser",

                    isThreeLevels ? "\r\nLEFT JOIN (SELECT idnode, nodename as top_parent_name, sortnum as top_parent_sortnum FROM t_conftree) tp ON tp.idnode = c.top_parent_id" : string.Empty,
                    MainVar.cDB_TYPE == "MS" ? " '' as pathnode" : ",(select * from nodepath(idnode,1)) as pathnode",
                    ", (select count(*) from t_fiders where idtypefider = 10 and idfiders in (select * from fgetnodefidersid(idnode))) as ComCount",
                    ", (select count(*) from t_fiders where idtypefider = 20 and idfiders in (select * from fgetnodefidersid(idnode))) as TehCount",
                    leafIds);
            }
            else if (!IsManualUnbalanceSelected)
            {
                // Calculated-data mode: sums formula members' values over the period from d_gr30.
                // Members with sign '+' add to cons1 and '-' to cons2, members with idmission 2
                // are skipped, and the result is one row per formula-owning feeder. The accuracy
                // columns are absent, so the mapping defaults apply.
                sql.AppendFormat("\r\nSELECT 0 as top_parent_id,'' as pathnode, 0 as ComCount, 0 as TehCount, '' top_parent_name, 0 as top_parent_sortnum, parentref, f.namefider as parentname, 0 as parent_sortnum,\r\n\t'' as parenttypedenom, '' as parentreason, 0 as idnode, '' as nodename, '' as typedenom,  '' as sh_volt, '' as reason,\r\n\tsum(cons1) as cons1, sum(cons2) as cons2, 0 as k, 0 as f1, 0 as f2, 0 as present, min(sortnum) as sortnum, null as parentuser, null as iduser\r\nFROM\r\n(\r\n\tSELECT (SELECT idfiders FROM t_fiders WHERE idformula = m.idformula) as parentref, d.idfiders,\r\n\t\treal_val * (CASE WHEN sign = '+' THEN 1 ELSE 0 END) as cons1, real_val * (CASE WHEN sign = '-' THEN 1 ELSE 0 END) as cons2\r\n\tFROM d_gr30 d, t_formula_member m\r\n\tWHERE m.idfiders = d.idfiders AND d.dr = m.dr AND idmission <> 2 AND m.idformula IN (SELECT idformula FROM t_fiders WHERE idfiders IN ({0})) AND dt >= {1} AND dt < {2}\r\n) r\r\nLEFT JOIN (SELECT namefider, idfiders FROM t_fiders) f ON (f.idfiders = r.parentref)\r\nLEFT JOIN (SELECT objref, sortnum FROM t_conftree WHERE typedenom in ('FIDER', 'CALCDATA')) ct ON (ct.objref = r.idfiders)\r\nGROUP BY parentref, parentname", string.Join(", ", leafsCD.Select(l => l.Tag)), MainVar.StrToDateTimeFormatNoZone(strDtStart), MainVar.StrToDateTimeFormatNoZone(strDtEnd));
            }
            else
            {
                // Manual-unbalance mode: one SELECT per item listing its formula members, with
                // fidin or fidout set from the member's sign.
                string selectMembers = string.Join("\r\n\t\tUNION\r\n", leafsCD.Select(l => l.Tag).Select(id => string.Format("\r\n\t\tSELECT {0} as parentref, ct.nodename, ct.typedenom, ct.sortnum, fm.idfiders, fm.dr,\r\n\t\t\tCASE WHEN fm.sign = '+' THEN 1 ELSE 0 END as fidin, CASE WHEN fm.sign = '-' THEN 1 ELSE 0 END as fidout\r\n\t\tFROM t_formula_member fm\r\n\t\tLEFT JOIN (SELECT idnode, nodename, typedenom, sortnum, objref FROM t_conftree WHERE typedenom = 'FIDER') ct ON ct.objref = fm.idfiders\r\n\t\tWHERE idformula = (SELECT idformula FROM t_fiders WHERE idfiders = {0}) AND idmission <> 2", id)));

                // Per member, the same consumption call is masked by fidin or fidout, so each
                // member lands on exactly one side. fst and lst are both multiplied by fidin, so
                // only '+' members count toward present.
                sql.AppendFormat("\r\nSELECT 0 as top_parent_id,'' as pathnode, 0 as ComCount, 0 as TehCount, '' top_parent_name, 0 as top_parent_sortnum, parentref, (SELECT namefider FROM t_fiders f1 WHERE f1.idfiders = parentref) as parentname, 0 as parent_sortnum,\r\n\t'' as parenttypedenom, '' as parentreason, idfiders as idnode, nodename, typedenom, 0 as sh_volt, '' as reason,\r\n\tcons1, cons2, k, POWER(cons1, 2) * POWER(k, 2) as f1, POWER(cons2, 2) * POWER(k, 2) as f2, fst + lst as present, sortnum, 0 as parentuser, 0 as iduser\r\nFROM\r\n(\r\n\tSELECT f.*,"
                    + "\r\n\t\t{0}consumptionforunbalance(f.idfiders, f.dr, {1}, {2}) * f.fidin as cons1,"
                    + "\r\n\t\t{0}consumptionforunbalance(f.idfiders, f.dr, {1}, {2}) * f.fidout as cons2,"
                    + "\r\n\t\tSQRT(POWER(coalesce(ac, 0.5), 2) + POWER(coalesce(ti, 0.5), 2) + POWER(coalesce(tu, 1), 2)) as k,"
                    + "\r\n\t\tcoalesce(ac, 0.5) as ac, coalesce(ti, 0.5) as ti, coalesce(tu, 1) as tu,"
                    + "\r\n\t\t(CASE WHEN e_st.zn1 is null THEN 0 ELSE 1 END * fidin) as fst, (CASE WHEN e_end.zn1 is null THEN 0 ELSE 1 END * fidin) as lst"
                    + "\r\n\tFROM"
                    + "\r\n\t(\r\n\t\t{3}"
                    + "\r\n\t) f"
                    + "\r\n\tLEFT JOIN (SELECT zn1, idfiders, dr FROM d_autoread WHERE dt = {1}) e_st ON (e_st.idfiders = f.idfiders AND e_st.dr = f.dr)"
                    + "\r\n\tLEFT JOIN (SELECT zn1, idfiders, dr FROM d_autoread WHERE dt = {2}) e_end ON (e_end.idfiders = f.idfiders AND e_end.dr = f.dr)"
                    + "\r\n\tLEFT JOIN (SELECT cast(CASE val WHEN '' THEN '0.5' ELSE replace(val, ',', '.') END as float) as ac, idschet FROM t_schetparam WHERE paramname = 'ACCURACY_CLASS') ac"
                    + "\r\n\t\tON (ac.idschet = {0}fgetidschet(f.idfiders, {1}))"
                    + "\r\n\tLEFT JOIN (SELECT cast(CASE val WHEN '' THEN '0.5' ELSE replace(val, ',', '.') END as float) as ti, idfiders FROM t_fidersparam WHERE paramname = 'ACCURACY_CLASS_TI') ti"
                    + "\r\n\t\tON (ti.idfiders = f.idfiders)"
                    + "\r\n\tLEFT JOIN (SELECT cast(CASE val WHEN '' THEN '1' ELSE replace(val, ',', '.') END as float) as tu, idfiders FROM t_fidersparam WHERE paramname = 'ACCURACY_CLASS_TU') tu"
                    + "\r\n\t\tON (tu.idfiders = f.idfiders)\r\n) r",
                    MainVar.FuncPrefix, MainVar.StrToDateTimeFormatNoZone(strDtStart), MainVar.StrToDateTimeFormatNoZone(strDtEnd), selectMembers);
            }

            // The full SQL is traced only when the logger exists and UseDebug is on.
            if (MainVar.Logger != null && (bool)MainVar.GetConfigValue("UseDebug", false))
                ((ecLogger)MainVar.Logger).ToLog(String.Format("Execute SQL: Alias={0} Time={1} SQL={2}", alias, 0, sql), MsgType.TRACE);



            // result is assigned before the grid check, so callers that pass no grid still get the
            // raw table.
            result = MainVar.localDM.ExecQry(sql.ToString());

            // No table or no rows yields false. The grid stays cleared.
            if (result == null || result.Rows.Count == 0) return false;

            // Without a grid the remaining steps, which only build rows, are skipped and the call
            // reports success.
            if (grid == null) return true;
            // Columns that exist only in the feeder query (ki_h, ku_h, ac, tu, ti) are read only
            // when present. sh_volt goes through mp, so the '' of the calculated-data query
            // becomes 0.
            var f = result.Rows.Cast<DataRow>().Select(r => new UnbRec()
            {
                TopParentId = Convert.ToInt32(r["top_parent_id"]),
                TopParentName = r["top_parent_name"].ToString(),
                TopParentSortNum = Convert.ToInt64(r["top_parent_sortnum"]),
                ParentRef = Convert.ToInt32(r["parentref"]),
                ParentName = r["parentname"].ToString(),
                ParentSortNum = Convert.ToInt64(r["parent_sortnum"]),
                ParentTypeDenom = r["parenttypedenom"].ToString(),
                ParentReason = r["parentreason"].ToString(),
                IdNode = Convert.ToInt32(r["idnode"]),
                NodeName = r["nodename"].ToString(),
                TypeDenom = r["typedenom"].ToString(),
                ShVolt = mp(r["sh_volt"].ToString()),
                Reason = r["reason"].ToString(),
                Cons1 = r["cons1"] != DBNull.Value ? (double?)Convert.ToDouble(r["cons1"]) : null,
                Cons2 = r["cons2"] != DBNull.Value ? (double?)Convert.ToDouble(r["cons2"]) : null,
                K = r["k"] != DBNull.Value ? (double?)Convert.ToDouble(r["k"]) : null,
                F1 = r["f1"] != DBNull.Value ? (double?)Convert.ToDouble(r["f1"]) : null,
                F2 = r["f2"] != DBNull.Value ? (double?)Convert.ToDouble(r["f2"]) : null,
                KI_h = !r.Table.Columns.Contains("ki_h") || r["ki_h"] == DBNull.Value ? 1 : Convert.ToInt32(r["ki_h"]),
                KU_h = !r.Table.Columns.Contains("ku_h") || r["ku_h"] == DBNull.Value ? 1 : Convert.ToInt32(r["ku_h"]),
                AC = r.Table.Columns.Contains("ac") ? Convert.ToDouble(r["ac"]) : 0.5,
                TU = r.Table.Columns.Contains("tu") ? Convert.ToDouble(r["tu"]) : 1,
                TI = r.Table.Columns.Contains("ti") ? Convert.ToDouble(r["ti"]) : 0.5,
                Present = Convert.ToInt32(r["present"]),
                SortNum = Convert.ToInt64(r["sortnum"]),
                ParentUser = r["parentUser"] == DBNull.Value ? -1 : Convert.ToInt32(r["parentUser"]),
                UserId = r["idUser"] == DBNull.Value ? -1 : Convert.ToInt32(r["idUser"]),
                PathNode = r["pathnode"].ToString(),
                ComTehCount = r["ComCount"].ToString() + "/" + r["TehCount"].ToString()

            }).ToList();

            // The builder is reused for the required-readings query.
            sql.Remove(0, sql.Length);

            if (IsFidersSelected)
            {
                // Required readings per leaf: each feeder counts 2 for type 40 and 1 for types 10
                // and 20, doubled for start and end. Example: one type-40 and one type-10 feeder
                // need (2 + 1) × 2 = 6. With a grid, nodeFiders must hold every leaf, since the
                // indexer is used directly.
                sql.Append(string.Join("\r\nUNION ALL\r\n", leafs.Select(l => string.Format("\r\nSELECT min(ct.parentref) as parentref, {0} as sh_volt, {1} as idnode, {2} as top_parent_id,\r\n\tsum(CASE idtypecalc WHEN 40 THEN 2 WHEN 10 THEN 1 WHEN 20 THEN 1 ELSE 0 END) * 2 as need\r\nFROM t_fiders, t_conftree ct\r\nWHERE idfiders in ({3}) AND ct.idnode = {1} AND idtypecalc in ({4})",
                    groupByVoltageClasses ? String.Format("(SELECT paramval FROM t_nodeparam WHERE paramdenom = 'VOLTAGE' AND idnode = {0})", l.Name) : "'0'", l.Name, isThreeLevels ? String.Format("(SELECT parentref FROM t_conftree tp WHERE tp.idnode = min(ct.parentref))") : "0", grid != null ? nodeFiders[l] : sfiders, UnbalanceTypeCalc))));
            }
            else if (IsManualUnbalanceSelected)
            {
                // In manual mode each formula member with idmission other than 2 needs two
                // readings.
                sql.AppendFormat("\r\nSELECT objref as parentref, 0 as sh_volt, idnode, 0 as top_parent_id,\r\n\t(SELECT count(*) * 2 FROM t_formula_member WHERE idformula = (SELECT idformula FROM t_fiders WHERE idfiders = objref) AND idmission <> 2) as need\r\nFROM t_conftree ct\r\nWHERE typedenom = 'MANUNBAL' AND objref in ({0})", string.Join(", ", leafsCD.Select(l => l.Tag)));
            }
            // Calculated-data mode builds no readings query. This placeholder returns no rows, so
            // N ends up empty.
            if (sql.Length == 0)
            {
                sql.AppendFormat("SELECT 0 as parentref, 0 as sh_volt, 0 as idnode, 0 as need {0}WHERE 1 = 2", MainVar.OraDual);
            }

            // Rows without a parent are dropped, for example a leaf whose aggregate found no
            // matching feeders.
            var N = MainVar.localDM.ExecQryNE(sql.ToString()).Rows.Cast<DataRow>().Where(r => r["parentref"] != DBNull.Value).Select(r => new
            {
                ParentRef = Convert.ToInt32(r["parentref"]),
                ShVolt = mp(r["sh_volt"].ToString()),
                IdNode = Convert.ToInt32(r["idnode"]),
                TopParentId = Convert.ToInt32(r["top_parent_id"]),
                Need = Convert.ToInt32(r["need"]),
            }).ToList();



            sql.Remove(0, sql.Length);
            // Collects every parent and record user id, including -1 for nulls. The list is
            // non-empty because result had rows.
            sql.AppendFormat("SELECT id, fio FROM web_users WHERE id in ({0})", string.Join(", ", f.SelectMany(r => new int[] { r.ParentUser, r.UserId }).Distinct()));

            // Maps each user id to a display name.
            Dictionary<int, string> lstUsers = MainVar.localDM.ExecQryNE(sql.ToString()).Rows.Cast<DataRow>().ToDictionary(r => Convert.ToInt32(r["id"]), r => r["fio"].ToString());

            // Sums one side's consumption, returning null when no record has a value, so "no data"
            // differs from zero. Example: values {null, 5, 3} give 8, and {null} gives null.
            double? SumNull(List<UnbRec> values, bool first)
            {
                var l = values.Where(r => (first ? r.Cons1 : r.Cons2).HasValue).Select(r => first ? r.Cons1 : r.Cons2);
                return l.Count() == 0 ? null : l.Sum();
            }

            // An unknown id shows as its number text.
            string UserName(int idUser)
            {
                return lstUsers.TryGetValue(idUser, out string userName) ? userName : idUser.ToString();
            }

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            // Tree modes build a hierarchy; calculated-data mode goes to the flat list below.
            if (IsFidersSelected | IsManualUnbalanceSelected)
            {
                // Top groups are ordered by sort number or by name, or kept in query order when
                // the sort is neither, since OrderBy by a constant is stable. Distinct keeps
                // first-seen order. Without three levels every TopParentId is 0, so this loop runs
                // once.
                foreach (int topId in f.OrderBy(r => sort == TreeSortOrder.Number ? (object)r.TopParentSortNum : (sort == TreeSortOrder.Alphabet ? (object)r.TopParentName : 1)).Select(r => r.TopParentId).Distinct().ToList())
                {

                    var rtop = f.Where(r => r.TopParentId == topId).ToList();
                    string guid;
                    if (isThreeLevels)
                    {
                        // Nullable arithmetic spreads null from either side. Example: 200 in and
                        // 190 out give 10 and 5%, while zero inflow gives NaN or infinity, which
                        // NewRow shows grey.
                        var t_cons1 = SumNull(rtop, true);
                        var t_cons2 = SumNull(rtop, false);
                        var t_val = t_cons1 - t_cons2;
                        var t_unb = (t_val / t_cons1) * 100;
                        var t_aunb = GetAUnbalance(rtop, dtStart, dtEnd);

                        var Present = rtop.Sum(r => r.Present);
                        var Need = N.Where(n => n.TopParentId == topId).Sum(n => n.Need);
                        // The top row's Tag gets the feeder strings of every leaf whose
                        // grandparent Name equals topId; leaves without a grandparent or mapping
                        // are skipped.
                        guid = string.Join(", ", leafs.Select(s => (string.IsNullOrEmpty(s.Parent?.Parent.Name) || Convert.ToInt32(s.Parent.Parent.Name) != topId || !nodeFiders.TryGetValue(s, out string str)) ? string.Empty : str).Where(s => !string.IsNullOrEmpty(s)));
                        // The top row is built as a non-parent row, so its allowed unbalance cell
                        // is grey and it never turns red.
                        rows.Add(NewRow(grid, guid, 0, null, string.Empty, rtop.First()?.TopParentName, string.Empty, string.Empty, t_cons1, t_cons2, t_val, t_unb, t_aunb, string.Format("{0} / {1}", Present, Need), string.Empty, string.Empty, precisionGR, isChbUnbalance, isParent: false, PathNode: "", CountType: ""));
                    }

                    // Parents inside the current top group, using the same three-way ordering.
                    foreach (int currParent in rtop.OrderBy(r => sort == TreeSortOrder.Number ? (object)r.ParentSortNum : (sort == TreeSortOrder.Alphabet ? (object)r.ParentName : 1)).Select(r => r.ParentRef).Distinct().ToList())
                    {

                        var rpar = rtop.Where(r => r.ParentRef == currParent).ToList();

                        var p_cons1 = SumNull(rpar, true);
                        var p_cons2 = SumNull(rpar, false);
                        var p_val = p_cons1 - p_cons2;
                        var p_unb = (p_val / p_cons1) * 100;
                        // The allowed unbalance is computed from this parent's records only, and
                        // its voltage and leaf rows reuse it.
                        var p_aunb = GetAUnbalance(rpar, dtStart, dtEnd);

                        var p_Present = rpar.Sum(r => r.Present);
                        var p_Need = N.Where(n => n.ParentRef == currParent).Sum(n => n.Need);

                        // rpar is never empty, since currParent was taken from rtop, so
                        // FirstOrDefault returns a record here.
                        int pParentUserRec = rpar.FirstOrDefault().ParentUser;
                        int pIdUserRec = rpar.FirstOrDefault().UserId;
                        string PathNode = rpar.FirstOrDefault().PathNode;
                        string ComTehCount = rpar.FirstOrDefault().ComTehCount;

                        // In feeder mode the Tag holds the feeder strings of the leaves directly
                        // under this parent; in manual mode it holds the parent id.
                        guid = IsFidersSelected ? string.Join(",", leafs.Select(s => (Convert.ToInt32(s.Parent.Name) == currParent && nodeFiders.TryGetValue(s, out string str)) ? str : string.Empty).Where(s => !string.IsNullOrEmpty(s))) : currParent.ToString();
                        rows.Add(NewRow(grid, guid, currParent, currParent, rpar.FirstOrDefault()?.ParentTypeDenom, string.Empty, rpar.FirstOrDefault()?.ParentName, string.Empty, p_cons1, p_cons2, p_val, p_unb, p_aunb, string.Format("{0} / {1}", p_Present, p_Need), rpar.FirstOrDefault()?.ParentReason, UserName(pParentUserRec), precisionGR, isChbUnbalance, isParent: true, PathNode: PathNode, CountType: ComTehCount));
                        // Voltage classes from highest to lowest when grouping. Otherwise one pass
                        // with 0, which matches every record, because sh_volt is then the constant
                        // 0.
                        foreach (double volt in groupByVoltageClasses ? rpar.Select(r => r.ShVolt).Distinct().OrderByDescending(v => v).ToList() : new List<double>(new double[] { 0 }))
                        {
                            var lstVolt = rpar.Where(r => r.ShVolt == volt).ToList();
                            if (groupByVoltageClasses)
                            {
                                var v_cons1 = SumNull(lstVolt, true);
                                var v_cons2 = SumNull(lstVolt, false);
                                var v_val = v_cons1 - v_cons2;
                                var v_unb = (v_val / v_cons1) * 100;

                                var v_Present = lstVolt.Sum(r => r.Present);
                                var v_Need = N.Where(n => n.ParentRef == currParent && n.ShVolt == volt).Sum(n => n.Need);
                                guid = string.Join(",", leafs.Select(s => (Convert.ToInt32(s.Parent.Name) != currParent || !lstVolt.Select(r => r.IdNode).Contains(Convert.ToInt32(s.Name)) || !nodeFiders.TryGetValue(s, out string str)) ? string.Empty : str).Where(s => !string.IsNullOrEmpty(s)).ToArray());
                                // Voltage label: mp turns "110кВ" into 110000, shown as 110 with
                                // two decimals and "кВ", while 0 shows "--". The parent's allowed
                                // value is passed but not displayed, since the row is not a parent
                                // row.
                                rows.Add(NewRow(grid, guid, currParent, null, "VOLT", string.Empty, string.Empty, volt == 0 ? "--" : string.Format("{0:F} кВ", volt / 1000.0), v_cons1, v_cons2, v_val, v_unb, p_aunb, string.Format("{0} / {1}", v_Present, v_Need), string.Empty, UserName(pIdUserRec), precisionGR, isChbUnbalance, isParent: false, PathNode: "", CountType: ""));
                            }
                            // Leaves inside the voltage class; several records with the same
                            // IdNode are summed into one row.
                            foreach (int leaf in lstVolt.OrderBy(r => sort == TreeSortOrder.Number ? (object)r.SortNum : (sort == TreeSortOrder.Alphabet ? (object)r.NodeName : 1)).Select(r => r.IdNode).Distinct().ToList())
                            {
                                var lstLeaf = lstVolt.Where(r => r.IdNode == leaf).ToList();
                                var cons1 = SumNull(lstLeaf, true);
                                var cons2 = SumNull(lstLeaf, false);

                                var val = cons1 - cons2;
                                var unb = (val / cons1) * 100;
                                // With the over-limit filter on, a leaf is kept when its unbalance
                                // is known, the parent's allowed value is a number and the
                                // absolute unbalance is not within it. A NaN unbalance also
                                // passes, because the comparison is negated.
                                if (!isChbUnbalance || (unb.HasValue && !double.IsNaN(p_aunb) && !(Math.Abs(unb.Value) <= p_aunb)))
                                {
                                    var leaf_Present = lstLeaf.Sum(r => r.Present);
                                    var leaf_Need = N.Where(n => n.IdNode == leaf).Sum(n => n.Need);
                                    // A feeder leaf's Tag joins the strings of every tree leaf
                                    // with this id; a manual leaf's Tag is its own id.
                                    guid = IsFidersSelected ? string.Join(",", leafs.Select(s => (Convert.ToInt32(s.Name) != leaf || !nodeFiders.ContainsKey(s)) ? string.Empty : nodeFiders[s]).Where(s => !string.IsNullOrEmpty(s)).ToArray()) : leaf.ToString();
                                    // Manual-mode leaves show only in and out; the difference,
                                    // unbalance, allowed value and readings stay empty.
                                    rows.Add(NewRow(grid, guid, currParent, leaf, lstLeaf.FirstOrDefault()?.TypeDenom, string.Empty, lstLeaf.FirstOrDefault()?.ParentName, lstLeaf.FirstOrDefault()?.NodeName, cons1, cons2, IsFidersSelected ? val : null, IsFidersSelected ? unb : null, IsFidersSelected ? p_aunb : (double?)null, IsFidersSelected ? string.Format("{0} / {1}", leaf_Present, leaf_Need) : string.Empty, lstLeaf.FirstOrDefault()?.Reason, UserName(pIdUserRec), precisionGR, isChbUnbalance, isParent: false, PathNode: "", CountType: ""));
                                }
                            }
                        }
                    }
                }
                // The reason column is shown only when some record has the OBJECT type, which
                // overrides the visibility set at the start.
                grid.Columns["colReasonUnbalance"].Visible = f.Any(r => r.ParentTypeDenom == "OBJECT" || r.TypeDenom == "OBJECT");
                // Rows are added in one batch after the whole hierarchy is built.
                grid.Rows.AddRange(rows.ToArray());
            }
            else
                foreach (UnbRec item in f.OrderBy(r => r.SortNum))
                {
                    // Flat calculated-data list ordered by sort number. The unbalance is computed
                    // the same way as in the tree, and stays null when either side is null.
                    double? Cons1 = item.Cons1;
                    double? Cons2 = item.Cons2;
                    double? val = Cons1 - Cons2;
                    double? Unbalance = (val / Cons1) * 100;

                    // The filter compares the signed value, so with a limit of 5 an unbalance of
                    // -8 is skipped. txtLimit must parse as a number in the current culture, or
                    // Convert throws.
                    if (isChbUnbalance && Unbalance != null && Unbalance.Value < Convert.ToDouble(txtLimit))
                        continue;

                    if (Unbalance != null)
                    {
                        // Rows are added straight to the grid and filled by column name rather
                        // than built with NewRow.
                        int idx = grid.Rows.Add();

                        grid["colPlus", idx].Value = "+";
                        // The parent feeder id is stored both in the column and in the row Tag.
                        grid["colParentId", idx].Value = grid.Rows[idx].Tag = item.ParentRef;
                        grid["colParentName", idx].Value = item.ParentName;
                        grid["colIn", idx].Value = Math.Round(Cons1.Value, precisionGR);
                        grid["colOut", idx].Value = Math.Round(Cons2.Value, precisionGR);
                        grid["colVal", idx].Value = Math.Round(val.Value, precisionGR);
                        if (Unbalance != null && !double.IsNaN(Unbalance.Value) && !double.IsInfinity(Unbalance.Value))
                            grid["colUnbalance", idx].Value = string.Format("{0}%", Math.Round(Unbalance.Value, 2));
                        // Red when the absolute unbalance exceeds the limit. A NaN compares false
                        // and stays grey.
                        grid["colUnbalance", idx].Style.BackColor = Math.Abs(Unbalance.Value) > Convert.ToDouble(txtLimit) ? Color.Red : Color.LightGray;
                        // Shows the raw user id rather than the looked-up name.
                        grid["colUser", idx].Value = item.UserId;
                    }
                }
            return true;
        }
        /// <summary>
        /// Преобразует строку в число, игнорируя в строке все кроме цифр. Применяется для получения номинала сети (пример 110кВ -> 110)
        /// </summary>
        /// <param name="strVal">Входная строка</param>
        /// <returns>Результат в виде числа</returns>
        internal static double mp(string strVal)
        {
            // Lowercases the text, removes "кв", and keeps only digits, commas and dots.
            string[] lst = strVal.ToLower()
                .Replace("кв", string.Empty)
                .ToCharArray()
                .Where(ch => Char.IsDigit(ch) || ch == ',' || ch == '.')
                .Select(ch => ch.ToString())
                .ToArray();
            double res;
            // TryParse uses the current culture, so "6,3" reads as 6.3 only where the comma is the
            // decimal separator. Empty or unparsable text gives 0. When the text contained "кв"
            // the number is multiplied by 1000, so "110кВ" gives 110000.
            if (!Double.TryParse(string.Join(string.Empty, lst), out res))
                return 0;
            else
                return strVal.ToLower().Contains("кв") ? res * 1000 : res;
        }
    }
}

/*
 * Each Param is one report parameter row: a SQL template, the objects it runs for and where its
 * results land in an Excel sheet. The constructor parses placement and options and builds the
 * object list through GetObjects; results load lazily, one DataSet per object, when the indexer or
 * a count method first asks for that object via CheckValues. GetExcelRow, GetExcelCol and
 * NeedInsert map cells to sheet coordinates and share RowsInserted, _deltarow, _lastrow and
 * _isLastRow, so a cell is expected to be read through the indexer before NeedInsert is called for
 * it.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using ARM;


namespace Common
{
    public class Param
    {
        public enum Direction
        {
            Vertical,
            Horisontal
        };

        public DataSet[] Values { get; private set; }
        public ArrayList Objects { get; private set; }
        public ArrayList ObjectsSortID { get; private set; }
        private readonly string name;
        private readonly string sql;
        public readonly string sqlMode;
        private readonly int edirect;             //режим обработки записей об отсутствиии данных на объекте, спец. комментарий
        private readonly int zone;                //зона обработки данных eid, зависит от типа отчета, по умолчаанию = .eid
        private readonly string denome;           //denome мандатории
        public readonly decimal koefval = 1;               //koef
        public readonly int okrval = -1;                    //okr
        public readonly bool isObjectsBySort;
        private readonly int plId;
        private readonly int insert;
        private readonly bool opened;
        private DateTime dtE, dtB, dtEoriginal;
        public int X { get; private set; }
        public int Y { get; private set; }
        public Direction Direct { get; private set; }
        public Direction ObjectDirect { get; private set; }
        public int Step { get; private set; }
        public int RowsInserted { get; set; }

        /// <summary>
        /// Returns the text after the first ';'-separated entry containing denom, skipping denom
        /// plus one separator character: "A=1;DENOM=x2" with "DENOM" gives "x2". No match gives an
        /// empty string.
        /// </summary>
        private string FindTxtByFL(string InStr, string denom)
        {
            string[] a = InStr.Split(';');
            foreach (string e in a)
            {
                if (e.IndexOf(denom) > -1)
                    return e.Substring(denom.Length + 1);
            }
            return "";
        }


        /// <summary>
        /// A missing column, a non-numeric field or an sqlMode that is not a byte lands in the
        /// outer catch, leaving opened false so CheckParam rejects the parameter; the catch then
        /// sets ObjectDirect opposite to Direct.
        /// </summary>
        public Param(DataRow paramRow, DateTime startDt, DateTime stopDt, DateTime stopDtOriginal, ReportParams report)
        {
            opened = false;
            try
            {
                RowsInserted = 0;
                name = paramRow["p_name"].ToString();
                sql = paramRow["sql_txt"].ToString();
                sqlMode = paramRow["sql_mode"].ToString();
                X = int.Parse(paramRow["pl_x"].ToString());
                Y = int.Parse(paramRow["pl_y"].ToString());
                Step = int.Parse(paramRow["pl_step"].ToString());                
                Direct = (Direction)int.Parse(paramRow["pl_direct"].ToString());
                ObjectDirect = (Direction)int.Parse(paramRow["pl_objdirect"].ToString());
                edirect = int.Parse(paramRow["pl_edirect"].ToString());
                zone = int.Parse(paramRow["pl_zone"].ToString());
                plId = int.Parse(paramRow["pl_id"].ToString());

                insert = int.Parse(paramRow["pl_insert"].ToString());

                denome = "";
                try
                {
                    denome = FindTxtByFL(paramRow["pl_param"].ToString(), "DENOM");
                }
                catch
                {
                }

                // A template without its own sort_id column is switched to per-object mode when
                // the parameter uses local sorting, and objects then run in the same direction as
                // values.
                if (sqlMode != "1" &&
                    !sql.Contains("sort_id") &&
                    DataModule.IsUseLocalSort(plId))
                {
                    sqlMode = "1";
                    ObjectDirect = Direct;
                }

                isObjectsBySort = false;
                try
                {
                    // DOPPARAMS holds flag/coefficient/rounding: "true/1.5/2" gives
                    // isObjectsBySort true, koefval 1.5 and okrval 2. The coefficient is parsed
                    // with the invariant culture, so its decimal separator is a dot.
                    var koef = FindTxtByFL(paramRow["pl_param"].ToString(), "DOPPARAMS");
                    if (koef.Length > 2)
                    {
                        var s = koef.Split('/');
                        isObjectsBySort = Convert.ToBoolean(s[0]);
                        koefval = Convert.ToDecimal(s[1], CultureInfo.InvariantCulture);
                        okrval = Convert.ToInt16(s[2]);
                    }
                    // A separate isObjectsBySort entry overrides the DOPPARAMS flag; when absent,
                    // the empty string makes Convert.ToBoolean throw, the catch swallows it and
                    // the DOPPARAMS value stays.
                    isObjectsBySort = Convert.ToBoolean(FindTxtByFL(paramRow["pl_param"].ToString(), "isObjectsBySort"));
                }
                catch
                {
                }

                dtB = startDt;
                dtE = stopDt;
                dtEoriginal = stopDtOriginal;
                Objects = GetObjects(plId, Convert.ToByte(sqlMode), report);
                if (isObjectsBySort)
                {
                    ObjectsSortID = GetObjectsSortID(plId, Convert.ToByte(sqlMode), report);
                }
                // One slot per object, each null until CheckValues fills it.
                Values = new DataSet[Objects.Count];
                opened = true;
            }
            catch
            {
                if (Direct == Direction.Vertical)
                    ObjectDirect = Direction.Horisontal;
                else
                    ObjectDirect = Direction.Vertical;
            }
        }

        /// <summary>
        /// Returns the sort_id of every feeder or calculated-data object of the parameter, ordered
        /// by sort_id then sortnum; the second format argument supplies the leading "sort_id," of
        /// the ORDER BY list.
        /// </summary>
        public static ArrayList GetObjectsSortID(int plId, Byte sqlMode, ReportParams report)
        {
            ArrayList v = new ArrayList();
            var ds = new DataSet();
            DataModule.localDM.ExecQry(ds, "oList",
                                       "SELECT  o_fid, sort_id FROM rt_object, t_conftree " +
                                       "WHERE objref = o_fid AND " +
                                       "(typedenom = 'FIDER' OR typedenom = 'CALCDATA') AND " +
                                       "o_plid = {0} ORDER BY {1} sortnum",
                                       plId, "sort_id,");
            foreach (DataRow r in ds.Tables["oList"].Rows)
            {
                v.Add(r[1]);
            }
            return v;
        }

        /// <summary>
        /// With nothing selected (both lists "-1") the objects come from DataModule. Otherwise the
        /// parameter's vocabulary group chooses the list: group 1 uses selected objects, any other
        /// group the selected groups. Mode 0 keeps the comma list as one object, so one query
        /// covers every id; other modes give one object per id: selFiders "3,7" yields ["3,7"] in
        /// mode 0 and ["3","7"] otherwise.
        /// </summary>
        public static ArrayList GetObjects(int plId, Byte sqlMode, ReportParams report)
        {
            ArrayList v;

            if (report.selFiders == "-1" && report.selGroups == "-1")
            {
                if (sqlMode == 0)
                {
                    v = new ArrayList { DataModule.GetObjectList(plId) };
                }
                else
                {
                    v = DataModule.GetObjectList_(plId);
                }
            }
            else
            {
                int voc_gid = DataModule.localDM.GetNumber(
                                                            @"SELECT voc_gid FROM rs_vocab g, rs_param p, rt_paramlist l
                                                              WHERE l.pl_id = {0} AND l.pl_pid = p.p_id AND p.p_gid = g.voc_id AND g.voc_gid > 0"
                                                            , plId);
                v = new ArrayList();
                if (sqlMode == 0) // фильтрация по объектам
                {
                    if (voc_gid == 1)
                    {
                        // Here an empty selection falls back to "-1"; in the splitting branch only
                        // null does.
                        v.Add((string.IsNullOrEmpty(report.selFiders) ? "-1" : report.selFiders));
                    }
                    else
                    {
                        v.Add((string.IsNullOrEmpty(report.selGroups) ? "-1" : report.selGroups));
                    }
                }
                else // если в t_types имеется записи групп, тогда это фильтрация по группам
                {
                    string[] temp = voc_gid == 1 ? (report.selFiders ?? "-1").Split(',') : (report.selGroups ?? "-1").Split(',');
                    foreach (string t in temp)
                    {
                        v.Add(t);
                    }
                }
            }
            return v;
        }

        public bool CheckParam()
        {
            if (!opened)
                return false;
            if (sql == null || sql.Trim().Length == 0)
                return false;

            return true;
        }

        private int _lastobj = -1;
        private int _lastrow = -1;
        public object this[int obj, int i, int j]
        {
            // Loads the object's data, then records whether row i is its last row for NeedInsert;
            // a row or column outside the table throws.
            get
            {
                if (!CheckValues(obj))
                    return null;

                _isLastRow = Values[obj].Tables["paramalias" + obj].Rows.Count == i + 1;
                return Values[obj].Tables["paramalias" + obj].Rows[i][j];
            }
        }

        public int GetRowCount(int obj)
        {
            if (!CheckValues(obj))
                return 0;
            if (Values[obj].Tables["paramalias" + obj] == null)
                return 0;
            return Values[obj].Tables["paramalias" + obj].Rows.Count;
        }

        public int GetColCount(int obj)
        {
            if (!CheckValues(obj))
                return 0;
            if (Values[obj].Tables["paramalias" + obj] == null)
                return 0;
            return Values[obj].Tables["paramalias" + obj].Columns.Count;
        }

        /// <summary>
        /// Fills template placeholders {0} object, {1} edirect, {2} start, {3} end, {4} zone, {5}
        /// original end, {6} denome, {7} plId, runs it into a table named paramalias plus the
        /// object index and logs SQL and run time at trace level. A null result leaves the slot
        /// null, so the query is retried on the next access.
        /// </summary>
        private bool CheckValues(int obj)
        {
            if (Values[obj] == null)
            {
                string sql1 = string.Format(sql,
                             Objects[obj].ToString(),
                             edirect,
                             dtB.ToString(MainVar.cDTime),
                             dtE.ToString(MainVar.cDTime),
                             zone,
                             dtEoriginal.ToString(MainVar.cDTime),
                             denome,
                             plId);
                var dtBef = DateTime.Now;
                Program.Logger.ToLog("Param = '" + name + "' " + "SQL = " + sql1, MsgType.TRACE);
                Values[obj] = DataModule.Exec("paramalias" + obj, sql1);
                Program.Logger.ToLog("Param = '" + name + "' " + "ExecTime = " + (DateTime.Now - dtBef).TotalSeconds + "s", MsgType.TRACE);
                if (Values[obj] == null)
                    return false;
                int r = 1;

                // Rows whose rownum is "auto" get a counter that counts only those rows: auto, 5,
                // auto become 1, 5, 2.
                if (Values[obj].Tables["paramalias" + obj].Columns.Contains("rownum"))
                {
                    foreach (DataRow r1 in Values[obj].Tables["paramalias" + obj].Rows)
                    {
                        if (r1["rownum"].ToString() == "auto")
                        {
                            r1["rownum"] = r++;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Starts at Y, moves Step rows per object when objects stack vertically, then adds the
        /// offset inside the object. Y 5, vertical objects and values, Step 3, obj 2, i 4, sqlMode
        /// "1" give 5 + 6 + 4 = 15 before inserted rows.
        /// </summary>
        public int GetExcelRow(int obj, int i, int j, int k)
        {
            int row = Y;
            if (ObjectDirect == Direction.Vertical)
                row += obj * Step;
            int cnt = Direct == Direction.Vertical ? i : j;
            if (sqlMode == "0")
                cnt = Direct == Direction.Vertical ? i * Step : j;
            // Inserted rows join the offset only when the object index changes, so insertions made
            // while filling one object shift the next object, not the current one.
            if (_lastobj != obj)
                _deltarow = RowsInserted;
            _lastobj = obj;
            return row + cnt + _deltarow + (Direct == Direction.Horisontal ? Objects.Count * k : 0);
        }

        /// <summary>
        /// Mirrors GetExcelRow for columns but adds RowsInserted for every object after the first.
        /// X 2, horizontal objects and values, Step 4, obj 1, RowsInserted 2, i 3, k 0, sqlMode "1"
        /// give 2 + 4 + 2 + 3 = 11.
        /// </summary>
        public int GetExcelCol(int obj, int i, int j, int k)
        {
            int col = X;
            if (ObjectDirect == Direction.Horisontal)
                col += obj * Step + (obj > 0 ? RowsInserted : 0);
            int cnt = Direct == Direction.Horisontal ? i : j;
            if (sqlMode == "0")
                cnt = Direct == Direction.Horisontal ? i * Step : j;
            return col + cnt + (ObjectDirect == Direction.Horisontal ? Objects.Count * k : 0);
        }

        private int _deltarow;
        private bool _isLastRow;

        /// <summary>
        /// Нужно ли вставлять ячейку (и какую) после заполнения
        /// парраметром и последней строки этого параметра
        /// </summary>
        public int NeedInsert(int excelRow, int excelCol)
        {
            // In mode 2 at most one insertion is counted per Excel row and none after the
            // parameter's last row; those early returns leave _lastrow unchanged. Other modes
            // return insert without counting.
            if (insert == 2)
            {
                if (_lastrow == excelRow || _isLastRow)
                    return 0;
            }
            if (insert == 2)
                RowsInserted++;
            _lastrow = excelRow;
            return insert;
        }
    }
}

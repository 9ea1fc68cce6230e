/*
 * Loads the parameters of one node from the database into an editable grid, lets the user edit
 * them, and writes them back as a batch of INSERT statements. LoadParamsWithDateVal picks the
 * current value of each parameter for the node's type and builds one grid row per parameter,
 * choosing the cell kind (combo, date picker, fider list, dated history or plain text) from
 * paramtype and withHistory, and tagging the row with that kind. Edit dialogs for fiders and dated
 * history open from the CellBeginEdit handler and rewrite the value cell. SaveParams and
 * DeleteParams later read those same row tags, cells and bound tables, and the shared DataSet ds
 * holds the lookup and history tables that both sides reach by name. Dm and TypeDenom must be set
 * before loading, because TypeDenom picks the target table through Dm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace ARM
{
    public partial class AddNodeParams : UserControl
    {
        /// <summary>
        /// Placeholder date: history queries substitute it for a missing dateval, and SaveParams
        /// uses it both as the dateval of undated rows and as the marker for a dateval that could
        /// not be parsed.
        /// </summary>
        private readonly DateTime minDate = new DateTime(1753, 1, 1);
        private readonly DateTime maxDate = new DateTime(2099, 1, 1);
        /// <summary>
        /// Shown in the user column instead of an empty name when a value's idUser is -1.
        /// </summary>
        private readonly string sysUserName = "system";

        /// <summary>
        /// Database access used by every query and command here; the TypeDenom setter already calls
        /// it, so it must be assigned first.
        /// </summary>
        private DM dm;
        public DM Dm
        {
            get { return dm; }
            set { dm = value; }
        }

        /// <summary>
        /// Last history table built for a VOC or YESNO row in the edit handler; kept between calls
        /// and only replaced when a new one is loaded.
        /// </summary>
        private System.Data.DataTable tblVOC;
       
        /// <summary>
        /// Parameter denominations that got a grid row in the last load; DeleteParams deletes
        /// exactly these, and it stays null until a load has run.
        /// </summary>
        private List<string> lstDenom; 
        /// <summary>
        /// Distinct group names in the order they appear in the loaded rows; one navigator page is
        /// created per entry when there is more than one.
        /// </summary>
        private List<string> lsttabGroups; 

        /// <summary>
        /// Hidden picker created in ConfigureDtp; its ValueChanged handler copies the chosen date
        /// into the current grid cell.
        /// </summary>
        KryptonDateTimePicker dtp;

        /// <summary>
        /// Node id, written directly into every SQL statement of this control.
        /// </summary>
        private int cnodeId;
        public int NodeId
        {
            get { return cnodeId; }
            set { cnodeId = value; }
        }

        /// <summary>
        /// Table that values are read from and written to; it stays null until TypeDenom is
        /// assigned.
        /// </summary>
        private string tabName;

        private string cTypeDenom;
        public string TypeDenom
        {
            get { return cTypeDenom; }
            // Assigning the type also picks the value table: t_nodeparam by default, or
            // t_reqnodeparam for the PORT type when that table exists in the public schema.
            set 
            {
                cTypeDenom = value;
                tabName = "t_nodeparam";
                if(cTypeDenom == "PORT")
                {
                    if(Dm.IsTableExists("t_reqnodeparam", "public"))
                        tabName = "t_reqnodeparam";
                }
            }
        }

        /// <summary>
        /// Extra type filter for the load query; null or empty is treated as "0", which disables
        /// the filter.
        /// </summary>
        public string EtypeParam { get; set; }

        public int ParentId { get; set; }

        /// <summary>
        /// Comma-separated group ids; when set, only parameters whose idgroup is in the list are
        /// loaded.
        /// </summary>
        public string GroupList { get; set; }

        #region Params
        /// <summary>
        /// Holds each VOC lookup table under the name "tbl_" plus the parameter name, each history
        /// table under that row name, and each VOC/YESNO history table under the lookup table's
        /// name plus "VOC".
        /// </summary>
        private readonly DataSet ds = new DataSet();

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// When true, queries also select the editing user (id and name from web_users) and
        /// dateval2, and inserts write idUser and dateval2; when false, zero and an empty name are
        /// selected instead.
        /// </summary>
        private bool boolUser = true;
        private bool isGroupForSP = true;
        #endregion

        #region Initial 

        public AddNodeParams()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Same as the parameterless constructor but also sets Dm, which TypeDenom and every load
        /// or save need.
        /// </summary>
        public AddNodeParams(DM dm)
        {
            InitializeComponent();

            Dm = dm;

        }

        /// <summary>
        /// Builds the hidden date picker and adds it to the control; called once from the Load
        /// handler.
        /// </summary>
        private void ConfigureDtp()
        {
            // Инициализация DateTimePicker
            dtp = new KryptonDateTimePicker() {
                CustomFormat = "dd.MM.yyyy HH:mm",
                Format = DateTimePickerFormat.Custom,
                Visible = false
            }; 
            dtp.ValueChanged += DateTimePicker_ValueChanged; // Присвоение обработчика события
            Controls.Add(dtp); // Добавление на форму
        }

        /// <summary>
        /// Overwrites the designer's header texts for the name, value and user columns with the
        /// localized resource strings.
        /// </summary>
        public void SetLang()
        {
            colName.HeaderText = Properties.CommonResource.cParam;
            colVal.HeaderText = Properties.CommonResource.cValue;
            colUser.HeaderText = Properties.CommonResource.cUser;
        }

        #endregion

        /// <summary>
        /// Fills the grid with one row per parameter of the node's type and builds the group tabs.
        /// Call it on an empty grid (ClearParams) because rows are only added; it also resets
        /// lstDenom and lsttabGroups.
        /// </summary>
        public void LoadParamsWithDateVal()
        {
            // Normalizes an unset type filter to "0" so the query below can test a single value.
            EtypeParam = (EtypeParam == null || EtypeParam == "") ? "0" : EtypeParam;

            // Placeholders: {0} node id, {1} type, {2} etype filter (etype 0 or the given one),
            // {3} user columns, {4} users join, {5} value table, {6} dateval2 column or today's
            // date, {7} group filter. For each parameter the WHERE keeps the value row with the
            // latest dateval not after now, falling back to the latest row of all, or a parameter
            // with no value row at all. Example: values dated last month, yesterday and next week
            // give yesterday's; with only next week's, that one. GroupList "3, 5" becomes " and
            // tp.idgroup in ('3', '5') ".
            string strp = string.Format(@"SELECT tp.nameparam, 
                COALESCE(np.paramval, COALESCE(tp.defval,'')) as paramval, tp.paramdenom, tp.paramtype, tp.vocsql, 
                COALESCE(tp.withHistory, 0) as withHistory, {3} np.dateVal, sl.name_param as namegroup {6}
                FROM sp_typenodeparamset tps
                JOIN sp_typenodeparam tp ON tps.paramdenom = tp.paramdenom
                LEFT JOIN {5} np ON tps.paramdenom = np.paramdenom AND np.idnode = {0} {4} 
					left join sp_list sl on tp.idgroup=sl.val and denom = 'GROUPVOCSP'
                WHERE tps.typedenom = '{1}' AND tp.paramdenom <> 'DESCR' AND tp.ishint<>1
                AND( np.dateVal = COALESCE(
                    (SELECT MAX(dateval) FROM {5} nph 
                    WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0} AND dateval <= CURRENT_TIMESTAMP),   
                    (SELECT MAX(dateval) FROM {5} nph 
                        WHERE nph.paramdenom = tps.paramdenom AND nph.idnode = {0}))
                    OR np.dateVal is null )
                {2} {7}ORDER BY tp.idgroup, tp.nameparam",
                    NodeId, TypeDenom, 
                    EtypeParam == "0" ? " " : string.Format("and tp.etype in (0,{0}) ", EtypeParam),
                    boolUser ? "COALESCE(np.idUser, 0) as idUser, COALESCE(w.fio, w.un) as fio,"  :   "0 as idUser, '' as fio, ",  
                         boolUser ? "left join web_users w on np.idUser = w.id" : "", tabName, boolUser ? ", np.dateVal2" : string.Format(", {0} as dateval2 ", MainVar.DateToDateFormat(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))),
                    string.IsNullOrEmpty(GroupList) ? "" : $" and tp.idgroup in ({string.Join(", ", GroupList.Split(',').Select(s => "'" + s.Trim().Replace("'", "''") + "'"))}) "
            );
            // Result columns in order: nameparam, paramval, paramdenom, paramtype, vocsql,
            // withHistory, idUser, fio, dateVal, namegroup, dateval2; the plain-row branch below
            // depends on this order.
            var tbl = Dm.ExecQry(strp);

            lstDenom = new List<string>();
            lsttabGroups = new List<string>();

            string currGroup = "";
            string nextGroup = "";

            // The first group is recorded here so the loop only adds a name when it changes; with
            // no rows both lists stay empty and no tabs are shown.
            if (tbl.Rows.Count > 0)
            {
                currGroup = tbl.Rows[0]["namegroup"].ToString();
                lsttabGroups.Add(currGroup);
            }

            // Each row takes the first matching branch: YESNO or a usable VOC, then DT, then
            // FIDER, then history rows, else a plain text row.
            foreach (DataRow row in tbl.Rows)
            {   
                string denom = row["paramdenom"].ToString();
                lstDenom.Add(denom);
                // vocsql may contain a {0} placeholder, which receives the node id; an empty
                // vocsql leaves sql empty and the row cannot become a VOC combo.
                string sql = string.Format(row["vocsql"].ToString(), NodeId);
                string rowName = string.Format("tbl_{0}", row["nameparam"]);
                nextGroup = row["namegroup"].ToString();
                // A new group name is appended whenever it differs from the previous row's, so the
                // ORDER BY tp.idgroup is what keeps each group as one tab.
                if(nextGroup != currGroup)
                {
                    currGroup = nextGroup;
                    lsttabGroups.Add(currGroup);
                }

                // The VOC test runs the lookup query as a side effect, storing its result in ds
                // under rowName, and accepts it only if it has at least two columns (value and
                // text); a VOC whose lookup fails falls through to the later branches.
                if (row["paramtype"].ToString() == "YESNO" || (row["paramtype"].ToString() == "VOC" && !string.IsNullOrEmpty(sql) && Dm.ExecQry(ds, rowName, sql, false, false) && ds.Tables[rowName] != null && ds.Tables[rowName].Columns.Count > 1))
                {
                    DataGridViewRow r = new DataGridViewRow();
                    r.CreateCells(grdParam);
                    r.Cells[0].Value = row["nameparam"];
                    DataTable tbl2;

                    if (row["paramtype"].ToString() == "YESNO")
                    {
                        tbl2 = new DataTable();
                        tbl2.Columns.Add("val", typeof(int));
                        tbl2.Columns.Add("txt", typeof(string));
                        tbl2.Rows.Add(0, Properties.CommonResource.cNo);
                        tbl2.Rows.Add(1, Properties.CommonResource.cYes);
                        // YESNO rows get a built-in two-row table (0 = no, 1 = yes) instead of a
                        // database lookup.
                        r.Tag = "YESNO";
                    }
                    else
                    {
                        tbl2 = ds.Tables[rowName];
                        if (row["paramtype"].ToString() == "VOC")
                            r.Tag = "VOC";
                    }

                    var val = row["paramval"];
                    // The first lookup column is stored as the cell value and the second is
                    // displayed.
                    DataGridViewComboBoxCell c = new DataGridViewComboBoxCell()
                    {
                        ValueMember = tbl2.Columns[0].ToString(),
                        DisplayMember = tbl2.Columns[1].ToString(),

                        DataSource = tbl2
                    };
                    r.Cells[1] = c;

                    // For these four parameters on a FIDER node with a parent, the shown value
                    // comes from the transformer referenced by the parent's ACC_TRANS_POWER
                    // parameter rather than from the node's own row.
                    if (row["paramdenom"].ToString() == "LOSS_FORMULA" || row["paramdenom"].ToString() == "SH" || row["paramdenom"].ToString() == "DPXX" || row["paramdenom"].ToString() == "DPKZ")
                    {
                        if (TypeDenom == "FIDER" && ParentId > 0)
                        {
                            var idTransSP = Dm.GetStringNE("select paramval from t_nodeparam where paramdenom = 'ACC_TRANS_POWER' and idnode = {0}", ParentId, row["paramdenom"].ToString());
                            // With no transformer id on the parent the value becomes "0";
                            // otherwise it is the transformer's value for the same parameter
                            // denomination.
                            var paramVal = idTransSP == "" ? "0" : Dm.GetStringNE("select paramval from sp_transparam where idtrans = {0} and paramdenom = '{1}' ", idTransSP, row["paramdenom"].ToString());
                            val = paramVal;
                        }
                    }

                    // The stored value is used only if it appears in the lookup's first column.
                    // Otherwise any non-empty value, or any value for a YESNO row, is replaced
                    // with the first lookup entry; an empty VOC value leaves the cell blank.
                    if ((from DataRow rw in tbl2.Rows where rw[0].ToString() == val.ToString() select rw).Any())
                    {
                        // An int lookup column needs an int cell value, or the combo would not
                        // match the string read from the database.
                        if (tbl2.Columns[0].DataType == typeof(int) && int.TryParse(val.ToString(), out int a))
                            r.Cells[1].Value = a;
                        else
                            r.Cells[1].Value = val.ToString();
                    }
                    else if (val.ToString() != "" || r.Tag.ToString() != "VOC")
                    {
                        // An empty lookup table makes Rows[0] throw; the catch drops the parameter
                        // from lstDenom and skips the row without adding it.
                        try
                        {
                            int a;
                            if (tbl2.Columns[0].DataType == typeof(int) && int.TryParse(tbl2.Rows[0][0].ToString(), out a))
                                r.Cells[1].Value = a;
                            else
                                r.Cells[1].Value = tbl2.Rows[0][0].ToString();
                        }
                        catch (Exception )
                        {
                            lstDenom.Remove(denom);
                            continue;
                        }
                    }

                    // Cell indexes follow the designer column order: 0 name, 1 value, 2 denom, 3
                    // type, 4 vocsql, 5 withHistory, 6 user id, 7 user name, 8 group, 9 dateval2.
                    r.Cells[2].Value = row["paramdenom"];
                    r.Cells[5].Value = row["withHistory"];
                    r.Cells[6].Value = row["idUser"];
                    // A value with no user name and idUser -1 is shown as the system user.
                    r.Cells[7].Value = (row["fio"].ToString() == "" && row["idUser"].ToString() == "-1") ? sysUserName : row["fio"].ToString(); 
                    r.Cells[8].Value = currGroup;
                    r.Cells[9].Value = row["dateVal2"];

                    grdParam.Rows.Add(r);
                    continue;
                }

                // Date parameters get a date-time picker cell; a value that does not convert to a
                // date leaves the picker empty, and the finally still installs the cell and fills
                // the other columns.
                if (row["paramtype"].ToString() == "DT")
                {
                    int k = grdParam.Rows.Add();
                    DataGridViewRow r = grdParam.Rows[k];
                    r.Tag = "DT";
                    r.Cells[0].Value = row["nameparam"];
                    KryptonDataGridViewDateTimePickerCell cell = new KryptonDataGridViewDateTimePickerCell();
                    try
                    {
                        cell.Value = Convert.ToDateTime(row["paramval"].ToString());
                    }
                    catch
                    {
                    }
                    finally
                    {
                        r.Cells[1] = cell;
                        r.Cells[2].Value = row["paramdenom"];
                        r.Cells[5].Value = row["withHistory"];
                        r.Cells[6].Value = row["idUser"];
                        r.Cells[7].Value = (row["fio"].ToString() == "" && row["idUser"].ToString() == "-1") ? sysUserName : row["fio"].ToString();
                        cell.Format = DateTimePickerFormat.Custom;
                        cell.CustomFormat = "dd.MM.yyyy HH:mm";
                        r.Cells[8].Value = currGroup;
                        r.Cells[9].Value = row["dateVal2"];
                    }
                    continue;
                }


                // Fider parameters store a comma-separated list of fider ids; the cell shows the
                // matching names as its single combo item, and the edit handler opens a tree
                // selection dialog for it.
                if (row["paramtype"].ToString() == "FIDER")
                {
                    int k = grdParam.Rows.Add();
                    DataGridViewRow r = grdParam.Rows[k];
                    r.Cells[0].Value = row["nameparam"];
                    r.Tag = "FIDER";
                    r.Cells[6].Value = row["idUser"];
                    r.Cells[7].Value = (row["fio"].ToString() == "" && row["idUser"].ToString() == "-1") ? sysUserName : row["fio"].ToString();
                    r.Cells[8].Value = currGroup;
                    r.Cells[9].Value = row["dateVal2"];
                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                    try
                    {
                        // Dots are turned into commas before the lookup; GetFidersNameById returns
                        // an empty string for empty or failing input, so the cell always gets a
                        // string value.
                        cell.Value = GetFidersNameById(row["paramval"].ToString().Replace(".", ","));
                        cell.Items.Add(cell.Value.ToString());
                    }
                    finally
                    {
                        r.Cells[1] = cell;
                        r.Cells[2].Value = row["paramdenom"];
                        r.Cells[5].Value = row["withHistory"];
                        r.Cells[6].Value = row["idUser"];
                        r.Cells[7].Value = (row["fio"].ToString() == "" && row["idUser"].ToString() == "-1") ? sysUserName : row["fio"].ToString();
                        r.Cells[8].Value = currGroup;
                        r.Cells[9].Value = row["dateVal2"];

                        cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    }
                    continue;
                }

                // Dated-history parameters load every stored value of this parameter into a table
                // bound to the combo; FillHistoryParam then shows the latest one not in the
                // future.
                if (int.Parse(row["withHistory"].ToString()) == 1)
                {
                    string str = "";

                    // A missing dateval becomes minDate and a missing dateval2 becomes today's
                    // date; with no stored values the LEFT JOIN still returns one row carrying the
                    // default value.
                    str = string.Format(@"SELECT COALESCE(dateval, {2}) as dateval, COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') as paramval, 
{3} {5}
FROM sp_typenodeparam tp LEFT JOIN " + tabName + @" np ON tp.paramdenom=np.paramdenom AND idnode='{0}' AND np.paramdenom='{1}' 
{4} WHERE tp.paramdenom = '{1}' 
 ORDER BY dateval", NodeId, row["paramdenom"], MainVar.DateToDateFormat(minDate), boolUser ? " COALESCE(np.idUser, 0) as idUser,  COALESCE(w.fio, w.un) as fio " : " 0 as idUser, '' as fio ", boolUser ? " left join web_users w on np.idUser = w.id " : " ", boolUser ? string.Format(", COALESCE(dateval2, {0}) as dateval2 ", MainVar.DateToDateFormat(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))) : string.Format(", {0} as dateval2 ", MainVar.DateToDateFormat(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))));
                    
                    Dm.ExecQry(ds, rowName, str, false, false);

                    var tbl3 = ds.Tables[rowName];

                    int k = grdParam.Rows.Add();
                    DataGridViewRow r = grdParam.Rows[k];
                    r.Cells[0].Value = row["nameparam"];
                    FillHistoryParam(r, tbl3);
                    
                    r.Cells[2].Value = row["paramdenom"];
                    r.Cells[5].Value = row["withHistory"];
                    r.Cells[6].Value = row["idUser"];
                    r.Cells[7].Value = (row["fio"].ToString() == "" && row["idUser"].ToString() == "-1") ? sysUserName : row["fio"].ToString();
                    r.Cells[8].Value = currGroup;
                    r.Cells[9].Value = row["dateval2"];
                    r.Tag = row["paramtype"].ToString();
                }
                else
                {
                    // The first ten query columns are copied by position into the ten grid
                    // columns, so cells 0 to 7 line up with the select list; cells 8 and 9
                    // received dateVal and namegroup and are overwritten just below.
                    int k = grdParam.Rows.Add(row.ItemArray.Take(grdParam.ColumnCount).ToArray());
                    grdParam.Rows[k].Tag = row["paramtype"].ToString();

                    grdParam.Rows[k].Cells[8].Value = currGroup;
                    grdParam.Rows[k].Cells[9].Value = row["dateval2"];

                    // For the request table the user cells are rewritten so that idUser -1 with an
                    // empty name shows the system user.
                    if (tabName == "t_reqnodeparam")
                    {
                        grdParam.Rows[k].Cells[6].Value = row["idUser"];
                        grdParam.Rows[k].Cells[7].Value = (row["fio"].ToString() == "" && row["idUser"].ToString() == "-1") ? sysUserName : row["fio"].ToString();
                    }
                }
            }

            // Fill weights are set after the rows exist; the hidden columns keep their designer
            // weights.
            grdParam.Columns[0].FillWeight = 40;
            grdParam.Columns[1].FillWeight = 20;
            grdParam.Columns[6].FillWeight = 20;
            grdParam.Columns[7].FillWeight = 20;

            // The navigator is only shown for two or more groups; its pages are rebuilt from
            // scratch on each load.
            if (lsttabGroups.Count > 1)
            {
                tabGroupSP.Pages.Clear();
                foreach (var s in lsttabGroups)
                {
                    KryptonPage p = new KryptonPage(s);
                    tabGroupSP.Pages.Add(p);
                }
                tabGroupSP.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the value cell with a combo bound to a history table (value member is the
        /// second column, paramval) and selects the entry with the latest dateval that is not later
        /// than now. Both times are cut to whole minutes for that test, so a value set 15 seconds
        /// ahead within the current minute still counts as current. If no row qualifies, the value
        /// and user cells keep their old contents. A dateval that does not parse throws out of this
        /// method.
        /// </summary>
        public void FillHistoryParam(DataGridViewRow r, DataTable tbl)
        {
            DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
            try
            {
                // A table with fewer than two columns makes the member assignment throw; the catch
                // leaves an unbound combo in place.
                c.ValueMember = tbl.Columns[1].ToString();
                c.DataSource = tbl;
            }
            catch (Exception)
            {
            }
            r.Cells[1] = c;

            // Starting from DateTime.MinValue means the first past-or-present row always wins the
            // first comparison.
            var date = DateTime.MinValue;
            object val = null;
            object uid = null;
            object uname = null;
            foreach (DataRow rw in tbl.Rows)
            {
                var tDateval = DateTime.Parse(rw["dateval"].ToString());
                tDateval = tDateval.AddSeconds(-tDateval.Second);
                var tNow = DateTime.Now; tNow = tNow.AddSeconds(-tNow.Second);


                // The later-than test uses the full timestamp while the not-in-future test uses
                // the minute-truncated ones.
                if (DateTime.Parse(rw["dateval"].ToString()) > date && (DateTime.Compare(tDateval, tNow) <= 0)) 
                {
                    date = DateTime.Parse(rw["dateval"].ToString());
                    val = rw["paramval"];

                    uname = (rw["fio"].ToString() == "" && rw["idUser"].ToString() == "-1") ? sysUserName : rw["fio"].ToString();
                    uid = rw["idUser"];
                }
            }
            // Only when a row was chosen are the value and the user who set it copied into cells
            // 1, 6 and 7.
            if (val != null)
            {
                r.Cells[1].Value = val;
                r.Cells[6].Value = uid;
                r.Cells[7].Value = uname;
            }
            c.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
        }

        /// <summary>
        /// Same selection as FillHistoryParam, for VOC and YESNO history tables that carry a third
        /// column paramval2 with the readable text shown in the combo.
        /// </summary>
        public void FillHistoryParam2(DataGridViewRow r, DataTable tbl)
        {
            DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
            try
            {
                c.ValueMember = tbl.Columns[1].ToString();
                // The second column (code) is stored and the third (text) displayed, so the
                // history table must have the columns dateval, paramval, paramval2 in that order.
                c.DisplayMember = tbl.Columns[2].ToString();

                c.DataSource = tbl;
            }
            catch (Exception)
            {
            }
            r.Cells[1] = c;

            var date = DateTime.MinValue;
            object val = null;
            object uid = null;
            object uname = null;
            object denscr = null;
            foreach (DataRow rw in tbl.Rows)
            {
                var tDateval = DateTime.Parse(rw["dateval"].ToString());
                tDateval = tDateval.AddSeconds(-tDateval.Second);
                var tNow = DateTime.Now; tNow = tNow.AddSeconds(-tNow.Second);


                if (DateTime.Parse(rw["dateval"].ToString()) > date && (DateTime.Compare(tDateval, tNow) <= 0))
                {
                    date = DateTime.Parse(rw["dateval"].ToString());
                    val = rw["paramval"];
                    denscr = rw["paramval2"];

                    uname = (rw["fio"].ToString() == "" && rw["idUser"].ToString() == "-1") ? sysUserName : rw["fio"].ToString();
                    uid = rw["idUser"];
                }
            }
            if (val != null)
            {
                r.Cells[1].Value = val;
                r.Cells[6].Value = uid;
                r.Cells[7].Value = uname;

            }
            c.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
        }

        /// <summary>
        /// Entry point for loading; same as LoadParamsWithDateVal.
        /// </summary>
        public void LoadParams()
        {
            LoadParamsWithDateVal();
        }

        /// <summary>
        /// Builds one INSERT per value and runs them all as a single command wrapped in
        /// MainVar.OraBegin and OraEnd. History rows insert every entry of their bound table; other
        /// rows insert their one current value. Returns true without touching the database when
        /// nothing was produced, otherwise the result of ExecCommand. It does not delete earlier
        /// values.
        /// </summary>
        public bool SaveParams()
        {
            // minDate doubles as the dateval of non-history rows and as the "no date" marker for
            // history rows.
            DateTime defD = minDate;

            string val = "";

            StringBuilder sb = new StringBuilder();

            foreach (DataGridViewRow r in grdParam.Rows)
            {
                // Every grid row carries a tag from the load, so ToString here does not see null
                // for loaded rows.
                string rowTag = r.Tag.ToString();
                if (r.Cells["withHistory"].Value != null && r.Cells["withHistory"].Value.ToString() == "1")
                {
                    // For history rows the bound table is the set of values to save: a history
                    // table after the history dialog or BeforDeleteParams, or still the plain
                    // lookup table for a VOC/YESNO row that was not edited that way.
                    var tbl = (DataTable)((DataGridViewComboBoxCell)r.Cells[1]).DataSource;
                    if (tbl != null)
                    {
                        foreach (DataRow rw in tbl.Rows)
                        {
                            if (rowTag == "YESNO" || rowTag == "VOC")
                            {
                                try
                                {
                                    // History tables have paramval; the YESNO lookup table only
                                    // has val, so the failed lookup falls back to it.
                                    val = rw["paramval"].ToString();    //VOC
                                }
                                catch (Exception)
                                {
                                    val = rw["val"].ToString();         //YESNO
                                }
                            }
                            else
                            {
                                val = rw["paramval"] == null ? string.Empty : (rowTag == "NUM") ? MainVar.ToDot(rw["paramval"].ToString().Replace("'", "''")) : rw["paramval"].ToString().Replace("'", "''");
                            }

                            try
                            {
                                DateTime dateval = defD;
                                try
                                {
                                    dateval = DateTime.Parse(rw["dateval"].ToString());
                                }
                                catch (Exception)
                                {
                                }
                                
                                // Lookup-table rows have no dateval, so for VOC and YESNO they are
                                // skipped here; this keeps vocabulary entries from being saved as
                                // values.
                                if (dateval == defD)
                                    if (rowTag == "YESNO" || rowTag == "VOC")
                                        continue;

                                // Seconds are dropped so every saved timestamp is a whole minute,
                                // matching the minute comparison in FillHistoryParam.
                                dateval = dateval.AddSeconds(-dateval.Second); //округление до минут

                                if (!boolUser)
                                {
                                    sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval) VALUES ({0}, '{1}', '{2}', {3}); ", NodeId, r.Cells["colDenom"].Value, val, MainVar.DateToDateTimeFormat(dateval));
                                }
                                else
                                {
                                    // dateval2 defaults to 2099-01-01, and a parsed
                                    // DateTime(1,1,1) is also mapped to it; a value that does not
                                    // parse keeps the default.
                                    DateTime dateval2 = new DateTime(2099, 1, 1);
                                    try{
                                        dateval2 = DateTime.Parse(rw["dateval2"].ToString());

                                        DateTime d0 = new DateTime(1, 1, 1);
                                        DateTime d2099 = new DateTime(2099, 1, 1);
                                        if (dateval2 == d0)
                                            dateval2 = d2099;

                                        dateval2 = dateval2.AddSeconds(-dateval2.Second);
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // When the row carries a user id it is written as idUser;
                                    // otherwise the statement omits the column.
                                    if (rw["idUser"] != null)
                                        sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval, idUser, dateval2) VALUES ({0}, '{1}', '{2}', {3}, {4}, {5}); ", NodeId, r.Cells["colDenom"].Value, val, MainVar.DateToDateTimeFormat(dateval), rw["idUser"] == null ? MainVar.UserInfo.userId.ToString() : rw["idUser"].ToString(), MainVar.DateToDateTimeFormat(dateval2));
                                    else
                                        sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval, dateval2) VALUES ({0}, '{1}', '{2}', {3}, {4}); ", NodeId, r.Cells["colDenom"].Value, val, MainVar.DateToDateTimeFormat(dateval), MainVar.DateToDateTimeFormat(dateval2));
                                }
                            }
                            catch
                            {
                            }
                        }

                        // After saving a VOC row whose cell held a history table (more than three
                        // columns), the cell is rebound to the lookup table it came from: dropping
                        // the trailing "VOC" from the table name gives the ds name of the lookup.
                        if (rowTag == "VOC")
                        {
                            if (tbl.Columns.Count > 3)
                            {
                                string tableVOC = "";
                                tableVOC = tbl.TableName;
                                var lastThree = tableVOC.Substring(tableVOC.Length - 3);
                                if (lastThree == "VOC")
                                {
                                    tableVOC = tableVOC.Replace(lastThree, "");
                                    var tbl2 = ds.Tables[tableVOC];
                                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                                    cell.DataSource = tbl2;
                                    r.Cells[1] = cell;
                                }
                            }
                        }
                    }

                }
                else
                {
                    val = r.Cells["colVal"].Value == null ? string.Empty : (rowTag == "NUM") ? MainVar.ToDot(r.Cells["colVal"].Value.ToString().Replace("'", "''")) : r.Cells["colVal"].Value.ToString().Replace("'", "''");

                    // The row's dateval2 comes from the hidden colDt2 cell; when it is missing or
                    // does not parse, minDate is used.
                    DateTime dateval = defD;
                    try
                    {
                        dateval = DateTime.Parse(r.Cells["colDt2"].Value.ToString());
                    }
                    catch (Exception)
                    {
                    }

                    // Fider rows store ids, so the displayed names are translated back through
                    // GetFidersIdByName before insertion.
                    if (r.Tag != null && (string)r.Tag == "FIDER")
                    {
                        if (boolUser && r.Cells["colUserId"].Value != null)
                            sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval, idUser, dateval2) VALUES ({0}, '{1}', '{2}', '{3}', {4}, {5}); ", NodeId, r.Cells["colDenom"].Value, r.Cells["colVal"].Value == null ? string.Empty : GetFidersIdByName(r.Cells[1].Value.ToString()), defD, r.Cells["colUserId"].Value == null ? MainVar.UserInfo.userId.ToString() : r.Cells["colUserId"].Value.ToString(), MainVar.DateToDateTimeFormat(dateval));
                        else
                            sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval) VALUES ({0}, '{1}', '{2}', '{3}'); ", NodeId, r.Cells["colDenom"].Value, r.Cells["colVal"].Value == null ? string.Empty : GetFidersIdByName(r.Cells[1].Value.ToString()), defD);
                    }
                    else
                    {
                        // Non-history rows always write minDate as dateval, and the editing user
                        // when known, else the current user.
                        if (boolUser)
                            sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval, idUser, dateval2) VALUES ({0}, '{1}', '{2}', '{3}', {4}, {5} ); ", NodeId, r.Cells["colDenom"].Value, val, defD, r.Cells["colUserId"].Value == null ? MainVar.UserInfo.userId.ToString() : r.Cells["colUserId"].Value.ToString(), MainVar.DateToDateTimeFormat(dateval));
                        else
                            sb.AppendFormat(@"INSERT INTO " + tabName + " (idnode, paramdenom, paramval, dateval) VALUES ({0}, '{1}', '{2}', '{3}'); ", NodeId, r.Cells["colDenom"].Value, val, defD);
                    }
                }
            }

            // Empty StringBuilder means no statement to run, which is reported as success.
            return sb.Length > 0 ? Dm.ExecCommand("{0}{1}{2}", MainVar.OraBegin, sb.ToString(), MainVar.OraEnd) : true;
        }

        /// <summary>
        /// Removes the node's stored values from tabName. After a load, only the denominations that
        /// got grid rows are deleted, one command each; before any load, everything for the node
        /// except AP_, HP_ and IBS_ prefixed parameters is deleted. BeforDeleteParams runs first so
        /// VOC history cells hold their full history for a later SaveParams.
        /// </summary>
        public void DeleteParams()
        {
            BeforDeleteParams();
            if (lstDenom != null)
            {
                foreach(var d in lstDenom)
                {
                    Dm.ExecCommand(@"DELETE FROM " + tabName + " WHERE idnode = {0} and paramdenom = '{1}'; ", NodeId, d);
                }
            }
            else
            {
                Dm.ExecCommand(@"DELETE FROM " + tabName + " WHERE idnode = {0} and not paramdenom like 'AP_%' and not paramdenom like 'HP_%'  and not paramdenom like 'IBS_%'; ", NodeId);
            }
        }

        /// <summary>
        /// For each VOC row with history whose cell is still bound to its two-column lookup table,
        /// loads the parameter's full history (with readable text in paramval2) into ds under the
        /// lookup name plus "VOC" and binds a new combo to it. SaveParams then finds dated rows to
        /// insert instead of skipping the lookup rows. Any exception stops the loop silently.
        /// </summary>
        public void BeforDeleteParams()
        {
            try
            {
                string rowTag = "";

                foreach (DataGridViewRow r in grdParam.Rows)
                {
                    rowTag = r.Tag.ToString();
                    if (r.Cells["withHistory"].Value != null && r.Cells["withHistory"].Value.ToString() == "1")
                    {
                        var tbl = (DataTable)((DataGridViewComboBoxCell)r.Cells[1]).DataSource;

                        if (rowTag == "VOC" && tbl.Columns.Count < 3)
                        {
                            var paramDenom = r.Cells["colDenom"].Value.ToString();
                            // Two parameters read their text from a list under another
                            // denomination: MAINSOURCE from TYPESOURCE and METER_GROUP from
                            // IBS_METER_GROUP.
                            var vocDenom = paramDenom == "MAINSOURCE" ? "TYPESOURCE" : (paramDenom == "METER_GROUP" ? "IBS_METER_GROUP" : paramDenom) ;
                            var tableName = tbl.TableName + "VOC";

                            var strp = string.Format(@"SELECT COALESCE(dateval, {2}) as dateval, 
COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') as paramval, 
(select sp.name_param from sp_list sp where sp.Denom = '{3}' and sp.val = COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') ) paramval2, {4} 
FROM sp_typenodeparam tp LEFT JOIN " + tabName + @" np ON tp.paramdenom=np.paramdenom AND idnode='{0}' AND np.paramdenom='{1}' 
{5}  WHERE tp.paramdenom = '{1}' ORDER BY dateval", NodeId, paramDenom, MainVar.DateToDateFormat(minDate), vocDenom, boolUser ? " COALESCE(np.idUser, 0) as idUser,  COALESCE(w.fio, w.un) as fio " : " 0 as idUser, '' as fio ", boolUser ? " left join web_users w on np.idUser = w.id " : " ");                            Dm.ExecQry(ds, tableName, strp, false, false);

                            tbl = ds.Tables[tableName];

                            DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                            c.DataSource = tbl;
                            r.Cells[1] = c;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        #region Выбор фидеров
        /// <summary>
        /// Turns a comma-separated id list into a comma-separated name list, e.g. ids "4,9" with
        /// names A and B give ",A,B" and then "A,B". Empty input, a failing query or no matching
        /// fider returns an empty string.
        /// </summary>
        private string GetFidersNameById(string ids)
        {
            try
            {
                if (ids == "")
                    return "";

                // The ids are placed into the IN list as given, so the input must already be a
                // valid comma-separated number list.
                var tbl = Dm.ExecQry("select namefider from t_fiders where idfiders in ({0});", ids);
                string names = "";
                foreach (DataRow row in tbl.Rows)
                {
                    names = names + "," + row["namefider"]?.ToString();
                }
                // Drops the leading comma from the first append; with no rows this throws and the
                // catch returns "".
                names = names.Remove(0, 1);
                return names;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Inverse of GetFidersNameById: "F1,F2" becomes the IN list "'F1','F2'" (quotes doubled
        /// inside names), and the matching ids come back as "4,9". Empty input, no matches or a
        /// failing query return "".
        /// </summary>
        private string GetFidersIdByName(string names)
        {
            try
            {
                if (names == "")
                    return "";

                // Empty pieces from doubled or trailing commas are skipped when building the list.
                string[] str = names.Split(new string[] { "," }, StringSplitOptions.None);
                names = "";

                foreach (string s in str)
                {
                    if (s != "")
                        names = names + ",'" + s.Replace("'", "''") + "'";
                }
                names = names.Remove(0, 1);

                var tbl = Dm.ExecQry("select idfiders from t_fiders where namefider in ({0});", names);
                string ids = "";
                foreach (DataRow row in tbl.Rows)
                {
                    ids = ids + "," + row["idfiders"]?.ToString();
                }
                ids = ids.Remove(0, 1);
                return ids;
            }
            catch
            {
                return "";
            }
        }

        #endregion

        /// <summary>
        /// Sets the value cell of the first row whose denomination equals paramName; rows are only
        /// searched, none are added, so it must run after a load.
        /// </summary>
        public void SetVal(string paramName, string paramVal)
        {
            foreach (DataGridViewRow r in grdParam.Rows)
            {

                if (r.Cells["colDenom"].Value.ToString() == paramName)
                {
                    if (r.Tag.ToString() == "VOC")
                    {
                        // VOC cells are bound to an int-valued lookup, so the text is parsed to an
                        // int; a non-numeric value throws.
                        r.Cells["colVal"].Value = int.Parse(paramVal);
                    }
                    else
                        r.Cells["colVal"].Value = paramVal;

                    break;
                }
            }
        }

        /// <summary>
        /// CellBeginEdit handler attached in the Load event. Fider cells open the fider tree
        /// dialog, dated history cells open the history dialog, and other edits stamp the current
        /// user into the row. The dialog branches commit, end the edit and clear the current cell
        /// so the grid's own editor does not stay open. Any exception is shown in a message box.
        /// </summary>
        private void DataGridView_OnFiderDropDown(object sender, EventArgs e)
        {
            try
            {
                // The current selection is passed to the dialog as ids, converted from the names
                // displayed in the cell.
                if (grdParam.CurrentCell.ColumnIndex == 1 && (string)grdParam.CurrentRow.Tag == "FIDER")
                {
                    string s;
                    s = GetFidersIdByName(grdParam.CurrentCell.Value.ToString());

                    var form = new TreeFidersSelect(Dm, 0, s, false, true);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        DataGridViewComboBoxCell c = (DataGridViewComboBoxCell)grdParam.CurrentCell;
                        var a = GetFidersNameById(form.SelectedFiders);
                        c.Value = a;
                        // The combo holds a single item added at load, which is replaced so the
                        // new names stay a valid value.
                        c.Items[0] = a;
                        // Choosing fiders records the current user, showing the user name when the
                        // full name is empty.
                        grdParam[6, c.RowIndex].Value = MainVar.UserInfo.userId.ToString();
                        grdParam[7, c.RowIndex].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                    }

                    grdParam.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    grdParam.EndEdit();
                    grdParam.CurrentCell = null;
                }
                else if ((string)grdParam.CurrentRow.Tag != "YESNO" && (string)grdParam.CurrentRow.Tag != "VOC" && grdParam.Rows[grdParam.CurrentCell.RowIndex].Cells["withHistory"].Value != null && grdParam.CurrentCell.ColumnIndex == 1 && grdParam.Rows[grdParam.CurrentCell.RowIndex].Cells["withHistory"].Value.ToString() == "1")
                {
                    // Non-VOC, non-YESNO history rows: the dialog edits the currently bound
                    // history table, and on OK the cell is rebuilt from the table it returns.
                    string paramDenom = grdParam.Rows[grdParam.CurrentCell.RowIndex].Cells["colDenom"].Value.ToString();
                    var tbl = (DataTable)((DataGridViewComboBoxCell)grdParam.CurrentCell).DataSource;

                    try
                    {
                        var form = new AddParamHistoryForm(tbl, paramDenom);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            FillHistoryParam(grdParam.CurrentRow, form.getDataTable());
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    
                    
                    grdParam.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    grdParam.EndEdit();
                    grdParam.CurrentCell = null;
                }
                else
                {
                    // VOC and YESNO history rows first rebuild a history table with readable text
                    // in paramval2, since the cell is usually bound to the lookup table, not the
                    // history.
                    if ((string)grdParam.CurrentRow.Tag == "VOC" || (string)grdParam.CurrentRow.Tag == "YESNO")
                    {
                        if (grdParam.Rows[grdParam.CurrentCell.RowIndex].Cells["withHistory"].Value != null && grdParam.CurrentCell.ColumnIndex == 1 && grdParam.Rows[grdParam.CurrentCell.RowIndex].Cells["withHistory"].Value.ToString() == "1")
                        {
                            int idnode = NodeId;
                            string paramDenom = grdParam.Rows[grdParam.CurrentCell.RowIndex].Cells["colDenom"].Value.ToString();
                            // MAINSOURCE and METER_GROUP read their text from the TYPESOURCE and
                            // IBS_METER_GROUP lists.
                            string vocDenom = paramDenom == "MAINSOURCE" ? "TYPESOURCE" : paramDenom;
                            var tbl = (DataTable)((DataGridViewComboBoxCell)grdParam.CurrentCell).DataSource;

                            vocDenom = paramDenom == "METER_GROUP" ? "IBS_METER_GROUP" : vocDenom;

                            if ((string)grdParam.CurrentRow.Tag == "VOC")
                            {
                                // Stored in ds under the bound table's name plus "VOC", the suffix
                                // SaveParams strips to find the lookup again.
                                var tableName = tbl.TableName + "VOC";

                                var strp = string.Format(@"SELECT COALESCE(dateval, {2}) as dateval, 
                                        COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') as paramval, 
                                        (select sp.name_param from sp_list sp where sp.Denom = '{3}' and sp.val = COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') ) paramval2, {4} 
                                        FROM sp_typenodeparam tp LEFT JOIN " + tabName + @" np ON tp.paramdenom=np.paramdenom AND idnode='{0}' AND np.paramdenom='{1}' 
                                        {5}  WHERE tp.paramdenom = '{1}' ORDER BY dateval", idnode, paramDenom, MainVar.DateToDateFormat(minDate), vocDenom, boolUser ? " COALESCE(np.idUser, 0) as idUser,  COALESCE(w.fio, w.un) as fio " : " 0 as idUser, '' as fio ", boolUser ? " left join web_users w on np.idUser = w.id " : " ");
                                Dm.ExecQry(ds, tableName, strp, false, false);
                                tblVOC = ds.Tables[tableName];
                            }
                            else
                            {
                                var tableName = tbl.TableName + "VOC";

                                // YESNO history text is built in SQL: a trimmed value of '1' shows
                                // the yes text, anything else the no text.
                                var strp = string.Format(@"SELECT COALESCE(dateval, {2}) as dateval, 
                                        COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'') as paramval, 
                                        (CASE WHEN trim(COALESCE(COALESCE(NULLIF(np.paramval,''), NULLIF(tp.defval,'')),'')) = '1' THEN '{7}' ELSE '{6}' END ) paramval2, 
                                        {4} 
                                        FROM sp_typenodeparam tp LEFT JOIN " + tabName + @" np ON tp.paramdenom=np.paramdenom AND idnode='{0}' AND np.paramdenom='{1}' 
                                        {5}  WHERE tp.paramdenom = '{1}' ORDER BY dateval", idnode, paramDenom, MainVar.DateToDateFormat(minDate), vocDenom, boolUser ? " COALESCE(np.idUser, 0) as idUser,  COALESCE(w.fio, w.un) as fio " : " 0 as idUser, '' as fio ", boolUser ? " left join web_users w on np.idUser = w.id " : " ", Properties.CommonResource.cNo, Properties.CommonResource.cYes);
                                Dm.ExecQry(ds, tableName, strp, false, false);
                                tblVOC = ds.Tables[tableName];
                            }

                            // When no history table has ever been loaded, the dialog gets the
                            // currently bound table instead.
                            var par_tbl = tblVOC == null ? (DataTable)((DataGridViewComboBoxCell)grdParam.CurrentCell).DataSource : tblVOC;

                            if((string)grdParam.CurrentRow.Tag == "VOC")
                            {
                                // Fetches the parameter's valsql, a query with a {0} placeholder
                                // that receives each stored code to fill paramval2 where the
                                // sp_list subquery found no text.
                                var NameVOC = MainVar.localDM.GetString(@"SELECT valsql FROM sp_typenodeparam WHERE paramdenom = '{0}' and paramtype = 'VOC'", paramDenom);
                                foreach (DataRow rw in par_tbl.Rows)
                                {
                                    if (rw["paramval"].ToString() != "" && rw["paramval"].ToString() != null && rw["paramval"].ToString() != string.Empty)
                                    {
                                        if(rw["paramval2"].ToString() == "" || rw["paramval2"].ToString() == null || rw["paramval2"].ToString() == string.Empty)
                                        {
                                            var codeParam = MainVar.localDM.GetString(NameVOC, rw["paramval"].ToString());

                                            try
                                            {
                                                rw["paramval2"] = codeParam;
                                            }
                                            catch(Exception) { }
                                        }
                                    }
                                }
                            }


                            try
                            {
                                // On OK the cell is rebound through FillHistoryParam2 so it shows
                                // text and keeps the code as its value; dialog errors are ignored.
                                var form = new AddParamHistoryForm(par_tbl, paramDenom);
                                if (form.ShowDialog() == DialogResult.OK)
                                {
                                    FillHistoryParam2(grdParam.CurrentRow, form.getDataTable());
                                }
                            }
                            catch(Exception)
                            {
                            }

                            grdParam.CommitEdit(DataGridViewDataErrorContexts.Commit);
                            grdParam.EndEdit();
                            grdParam.CurrentCell = null;

                            // Returning here skips the user stamp below, since the history table
                            // already carries a user per entry.
                            return;
                        }
                    }

                    // Any other edit start marks the row as changed by the current user;
                    // SaveParams writes this id as idUser.
                    grdParam["colUserId", grdParam.CurrentCell.RowIndex].Value = MainVar.UserInfo.userId.ToString();
                    grdParam["colUser", grdParam.CurrentCell.RowIndex].Value = MainVar.UserInfo.userFIO.ToString() == "" ? MainVar.UserInfo.userName.ToString() : MainVar.UserInfo.userFIO.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// Writes the picked date as "dd.MM.yyyy HH:mm" text into whatever cell is current.
        /// </summary>
        private void DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            grdParam.CurrentCell.Value = dtp.Value.ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// The grid supplies a fresh editing control for each edit, so date rows get the
        /// minute-precision format reapplied every time their picker opens.
        /// </summary>
        private void grdParam_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if ((string)grdParam.CurrentRow.Tag == "DT")
                {
                    ((KryptonDateTimePicker)((KryptonDataGridViewDateTimePickerEditingControl)((DataGridView)grdParam).CurrentCell.DataGridView.EditingControl)).Format = DateTimePickerFormat.Custom;
                    ((KryptonDateTimePicker)((KryptonDataGridViewDateTimePickerEditingControl)((DataGridView)grdParam).CurrentCell.DataGridView.EditingControl)).CustomFormat = "dd.MM.yyyy HH:mm";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runtime setup is skipped in the designer: picker creation, localized headers and the
        /// edit handler all need a running form.
        /// </summary>
        private void AddNodeParams_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                ConfigureDtp(); // инициализация дата-таймпикера для столбца "Значение"
                SetLang();

                // Attached here rather than in the designer, so no dialog handling exists until
                // the control has loaded.
                grdParam.CellBeginEdit += DataGridView_OnFiderDropDown; // для Детализации фидеров
            }
        }

        /// <summary>
        /// Must be called before reloading, since LoadParamsWithDateVal only appends rows.
        /// </summary>
        public void ClearParams()
        {
            grdParam.Rows.Clear();
        }

        /// <summary>
        /// Cancels grid data errors, such as a combo value missing from its list, so no default
        /// error dialog appears.
        /// </summary>
        private void grdParam_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Shows only the rows whose group cell (index 8) equals the selected page title; each
        /// loaded row has that cell set, so the comparison is defined for all of them.
        /// </summary>
        private void tabGroupSP_SelectedPageChanged(object sender, EventArgs e)
        {
            if (tabGroupSP.SelectedPage != null)
            {
                foreach(DataGridViewRow r in grdParam.Rows)
                {
                    r.Visible = r.Cells[8].Value.ToString() == tabGroupSP.SelectedPage.Text;
                }
            }
        }
    }
}

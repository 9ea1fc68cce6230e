/*
 * Lets a user build a list of filter conditions, turn them into a SQL query over the tree table,
 * and apply the resulting node list to the attached Tree. Each condition is a ParamElementFilter
 * row held in _items and laid out in panItems. FilterSql assembles joins and WHERE fragments from
 * those rows, and FilterNodes runs that SQL through dm and caches the result. Named condition sets
 * can be saved to t_userfilter as JSON and loaded again through cbFilter, with isNew and isEdit
 * deciding which buttons UpdateButtons enables. Load must run first: it probes the database once
 * into static flags, fills the combo and adds the first row. Combo handlers are detached around
 * every programmatic change of the combo so that rebinding does not re-enter loading or
 * type-ahead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using ARM.Properties;

namespace ARM.Common
{
    public partial class ParamFilter : UserControl
    {
        /// <summary>
        /// Set by the edit button and cleared by save or Escape; while it is set, search and the
        /// add/delete/edit buttons are off and type-ahead filtering in cbFilter_TextChanged is
        /// skipped.
        /// </summary>
        private bool isEdit = false;
        /// <summary>
        /// Set by the add button while a new filter name is typed into cbFilter; btSave_Click
        /// inserts rather than replaces while this is set.
        /// </summary>
        private bool isNew = false;

        /// <summary>
        /// Condition rows in display order; UpdateList sorts them by Idx and renumbers them, and
        /// each row is also a child control of panItems.
        /// </summary>
        private readonly List<ParamElementFilter> _items = new List<ParamElementFilter>();
        public List<ParamElementFilter> Items { get { return _items; } }
        /// <summary>
        /// Data access used for every query here; Load falls back to MainVar.localDM when it is
        /// still null.
        /// </summary>
        public DM dm;
        /// <summary>
        /// FilterSql reads Tree.Type without a null check, so this must be set before FilterSql or
        /// FilterNodes is read.
        /// </summary>
        public TreeControl Tree;
        /// <summary>
        /// Static and nullable, so the Load probe runs only while it is null and its result is
        /// shared by every instance; true enables btSet.
        /// </summary>
        public static bool? useUserFilter;
        /// <summary>
        /// True when t_userfilter exists and, under role checks, the user may use
        /// SettingUserFilters; gates pButton and the save, add, edit and delete buttons.
        /// </summary>
        public static bool? canCreateFilter;
        /// <summary>
        /// Holds table existence alone, before the role check narrows canCreateFilter; decides
        /// whether the combo is filled and which height formula SetPanItemsHeighth uses.
        /// </summary>
        public static bool? visFilter;
        /// <summary>
        /// Id of the saved filter that is loaded or being saved; 0 means none, and btSave_Click
        /// allocates max+1 (or 1 on an empty table) when it is 0.
        /// </summary>
        public int idF = 0;
        /// <summary>
        /// tblInit holds every saved filter plus a blank row with Key -1; tblFilter holds the
        /// subset that matches the text typed into cbFilter.
        /// </summary>
        private DataTable tblInit = new DataTable();
        private DataTable tblFilter = new DataTable();
        public DataSet ds = new DataSet();
        /// <summary>
        /// Height used by btnCollapse_Click when expanded, before SetPanItemsHeighth replaces it
        /// with a row-based height.
        /// </summary>
        public int OpenHeight = 102;
        /// <summary>
        /// True when t_userfilter has at least one row; together with canCreateFilter it decides
        /// whether panMain is shown.
        /// </summary>
        public static bool? haveRecFilter;

        /// <summary>
        /// Only the date part is used: in the direct t_nodeparam join branches, the parameter value
        /// must be the latest dateval on or before it.
        /// </summary>
        public DateTime dtFilter = DateTime.Now;
        /// <summary>
        /// The setter flips the arrow but does not resize; callers such as btClearFilter_Click
        /// follow it with btnCollapse_Click to apply the height.
        /// </summary>
        [Browsable(true), Category("Action")]
        public bool Collapsed
        {
            get
            {
                return hgrFilter.Collapsed;
            }
            set
            {
                hgrFilter.Collapsed = value;
                // Arrow points down when collapsed, so the button shows the direction it will
                // expand.
                btnCollapse.Type = hgrFilter.Collapsed ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }

        /// <summary>
        /// Showing the button also picks an image keyed by the SortOrder name from imList (keys
        /// "Alphabet" and "Number") and a matching tooltip.
        /// </summary>
        [Browsable(true)]
        public bool ShowSortButton
        {
            get => _showSortButton;
            set
            {
                this.btnSort.Visible = value;
                if (value && sortBtn != null)
                {
                    // SortOrder.ToString() is used as the image key; a value with no matching key
                    // gets no image.
                    btnSort.Image = imList.Images[sortBtn.SortOrder.ToString()];
                    switch (sortBtn.SortOrder)
                    {
                        // The value -1 is outside the named enum members and is used by this
                        // control as the cycle's third state.
                        case (TreeSortOrder)(-1):
                            btnSort.ToolTipBody = CommonResource.btnSortToolTipNumber;
                            break;
                        case TreeSortOrder.Alphabet:
                            btnSort.ToolTipBody = CommonResource.btnSortToolTipAlphabet;
                            break;
                        default:
                            btnSort.ToolTipBody = string.Empty;
                            break;
                    }
                }

                _showSortButton = value;
            }
        }

        /// <summary>
        /// Exposes the sort state so a SortButtonClick handler can read SortOrder after the click
        /// has cycled it.
        /// </summary>
        public SortButton sortButton
        {
            get
            {
                return sortBtn;
            }
        }

        /// <summary>
        /// filterTextStart keeps the typed text as entered; filterText is its trimmed copy with
        /// quotes doubled for a DataTable expression.
        /// </summary>
        private string filterTextStart = "";
        private string filterText = "";
        private SortButton sortBtn = new SortButton();
        private bool _showSortButton = true;

        public ParamFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overwrites the captions set by the designer with resource strings; the label text is
        /// chosen by MainVar.ToLang from three literal variants.
        /// </summary>
        private void SetLang()
        {
            hgrFilter.ValuesPrimary.Heading = CommonResource.cFilter;
            btSearch.Text = CommonResource.cFilter;
            this.btFind.Text = CommonResource.cFind;
            lSelFilter.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Оберіть фільтр", "Choose a filter", "Выберите фильтр");
        }
        /// <summary>
        /// Runs the one-time database probes, sets panel visibility, fills the filter list, adds
        /// the first empty condition row and applies the starting height.
        /// </summary>
        private void ParamFilter_Load(object sender, EventArgs e)
        {
            // One ToolTip instance serves every button.
            ToolTip tt = new ToolTip();
            tt.SetToolTip(btAddItem, CommonResource.cAddCondition);
            tt.SetToolTip(btDelItem, CommonResource.cDelCondition);
            tt.SetToolTip(btClearFilter, CommonResource.cCancelFilter);
            tt.SetToolTip(btSet, CommonResource.wFilterEditF);
            tt.SetToolTip(btSaveF, CommonResource.btSave);
            tt.SetToolTip(btDelF, CommonResource.btDelete);
            tt.SetToolTip(btAddF, CommonResource.btNew);
            tt.SetToolTip(btEditF, CommonResource.btEdit);
            SetLang();

            if (dm == null) dm = MainVar.localDM;
            // Sets visibility directly, so _showSortButton and the ShowSortButton image logic are
            // not involved here.
            btnSort.Visible = MainVar.UseFilterTree;

            try
            {
                // Probed only on a PG database and only once; any exception stores false, so later
                // instances skip the query too.
                if (dm != null && !useUserFilter.HasValue && MainVar.cDB_TYPE == "PG")
                {
                    var numberT = dm.GetNumberNE(@"
SELECT count(*) FROM information_schema.tables WHERE table_schema='public' AND table_name='t_userfilterparam'", new object[] { });

                    useUserFilter = numberT > 0;
                }
            }
            catch
            {
                useUserFilter = false;
            }
            // Enabled only when the probe found the table; null (not PG or no dm) leaves the
            // button off.
            this.btSet.Enabled = useUserFilter.HasValue && useUserFilter.Value;

            try
            {
                // visFilter gets the raw table existence before role narrowing, so saved filters
                // can be listed while the create controls stay hidden.
                if (dm != null && !canCreateFilter.HasValue && MainVar.cDB_TYPE == "PG")
                {
                    var numberF = dm.GetNumberNE(@"
SELECT count(*) FROM information_schema.tables WHERE table_schema='public' AND table_name='t_userfilter'", new object[] { });
                    canCreateFilter = numberF > 0;

                    visFilter = canCreateFilter;

                    // With role checks on, creating filters also needs the SettingUserFilters
                    // function to be allowed.
                    if (MainVar.UserInfo.useEcRole)
                    {
                        bool acF, acT;
                        acF = MainVar.UserInfo.IsFuncAllowed(dm, UserFunctions.SettingUserFilters, out acT);
                        canCreateFilter = (numberF > 0) && acF;
                    }
                }
            }
            catch
            {
                canCreateFilter = false;
            }

            try
            {
                if (dm != null && !haveRecFilter.HasValue && MainVar.cDB_TYPE == "PG")
                {
                    // Counts saved filters to decide whether the selector is worth showing to
                    // users who cannot create filters.
                    var numberF = dm.GetNumberNE(@"SELECT count(*) FROM t_userfilter ", new object[] { });
                    haveRecFilter = numberF > 0;
                }
            }
            catch
            {
                haveRecFilter = false;
            }

            // The selector row appears if the user can create filters or any saved filter exists;
            // the button strip only for creators.
            panMain.Visible = (canCreateFilter.GetValueOrDefault() || haveRecFilter.GetValueOrDefault());
            pButton.Visible = (canCreateFilter.GetValueOrDefault());

            // The three combo handlers are detached so filling the list and selecting the blank
            // row do not load a filter or start type-ahead.
            if (visFilter.GetValueOrDefault())
            {
                cbFilter.SelectedValueChanged -= new EventHandler(this.cbFilter_SelectedValueChanged);
                this.cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
                this.cbFilter.TextUpdate -= new System.EventHandler(this.cbFilter_TextUpdate);
                fillCBFilter();
                // Index 0 is the blank Key -1 row, since '' sorts before any non-empty name in the
                // ordered query.
                cbFilter.SelectedIndex = 0;
                // Both branches start with a single empty condition row.
                AddItem(new ParamElementFilter(dm));
                cbFilter.SelectedValueChanged += new EventHandler(this.cbFilter_SelectedValueChanged);
                this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
                this.cbFilter.TextUpdate += new System.EventHandler(this.cbFilter_TextUpdate);
                SetPanItemsHeighth();
            }
            else
            {
                AddItem(new ParamElementFilter(dm));
                SetPanItemsHeighth();
            }

            UpdateButtons();
            // Applies the height for the current collapsed state; it does not toggle anything
            // itself.
            btnCollapse_Click(btnCollapse, null);
        }

        /// <summary>
        /// Button rules: deleting a row needs at least two rows, so one always remains; search
        /// needs every row IsCorrect and neither mode active (with zero rows Any is false, so it
        /// stays enabled); save needs a name, at least one row and new or edit mode; edit needs
        /// SelectedIndex above 0, meaning a saved filter rather than the blank row.
        /// </summary>
        private void UpdateButtons()
        {
            btDelItem.Enabled = _items.Count > 1;
            btSearch.Enabled = !_items.Any(x => !x.IsCorrect) && !isNew && !isEdit;
            btSaveF.Enabled = canCreateFilter.GetValueOrDefault() && (cbFilter.Text != string.Empty) && _items.Count > 0 && (isNew || isEdit);
            btDelF.Enabled = canCreateFilter.GetValueOrDefault() && !isNew && !isEdit && (cbFilter.Text != string.Empty);
            btAddF.Enabled = canCreateFilter.GetValueOrDefault() && !isNew && !isEdit;
            btEditF.Enabled = canCreateFilter.GetValueOrDefault() && !isNew && !isEdit && (cbFilter.SelectedIndex > 0);
        }

        /// <summary>
        /// Raised whenever a condition row reports ElementChanged, after the buttons have been
        /// refreshed.
        /// </summary>
        public event EventHandler FilterChanged;

        protected virtual void OnFilterChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            FilterChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Raised after the sort state has been cycled, so handlers see the new SortOrder.
        /// </summary>
        public event EventHandler SortButtonClick;

        protected virtual void OnSortButtonClick(object sender, EventArgs e)
        {
            SortButtonClick?.Invoke(sender, e);
        }

        /// <summary>
        /// Cycles the sort state -1 → Alphabet → Number → -1; any other value also goes to -1. In
        /// the -1 state the button becomes a non-check button and keeps its previous image.
        /// </summary>
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            switch (sortBtn.SortOrder)
            {
                case (TreeSortOrder)(-1):
                    sortBtn.SortOrder = TreeSortOrder.Alphabet;
                    btnSort.ToolTipBody = CommonResource.btnSortToolTipNumber;
                    btnSort.Image = imList.Images[sortBtn.SortOrder.ToString()];
                    btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.Checked;
                    break;
                case TreeSortOrder.Alphabet:
                    sortBtn.SortOrder = TreeSortOrder.Number;
                    btnSort.ToolTipBody = CommonResource.btnSortToolTipAlphabet;
                    btnSort.Image = imList.Images[sortBtn.SortOrder.ToString()];
                    btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.Checked;
                    break;
                default:
                    sortBtn.SortOrder = (TreeSortOrder)(-1);
                    btnSort.ToolTipBody = string.Empty;
                    btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.NotCheckButton;
                    break;
            }
            OnSortButtonClick(sender, e);
        }

        /// <summary>
        /// Builds the query in two passes: the first collects node type denominations for an IN
        /// restriction, the second (ordered by parameter sort) adds joins and WHERE fragments. The
        /// result also drives the FilterNodes cache.
        /// </summary>
        public string FilterSql
        {
            get
            {
                if (_items == null) return string.Empty;
                string sqlPeriodParam = "";
                List<string> listDenomPar = new List<string>();
                // First pass over rows in list order; rows without a selected parameter are
                // skipped.
                foreach (var item in _items)
                {
                    var par = item.SelectedParam;
                    if (par == null) continue;
                    var denom = par.ParamDenom;
                    // A NODE parameter empties the list and stops the pass, so no type restriction
                    // is added at all; e.g. rows METER then NODE give no typedenom IN clause.
                    if (denom == "NODE") { listDenomPar.Clear(); break; } //если НУ
                    // On ReqPoint trees a METER parameter restricts to FIDER instead.
                    if (Tree.Type == TreeControl.eTreeType.ReqPoint && denom == "METER") denom = "FIDER";   //на ПТУ фильтр на счетчиках равносилен фильтру на БТ
                    if (!listDenomPar.Contains(denom)) listDenomPar.Add(denom);
                    // On ARMTree and FiderSelect a FIDER parameter also admits CALCDATA and LINK
                    // nodes; e.g. one FIDER row gives 'FIDER','CALCDATA','LINK'.
                    if ((Tree.Type == TreeControl.eTreeType.ARMTree || Tree.Type == TreeControl.eTreeType.FiderSelect))  //подключаем таблицу с расч. данными для БТ
                    {
                        if (denom == "FIDER")
                        {
                            if (!listDenomPar.Contains("CALCDATA")) listDenomPar.Add("CALCDATA");
                            if (!listDenomPar.Contains("LINK")) listDenomPar.Add("LINK");
                            continue;
                        }
                    }

                    // On ConfTree a FIDER parameter also admits LINK nodes, giving 'FIDER','LINK'.
                    if (Tree.Type == TreeControl.eTreeType.ConfTree && denom == "FIDER" && !listDenomPar.Contains("LINK")) listDenomPar.Add("LINK");
                }
                // ReqPoint trees query t_reqtree; every other tree type queries t_conftree.
                var filterSql = string.Format("select c.* from {0} c", Tree.Type == TreeControl.eTreeType.ReqPoint ? "t_reqtree" : "t_conftree");
                // Records whether a nodetree join or the single direct t_nodeparam join is already
                // in place, so nodetree is added at most once.
                var needJoinNp = false;
                // Alias suffix for parameter joins (p1, p2, ...); an OR row steps it back to reuse
                // the previous alias.
                int numberJoin = 1;
                // Unless a row sets UseRegistr, the compared column is wrapped in Lower(...).
                string sqlNode = "Lower(";
                string sqlNodeEnd = ")";
                string sqlSortSub = "";
                bool useNodeParams = false;
                // Rows without a parameter sort last with key 100 and are skipped below; OrderBy
                // is stable, so equal sort keys keep list order.
                List<ParamElementFilter> tFilter = _items.OrderBy(o => o.SelectedParam == null ? 100 : o.SelectedParam.sort).ToList();
                foreach (var item in tFilter)
                {
                    // Reset on every iteration, so only the value set by the final processed row
                    // reaches the WHERE clause.
                    sqlPeriodParam = "";
                    var par = item.SelectedParam;
                    if (par == null) continue;
                    // NODE NAME and TYPE compare columns of c directly, with names that depend on
                    // the tree table; this shortcut is off once a METER subquery has been added.
                    if (!useNodeParams && par.ParamDenom == "NODE")
                    {
                        if (par.ParamName == "NAME")
                        {
                            sqlSortSub += $" {item.AndOrStr} {(item.UseRegistr ? "" : sqlNode)}{(Tree.Type == TreeControl.eTreeType.ReqPoint ? "c.namenode" : "c.nodename")}{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition}";
                            continue;
                        }
                        if (par.ParamName == "TYPE")
                        {
                            sqlSortSub += $" {item.AndOrStr} {(item.UseRegistr ? "" : sqlNode)}{(Tree.Type == TreeControl.eTreeType.ReqPoint ? "c.typenode" : "c.typedenom")}{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition}";
                            continue;
                        }
                    }

                    // METER serial, type and group rows become an objref subquery on t_schet.
                    // IDTYPE maps to idsubtypeschet; for example SERIAL gives "(c.objref in
                    // (select idschet from t_schet where Lower(serial::text) {Condition}) and
                    // c.typedenom='METER')".
                    if (par.ParamDenom == "METER" && (par.ParamName == "SERIAL" || par.ParamName == "IDTYPE" || par.ParamName == "IDGRCOM"))
                    {
                        //Ускорить запрос на 1 параметр
                        {
                            var s2 = (par.ParamName == "IDTYPE") ? "idsubtypeschet" : par.ParamName.ToLower();
                            var cast = "::text";
                            if (par.ParamName == "IDTYPE" || par.ParamName == "IDGRCOM")
                            {
                                // Numeric columns get no text cast and skip Lower.
                                cast = "";
                                // This writes back to the row, so UseRegistr stays set after the
                                // SQL is built.
                                item.UseRegistr = true;
                            }
                            sqlSortSub += string.Format(" {0} (c.objref in (select idschet from t_schet where {2}{4}{5}{3} {1}) and c.typedenom='METER')",
                                item.AndOrStr, item.Condition, item.UseRegistr ? "" : sqlNode,
                                item.UseRegistr ? "" : sqlNodeEnd, s2, cast);
                            // Once set, later NODE name/type and FIDER rows no longer take their
                            // shortcuts.
                            useNodeParams = true;
                            continue;
                        }
                    }
                    // Four FIDER parameters become an objref subquery on t_fiders that admits
                    // FIDER, CALCDATA and LINK nodes; FTYPE maps to idtypefider.
                    if (!useNodeParams && par.ParamDenom == "FIDER")
                    {
                        //Ускорить запрос на 1 параметр
                        {
                            if (par.ParamName == "NAMEFIDER" || par.ParamName == "EICCODE" || par.ParamName == "ETYPE" || par.ParamName == "FTYPE")
                            {
                                var s2 = (par.ParamName == "IDTYPE") ? "idsubtypeschet" : par.ParamName.ToLower();
                                if (s2 == "ftype") s2 = "idtypefider";
                                var cast = "::text";
                                if (par.ParamName == "ETYPE" || par.ParamName == "FTYPE")
                                {
                                    cast = "";
                                    item.UseRegistr = true;
                                }
                                sqlSortSub += string.Format(" {0} (c.objref in (select idfiders from t_fiders where {2}{4}{5}{3} {1}) and c.typedenom IN ('FIDER','CALCDATA','LINK'))",
                                    item.AndOrStr, item.Condition, item.UseRegistr ? "" : sqlNode,
                                    item.UseRegistr ? "" : sqlNodeEnd, s2, cast);
                                continue;
                            }
                        }
                    }

                    // PORT rows always become an objref subquery on t_ports; the parameter name is
                    // mapped to a t_ports column, e.g. NAMEPORT gives "Lower(nameports::text)
                    // {Condition}".
                    if (par.ParamDenom == "PORT")
                    {
                        //Ускорить запрос на 1 параметр
                        {
                            var s = item.Condition;
                            var cast = "::text";
                            var s2 = par.ParamName.ToLower();
                            if (s2 == "nameport") s2 = "nameports";
                            else if (s2 == "idtype") s2 = "idtypeport";
                            else if (s2 == "ipaddress") s2 = "ipadres";
                            else if (s2 == "initstr") s2 = "modemstr";
                            else if (s2 == "mode") s2 = "portmode";
                            else if (s2 == "modify_dt") s2 = "modify_date";
                            else if (s2 == "uotype")
                            {
                                cast = "";
                                // "= 1" is widened to IN (1,2). The condition is embedded in a
                                // nested subquery through t_portdescr, t_schet and sp_typeschet,
                                // so s is emptied to keep it from being appended again.
                                if (s.Equals("= 1")) s = "IN (1,2)";
                                s2 = $"idports in (select idports from t_portdescr where idfiders in (select idfiders from t_schet where idtypeschet in (select idtypeschet from sp_typeschet where schetmode {s})))";
                                s = "";
                            }
                            else if (s2 == "serial")
                            {
                                // The cast is placed inside the nested subquery and then cleared,
                                // so it is not appended a second time after the column.
                                cast = "::text";
                                item.UseRegistr = true;
                                s2 = $"idports in (select idports from t_portdescr where idfiders in (select idfiders from t_schet where serial{cast} {s}))";
                                cast = "";
                                s = "";
                            }
                            else if (s2 == "mtype")
                            {
                                cast = "";
                                item.UseRegistr = true;
                                s2 = $"idports in (select idports from t_portdescr where idfiders in (select idfiders from t_schet where idsubtypeschet{cast} {s}))";
                                s = "";
                            }
                            // These date columns are compared without a text cast.
                            if (s2 == "lastconn" || s2 == "modify_date") cast = "";
                            sqlSortSub += string.Format(" {0} (c.objref in (select idports from t_ports where {1}{2}{3}{4} {5}))",
                                item.AndOrStr, item.UseRegistr ? "" : sqlNode,
                                s2, cast,
                                item.UseRegistr ? "" : sqlNodeEnd, s);
                        }
                    }
                    else
                    {
                        // AndOr 0 or 1 adds a new join and AndOr 2 appends an OR to the previous
                        // join's condition; any other value skips the row.
                        if (item.AndOr == 0 || item.AndOr == 1)
                        {
                            if (par.ParamDenom == "NODE" && par.ParamName != "NAME" && par.ParamName != "TYPE")
                            {
                                // When the list holds one row in total, a direct t_nodeparam join
                                // is used together with the date restriction in sqlPeriodParam.
                                if (tFilter.Count == 1) // для одного параметра использую более эффективный запрос
                                {
                                    filterSql += $"{System.Environment.NewLine} JOIN t_nodeparam p{numberJoin} on c.idnode=p{numberJoin}.idnode and p{numberJoin}.paramdenom='{par.ParamName}' and {(item.UseRegistr ? "" : sqlNode)}p{numberJoin}.paramval{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition}";
                                    needJoinNp = true;
                                    sqlPeriodParam = $" and dateval = ( select max(dateval) from t_nodeparam pp where pp.idnode=p{numberJoin}.idnode and pp.paramdenom = p{numberJoin}.paramdenom  {System.Environment.NewLine}and dateval <= {MainVar.DateToDateFormat(dtFilter.Date)} )";
                                }
                                else if (numberJoin == 1)
                                {
                                    filterSql += $"{System.Environment.NewLine} JOIN t_nodeparam p{numberJoin} on c.idnode=p{numberJoin}.idnode and p{numberJoin}.paramdenom='{par.ParamName}' and {(item.UseRegistr ? "" : sqlNode)}p{numberJoin}.paramval{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition}";
                                    sqlPeriodParam = $" and dateval = ( select max(dateval) from t_nodeparam pp where pp.idnode=p{numberJoin}.idnode and pp.paramdenom = p{numberJoin}.paramdenom  {System.Environment.NewLine}and dateval <= {MainVar.DateToDateFormat(dtFilter.Date)} )";
                                }
                                else
                                {
                                    if (!needJoinNp)
                                    {
                                        // Later NODE rows walk nodetree from p1's node and read
                                        // Node_params for each node found.
                                        filterSql += $"{System.Environment.NewLine} JOIN nodetree(p1.idnode,2) nt on 1=1";
                                        needJoinNp = true;
                                    }
                                    filterSql += $"{System.Environment.NewLine} JOIN Node_params(nt.id) p{numberJoin} on p{numberJoin}.paramname='{par.ParamName}' and {(item.UseRegistr ? "" : sqlNode)}p{numberJoin}.paramval{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition}";
                                }
                            }
                            else
                            {
                                if (!needJoinNp)
                                {
                                    // Non-NODE parameters walk nodetree from the tree row's node;
                                    // ReqPoint trees read ReqNode_params instead of Node_params.
                                    filterSql += $"{System.Environment.NewLine} JOIN nodetree(c.idnode,2) nt on 1=1";
                                    needJoinNp = true;
                                }
                                filterSql += $"{System.Environment.NewLine} JOIN {(Tree.Type == TreeControl.eTreeType.ReqPoint ? "Req" : "")}Node_params(nt.id) p{numberJoin} on (p{numberJoin}.paramname='{par.ParamName}' and {(item.UseRegistr ? "" : sqlNode)}p{numberJoin}.paramval{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition})";
                            }
                        }
                        else if (item.AndOr == 2)
                        {
                            // Reuses the previous alias; the increment below restores the count.
                            // E.g. rows A (AndOr 0) and B (AndOr 2): A uses p1 and the count
                            // becomes 2, B steps back to p1, appends "OR (p1...)", and the count
                            // returns to 2.
                            numberJoin--;
                            filterSql += $" OR (p{numberJoin}.paramname='{par.ParamName}' and {(item.UseRegistr ? "" : sqlNode)}p{numberJoin}.paramval{(item.UseRegistr ? "" : sqlNodeEnd)} {item.Condition})";
                        }
                        else continue;
                        numberJoin++;
                    }
                }

                var typeNode = "";
                if (listDenomPar.Count > 0)
                {
                    // Example: ConfTree with FIDER rows gives "AND c.typedenom IN
                    // ('FIDER','LINK')".
                    typeNode = $@"AND c.{(Tree.Type == TreeControl.eTreeType.ReqPoint ? "typenode" : "typedenom")} IN ({string.Join(",", listDenomPar.Select(f => "'" + f + "'"))})";
                }
                // WHERE 1=1 is added only when at least one fragment exists, so each fragment can
                // start with its own AND/OR.
                if (!string.IsNullOrEmpty(typeNode) || !string.IsNullOrEmpty(sqlSortSub) || !string.IsNullOrEmpty(sqlPeriodParam))
                {
                    filterSql += $"{System.Environment.NewLine} WHERE 1=1 {typeNode}{sqlSortSub}{sqlPeriodParam}";
                }

                // A changed query discards the cached node list so FilterNodes queries again.
                if (filterSql != _oldSql) _filtersNodes = null;
                _oldSql = filterSql;
                return filterSql;
            }
        }

        string _oldSql = string.Empty;
        /// <summary>
        /// Cached node list for _oldSql; null means not yet fetched.
        /// </summary>
        string _filtersNodes = null;
        /// <summary>
        /// Rebuilds FilterSql on each read, which clears the cache if the SQL changed, then queries
        /// only when nothing is cached. An empty result is stored and returned as "-1".
        /// </summary>
        public string FilterNodes
        {
            get
            {
                string sql = FilterSql;
                if (string.IsNullOrEmpty(sql)) return string.Empty;
                if (_filtersNodes != null) return _filtersNodes;
                _filtersNodes = dm.GetStrObjectList(sql, new object[] { });
                if (_filtersNodes == string.Empty) _filtersNodes = "-1";
                UpdateButtons();
                return _filtersNodes;
            }
        }

        /// <summary>
        /// Sorts rows by Idx, renumbers them from 0 and rebuilds panItems by stacking rows top to
        /// bottom, each 20 pixels narrower than the panel.
        /// </summary>
        private void UpdateList()
        {
            _items.Sort((x, y) => x.Idx.CompareTo(y.Idx));
            var idx = 0;
            panItems.Controls.Clear();
            var offsetY = 0;
            foreach (var item in _items)
            {
                item.Idx = idx++;
                item.Location = new System.Drawing.Point(0, offsetY);
                item.Size = new System.Drawing.Size(panItems.Width - 20, item.Height);
                panItems.Controls.Add(item);
                offsetY += item.Height;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Idx is set to the new Count, above every renumbered index (at most Count-2), so the new
        /// row sorts last; e.g. rows 0 and 1 plus a new row give Idx 3, renumbered to 2.
        /// </summary>
        private int AddItem(ParamElementFilter it)
        {
            _items.Add(it);
            it.Idx = _items.Count;
            it.ElementChanged += new EventHandler(this.ItemFilterChanged);
            UpdateList();
            // Selected is set after UpdateList so the new row is the one btDelItem_Click removes
            // next.
            it.Selected = true;
            return _items.Count - 1;
        }

        private void ItemFilterChanged(object sender, EventArgs e)
        {
            OnFilterChanged(sender, e);
        }

        private void btAddItem_Click(object sender, EventArgs e)
        {
            AddItem(new ParamElementFilter(dm));
            SetPanItemsHeighth();
        }

        private void btDelItem_Click(object sender, EventArgs e)
        {
            // Removes the first selected row; with none selected only the height is recalculated.
            var selected = _items.FirstOrDefault(i => i.Selected);
            if (selected != null) {
                panItems.Controls.Remove(selected);
                _items.Remove(selected);
                UpdateList();
            }
            SetPanItemsHeighth();
        }

        /// <summary>
        /// Applies FilterNodes, which may run the query, to the tree; the find panel follows
        /// whatever Tree.OnFilterMode is after the assignment. Sorting is disabled until
        /// btClearFilter_Click re-enables it, and the finally block restores cursor and height even
        /// if the query throws.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            if (Tree != null)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // OnFilterMode is cleared before FilterNodes is assigned.
                    Tree.OnFilterMode = false;
                    Tree.FilterNodes = FilterNodes;
                    panFind.Visible = Tree.OnFilterMode;
                    ClearLastSearchNode();
                    btnSort.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.False;
                }
                finally
                {
                    SetPanItemsHeighth();
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void ParamFilter_SizeChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// Collapsed height is 24; when expanded OpenHeight is applied first and then replaced by
        /// the row-based height.
        /// </summary>
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            this.Height = hgrFilter.Collapsed ? 24 : OpenHeight;
            if (!hgrFilter.Collapsed)
            {
                SetPanItemsHeighth();
            }
        }

        /// <summary>
        /// Collapses the control, drops the cached node list and clears the tree filter; the
        /// condition rows are kept for reuse.
        /// </summary>
        private void btClearFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Collapsed = true;
                btnCollapse_Click(sender, e);
                _filtersNodes = null;
                if (Tree != null)
                {
                    Tree.OnFilterMode = false;
                    Tree.FilterNodes = null;
                }
            }
            finally
            {
                if (Tree != null) Tree.OnFilterMode = false;
                this.Cursor = Cursors.Default;
            }
            panFind.Visible = false;
            ClearLastSearchNode();
            btnSort.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.Container;
        }

        private void btSet_Click(object sender, EventArgs e)
        {
            // The editor gets the user id only when role checks are on, otherwise 0; after OK
            // every row reloads its parameter list.
            using (var param = new ParamFilterEdit(dm, MainVar.UserInfo.useEcRole ? MainVar.UserInfo.userId : 0))
            {
                if (param.ShowDialog() == DialogResult.OK)
                {
                    foreach (var item in _items) item.ReloadParamList();
                }
            }
        }

        /// <summary>
        /// Position of the previous match; the next search resumes after it, and null means start
        /// from the top.
        /// </summary>
        private TreeNode _lastSearchNode = null;
        /// <summary>
        /// True once a match has been found since the last reset; it picks between a "search
        /// complete" and a "not found" message.
        /// </summary>
        private bool hasSome = false;

        private void btFind_Click(object sender, EventArgs e)
        {
            if (Tree != null && Tree.SchemeTree != null)
            {
                // Removing before adding leaves one subscription when at most one was attached
                // before, so repeated clicks do not stack Enter handlers.
                Tree.SchemeTree.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.TreeView_KeyPress);
                Tree.SchemeTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TreeView_KeyPress);
            }
            if (string.IsNullOrEmpty(edFind.Text)) return;
            if (Tree == null || Tree.SchemeTree == null)
                return;
            // When no further match exists, _lastSearchNode has already been cleared while passing
            // it, so the next click starts from the top.
            if (!FindNode(Tree.SchemeTree.Nodes, edFind.Text.ToLower()))
            {
                MessageBox.Show(hasSome ? CommonResource.mnSearchCompleteMessage : CommonResource.mnNotFoundErr, CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                btFind.Text = CommonResource.btSearch;
            }
            else
            {
                btFind.Text = CommonResource.btnSearchNext;
                hasSome = true;
                Tree.Focus();
            }
        }

        /// <summary>
        /// Enter in the tree repeats the search while the find panel is visible and has text.
        /// </summary>
        private void TreeView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Tree.SchemeTree != null && panFind.Visible && !string.IsNullOrEmpty(edFind.Text) && e.KeyChar == (char)Keys.Return)
            {
                btFind.PerformClick();
            }
        }

        /// <summary>
        /// Depth-first, parent before children. Until the previous match is reached, nodes are only
        /// passed over; that node itself is not matched again, but its children are searched. A
        /// match is a case-insensitive substring of Text, or for ViewTreeNode an equal Serial when
        /// FindText parses as a number.
        /// </summary>
        private bool FindNode(TreeNodeCollection Nodes, string FindText)
        {
            foreach (TreeNode node in Nodes)
            {
                long s_serial = -1;
                if (node is ViewTreeNode || node is ConfTreeNode)
                {
                    // s_serial stays -1 when the text is not a number.
                    if (!long.TryParse(FindText, out s_serial))
                        s_serial = -1;
                }

                if (_lastSearchNode != null)
                {
                    if (_lastSearchNode == node)
                        _lastSearchNode = null;
                }
                else if ((node is ViewTreeNode && ((ViewTreeNode)node).Serial == s_serial) || node.Text.ToLower().Contains(FindText))
                {
                    _lastSearchNode = node;
                    var mwTreeView = Tree.SchemeTree;
                    // In multi-select mode the current selection is replaced by the found node
                    // alone.
                    if (mwTreeView != null && mwTreeView.MultiSelect == MWControls.TreeViewMultiSelect.Multi)
                    {
                        mwTreeView.ClearSelNodes();
                        mwTreeView.SelectNode(node, true);
                        Tree.SelectedNode = node;
                    }
                    else
                        Tree.SelectedNode = node;
                    return true;
                }

                if (FindNode(node.Nodes, FindText))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Restarts searching from the top and enables the find button only when there is text.
        /// </summary>
        public void ClearLastSearchNode()
        {
            _lastSearchNode = null;
            btFind.Text = CommonResource.btSearch;
            btFind.Enabled = edFind.Text != "";
            hasSome = false;
        }
        private void edFind_TextChanged(object sender, EventArgs e)
        {
            ClearLastSearchNode();
        }

        private void edFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
                btFind.PerformClick();
        }

        /// <summary>
        /// Loads saved filters plus a blank row with Key -1, ordered by name; does nothing when the
        /// table was not found.
        /// </summary>
        public void fillCBFilter()
        {
            if (!visFilter.GetValueOrDefault()) return;
            string sql = @"
select -1 as Key, '' as Value
union
select idfilter as Key, filtername as Value from t_userfilter order by Value ";

            tblInit = dm.ExecQry(sql);

            // The data source is cleared first so the member names are set before the new table is
            // bound.
            cbFilter.DataSource = null;
            cbFilter.DisplayMember = "Value";
            cbFilter.ValueMember = "Key";
            cbFilter.DataSource = tblInit;
            cbFilter.DroppedDown = false;
        }

        /// <summary>
        /// Serialises the rows, allocates an id when none is set, and either inserts a new filter
        /// or deletes and reinserts the current id. The finally block reloads the list, reselects
        /// idF and leaves both modes, even if the write fails.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            string sqluserfilter = "";
            int typeTree = 0;

            try
            {
                var filterData = FilterDataForSaveDB();
                // Allocates max+1, or 1 when the table is empty.
                if (idF == 0) idF = dm.GetNumberNE(@"select coalesce( (select max(idfilter) +1 from t_userfilter),1)");
                // Single quotes are doubled for the SQL literal.
                var filtername = cbFilter.Text.Replace("'", "''");
                // An empty JSON string, returned when serialisation fails, writes nothing.
                if (filterData != string.Empty && dm != null && isNew)
                {
                    sqluserfilter = string.Format("INSERT INTO t_userfilter(idfilter, filtername, filterdata, typetree, iduser) VALUES({0}, '{1}', '{2}', {3}, {4})", idF, filtername, filterData, typeTree, MainVar.UserInfo.userId);
                    dm.ExecCommandNE(sqluserfilter);
                }
                else if (filterData != string.Empty)
                {
                    // An existing filter is replaced under the same id, so its position in the
                    // selector by id stays stable.
                    sqluserfilter = string.Format("delete  from t_userfilter where idfilter = {0}", idF);
                    dm.ExecCommandNE(sqluserfilter);
                    sqluserfilter = string.Format("INSERT INTO t_userfilter(idfilter, filtername, filterdata, typetree, iduser) VALUES({0}, '{1}', '{2}', {3}, {4})", idF, filtername, filterData, typeTree, MainVar.UserInfo.userId);
                    dm.ExecCommandNE(sqluserfilter);
                }
            }
            finally
            {
                cbFilter.SelectedValueChanged -= new EventHandler(this.cbFilter_SelectedValueChanged);
                fillCBFilter();
                cbFilter.SelectedValueChanged += new EventHandler(this.cbFilter_SelectedValueChanged);
                // Runs with SelectedValueChanged attached, so selecting the saved id reloads its
                // rows from the database.
                cbFilter.SelectedValue = idF;
                isNew = false;
                isEdit = false;
                UpdateButtons();
                // Remove-then-add leaves each text handler attached once, even if an earlier step
                // left it detached.
                this.cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
                this.cbFilter.TextUpdate -= new System.EventHandler(this.cbFilter_TextUpdate);
                this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
                this.cbFilter.TextUpdate += new System.EventHandler(this.cbFilter_TextUpdate);
            }
        }

        /// <summary>
        /// JSON shape of one saved row; elementValue is always written empty and is not read on
        /// load.
        /// </summary>
        public class ParamElementFilterRow
        {
            public string elementAndOr { get; set; }
            public sParam elementParam { get; set; }
            public string elementOperator { get; set; }
            public string elementValue { get; set; }
        }

        /// <summary>
        /// Root object of the JSON stored in filterdata.
        /// </summary>
        public class UserFilterRows
        {
            public List<ParamElementFilterRow> Rows { get; set; } = new List<ParamElementFilterRow>();
        }

        /// <summary>
        /// Plain copy of the selected parameter's descriptor for JSON; ParamType is the default
        /// char when a row has no parameter.
        /// </summary>
        public class sParam
        {
            public string ParamDenom;
            public string ParamName;
            public char ParamType;
            public string ParamDescr;
            public string VocabSql;
        }

        /// <summary>
        /// Returns JSON for all rows in list order, or an empty string if anything throws.
        /// </summary>
        public string FilterDataForSaveDB()
        {
            try
            {
                var data = new UserFilterRows();
                foreach (ParamElementFilter el in _items)
                {
                    data.Rows.Add(new ParamElementFilterRow() {
                        elementAndOr = el.AndOrStr,
                        elementParam = new sParam { ParamDenom = el.SelectedParam?.ParamDenom, ParamName = el.SelectedParam?.ParamName, ParamType = el.SelectedParam?.ParamType ?? default(char), ParamDescr = el.SelectedParam?.ParamDescr, VocabSql = el.SelectedParam?.VocabSql},
                        elementOperator = el.Operator,
                        elementValue = "",
                    });
                }
                
                JavaScriptSerializer json_serializer = new JavaScriptSerializer();
                return json_serializer.Serialize(data);
                
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// After confirmation, deletes the current filter and rebinds the list with handlers
        /// detached. Selecting value 0 afterwards, if it raises SelectedValueChanged, falls into
        /// the branch that resets to one empty row.
        /// </summary>
        private void btDel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(CommonResource.lblDelFilter + ": " + cbFilter.Text + "?", CommonResource.cMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            dm.ExecCommandNE("delete  from t_userfilter where idfilter = {0}", idF);
            cbFilter.SelectedValueChanged -= new EventHandler(this.cbFilter_SelectedValueChanged);
            this.cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
            this.cbFilter.TextUpdate -= new System.EventHandler(this.cbFilter_TextUpdate);

            idF = 0;
            fillCBFilter();
            cbFilter.SelectedValueChanged += new EventHandler(this.cbFilter_SelectedValueChanged);
            this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
            this.cbFilter.TextUpdate += new System.EventHandler(this.cbFilter_TextUpdate);
            cbFilter.SelectedValue = idF;
            if (cbFilter.DroppedDown) cbFilter.DroppedDown = false;
        }

        /// <summary>
        /// Replaces all rows with those stored for filterId; a non-numeric id parses to 0. Restored
        /// rows get their AndOr, operator and parameter but not a value. Any exception is
        /// swallowed, leaving whatever state was reached, such as an empty row list.
        /// </summary>
        public void FilterDataFromDB(string filterId)
        {
            try
            {
                int.TryParse(filterId, out idF);
                var sql = string.Format("select filterdata from t_userfilter where idfilter={0}", idF);
                var rows =dm.GetStringNE(sql);
                JavaScriptSerializer json_serializer = new JavaScriptSerializer();
                UserFilterRows data = json_serializer.Deserialize<UserFilterRows>(rows);
                // Row controls are removed from the panel before the list is cleared, so none are
                // left orphaned.
                foreach (var it in _items) panItems.Controls.Remove(it);
                _items.Clear();
                UpdateList();
                foreach (var item in data.Rows)
                {
                    var it = new ParamElementFilter(dm);
                    // The row's parameter list is loaded before the saved selection is applied to
                    // it.
                    it.ReloadParamList();
                    it.AndOrStr = item.elementAndOr;
                    it.Operator = item.elementOperator;
                    if (item.elementParam != null)
                    {
                        var par = new ParamElementFilter.sParam() { ParamDenom = item.elementParam.ParamDenom, ParamName = item.elementParam.ParamName, ParamType = item.elementParam.ParamType, ParamDescr = item.elementParam.ParamDescr, VocabSql = item.elementParam.VocabSql };
                        it.SelectedParam = par;
                    }
                    AddItem(it);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a new filter: id 0 and the blank row selected; while the handler is attached, a
        /// change of selection resets the rows to one empty row.
        /// </summary>
        private void btAddF_Click(object sender, EventArgs e)
        {
            isNew = true;
            idF = 0;
            cbFilter.SelectedIndex = 0;
            UpdateButtons();
            SetPanItemsHeighth();
        }
        /// <summary>
        /// Only switches mode; the loaded rows stay, and type-ahead stops so the name can be edited
        /// freely.
        /// </summary>
        private void btEditF_Click(object sender, EventArgs e)
        {
            isEdit = true;
            UpdateButtons();
        }

        /// <summary>
        /// Type-ahead in browse mode: rebinds the combo to saved names containing the typed text
        /// and keeps what was typed. Its own handler and SelectedValueChanged are detached so
        /// setting Text and DataSource here does not recurse or load a filter.
        /// </summary>
        private void cbFilter_TextChanged(object sender, EventArgs e)
        {
            if (isNew || isEdit) return;

            cbFilter.TextChanged -= new EventHandler(this.cbFilter_TextChanged);
            cbFilter.SelectedValueChanged -= new EventHandler(this.cbFilter_SelectedValueChanged);

            filterTextStart = cbFilter.Text;
            filterText = cbFilter.Text.Replace("'", "''").Trim();
            string expr = "";
            if (string.IsNullOrEmpty(filterText)) { expr = ""; }
            else { expr = string.Format("Value LIKE '%{0}%' or Key = -1", filterText); }

            // An empty expression selects every row.
            if (tblInit.Select(expr).Length != 0)
            {
                tblFilter = tblInit.Select(expr).CopyToDataTable();
                cbFilter.DisplayMember = "Value";
                cbFilter.ValueMember = "Key";
                cbFilter.DataSource = tblFilter;
                cbFilter.DroppedDown = true;
                cbFilter.Text = filterTextStart;
                cbFilter.SelectionStart = filterTextStart.Length;
                cbFilter.SelectionLength = 0;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // With no match, the last typed character is dropped.
                cbFilter.Text = filterTextStart.Substring(0, filterTextStart.Length - 1);
                cbFilter.SelectionStart = cbFilter.Text.Length;
                cbFilter.SelectionLength = 0;
                cbFilter.SelectedIndex = -1;
                Cursor.Current = Cursors.Default;
            }
            UpdateButtons();
            this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
            cbFilter.SelectedValueChanged += new EventHandler(this.cbFilter_SelectedValueChanged);
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the buttons so save reacts to the typed name.
        /// </summary>
        private void cbFilter_TextUpdate(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Height grows 21 per row beyond the first: with visFilter, 110 for one row and 173 for
        /// four, plus the find panel height (26) when it is visible; otherwise the base is 102.
        /// </summary>
        private void SetPanItemsHeighth()
        {
            if (visFilter.GetValueOrDefault())
            {
                this.Height = 110 + (21 * (_items.Count - 1));
                if (panFind.Visible)
                    this.Height = this.Height + panFind.Height;
            }
            else
                this.Height = 102 + (21 * (_items.Count - 1));
        }

        private void cbFilter_Resize(object sender, EventArgs e)
        {
            // Keeps the drop-down as wide as the box; zero width during layout is ignored.
            if (cbFilter.Width > 0) cbFilter.DropDownWidth = cbFilter.Width;

        }

        /// <summary>
        /// Null, 0 and the blank row -1 reset to one empty condition; any other value loads that
        /// saved filter. Either way the full list is rebound, replacing any type-ahead subset, with
        /// handlers detached so rebinding does not re-enter.
        /// </summary>
        private void cbFilter_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cbFilter.SelectedValue == null || (Convert.ToInt32(cbFilter.SelectedValue) == 0) || (Convert.ToInt32(cbFilter.SelectedValue) == -1))
            {
                idF = 0;
                foreach (var it in _items) panItems.Controls.Remove(it);
                _items.Clear();
                UpdateList();
                AddItem(new ParamElementFilter(dm));
                cbFilter.SelectedValueChanged -= new EventHandler(this.cbFilter_SelectedValueChanged);
                cbFilter.DataSource = tblInit;
                cbFilter.SelectedValueChanged += new EventHandler(this.cbFilter_SelectedValueChanged);

            }
            else
            {
                FilterDataFromDB(cbFilter.SelectedValue.ToString());
                UpdateList();
                cbFilter.SelectedValueChanged -= new EventHandler(this.cbFilter_SelectedValueChanged);
                this.cbFilter.TextChanged -= new System.EventHandler(this.cbFilter_TextChanged);
                cbFilter.DataSource = tblInit;
                // Reselects the loaded filter after rebinding, which would otherwise move the
                // selection.
                cbFilter.SelectedValue = idF;
                this.cbFilter.TextChanged += new System.EventHandler(this.cbFilter_TextChanged);
                cbFilter.SelectedValueChanged += new EventHandler(this.cbFilter_SelectedValueChanged);
            }
            // Height is recalculated only when expanded, so the collapsed height of 24 is kept.
            if (!hgrFilter.Collapsed)
            {
                SetPanItemsHeighth();
            }
        }

        /// <summary>
        /// Escape in new or edit mode cancels it: an edit reselects its own id and a new filter
        /// returns to the blank row. The handler is then called directly to reload or reset the
        /// rows, and the key is consumed; otherwise it passes on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (isEdit || isNew)
                {
                    cbFilter.SelectedValueChanged -= new System.EventHandler(this.cbFilter_SelectedValueChanged);
                    cbFilter.SelectedValue = isEdit ? idF : -1;
                    isEdit = false;
                    isNew = false;
                    cbFilter.SelectedValueChanged += new System.EventHandler(this.cbFilter_SelectedValueChanged);
                    cbFilter_SelectedValueChanged(cbFilter, null);
                    UpdateButtons();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

/*
 * Builds a list of user-edited filter conditions, turns it into a SQL query over a tree table,
 * applies the resulting node list to an attached TreeControl, and offers text search inside the
 * filtered tree. Each condition row is a ParamElementFilter kept in _items and laid out in
 * panItems by UpdateList. Row changes pass through ItemFilterChanged to FilterChanged and refresh
 * the button states. FilterSql assembles the query from the rows. FilterNodes runs it through dm
 * and caches the result until the SQL text changes, and btSearch_Click pushes that result into
 * Tree. FilterSql reads Tree.Type unconditionally, so Tree must be assigned before it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using ARM.Common;

namespace ARM.Common
{
    public partial class ParamFilter : UserControl
    {
        /// <summary>
        /// Condition rows in display order. UpdateList sorts them by Idx and renumbers them from 0.
        /// Items exposes this live list, but rows added through it are neither laid out nor wired
        /// to ItemFilterChanged; only AddItem does that.
        /// </summary>
        private readonly List<ParamElementFilter> _items = new List<ParamElementFilter>();
        public List<ParamElementFilter> Items { get { return _items; } }

        /// <summary>
        /// Data access object used for the table probe, for new rows and for running the filter
        /// SQL. ParamFilter_Load replaces a null value with MainVar.localDM.
        /// </summary>
        public DM dm;

        /// <summary>
        /// Mirrors the header group's collapsed state and flips the arrow to match: ArrowDown when
        /// collapsed, ArrowUp when expanded. It does not change Height; btnCollapse_Click does
        /// that.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Action")]
        public bool Collapsed
        {
            get { return hgrFilter.Collapsed; }
            set
            {
                hgrFilter.Collapsed = value;
                btnCollapse.Type = hgrFilter.Collapsed ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown
                                                         : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }

        /// <summary>
        /// Height applied by btnCollapse_Click when the header group is expanded; the collapsed
        /// height is fixed at 24.
        /// </summary>
        public int OpenHeight = 102;

        public TreeControl Tree;
        /// <summary>
        /// Cut-off date for node parameters: FilterSql keeps only the latest t_nodeparam value
        /// dated on or before dtFilter.Date. It defaults to the moment the control is constructed.
        /// </summary>
        public DateTime dtFilter = DateTime.Now;             //Дата для фильтрации

        /// <summary>
        /// Cached result of the last filter query. It is reset to null when FilterSql yields
        /// different SQL or the filter is cleared, so FilterNodes hits the database once per
        /// distinct query.
        /// </summary>
        private string _filtersNodes;

        /// <summary>
        /// Node matched by the previous FindNode call. The next search skips every node up to and
        /// including it, so repeated Find presses step forward through the matches.
        /// </summary>
        private TreeNode _lastSearchNode;


        public ParamFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the design-time captions with localized resource strings. It runs from Load, so
        /// the texts take effect once the control is loaded.
        /// </summary>
        private void SetLang()
        {
            hgrFilter.ValuesPrimary.Heading = CommonResource.cFilter;
            btSearch.Text = CommonResource.cFilter;
            btFind.Text = CommonResource.cFind;
        }

        private void ParamFilter_Load(object sender, EventArgs e)
        {
            // The icon-only buttons get their explanations from tooltips that use localized texts.
            ToolTip ttControls = new ToolTip();
            ttControls.SetToolTip(btAddItem, CommonResource.cAddCondition);
            ttControls.SetToolTip(btDelItem, CommonResource.cDelCondition);
            ttControls.SetToolTip(btClearFilter, CommonResource.cCancelFilter);
            ttControls.SetToolTip(btSet, CommonResource.wFilterEditF);

            SetLang();
            // A dm assigned by the host before Load takes precedence over the shared local
            // instance.
            if (dm == null)
                dm = ARM.MainVar.localDM;
            // Sets btnSort.Visible directly from the global setting, without updating
            // _showSortButton.
            btnSort.Visible = MainVar.UseFilterTree;
            try
            {
                // useUserFilter is static, so once any instance has set it, later loads skip this
                // probe. The probe runs only for the PG database type and counts tables named
                // t_userfilterparam in the public schema; a positive count enables user filters.
                if (dm != null && !useUserFilter.HasValue && (MainVar.cDB_TYPE == "PG"))
                {
                    int cntTTable = dm.GetNumberNE("SELECT count(*) FROM information_schema.tables WHERE table_schema='public' AND table_name='t_userfilterparam'");
                    useUserFilter = cntTTable > 0;
                }
            }
            catch
            {
                // Any failure of the probe records false, so later loads do not retry it and btSet
                // stays disabled.
                useUserFilter = false;
            }
            // Both null (no probe, e.g. a non-PG database) and false leave the edit-filter button
            // disabled.
            btSet.Enabled = useUserFilter.HasValue && useUserFilter.Value;
            // Every load starts with one empty condition row, which AddItem also selects.
            AddItem(new ParamElementFilter(dm));
        }

        public event EventHandler FilterChanged;

        /// <summary>
        /// Button states are recomputed before subscribers are notified, so handlers already see
        /// btSearch reflecting whether all rows are valid.
        /// </summary>
        protected virtual void OnFilterChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            FilterChanged?.Invoke(sender, e);
        }

        public event EventHandler SortButtonClick;

        protected virtual void OnSortButtonClick(object sender, EventArgs e)
        {
            SortButtonClick?.Invoke(sender, e);
        }

        /// <summary>
        /// Holds the current sort order that drives the header sort button's image and tooltip;
        /// exposed through sortButton.
        /// </summary>
        SortButton sortBtn = new SortButton();

        /// <summary>
        /// Cycles the order None (or -1), then Alphabet, then Number, then back to None. The new
        /// order comes from TreeControl.SortNamed, given the current order and a target name. The
        /// image is looked up in imList by the order's name, which matches its keys Alphabet and
        /// Number. The tooltip describes the next state: after switching to Alphabet it shows the
        /// Number text.
        /// </summary>
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            // Orders are matched by their string form, so an order whose text is -1 is treated
            // like None.
            switch (sortBtn.SortOrder.ToString())
            {
                case "None": case "-1":
                    {
                        sortBtn.SortOrder = TreeControl.SortNamed(sortBtn.SortOrder, "Alphabet");
                        btnSort.ToolTipBody = CommonResource.btnSortToolTipNumber;
                        btnSort.Image = imList.Images[sortBtn.SortOrder.ToString()];
                        btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.Unchecked;
                        break;
                    }
                case "Alphabet":
                    {
                        sortBtn.SortOrder = TreeControl.SortNamed(sortBtn.SortOrder, "Number");
                        btnSort.ToolTipBody = CommonResource.btnSortToolTipAlphabet;
                        btnSort.Image = imList.Images[sortBtn.SortOrder.ToString()];
                        btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.Unchecked;
                        break;
                    }
                default:
                    {
                        sortBtn.SortOrder = TreeControl.SortNamed(sortBtn.SortOrder, "None");
                        btnSort.ToolTipBody = "";
                        btnSort.Checked = ComponentFactory.Krypton.Toolkit.ButtonCheckState.NotCheckButton;
                        break;
                    }
            }
            // Subscribers are notified only after the new order, image and tooltip are in place.
            OnSortButtonClick(sender, e);
        }

        /// <summary>
        /// Shows or hides the header sort button. When it is shown, the image and tooltip are
        /// resynced with sortBtn's current order, using the same mapping as the click handler.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool ShowSortButton
        {
            get { return _showSortButton; }
            set
            {
                btnSort.Visible = value;
                _showSortButton = value;

                if (value && (sortBtn != null))
                {
                    btnSort.Image = imList.Images[sortBtn.SortOrder.ToString()];
                    switch (sortBtn.SortOrder.ToString())
                    {
                        case "None": case "-1": { btnSort.ToolTipBody = CommonResource.btnSortToolTipNumber; break; }
                        case "Alphabet": { btnSort.ToolTipBody = CommonResource.btnSortToolTipAlphabet; break; }
                        default: { btnSort.ToolTipBody = ""; break; }
                    }
                }
            }
        }
        private bool _showSortButton = true;

        public SortButton sortButton { get { return sortBtn; } }


        /// <summary>
        /// Last SQL returned by FilterSql; each read compares against it to decide whether to drop
        /// _filtersNodes.
        /// </summary>
        private string _oldSql = string.Empty;
        /// <summary>
        /// Builds a SELECT over t_reqtree or t_conftree in two passes. The first pass collects the
        /// type values the result is restricted to. The second pass walks the rows ordered by their
        /// parameter's sort value. For NODE name/type, METER, FIDER and PORT fields it appends
        /// WHERE fragments; for other parameters it appends JOINs against node parameters. The text
        /// is recomputed on every read.
        /// </summary>
        public string FilterSql
        {
            get
            {
                if (_items == null)
                    return string.Empty;
                var wr = "";
                var tableName = new List<string>();
                foreach (var el in _items)
                {
                    var param = el.SelectedParam;
                    if (param != null)
                    {
                        string paramDenom = param.ParamDenom;
                        // A NODE condition matches nodes of every type, so the type restriction is
                        // dropped entirely. The break also stops this pass from looking at later
                        // rows.
                        if (paramDenom == "NODE")
                        {
                            tableName.Clear();
                            break;
                        }
                        // In the request-point tree, METER conditions are listed as FIDER in the
                        // type restriction.
                        if (Tree.Type == TreeControl.eTreeType.ReqPoint && paramDenom == "METER")
                            paramDenom = "FIDER";
                        if (!tableName.Contains(paramDenom))
                            tableName.Add(paramDenom);
                        // Feeder conditions also admit CALCDATA and LINK nodes in the ARM tree,
                        // and LINK nodes in the configuration tree. Example: one FIDER row in
                        // ARMTree gives the list FIDER, CALCDATA, LINK.
                        if (Tree.Type == TreeControl.eTreeType.ARMTree && paramDenom == "FIDER")
                        {
                            if (!tableName.Contains("CALCDATA"))
                                tableName.Add("CALCDATA");
                            if (!tableName.Contains("LINK"))
                                tableName.Add("LINK");
                        }
                        else if (Tree.Type == TreeControl.eTreeType.ConfTree && paramDenom == "FIDER")
                            if (!tableName.Contains("LINK"))
                                tableName.Add("LINK");
                    }
                }

                // Base query; c is the tree-table alias that every later fragment refers to.
                var sr = string.Format("select c.* from {0} c", Tree.Type == TreeControl.eTreeType.ReqPoint ? "t_reqtree" : "t_conftree");
                var f = false;
                // i numbers the JOIN aliases p1, p2 and so on. A row with AndOr 2 steps it back so
                // that its OR attaches to the previous alias.
                var i = 1;
                // Unless a row has UseRegistr set, the compared column is wrapped in Lower(...).
                // The row's Condition text is appended after the column unchanged.
                string prfx = "Lower(";
                string psfx = ")";
                string wrFilter = "";
                // Set after the first meter condition. From then on, NODE and FIDER rows skip
                // their WHERE-fragment branches and fall through to the JOIN handling below.
                bool FlMeter = false;
                // Sorting by the parameter's sort value decides which row becomes p1 and gets the
                // dated t_nodeparam join. Rows without a parameter get 100 and go last; OrderBy is
                // stable, so equal values keep list order.
                List<ParamElementFilter> _items2 = _items.OrderBy(o => o.SelectedParam == null ? 100 : o.SelectedParam.sort).ToList();
                foreach (var itm in _items2)
                {
                    var param = itm.SelectedParam;
                    if (param != null)
                    {
                        #region Фильтр по узлам, счетчикам
                        if (!FlMeter && param.ParamDenom == "NODE")
                        {
                            if (param.ParamName == "NAME")
                            {
                                // Appends text of the form " {AndOrStr} Lower(c.nodename)
                                // {Condition}". The column name differs between the request-point
                                // table and the configuration table.
                                wrFilter += string.Format(" {4} {0}{1}{2} {3}",
                                        itm.UseRegistr == false ? prfx : "",
                                        Tree.Type == TreeControl.eTreeType.ReqPoint ? "c.namenode" : "c.nodename",
                                        itm.UseRegistr == false ? psfx : "",
                                        itm.Condition,
                                        itm.AndOrStr);
                                continue;
                            }
                            if (param.ParamName == "TYPE")
                            {
                                wrFilter += string.Format(" {4} {0}{1}{2} {3}",
                                        itm.UseRegistr == false ? prfx : "",
                                        Tree.Type == TreeControl.eTreeType.ReqPoint ? "c.typenode" : "c.typedenom",
                                        itm.UseRegistr == false ? psfx : "",
                                        itm.Condition,
                                        itm.AndOrStr);
                                continue;
                            }
                        }
                        else if (param.ParamDenom == "METER")
                        {
                            // Only these three meter fields are matched through a subquery on
                            // t_schet; other METER parameters fall through to the node-parameter
                            // JOINs.
                            if (param.ParamName == "SERIAL" || param.ParamName == "IDTYPE" || param.ParamName == "IDGRCOM")
                            {
                                // IDTYPE maps to the column idsubtypeschet. SERIAL is cast with
                                // ::text and lowercased. IDTYPE and IDGRCOM are compared as they
                                // are, which forces UseRegistr on the row so no Lower() wrapper is
                                // added.
                                var pName = (param.ParamName == "IDTYPE" ? "idsubtypeschet" : param.ParamName.ToLower());
                                var pSufix = "::text";
                                if (param.ParamName == "IDTYPE" || param.ParamName == "IDGRCOM")
                                {
                                    pSufix = "";
                                    // This writes back to the row itself, so the flag stays set
                                    // after the query has been built.
                                    itm.UseRegistr = true;
                                }
                                // For SERIAL with UseRegistr false this yields " {AndOrStr}
                                // (c.objref in (select idschet from t_schet where
                                // Lower(serial::text) {Condition}) and c.typedenom='METER')".
                                wrFilter += string.Format(" {0} (c.objref in (select idschet from t_schet where {2}{4}{5}{3} {1}) and c.typedenom='METER')",
                                        itm.AndOrStr,
                                        itm.Condition,
                                        itm.UseRegistr == false ? prfx : "",
                                        itm.UseRegistr == false ? psfx : "",
                                        pName,
                                        pSufix);
                                FlMeter = true;
                                continue;
                            }
                        }
                        #endregion
                        #region Фильтр по фидерам
                        if (!FlMeter && param.ParamDenom == "FIDER")
                        {
                            // Feeder name, EIC code and the two type fields are matched via
                            // t_fiders. FTYPE is stored in idtypefider, and ETYPE and FTYPE are
                            // compared without the text cast or Lower().
                            if (param.ParamName == "NAMEFIDER" || param.ParamName == "EICCODE" || param.ParamName == "ETYPE" || param.ParamName == "FTYPE")
                            {
                                var pName = (param.ParamName == "IDTYPE" ? "idsubtypeschet" : param.ParamName.ToLower());
                                if (pName == "ftype")
                                    pName = "idtypefider";
                                var pSufix = "::text";
                                if (param.ParamName == "ETYPE" || param.ParamName == "FTYPE")
                                {
                                    pSufix = "";
                                    itm.UseRegistr = true;
                                }
                                // Each matched feeder admits its FIDER, CALCDATA and LINK tree
                                // entries.
                                wrFilter += string.Format(" {0} (c.objref in (select idfiders from t_fiders where {2}{4}{5}{3} {1}) and c.typedenom IN ('FIDER','CALCDATA','LINK'))",
                                            itm.AndOrStr,
                                            itm.Condition,
                                            itm.UseRegistr == false ? prfx : "",
                                            itm.UseRegistr == false ? psfx : "",
                                            pName,
                                            pSufix);
                                continue;
                            }
                        }
                        #endregion
                        #region Фильтр по портам
                        // Port parameter names are mapped to t_ports columns, e.g. nameport
                        // becomes nameports and ipaddress becomes ipadres. Three names instead
                        // build a complete idports subquery in name and then clear cnd, because
                        // their condition has already been placed inside that subquery.
                        if (param.ParamDenom == "PORT")
                        {
                            string cnd = itm.Condition;
                            string psfx1 = "::text";
                            string name = param.ParamName.ToLower();

                            if (name == "nameport")
                            {
                                name = "nameports";
                            }
                            else if (name == "idtype")
                            {
                                name = "idtypeport";
                            }
                            else if (name == "ipaddress")
                            {
                                name = "ipadres";
                            }
                            else if (name == "initstr")
                            {
                                name = "modemstr";
                            }
                            else if (name == "mode")
                            {
                                name = "portmode";
                            }
                            else if (name == "modify_dt")
                            {
                                name = "modify_date";
                            }
                            else if (name == "uotype")
                            {
                                psfx1 = "";

                                itm.UseRegistr = true;

                                // An exact condition of "= 1" is widened so that schetmode values
                                // 1 and 2 both match.
                                if (cnd.Equals("= 1"))
                                    cnd = "IN (1,2)";

                                name = string.Format("idports in (select idports from t_portdescr where idfiders in (select idfiders from t_schet where idtypeschet in (select idtypeschet from sp_typeschet where schetmode {0})))", cnd);
                                cnd = "";
                            }
                            else if (name == "serial")
                            {
                                psfx1 = "::text";

                                itm.UseRegistr = true;

                                // The cast is placed inside the subquery, then psfx1 is cleared so
                                // the cast is not appended again after the subquery text.
                                name = string.Format("idports in (select idports from t_portdescr where idfiders in (select idfiders from t_schet where serial{1} {0}))", cnd, psfx1);
                                psfx1 = "";
                                cnd = "";
                            }
                            else if (name == "mtype")
                            {
                                psfx1 = "";

                                itm.UseRegistr = true;

                                // Compares idsubtypeschet without a cast; the row is forced to
                                // UseRegistr so no Lower() wraps the subquery.
                                name = string.Format("idports in (select idports from t_portdescr where idfiders in (select idfiders from t_schet where idsubtypeschet{1} {0}))", cnd, psfx1);
                                cnd = "";
                            }

                            // The date columns are compared without the ::text cast.
                            if (name == "lastconn" || name == "modify_date") psfx1 = "";

                            // For a plain column this yields " {AndOrStr} (c.objref in (select
                            // idports from t_ports where Lower(ipadres::text) {Condition}))". For
                            // the subquery names, the inner text stands alone and cnd is empty.
                            wrFilter += string.Format(" {0} (c.objref in (select idports from t_ports where {1}{2}{3}{4} {5}))",
                                    itm.AndOrStr,
                                    itm.UseRegistr == false ? prfx : "",
                                    name,
                                    psfx1,
                                    itm.UseRegistr == false ? psfx : "",
                                    cnd);

                            continue;
                        }
                        #endregion
                        // AndOr 0 or 1 opens a new JOIN, and 2 ORs into the previous JOIN's ON
                        // clause. Any other value skips the row without using up an alias number.
                        if (itm.AndOr == 0 || itm.AndOr == 1)
                        {
                            if (param.ParamDenom == "NODE" && (param.ParamName != "NAME") && (param.ParamName != "TYPE"))
                            {
                                // When there is exactly one row, it joins t_nodeparam directly,
                                // and wr keeps only the latest value on or before dtFilter.
                                // Setting f prevents a nodetree JOIN from being added.
                                if (_items2.Count == 1)
                                {
                                    sr = string.Format("{0}{1} JOIN t_nodeparam p{2} on c.idnode=p{2}.idnode and p{2}.paramdenom='{3}' and {5}p{2}.paramval{6} {4}",
                                        sr,
                                        Environment.NewLine,
                                        i,
                                        param.ParamName,
                                        itm.Condition,
                                        itm.UseRegistr == false ? prfx : "",
                                        itm.UseRegistr == false ? psfx : "");
                                    f = true;
                                    // The subquery picks the greatest dateval not after the filter
                                    // date for the same node and parameter as alias p{i}.
                                    wr = string.Format(@" and dateval = ( select max(dateval) from t_nodeparam pp where pp.idnode=p{0}.idnode and pp.paramdenom = p{0}.paramdenom  
and dateval <= {1} )",
                                        i,
                                        MainVar.DateToDateFormat(dtFilter.Date));
                                }
                                else
                                {
                                    // With several rows, the first row that produces a JOIN gets
                                    // the dated t_nodeparam join. f stays false here, so the next
                                    // node-parameter row first adds nodetree(p1.idnode,2) and then
                                    // matches through Node_params.
                                    if (i == 1)
                                    {
                                        sr = string.Format("{0}{1} JOIN t_nodeparam p{2} on c.idnode=p{2}.idnode and p{2}.paramdenom='{3}' and {5}p{2}.paramval{6} {4}",
                                            sr,
                                            Environment.NewLine,
                                            i,
                                            param.ParamName,
                                            itm.Condition,
                                            itm.UseRegistr == false ? prfx : "",
                                            itm.UseRegistr == false ? psfx : "");

                                        wr = string.Format(@" and dateval = ( select max(dateval) from t_nodeparam pp where pp.idnode=p{0}.idnode and pp.paramdenom = p{0}.paramdenom  
and dateval <= {1} )",
                                            i,
                                            MainVar.DateToDateFormat(dtFilter.Date));
                                    }
                                    else
                                    {
                                        if (!f)
                                        {
                                            sr = string.Format("{0}{1}{2}", sr, Environment.NewLine, " JOIN nodetree(p1.idnode,2) nt on 1=1");
                                            f = true;
                                        }
                                        sr = string.Format("{0}{1} JOIN Node_params(nt.id) p{2} on p{2}.paramname='{3}' and {5}p{2}.paramval{6} {4}",
                                            sr,
                                            Environment.NewLine,
                                            i,
                                            param.ParamName,
                                            itm.Condition,
                                            itm.UseRegistr == false ? prfx : "",
                                            itm.UseRegistr == false ? psfx : "");
                                    }
                                }
                            }
                            else
                            {
                                // Non-NODE parameters, and NODE or FIDER rows after a meter
                                // condition, join nodetree(c.idnode,2) once and then Node_params
                                // per row. The request-point tree uses ReqNode_params instead.
                                if (!f)
                                {
                                    sr = string.Format("{0}{1}{2}", sr, Environment.NewLine, " JOIN nodetree(c.idnode,2) nt on 1=1");
                                    f = true;
                                }
                                sr = string.Format("{0}{1} JOIN {7}Node_params(nt.id) p{2} on (p{2}.paramname='{3}' and {5}p{2}.paramval{6} {4})",
                                        sr,
                                        Environment.NewLine,
                                        i,
                                        param.ParamName,
                                        itm.Condition,
                                        itm.UseRegistr == false ? prfx : "",
                                        itm.UseRegistr == false ? psfx : "",
                                        (Tree.Type == TreeControl.eTreeType.ReqPoint ? "Req" : ""));
                            }
                        }
                        else if (itm.AndOr == 2)
                        {
                            // Reuses the previous alias. After a JOIN on p2, this appends " OR
                            // (p2.paramname=...)" to that JOIN's ON condition, and the i++ below
                            // brings the counter back to 3.
                            i--;
                            sr = string.Format("{0} OR (p{1}.paramname='{2}' and {4}p{1}.paramval{5} {3})",
                                sr,
                                i,
                                param.ParamName,
                                itm.Condition,
                                itm.UseRegistr == false ? prfx : "",
                                itm.UseRegistr == false ? psfx : "");
                        }
                        else
                        {
                            continue;
                        }
                        // Only rows that add a JOIN or an OR reach this line, so i counts JOIN
                        // aliases.
                        i++;
                    }
                }
                var tn = "";
                // Example: for the list FIDER, CALCDATA, LINK in the configuration tree this gives
                // "AND c.typedenom IN ('FIDER','CALCDATA','LINK')".
                if (tableName.Count > 0)
                    tn = string.Format("AND c.{0} IN ({1})", Tree.Type == TreeControl.eTreeType.ReqPoint ? "typenode" : "typedenom", string.Join(",", tableName.Select(n => @"'" + n + @"'")));
                // WHERE 1=1 lets every fragment begin with its own connector. When nothing
                // contributes, the bare SELECT over the whole table is returned.
                if (!string.IsNullOrEmpty(tn) || !string.IsNullOrEmpty(wrFilter) || !string.IsNullOrEmpty(wr))
                {
                    sr = string.Format("{0}{1} WHERE 1=1 {2}{3}{4}", sr, Environment.NewLine, tn, wrFilter, wr);
                }
                // A changed query drops the cached node list, so FilterNodes runs the query again.
                if (sr != _oldSql)
                    _filtersNodes = null;
                _oldSql = sr;
                return sr;
            }
        }
        /// <summary>
        /// Returns the node list from dm.GetStrObjectList for the current query, cached in
        /// _filtersNodes. An empty result is stored as "-1", which keeps it distinct from null (not
        /// yet computed) and from the empty string returned for empty SQL.
        /// </summary>
        public string FilterNodes
        {
            get
            {
                var sr = FilterSql;
                if (string.IsNullOrEmpty(sr))
                    return string.Empty;
                if (_filtersNodes != null)
                    return _filtersNodes;
                _filtersNodes = dm.GetStrObjectList(sr);
                if (_filtersNodes == string.Empty)
                    _filtersNodes = "-1";

                // Button states are refreshed only after a fresh query; a cached return skips
                // this.
                UpdateButtons();

                return _filtersNodes;
            }
        }

        /// <summary>
        /// Rebuilds panItems from scratch. Rows are sorted by Idx, renumbered 0 to n-1 and stacked
        /// vertically; rows of height 30 land at y 0, 30 and 60. Each row's width is the panel
        /// width minus 20.
        /// </summary>
        private void UpdateList()
        {
            _items.Sort((x, y) => x.Idx.CompareTo(y.Idx));
            var i = 0;
            panItems.Controls.Clear();
            var cy = 0;
            foreach (ParamElementFilter it in _items)
            {
                it.Idx = i++;
                it.Location = new System.Drawing.Point(0, cy);
                it.Size = new System.Drawing.Size(panItems.Width - 20, it.Height);
                panItems.Controls.Add(it);
                cy += it.Height;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Delete stays disabled while one row remains, so the delete button never empties the
        /// list. Search needs every row to report IsCorrect.
        /// </summary>
        private void UpdateButtons()
        {
            btDelItem.Enabled = _items.Count > 1;
            btSearch.Enabled = !_items.Any(x => !x.IsCorrect);
        }

        /// <summary>
        /// Idx is set to the new count, one past the highest renumbered index, so UpdateList keeps
        /// the new row last. ElementChanged is subscribed before layout. The return value is the
        /// row's position after renumbering.
        /// </summary>
        private int AddItem(ParamElementFilter it)
        {
            _items.Add(it);
            it.Idx = _items.Count;
            it.ElementChanged += new EventHandler(ItemFilterChanged);
            UpdateList();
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
        }

        /// <summary>
        /// Removes the first selected row; if no row is selected, nothing happens.
        /// </summary>
        private void btDelItem_Click(object sender, EventArgs e)
        {
            var it = _items.FirstOrDefault(i => i.Selected);
            if (it != null)
            {
                panItems.Controls.Remove(it);
                _items.Remove(it);
                UpdateList();
            }
        }

        /// <summary>
        /// Filter mode is turned off before the nodes are assigned and back on afterwards, and the
        /// find panel follows it. Reading FilterNodes here runs the query unless the result is
        /// cached. btnSort's enabled state is handed to its container until btClearFilter_Click
        /// sets it back to True.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            if (Tree != null)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    Tree.OnFilterMode = false;
                    Tree.FilterNodes = FilterNodes;
                    Tree.OnFilterMode = true;
                    panFind.Visible = Tree.OnFilterMode;
                    ClearLastSearchNode();
                    btnSort.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.Container;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Re-lays the rows so their width follows the new panel width.
        /// </summary>
        private void ParamFilter_SizeChanged(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            // Sizes the control from the header group's current collapsed state: 24 when
            // collapsed, OpenHeight otherwise.
            Height = hgrFilter.Collapsed ? 24 : OpenHeight;
        }

        /// <summary>
        /// Collapses the control, drops the cached node list and removes the tree's filter. The
        /// finally block forces filter mode off again even if an assignment throws. The find panel
        /// is then hidden, search progress is reset and sorting is enabled again.
        /// </summary>
        private void btClearFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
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
                if (Tree != null)
                    Tree.OnFilterMode = false;
                Cursor = Cursors.Default;
            }
            panFind.Visible = false;
            ClearLastSearchNode();
            btnSort.Enabled = ComponentFactory.Krypton.Toolkit.ButtonEnabled.True;
        }

        /// <summary>
        /// Shared by all instances. Null means no probe has been made yet; ParamFilter_Load sets it
        /// on the first probe, whether it succeeds or fails.
        /// </summary>
        public static bool? useUserFilter = null;

        /// <summary>
        /// Opens the filter editor with the current user id when role use is on, otherwise with 0.
        /// After OK, every row reloads its parameter list so the edits appear.
        /// </summary>
        private void btSet_Click(object sender, EventArgs e)
        {
            using (var frm = new ParamFilterEdit(dm, MainVar.UserInfo.useEcRole ? MainVar.UserInfo.userId : 0))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    foreach (var filt in _items)
                    {
                        filt.ReloadParamList();
                    }
                }
            }
        }


        /// <summary>
        /// Hooks Enter in the tree, removing the handler first so it is attached only once. Each
        /// successful call moves on from the last match. When no further match is found, the
        /// message says either search complete or not found, depending on whether an earlier press
        /// found anything.
        /// </summary>
        private void btFind_Click(object sender, EventArgs e)
        {
            if (Tree != null && Tree.SchemeTree != null)
            {
                Tree.SchemeTree.KeyPress -= TreeView_KeyPress;
                Tree.SchemeTree.KeyPress += TreeView_KeyPress;
            }
            if (string.IsNullOrEmpty(edFind.Text) || Tree == null || (Tree.SchemeTree == null))
                return;
            // The search text is lowercased here and compared with lowercased node text, so
            // matching ignores case.
            if (!FindNode(Tree.SchemeTree.Nodes, edFind.Text.ToLower()))
            {
                MessageBox.Show(hasSome ? CommonResource.mnSearchCompleteMessage : CommonResource.mnNotFoundErr,
                    CommonResource.cMessage,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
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
        /// Enter pressed in the tree repeats the search only while the find panel is visible and
        /// holds text.
        /// </summary>
        private void TreeView_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (Tree.SchemeTree != null)
                if (panFind.Visible && !string.IsNullOrEmpty(edFind.Text) && e.KeyChar == '\r')
                    btFind.PerformClick();
        }

        private bool hasSome = false;

        /// <summary>
        /// Depth-first, pre-order search. While _lastSearchNode is set, nodes are skipped until
        /// that node is reached, which clears it; the search then continues into that node's
        /// children. A node matches if its text contains FindText, or if it is a ViewTreeNode whose
        /// Serial equals FindText parsed as a number. Example: "1234" finds a ViewTreeNode with
        /// Serial 1234 even if its text differs.
        /// </summary>
        private bool FindNode(TreeNodeCollection Nodes, string FindText)
        {
            foreach (TreeNode tn in Nodes)
            {
                long Serial = -1;
                if ((tn is ViewTreeNode) || (tn is ConfTreeNode))
                {
                    if (!long.TryParse(FindText, out Serial))
                        Serial = -1;
                }

                if (_lastSearchNode != null)
                {
                    if (_lastSearchNode == tn)
                        _lastSearchNode = null;
                }
                else
                    if (((tn is ViewTreeNode) && (((ViewTreeNode)tn).Serial == Serial)) || (tn.Text.ToLower().Contains(FindText)))
                {
                    _lastSearchNode = tn;

                    var tv = Tree.SchemeTree;
                    // In multi-select trees the previous selection is cleared and only the match
                    // is selected, in addition to setting SelectedNode.
                    if (tv != null && tv.MultiSelect == MWControls.TreeViewMultiSelect.Multi)
                    {
                        tv.ClearSelNodes();
                        tv.SelectNode(tn, true);
                        Tree.SelectedNode = tn;
                    }
                    else
                    {
                        Tree.SelectedNode = tn;
                    }
                    return true;
                }

                if (FindNode(tn.Nodes, FindText))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resets search progress so the next Find starts from the top, and enables Find only when
        /// the box has text.
        /// </summary>
        public void ClearLastSearchNode()
        {
            _lastSearchNode = null;
            btFind.Text = CommonResource.btSearch;
            btFind.Enabled = this.edFind.Text != "";
            hasSome = false;
        }

        private void edFind_TextChanged(object sender, EventArgs e)
        {
            ClearLastSearchNode();
        }

        /// <summary>
        /// Pressing Enter in the search box runs Find through the button.
        /// </summary>
        private void edFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btFind.PerformClick();
            }
        }
    }
}

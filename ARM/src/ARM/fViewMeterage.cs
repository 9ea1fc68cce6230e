/*
 * Shows the meter readings of the feeders picked in the tree as a grid, in five views chosen by
 * cbPokaz: 0 current, 1 tariff period, 2 start of day, 3 timed period and 4 latest. Change
 * handlers save their state and call the inherited RefreshData. RefreshTextData, the override that
 * rebuilds the grid, gathers feeders through getAllFiderStr and channels through GetChannels, runs
 * one SQL text per view through mx into ds, adds columns in query field order, copies rows by
 * position and appends khaki totals. The fields strDr, strTarif, selSource, selFidersAll and
 * selNodesDop carry state between these steps, and grdRows keeps the total rows so the sort
 * handlers can move them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;

using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using MWControls;

namespace ARM
{
	////////////////////////
	/// <summary>
	/// Форма для просмотра метражей
	/// </summary>
	public partial class fViewMeterage : fBaseViewForm
	{
       
        /// <summary>
        /// Keeps the view index across AdjustControlsEx. It is read from cbPokaz at the start of
        /// that method and written back when no group is selected, so the user's view survives the
        /// layout pass. With groups selected it records the old index, so the handler is called by
        /// hand only when the index really moves to 1.
        /// </summary>
        private int cbPokazSelIndex;
        /// <summary>
        /// Comma list of channel ids, used in the dr IN filters and split by the totals loop. The
        /// initial value lists channels 1 to 4 and their negatives. Load, the channel handler and
        /// each refresh replace it with the GetChannels result, which also holds quadrant channels
        /// and source offsets, such as "1,3,101,103".
        /// </summary>
        private string strDr = "1,2,3,4,-1,-2,-3,-4";
        /// <summary>
        /// Tariff zone list for the group query's "zn in (...)" filter. Load and
        /// CBPokazZN_CheckedChanged rebuild it as "0" plus each checked zone, so zones 1 and 3 give
        /// "0,1,3". Zone 0 matches no row there, because that query builds only zones 1 to 4.
        /// </summary>
        private string strTarif = "1,2,3,4"; 
        /// <summary>
        /// Remembers the regular/primary choice. TCTreeChanged copies it back into the radio
        /// buttons when panTime is shown. When panTime is hidden, regular is forced without
        /// touching this field, so the choice returns once a fixed feeder is selected again.
        /// </summary>
        private bool isRegular = true;
        /// <summary>
        /// Set by the catch in SetDTValue. AdjustDt reads it so that, with fixed dates or the info
        /// screen, the end-date step still runs after SetDTValue failed.
        /// </summary>
        private bool isErr = false;
        /// <summary>
        /// Heights in pixels of panFilters without and with the time row. The constructor sets them
        /// once, and setPanelHeight picks one of them.
        /// </summary>
        private readonly int panFiltersHeight;
        private readonly int panFiltersHeightTime;
        /// <summary>
        /// True when the SAVE_BILLING system parameter is not "0". It decides three things: whether
        /// the current and latest views read readings within a date range or only the newest
        /// reading per feeder, whether the latest item stays in cbPokaz, and whether the current
        /// view shows the date panel.
        /// </summary>
        private readonly bool useMultiBilling;
        /// <summary>
        /// Total rows appended by RefreshTextData. gridPokaz_Sorted removes them by reference and
        /// gridPokaz_ColumnHeaderMouseClick inserts the same row objects again. For that reason
        /// RefreshTextData clears this list together with the grid at its start.
        /// </summary>
        private readonly List<DataGridViewRow> grdRows = new List<DataGridViewRow>();
        /// <summary>
        /// Guards gridPokaz_ColumnWidthChanged. It is false while RefreshTextData adds columns and
        /// restores widths, so those widths set by code are not saved as the user's layout. It is
        /// true the rest of the time.
        /// </summary>
        private bool needSaveColWidth = true;

        /// <summary>
        /// Suffix added to column and function names for primary data. With rbtTech checked,
        /// "zn{0}{1}" becomes zn1_tech, rcode{7} becomes rcode_tech and fgetpokaz becomes
        /// fgetpokaz_tech. With regular checked the suffix is empty, and the plain names are read.
        /// </summary>
        private string IsTechStr
        {
            get { return !rbtRegular.Checked ? "_tech" : String.Empty; }
        }
       
        /// <summary>
        /// Reads selSource, so its value is only as recent as the last getListSource call made
        /// through GetChannels.
        /// </summary>
        private bool isCheckSource
        {
	        // This is true when the source panel is shown and the selection holds anything other
	        // than source 0 alone. When true, the queries sort by dr%100 and the channel text
	        // shows the source.
	        get { return panPred.Visible && (selSource.Count > 1 || (selSource.Count == 1 && !selSource.Contains(0))); }
        }

        /// <summary>
        /// Feeder id list used in every idfiders IN clause. getAllFiderStr sets it to selFiders
        /// plus each integer reserve or backup feeder id found on the selected nodes, each added
        /// after a comma.
        /// </summary>
        private string selFidersAll = "";
        /// <summary>
        /// Tree node ids of those reserve feeders, each with a leading comma, for example ",41,57".
        /// RefreshTextData appends it to its node list when isCheckSource holds.
        /// </summary>
        private string selNodesDop = "";
        /// <summary>
        /// Source ids added to every channel id in GetChannels. getListSource may replace this with
        /// the list object cbListS returns, so a different list can sit here after each call.
        /// </summary>
        private List<int> selSource = new List<int>();

		public bool useLastAutoread
		{
			get
			{
				if (!_useLastAutoread.HasValue)
				{
					// The parameter is read once and cached. The period view later sets the cache
					// to true by hand.
					_useLastAutoread = MainVar.GetParamStrV2("USE_LAST_AUTOREAD", "0", false) == "1";
				}
				return _useLastAutoread.Value;
			}
		}
		/// <summary>
		/// Backing cache for useLastAutoread. Null means the parameter has not been read yet.
		/// </summary>
		private bool? _useLastAutoread = null;
		/////////////////////////
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="_mainW"> Указатель на главную форму </param>
		/// <param name="_viewF"> Указатель на контейнер форму </param>
		/// <param name="_dm"> Указатель на класс доступа к данным </param>
		public fViewMeterage(DM _dm, object _mainW, object _viewF)
            : base(_dm, _mainW, _viewF)
        {
            // InitializeComponent comes first because SetLang writes captions and cbPokaz items
            // into the controls it creates. SetLang also writes cbPokaz.Items[4], so it runs while
            // the list still holds five items, before the removal below.
            InitializeComponent();
            SetLang();
            // The designer height includes the time row. The default height takes stmDate1's
            // height off, and the full height is restored when a time picker is shown.
            panFiltersHeightTime = panFilters.Height;
            // For example, a designer height of 120 with a 25-pixel stmDate1 gives 120 as the
            // timed height and 95 as the default height, which the panel starts with.
            panFiltersHeight = panFiltersHeightTime - stmDate1.Height;
            panFilters.Height = panFiltersHeight;

            // The four zone boxes map to zones in a fixed order: CBPokazZNO is zone 1, CBPokazZNA
            // zone 2, CBPokazZNB zone 3 and CBPokazZNC zone 4. strTarif, selTarif, the union of
            // period subqueries and the zn column visibility all follow that order.
            CBPokazZNO.Text = TarifName.GetTarifName(1);
            CBPokazZNA.Text = TarifName.GetTarifName(2);
            CBPokazZNB.Text = TarifName.GetTarifName(3);
            CBPokazZNC.Text = TarifName.GetTarifName(4);

            // Separator used by SetTreePathShortByLevel to split and rejoin feeder paths. "/" is
            // passed as the default.
            fgetfiderpathSlash = MainVar.GetParamStrV2("DIV_FOR_PATH", "/");

            // A SAVE_BILLING value other than "0" enables multi billing. Without it, the "latest
            // current" item (index 4) is removed from the list.
            useMultiBilling = mx.GetStringNE("SELECT coalesce((SELECT val FROM t_sysparam WHERE paramname = 'SAVE_BILLING'), '0')") != "0";
            if (!useMultiBilling)
            {
                // After the removal only indices 0 to 3 remain. A saved MetrageCbPokazSelIndex of
                // 4 then throws wherever it is assigned; in fViewMeterage_Load the catch selects
                // the period view instead. The empty catch here covers a list that already has
                // fewer than five items.
                try { cbPokaz.Items.Remove(cbPokaz.Items[4]); }
                catch (Exception) { }
            }
        }

        #region Переключение языков
        /// <summary>
        /// Sets localized captions. The cbPokaz items are replaced by position, so indices 0 to 4
        /// keep the meaning the view switches use: current, period, start of day, timed period,
        /// latest.
        /// </summary>
        public void SetLang()
        {
            
            lCannels.Text = ARM.Properties.CommonResource.lblCanals;
            kryptonLabel13.Text = ARM.Properties.CommonResource.lblMetrages;
            lbeg.Text = ARM.Properties.CommonResource.lblFrom.Trim();
            lend.Text = ARM.Properties.CommonResource.lblTo.Trim();
            ltm1.Text = ARM.Properties.CommonResource.lblTime;
            ltm2.Text = ARM.Properties.CommonResource.lblTime;

            cbPokaz.Items[0] = ARM.Properties.CommonResource.cCurrent;
            cbPokaz.Items[1] = ARM.Properties.CommonResource.cPeriod;
            cbPokaz.Items[2] = ARM.Properties.CommonResource.cOnBeginS;
            cbPokaz.Items[3] = ARM.Properties.CommonResource.cPeriodT;
            cbPokaz.Items[4] = ARM.Properties.CommonResource.cLastPokaz;
            
            ckbFilterRCode.Text = ARM.Properties.CommonResource.ckbFilterRCode;
            
            rbtRegular.Text = ARM.Properties.CommonResource.rbRegular;
            rbtTech.Text = ARM.Properties.CommonResource.rbTech;
            lbSource.Text = ARM.Properties.CommonResource.txtDataSource;
            rbKW.Text = ARM.Properties.CommonResource.kVt;
            rbMW.Text = ARM.Properties.CommonResource.MVt;
            tsmLevel.Text = ARM.Properties.CommonResource.cntpathlevel;
            tsmpathAll.Text = ARM.Properties.CommonResource.cntfullpath;
            cbShiftTime.Text = ARM.Properties.CommonResource.cbShiftTime;
            

        }
        #endregion

        #region Общие функции для зависимых вкладок
        /// <summary>
        /// Признак табличного вида данных
        /// </summary>
        /// <returns>Возвращает true</returns>
        public override bool isTxtMode()
        {
            return true;
        }

        /// <summary>
        /// Обновление списка каналов
        /// </summary>
        /// <param name="isloadch"> загрузка списка каналов</param>
        public void FillCheckChannels(bool isloadch)
        {
            // The handler is detached while channels load and the stored choice is applied.
            // Otherwise setting SetChannelsStr could run clcDr_SelectChanged, which saves Config
            // and refreshes. Because this method detaches once and attaches once, it leaves a
            // single subscription.
            clcDr.ChannelsSelect -= clcDr_SelectChanged;
            if (isloadch)
            {
                // OnETypeChange and Load pass true to reload the list for the map type.
                // TCTreeChanged passes false, which keeps the loaded channels and only applies the
                // saved choice again.
                clcDr.LoadChannels(mx, viewF.EType, false);
            }

            // The saved choice is looked up per map type. For example, with eType 2 and a
            // five-entry array holding a value at index 2, that value is applied; with eType 7 or
            // a null entry, metrageDR is used. Calculated-data views use metrageCalcDataDR in both
            // branches.
            if (eType < Config.Instance.chViewMeretageParams.Length && Config.Instance.chViewMeretageParams[eType] != null)
            {
                clcDr.SetChannelsStr = viewF.IsCalcData ? Config.Instance.metrageCalcDataDR : Config.Instance.chViewMeretageParams[eType];
            }
            else
            {
                clcDr.SetChannelsStr = viewF.IsCalcData ? Config.Instance.metrageCalcDataDR : Config.Instance.metrageDR;
            }
            clcDr.ChannelsSelect += clcDr_SelectChanged;
        }

        /// <summary>
        /// Процедура, срабатывающая при смене типа карты
        /// </summary>
        public override void OnETypeChange()
        {
            // Channels are reloaded before AdjustControls, so the layout pass sees the channel
            // list of the new map type.
            FillCheckChannels(true);
            AdjustControls();
        }

        /// <summary>
        /// Получить список источников с учётом справочника
        /// </summary>
        public void getListSource()
        {
            // This rebuilds selSource. When the source panel is hidden, the only source is 0, so
            // channel ids pass through unshifted.
            selSource.Clear(); //гасим список 
            
            if (!panPred.Visible)
            {
                selSource.Add(0);
                return;
            }

            // From here on, selSource is the list cbListS built for this call. Clear() and Add()
            // on it leave the control's ticks and items as they are.
            selSource = cbListS.DataSourcesList;
	        
	        // An empty selection falls back to source 0. Channel ids then still pass through
	        // unshifted, and the channel list does not become empty.
	        if (selSource.Count == 0)
            {
                selSource.Add(0);
            }

            // -1 in the selection means "all sources". The whole list is then replaced by the full
            // source list.
            if (selSource.Contains(-1))
            {
                selSource.Clear();
                selSource = cbListS.AllDataSourcesList;
            }
        }

        /// <summary>
        /// Список выбранных каналов
        /// </summary>
        private string GetChannels(bool isQ = false)
        {
            // The string starts with "," and each id is appended with another ",", so the first id
            // always follows ",,". Replacing ",," with nothing strips that prefix: ",,1,3" becomes
            // "1,3". When no channel and no source contributes, the result is "," and never "0".
            string strRes = ",";
            // getListSource runs on every call, so after any GetChannels call selSource and
            // isCheckSource match the source selection at that moment. RefreshTextData calls
            // GetChannels twice in a row, and both calls use the same offsets.
            getListSource();

            int chan;
            List<int> channelId = clcDr.GetChannelsList;
            // Channel ids are shifted by the source id, so every selected source gets its own copy
            // of each channel. With sources {0, 100} and channels {1, 3} the list becomes
            // 1,3,101,103.
            if (isQ && Config.Instance.ShowQuadrant && !MainVar.UseNewChannels)
            {
                // In quadrant mode with the old channel scheme, channel 3 also pulls in -1 and -2,
                // and channel 4 pulls in -3 and -4. This happens only when the caller passes isQ =
                // true. The list returned by clcDr is changed in place.
                if (channelId.Contains(3))
                {
                    channelId.Add(-1);
                    channelId.Add(-2);
                }

                if (channelId.Contains(4))
                {
                    channelId.Add(-3);
                    channelId.Add(-4);
                }
            }

            // Source -1 is skipped here as well, so a -1 left in the list adds no ids.
            foreach (int source in selSource)
            {
                if (source != -1)
                {
                    foreach (int ch in channelId)
                    {
                        chan = ch + source;
                        strRes = strRes + "," + chan.ToString();
                    }
                }
            }
            // This only works because ",," appears once, at the start. A duplicate separator
            // anywhere else would also be removed and would merge two ids.
            strRes = strRes.Replace(",,", "");
            return strRes;
        }

        /// <summary>
        /// Returns the BILLING_SERIAL parameter value of the meters attached to fiderId, read
        /// through GetStringNE. The id is written into the SQL text as an integer.
        /// </summary>
        public string GetSchetSerialBilling(int fiderId)
        {
            string sql = string.Format("select val from t_schetparam p inner join t_schet s on p.idschet = s.idschet where paramname = 'BILLING_SERIAL' and idfiders = {0} ", fiderId);
            return mx.GetStringNE(sql);
        }

        /// <summary>
        /// Получить строку фидеров и добавить в нее дополнительные, найденные в справочнике резервирования
        /// </summary>
        private void getAllFiderStr()
        {
	        // Cleared on each call, so reserve nodes found for an earlier selection do not carry
	        // into the node list of the next refresh.
	        selNodesDop = "";
            // The && binds tighter than ||, so a single non-zero source triggers the reserve
            // lookup even when panPred is hidden. This differs from isCheckSource.
            if (panPred.Visible && selSource.Count > 1 || selSource.Count == 1 && !selSource.Contains(0))
            {
                selFidersAll = selFiders;
                // Here sel holds the ids of the selected tree nodes. The reserve lookup reads node
                // parameters, so it needs node ids rather than feeder ids.
                string sel = viewF.GetSelectedNodes(viewF.TreeFider);
                // With no tree selection there is nothing to look up, so selFidersAll stays equal
                // to selFiders.
                if (sel == "")
                {
                    selFidersAll = selFiders;
                    return;
                }
                
                string sql = string.Format(@"select distinct paramval from t_nodeparam where paramval<>'' 
and paramdenom in ('BACKUP_FIDER','RESERVE_FIDER') and idnode in ({0})", sel);
                try
                {
                    mx.ExecQry(ds, "tblReserve", sql);
                    foreach (DataRow dr in ds.Tables["tblReserve"].Rows)
                    {
                        string paramVal = dr["paramval"].ToString();
                        int reserveFider;
                        // Reserve and backup feeder ids are kept only when paramval parses as an
                        // integer. For each one, its tree node id is appended to selNodesDop with
                        // a leading comma.
                        if (paramVal != "" && int.TryParse(paramVal, NumberStyles.Integer, CultureInfo.InvariantCulture, out reserveFider))
                        {
                            string reserveFiderStr = reserveFider.ToString(CultureInfo.InvariantCulture);
                            selFidersAll = selFidersAll + "," + reserveFiderStr;
                            // Each reserve feeder costs one more query here, to find its FIDER
                            // node in t_conftree.
                            int id = mx.GetNumberNE("select idnode from t_conftree where typedenom = 'FIDER' and objref = {0} ", reserveFiderStr);
                            selNodesDop = selNodesDop + "," + id.ToString();
                        }

                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                selFidersAll = selFiders;
            }
        }
        /// <summary>
        /// Перерисовка табличных данных
        /// </summary>
        public override void RefreshTextData()
        {
            #region Формирование списка фидеров и заполнение группы
            // RefreshTextData rebuilds the grid from scratch: it clears the columns, the rows and
            // the remembered total rows, picks a query by the cbPokaz index (0 current, 1 period,
            // 2 start of day, 3 timed period, 4 latest), fills the rows, then appends totals.
            gridPokaz.Rows.Clear();
            gridPokaz.Columns.Clear();
            grdRows.Clear();
            // getAllFiderStr runs before GetChannels below. Its source test therefore reads the
            // selSource left by the previous GetChannels call, made by Load, a channel or source
            // change, or the previous refresh.
            getAllFiderStr();
            #endregion

            #region Проверка корректоности диапазона заполенения групп по показаниям
            // When groups are selected, the period view is forced. Its handler is detached while
            // the index is set, so the change does not start a second refresh from inside this
            // one.
            cbPokaz.Enabled = !isGroupSelected();
            if (isGroupSelected())
            {
                cbPokaz.SelectedIndexChanged -= cbPokaz_SelectedIndexChanged;
                cbPokaz.SelectedIndex = 1;
                cbPokaz.SelectedIndexChanged += cbPokaz_SelectedIndexChanged;
            }
            #endregion




            #region Получение списка каналов
            // The channel list with quadrants goes into strDr, which is used for the dr filters
            // and for the totals loop. addChannel, built without quadrants, feeds the period
            // queries.
            strDr = GetChannels(true);
            // The result of GetChannels begins with "," or an id, so it is never "0" and this
            // branch never runs.
            if (strDr == "0")
            {
                return;
            }
            // addChannel is built without the quadrant extras. For example, with quadrants shown
            // under the old channel scheme and channel 3 selected, strDr becomes "3,-1,-2" while
            // addChannel stays "3".
            string addChannel = GetChannels();
            #endregion

            #region Получение списка фидеров
            string sel = "";
            // Each selected node adds its links and its own id. For example, nodes 12 and 15 that
            // both link node 30 give ",30,12,30,15", which the steps below turn into "30,12,15".
            foreach (MWTreeNodeWrapper tcnode in viewF.TreeFider.SelNodes.Values)
            {
                TreeNode tn = tcnode.Node;
                // Each selected tree node adds its linked feeder nodes and its own name. The
                // combined list is stripped of the leading comma and deduplicated before use.
                sel = sel + "," + viewF.GetSelectedFiderLinkNodes(tn) + "," + tn.Name;
            }

            try
            {
                // Substring(1) on an empty string is allowed and returns "". The catch would only
                // matter for a null string.
                sel = sel.Substring(1);
            }
            catch (Exception)
            {
            }
            
            var qq = new List<string>();
            qq = sel.Split(',').Select(x => x).Distinct().ToList();
            sel = string.Join(",", qq.ToArray());
            // With no nodes the method ends here, leaving the grid empty because its columns and
            // rows were cleared above.
            if (sel == "")
            {
                return;
            }
            if (isCheckSource)
            {
                // selNodesDop begins with a comma, so appending it directly keeps the list well
                // formed.
                if (selNodesDop != "") sel = sel + selNodesDop;
            }
            #endregion

            string alltime = "";
            // Sort column for every query's ORDER BY: the node name when the tree is sorted
            // alphabetically, otherwise the tree sort number.
            alltime = viewF.tsOrder == TreeSortOrder.Alphabet ? " nodename" : " sortnum";

            
            // Above the global row limit, the user must confirm. The default button is "No", so
            // pressing Enter cancels the refresh.
            if (viewF.getRecCount(selFidersAll, strDr, dtPokazBeg.Value, dtPokazEnd.Value) >= viewF.globalC)
                if (MessageBox.Show(ARM.Properties.CommonResource.msgGlobalCount, ARM.Properties.CommonResource.mAttention, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            
            // Map from feeder id to text, read in the row loop to replace the placement cell of
            // matching feeders.
            Dictionary<int, string> chBill = selLinks;

            #region Формирование строк запроса к БД
            // Only the timed period view (index 3) sends date with time to the queries. The time
            // comes from stmDate1 and stmDate2, counted in minutes from midnight. Every other view
            // sends whole dates.
            string dtBeg =  cbPokaz.SelectedIndex == 3 ?  MainVar.DateToDateTimeFormat(dtPokazBeg.Value.Date.AddMinutes(stmDate1.Value.TotalMinutes)) :  MainVar.DateToDateFormat(dtPokazBeg.Value.Date);
            string dtEnd = cbPokaz.SelectedIndex == 3? MainVar.DateToDateTimeFormat(dtPokazEnd.Value.Date.AddMinutes(stmDate2.Value.TotalMinutes)) : MainVar.DateToDateFormat(dtPokazEnd.Value.Date);
            string sqlPok = string.Empty;
            string dataName = string.Empty;

            // With saveWins on, the unit radio is synced to MainVar.useMW before delim is read.
            // The handler is detached because it would set useMW and call RefreshData again from
            // inside this refresh.
            if (Config.Instance.saveWins)
            {
                rbKW.CheckedChanged -= rbKW_CheckedChanged;
                (MainVar.useMW ? rbMW : rbKW).Checked = true;
                rbKW.CheckedChanged += rbKW_CheckedChanged;
            }

            // In MW mode, values are divided by 1000 in SQL or afterwards. For example, 25000 kWh
            // is shown as 25 MW.
            int delim = MainVar.useMW ? 1000 : 1;

            #region Блок выборки серии/еика
            bool isSerialExist = false;
            int isShowSerial = Config.Instance.SelectColSN;
            // SelectColSN = -1 means "not yet chosen". It is resolved once from ShowBillSer and
            // saved to Config, so later calls skip this block.
            if (isShowSerial == -1)
            {
                Config.Instance.ShowColSN = Config.Instance.ShowColSN || Config.Instance.ShowBillSer;
                isShowSerial = Config.Instance.ShowBillSer ? 1 : 0;
                Config.Instance.SelectColSN = isShowSerial;
            }

            // The serial column is shown when any meter of the selected feeders ended inside the
            // shown dates, or when configuration asks for it. The end bound is the day after
            // dtPokazEnd, so that whole day is included.
            if (mx.ExecQryNE(@"select dt_end from t_schet where idFiders in ({0}) and dt_end >= {1} and dt_end < {2} 
 ", selFidersAll, MainVar.DateToDateTimeFormat(dtPokazBeg.Value), MainVar.DateToDateTimeFormat(dtPokazEnd.Value.AddDays(1))).Rows.Count > 0 || Config.Instance.ShowColSN)
            {
                isSerialExist = true;
            }

            // With no serial column the query still returns a constant '0' as serial. The serial
            // field keeps its place, so later fields land in the right columns when rows are
            // copied by position. The other pieces stay empty and leave the joins unchanged.
            string serialSimple = "";
            string serialField = ", '0' as serial";
            string serialGroup = "";
            string serialJoin = "";
            string serialWhere = "";
            string caption = ARM.Properties.CommonResource.LSer;

            if (isSerialExist)
            {
                // isShowSerial picks the serial source: 0 is the meter serial, 1 is the billing
                // serial parameter, and 2 is the EIC code of the feeder. Any other value stops the
                // refresh, leaving an empty grid.
                switch (isShowSerial)
                {
                    case 0:
                        serialSimple = "t_schet s, ";
                        serialField = ", s.serial";
                        serialGroup = ", serial";
                        // The meter row is joined only over its valid span. A null dt_end counts
                        // as open-ended.
                        serialJoin  = " and f.idfiders=s.idfiders and dt>=s.dt_start and dt<=coalesce(dt_end, '01.01.2099') ";
                        break;

                    // Billing serial: like case 0, this joins the meter valid at the reading time,
                    // but it reads the BILLING_SERIAL parameter of that meter through a subquery.
                    case 1:
                        serialSimple = "t_schet s, ";
                        serialField = ", (select val from t_schetparam  where idschet = s.idschet and paramname = 'BILLING_SERIAL') as serial";
                        serialGroup = ", serial";
                        serialJoin = " and f.idfiders=s.idfiders and dt>=s.dt_start and dt<=coalesce(dt_end, '01.01.2099') ";
                        caption = ARM.Properties.CommonResource.lSerBill;
                        break;

                    // EIC code: read from the feeder row f, so no meter join and no t_schet table
                    // is added.
                    case 2:
                        serialField = ", f.eiccode as serial";
                        serialGroup = ", serial";
                        serialJoin = "";
                        caption = ARM.Properties.CommonResource.lEICCode;
                        break;
                    default:
                        return;
                }
            }

            #endregion

            bool isDatExists = true;
            switch (cbPokaz.SelectedIndex)
            {
                // Placeholders shared by the current and latest queries: {1} is "1 <> 1" when a
                // serial column exists, which sends the CASE to its ELSE branch and appends the
                // meter serial in brackets to the point name; {2} is the database's concatenation
                // operator; {3} adds TOP 1 on MS; and {11} turns "varchar" into "varchar2(20)" on
                // Oracle.
                case 0:
                    // The ORDER BY tail maps negative channels after positive ones: "abs(dr) + 4"
                    // sends -1 to 5 and -4 to 8. With sources, dr%100 sorts by base channel first,
                    // so 102 sits next to 2. MS rounds each zone value through str(..., 15, 10)
                    // before casting it back to float.
                    if (useMultiBilling)
                    {
                        // The current view excludes rows stamped exactly at midnight. The
                        // start-of-day view (index 2) is the one that selects them.
                        sqlPok = string.Format(@"
SELECT dt, {0}fgetfiderpath(f.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) ELSE (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) {2} ' (' {2} (SELECT{3} cast(serial as varchar{11}) FROM t_schet WHERE idschet={0}fgetidschet(f.idfiders,null){4}) {2} ')' END as namefider{16},
	dr as drs, {5}, rcode{12} as rcode, f.idfiders, ct.nodename, ct.sortnum
FROM d_autoread a, t_fiders f, {15}
(SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
 WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({14}) ) as ct
WHERE a.idfiders in ({6}) AND a.idfiders = f.idfiders AND dt >= {7} AND dt < {8} + 1 AND {9} <> '00:00:00' AND dr in ({10}) and f.idfiders = ct.objref{17}
ORDER BY {18}, dt {13} ", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
            MainVar.cDB_TYPE == "MS" ? " TOP 1" : String.Empty, String.Empty,
            MainVar.cDB_TYPE == "MS"
            ? string.Format("cast(str(zn1{0} / {1}, 15, 10) as float) as zn1, cast(str(zn2{0} / {1}, 15, 10) as float) as zn2, cast(str(zn3{0} / {1}, 15, 10) as float) as zn3, cast(str(zn4{0} / {1}, 15, 10) as float) as zn4", IsTechStr, delim)
            : string.Format("zn1{0} / {1}, zn2{0} / {1}, zn3{0} / {1}, zn4{0} / {1}", IsTechStr, delim)
            , selFidersAll, dtBeg, dtEnd, MainVar.cDB_TYPE == "MS"
                        ? "convert(varchar, dt, 108)"
                        : "to_char(dt, 'hh24:mi:ss')", strDr, MainVar.cDB_TYPE == "ORA" ? "2(20)" : String.Empty, IsTechStr, isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", sel, serialSimple, serialField, serialJoin, alltime);
                    }
                    else
                    {
                        // Without multi billing, only the latest reading per feeder is returned,
                        // whatever the dates. This is why the date panel is hidden for index 0 in
                        // that mode.
                        sqlPok = string.Format(@"
SELECT dt, {0}fgetfiderpath(m.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) ELSE (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) {2} ' (' {2} (SELECT cast(serial as {6}) FROM t_schet WHERE idschet = {0}fgetidschet(m.idfiders,null)) {2} ')' END as namefider{11},
	dr as drs, zn1{7} / {3}, zn2{7} / {3}, zn3{7} / {3}, zn4{7} / {3}, rcode{7} as rcode, m.idfiders, ct.nodename, ct.sortnum
FROM d_autoread a, {10} (SELECT idfiders, MAX(dt) as dt_m FROM d_autoread WHERE idfiders in ({4}) GROUP BY idfiders) as m, t_fiders f, 
(SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
 WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({9}) ) as ct
WHERE a.idfiders = m.idfiders AND dt = dt_m AND a.idfiders = f.idfiders AND dr in ({5}) and f.idfiders = ct.objref  and ct.idnode in ({9}){12}
ORDER BY {13}, dt {8}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
            delim, selFidersAll, strDr, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", IsTechStr, isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", sel, serialSimple, serialField, serialJoin, alltime);
                    }
                    // Tables are named per view, so each view's query fills its own DataTable in
                    // ds. The current and latest views share "tblAutoreadA" without multi billing
                    // and "tblAutoread" with it.
                    dataName = useMultiBilling ? "tblAutoread" : "tblAutoreadA";

                    break;
                // The latest view uses the same placeholders as the current view: {7} and {8} are
                // the formatted begin and end, and {10} is strDr. Without multi billing, its query
                // matches the current view's, so dates are ignored there too.
                case 4:
                    if (useMultiBilling)
                    {
                        // The latest view picks, per feeder, the newest reading before the end of
                        // dtPokazEnd, and keeps it only if it is not earlier than dtBeg.
                        sqlPok = string.Format(@"
SELECT dt, {0}fgetfiderpath(f.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) ELSE (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) {2} ' (' {2} (SELECT{3} cast(serial as varchar{11}) FROM t_schet WHERE idschet={0}fgetidschet(f.idfiders,null){4}) {2} ')' END as namefider{16},
	dr as drs, {5}, rcode{12} as rcode, f.idfiders, ct.nodename, ct.sortnum
FROM d_autoread a, t_fiders f,{15}
  (SELECT idfiders, max(dt) as max_dt  FROM d_autoread WHERE idfiders in ({6}) AND dt < {8} + 1 GROUP BY idfiders)  as mdt,
(SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
 WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({14}) ) as ct
WHERE a.idfiders in ({6}) AND a.idfiders = f.idfiders AND dt >= {7} AND dt < {8} + 1 AND dr in ({10}) 
AND  a.idfiders = mdt.idfiders and a.dt = mdt.max_dt and f.idfiders = ct.objref {17}
ORDER BY {18}, dt {13}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
            MainVar.cDB_TYPE == "MS" ? " TOP 1" : String.Empty, String.Empty,
            MainVar.cDB_TYPE == "MS"
            ? string.Format("cast(str(zn1{0} / {1}, 15, 10) as float) as zn1, cast(str(zn2{0} / {1}, 15, 10) as float) as zn2, cast(str(zn3{0} / {1}, 15, 10) as float) as zn3, cast(str(zn4{0} / {1}, 15, 10) as float) as zn4", IsTechStr, delim)
            : string.Format("zn1{0} / {1}, zn2{0} / {1}, zn3{0} / {1}, zn4{0} / {1}", IsTechStr, delim)
            , selFidersAll, dtBeg, dtEnd, MainVar.cDB_TYPE == "MS"
                        ? "convert(varchar, dt, 108)"
                        : "to_char(dt, 'hh24:mi:ss')", strDr, MainVar.cDB_TYPE == "ORA" ? "2(20)" : String.Empty, IsTechStr, isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", sel, serialSimple, serialField, serialJoin, alltime);
                    }
                    else
                    {
                        sqlPok = string.Format(@"
SELECT dt, {0}fgetfiderpath(m.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) ELSE (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) {2} ' (' {2} (SELECT cast(serial as {6}) FROM t_schet WHERE idschet = {0}fgetidschet(m.idfiders,null)) {2} ')' END as namefider{11}, 
	dr as drs, zn1{7} / {3}, zn2{7} / {3}, zn3{7} / {3}, zn4{7} / {3}, rcode{7} as rcode, m.idfiders, ct.nodename, ct.sortnum
FROM d_autoread a, {10} (SELECT idfiders, MAX(dt) as dt_m FROM d_autoread WHERE idfiders in ({4}) GROUP BY idfiders) as m, t_fiders f,
(SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
 WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({9}) ) as ct
WHERE a.idfiders = m.idfiders AND dt = dt_m AND a.idfiders = f.idfiders AND dr in ({5}) and f.idfiders = ct.objref and ct.idnode in ({9}) {12}
ORDER BY {13}, dt {8}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
            delim, selFidersAll, strDr, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", IsTechStr, isCheckSource
            ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", sel, serialSimple, serialField, serialJoin, alltime);
                    }
                    dataName = useMultiBilling ? "tblAutoread" : "tblAutoreadA";
                    break;
                case 1:
                    // The period view fills tblAutoreadP and builds its SQL from the pieces below.
                    // isSerialExist still decides the name CASE through {1}.
                    dataName = "tblAutoreadP";
                    // The period view fills its own serial field. The serial settings from the
                    // earlier block are not used in this query.
                    serialField = "";

                    // Serial source for the outer query, using the same mode numbers: the meter
                    // serial from s, the billing serial from p.val, or the EIC code from t_fiders.
                    // Any other mode ends the refresh with an empty grid.
                    switch (isShowSerial)
                    {
                        case 0:
                            serialField = MainVar.cDB_TYPE == "ORA" ? ", cast(serial as varchar2(20)) as serial" : ", cast(serial as varchar) as serial";
                            break;

                        case 1:
                            serialField = ", val as serial";
                            break;

                        case 2:
                            serialField = ", eiccode as serial";
                            break;

                        default:
                            return;
                    }
                    
                    // This forces the cached flag on, so the period query always falls back to
                    // fgetpokaz for missing readings, whatever USE_LAST_AUTOREAD says.
                    _useLastAutoread = true;
					// The doubled braces keep {0} in the template, to be filled later with the
					// tariff zone number 1 to 4.
					string zn = useLastAutoread
						? string.Format("coalesce(zn{{0}}{0}, {1}fgetpokaz{0}(s.idfiders, {2}, ch.dr, {{0}}))", IsTechStr, MainVar.FuncPrefix, dtBeg)
						: string.Format("zn{{0}}{0}", IsTechStr);
					// For example, for zone 2 with regular data, zn becomes "coalesce(zn2,
					// <prefix>fgetpokaz(s.idfiders, <dtBeg>, ch.dr, 2))" once the zone is filled
					// in. znDtEnd does the same with the end date, so a boundary without a stored
					// reading is filled by fgetpokaz.
					string znDtEnd = useLastAutoread
						? string.Format("coalesce(zn{{0}}{0}, {1}fgetpokaz{0}(s.idfiders, {2}, ch.dr, {{0}}))", IsTechStr, MainVar.FuncPrefix, dtEnd)
						: string.Format("zn{{0}}{0}", IsTechStr);

					// The first half of the union takes readings at the start; the second takes
					// readings at the end. A reading inside the period with rcode 211 (start half)
					// or 212 (end half) can stand in for the boundary value. A missing reading
					// gets rcode 201.
					string selectByZn = string.Format(@" 
select s.idfiders, min(s.idschet) as idschet, ch.dr, {{0}} as zn, {8} as val1, null as val2, {7}fgetfiderkoefau(s.idfiders, {0}) as koef1, coalesce(max(rcode), 201) as rcode, 0 as rcode2
from 
(select idfiders, idschet, dt_start, dt_end from t_schet where idfiders in ({2}) and (dt_end is null or dt_end>{0})) s
join {7}channels_get_all() ch on s.idfiders=ch.idfiders and dr in ({3})
left join d_autoread a on a.idfiders=s.idfiders and (dt={0} or (dt>{0} and dt<{1} and rcode={5}))  
and ch.dr=a.dr and dt<=coalesce(dt_end, {1})
group by s.idfiders, ch.dr, zn{{0}}, rcode

union

select s.idfiders, min(s.idschet) as idschet, ch.dr, {{0}} as zn, null as val1, {9} as val2, {7}fgetfiderkoefau(s.idfiders, {0}) as koef1, 0 as rcode, coalesce(max(rcode), 201) as rcode2
from
(select idfiders, idschet, dt_start, dt_end from t_schet where idfiders in ({2}) and (dt_end is null or dt_end>{0})) s
join {7}channels_get_all() ch on s.idfiders=ch.idfiders and dr in ({3})
left join d_autoread a on a.idfiders=s.idfiders and (dt={1} or (dt>{0} and dt<{1} and rcode={6}))  
and ch.dr=a.dr and dt<=coalesce(dt_end, {1})
group by s.idfiders, ch.dr, zn{{0}}, rcode
", dtBeg, dtEnd, selFidersAll, addChannel, string.Empty, 211, 212, MainVar.FuncPrefix, zn, znDtEnd);
                    
                    // There is one subquery per tariff zone. Only the checked zones are joined by
                    // " union ", and a union is added only when an earlier zone is already
                    // present.
                    string selZn1 = string.Format(selectByZn, "1");
                    // The four copies differ only in the zone number placed into zn{0}, into the
                    // zn field and into the fgetpokaz zone argument.
                    string selZn2 = string.Format(selectByZn, "2");
                    // The outer WHERE keeps only nodes in sel. When ShowDrOnlyData is set, it also
                    // drops rows where both boundary values are null.
                    string selZn3 = string.Format(selectByZn, "3");
                    // With zones 2 and 4 checked, the arguments below pass selZn2 as it is and
                    // selZn4 prefixed with " union ", while zones 1 and 3 give empty strings.
                    string selZn4 = string.Format(selectByZn, "4");
                    // The outer query folds the two union halves per feeder, meter, channel and
                    // zone. sum(val1) gives bval and sum(val2) gives eval, since each half leaves
                    // the other null. max(rcode) keeps the start code, since the end half gives 0.
                    // For example, start code 211 and end code 201 give rcode 211 and rcode2 201.
                    // potr is eval − bval rounded to five places, and real_potr multiplies it by
                    // koef and divides by delim.
                    sqlPok = string.Format(@"
SELECT {0}fgetfiderpath(v.idfiders, 0) as fiderpath,
	CASE WHEN {1} OR typedenom = 'CALCDATA' THEN nodename ELSE nodename {2} ' (' {2} cast(s.serial as {5}) {2} ')' END as namefider{11},
	dr as drs, {0}fgetzonename(zn) as zonename, bval, eval, {3} as potr, koef, {3} * koef / {4} as real_potr, rcode, v.idfiders, rcode2, zn, dr
FROM (
select idfiders, idschet, dr, zn, sum(val1) as bval, sum(val2) as eval, max(koef1) as koef, max(rcode) as rcode, max(rcode2) as rcode2
from(
{7}{8}{9}{10}
) as pp
group by idfiders, idschet, dr, zn
) as v
join t_fiders f on v.idfiders=f.idfiders
join t_conftree c on v.idfiders=c.objref and (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK')
left join t_schet s on v.idschet=s.idschet
left join t_schetparam p on p.idschet = s.idschet and paramname = 'BILLING_SERIAL'
WHERE idnode in ({13}) {14}
ORDER BY {12}{6}"
                        , MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
                        MainVar.cDB_TYPE == "MS" ? "cast(str(eval - bval, 15, 5) as float)" : "cast(round(cast(eval - bval as numeric), 5) as double precision)",
                        delim, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end, zn" : ", case when dr < 0 then abs(dr) + 4 else dr end, zn", CBPokazZNO.Checked ? selZn1 : "", CBPokazZNA.Checked ? CBPokazZNO.Checked ? " union " + selZn2 : selZn2 : "", CBPokazZNB.Checked ? CBPokazZNO.Checked || CBPokazZNA.Checked ? " union " + selZn3 : selZn3 : "", CBPokazZNC.Checked ? CBPokazZNO.Checked || CBPokazZNA.Checked || CBPokazZNB.Checked ? " union " + selZn4 : selZn4 : "", serialField, alltime, sel, Config.Instance.ShowDrOnlyData ? "and (bval is not null or eval is not null)" : string.Empty);
                    // With no zone checked, the query is empty, and the refresh ends before any
                    // columns are added.
                    if (!CBPokazZNO.Checked && !CBPokazZNA.Checked && !CBPokazZNB.Checked && !CBPokazZNC.Checked)
                    {
                        sqlPok = "";
                    }
                    break;
                // Both start-of-day queries bound the range with dt <= dtEnd, a whole date. With
                // days 1 to 3 selected, the midnights of days 1, 2 and 3 are shown, plus rcode 211
                // or 212 rows up to day 3's midnight.
                case 2:
                    if (!cbShiftTime.Checked)
                    {
                        // Start-of-day readings are those at midnight, plus readings marked 211 or
                        // 212 anywhere in the range.
                        sqlPok = String.Format(@"
SELECT dt, {0}fgetfiderpath(f.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) 
      ELSE (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) {2} ' (' {2} (SELECT cast(serial as {9}) FROM t_schet WHERE idschet = {0}fgetidschet(f.idfiders,null)) {2} ')' END as namefider{16},
	dr as drs, zn1{10} / {3}, zn2{10} / {3}, zn3{10} / {3}, zn4{10} / {3}, rcode{10} as rcode, f.idfiders, ct.nodename, ct.sortnum
FROM d_autoread a, t_fiders f,{15}
 (SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
  WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({14}) ) as ct
WHERE a.idfiders in ({4}) AND a.idfiders = f.idfiders AND dt >= {5} AND dt <= {6} AND ({7} = '00:00:00' or rcode={11} or rcode={12}) AND dr in ({8})
and  ct.idnode in ({14}) and f.idfiders = ct.objref{17}
ORDER BY {18}, dt {13}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus, delim,
            selFidersAll, dtBeg, dtEnd, MainVar.cDB_TYPE == "MS"
            ? "convert(varchar, dt, 108)"
            : "to_char(dt, 'hh24:mi:ss')", strDr, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", IsTechStr, 211, 212,  isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", sel, serialSimple, serialField, serialJoin, alltime);
                    }
                    else
                    {
                        // With the time shift, the start-of-day reading is taken at the whole hour
                        // of stmDate1 from the half-hour table. For example, 7:30 becomes
                        // '07:00:00'; minutes are dropped.
                        var time = stmDate1.Value;
                        int tim = (int)(time.TotalHours);
                        // The shifted query reads the single val_pokaz of d_gr30 instead of four
                        // zone values, and that value lands in the zn1 column by position. {19}
                        // pads hours below 10 with a zero so the text matches the hh24:mi:ss and
                        // style 108 forms: tim 7 gives '07:00:00' and tim 13 gives '13:00:00'.
                        sqlPok = String.Format(@"
SELECT dt, {0}fgetfiderpath(f.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) 
      ELSE (case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end) {2} ' (' {2} (SELECT cast(serial as {9}) FROM t_schet WHERE idschet = {0}fgetidschet(f.idfiders,null)) {2} ')' END as namefider{16},
	dr as drs, val_pokaz / {3}, rcode{10} as rcode, f.idfiders, ct.nodename, ct.sortnum
FROM d_gr30 a, t_fiders f,{15}
 (SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
  WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({14}) ) as ct
WHERE a.idfiders in ({4}) AND a.idfiders = f.idfiders AND dt >= {5} AND dt <= {6} AND ({7} = {19} or rcode={11} or rcode={12}) AND dr in ({8})
and  ct.idnode in ({14}) and f.idfiders = ct.objref{17}
ORDER BY {18}, dt {13}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus, delim,
            selFidersAll, dtBeg, dtEnd, MainVar.cDB_TYPE == "MS"
            ? "convert(varchar, dt, 108)"
            : "to_char(dt, 'hh24:mi:ss')", strDr, MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", IsTechStr, 211, 212, isCheckSource ? ", case when dr%100 < 0 then abs(dr%100) + 4 else dr%100 end, case when dr < 0 then abs(dr) + 4 else dr end" : ", case when dr < 0 then abs(dr) + 4 else dr end", sel, serialSimple, serialField, serialJoin, alltime, tim > 9 ? "'" + (tim).ToString() + ":00:00'" : "'0" + (tim).ToString() + ":00:00'");
                    }
                    // Both start-of-day variants fill tblAutoreadB.
                    dataName = "tblAutoreadB";
                    break;
                case 3:
                    {
                        dataName = "tblAutoreadPT";
                        // The timed period query runs only when a serial column or source
                        // selection is active. Otherwise it goes straight to the fallback query
                        // below.
                        bool isJoinSchet = isSerialExist || isCheckSource;
                        if (isJoinSchet)
                        {
                            // With a serial column, the inner rows carry a meter id or an EIC code
                            // as idschet1, and the outer select turns it into the serial field.
                            // With only a source selection, these pieces stay at their defaults.
                            if (isSerialExist)
                            {
                                switch (isShowSerial)
                                {
                                    case 0:
                                        serialField = ", (SELECT cast(serial as varchar) FROM t_schet WHERE idschet = idschet1) as serial";
                                        // min(idschet) picks one meter per group when several
                                        // meters were active in the period. The outer select then
                                        // reads the serial of that meter.
                                        serialGroup = ", min(s.idschet) as idschet1";
                                        // The meter join keeps meters whose span overlaps the
                                        // period: started by dtEnd and not ended before dtBeg.
                                        serialJoin = string.Format(@" and f.idfiders=s.idfiders  and ((s.dt_end is null  or s.dt_end >= {0}) and  s.dt_start <={1} )", dtBeg, dtEnd);
                                        serialWhere = " and f.idfiders=s.idfiders and dt>=s.dt_start and dt<=coalesce(dt_end, '01.01.2099') ";
                                        break;

                                    case 1:
                                        serialField = ", (select val from t_schetparam  where idschet = idschet1 and paramname = 'BILLING_SERIAL') as serial";
                                        serialGroup = ", min(s.idschet) as idschet1";
                                        serialJoin = string.Format(@" and f.idfiders=s.idfiders  and ((s.dt_end is null  or s.dt_end >= {0}) and  s.dt_start <={1} )", dtBeg, dtEnd);
                                        serialWhere = " and f.idfiders=s.idfiders and dt>=s.dt_start and dt<=coalesce(dt_end, '01.01.2099') ";
                                        break;

                                    case 2:
                                        // For EIC codes the code itself travels as idschet1 and is
                                        // returned unchanged as serial.
                                        serialField = ", idschet1 as serial";
                                        serialGroup = ", eiccode as idschet1";
                                        serialJoin = "";
                                        serialWhere = " and f.idfiders=s.idfiders and dt>=s.dt_start and dt<=coalesce(dt_end, '01.01.2099') ";
                                        break;

                                    default:
                                        // An unknown serial mode ends the refresh before any
                                        // query.
                                        return;
                                }
                            }

                            // Timed period query. {12} picks d_gr30 for regular data and d_gr for
                            // primary. The start half takes val_pokaz at exactly dtBeg or an rcode
                            // 211 reading inside the period; the end half takes it at exactly
                            // dtEnd or an rcode 212 reading inside. koef comes from
                            // fgetfiderkoefau at the begin date, and rcode is fixed at 100, so
                            // every row is coloured by code 100.
                            sqlPok = String.Format(@"
SELECT {0}fgetfiderpath(v.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN namefider ELSE namefider {2} ' (' {2} (SELECT cast(serial as {11}) FROM t_schet WHERE idschet = {0}fgetidschet(v.idfiders,null)) {2} ')' END as namefider, serial,
	v.dr as drs, bval, eval, {3} as potr, koef, {4} / {5} as real_potr, 100 as rcode, v.idfiders, v.dr, v.nodename, v.sortnum
FROM
(
select idfiders, namefider, dr, sum(val1) as bval, sum(val2) as eval, max(koef1) as koef, nodename, sortnum{19}
from(
select f.idfiders, case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, dr, val_pokaz as val1, 0 as val2, {0}fgetfiderkoefau(f.idfiders, {8}) as koef1, ct.nodename, ct.sortnum{16}
from {12} a, t_fiders f, {15} 
 (SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
 WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({14}) ) as ct    
where a.idfiders = f.idfiders and f.idfiders = ct.objref and (dt = {6} or (dt > {6} and dt<{7} and rcode = {20})  )  and f.idfiders in ({9}) and dr in ({10}) 
  {17}
  {18} 
union
select f.idfiders, case when (ct.typedenom = 'LINK') then ct.nodename else f.namefider end as namefider, dr, 0 as val1, val_pokaz as val2, {0}fgetfiderkoefau(f.idfiders, {8}) as koef1, ct.nodename, ct.sortnum{16}
from {12} a, t_fiders f, {15}
 (SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
 WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({14}) ) as ct    
where a.idfiders = f.idfiders and f.idfiders = ct.objref and (dt = {7} or (dt > {6} and dt<{7} and rcode = {21})  )  and f.idfiders in ({9}) and dr in ({10})
 {17}
 {18}
) as pp
group by idfiders, namefider{22}, dr, nodename, sortnum
) v

WHERE v.dr in ({10})
ORDER BY {23}{13}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
            MainVar.cDB_TYPE == "MS" ? "cast(str(eval - bval, 15, 5) as float)" : "cast(round(cast(eval - bval as numeric), 5) as double precision)",
            MainVar.cDB_TYPE == "MS" ? "cast(str((eval - bval) * koef, 15, 5) as float)" : "cast(round(cast((eval - bval) * koef as numeric), 5) as double precision)",
            delim, dtBeg, dtEnd, MainVar.DateToDateFormat(dtPokazBeg.Value), selFidersAll, addChannel
            , MainVar.cDB_TYPE.StartsWith("ORA") ? "varchar2(20)" : "varchar", rbtRegular.Checked ? "d_gr30" : "d_gr"
            , isCheckSource ? ", case when v.dr%100 < 0 then abs(v.dr%100) + 4 else v.dr%100 end, case when v.dr < 0 then abs(v.dr) + 4 else v.dr end" : ", case when v.dr < 0 then abs(v.dr) + 4 else v.dr end", sel
            , isSerialExist ? String.Format("(select idfiders, serial, idschet, dt_start, dt_end from t_schet where idfiders in ({0})  \r\n and (dt_end is null  or dt_end > {1})  ) s, ", selFidersAll, dtBeg) : " ", serialGroup,
            serialWhere, isSerialExist ? "group by f.idfiders,ct.typedenom,ct.nodename, namefider, dr, val_pokaz, ct.sortnum " : " ", serialField, 211, 212, ",serial ", alltime);

                            
                            // With no zone checked the text is cleared. The fallback below is then
                            // built, because it tests for an empty sqlPok.
                            if (!CBPokazZNO.Checked && !CBPokazZNA.Checked && !CBPokazZNB.Checked && !CBPokazZNC.Checked) sqlPok = "";
                        }
                        else
                        {
                            sqlPok = "";
                        }
                        // dt marks the start time for the debug log below. sql keeps the first
                        // query's text, which also decides isDatExists.
                        DateTime dt = DateTime.Now;
                        string sql = sqlPok;
                        // When the first query is skipped or returns no rows, the fallback builds
                        // every feeder × channel pair and left-joins the exact boundary readings.
                        // Points without data therefore still appear with empty values.
                        if (sqlPok == "" || mx.ExecQry(ds, dataName, sqlPok) && ds.Tables[dataName].Rows.Count == 0)
                        {
                            // MS runs channels_get once per feeder through CROSS APPLY; other
                            // databases join channels_get_all on the feeder id. Both give one row
                            // per feeder and channel.
                            string cross = MainVar.cDB_TYPE == "MS" ? " Cross apply dbo.channels_get(f.idfiders) tdr " : " join channels_get_all() tdr on f.idfiders=tdr.idfiders ";
                            sqlPok =
                                String.Format(@"
SELECT {0}fgetfiderpath(v.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN namefider ELSE namefider {2} ' (' {2} (SELECT cast(serial as {11}) FROM t_schet WHERE idschet = {0}fgetidschet(v.idfiders,null)) {2} ')' END as namefider, '0' as serial,
	v.dr as drs, gr1.val_pokaz as bval, gr2.val_pokaz as eval, {3} as potr, koef, {4} / {5} as real_potr, 100 as rcode, v.idfiders, v.dr, v.nodename, v.sortnum
FROM
(
	SELECT f.idfiders, namefider, tdr.dr as dr, koef, nodename, sortnum
	FROM
    ( SELECT tf.idfiders, case when (ct.typedenom = 'LINK') then ct.nodename else tf.namefider end as namefider, {0}fgetfiderkoefau(tf.idfiders, {8}) as koef, ct.nodename, ct.sortnum 
      FROM t_fiders tf,
      (SELECT sortnum, objref, idnode, typedenom, nodename 	FROM t_conftree
       WHERE (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK') and idnode in ({15}) ) as ct 
      where tf.idfiders in ({9}) and  ct.idnode in ({15}) and tf.idfiders = ct.objref
    ) f {13}
	WHERE f.idfiders in ({9})
) v
LEFT JOIN
(
	SELECT val_pokaz, idfiders, dr
	FROM {12}
	WHERE dt = {6}
) gr1
ON ( gr1.idfiders = v.idfiders AND gr1.dr = v.dr )
LEFT JOIN
(
	SELECT val_pokaz, idfiders, dr
	FROM {12}
	WHERE dt = {7}
) gr2
ON ( gr2.idfiders = v.idfiders AND gr2.dr = v.dr )
WHERE v.dr in ({10})
ORDER BY {16}{14}", MainVar.FuncPrefix, isSerialExist ? "1 <> 1" : "1 = 1", MainVar.DbPlus,
                     MainVar.cDB_TYPE == "MS" ? "cast(str(gr2.val_pokaz - gr1.val_pokaz, 15, 5) as float)" : "cast(round(cast(gr2.val_pokaz - gr1.val_pokaz as numeric), 5) as double precision)",
                     MainVar.cDB_TYPE == "MS" ? "cast(str((gr2.val_pokaz - gr1.val_pokaz) * koef, 15, 5) as float)" : "cast(round(cast((gr2.val_pokaz - gr1.val_pokaz) * koef as numeric), 5) as double precision)",
                     delim, dtBeg, dtEnd, MainVar.DateToDateFormat(dtPokazBeg.Value), selFidersAll, addChannel
                        , MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", rbtRegular.Checked ? "d_gr30" : "d_gr", cross
                        , isCheckSource ? ", case when v.dr%100 < 0 then abs(v.dr%100) + 4 else v.dr%100 end, case when v.dr < 0 then abs(v.dr) + 4 else v.dr end"
                                : ", case when v.dr < 0 then abs(v.dr) + 4 else v.dr end", sel, alltime);
                        }

                        // The trace entry is written only when a first query existed and UseDebug
                        // is on. The time is measured from dt, so it also covers the fallback
                        // build.
                        if (sql != "" && MainVar.Logger != null && (bool) MainVar.GetConfigValue("UseDebug", false))
                        {
                            ((ecLogger)MainVar.Logger).ToLog(
                                String.Format("Execute SQL: Alias={0} Time={1} SQL={2}", dataName,
                                    (DateTime.Now - dt).TotalSeconds, sql), MsgType.TRACE);
                        }
                        // isDatExists is true when the first query was skipped or ran and was
                        // empty. In that case, the fallback stored in sqlPok still runs below;
                        // otherwise the table filled above is reused.
                        isDatExists = sql == "" || ds.Tables[dataName].Rows.Count == 0;
                        break;
                    }
            }

            // With groups selected the single query is skipped. The group branch further down runs
            // one query per group.
            if (!isGroupSelected())
            {
                DateTime dt = DateTime.Now;
                // An empty query or a failed query ends the refresh after the grid was cleared.
                // This leaves no columns.
                if (string.IsNullOrEmpty(sqlPok) || isDatExists && !mx.ExecQry(ds, dataName, sqlPok))
                {
                    return;
                }
                if(MainVar.Logger != null && (bool)MainVar.GetConfigValue("UseDebug", false))
                ((ecLogger)MainVar.Logger).ToLog(
                    String.Format("Execute SQL: Alias={0} Time={1} SQL={2}",
                        dataName, (DateTime.Now - dt).TotalSeconds, sqlPok), MsgType.TRACE);
            }

            // The column width handler is switched off while columns are built. This keeps the
            // layout saved by the user from being overwritten.
            needSaveColWidth = false;
            // Views 1 and 3 show start, end and difference columns. The other views show the date
            // and four zone columns.
            bool isTarif = cbPokaz.SelectedIndex == 1 || cbPokaz.SelectedIndex == 3;
            string meterage = string.Format(ARM.Properties.CommonResource.lblMeterageW, MainVar.GetM_or_k());

            //проверка на сортировку на группы
            DataGridViewColumnSortMode sortGroups = isGroupSelected() ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;


            int index;
            if (!isTarif)
            {
                index = gridPokaz.Columns.Add("dt", ARM.Properties.CommonResource.cDate);
                gridPokaz.Columns[index].ValueType = typeof(DateTime);
                // Current and latest views show date and time. Start of day keeps the column's
                // default date format.
                if (cbPokaz.SelectedIndex == 0 || cbPokaz.SelectedIndex == 4)
                {
                    gridPokaz.Columns[index].DefaultCellStyle.Format = MainVar.cDTime;
                }
                gridPokaz.Columns[index].Width = 115;
            }

            // The placement column carries the path-level context menu. It is added even when
            // hidden, which keeps the field positions.
            index = gridPokaz.Columns.Add("fiderpath", ARM.Properties.CommonResource.cPlacement);
            gridPokaz.Columns[index].Width = 115;
            gridPokaz.Columns[index].ContextMenuStrip = cntMenu;
            gridPokaz.Columns[index].Visible = Config.Instance.ShowFiderPath;
            gridPokaz.Columns[index].SortMode = sortGroups;

            index = gridPokaz.Columns.Add("namefider", ARM.Properties.CommonResource.cPoint);
            gridPokaz.Columns[index].Width = 135;
            gridPokaz.Columns[index].SortMode = sortGroups;

            // The serial column is always added and is visible only when a serial is read, because
            // each query returns a serial field at this position.
            index = gridPokaz.Columns.Add("serial", caption);
            gridPokaz.Columns[index].Width = 115;
            gridPokaz.Columns[index].Visible = isSerialExist;
            gridPokaz.Columns[index].SortMode = sortGroups;

            index = gridPokaz.Columns.Add("drs", ARM.Properties.CommonResource.arm_cChannel);
            gridPokaz.Columns[index].Width = 115;
            gridPokaz.Columns[index].SortMode = sortGroups;

            if (!isTarif)
            {
                // For map types 1 and 15, the first value column is named after zone 1 with the
                // unit. Other types show one generic readings caption.
                index = gridPokaz.Columns.Add("zn1", viewF.EType == 1 || viewF.EType == 15? TarifName.GetTarifName(1) + meterage : ARM.Properties.CommonResource.lblMetrages);
                gridPokaz.Columns[index].Width = 150;
                // The Tag holds the number of decimals that gridPokaz_CellFormatting applies to
                // this column.
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionAutoread;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                index = gridPokaz.Columns.Add("zn2", TarifName.GetTarifName(2) + meterage);
                gridPokaz.Columns[index].Width = 150;
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionAutoread;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                index = gridPokaz.Columns.Add("zn3", TarifName.GetTarifName(3) + meterage);
                gridPokaz.Columns[index].Width = 150;
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionAutoread;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                index = gridPokaz.Columns.Add("zn4", TarifName.GetTarifName(4) + meterage);
                gridPokaz.Columns[index].Width = 150;
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionAutoread;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            }
            else
            {
                // Only the period query returns a zone name field, so only that view gets the
                // tariff column.
                if (cbPokaz.SelectedIndex == 1)
                {
                    index = gridPokaz.Columns.Add("zonename", ARM.Properties.CommonResource.cTarif);
                    gridPokaz.Columns[index].Width = 110;
                    gridPokaz.Columns[index].SortMode = sortGroups;
                }

                // Timed view headers show the date with HH:MM, so a start time of 7 h 5 min reads
                // "07:05" after the date. The other views format cOnBegin with the short date.
                string t1 = cbPokaz.SelectedIndex != 3
                    ? String.Format(ARM.Properties.CommonResource.cOnBegin, dtPokazBeg.Value.ToShortDateString())
                    : String.Format("{0} {1:D2}:{2:D2}", dtPokazBeg.Value.ToString("dd.MM.yyyy"), stmDate1.Value.Hours,
                        stmDate1.Value.Minutes);
                          
                index = gridPokaz.Columns.Add("bval", t1);
                gridPokaz.Columns[index].Width = 135;
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionAutoread;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridPokaz.Columns[index].SortMode = sortGroups;

                string t2 = cbPokaz.SelectedIndex != 3
                    ? String.Format(ARM.Properties.CommonResource.cOnBegin, dtPokazEnd.Value.ToShortDateString())
                    : String.Format("{0} {1:D2}:{2:D2}", dtPokazEnd.Value.ToString("dd.MM.yyyy"), stmDate2.Value.Hours,
                        stmDate2.Value.Minutes);

                index = gridPokaz.Columns.Add("eval", t2);
                gridPokaz.Columns[index].Width = 135;
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionAutoread;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridPokaz.Columns[index].SortMode = sortGroups;

                // Difference and coefficient columns exist only for map type 1. Their Tag takes
                // the reading precision when AuDiffPrecisionFromAu is set, otherwise PrecisionGR.
                if (viewF.EType == 1)
                {
                    index = gridPokaz.Columns.Add("potr", ARM.Properties.CommonResource.cDiff);
                    gridPokaz.Columns[index].Tag = Config.Instance.AuDiffPrecisionFromAu ? Config.Instance.PrecisionAutoread : Config.Instance.PrecisionGR;
                    gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    gridPokaz.Columns[index].SortMode = sortGroups;

                    index = gridPokaz.Columns.Add("koef", ARM.Properties.CommonResource.cKoefPoint);
                    gridPokaz.Columns[index].SortMode = sortGroups;

                }

                // The unit is added to the consumption caption only for map type 1.
                index = gridPokaz.Columns.Add("real_potr", String.Format(ARM.Properties.CommonResource.cPotr0, eType == 1 ? meterage : string.Empty));
                gridPokaz.Columns[index].Tag = Config.Instance.PrecisionGR;
                gridPokaz.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridPokaz.Columns[index].SortMode = sortGroups;
            }

            // rcode and idfiders must exist, as hidden columns, in all views, because
            // CellFormatting and the total rows write to them.
            index = gridPokaz.Columns.Add("rcode", string.Empty);
            gridPokaz.Columns[index].Visible = false;

            index = gridPokaz.Columns.Add("idfiders", string.Empty);
            gridPokaz.Columns[index].Visible = false;

            // Two columns both named "rcode2" are added. This keeps the column count equal to the
            // period query's field count for Rows.Add(ItemArray). Lookups by name find the first
            // of the two.
            if (cbPokaz.SelectedIndex == 1)
            {
                index = gridPokaz.Columns.Add("rcode2", string.Empty);
                gridPokaz.Columns[index].Visible = false;

                index = gridPokaz.Columns.Add("rcode2", string.Empty);
                gridPokaz.Columns[index].Visible = false;
            }

            // The hidden full-path column is added last. Any query field that falls into it by
            // position is overwritten below, where the full path is copied in.
            if (Config.Instance.ShowFiderPath)
            {
                index = gridPokaz.Columns.Add("fiderpathFULL", ARM.Properties.CommonResource.cPlacement);
                gridPokaz.Columns[index].Visible = false;
            }

            // selTarif lists the checked zones with a leading comma, for example ",1,4" for zones
            // 1 and 4. Each reader trims the comma before splitting.
            string selTarif = string.Empty;
            if (CBPokazZNO.Checked)
            {
                selTarif = string.Format("{0},1", selTarif);
            }

            if (CBPokazZNA.Checked)
            {
                selTarif = string.Format("{0},2", selTarif);
            }

            if (CBPokazZNB.Checked)
            {
                selTarif = string.Format("{0},3", selTarif);
            }

            if (CBPokazZNC.Checked)
            {
                selTarif = string.Format("{0},4", selTarif);
            }

            // tf sums real_potr per "channel_zone" key, for example "3_2" for channel 3 in zone 2.
            // The total rows read it after the loop.
            Dictionary<string, double> tf = new Dictionary<string, double>();
            if (!isGroupSelected())
            {
                #region Распределение данных по таблице
                foreach (DataRow dr in ds.Tables[dataName].Rows)
                {
                    string dt = "dd.MM.yyyy";
                    DateTime timeNow = DateTime.Now;
                    timeNow.ToString(dt);
                    // dtNow is today's date in SQL form. The switch below changes only timeNow, so
                    // the MAINSOURCE lookup for every row uses today.
                    string dtNow = MainVar.DateToDateFormat(timeNow);
                    switch (cbPokaz.SelectedIndex)
                    {
                        case 0:
                        case 2:
                        case 4:
                            // dt is parsed from its text form with the current culture.
                            timeNow = DateTime.Parse(dr["dt"].ToString());
                            timeNow.ToString(dt);
                            break;

                        case 1:
                        case 3:
                            timeNow = dtPokazEnd.Value.Date;
                            timeNow.ToString(dt);
                            break;
                    }

                    if (cbPokaz.SelectedIndex == 2 || cbPokaz.SelectedIndex == 1)
                    {
                        if (ckbFilterRCode.Checked)
                        {
                            // The "without calculated" filter drops rows where either boundary has
                            // rcode 109.
                            int tRCode = Convert.ToInt32(dr["rcode"]);
                            // rcode2 starts equal to tRCode, so start-of-day rows are tested on
                            // one code only.
                            int rcode2 = tRCode;
                            if (cbPokaz.SelectedIndex == 1)
                            {
                                rcode2 = Convert.ToInt32(dr["rcode2"]);
                            }
                            if (tRCode == 109 || rcode2 == 109) continue;
                        }
                    }

                    // Rows.Add(ItemArray) maps query fields to columns by position (fields past the last column are
                    // dropped, as .NET does; Mono throws on them). Field order in
                    // each query must match the order in which columns are added above.
                    int rIndex = gridPokaz.Rows.Add(dr.ItemArray.Take(gridPokaz.ColumnCount).ToArray());
                    // The rcode cells are rewritten from the source row, with 202 for nulls, so
                    // CellFormatting finds a code in views 1 and 2.
                    if (cbPokaz.SelectedIndex == 1 || cbPokaz.SelectedIndex == 2)
                    {
                        int rCode;
                        // A null status becomes 202, so the cell still gets a colour.
                        if (dr["rcode"] is DBNull) rCode = 202;
                        else rCode = Convert.ToInt32(dr["rcode"]);
                        gridPokaz.Rows[rIndex].Cells["rcode"].Value = rCode;

                        if (cbPokaz.SelectedIndex == 1)
                        {
                            if (dr["rcode2"] is DBNull) rCode = 202;
                            else rCode = Convert.ToInt32(dr["rcode2"]);
                            gridPokaz.Rows[rIndex].Cells["rcode2"].Value = rCode;
                        }
                    } 
                    try
                    {
                        // The feeder id is read from the hidden idfiders cell. Any parse failure
                        // or missing cell is swallowed, and the placement stays as queried.
                        if (chBill.Count > 0 && chBill.ContainsKey(int.Parse(gridPokaz.Rows[rIndex].Cells["idfiders"].Value.ToString())))
                        {
                            gridPokaz.Rows[rIndex].Cells["fiderpath"].Value =
                                chBill[int.Parse(gridPokaz.Rows[rIndex].Cells["idfiders"].Value.ToString())];
                        }
                      
                    }
                    catch (Exception) { }
                    string strDrs = "";
                   
                    // The channel text comes from DirectionToStr, and with isCheckSource it
                    // includes the source part of the id.
                    strDrs = MainVar.DirectionToStr(Convert.ToInt32(dr["drs"]), (int)viewF.EType, isCheckSource);

                    //Определяем основной источник если это первичные данные
                    try
                    {
                        // Only main-source channels 1 to 4 look up the MAINSOURCE parameter valid
                        // at today's date. That costs two queries per row.
                        if (Convert.ToInt32(dr["drs"]) == 1 || Convert.ToInt32(dr["drs"]) == 2 || Convert.ToInt32(dr["drs"]) == 3 || Convert.ToInt32(dr["drs"]) == 4)
                        {
                            //Определяем наличие основного источника определенного типа
                            String sqlMainSource = mx.GetStringNE(@"select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1})",
dr["idfiders"].ToString(), dtNow);
                            
                            Int32 mainSource = 0;
                            // If parsing fails, mainSource stays 0 and no source name is added.
                            Int32.TryParse(sqlMainSource, out mainSource);

                            if (mainSource != 0)
                            {
                              string mainSourceName = "";
                              mainSourceName = mx.GetStringNE(@"select name_param from sp_list 
where denom = 'TYPESOURCE' and val= (select paramval from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER')
and dateval = ( select max(dateval) from t_nodeparam where paramdenom = 'MAINSOURCE' 
and idnode = (select idnode from t_conftree where objref = {0} and typedenom = 'FIDER') and dateval <= {1}))",
dr["idfiders"].ToString(), dtNow);
                              //Если в справочнике НСИ зануляем, то берем плоды выбора пользователя
                              strDrs = mainSourceName == "" ? strDrs : strDrs + " (" + mainSourceName + ") " + ARM.Properties.CommonResource.rbRegular;
                            } //END: Определяем наличие основного источника определенного типа
                        } 
                    }
                    catch (Exception)
                    {
                       
                    }// End: Определяем основной источник если это первичные данные

                    gridPokaz.Rows[rIndex].Cells["drs"].Value = strDrs;
                    // DBNull cells give "" through ToString, so rows missing either boundary keep
                    // the difference columns from the SQL and add nothing to tf.
                    if (isTarif && gridPokaz.Rows[rIndex].Cells["bval"].Value.ToString() != "" && gridPokaz.Rows[rIndex].Cells["eval"].Value.ToString() != "")
                    {
                        double koef = 1;
                        if (gridPokaz.Columns.Contains("koef"))
                        {
                            koef = double.Parse(gridPokaz.Rows[rIndex].Cells["koef"].Value.ToString());
                        }

                        int channel = 1;
                        // Both tariff queries return dr as a field, so the channel is read from
                        // it. The default 1 covers tables without that field.
                        if (ds.Tables[dataName].Columns.Contains("dr"))
                        {
                            channel = int.Parse(dr["dr"].ToString());
                        }

                        // Totals are keyed "channel_zone". The timed period view has no zone, so
                        // its key ends in _0, which is the key the total loop reads for views
                        // other than period.
                        int zn = cbPokaz.SelectedIndex == 3 ? 0 : 1;
                        if (ds.Tables[dataName].Columns.Contains("zn"))
                        {
                            zn = int.Parse(dr["zn"].ToString());
                        }

                        // Here the values are divided by delim again, after the SQL. Both bval and
                        // eval are scaled before the difference is taken.
                        if (delim > 1)
                        {
                            double v1 = double.Parse(gridPokaz.Rows[rIndex].Cells["bval"].Value.ToString());
                            gridPokaz.Rows[rIndex].Cells["bval"].Value = v1 / delim;
                            double v2 = double.Parse(gridPokaz.Rows[rIndex].Cells["eval"].Value.ToString());
                            gridPokaz.Rows[rIndex].Cells["eval"].Value = v2 / delim;
                        }

                        // With rounding on, each reading is rounded first and then subtracted.
                        // With precision 2, 10.129 and 12.5 give 12.5 − 10.13 = 2.37, one
                        // hundredth below the truncating path.
                        if (Config.Instance.useRoundAutoread)
                        {
                            double b = Math.Round(double.Parse(gridPokaz.Rows[rIndex].Cells["bval"].Value.ToString()), Config.Instance.PrecisionAutoread);
                            double p = Math.Round(double.Parse(gridPokaz.Rows[rIndex].Cells["eval"].Value.ToString()), Config.Instance.PrecisionAutoread) - b;
                            if (gridPokaz.Columns.Contains("potr")) gridPokaz.Rows[rIndex].Cells["potr"].Value = p;
                            gridPokaz.Rows[rIndex].Cells["real_potr"].Value = p * koef;
                        }
                        else
                        {
                            // Without rounding, both readings are truncated to the precision
                            // before subtracting. With precision 2, 10.129 and 12.5 give 12.50 −
                            // 10.12 = 2.38.
                            int pow = (int)Math.Pow(10, Config.Instance.PrecisionAutoread);
                            decimal v1 = Math.Truncate((decimal)(double)gridPokaz.Rows[rIndex].Cells["bval"].Value * pow) / pow;
                            double p = (double)((Math.Truncate((decimal)(double)gridPokaz.Rows[rIndex].Cells["eval"].Value * pow) / pow) - v1);
                            if (gridPokaz.Columns.Contains("potr")) gridPokaz.Rows[rIndex].Cells["potr"].Value = p;
                            gridPokaz.Rows[rIndex].Cells["real_potr"].Value = p * koef;
                        }


                        // The key is created at 0 before adding, so the first row of a channel and
                        // zone starts the sum.
                        if (!tf.ContainsKey(channel.ToString() + "_" + zn.ToString()))
                        {
                            tf.Add(channel.ToString() + "_" + zn.ToString(), 0);
                        }
                        tf[channel.ToString() + "_" + zn.ToString()] += double.Parse(gridPokaz.Rows[rIndex].Cells["real_potr"].Value.ToString());
                    }
                }
                #endregion
            }
            else
            {
                #region Распределение данных по таблице для групп
                // In group view, one query runs per group id, each into tblAutoreadGroup, and
                // subtotal rows follow each group's rows.
                dataName = "tblAutoreadGroup";
                // tfG holds the sums over all groups for tariffs 1 to 4; tfB holds the sums for
                // the current group only.
                double[] tfG = new double[4];
                
                foreach (string sg in selGroups.Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // For each group, the query forms every feeder × channel 1–4 × zone 1–4 and
                    // computes both boundaries with fgetpokaz at dtBeg and dtEnd. It keeps pairs
                    // whose zone is in strTarif and whose feeder and channel are in gr_sostav for
                    // the group. Its fields follow the period columns, with znak and zn after
                    // idfiders.
                    sqlPok = string.Format(
                        @"
SELECT {0}fgetfiderpath(v.idfiders, 0) as fiderpath,
	CASE WHEN {1} THEN namefider ELSE namefider {2} ' (' {2} (SELECT cast(serial as {10}) FROM t_schet WHERE idschet = {0}fgetidschet(v.idfiders,null)) {2} ')' END as namefider, '0' as serial,
	v.dr as drs, {0}fgetzonename(zn) as zonename, bval, eval, {3} as potr, koef, {3} * koef / {4} as real_potr, 100 as rcode, v.idfiders, gs.znak, zn
FROM
(
	SELECT f.idfiders, namefider, tdr.dr as dr, tzn.zn as zn, {0}fgetpokaz{12}(idfiders, {5}, tdr.dr, tzn.zn) as bval, {0}fgetpokaz{12}(idfiders, {6}, tdr.dr, tzn.zn) as eval, koef
	FROM
	(
		SELECT idfiders, namefider, {0}fgetfiderkoefau(idfiders, {5}) as koef
		FROM t_fiders tf WHERE idfiders in ({7})
	) f,
	( SELECT 1 as dr{11} UNION ALL select 2 as dr{11} UNION ALL select 3 as dr{11} UNION ALL select 4 as dr{11} ) tdr,
	( SELECT 1 as zn{11} UNION ALL select 2 as zn{11} UNION ALL select 3 as zn{11} UNION ALL select 4 as zn{11} ) tzn
	WHERE f.idfiders in ({7})
) v, gr_sostav gs
WHERE v.dr in (1, 2, 3, 4) AND zn in ({8}) AND idgr = {9} AND gs.idfiders = v.idfiders AND gs.dr = v.dr
ORDER BY idfiders, case when v.dr < 0 then abs(v.dr) + 4 else v.dr end, zn", MainVar.FuncPrefix,
                        (Config.Instance.ShowSerial) ? "1 <> 1" : "1 = 1", MainVar.DbPlus, MainVar.cDB_TYPE == "MS"
                            ? "cast(str(eval - bval, 15, 5) as float)"
                            : "cast(round(cast(eval - bval as numeric), 4) as double precision)", delim, dtBeg
                        , dtEnd, string.Format("SELECT idfiders FROM gr_sostav WHERE idgr = {0}", sg)
                        , strTarif, sg
                        , MainVar.cDB_TYPE == "ORA" ? "varchar2(20)" : "varchar", MainVar.OraDual, IsTechStr);
                    // A failing group query ends the refresh, and rows already added for earlier
                    // groups stay.
                    if (!mx.ExecQry(ds, dataName, sqlPok))
                    {
                        return;
                    }

                    double[] tfB = new double[4];
                    foreach (DataRow dr in ds.Tables[dataName].Rows)
                    {
                        int rIndex = gridPokaz.Rows.Add(dr.ItemArray.Take(gridPokaz.ColumnCount).ToArray());
                        if (isTarif && gridPokaz.Rows[rIndex].Cells["bval"].Value.ToString() != "" && gridPokaz.Rows[rIndex].Cells["eval"].Value.ToString() != "")
                        {
                            double koef = 1;
                            if (gridPokaz.Columns.Contains("koef"))
                            {
                                koef = double.Parse(gridPokaz.Rows[rIndex].Cells["koef"].Value.ToString());
                            }

                            double p;
                            if (delim > 1)
                            {
                                double v1 = double.Parse(gridPokaz.Rows[rIndex].Cells["bval"].Value.ToString());
                                gridPokaz.Rows[rIndex].Cells["bval"].Value = v1 / delim;
                                double v2 = double.Parse(gridPokaz.Rows[rIndex].Cells["eval"].Value.ToString());
                                gridPokaz.Rows[rIndex].Cells["eval"].Value = v2 / delim;
                            }
                            
                            if (Config.Instance.useRoundAutoread)
                            {
                                double b = Math.Round(double.Parse(gridPokaz.Rows[rIndex].Cells["bval"].Value.ToString()), Config.Instance.PrecisionAutoread);
                                p = Math.Round(double.Parse(gridPokaz.Rows[rIndex].Cells["eval"].Value.ToString()), Config.Instance.PrecisionAutoread) - b;
                                if (gridPokaz.Columns.Contains("potr")) gridPokaz.Rows[rIndex].Cells["potr"].Value = p;
                                gridPokaz.Rows[rIndex].Cells["real_potr"].Value = p * koef;
                            }
                            else
                            {
                                int pow = (int)Math.Pow(10, Config.Instance.PrecisionAutoread);
                                decimal v1 = Math.Truncate((decimal)(double)gridPokaz.Rows[rIndex].Cells["bval"].Value * pow) / pow;
                                p = (double)((Math.Truncate((decimal)(double)gridPokaz.Rows[rIndex].Cells["eval"].Value * pow) / pow) - v1);
                                if (gridPokaz.Columns.Contains("potr")) gridPokaz.Rows[rIndex].Cells["potr"].Value = p;
                                gridPokaz.Rows[rIndex].Cells["real_potr"].Value = p * koef;
                            }
                            
                            int zn = int.Parse(dr["zn"].ToString());
                            int znak = int.Parse(dr["znak"].ToString());
                            // znak from gr_sostav gives the sign with which the point enters the
                            // group. For example, a point with znak −1 and p × koef = 30 reduces
                            // the group total by 30.
                            tfB[zn - 1] += p * koef * znak;
                        }
                    }
                    // For each checked zone, a khaki subtotal row gets the group name from
                    // gr_descr and the signed sum from tfB. That sum is also added to tfG for the
                    // grand totals.
                    if (ds.Tables[dataName].Rows.Count > 0)
                    {
                        foreach (string zn in selTarif.Trim(',').Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            double val = tfB[Convert.ToInt32(zn) - 1];
                            index = gridPokaz.Rows.Add();
                            gridPokaz.Rows[index].DefaultCellStyle.BackColor = Color.Khaki;
                            gridPokaz.Rows[index].Cells[Config.Instance.ShowFiderPath ? "fiderpath" : "namefider"].Value =
                                mx.GetStringNE("SELECT namegr FROM gr_descr WHERE idgr = {0}", sg);
                            gridPokaz.Rows[index].Cells["zonename"].Value = TarifName.GetTarifName(Convert.ToInt32(zn));
                            gridPokaz.Rows[index].Cells["real_potr"].Value = val;
                            tfG[Convert.ToInt32(zn) - 1] +=
                                Convert.ToDouble(gridPokaz.Rows[index].Cells["real_potr"].Value);
                        }
                    }
                }
                // The grand total rows appear only when more than one group is selected.
                if (selGroups.Contains(","))
                {
                    foreach (string zn in selTarif.Trim(',').Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        index = gridPokaz.Rows.Add();
                        gridPokaz.Rows[index].Cells[Config.Instance.ShowFiderPath ? "fiderpath" : "namefider"].Value =
                            ARM.Properties.CommonResource.cTotal;
                        // Grand total rows get rcode 1 for colouring but no khaki background.
                        gridPokaz.Rows[index].Cells["rcode"].Value = 1;
                        gridPokaz.Rows[index].Cells["zonename"].Value = TarifName.GetTarifName(Convert.ToInt32(zn));
                        gridPokaz.Rows[index].Cells["real_potr"].Value = tfG[Convert.ToInt32(zn) - 1];
                    }
                }
                #endregion
            }

            if (Config.Instance.ShowFiderPath)
            {
                for (int i = 0; i < gridPokaz.Rows.Count; i++)
                {
                    // The full path is copied to a hidden column before shortening, so the path
                    // level can be changed later without a new query.
                    gridPokaz.Rows[i].Cells["fiderpathFULL"].Value = gridPokaz.Rows[i].Cells["fiderpath"].Value;
                }

                // Cuts the visible placement to PathLevelVisible levels, working from
                // fiderpathFULL.
                SetTreePathShortByLevel(gridPokaz, PathLevelVisible);
            }

            // Channel totals are added only for several points in the period or timed period
            // views.
            if (!isGroupSelected() & isTarif && selFiders.Contains(",") && gridPokaz.Rows.Count > 1)
            {
                // ctarif holds every id in strDr, including quadrant channels and source-shifted
                // ids. Each one gets its own total when tf has a matching key.
                string[] ctarif = strDr.Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                double? to;
                bool TotalTop = Config.Instance.ShowTotalInTop;
                // rn starts at −1, so the first top insertion lands at row 0, the next at row 1,
                // and so on.
                int rn = -1;
                foreach (string ctr in ctarif)
                {
                    if (ctr != "0")
                    {
                        if (cbPokaz.SelectedIndex == 1)
                        {
                            foreach (string zn in selTarif.Trim(',').Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                if (tf.ContainsKey(ctr + "_" + zn))
                                {
                                    to = tf[ctr + "_" + zn];
                                    if (TotalTop)
                                    {
                                        rn++;
                                        // With totals on top, each total is inserted after the
                                        // previous one, so their order matches the channel order.
                                        gridPokaz.Rows.Insert(rn, 1);
                                    }
                                    else
                                    {
                                        rn = gridPokaz.Rows.Add();
                                    }
                                    
                                    gridPokaz.Rows[rn].DefaultCellStyle.BackColor = Color.Khaki;
                                    gridPokaz.Rows[rn].Cells[Config.Instance.ShowFiderPath ? "fiderpath" : "namefider"].Value = ARM.Properties.CommonResource.cTotal;
                                    if (Config.Instance.ShowFiderPath)
                                    {
                                        gridPokaz.Rows[rn].Cells["namefider"].Value = string.Empty;
                                        gridPokaz.Rows[rn].Cells["fiderpathFULL"].Value = ARM.Properties.CommonResource.cTotal;
                                    }

                                    gridPokaz.Rows[rn].Cells["drs"].Value = MainVar.DirectionToStr(Convert.ToInt32(ctr), (int)viewF.EType, isCheckSource);
                                    gridPokaz.Rows[rn].Cells["zonename"].Value =
                                        TarifName.GetTarifName(Convert.ToInt32(zn));
                                    // Cells missing in this view, such as potr and koef outside
                                    // map type 1, throw on lookup, and the empty catches skip
                                    // them.
                                    try{gridPokaz.Rows[rn].Cells["bval"].Value = string.Empty;}catch{}
                                    try{gridPokaz.Rows[rn].Cells["eval"].Value = string.Empty;}catch{}
                                    try{gridPokaz.Rows[rn].Cells["potr"].Value = string.Empty;}catch{}
                                    try{gridPokaz.Rows[rn].Cells["koef"].Value = string.Empty;}catch {}
                                    // The chained assignment sets rcode, rcode2 and idfiders to 0.
                                    // The total row then has a code for colouring and no feeder
                                    // id.
                                    gridPokaz.Rows[rn].Cells["rcode"].Value = gridPokaz.Rows[rn].Cells["rcode2"].Value =
                                        gridPokaz.Rows[rn].Cells["idfiders"].Value = 0;
                                    gridPokaz.Rows[rn].Cells["real_potr"].Value = to;
                                    // Total rows are remembered so that sorting can take them out
                                    // and put them back.
                                    grdRows.Add(gridPokaz.Rows[rn]);
                                }
                            }
                        }
                        else
                        {
                            // Outside the period view, only keys ending in _0 exist, and the timed
                            // view stores them.
                            if (tf.ContainsKey(ctr + "_0"))
                            {
                                to = tf[ctr + "_0"];
                                if (TotalTop)
                                {
                                    rn++;
                                    gridPokaz.Rows.Insert(rn, 1);
                                }
                                else
                                {
                                    rn = gridPokaz.Rows.Add();
                                }
                                gridPokaz.Rows[rn].DefaultCellStyle.BackColor = Color.Khaki;
                                gridPokaz.Rows[rn].Cells[Config.Instance.ShowFiderPath ? "fiderpath" : "namefider"].Value = ARM.Properties.CommonResource.cTotal;
                                if (Config.Instance.ShowFiderPath)
                                {
                                    gridPokaz.Rows[rn].Cells["namefider"].Value = string.Empty;
                                    gridPokaz.Rows[rn].Cells["fiderpathFULL"].Value = ARM.Properties.CommonResource.cTotal;
                                }

                                gridPokaz.Rows[rn].Cells["drs"].Value =
                                    MainVar.DirectionToStr(Convert.ToInt32(ctr), (int)viewF.EType, isCheckSource);
                                if (cbPokaz.SelectedIndex == 1)
                                {
                                    gridPokaz.Rows[rn].Cells["zonename"].Value = string.Empty;
                                }

                                try{gridPokaz.Rows[rn].Cells["bval"].Value = string.Empty;}catch{}
                                try{gridPokaz.Rows[rn].Cells["eval"].Value = string.Empty;}catch{}
                                try{gridPokaz.Rows[rn].Cells["potr"].Value = string.Empty;}catch{}
                                try{gridPokaz.Rows[rn].Cells["koef"].Value = string.Empty;}catch{}
                                gridPokaz.Rows[rn].Cells["rcode"].Value =
                                    gridPokaz.Rows[rn].Cells["idfiders"].Value = 0;
                                gridPokaz.Rows[rn].Cells["real_potr"].Value = to;
                                grdRows.Add(gridPokaz.Rows[rn]);
                            }
                        }
                    }
                }
            }

            // The saved widths are restored only after all columns exist. needSaveColWidth is then
            // turned back on.
            MainVar.RestoreGridColumnsWidth("fViewMeterage_gridPokaz", gridPokaz);
            // Zone columns follow the check boxes. Visibility is set after the width restore, so
            // hidden columns keep their saved widths.
            if (!isTarif)
            {
                gridPokaz.Columns["zn1"].Visible = CBPokazZNO.Checked;
                gridPokaz.Columns["zn2"].Visible = CBPokazZNA.Checked;
                gridPokaz.Columns["zn3"].Visible = CBPokazZNB.Checked;
                gridPokaz.Columns["zn4"].Visible = CBPokazZNC.Checked;
            }
            else if (cbPokaz.SelectedIndex == 1)
                gridPokaz.Columns["zonename"].Visible = viewF.EType == 1 || viewF.EType == 15;
            needSaveColWidth = true;
            #endregion
        }

        /// <summary>
        /// Процедура, срабатывающая при смене выбранного дерева
        /// </summary>
        public override void TCTreeChanged()
        {
            // Channels are re-applied without a reload. The IS_FIXED check and the source list
            // check follow only when feeders are selected.
            FillCheckChannels(false);
            if (!string.IsNullOrEmpty(selFiders))
            {
                // Download информации о наличии фиксированной ночной регистрации
                rbtRegular.CheckedChanged -= rbtRegular_CheckedChanged;
                // The regular/primary switch is shown only when at least one selected feeder is
                // marked IS_FIXED. Otherwise regular is forced, and the handler is detached so no
                // refresh runs.
                panTime.Visible = (mx.GetNumber("SELECT count(*) FROM t_fidersparam WHERE idfiders in ({0}) AND paramname = 'IS_FIXED' AND val = '1'", selFiders) > 0);
                if (panTime.Visible)
                {
                    rbtRegular.Checked = isRegular;
                    rbtTech.Checked = !isRegular;
                }
                else
                {
                    rbtRegular.Checked = true;
                    rbtTech.Checked = false;
                }
                rbtRegular.CheckedChanged += rbtRegular_CheckedChanged;
                // проверяем доступность источников данных
                try
                {
                    // When the source list cannot be read, the options panel is closed and its
                    // button hidden.
                    mx.ExecQry(ds, "tblDRall", "select val, name_param from sp_list where denom = 'TYPESOURCE' ");
                }
                catch (Exception)
                {
                    if (panOptions.Visible) btnOptions_Click(btnOptions, null);
                    btnOptions.Visible = false;
                }

            }
            AdjustControls();
		}

		/// <summary>
		/// Установка параметров даты и времени
		/// </summary>
		public override void AdjustDt()
        {
            // SetDTValue runs first, so fixed dates and the fixed view are applied before the
            // controls are enabled or moved.
            SetDTValue();
			// Установка доступности элементов управления датами

			cbPokaz.Enabled = dtPokazBeg.Enabled = dtPokazEnd.Enabled = btDelMonthB_Pokaz.Enabled =
            btDelDayB_Pokaz.Enabled = btAddDayB_Pokaz.Enabled = btAddMonthB_Pokaz.Enabled =
            btDelMonthE_Pokaz.Enabled = btDelDayE_Pokaz.Enabled = btAddDayE_Pokaz.Enabled = btAddMonthE_Pokaz.Enabled =
            stmDate1.Enabled = stmDate2.Enabled = !TimeRefreshChecked;
            
            // Date controls are locked while the time refresh is on. Then, unless the dates are
            // fixed, the end moves to today; start of day falls back to the current view.
            if (!cbPokaz.Enabled)
            {
	            // With fixed dates or the info screen view, this leaves without changes unless
	            // SetDTValue failed before.
	            if (Config.Instance.fixDT || viewF.scrInfoView)
	            {
		            if (!isErr)
			            return;
	            }

				if (!Config.Instance.fixDT)
                {
                    switch (cbPokaz.SelectedIndex)
                    {
                        case 1:
                            dtPokazEnd.Value = DateTime.Now.Date;
                            break;
                        case 2:
                            // Setting index 0 raises SelectedIndexChanged, whose handler saves,
                            // adjusts the controls and refreshes.
                            cbPokaz.SelectedIndex = 0;
                            break;
                        case 3:
                            dtPokazEnd.Value = DateTime.Now.Date;
                            // A 24-hour end time moves the timed end to the next midnight, since
                            // the query adds 1440 minutes to the date. Today's date then ends at
                            // tomorrow 00:00.
                            stmDate2.Value = new TimeSpan(24, 0, 0);
                            break;
                        case 0:
                        case 4:
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Устанавливает шрифт таблиц
        /// </summary>
        public override void SetGridFont()
        {
            // The font is parsed from its string form through FontConverter. An empty setting
            // assigns null, which clears the override.
            if (!string.IsNullOrEmpty(Config.Instance.GridFont))
            {
                var tfc = new FontConverter();
                gridPokaz.StateCommon.DataCell.Content.Font =
                    (Font) tfc.ConvertFromString(Config.Instance.GridFont);
            }
            else
            {
                gridPokaz.StateCommon.DataCell.Content.Font = null;
            }
        }

        #endregion
        #region Переопределение методов базового класса
        /// <summary>
        /// Получить начальный срез
        /// </summary>
        /// <returns>возвращает значение начального среза</returns>
        protected override DateTime GetDtBeg()
        {
            // The base form gets the begin of the range from the picker as it stands, without the
            // stmDate1 time.
            return dtPokazBeg.Value;
        }

        /// <summary>
        /// Получить конечный срез
        /// </summary>
        /// <returns>возвращает значение конечного среза</returns>
        protected override DateTime GetDtEnd()
        {
            return dtPokazEnd.Value;
        }

        /// <summary>
        /// Получить заголовок для печати
        /// </summary>
        /// <returns>заголовок для печати</returns>
        protected override string GetPrintTitle()
        {
            string prefix;
            // Views 0 and 4 put only the begin date in the title, and view 1 puts both dates.
            // Views 2 and 3 both fall through to cMeteragePrint3 with both dates.
            if (cbPokaz.SelectedIndex == 0)
                prefix = string.Format(ARM.Properties.CommonResource.cMeteragePrint, dtPokazBeg.Value.ToString(MainVar.cDT), viewF.GetSelectedTreeObjectsName());
            else
                if (cbPokaz.SelectedIndex == 4)
                prefix = string.Format(ARM.Properties.CommonResource.cMeteragePrint1, dtPokazBeg.Value.ToString(MainVar.cDT), viewF.GetSelectedTreeObjectsName());

            else
                if (cbPokaz.SelectedIndex == 1)
                prefix = string.Format(ARM.Properties.CommonResource.cMeteragePrint2, dtPokazBeg.Value.ToString(MainVar.cDT), dtPokazEnd.Value.ToString(MainVar.cDT), viewF.GetSelectedTreeObjectsName());
            else
                prefix = string.Format(ARM.Properties.CommonResource.cMeteragePrint3, dtPokazBeg.Value.ToString(MainVar.cDT), dtPokazEnd.Value.ToString(MainVar.cDT), viewF.GetSelectedTreeObjectsName());
            return prefix;
        }

        /// <summary>
        /// Получить грид для печати
        /// </summary>
        /// <returns>таблица для печати</returns>
        protected override DataGridView GetCurrentGrid()
        {
            return gridPokaz;
        }

        /// <summary>
        /// Заполняет параметры для отчета в эксель
        /// </summary>
        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames,out bool useFixedColumn)
        {
            // The Excel export gets three localized report names and gridPokaz itself, without
            // fixed columns.
            reportNames = new List<string>();
            reportNames.Add("Показания");
            reportNames.Add("Показники");
            reportNames.Add("Meterage");
            dataView = gridPokaz;
            useFixedColumn = false;
        }
        

        #endregion
        #region Обработчики событий
              /// <summary>
        /// Настройка видимости и доступности элементов управления
        /// </summary>
        public override void AdjustControlsEx()
        {
            try
            {
                // Layout is suspended during the many visibility changes, and finally resumes it
                // even if a step throws.
                panFilters.SuspendLayout();
                PDRPokaz.Visible = !isGroupSelected();
                // The kW/MW unit panel appears only for map type 1.
                panUnits.Visible = eType == 1;

                switch (viewF.EType)
                {
                    case 0:
                    case 1:
                    case 15:
                        
                        // Zone check boxes are hidden for the timed period view and for the
                        // shifted start-of-day view. The latter reads a single value, so only the
                        // common tariff stays checked.
                        PZNPokaz.Visible = cbPokaz.SelectedIndex != 3 && (cbPokaz.SelectedIndex != 2 || cbPokaz.SelectedIndex == 2 && cbShiftTime.Checked == false);
                        if (cbPokaz.SelectedIndex == 2 && cbShiftTime.Checked == true)
                        {
                            CBPokazZNO.Checked = true;
                            CBPokazZNA.Checked = false;
                            CBPokazZNB.Checked = false;
                            CBPokazZNC.Checked = false;
                        }
                        break;
                    default:
                        // Map types other than 0, 1 and 15 use one zone, so the boxes for zones 2
                        // to 4 are cleared and the panel is hidden. Each box that was checked
                        // raises CheckedChanged, whose handler refreshes.
                        CBPokazZNA.Checked = false;
                        CBPokazZNB.Checked = false;
                        CBPokazZNC.Checked = false;
                        PZNPokaz.Visible = false;
                        break;
                }
                cbPokazSelIndex = cbPokaz.SelectedIndex;
                // The date panel is hidden for the current view when only the latest reading is
                // read, since that query ignores dates.
                if (cbPokaz.SelectedIndex == 0 && !useMultiBilling)
                {
                    panDt.Visible = false;
                }
                else
                {
                    panDt.Visible = true;
                }

                setPanelHeight();

                // The start time picker shows for the timed view and for shifted start of day. The
                // end time picker shows only for the timed view.
                ltm1.Visible = stmDate1.Visible = cbPokaz.SelectedIndex == 3 || (cbPokaz.SelectedIndex == 2 && cbShiftTime.Checked == true);
                ltm2.Visible = stmDate2.Visible = cbPokaz.SelectedIndex == 3;

                // The rcode filter box appears for views 1 and 2, the same views the row loop
                // filters.
                panFilterRcode.Visible = cbPokaz.SelectedIndex == 2 || cbPokaz.SelectedIndex == 1;
                
            	if (!Config.Instance.fixDT && viewF.scrInfoView == false)
                {
                    if (isGroupSelected())
                    {
                        cbPokazSelIndex = cbPokaz.SelectedIndex;
                        // Groups support only the period view. If the index was elsewhere, the
                        // handler is called by hand to refresh.
                        cbPokaz.SelectedIndex = 1;
                        if (cbPokazSelIndex != 1) cbPokaz_SelectedIndexChanged(cbPokaz, new EventArgs());
                    }
                    else
                    {
                        // Without groups, the saved index is put back, undoing any change made
                        // during this pass.
                        cbPokaz.SelectedIndex = cbPokazSelIndex;
                    }
                }
                cbPokaz.Enabled = !isGroupSelected();
                // The time pickers sit 5 pixels under the month buttons of their date row, and
                // their position is recomputed on each pass.
                stmDate1.Location = new Point(btDelDayB_Pokaz.Location.X, btDelMonthB_Pokaz.Location.Y + btDelMonthB_Pokaz.Height + 5);
                stmDate2.Location = new Point(btDelDayE_Pokaz.Location.X, btDelMonthE_Pokaz.Location.Y + btDelMonthE_Pokaz.Height + 5);
            }
            finally
            {
                panFilters.ResumeLayout();
            }
           
		}
        /// <summary>
        /// SaveDTValue stores the new index first, because AdjustControls may move the index again
        /// for groups before the refresh runs.
        /// </summary>
        private void cbPokaz_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbShiftTime.Visible = cbPokaz.SelectedIndex == 2;
            SaveDTValue();
            AdjustControls();
            RefreshData();
        }

        /// <summary>
        /// SetDTValue attaches this handler to both date pickers. The refresh is skipped for the
        /// current view without multi billing, whose query ignores dates.
        /// </summary>
        private void dtPokazBeg_ValueChanged(object sender, EventArgs e)
        {
            SaveDTValue();
	        if (cbPokaz.SelectedIndex > 0 || useMultiBilling)
            {
                RefreshData();
            }
        }

        private void clcDr_SelectChanged(object sender, EventArgs e)
        {
            // The channel choice is stored per map type, or for calculated data. After saving,
            // strDr is rebuilt with quadrants and sources.
            strDr = clcDr.GetChannelsStr;
            if (viewF.IsCalcData)
            {
                Config.Instance.metrageCalcDataDR = strDr;
            }
            else if (eType < Config.Instance.chViewMeretageParams.Length)
            {
                Config.Instance.chViewMeretageParams[eType] = strDr;
            }
            else
            {
                Config.Instance.metrageDR = strDr;
            }
            Config.Instance.Save();
            // After saving, strDr is rebuilt with quadrants and source offsets, because the saved
            // string holds only the plain channel choice.
            strDr = GetChannels(true);
            RefreshData();
        }

        private void CBPokazZN_CheckedChanged(object sender, EventArgs e)
        {
            // The leading "0" keeps strTarif a valid IN list even when no zone is checked.
            strTarif = "0";
			if (CBPokazZNO.Checked) strTarif += ",1";
			if (CBPokazZNA.Checked) strTarif += ",2";
			if (CBPokazZNB.Checked) strTarif += ",3";
			if (CBPokazZNC.Checked) strTarif += ",4";
			RefreshData();
        }

        /// <summary>
        /// Обработка собтия форматирования ячеек таблицы
        /// </summary>
        /// <param name="sender">данные о событии</param>
        /// <param name="e">e.Value - значение ячейки, e.CellStyle - параметры визуализации</param>
        private void gridPokaz_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column Tag sets the decimals, and the rcode cells of the row set the colours.
            // Total rows have rcode 0 or 1 and are coloured like any other row.
            KryptonDataGridView grid = (KryptonDataGridView) sender;
            object tag = grid.Columns[e.ColumnIndex].Tag;
            int precision = -1;
            if (tag != null)
            {
                // A column Tag holds the number of decimals; untagged columns are not formatted.
                precision = int.Parse(tag.ToString());
            }

            double val;
            // For example, with precision 3 and rounding off, 12.34567 is truncated to 12.345 and
            // then shown with the format "0.000".
            if (precision > -1 && e.Value != null && !(e.Value is DBNull) && double.TryParse(e.Value.ToString(), out val))
            {
                // Without rounding, readings are truncated to the precision first. The difference
                // columns are left as computed.
                if (!Config.Instance.useRoundAutoread && grid.Columns[e.ColumnIndex].Name != "potr" && grid.Columns[e.ColumnIndex].Name != "real_potr")
                {
                    int pow = (int)Math.Pow(10, precision);
                    e.Value = Math.Truncate((decimal)(double)e.Value * pow) / pow;
                }
                e.Value = Math.Round(double.Parse(e.Value.ToString()), precision);
                string strf = "";
                for(int i = 0; i < precision; i++)
                {
                    strf += "0";
                }
                // With SeparateDigits set, the format is prefixed with CellFormatThousands, so
                // precision 2 gives that prefix followed by "0.00".
                e.CellStyle.Format = string.Format("{0}0.{1}", Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty, strf);
            }

            // Except in the period view, the whole row takes the colour of rcode. In the period
            // view, the start cell takes rcode and the end cell rcode2.
            if (cbPokaz.SelectedIndex != 1)
            {
                if (e.RowIndex >= 0)
                {
                    Color c = e.CellStyle.BackColor;
                    // A code that maps to Color.Empty leaves the style's own background.
                    if (((KryptonDataGridView)sender)["rcode", e.RowIndex].Value != DBNull.Value)
                    {
                        c = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(((KryptonDataGridView)sender)["rcode", e.RowIndex].Value));
                    }
                    if (c != Color.Empty)
                    {
                        e.CellStyle.BackColor = c;
                    }
                }
            }
            else
            {
                if (e.RowIndex >= 0)
                {
                    Color c1 = e.CellStyle.BackColor;
                    Color c2 = e.CellStyle.BackColor;

                    if (((KryptonDataGridView)sender)["rcode", e.RowIndex].Value != DBNull.Value)
                    {
                        c1 = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(((KryptonDataGridView)sender)["rcode", e.RowIndex].Value));
                    }
                    try
                    {
                        if (((KryptonDataGridView) sender)["rcode2", e.RowIndex].Value != DBNull.Value)
                        {
                            c2 =
                                MainVar.Rcode2Color(
                                    (MainVar.Rcode)
                                        Convert.ToInt32(((KryptonDataGridView) sender)["rcode2", e.RowIndex].Value));
                        }
                    }
                    catch (Exception)
                    {
                        // Without an rcode2 column, the end cell uses the start colour.
                        c2 = c1;
                    }
                    try
                    {
                        if (c1 !=Color.Empty && (((KryptonDataGridView)sender)["bval", e.RowIndex]) != null)
                        {
                            ((KryptonDataGridView)sender)["bval", e.RowIndex].Style.BackColor = c1;
                        }
                        if (c2 != Color.Empty)
                        {
                            ((KryptonDataGridView)sender)["eval", e.RowIndex].Style.BackColor = c2;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Load runs in this order: set the view, load channels, let LoadSourceTypes fill cbListS
        /// and set panPred, then call GetChannels. This way strDr and selSource already reflect the
        /// sources before the first refresh.
        /// </summary>
        private void fViewMeterage_Load(object sender, EventArgs e)
        {
            try
            {
                if (!Config.Instance.fixDT && viewF.scrInfoView == false)
                {
                    cbPokaz.SelectedIndex = Config.Instance.MetrageCbPokazSelIndex;
                }
                else
                {
                    SetDTValue();
                }
            }
            catch (Exception)
            {
                // A saved index that is out of range falls back to the period view.
                cbPokaz.SelectedIndex = 1;
            }
            FillCheckChannels(true);

            MainVar.LoadSourceTypes(true, cbListS, MainVar.SourceGroup.All, true, panPred);

            strDr = GetChannels(true);

            if (Config.Instance.saveWins)
            {
                // Restoring the zone boxes raises CheckedChanged for each box that changes.
                // strTarif is rebuilt just below in any case.
                CBPokazZNO.Checked = Config.Instance.z3T;
                CBPokazZNA.Checked = Config.Instance.z3Ta;
                CBPokazZNB.Checked = Config.Instance.z3Tb;
                CBPokazZNC.Checked = Config.Instance.z3Tc;
            }

            strTarif = "0";
			if (CBPokazZNO.Checked) strTarif += ",1";
			if (CBPokazZNA.Checked) strTarif += ",2";
			if (CBPokazZNB.Checked) strTarif += ",3";
			if (CBPokazZNC.Checked) strTarif += ",4";

            // Both calendars mark today as their current date.
            dtPokazBeg.CalendarTodayDate = DateTime.Today;
            dtPokazEnd.CalendarTodayDate = DateTime.Today;
            AdjustControls();
            if (Config.Instance.saveWins)
            {
                (MainVar.useMW ? rbMW : rbKW).Checked = true;
            }
        }


        /// <summary>
        /// Saves the view index and the four zone choices, which Load restores with saveWins.
        /// </summary>
        private void fViewMeterage_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.Instance.MetrageCbPokazSelIndex = cbPokaz.SelectedIndex;
            Config.Instance.z3T = CBPokazZNO.Checked;
            Config.Instance.z3Ta = CBPokazZNA.Checked;
            Config.Instance.z3Tb = CBPokazZNB.Checked;
            Config.Instance.z3Tc = CBPokazZNC.Checked;
            Config.Instance.Save();
        }

        private void gridPokaz_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Widths are saved only when not suppressed and at least one column exists, so
            // clearing the grid does not overwrite the stored layout.
            if (needSaveColWidth && gridPokaz.Columns.Count > 0)
            {
                MainVar.SaveGridColumnsWidth("fViewMeterage_gridPokaz", gridPokaz);
            }
        }

        /// <summary>
        /// After sorting, total rows are removed. Header click then puts them back at the top or
        /// bottom.
        /// </summary>
        private void gridPokaz_Sorted(object sender, EventArgs e)
        {
            // Удаляем из таблицы записи итогов
            foreach (DataGridViewRow row in grdRows)
            {
                gridPokaz.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Reversing before inserting each row at index 0 keeps the prior order at the top: [A, B]
        /// reversed to [B, A], then inserting B and then A at 0 gives A, B. Reverse changes grdRows
        /// itself, so the next click starts from [B, A].
        /// </summary>
        private void gridPokaz_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Перебрасываем записи с итогами наверх или вниз
                if (Config.Instance.ShowTotalInTop) grdRows.Reverse();
                foreach (DataGridViewRow row in grdRows)
                {
                    if (Config.Instance.ShowTotalInTop) gridPokaz.Rows.Insert(0, row);
                    else gridPokaz.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// When either value is empty, the comparison is marked handled with the default SortResult
        /// of 0, so the two cells count as equal.
        /// </summary>
        private void gridPokaz_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Записи с итогами в сортировке не учитываем
            if ((Convert.ToString(e.CellValue1) == String.Empty) || (Convert.ToString(e.CellValue2) == String.Empty))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The unit flag is global in MainVar, so this choice also applies to other views that read
        /// useMW.
        /// </summary>
        private void rbKW_CheckedChanged(object sender, EventArgs e)
        {
            MainVar.useMW = !rbKW.Checked;
            RefreshData();
        }

	    private void btLegend_Click(object sender, EventArgs e)
	    {
		    // The legend opens modeless, owned by the main window.
		    ViewForms.ColorLegend form = new ViewForms.ColorLegend();
		    form.Owner = (Form) mainW;
		    form.Show();
	    }

	    private void rbtRegular_CheckedChanged(object sender, EventArgs e)
	    {
		    // The choice is remembered in isRegular before the refresh, so TCTreeChanged can
		    // restore it later.
		    isRegular = rbtRegular.Checked;
            RefreshData();
        }

        /// <summary>
        /// Both time pickers share this handler. The times are saved into the fixed-date fields
        /// before the refresh.
        /// </summary>
        private void stmTime_ValueChanged(object sender, EventArgs e)
        {
            SaveDTValue();
            RefreshData();
        }

        /// <summary>
        /// Activation casts the MDI parent to MainW, enables its legend menu and redraws its menu.
        /// </summary>
        private void fViewMeterage_Activated(object sender, EventArgs e)
        {
            (((MainW)MdiParent).mnLegend).Enabled = true;
            ((MainW)MdiParent).RefreshMenu();
        }
        
        #endregion

        private void cbAllDS_CheckedChanged(object sender, EventArgs e)
        {
            
            RefreshData();
        }

        /// <summary>
        /// In fixed-date or info-screen mode, the view and dates come from viewF's fix fields.
        /// Otherwise only the saved view index is applied.
        /// </summary>
        private void SetDTValue()
        {
            bool Tomorrow = false;
            try
            {
                if (Config.Instance.fixDT || viewF.scrInfoView)
                {
                    // Handlers are detached while fixed dates are applied, so each change does not
                    // refresh. Only the latest view refreshes once at the end.
                    dtPokazBeg.ValueChanged -= dtPokazBeg_ValueChanged;
                    dtPokazEnd.ValueChanged -= dtPokazBeg_ValueChanged;
                    cbPokaz.SelectedIndexChanged -= cbPokaz_SelectedIndexChanged;
                    // Fixed types map to views: day and dayshift to 2, month, period and year to
                    // 1, lastval to 0, and periodshift to 3.
                    if (viewF.fixType == Convert.ToInt32(dtType.day))
                    {
                        cbPokaz.SelectedIndex = 2;
                        dtPokazBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.month))
                    {
                        cbPokaz.SelectedIndex = 1;
                        dtPokazBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPokazEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);

                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.period))
                    {
                        cbPokaz.SelectedIndex = 1;
                        dtPokazBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPokazEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);

                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.year))
                    {
                        cbPokaz.SelectedIndex = 1;
                        dtPokazBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPokazEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);

                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.lastval))
                    {
                        cbPokaz.SelectedIndex = 0;
                        Tomorrow = true;

                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.dayshift))
                    {
                        cbPokaz.SelectedIndex = 2;
                        dtPokazBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                    }
                    if (viewF.fixType == Convert.ToInt32(dtType.periodshift))
                    {
                        cbPokaz.SelectedIndex = 3;
                        dtPokazBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPokazEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                        // Setting stmDate1 saves both times, so the end time is read first.
                        TimeSpan end = new TimeSpan(viewF.fixH2, viewF.fixMM2, 0);
                        stmDate1.Value = new TimeSpan(viewF.fixH1, viewF.fixMM1, 0);
                        stmDate2.Value = end;
                    }

                    dtPokazBeg.ValueChanged += dtPokazBeg_ValueChanged;
                    dtPokazEnd.ValueChanged += dtPokazBeg_ValueChanged;
                    cbPokaz.SelectedIndexChanged += cbPokaz_SelectedIndexChanged;
                    // For lastval, the handlers are attached again first, and then the change
                    // handler is called by hand, so the view adjusts and refreshes once.
                    if (Tomorrow)
                    {
                        cbPokaz.SelectedIndex = 0;
                        cbPokaz_SelectedIndexChanged(cbPokaz, null);
                    }
                }
                else
                {
                    cbPokaz.SelectedIndex = Config.Instance.MetrageCbPokazSelIndex;
                }
            }
            catch (Exception)
            {
                // The catch detaches and then attaches each handler. A handler that was detached
                // when the exception hit, and one that was still attached, both end with exactly
                // one subscription, because removing a handler that is not attached does nothing.
                // Invalid fix fields, such as day 31 in a 30-day month, make new DateTime throw
                // and lead here.
                isErr = true;
                cbPokaz.SelectedIndex = 0;
                dtPokazBeg.ValueChanged -= dtPokazBeg_ValueChanged;
                dtPokazEnd.ValueChanged -= dtPokazBeg_ValueChanged;
                cbPokaz.SelectedIndexChanged -= cbPokaz_SelectedIndexChanged;
                dtPokazBeg.ValueChanged += dtPokazBeg_ValueChanged;
                dtPokazEnd.ValueChanged += dtPokazBeg_ValueChanged;
                cbPokaz.SelectedIndexChanged += cbPokaz_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// In fixed mode, the current view and its dates are written back into viewF. View 4 writes
        /// nothing, so the previous fixType stays. Otherwise only the view index is stored in
        /// Config.
        /// </summary>
        private void SaveDTValue()
        {
            if (Config.Instance.fixDT)
            {
                if (cbPokaz.SelectedIndex == 0)
                {
                    // View 0 stores only the begin date as lastval.
                    viewF.fixType = Convert.ToInt32(dtType.lastval);
                    viewF.fixD1 = dtPokazBeg.Value.Day;
                    viewF.fixM1 = dtPokazBeg.Value.Month;
                    viewF.fixY1 = dtPokazBeg.Value.Year;

                }
                if (cbPokaz.SelectedIndex == 1)
                {
                    viewF.fixType = Convert.ToInt32(dtType.period);
                    viewF.fixD1 = dtPokazBeg.Value.Day;
                    viewF.fixM1 = dtPokazBeg.Value.Month;
                    viewF.fixY1 = dtPokazBeg.Value.Year;
                    viewF.fixD2 = dtPokazEnd.Value.Day;
                    viewF.fixM2 = dtPokazEnd.Value.Month;
                    viewF.fixY2 = dtPokazEnd.Value.Year;
                }
                if (cbPokaz.SelectedIndex == 2)
                {
                    viewF.fixType = Convert.ToInt32(dtType.day);
                    viewF.fixD1 = dtPokazBeg.Value.Day;
                    viewF.fixM1 = dtPokazBeg.Value.Month;
                    viewF.fixY1 = dtPokazBeg.Value.Year;
                }
                if (cbPokaz.SelectedIndex == 3)
                {
                    // The timed view also stores both times as hours and minutes, which SetDTValue
                    // reads back for periodshift.
                    viewF.fixType = Convert.ToInt32(dtType.periodshift);
                    viewF.fixD1 = dtPokazBeg.Value.Day;
                    viewF.fixM1 = dtPokazBeg.Value.Month;
                    viewF.fixY1 = dtPokazBeg.Value.Year;
                    viewF.fixD2 = dtPokazEnd.Value.Day;
                    viewF.fixM2 = dtPokazEnd.Value.Month;
                    viewF.fixY2 = dtPokazEnd.Value.Year;
                    viewF.fixH1 = stmDate1.Value.Hours;
                    viewF.fixMM1 = stmDate1.Value.Minutes;
                    viewF.fixH2 = stmDate2.Value.Hours;
                    viewF.fixMM2 = stmDate2.Value.Minutes;
                    viewF.fixH1 = stmDate1.Value.Hours;
                    viewF.fixMM1 = stmDate1.Value.Minutes;
                    viewF.fixH2 = stmDate2.Value.Hours;
                    viewF.fixMM2 = stmDate2.Value.Minutes;
                }
            }
            else
            {
                Config.Instance.MetrageCbPokazSelIndex = cbPokaz.SelectedIndex;
            }
        }

        private void cbListS_DataSourcesListSelect(object sender, EventArgs e)
        {
            // A source change reuses the channel handler. The channel choice is saved again, and
            // strDr is rebuilt with the new source offsets before the refresh.
            clcDr_SelectChanged(clcDr, null);
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            // Each click flips the button orientation, and the options panel is shown only when it
            // points left.
            btnOptions.Orientation = btnOptions.Orientation == VisualOrientation.Right ? VisualOrientation.Left : VisualOrientation.Right;
            panOptions.Visible = btnOptions.Orientation == VisualOrientation.Left;

        }

        /// <summary>
        /// For example, with heights 95 and 120, the timed view gets 120. The scroll bar height is
        /// added when the preferred width minus 4 is at least the current width.
        /// </summary>
        private void setPanelHeight()
        {
            // A zero height means construction has not finished, so the layout is left alone.
            if (panFiltersHeight == 0)
            {
                return;
            }

            // The panel is taller when a time picker is shown. A horizontal scroll bar height is
            // added when the content is wider than the panel.
            panFilters.Height = (cbPokaz.SelectedIndex == 3 || (cbPokaz.SelectedIndex == 2 && cbShiftTime.Checked == true) ? panFiltersHeightTime : panFiltersHeight) + (panFilters.PreferredSize.Width - 4 >= panFilters.Width ? SystemInformation.HorizontalScrollBarHeight : 0);
        }

        private void fViewMeterage_Resize(object sender, EventArgs e)
        {
            // A resize can change whether the content fits the panel's width, so the height is
            // recomputed.
            setPanelHeight();
        }

        private void gridPokaz_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void ckbFilterRCode_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

  
    

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Each path-level item keeps its level in Tag. A null Tag converts to 0 through
            // Convert.ToInt32, which shows the full path.
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            if (gridPokaz.Columns["fiderpath"] != null)
            {
                SetTreePathShortByLevel(gridPokaz, PathLevelVisible);
            }
        }

        /// <summary>
        /// Column indexes are read from gridPokaz while rows are read from Grd, and the callers
        /// here pass gridPokaz. It needs fiderpathFULL, which exists only when ShowFiderPath is
        /// set.
        /// </summary>
        public void SetTreePathShortByLevel(DataGridView Grd, int lv)
        {
            
            int expInd = gridPokaz.Columns["fiderpathFULL"].Index;
            int expTrg = gridPokaz.Columns["fiderpath"].Index;
            for (int ind = 0; ind < Grd.RowCount; ind++)
            {
                string expVal = Grd.Rows[ind].Cells[expInd].Value.ToString();
                // The path separator is the whole DIV_FOR_PATH value, as fgetfiderpath joins the levels with it.
                string[] path = expVal.Split(new[] { fgetfiderpathSlash }, StringSplitOptions.None);
                string pathVal = expVal;
                // Only the last lv levels are shown; lv = 0 shows the full path. For example,
                // "A/B/C/D" with lv 2 gives "C/D".
                if (path.Length > 1 & path.Length > lv & lv != 0)
                {
                    pathVal = "";
                    for (int i = path.Length - lv; i < path.Length; i++)
                    {
                        pathVal = pathVal + path[i] + fgetfiderpathSlash;
                    }

                    // The loop leaves a trailing separator, which is cut off here: "C/D/" becomes
                    // "C/D".
                    if (pathVal.Length > 1)
                        pathVal = pathVal.Substring(0, pathVal.Length - fgetfiderpathSlash.Length);
                }
                else
                {
                    pathVal = expVal;
                }
                Grd.Rows[ind].Cells[expTrg].Value = pathVal;
            }

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            if (gridPokaz.Columns["fiderpath"] != null)
            {
                SetTreePathShortByLevel(gridPokaz, PathLevelVisible);
            }
        }

        /// <summary>
        /// Separator for feeder paths. The constructor replaces it with DIV_FOR_PATH.
        /// </summary>
        string fgetfiderpathSlash = "/";

        private void gridPokaz_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {

        }

        private void cntMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // On opening, the path-level item whose Tag equals PathLevelVisible is checked and the
            // other tagged items are cleared. Untagged items are left as they are.
            for (int i = 0; i < (cntMenu.Items[0] as ToolStripMenuItem).DropDownItems.Count; i++)
            {
                ToolStripMenuItem m = (cntMenu.Items[0] as ToolStripMenuItem).DropDownItems[i] as ToolStripMenuItem;
                if(m.Tag != null)
                {
                    m.Checked = false;
                    if (m.Tag?.ToString() == PathLevelVisible.ToString()) m.Checked = true;
                }

            }
        }

        /// <summary>
        /// Number of trailing path levels shown, where 0 means the full path. It is set by the menu
        /// items and kept across refreshes.
        /// </summary>
        int  PathLevelVisible = 0;
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            if (gridPokaz.Columns["fiderpath"] != null)
            {
                SetTreePathShortByLevel(gridPokaz, PathLevelVisible);
            }
        }

        private void ToolStripMenuItemAll_Click(object sender, EventArgs e)
        {
        
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            if (gridPokaz.Columns["fiderpath"] != null)
            {
                SetTreePathShortByLevel(gridPokaz, PathLevelVisible);
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            PathLevelVisible = Convert.ToInt32((sender as ToolStripMenuItem).Tag?.ToString());
            if (gridPokaz.Columns["fiderpath"] != null)
            {
                SetTreePathShortByLevel(gridPokaz, PathLevelVisible);
            }
        }

        private void cbShiftTime_CheckedChanged(object sender, EventArgs e)
        {
            // AdjustControlsEx is called directly, so the zone boxes, time pickers and panel
            // height follow the shift choice before the refresh.
            AdjustControlsEx();
            RefreshData();
        }
    }
}

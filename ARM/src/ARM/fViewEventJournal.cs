/*
 * Shows the event journal of the points selected in the view tree in one read-only grid, filtered
 * by a date window and an event category, and builds a voltage-quality report over the same
 * window. The constructor checks once whether d_jurnal has info and duration columns, and without
 * duration it drops the categories that need it. SetDTValue runs on both Load and Activated and
 * restores the date type, dates and category. Each date or category change saves the choice to
 * Config and calls RefreshData. RefreshTextData queries d_Jurnal into the shared DataSet, rebuilds
 * the grid columns by hand and copies the rows in; for event pairs it appends three total rows,
 * and category 6 hands the grid to doRep. needSaveColWidth is shared by every grid rebuild, so
 * saved column widths are only written after RestoreGridColumnsWidth has applied them.
 */
namespace ARM
{
    using ComponentFactory.Krypton.Toolkit;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Event journal view built on the shared view-form base, which supplies mx, ds, selFiders,
    /// selLinks, viewF and the refresh entry points used here.
    /// </summary>
    public class fViewEventJournal : fBaseViewForm
    {
        /// <summary>
        /// Set only when SetDTValue throws while restoring dates. AdjustDt then resets the dates to
        /// the present even with fixed or shared dates on. Nothing in this class clears it again.
        /// </summary>
        private bool isErr;
        /// <summary>
        /// True when d_jurnal has an info column. It decides whether info is selected by the
        /// journal query and whether the grid gets an info column.
        /// </summary>
        private bool isEvInfo;
        /// <summary>
        /// True when d_jurnal has a duration column. Without it the last three categories are
        /// removed, durations are not recalculated and the quality report is not built.
        /// </summary>
        private bool isDuration;
        /// <summary>
        /// Designer height of the filter panel. setPanelHeight always adds the scrollbar height to
        /// this base value, so the panel cannot keep growing on repeated resizes.
        /// </summary>
        private int panFiltersHeight;
        private IContainer components;
        private KryptonPanel panFilters;
        private KryptonLabel kryptonLabel10;
        private PelleLia.DateChangeButton btAddMonthE_Jur;
        private PelleLia.DateChangeButton btAddDayE_Jur;
        private PelleLia.DateChangeButton btDelDayE_Jur;
        private PelleLia.DateChangeButton btDelMonthE_Jur;
        private PelleLia.DateChangeButton btAddMonthB_Jur;
        private PelleLia.DateChangeButton btAddDayB_Jur;
        private PelleLia.DateChangeButton btDelDayB_Jur;
        private PelleLia.DateChangeButton btDelMonthB_Jur;
        private KryptonLabel labJrBeg;
        private KryptonLabel labJrEnd;
        private KryptonDataGridView gridJur;
        private KryptonLabel kryptonLabel1;
        /// <summary>
        /// Event category. Index 0 is all events, 1 to 4 are filtered code lists, 5 is event pairs,
        /// 6 is the quality report and 7 is the last category. RefreshTextData switches on the
        /// index itself, not on the caption.
        /// </summary>
        private KryptonComboBox cbType;
        /// <summary>
        /// End of the date window, inclusive. Every query adds one day and compares with '&lt;', so
        /// the whole end day is included.
        /// </summary>
        private KryptonDateTimePicker dtJourEnd;
        /// <summary>
        /// Start of the date window. In month mode its handler snaps it to day 1 of its month.
        /// </summary>
        private KryptonDateTimePicker dtJourBeg;
        private KryptonPanel panTypeDt;
        private KryptonPanel panDt;
        private KryptonPanel panCategory;
        /// <summary>
        /// Date type: 0 day, 1 month, 2 period, 3 last value. SaveDTValue, SetDTValue, AdjustDt and
        /// the date handlers all use these same index meanings.
        /// </summary>
        private KryptonComboBox cbTypeJurDate;
        /// <summary>
        /// Kept false while columns are cleared, added or restored, and true the rest of the time.
        /// gridJur_ColumnWidthChanged only saves widths while it is true.
        /// </summary>
        private bool needSaveColWidth = true;

        /// <summary>
        /// The three arguments go unchanged to the base form. The base form sets up the data
        /// manager and the main window and view references used by the rest of the class.
        /// </summary>
        public fViewEventJournal(DM _dm, object _mainW, object _viewF) : base(_dm, _mainW, _viewF)
        {
            // Must come first: the lines after it read panFilters.Height and write cbType items
            // that only exist once the designer code has run.
            this.InitializeComponent();
            // Read before the form is resized, so it is the designer value that setPanelHeight
            // uses as its base.
            this.panFiltersHeight = this.panFilters.Height;
            // The schema is checked only once, when the form is built. A column added to d_jurnal
            // later is not picked up until the form is opened again.
            this.isEvInfo = _dm.IsFieldExists("d_jurnal", "info");
            this.isDuration = _dm.IsFieldExists("d_jurnal", "duration");
            // SetLang writes cbType.Items[5..7], so it must run while all eight items still exist,
            // that is, before the removal below.
            this.SetLang();
            // Without a duration column the event-pair list, the quality report and the last
            // category are dropped. RefreshTextData and SetDTValue still compare SelectedIndex
            // with 5, 6 and 7, so those indexes must keep their meaning.
            if (!this.isDuration)
            {
                // Items are removed from the highest index down so each RemoveAt still finds its
                // item; removing 5 first would shift 6 and 7 down. SetLang has already run and
                // writes indexes 5 to 7, so it must stay before this removal.
                this.cbType.Items.RemoveAt(7);
                this.cbType.Items.RemoveAt(6);
                this.cbType.Items.RemoveAt(5);
            }
        }

        /// <summary>
        /// Overwrites the designer captions in place, by index, with resource strings for the
        /// current language. The item count from InitializeComponent must still be complete,
        /// because assigning to a ComboBox item index past the end throws.
        /// </summary>
        public void SetLang()
        {
            // kryptonLabel10 is the caption above the date type combo in panTypeDt.
            this.kryptonLabel10.Text = Properties.CommonResource.lblDateType;
            // The four date type captions follow the index order 0 day, 1 month, 2 period, 3 last
            // value that the date code relies on.
            this.cbTypeJurDate.Items[0] = Properties.CommonResource.cbDay;
            this.cbTypeJurDate.Items[1] = Properties.CommonResource.cbMonth;
            this.cbTypeJurDate.Items[2] = Properties.CommonResource.cbPeriod;
            this.cbTypeJurDate.Items[3] = Properties.CommonResource.cbLastValue;

            // Captions for categories 0 to 4. The filter for each one is chosen by index in
            // RefreshTextData, so changing the caption order here would not change which filter
            // runs.
            this.cbType.Items[0] = Properties.CommonResource.cAll;
            this.cbType.Items[1] = Properties.CommonResource.cbCritic;
            this.cbType.Items[2] = Properties.CommonResource.cbParametr;
            this.cbType.Items[3] = Properties.CommonResource.cbParLan;
            this.cbType.Items[4] = Properties.CommonResource.cbCommun;
            this.cbType.Items[5] = Properties.CommonResource.cbEventsPair;
            // The report caption is built from two resource strings: the report word and the
            // quality-parameter name in single quotes.
            this.cbType.Items[6] = Properties.CommonResource.cReportSingle + " '" + Properties.CommonResource.cQualityParams + "'";
            this.cbType.Items[7] = Properties.CommonResource.cbPushEvents;
        }

        /// <summary>
        /// Always reports text mode to the base form, and RefreshTextData supplies the content.
        /// </summary>
        public override bool isTxtMode() => 
            true;

        public override void RefreshTextData()
        {
            // Reused for the index returned by each Columns.Add, so the width and visibility set
            // after each add apply to that new column.
            int colIndex;
            string serialField = ", '0' as serial";
            // Default serial caption. Case 1 and case 2 of the serial switch replace it with their
            // own captions.
            string serialCaption = Properties.CommonResource.LSer;
            bool showSerial = false;
            // Serial selector read by the switch further down: 0 is the meter's serial, 1 its
            // BILLING_SERIAL parameter and 2 the point's eiccode. Any other value ends the refresh
            // without changing the grid.
            int selectColSN = Config.Instance.SelectColSN;
            // -1 means the serial column has never been chosen. The choice is then derived from
            // ShowBillSer (1 = billing serial, 0 = meter serial) and stored, so this runs only
            // once.
            if (selectColSN == -1)
            {
                // Before a choice is stored, showing the billing serial also turns on the serial
                // column.
                Config.Instance.ShowColSN = Config.Instance.ShowColSN || Config.Instance.ShowBillSer;
                selectColSN = Config.Instance.ShowBillSer ? 1 : 0;
                // Storing the derived value means the -1 branch is not taken again on later
                // refreshes.
                Config.Instance.SelectColSN = selectColSN;
            }
            // The end date is widened by one day and compared with '<', so the whole last day is
            // included. This same window is used by every query below.
            if ((this.mx.ExecQryNE("select dt_end from t_schet where idFiders in ({0}) and dt_end >= {1} and dt_end < {2} \r\n ", new object[] { this.selFiders, MainVar.DateToDateTimeFormat(this.dtJourBeg.Value), MainVar.DateToDateTimeFormat(this.dtJourEnd.Value.AddDays(1.0)) }).Rows.Count > 0) || Config.Instance.ShowColSN)
            {
                // The serial column is shown if any meter of the selected points has its dt_end
                // inside the window, or if ShowColSN is on. With a meter ended inside the window,
                // the events of one point can belong to two meters, because the join ties each
                // event to the meter valid at its time.
                showSerial = true;
            }
            // Everything up to the grid filling is inside this try, so a failed query, a bad
            // number or an exception from doRep all end in the fallback handler below.
            try
            {
                // Goes after the outer alias jur, so it can filter on the computed gostcode and on
                // the tp alias, which do not exist as columns in the inner tables.
                string whereClause = "";
                // Appended straight after f.idfiders in the select list, so every value must begin
                // with a comma.
                string extraFields = "";
                // Chosen from the schema flags after the switch. When both flags are set it
                // repeats info and duration, which the pair categories also put in extraFields.
                string infoFields = "";
                // A SelectedIndex of -1, with nothing selected, matches no case. All three strings
                // then stay empty and the unfiltered journal is loaded, as in case 0.
                switch (this.cbType.SelectedIndex)
                {
                    case 0:
                        // All events: no outer filter and no extra fields.
                        whereClause = "";
                        extraFields = "";
                        break;

                    case 1:
                        // Categories 1 to 4 share idsob >= 0, which keeps out the negative codes
                        // that category 7 lists. Their code lists overlap: 109 to 114 appear in
                        // both 1 and 3, 116 in both 1 and 2, and 60 in both 2 and 4.
                        whereClause = "where idsob >= 0 and gostcode in (1,2,10,11,13,15,17,12,16,14,103,116,117,118,119,120,121, 109,110,111,112,113,114)";
                        extraFields = "";
                        break;

                    case 2:
                        // Same shape as category 1 with a different gostcode list. gostcode here
                        // is the value computed per event by fgetsobgostcode, not a stored column.
                        whereClause = "where idsob >= 0 and gostcode in (19,20,21,22,23,24,30,31,32,33,34,50,51,60,100,116,122)";
                        extraFields = "";
                        break;

                    case 3:
                        // Codes 105 to 115 in one list. An event matching several categories shows
                        // under each of them.
                        whereClause = "where idsob >= 0 and gostcode in (105,106,107,108,109,110,111,112,113,114,115)";
                        extraFields = "";
                        break;

                    case 4:
                        // Only two codes. Like the other filtered categories, it also requires
                        // idsob >= 0.
                        whereClause = "where idsob >= 0 and gostcode in (60, 101)";
                        extraFields = "";
                        break;

                    case 5:
                        // The pair codes are matched twice: with idtypeschet 0 against gostcode,
                        // and with the meter's own type (tp) against idsob.
                        whereClause = "where (gostcode in (select distinct evStart from sp_events_pair where idtypeschet=0) OR gostcode in (select distinct evEnd from sp_events_pair where idtypeschet=0)) \r\n      OR (idsob in (select distinct evStart from sp_events_pair where idtypeschet = tp) OR idsob in (select distinct evEnd from sp_events_pair where idtypeschet = tp))";
                        // tp, the meter type, is needed because the where clause compares
                        // sp_events_pair.idtypeschet with it. duration and info feed the duration
                        // formatting and the footer sum.
                        extraFields = ", duration, info, s.idtypeschet as tp ";
                        break;

                    case 6:
                        whereClause = "where (idsob in (select distinct evStart from sp_events_pair where idtypeschet = tp) OR idsob in (select distinct evEnd from sp_events_pair where idtypeschet = tp))";
                        // The report category selects info under the name info2. doRep runs its
                        // own queries, so this select list is only assembled here and not used to
                        // fill the grid.
                        extraFields = ", duration, info as info2, s.idtypeschet as tp ";
                        break;

                    case 7:
                        // This category lists only events whose code is below -1.
                        whereClause = "where idsob < -1";
                        // Only the idsob range decides this category. gostcode is not looked at.
                        extraFields = "";
                        break;
                }
                // duration is only selected here together with info. A table with duration but no
                // info gets neither from this string.
                if (this.isEvInfo && this.isDuration)
                {
                    infoFields = ", info,duration ";
                }
                else if (this.isEvInfo)
                {
                    infoFields = ", info ";
                }
                // Names keyed by idfiders. Where a point has an entry, that name is written into
                // the FiderPath cell in place of the placement path.
                Dictionary<int, string> viewLinks = this.selLinks;
                // CalcEventsDuration runs per point before the journal query so that the duration
                // values read below are already filled in. One failing point is reported and the
                // rest still run.
                if ((this.cbType.SelectedIndex == 5) && this.isDuration)
                {
                    // Local copies of the window. dateEnd is the day after the end date, so
                    // CalcEventsDuration sees the same half-open window as the journal query.
                    DateTime beg = this.dtJourBeg.Value;
                    DateTime end = this.dtJourEnd.Value;
                    DateTime dateEnd = end.AddDays(1.0);
                    string fiders = this.selFiders;
                    // selFiders is a comma-separated list of point ids, the same text that is
                    // placed into the IN lists of the queries.
                    char[] separator = new char[] { ',' };
                    // RemoveEmptyEntries skips a trailing or doubled comma in selFiders. Any other
                    // non-numeric entry makes int.Parse throw to the outer handler.
                    foreach (string fiderText in fiders.Split(separator, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Parsed outside the inner try, so a bad id stops the whole refresh
                        // instead of being reported per point.
                        int idFider = int.Parse(fiderText);
                        try
                        {
                            // The window is passed as dates here, while the serial probe used the
                            // date-time format. The result of the call is not read.
                            this.mx.ExecCommandNE("select {3}CalcEventsDuration({0},{1},{2})", new object[] { idFider, MainVar.DateToDateFormat(beg), MainVar.DateToDateFormat(dateEnd), MainVar.GetDbPrefix() });
                        }
                        catch (Exception exception)
                        {
                            // One message box per failing point, so a failure common to all points
                            // shows as many boxes as there are points.
                            MessageBox.Show(Properties.CommonResource.cError + ": " + exception.Message + " " + Properties.CommonResource.cLine + ": " + exception.Source, Properties.CommonResource.cError + " CalcEventsDuration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                // The quality report replaces the journal grid entirely and needs the duration
                // column. Without it, category 6 leaves the grid unchanged.
                if (this.cbType.SelectedIndex == 6)
                {
                    // Category 6 never reaches the journal query below, so the rest of this branch
                    // only runs for the other categories.
                    if (this.isDuration)
                    {
                        // doRep clears the grid columns and builds its own layout. It recalculates
                        // durations itself, so the recalculation above is not repeated for
                        // category 6.
                        this.doRep();
                    }
                }
                else
                {
                    // The two journal queries differ only in the serial column. This one leaves it
                    // out, and no serial grid column is added below.
                    if (!showSerial)
                    {
                        // Each event is joined to the meter whose dt_start to dt_end, with an open
                        // end read as 2099, covers the event time. descr and gostcode are computed
                        // per event by database functions from point, code and time, and the outer
                        // filter {3} is applied to the jur alias. FuncPrefix goes before each
                        // function name.
                        if (!this.mx.ExecQryNE(this.ds, "d_Jurnal", "select * from (select {6}fgetfiderpath(j.idFiders, 0) as FiderPath, \r\n    f.NameFider, j.dt, j.IDSOB, \r\n    {6}fGetSobDescr(j.idFiders,j.idsob,j.dt) as descr, \r\n    {6}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode, f.idfiders{4}{5} \r\n    FROM d_Jurnal j, t_fiders f,  t_schet s  WHERE j.idfiders=f.idfiders and f.idfiders=s.idfiders  and j.idFiders in ({0}) \r\n    and j.dt>={1} and j.dt<{2} and j.dt>=s.dt_start and j.dt<=coalesce(dt_end, '01.01.2099')) jur {3} order by dt", new object[] { this.selFiders, MainVar.DateToDateFormat(this.dtJourBeg.Value), MainVar.DateToDateFormat(this.dtJourEnd.Value.AddDays(1.0)), whereClause, extraFields, infoFields, MainVar.FuncPrefix }))
                        {
                            // A failed query throws a plain exception so that control passes to
                            // the fallback handler. The message box then shows the generic
                            // exception text.
                            throw new Exception();
                        }
                    }
                    else
                    {
                        // The template already has a comma before {7}, so each serialField below
                        // starts without one and must produce a column named serial.
                        switch (selectColSN)
                        {
                            case 0:
                                // Case 0 keeps the default LSer caption.
                                serialField = " s.serial";
                                break;

                            case 1:
                                // A correlated subquery per row. A meter without that parameter
                                // yields null, which ToString turns into an empty cell further
                                // down.
                                serialField = " (select val from t_schetparam  where idschet = s.idschet and paramname = 'BILLING_SERIAL') as serial";
                                serialCaption = Properties.CommonResource.lSerBill;
                                break;

                            case 2:
                                // The code of the point itself, not of the meter, so every meter
                                // of one point shows the same value.
                                serialField = "f.eiccode as serial";
                                serialCaption = Properties.CommonResource.lEICCode;
                                break;

                            // An unknown serial selector leaves the grid as it was, with no error
                            // shown.
                            default:
                                // Leaves the grid showing the previous layout. needSaveColWidth
                                // has not been changed yet at this point.
                                return;
                        }
                        // Same join and filters as the query without serial, with the chosen
                        // serial expression added as {7}.
                        if (!this.mx.ExecQryNE(this.ds, "d_Jurnal", "select * from (select {6}fgetfiderpath(j.idFiders, 0) as FiderPath,\r\n   f.NameFider, j.dt, j.IDSOB,\r\n   {6}fGetSobDescr(j.idFiders,j.idsob,j.dt) as descr,\r\n   {6}fgetsobgostcode(j.idFiders,j.idsob,j.dt) as gostcode, f.idfiders, {7}{4}{5}\r\n   FROM d_Jurnal j, t_fiders f, t_schet s  WHERE j.idfiders=f.idfiders and f.idfiders=s.idfiders and j.idFiders in ({0}) \r\n   and j.dt>={1} and j.dt<{2}  and j.dt>=s.dt_start and j.dt<=coalesce(dt_end, '01.01.2099')) jur {3} order by dt", new object[] { this.selFiders, MainVar.DateToDateFormat(this.dtJourBeg.Value), MainVar.DateToDateFormat(this.dtJourEnd.Value.AddDays(1.0)), whereClause, extraFields, infoFields, MainVar.FuncPrefix, serialField }))
                        {
                            throw new Exception();
                        }
                    }
                    // Rebuilding the columns fires ColumnWidthChanged. The flag stops those events
                    // from overwriting the saved widths until RestoreGridColumnsWidth has applied
                    // them.
                    this.needSaveColWidth = false;
                    // The grid is filled row by row, not bound. Turning auto columns off keeps the
                    // bound fallback layout from coming back.
                    this.gridJur.AutoGenerateColumns = false;
                    // Clearing the grid can throw when it is still bound from the fallback or
                    // report layout. The error is ignored and the columns are rebuilt anyway.
                    try
                    {
                        // DataSource has to be cleared before Columns.Clear, because a grid still
                        // bound to the fallback table would otherwise rebuild its columns from it.
                        this.gridJur.DataSource = null;
                        this.gridJur.Columns.Clear();
                        this.gridJur.Rows.Clear();
                    }
                    catch (Exception)
                    {
                    }
                    // Columns.Add takes the column name and the header text. The name is what the
                    // Cells["..."] lookups below rely on.
                    colIndex = this.gridJur.Columns.Add("FiderPath", Properties.CommonResource.cPlacement);
                    this.gridJur.Columns[colIndex].Width = 120;
                    // Hidden when ShowFiderPath is off, but the cell is still filled, including
                    // with link names.
                    this.gridJur.Columns[colIndex].Visible = Config.Instance.ShowFiderPath;
                    // Always visible. It is the second column, so the footer rows blank it as cell
                    // 1.
                    colIndex = this.gridJur.Columns.Add("NameFider", Properties.CommonResource.cPoint);
                    this.gridJur.Columns[colIndex].Width = 120;
                    if (showSerial)
                    {
                        // Present only when showSerial is set. Its presence moves every later
                        // column one place right, which is why the footers choose captionCol 4 or
                        // 5.
                        colIndex = this.gridJur.Columns.Add("serial", serialCaption);
                        this.gridJur.Columns[colIndex].Width = 60;
                        this.gridJur.Columns[colIndex].Visible = true;
                    }
                    // 115 pixels wide. Its cells get text values, so the dd.MM.yyyy format in
                    // gridJur_CellFormatting does not change them.
                    colIndex = this.gridJur.Columns.Add("dt", Properties.CommonResource.cDateTime);
                    this.gridJur.Columns[colIndex].Width = 0x73;
                    // The event code as stored in d_Jurnal.
                    colIndex = this.gridJur.Columns.Add("idsob", Properties.CommonResource.lblEventCode);
                    this.gridJur.Columns[colIndex].Width = 40;
                    // Starts at 30 pixels. RestoreGridColumnsWidth below can replace any of these
                    // widths with saved ones.
                    colIndex = this.gridJur.Columns.Add("descr", Properties.CommonResource.lblEventDescr);
                    this.gridJur.Columns[colIndex].Width = 30;
                    // Hidden, but it still takes a column position. The footer rows count that
                    // position when they use captionCol + 1 and captionCol + 2.
                    colIndex = this.gridJur.Columns.Add("gostcode", "gostcode");
                    this.gridJur.Columns[colIndex].Visible = false;
                    if (this.isEvInfo)
                    {
                        // ToLang picks one of the three literal captions according to the active
                        // language.
                        colIndex = this.gridJur.Columns.Add("info", MainVar.ToLang(Config.Instance.activeLanguage, "Дод. інформація", "Additional info", "Доп. информация"));
                        this.gridJur.Columns[colIndex].Width = 30;
                    }
                    // The duration column is added whenever the table has one, but it is only
                    // filled in category 5. In other categories it keeps the raw value from the
                    // ItemArray copy.
                    if (this.isDuration || (this.cbType.SelectedIndex == 5))
                    {
                        // The second condition cannot add the column without the flag, because
                        // category 5 is removed from the combo when isDuration is false.
                        colIndex = this.gridJur.Columns.Add("duration", Properties.CommonResource.cEventDuration);
                        this.gridJur.Columns[colIndex].Width = 30;
                    }
                    // The same key as the fallback layout, so widths saved in one layout are
                    // applied by position to the other.
                    MainVar.RestoreGridColumnsWidth("fViewEvent_gridJur", this.gridJur);
                    // From here on, user resizing of columns is saved again.
                    this.needSaveColWidth = true;
                    // Sum in seconds of the info numbers of every row. Only category 5 with a
                    // duration column adds to it.
                    int totalDuration = 0;
                    // Row order follows the query's order by dt.
                    foreach (DataRow row in this.ds.Tables["d_Jurnal"].Rows)
                    {
                        // The DataRow lookups mix case: fiderpath, FiderPath, idfiders. A
                        // DataTable column lookup falls back to a case-insensitive match when
                        // there is no exact one.
                        string fiderPath = Config.Instance.ShowFiderPath ? row["fiderpath"].ToString() : "";
                        // A link name for this point replaces the placement path, even when
                        // ShowFiderPath is off.
                        if (viewLinks.ContainsKey(int.Parse(row["idfiders"].ToString())))
                        {
                            fiderPath = viewLinks[int.Parse(row["idfiders"].ToString())];
                        }
                        // ItemArray fills cells by position first. Each named cell is then
                        // overwritten by name, because the query column order does not match the
                        // grid order.
                        int index = this.gridJur.Rows.Add(row.ItemArray.Take(this.gridJur.ColumnCount).ToArray());
                        // Always written, so the visible text is the link name, the path, or empty
                        // when ShowFiderPath is off and there is no link.
                        this.gridJur.Rows[index].Cells["FiderPath"].Value = fiderPath;
                        this.gridJur.Rows[index].Cells["NameFider"].Value = row["NameFider"].ToString();
                        if (showSerial)
                        {
                            this.gridJur.Rows[index].Cells["serial"].Value = row["serial"].ToString();
                        }
                        // Written as text through ToString, so the date appears in the current
                        // culture format, not the grid format.
                        this.gridJur.Rows[index].Cells["dt"].Value = row["dt"].ToString();
                        // idsob, descr and gostcode are also written as text, replacing whatever
                        // the positional copy put in those cells.
                        this.gridJur.Rows[index].Cells["idsob"].Value = row["idsob"].ToString();
                        this.gridJur.Rows[index].Cells["descr"].Value = row["descr"].ToString();
                        this.gridJur.Rows[index].Cells["gostcode"].Value = row["gostcode"].ToString();
                        if (this.isEvInfo)
                        {
                            // Written only when the column exists, because Cells["info"] with no
                            // such column throws.
                            this.gridJur.Rows[index].Cells["info"].Value = row["info"].ToString();
                        }
                        // Outside category 5 the duration cell keeps whatever value the positional
                        // copy put in that cell, and the footer total stays 0.
                        if (this.isDuration && (this.cbType.SelectedIndex == 5))
                        {
                            // Seconds taken from the info text. It stays 0 when info has no
                            // leading number.
                            int result = 0;
                            // ToString() never yields null here, so in practice only the
                            // empty-string test decides whether the value is a number. DBNull
                            // becomes "".
                            if ((row["duration"].ToString() != "") && (row["duration"].ToString() != null))
                            {
                                // A duration that is not a whole number throws here, and the outer
                                // catch then replaces the grid with the fallback layout.
                                int durationSeconds = int.Parse(row["duration"].ToString());
                                // info can only be read here because category 5 also selects it
                                // through extraFields, even when isEvInfo is false.
                                string info = row["info"].ToString();
                                // Only the part before the first ';' is read as seconds for the
                                // total. A ';' at position 0 keeps the whole string, which then
                                // fails TryParse and counts as 0. Example: "3600;17" adds 3600.
                                if (info.IndexOf(';') > 0)
                                {
                                    info = info.Substring(0, info.IndexOf(';'));
                                }
                                if (!int.TryParse(info, out result))
                                {
                                    result = 0;
                                }
                                // TotalDays is a fraction of a day, so only a zero duration makes
                                // it exactly 0.0. Every other value goes to the else branch, which
                                // prints the whole hours past 24.
                                TimeSpan span = new TimeSpan(0, 0, durationSeconds);
                                // A zero duration gives TotalDays 0.0, so this branch only ever
                                // shows "00:00:00".
                                if (span.TotalDays == 0.0)
                                {
                                    // hh in a TimeSpan format shows only the hour part, so this
                                    // format would not suit durations of a day or more. The else
                                    // branch handles those.
                                    this.gridJur.Rows[index].Cells["duration"].Value = span.ToString(@"hh\:mm\:ss");
                                }
                                else
                                {
                                    // The components of the span. Days are folded into hours on
                                    // the next line.
                                    int seconds = span.Seconds;
                                    int minutes = span.Minutes;
                                    int hours = span.Hours;
                                    int days = span.Days;
                                    // Days are folded into hours, so the text can go past 24.
                                    // Example: 90061 s is 1 day 01:01:01 and shows as "25:01:01".
                                    hours = (24 * days) + hours;
                                    // Each part is padded to at least two digits by hand. Example:
                                    // 3725 s gives hours 1, minutes 2, seconds 5 and shows
                                    // "01:02:05".
                                    this.gridJur.Rows[index].Cells["duration"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                                }
                            }
                            else
                            {
                                // Reached when duration is empty, so the cell shows the empty
                                // text. info is still parsed, so the row can add to the footer
                                // total.
                                this.gridJur.Rows[index].Cells["duration"].Value = row["duration"].ToString();
                                string info = row["info"].ToString();
                                if (info.IndexOf(';') > 0)
                                {
                                    info = info.Substring(0, info.IndexOf(';'));
                                }
                                if (!int.TryParse(info, out result))
                                {
                                    result = 0;
                                }
                            }
                            // The footer sums the seconds taken from info, not the duration
                            // column. A row whose info does not parse adds 0.
                            try
                            {
                                // Only category 5 rows with a duration column add here.
                                totalDuration += result;
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Three footer rows follow: the whole period, the summed event time, and their
                    // percentage. Each one clones row 0 to copy its style, and CreateCells gives
                    // it fresh cells for the current columns.
                    if ((this.cbType.SelectedIndex == 5) && (this.gridJur.Rows.Count > 0))
                    {
                        // Row 0 is cloned for each of the three rows, so row 0 must exist. The
                        // condition above checks that the grid has rows.
                        DataGridViewRow dataGridViewRow = (DataGridViewRow) this.gridJur.Rows[0].Clone();
                        dataGridViewRow.CreateCells(this.gridJur);
                        // Cells 0 to 4 are blanked. With serial these are FiderPath, NameFider,
                        // serial, dt and idsob; without serial they are FiderPath, NameFider, dt,
                        // idsob and descr, and descr is then filled with the caption.
                        dataGridViewRow.Cells[0].Value = string.Empty;
                        dataGridViewRow.Cells[1].Value = string.Empty;
                        if (showSerial)
                        {
                            dataGridViewRow.Cells[2].Value = string.Empty;
                        }
                        dataGridViewRow.Cells[3].Value = string.Empty;
                        dataGridViewRow.Cells[4].Value = string.Empty;
                        // The caption goes in the descr column, and +1 is the hidden gostcode. +2
                        // is the next added column, which is info when isEvInfo is set and
                        // duration otherwise. Without serial the columns are FiderPath 0,
                        // NameFider 1, dt 2, idsob 3, descr 4.
                        int captionCol = showSerial ? 5 : 4;
                        // The caption goes into descr in both layouts: index 5 with serial, index
                        // 4 without.
                        dataGridViewRow.Cells[captionCol].Value = Properties.CommonResource.colTotalTime;
                        // captionCol + 1 is the hidden gostcode cell.
                        dataGridViewRow.Cells[captionCol + 1].Value = string.Empty;
                        // Length of the window, as used for the first footer row and the
                        // percentage.
                        TimeSpan period;
                        try
                        {
                            // Date strips the time of day, so a picker value that carries a time
                            // still counts whole days.
                            DateTime time = this.dtJourEnd.Value.Date;
                            time = time.AddDays(1.0);
                            // The period counts the end date as a whole day. Example: begin on the
                            // 1st and end on the 3rd gives 3 days, 259200 s. Duration() keeps it
                            // positive if the dates are reversed.
                            period = (time - this.dtJourBeg.Value.Date).Duration();
                        }
                        catch (Exception)
                        {
                            // Leaves the rows already added but no footers.
                            return;
                        }
                        double totalSeconds = period.TotalSeconds;
                        // Read again to count the distinct points that returned rows.
                        DataTable table = this.ds.Tables["d_Jurnal"];
                        // The period is multiplied by the number of distinct points that returned
                        // rows, not by the number of points selected. Example: 2 points over 1 day
                        // give 172800 s.
                        int fiderCount = (from r in table.Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct().ToList<int>().Count;
                        // Example: a 3-day window and 2 points give 259200 × 2 = 518400 s.
                        totalSeconds *= fiderCount;
                        // Cast to int seconds before formatting, so the footer text shows whole
                        // seconds.
                        period = new TimeSpan(0, 0, (int) totalSeconds);
                        int seconds = period.Seconds;
                        int minutes = period.Minutes;
                        int hours = period.Hours;
                        int days = period.Days;
                        // Example: 518400 s is 6 days 00:00:00, which prints as "144:00:00".
                        hours = (24 * days) + hours;
                        dataGridViewRow.Cells[captionCol + 2].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        // All three footer rows are Khaki, which sets them apart from the event
                        // rows.
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.Khaki;
                        // Added after the event rows, so sorting the grid by a column would mix
                        // the footers in with the events.
                        this.gridJur.Rows.Add(dataGridViewRow);
                        // Example: 3600 s of events against 86400 s is 4.17 %. totalSeconds is
                        // above zero here because rows exist and the period is at least one day.
                        double percent = Math.Round((double) ((((double) totalDuration) * 100.0) / totalSeconds), 2, MidpointRounding.AwayFromZero);
                        // The second footer row is built the same way as the first, from a fresh
                        // clone of row 0.
                        dataGridViewRow = (DataGridViewRow) this.gridJur.Rows[0].Clone();
                        dataGridViewRow.CreateCells(this.gridJur);
                        dataGridViewRow.Cells[0].Value = string.Empty;
                        dataGridViewRow.Cells[1].Value = string.Empty;
                        if (showSerial)
                        {
                            dataGridViewRow.Cells[2].Value = string.Empty;
                        }
                        dataGridViewRow.Cells[3].Value = string.Empty;
                        dataGridViewRow.Cells[4].Value = string.Empty;
                        captionCol = showSerial ? 5 : 4;
                        // cSumAll is the caption for the summed event time.
                        dataGridViewRow.Cells[captionCol].Value = Properties.CommonResource.cSumAll;
                        dataGridViewRow.Cells[captionCol + 1].Value = string.Empty;
                        // Example: totalDuration 5400 gives "01:30:00".
                        period = new TimeSpan(0, 0, totalDuration);
                        seconds = period.Seconds;
                        minutes = period.Minutes;
                        hours = period.Hours;
                        days = period.Days;
                        hours = (24 * days) + hours;
                        dataGridViewRow.Cells[captionCol + 2].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.Khaki;
                        this.gridJur.Rows.Add(dataGridViewRow);
                        dataGridViewRow = (DataGridViewRow) this.gridJur.Rows[0].Clone();
                        dataGridViewRow.CreateCells(this.gridJur);
                        dataGridViewRow.Cells[0].Value = string.Empty;
                        dataGridViewRow.Cells[1].Value = string.Empty;
                        if (showSerial)
                        {
                            dataGridViewRow.Cells[2].Value = string.Empty;
                        }
                        dataGridViewRow.Cells[3].Value = string.Empty;
                        dataGridViewRow.Cells[4].Value = string.Empty;
                        captionCol = showSerial ? 5 : 4;
                        // The third row is labelled with a literal percent sign.
                        dataGridViewRow.Cells[captionCol].Value = "%";
                        dataGridViewRow.Cells[captionCol + 1].Value = string.Empty;
                        // percent.ToString uses the current culture's decimal separator, for
                        // example 4.17 or 4,17.
                        dataGridViewRow.Cells[captionCol + 2].Value = percent.ToString();
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.Khaki;
                        this.gridJur.Rows.Add(dataGridViewRow);
                    }
                }
            }
            catch (Exception error)
            {
                // Shows the exception message and source. The fallback below runs after the
                // message box is closed.
                MessageBox.Show(Properties.CommonResource.cError + ": " + error.Message + " " + Properties.CommonResource.cLine + ": " + error.Source, Properties.CommonResource.cError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Fallback statement number 13 from the data manager, filled with the point list
                // and the window in the cDT format, with the end widened by one day as in the main
                // queries.
                this.Sql = this.mx.GetSQL(13, new object[] { this.selFiders, this.dtJourBeg.Value.ToString(MainVar.cDT), this.dtJourEnd.Value.AddDays(1.0).ToString(MainVar.cDT) });
                // An empty statement or a failed query leaves the grid as the failed attempt left
                // it.
                if ((this.Sql != "") && this.mx.ExecQry(this.ds, "d_Jurnal", this.Sql, new object[0]))
                {
                    this.needSaveColWidth = false;
                    // This is the only layout that binds the grid, with columns generated from the
                    // query result.
                    this.gridJur.AutoGenerateColumns = true;
                    this.gridJur.DataSource = this.ds;
                    this.gridJur.DataMember = "d_Jurnal";
                    // Indexes 0 to 3 are set without a check, so the fallback result needs at
                    // least four columns. An exception here is not caught in this method.
                    this.gridJur.Columns[0].Width = 120;
                    this.gridJur.Columns[1].Width = 0x73;
                    this.gridJur.Columns[2].Width = 40;
                    this.gridJur.Columns[3].Width = 300;
                    // Restores widths saved under the same key as the hand-built layout, then
                    // turns width saving back on.
                    MainVar.RestoreGridColumnsWidth("fViewEvent_gridJur", this.gridJur);
                    this.needSaveColWidth = true;
                }
            }
        }

        /// <summary>
        /// Builds the voltage-quality report. There is one object row per selected OBJECT node,
        /// then up to three group rows (idtypefider 20, 10 and 35), each followed by its points.
        /// Group and object totals are written back into their header rows after the points are
        /// added.
        /// </summary>
        private void doRep()
        {
            // Local copies of the window. Any exception escaping doRep lands in RefreshTextData's
            // catch, which replaces the report with the fallback layout.
            DateTime dateBeg = this.dtJourBeg.Value;
            DateTime dateTo = this.dtJourEnd.Value;
            // The day after the end date, giving the same half-open window as the journal queries.
            DateTime dateEnd = dateTo.AddDays(1.0);
            string fiders = this.selFiders;
            char[] separator = new char[] { ',' };
            // Durations are recalculated first so that the duration and info values read by
            // sqlDurations are current.
            foreach (string fiderText in fiders.Split(separator, StringSplitOptions.RemoveEmptyEntries))
            {
                // As in RefreshTextData, a bad id throws out of the method, while a failing
                // calculation is only reported.
                int idFider = int.Parse(fiderText);
                try
                {
                    this.mx.ExecCommandNE("select {3}CalcEventsDuration({0},{1},{2})", new object[] { idFider, MainVar.DateToDateFormat(dateBeg), MainVar.DateToDateFormat(dateEnd), MainVar.GetDbPrefix() });
                }
                catch (Exception exception)
                {
                    MessageBox.Show(Properties.CommonResource.cError + ": " + exception.Message + " " + Properties.CommonResource.cLine + ": " + exception.Source, Properties.CommonResource.cError + " CalcEventsDuration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Width saving is turned off and not turned back on here. Resizing report columns is
            // saved only after a later journal or fallback layout has switched the flag on again.
            this.needSaveColWidth = false;
            this.gridJur.AutoGenerateColumns = false;
            try
            {
                // Columns.Clear also removes the rows, so the report starts from an empty grid.
                this.gridJur.DataSource = null;
                this.gridJur.Columns.Clear();
            }
            catch (Exception)
            {
            }
            // Eleven columns: object, group, point, serial, period, then three pairs of time and
            // percent. The pairs use the colDiffVolt, colExVolt and colUndVolt captions with hours
            // or "%".
            int colIndex = this.gridJur.Columns.Add("colObj", Properties.CommonResource.cObject);
            this.gridJur.Columns[colIndex].Width = 150;
            colIndex = this.gridJur.Columns.Add("colGR", Properties.CommonResource.mGroupAcc);
            this.gridJur.Columns[colIndex].Width = 150;
            colIndex = this.gridJur.Columns.Add("colPoint", Properties.CommonResource.cPoint);
            this.gridJur.Columns[colIndex].Width = 150;
            // colSN always uses the meter serial caption. The report queries select s.serial,
            // whatever the journal's serial setting is.
            colIndex = this.gridJur.Columns.Add("colSN", Properties.CommonResource.LSer);
            this.gridJur.Columns[colIndex].Width = 100;
            // Period columns hold times built the same way as the journal durations, with hours
            // going past 24.
            colIndex = this.gridJur.Columns.Add("colPeriod", Properties.CommonResource.colPeriod + ", " + Properties.CommonResource.cHours3);
            this.gridJur.Columns[colIndex].Width = 100;
            colIndex = this.gridJur.Columns.Add("colE11", Properties.CommonResource.colDiffVolt + ", " + Properties.CommonResource.cHours3);
            this.gridJur.Columns[colIndex].Width = 100;
            colIndex = this.gridJur.Columns.Add("colE12", Properties.CommonResource.colDiffVolt + ", %");
            this.gridJur.Columns[colIndex].Width = 100;
            colIndex = this.gridJur.Columns.Add("colE21", Properties.CommonResource.colExVolt + ", " + Properties.CommonResource.cHours3);
            this.gridJur.Columns[colIndex].Width = 100;
            colIndex = this.gridJur.Columns.Add("colE22", Properties.CommonResource.colExVolt + ", %");
            this.gridJur.Columns[colIndex].Width = 100;
            colIndex = this.gridJur.Columns.Add("colE31", Properties.CommonResource.colUndVolt + ", " + Properties.CommonResource.cHours3);
            this.gridJur.Columns[colIndex].Width = 100;
            colIndex = this.gridJur.Columns.Add("colE32", Properties.CommonResource.colUndVolt + ", %");
            this.gridJur.Columns[colIndex].Width = 100;
            // Picks the points of one type (slot {1}) that have an open meter (dt_end null) whose
            // type appears in sp_events_pair with a non-zero idtypeschet.
            string sqlFiders = "select f.idfiders \r\nfrom t_fiders as f  inner join t_schet as s  on f.idfiders = s.idfiders and s.dt_end is null and s.idtypeschet in (select distinct idtypeschet from sp_events_pair where idtypeschet <>0)\r\nwhere idtypefider = {1} and f.idfiders in ({0}) ";
                    // The first half sums pairs with tpsob and grsob equal to 0. The second half
                    // keeps one row per point and type for non-zero pairs. S2 is the sum of the
                    // seconds before ';' in info. The text after ';' must be the pair's start
                    // event code, and idsob its end code. Rows with duration 0 are left out.
                    string sqlDurations = @"
select idFiders, fiderpath, namefider, sum(duration) as S1, sum(cast(jur.info AS integer)) as S2, idsob, tp, p.tpsob, p.grsob, serial
from 
(select j.idFiders, {3}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, j.dt, j.IDSOB, duration, 
substring(info, 1,position(';' in info)-1) as info, substring(info, position(';' in info)+1) as ev2, info as fullInfo, s.idtypeschet as tp , serial       
FROM d_Jurnal j, t_fiders f, t_schet s  WHERE j.idfiders=f.idfiders and f.idfiders=s.idfiders and j.idFiders in ({0})         
and j.dt>={1} and j.dt<{2}  
and j.dt>=s.dt_start and j.dt<=coalesce(dt_end, '01.01.2099') and duration >0) jur, sp_events_pair p
where p.idtypeschet = tp and tpsob = 0 and grsob = 0 
   and idsob in (select distinct evEnd from sp_events_pair where idtypeschet = tp) 
  and (cast(jur.ev2 AS integer) = p.evstart and jur.idsob = p.evend)
group by idFiders, fiderpath, namefider, idsob, tp, p.tpsob, p.grsob, serial 
union
select idFiders, fiderpath, namefider, max(S1) as S1, max(S2) as S2, min(idsob) as idsob, tp, tpsob, grsob, serial
from
(
select idFiders, fiderpath, namefider, sum(duration) as S1, sum(cast(jur.info AS integer)) as S2, idsob, tp, p.tpsob, p.grsob, serial
from 
(select j.idFiders, {3}fgetfiderpath(j.idFiders, 0) as FiderPath, f.NameFider, j.dt, j.IDSOB, duration, 
substring(info, 1,position(';' in info)-1) as info, substring(info, position(';' in info)+1) as ev2, info as fullInfo, s.idtypeschet as tp , serial       
FROM d_Jurnal j, t_fiders f, t_schet s  WHERE j.idfiders=f.idfiders and f.idfiders=s.idfiders and j.idFiders in ({0})         
and j.dt>={1} and j.dt<{2}  
and j.dt>=s.dt_start and j.dt<=coalesce(dt_end, '01.01.2099') and duration >0) jur, sp_events_pair p
where p.idtypeschet = tp and tpsob <> 0 and grsob <> 0 
   and idsob in (select distinct evEnd from sp_events_pair where idtypeschet = tp) 
  and (cast(jur.ev2 AS integer) = p.evstart and jur.idsob = p.evend)
group by idFiders, fiderpath, namefider, idsob, tp, p.tpsob, p.grsob, serial 
) sub
group by idFiders, fiderpath, namefider, tp, tpsob, grsob, serial 
";
            // objRowIndex is the grid row of the current object header and techRowIndex the row
            // just below it. rowIndex == objRowIndex - 1 means nothing has been added for the
            // current object yet.
            int objRowIndex = 0;
            // Starts at row 1, below the first object header at row 0. Group T writes its totals
            // here.
            int techRowIndex = objRowIndex + 1;
            int groupRowIndex;
            // -1 equals objRowIndex - 1 for the first object, which marks the object as not yet
            // started.
            int rowIndex = -1;
            foreach (object item in this.viewF.TreeFider.SelNodes.Values)
            {
                // Each selected value is cast to the tree wrapper and its node to ViewTreeNode.
                // Any other type throws, which ends the report through RefreshTextData's catch.
                ViewTreeNode node = (ViewTreeNode) ((MWControls.MWTreeNodeWrapper) item).Node;
                // Only OBJECT nodes produce rows. Any other node still moves objRowIndex on below.
                if (node.TypeDenom == "OBJECT")
                {
                    // The IN list of the points under this node, placed into slot {0} of
                    // sqlFiders.
                    string selectedFiders = LoadViewTree.GetSelectedFiders(node);
                    // Type 20 makes up group T. The same table name is reused for every object, so
                    // the previous object's result is replaced.
                    this.mx.ExecQry(this.ds, "fidersT", string.Format(sqlFiders, selectedFiders, 20), new object[0]);
                    string fidersT = "";
                    // The null check treats a missing table as a group with no points.
                    if (this.ds.Tables["fidersT"] != null)
                    {
                        // Distinct, because a point can have more than one open meter of a listed
                        // type.
                        fidersT = string.Join<int>(", ", (from r in this.ds.Tables["fidersT"].Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct<int>().ToArray<int>());
                    }
                    // "-1" keeps the IN list valid when a type has no points, and matches no
                    // point.
                    if (fidersT == "")
                    {
                        fidersT = "-1";
                    }
                    // Type 10 makes up group K, built the same way as group T.
                    this.mx.ExecQry(this.ds, "fidersK", string.Format(sqlFiders, selectedFiders, 10), new object[0]);
                    string fidersK = "";
                    if (this.ds.Tables["fidersK"] != null)
                    {
                        fidersK = string.Join<int>(", ", (from r in this.ds.Tables["fidersK"].Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct<int>().ToArray<int>());
                    }
                    if (fidersK == "")
                    {
                        fidersK = "-1";
                    }
                    // Type 35 makes up group B, the third group.
                    this.mx.ExecQry(this.ds, "fidersB", string.Format(sqlFiders, selectedFiders, 35), new object[0]);
                    string fidersB = "";
                    if (this.ds.Tables["fidersB"] != null)
                    {
                        fidersB = string.Join<int>(", ", (from r in this.ds.Tables["fidersB"].Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct<int>().ToArray<int>());
                    }
                    if (fidersB == "")
                    {
                        fidersB = "-1";
                    }
                    // These queries go through MainVar.localDM and return a DataTable directly. A
                    // null result is treated as no data.
                    DataTable tableT = MainVar.localDM.ExecQryNE(string.Format(sqlDurations, fidersT, MainVar.DateToDateFormat(this.dtJourBeg.Value), MainVar.DateToDateFormat(this.dtJourEnd.Value.AddDays(1.0)), MainVar.FuncPrefix), new object[0]);
                    List<int> listT = new List<int>();
                    if (tableT != null)
                    {
                        // sqlDurations has no ORDER BY, so points are listed in the order the
                        // database returns them.
                        listT = (from r in tableT.Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct<int>().ToList<int>();
                    }
                    // Same durations query over the group K points.
                    DataTable tableK = MainVar.localDM.ExecQryNE(string.Format(sqlDurations, fidersK, MainVar.DateToDateFormat(this.dtJourBeg.Value), MainVar.DateToDateFormat(this.dtJourEnd.Value.AddDays(1.0)), MainVar.FuncPrefix), new object[0]);
                    List<int> listK = new List<int>();
                    if (tableK != null)
                    {
                        listK = (from r in tableK.Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct<int>().ToList<int>();
                    }
                    // Same durations query over the group B points.
                    DataTable tableB = MainVar.localDM.ExecQryNE(string.Format(sqlDurations, fidersB, MainVar.DateToDateFormat(this.dtJourBeg.Value), MainVar.DateToDateFormat(this.dtJourEnd.Value.AddDays(1.0)), MainVar.FuncPrefix), new object[0]);
                    List<int> listB = new List<int>();
                    if (tableB != null)
                    {
                        listB = (from r in tableB.Rows.Cast<DataRow>() select Convert.ToInt32(r["idfiders"])).Distinct<int>().ToList<int>();
                    }
                    // An object with no data in any of the three groups adds no rows.
                    if ((listT.Count == 0) && (listK.Count == 0) && (listB.Count == 0))
                    {
                        // continue also skips the objRowIndex update at the end of the loop. Since
                        // nothing was added, objRowIndex is still the next free row and stays
                        // correct.
                        continue;
                    }
                    double devSec;
                    double overSec;
                    double underSec;
                    double devPct;
                    double overPct;
                    double underPct;
                    // Group sums in seconds, written to the group header row when the group has
                    // been listed.
                    double groupDev = 0.0;
                    double groupOver = 0.0;
                    double groupUnder = 0.0;
                    double groupDevPct;
                    double groupOverPct;
                    double groupUnderPct;
                    // Object sums in seconds, made from the three group sums and written to the
                    // object header at the end.
                    double objDev = 0.0;
                    double objOver = 0.0;
                    double objUnder = 0.0;
                    string objName;
                    string pointName;
                    string serial;
                    TimeSpan span;
                    TimeSpan period;
                    int seconds;
                    int minutes;
                    int hours;
                    int days;
                    try
                    {
                        DateTime time = this.dtJourEnd.Value.Date;
                        time = time.AddDays(1.0);
                        // The same whole-day window as the journal footer. Example: the 1st to the
                        // 3rd gives 259200 s.
                        period = (time - this.dtJourBeg.Value.Date).Duration();
                    }
                    catch (Exception)
                    {
                        // A failed period calculation ends the whole report, not just this object.
                        return;
                    }
                    // The split does not drop empty entries, so this counts every comma-separated
                    // entry in the selection, including points absent from the report.
                    int fiderCount = this.selFiders.Split(new char[] { ',' }).ToList<string>().Count;
                    // allSeconds is the divisor for the object percentages. Example: 3 selected
                    // points over 2 days give 518400 s.
                    double allSeconds = period.TotalSeconds * fiderCount;
                    // allPeriod is the text for the object header's period cell.
                    span = new TimeSpan(0, 0, (int) allSeconds);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    string allPeriod = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    // The period of one point. It divides every point percentage and fills each
                    // point's colPeriod.
                    double singleSeconds = period.TotalSeconds;
                    span = new TimeSpan(0, 0, (int) singleSeconds);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    string singlePeriod = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    // Each group's divisor is the period times the number of its points that have
                    // data. Example: 2 points over 1 day give 172800 s.
                    double secondsT = period.TotalSeconds * listT.Count;
                    // periodT is shown in the group T header. The same conversion follows for K
                    // and B.
                    span = new TimeSpan(0, 0, (int) secondsT);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    string periodT = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    // Divisor for the group K percentages.
                    double secondsK = period.TotalSeconds * listK.Count;
                    span = new TimeSpan(0, 0, (int) secondsK);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    string periodK = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    // Divisor for the group B percentages.
                    double secondsB = period.TotalSeconds * listB.Count;
                    span = new TimeSpan(0, 0, (int) secondsB);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    string periodB = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    // Group T is handled first. If it has points, the object header and the group
                    // header are always at objRowIndex and techRowIndex.
                    if (listT.Count != 0)
                    {
                        foreach (int idFider in listT)
                        {
                            // The object header and the first group row are added only before this
                            // object's first point.
                            if (rowIndex == (objRowIndex - 1))
                            {
                                // The object header shows the placement path of the first point
                                // listed, not the name of the tree node.
                                objName = (from r in tableT.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider
                                    select r["fiderpath"]).First<object>().ToString();
                                // Rows.Add with no arguments adds an empty row and returns its
                                // index. The named cells are filled after it.
                                rowIndex = this.gridJur.Rows.Add();
                                this.gridJur.Rows[rowIndex].Cells["colObj"].Value = objName;
                                // The object header's period is the window multiplied by every
                                // selected point.
                                this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = allPeriod;
                                this.gridJur.Rows[rowIndex].DefaultCellStyle.BackColor = Color.SandyBrown;
                                rowIndex = this.gridJur.Rows.Add();
                                // txtTechAcc is the caption of group T. Its totals are filled in
                                // once all its points are listed.
                                this.gridJur.Rows[rowIndex].Cells["colGR"].Value = Properties.CommonResource.txtTechAcc;
                                this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = periodT;
                                this.gridJur.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Khaki;
                            }
                            // A point in listT came from tableT, so First finds a row for its name
                            // and serial.
                            pointName = (from r in tableT.Rows.Cast<DataRow>()
                                where Convert.ToInt32(r["idFiders"]) == idFider
                                select r["namefider"]).First<object>().ToString();
                            serial = (from r in tableT.Rows.Cast<DataRow>()
                                where Convert.ToInt32(r["idFiders"]) == idFider
                                select r["serial"]).First<object>().ToString();
                            // First() throws when the point has no row with this tpsob. The catch
                            // turns that into 0 seconds. tpsob 1 is read as over-voltage and 2 as
                            // under-voltage.
                            try
                            {
                                overSec = Convert.ToDouble((from r in tableT.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider && Convert.ToInt32(r["tpsob"]) == 1
                                    select r["S2"]).First<object>().ToString());
                            }
                            catch (Exception)
                            {
                                overSec = 0.0;
                            }
                            try
                            {
                                // Same lookup with tpsob 2.
                                underSec = Convert.ToDouble((from r in tableT.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider && Convert.ToInt32(r["tpsob"]) == 2
                                    select r["S2"]).First<object>().ToString());
                            }
                            catch (Exception)
                            {
                                underSec = 0.0;
                            }
                            // In this first group the deviation is taken as the under-voltage
                            // alone. In the other two groups it is over plus under.
                            devSec = underSec;
                            // Point percentages use a single period. Example: 1800 s over one day
                            // is 2.08 %.
                            overPct = Math.Round((overSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            // Example: 3600 s of under-voltage over one day is 4.17 %.
                            underPct = Math.Round((underSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            // Set equal to underPct to match devSec in this group.
                            devPct = underPct;
                            // The group sums take seconds, not percentages, so the group
                            // percentage is computed afresh against secondsT.
                            groupDev += devSec;
                            groupOver += overSec;
                            groupUnder += underSec;
                            // One row per point, carrying its name, serial, percentages, period
                            // and the three times.
                            rowIndex = this.gridJur.Rows.Add();
                            this.gridJur.Rows[rowIndex].Cells["colPoint"].Value = pointName;
                            this.gridJur.Rows[rowIndex].Cells["colSN"].Value = serial;
                            this.gridJur.Rows[rowIndex].Cells["colE12"].Value = devPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colE22"].Value = overPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colE32"].Value = underPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = singlePeriod;
                            // The int cast drops any fraction of a second.
                            span = new TimeSpan(0, 0, (int) devSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                            span = new TimeSpan(0, 0, (int) overSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                            span = new TimeSpan(0, 0, (int) underSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        }
                        // The group header row sits at techRowIndex, right after the object row,
                        // so its totals are written there once all points are listed.
                        groupOverPct = Math.Round((groupOver * 100.0) / secondsT, 2, MidpointRounding.AwayFromZero);
                        // secondsT is not zero here, because listT has points and the period is at
                        // least one day.
                        groupUnderPct = Math.Round((groupUnder * 100.0) / secondsT, 2, MidpointRounding.AwayFromZero);
                        groupDevPct = groupUnderPct;
                        // techRowIndex is right below the object header, and the group T header is
                        // always added there first.
                        this.gridJur.Rows[techRowIndex].Cells["colE12"].Value = groupDevPct.ToString();
                        this.gridJur.Rows[techRowIndex].Cells["colE22"].Value = groupOverPct.ToString();
                        this.gridJur.Rows[techRowIndex].Cells["colE32"].Value = groupUnderPct.ToString();
                        span = new TimeSpan(0, 0, (int) groupDev);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[techRowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        span = new TimeSpan(0, 0, (int) groupOver);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[techRowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        span = new TimeSpan(0, 0, (int) groupUnder);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[techRowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        // The group totals are added to the object totals before the reset that
                        // follows.
                        objDev += groupDev;
                        objOver += groupOver;
                        objUnder += groupUnder;
                    }
                    // The group sums are reset before each group.
                    groupDev = groupOver = groupUnder = 0.0;
                    // Group K may start right after group T's last point, or directly after a new
                    // object header.
                    if (listK.Count != 0)
                    {
                        // groupRowIndex is where this group's header will go, the row after the
                        // last one written.
                        groupRowIndex = rowIndex + 1;
                        // groupRowIndex is set before this loop and moved only when the object
                        // header is added inside it.
                        foreach (int idFider in listK)
                        {
                            // When the first group was empty, the object header is added here, and
                            // the group header moves one row further down.
                            if ((listT.Count == 0) && (rowIndex == (objRowIndex - 1)))
                            {
                                // Reached only when group T was empty. The header then takes its
                                // text from the first K point.
                                rowIndex = this.gridJur.Rows.Add();
                                objName = (from r in tableK.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider
                                    select r["fiderpath"]).First<object>().ToString();
                                this.gridJur.Rows[rowIndex].Cells["colObj"].Value = objName;
                                this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = allPeriod;
                                this.gridJur.Rows[rowIndex].DefaultCellStyle.BackColor = Color.SandyBrown;
                                // The group header then goes below the object header just added.
                                groupRowIndex = rowIndex + 1;
                            }
                            // True only before this group's first point, so the header is added
                            // once.
                            if (rowIndex == (groupRowIndex - 1))
                            {
                                rowIndex = this.gridJur.Rows.Add();
                                // txtComAcc is the caption of group K.
                                this.gridJur.Rows[rowIndex].Cells["colGR"].Value = Properties.CommonResource.txtComAcc;
                                this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = periodK;
                                this.gridJur.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Khaki;
                            }
                            pointName = (from r in tableK.Rows.Cast<DataRow>()
                                where Convert.ToInt32(r["idFiders"]) == idFider
                                select r["namefider"]).First<object>().ToString();
                            serial = (from r in tableK.Rows.Cast<DataRow>()
                                where Convert.ToInt32(r["idFiders"]) == idFider
                                select r["serial"]).First<object>().ToString();
                            try
                            {
                                overSec = Convert.ToDouble((from r in tableK.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider && Convert.ToInt32(r["tpsob"]) == 1
                                    select r["S2"]).First<object>().ToString());
                            }
                            catch (Exception)
                            {
                                overSec = 0.0;
                            }
                            try
                            {
                                underSec = Convert.ToDouble((from r in tableK.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider && Convert.ToInt32(r["tpsob"]) == 2
                                    select r["S2"]).First<object>().ToString());
                            }
                            catch (Exception)
                            {
                                underSec = 0.0;
                            }
                            // In groups K and B the deviation is the sum of over and under, so its
                            // percentage is computed on its own.
                            devSec = overSec + underSec;
                            overPct = Math.Round((overSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            underPct = Math.Round((underSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            devPct = Math.Round((devSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            groupDev += devSec;
                            groupOver += overSec;
                            groupUnder += underSec;
                            // Point rows are filled the same way in all three groups.
                            rowIndex = this.gridJur.Rows.Add();
                            this.gridJur.Rows[rowIndex].Cells["colPoint"].Value = pointName;
                            this.gridJur.Rows[rowIndex].Cells["colSN"].Value = serial;
                            this.gridJur.Rows[rowIndex].Cells["colE12"].Value = devPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colE22"].Value = overPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colE32"].Value = underPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = singlePeriod;
                            span = new TimeSpan(0, 0, (int) devSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                            span = new TimeSpan(0, 0, (int) overSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                            span = new TimeSpan(0, 0, (int) underSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        }
                        // Group K percentages use secondsK, the period times the number of K
                        // points with data.
                        groupOverPct = Math.Round((groupOver * 100.0) / secondsK, 2, MidpointRounding.AwayFromZero);
                        groupUnderPct = Math.Round((groupUnder * 100.0) / secondsK, 2, MidpointRounding.AwayFromZero);
                        groupDevPct = Math.Round((groupDev * 100.0) / secondsK, 2, MidpointRounding.AwayFromZero);
                        // groupRowIndex is the row of the K group header, written after all K
                        // points.
                        this.gridJur.Rows[groupRowIndex].Cells["colE12"].Value = groupDevPct.ToString();
                        this.gridJur.Rows[groupRowIndex].Cells["colE22"].Value = groupOverPct.ToString();
                        this.gridJur.Rows[groupRowIndex].Cells["colE32"].Value = groupUnderPct.ToString();
                        span = new TimeSpan(0, 0, (int) groupDev);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[groupRowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        span = new TimeSpan(0, 0, (int) groupOver);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[groupRowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        span = new TimeSpan(0, 0, (int) groupUnder);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[groupRowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        // Group K totals join the object totals.
                        objDev += groupDev;
                        objOver += groupOver;
                        objUnder += groupUnder;
                    }
                    // The reset keeps group K totals out of group B.
                    groupDev = groupOver = groupUnder = 0.0;
                    // Group B is the last group. Its header goes after whatever rows groups T and
                    // K added.
                    if (listB.Count != 0)
                    {
                        // Moved again if the object header is added in the loop below.
                        groupRowIndex = rowIndex + 1;
                        foreach (int idFider in listB)
                        {
                            // This only checks whether the second group was empty. If only the
                            // third group has data, rowIndex still equals objRowIndex - 1 and the
                            // header is added here.
                            if ((listK.Count == 0) && (rowIndex == (objRowIndex - 1)))
                            {
                                // Puts the object header before group B when no earlier group has
                                // added it.
                                rowIndex = this.gridJur.Rows.Add();
                                objName = (from r in tableB.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider
                                    select r["fiderpath"]).First<object>().ToString();
                                this.gridJur.Rows[rowIndex].Cells["colObj"].Value = objName;
                                this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = allPeriod;
                                this.gridJur.Rows[rowIndex].DefaultCellStyle.BackColor = Color.SandyBrown;
                                groupRowIndex = rowIndex + 1;
                            }
                            // The B header is added once, before the group's first point.
                            if (rowIndex == (groupRowIndex - 1))
                            {
                                rowIndex = this.gridJur.Rows.Add();
                                // tabAutoreadLast is the caption of group B.
                                this.gridJur.Rows[rowIndex].Cells["colGR"].Value = Properties.CommonResource.tabAutoreadLast;
                                this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = periodB;
                                this.gridJur.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Khaki;
                            }
                            pointName = (from r in tableB.Rows.Cast<DataRow>()
                                where Convert.ToInt32(r["idFiders"]) == idFider
                                select r["namefider"]).First<object>().ToString();
                            serial = (from r in tableB.Rows.Cast<DataRow>()
                                where Convert.ToInt32(r["idFiders"]) == idFider
                                select r["serial"]).First<object>().ToString();
                            try
                            {
                                overSec = Convert.ToDouble((from r in tableB.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider && Convert.ToInt32(r["tpsob"]) == 1
                                    select r["S2"]).First<object>().ToString());
                            }
                            catch (Exception)
                            {
                                overSec = 0.0;
                            }
                            try
                            {
                                underSec = Convert.ToDouble((from r in tableB.Rows.Cast<DataRow>()
                                    where Convert.ToInt32(r["idFiders"]) == idFider && Convert.ToInt32(r["tpsob"]) == 2
                                    select r["S2"]).First<object>().ToString());
                            }
                            catch (Exception)
                            {
                                underSec = 0.0;
                            }
                            // Same sums and percentages as in group K.
                            devSec = overSec + underSec;
                            overPct = Math.Round((overSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            underPct = Math.Round((underSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            devPct = Math.Round((devSec * 100.0) / singleSeconds, 2, MidpointRounding.AwayFromZero);
                            groupDev += devSec;
                            groupOver += overSec;
                            groupUnder += underSec;
                            rowIndex = this.gridJur.Rows.Add();
                            this.gridJur.Rows[rowIndex].Cells["colPoint"].Value = pointName;
                            this.gridJur.Rows[rowIndex].Cells["colSN"].Value = serial;
                            this.gridJur.Rows[rowIndex].Cells["colE12"].Value = devPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colE22"].Value = overPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colE32"].Value = underPct.ToString();
                            this.gridJur.Rows[rowIndex].Cells["colPeriod"].Value = singlePeriod;
                            span = new TimeSpan(0, 0, (int) devSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                            span = new TimeSpan(0, 0, (int) overSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                            span = new TimeSpan(0, 0, (int) underSec);
                            seconds = span.Seconds;
                            minutes = span.Minutes;
                            hours = span.Hours;
                            days = span.Days;
                            hours = (24 * days) + hours;
                            this.gridJur.Rows[rowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        }
                        // Percentages against secondsB, the period times the number of B points
                        // with data.
                        groupOverPct = Math.Round((groupOver * 100.0) / secondsB, 2, MidpointRounding.AwayFromZero);
                        groupUnderPct = Math.Round((groupUnder * 100.0) / secondsB, 2, MidpointRounding.AwayFromZero);
                        groupDevPct = Math.Round((groupDev * 100.0) / secondsB, 2, MidpointRounding.AwayFromZero);
                        this.gridJur.Rows[groupRowIndex].Cells["colE12"].Value = groupDevPct.ToString();
                        this.gridJur.Rows[groupRowIndex].Cells["colE22"].Value = groupOverPct.ToString();
                        this.gridJur.Rows[groupRowIndex].Cells["colE32"].Value = groupUnderPct.ToString();
                        span = new TimeSpan(0, 0, (int) groupDev);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[groupRowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        span = new TimeSpan(0, 0, (int) groupOver);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[groupRowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        span = new TimeSpan(0, 0, (int) groupUnder);
                        seconds = span.Seconds;
                        minutes = span.Minutes;
                        hours = span.Hours;
                        days = span.Days;
                        hours = (24 * days) + hours;
                        this.gridJur.Rows[groupRowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                        // Group B totals complete the object totals.
                        objDev += groupDev;
                        objOver += groupOver;
                        objUnder += groupUnder;
                    }
                    // Object percentages divide by allSeconds, which counts every selected point,
                    // not only those listed under this object.
                    double objOverPct = Math.Round((objOver * 100.0) / allSeconds, 2, MidpointRounding.AwayFromZero);
                    // Example: 7200 s of under-voltage with 3 selected points over one day gives
                    // 7200 × 100 / 259200 = 2.78 %.
                    double objUnderPct = Math.Round((objUnder * 100.0) / allSeconds, 2, MidpointRounding.AwayFromZero);
                    double objDevPct = Math.Round((objDev * 100.0) / allSeconds, 2, MidpointRounding.AwayFromZero);
                    // objRowIndex is the object header row for every route above, because the
                    // header is always the first row added for the object.
                    this.gridJur.Rows[objRowIndex].Cells["colE12"].Value = objDevPct.ToString();
                    this.gridJur.Rows[objRowIndex].Cells["colE22"].Value = objOverPct.ToString();
                    this.gridJur.Rows[objRowIndex].Cells["colE32"].Value = objUnderPct.ToString();
                    span = new TimeSpan(0, 0, (int) objDev);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    this.gridJur.Rows[objRowIndex].Cells["colE11"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    span = new TimeSpan(0, 0, (int) objOver);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    this.gridJur.Rows[objRowIndex].Cells["colE21"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                    span = new TimeSpan(0, 0, (int) objUnder);
                    seconds = span.Seconds;
                    minutes = span.Minutes;
                    hours = span.Hours;
                    days = span.Days;
                    hours = (24 * days) + hours;
                    this.gridJur.Rows[objRowIndex].Cells["colE31"].Value = $"{((hours < 10) ? ("0" + hours.ToString()) : hours.ToString())}:{((minutes < 10) ? ("0" + minutes.ToString()) : minutes.ToString())}:{((seconds < 10) ? ("0" + seconds.ToString()) : seconds.ToString())}";
                }
                // The next object header goes right after the last row added. This runs for every
                // tree node, OBJECT or not.
                objRowIndex = rowIndex + 1;
                // techRowIndex follows the next object header, where that object's group T header
                // will go.
                techRowIndex = objRowIndex + 1;
            }
        }

        /// <summary>
        /// Export titles are in Russian, Ukrainian and English, in that order.
        /// </summary>
        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool useFixedColumn)
        {
            // reportNames and the other out values go to the base form's export. The grid is
            // exported as it is shown, including footer rows or report rows.
            reportNames = new List<string>();
            reportNames.Add("Журнал событий");
            reportNames.Add("Журнал подій");
            reportNames.Add("Event log");
            // The live grid is handed over, not a copy.
            dataView = this.gridJur;
            useFixedColumn = false;
        }

        /// <summary>
        /// Print and export in the base form use this grid, whichever layout is currently loaded.
        /// </summary>
        protected override DataGridView GetCurrentGrid()
        {
            return this.gridJur;
        }

        protected override DateTime GetDtBeg()
        {
            // The raw picker value, which may carry a time of day.
            return this.dtJourBeg.Value;
        }

        protected override DateTime GetDtEnd()
        {
            // The end date as picked, without the extra day the queries add.
            return this.dtJourEnd.Value;
        }

        /// <summary>
        /// The title is formatted with the cDT date format and the names of the selected tree
        /// objects.
        /// </summary>
        protected override string GetPrintTitle()
        {
            // A single-day range uses the one-date title format.
            if (this.dtJourBeg.Value.Date == this.dtJourEnd.Value.Date)
            {
                return string.Format(Properties.CommonResource.cEventPrint, this.dtJourBeg.Value.ToString(MainVar.cDT), this.viewF.GetSelectedTreeObjectsName());
            }
            // cEventPrint2 takes begin date, end date and object names as its arguments.
            return string.Format(Properties.CommonResource.cEventPrint2, this.dtJourBeg.Value.ToString(MainVar.cDT), this.dtJourEnd.Value.ToString(MainVar.cDT), this.viewF.GetSelectedTreeObjectsName());
        }

        /// <summary>
        /// Copies the current dates into the shared fixed values so other views open on the same
        /// dates. Only the month and period types store an end date.
        /// </summary>
        private void SaveDTValue()
        {
            // Nothing is stored when fixDT is off. The handlers then only keep the date type index
            // in Config.
            if (Config.Instance.fixDT)
            {
                if (this.cbTypeJurDate.SelectedIndex == 0)
                {
                    // The day type stores the begin date only, which matches the single date shown
                    // for it.
                    this.viewF.fixType = Convert.ToInt32(dtType.day);
                    this.viewF.fixD1 = this.dtJourBeg.Value.Day;
                    this.viewF.fixM1 = this.dtJourBeg.Value.Month;
                    this.viewF.fixY1 = this.dtJourBeg.Value.Year;
                }
                if (this.cbTypeJurDate.SelectedIndex == 1)
                {
                    // The month type also stores the end date, so SetDTValue can restore the whole
                    // range without snapping it again.
                    this.viewF.fixType = Convert.ToInt32(dtType.month);
                    this.viewF.fixD1 = this.dtJourBeg.Value.Day;
                    this.viewF.fixM1 = this.dtJourBeg.Value.Month;
                    this.viewF.fixY1 = this.dtJourBeg.Value.Year;
                    this.viewF.fixD2 = this.dtJourEnd.Value.Day;
                    this.viewF.fixM2 = this.dtJourEnd.Value.Month;
                    this.viewF.fixY2 = this.dtJourEnd.Value.Year;
                }
                if (this.cbTypeJurDate.SelectedIndex == 2)
                {
                    this.viewF.fixType = Convert.ToInt32(dtType.period);
                    this.viewF.fixD1 = this.dtJourBeg.Value.Day;
                    this.viewF.fixM1 = this.dtJourBeg.Value.Month;
                    this.viewF.fixY1 = this.dtJourBeg.Value.Year;
                    this.viewF.fixD2 = this.dtJourEnd.Value.Day;
                    this.viewF.fixM2 = this.dtJourEnd.Value.Month;
                    this.viewF.fixY2 = this.dtJourEnd.Value.Year;
                }
                if (this.cbTypeJurDate.SelectedIndex == 3)
                {
                    // For "last value" the stored begin date is the last data date found when that
                    // type was chosen.
                    this.viewF.fixType = Convert.ToInt32(dtType.lastval);
                    this.viewF.fixD1 = this.dtJourBeg.Value.Day;
                    this.viewF.fixM1 = this.dtJourBeg.Value.Month;
                    this.viewF.fixY1 = this.dtJourBeg.Value.Year;
                }
            }
        }

        /// <summary>
        /// Restores the dates first, then enables or disables the date controls according to the
        /// auto-refresh checkbox.
        /// </summary>
        public override void AdjustDt()
        {
            this.SetDTValue();
            // TimeRefreshChecked comes from the base form. With it checked, the date type combo
            // and begin date controls are disabled.
            this.cbTypeJurDate.Enabled = !this.TimeRefreshChecked;
            this.dtJourBeg.Enabled = this.cbTypeJurDate.Enabled;
            this.btDelMonthB_Jur.Enabled = this.dtJourBeg.Enabled;
            this.btDelDayB_Jur.Enabled = this.btDelMonthB_Jur.Enabled;
            this.btAddDayB_Jur.Enabled = this.btDelDayB_Jur.Enabled;
            this.btAddMonthB_Jur.Enabled = this.btAddDayB_Jur.Enabled;
            // The end picker stays disabled in month mode even without auto-refresh, because the
            // month snap sets the end date.
            this.dtJourEnd.Enabled = !this.TimeRefreshChecked && (this.cbTypeJurDate.SelectedIndex != 1);
            this.btAddMonthE_Jur.Enabled = this.dtJourEnd.Enabled;
            this.btAddDayE_Jur.Enabled = this.btAddMonthE_Jur.Enabled;
            this.btDelDayE_Jur.Enabled = this.btAddDayE_Jur.Enabled;
            this.btDelMonthE_Jur.Enabled = this.btDelDayE_Jur.Enabled;
            // With auto-refresh on (the date type is disabled), the dates are pulled to the
            // present. Fixed or shared dates are kept unless SetDTValue failed.
            if (!this.cbTypeJurDate.Enabled && (!(Config.Instance.fixDT || this.viewF.scrInfoView) || this.isErr))
            {
                // With fixDT on, this is reached only through isErr, and then no date is changed.
                if (!Config.Instance.fixDT)
                {
                    switch (this.cbTypeJurDate.SelectedIndex)
                    {
                        case 0:
                            // Setting the begin date fires its handler, which in day mode copies
                            // it to the end date, saves and refreshes.
                            this.dtJourBeg.Value = DateTime.Now.Date;
                            return;

                        case 1:
                            // The begin handler already snaps to the month. Setting the end date
                            // again refreshes once more.
                            this.dtJourBeg.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                            this.dtJourEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
                            return;

                        case 2:
                            // In period mode only the end moves to today. The begin date is kept.
                            this.dtJourEnd.Value = DateTime.Now.Date;
                            return;

                        // The "last value" date type becomes "day" of today under auto-refresh.
                        case 3:
                            // Changing the index fires cbTypeJurDate_SelectedIndexChanged, which
                            // copies begin to end and refreshes. The begin date is then set to
                            // today.
                            this.cbTypeJurDate.SelectedIndex = 0;
                            this.dtJourBeg.Value = DateTime.Now.Date;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Restores the date type and dates from the shared fixed values or from the saved indexes.
        /// Also runs on every Activated event, because the Load handler is attached to both.
        /// </summary>
        private void SetDTValue()
        {
            // With saveWins off, both combos go back to index 0. With it on, the saved category
            // index is applied at the end. It must be below the current item count: without a
            // duration column only five categories exist, and a saved 5, 6 or 7 throws out of this
            // method.
            if (Config.Instance.saveWins)
            {
                try
                {
                    // Shared dates come from viewF when fixDT is on or the view is a screen-info
                    // view. Otherwise only the saved date type index is restored.
                    if (Config.Instance.fixDT || this.viewF.scrInfoView)
                    {
                        // The handlers are detached so that each assignment below does not save
                        // and refresh. A single refresh is run through
                        // cbTypeJurDate_SelectedIndexChanged at the end.
                        this.dtJourBeg.ValueChanged -= new EventHandler(this.dtJourBeg_ValueChanged);
                        this.dtJourEnd.ValueChanged -= new EventHandler(this.dtJourEnd_ValueChanged);
                        this.cbTypeJurDate.SelectedIndexChanged -= new EventHandler(this.cbTypeJurDate_SelectedIndexChanged);
                        // fixType is compared with each dtType value. A value matching none leaves
                        // the controls as they were, but the single refresh below still runs.
                        if (this.viewF.fixType == Convert.ToInt32(dtType.day))
                        {
                            this.cbTypeJurDate.SelectedIndex = 0;
                            // new DateTime throws on an impossible stored day, month or year. The
                            // catch then sets isErr.
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                        }
                        if (this.viewF.fixType == Convert.ToInt32(dtType.month))
                        {
                            this.cbTypeJurDate.SelectedIndex = 1;
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                            // Month mode restores both stored dates as they are, with no snapping,
                            // because the begin handler is detached.
                            this.dtJourEnd.Value = new DateTime(this.viewF.fixY2, this.viewF.fixM2, this.viewF.fixD2);
                        }
                        if (this.viewF.fixType == Convert.ToInt32(dtType.period))
                        {
                            this.cbTypeJurDate.SelectedIndex = 2;
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                            this.dtJourEnd.Value = new DateTime(this.viewF.fixY2, this.viewF.fixM2, this.viewF.fixD2);
                        }
                        if (this.viewF.fixType == Convert.ToInt32(dtType.year))
                        {
                            // The year type has no entry in this combo, so it opens as a period
                            // with its stored dates.
                            this.cbTypeJurDate.SelectedIndex = 2;
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                            this.dtJourEnd.Value = new DateTime(this.viewF.fixY2, this.viewF.fixM2, this.viewF.fixD2);
                        }
                        if (this.viewF.fixType == Convert.ToInt32(dtType.lastval))
                        {
                            this.cbTypeJurDate.SelectedIndex = 3;
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                        }
                        // dayshift opens as the month type and periodshift as the period type. The
                        // year type also maps to period.
                        if (this.viewF.fixType == Convert.ToInt32(dtType.dayshift))
                        {
                            this.cbTypeJurDate.SelectedIndex = 1;
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                        }
                        if (this.viewF.fixType == Convert.ToInt32(dtType.periodshift))
                        {
                            this.cbTypeJurDate.SelectedIndex = 2;
                            this.dtJourBeg.Value = new DateTime(this.viewF.fixY1, this.viewF.fixM1, this.viewF.fixD1);
                            this.dtJourEnd.Value = new DateTime(this.viewF.fixY2, this.viewF.fixM2, this.viewF.fixD2);
                        }
                        this.dtJourBeg.ValueChanged += new EventHandler(this.dtJourBeg_ValueChanged);
                        this.dtJourEnd.ValueChanged += new EventHandler(this.dtJourEnd_ValueChanged);
                        this.cbTypeJurDate.SelectedIndexChanged += new EventHandler(this.cbTypeJurDate_SelectedIndexChanged);
                        // A direct call with null arguments. It applies the layout for the
                        // restored type, saves through SaveDTValue and runs the one refresh.
                        this.cbTypeJurDate_SelectedIndexChanged(this.cbTypeJurDate, null);
                    }
                    else
                    {
                        // A negative saved index becomes 0. Setting the same index as before
                        // raises no change event, so no refresh follows.
                        this.cbTypeJurDate.SelectedIndex = (Config.Instance.EventJournalCbTypeDateSelIndex < 0) ? 0 : Config.Instance.EventJournalCbTypeDateSelIndex;
                    }
                }
                catch (Exception)
                {
                    // The remove-then-add pairs leave each handler attached exactly once, whether
                    // or not the try had detached it, because removing a handler that is not
                    // attached does nothing.
                    this.isErr = true;
                    this.dtJourBeg.ValueChanged -= new EventHandler(this.dtJourBeg_ValueChanged);
                    this.dtJourBeg.ValueChanged += new EventHandler(this.dtJourBeg_ValueChanged);
                    this.dtJourEnd.ValueChanged -= new EventHandler(this.dtJourEnd_ValueChanged);
                    this.dtJourEnd.ValueChanged += new EventHandler(this.dtJourEnd_ValueChanged);
                    this.cbTypeJurDate.SelectedIndexChanged -= new EventHandler(this.cbTypeJurDate_SelectedIndexChanged);
                    this.cbTypeJurDate.SelectedIndexChanged += new EventHandler(this.cbTypeJurDate_SelectedIndexChanged);
                    // The saved index is used without the clamp used above. -1 clears the
                    // selection, and a value below -1 throws out of this catch.
                    this.cbTypeJurDate.SelectedIndex = Config.Instance.EventJournalCbTypeDateSelIndex;
                }
                // Setting the category fires cbType_SelectedIndexChanged, which saves the config
                // and refreshes.
                this.cbType.SelectedIndex = Config.Instance.EventJournalCbTypeSelIndex;
            }
            else
            {
                // Each assignment fires its change handler when the index actually changes, and
                // the handler saves and refreshes.
                this.cbTypeJurDate.SelectedIndex = 0;
                this.cbType.SelectedIndex = 0;
            }
        }

        public override void SetGridFont()
        {
            // GridFont is the font text stored by Config. FontConverter turns it back into a Font.
            if (!string.IsNullOrEmpty(Config.Instance.GridFont))
            {
                FontConverter converter = new FontConverter();
                this.gridJur.StateCommon.DataCell.Content.Font = (Font) converter.ConvertFromString(Config.Instance.GridFont);
            }
            else
            {
                // null removes the font set on the data cells.
                this.gridJur.StateCommon.DataCell.Content.Font = null;
            }
        }

        /// <summary>
        /// This view does nothing when the tree changes.
        /// </summary>
        public override void TCTreeChanged()
        {
        }

        /// <summary>
        /// Shifting the begin date leaves "last value" mode, because that date is no longer the
        /// last data date.
        /// </summary>
        private void btDt3Ch_Click(object sender, EventArgs e)
        {
            // Only the four begin-date buttons are wired to this handler in InitializeComponent.
            // Shifting the end date never leaves "last value" mode.
            if (this.cbTypeJurDate.SelectedIndex == 3)
            {
                this.cbTypeJurDate.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each category change is saved right away and reloads the data.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved on each change, not only when the form closes, so another window opened
            // meanwhile sees the choice.
            Config.Instance.EventJournalCbTypeSelIndex = this.cbType.SelectedIndex;
            Config.Instance.Save();
            // Any index change, including one made by code such as SetDTValue, reloads the grid.
            this.RefreshData();
        }

        private void cbTypeJurDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each type resizes panDt so that only the controls it uses fit inside the left-docked
            // panel, and sets the labels for it.
            switch (this.cbTypeJurDate.SelectedIndex)
            {
                case 0:
                    // The panel ends 5 pixels past the begin picker, so the end picker and its
                    // buttons lie outside it. The end date is then set from the begin date, which
                    // fires dtJourEnd_ValueChanged and refreshes before the refresh at the end.
                    this.panDt.Width = this.dtJourBeg.Left + this.dtJourBeg.Width + 5;
                    this.labJrBeg.Values.Text = Properties.CommonResource.lblToDate;
                    // The day type uses a single date, so the end date follows the begin date.
                    this.dtJourEnd.Value = this.dtJourBeg.Value;
                    break;

                case 1:
                    // The end picker and its buttons are disabled because the month snap sets the
                    // end date.
                    this.dtJourEnd.Enabled = false;
                    this.btAddMonthE_Jur.Enabled = this.btAddDayE_Jur.Enabled = false;
                    this.btDelDayE_Jur.Enabled = this.btDelMonthE_Jur.Enabled = false;
                    this.panDt.Width = this.dtJourEnd.Left + this.dtJourEnd.Width + 5;
                    // The begin label reads as month start and the end label as month end.
                    this.labJrBeg.Values.Text = Properties.CommonResource.lblMonthStart;
                    this.labJrEnd.Values.Text = Properties.CommonResource.lblMonthEnd;
                    // Runs the begin-date handler so the range snaps to a whole month.
                    this.dtJourBeg_ValueChanged(null, null);
                    break;

                case 2:
                    // The end buttons follow the auto-refresh checkbox, while the end picker
                    // itself is always enabled here.
                    this.dtJourEnd.Enabled = true;
                    this.btAddMonthE_Jur.Enabled = this.btAddDayE_Jur.Enabled = !this.TimeRefreshChecked;
                    this.btDelDayE_Jur.Enabled = this.btDelMonthE_Jur.Enabled = !this.TimeRefreshChecked;
                    this.panDt.Width = this.dtJourEnd.Left + this.dtJourEnd.Width + 5;
                    this.labJrBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                    this.labJrEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;
                    // Removes any time of day from the begin date. If it changes, the begin
                    // handler saves and refreshes.
                    this.dtJourBeg.Value = this.dtJourBeg.Value.Date;
                    break;

                case 3:
                    this.panDt.Width = this.dtJourBeg.Left + this.dtJourBeg.Width + 5;
                    this.labJrBeg.Values.Text = Properties.CommonResource.lblToDate;
                    // The begin date is set to the last event date for the selected points, and
                    // the end date matches it.
                    this.dtJourBeg.Value = this.getLastDataDate(this.selFiders, fBaseViewForm.DataType.Events);
                    // Fires the end handler, which saves and refreshes once more.
                    this.dtJourEnd.Value = this.dtJourBeg.Value;
                    break;

                default:
                    // A cleared selection returns before anything is saved or refreshed.
                    return;
            }
            // With fixDT on, the dates are shared through viewF. Otherwise only the date type
            // index is saved.
            if (Config.Instance.fixDT)
            {
                this.SaveDTValue();
            }
            else
            {
                // Without fixDT only the type index is kept. The dates themselves are not saved.
                Config.Instance.EventJournalCbTypeDateSelIndex = this.cbTypeJurDate.SelectedIndex;
            }
            // Runs even when setting the dates above already refreshed, so one type change can
            // reload the grid more than once.
            this.RefreshData();
        }

        private void dtJourBeg_ValueChanged(object sender, EventArgs e)
        {
            // Every date change saves the dates and refreshes, so one snap to a month can cause
            // more than one refresh.
            if (this.cbTypeJurDate.SelectedIndex == 0)
            {
                // In day mode the window is the one begin date. Setting the end fires its own save
                // and refresh.
                this.dtJourEnd.Value = this.dtJourBeg.Value;
            }
            else if (this.cbTypeJurDate.SelectedIndex == 1)
            {
                // Snapping to day 1 fires this handler again. On the second pass the day is
                // already 1, so the value does not change and the nesting stops. The end date
                // becomes the last day of the month, for example 01.02 gives 28.02 or 29.02.
                this.dtJourBeg.Value = new DateTime(this.dtJourBeg.Value.Year, this.dtJourBeg.Value.Month, 1);
                // AddMonths(1) from day 1, minus one day, gives the last day of the month: 01.04
                // gives 30.04.
                this.dtJourEnd.Value = this.dtJourBeg.Value.AddMonths(1).AddDays(-1.0);
            }
            // Stores the dates only when fixDT is on, as checked inside SaveDTValue.
            this.SaveDTValue();
            this.RefreshData();
        }

        private void dtJourEnd_ValueChanged(object sender, EventArgs e)
        {
            // Any end date change, typed or set by code, stores the dates and reloads.
            this.SaveDTValue();
            this.RefreshData();
        }

        /// <summary>
        /// The date type and category indexes are saved so the next opening starts with them.
        /// </summary>
        private void fViewEventJournal_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The date type and category indexes are stored here, but not the dates.
            Config.Instance.EventJournalCbTypeDateSelIndex = this.cbTypeJurDate.SelectedIndex;
            Config.Instance.EventJournalCbTypeSelIndex = this.cbType.SelectedIndex;
            // Writes Config once for both indexes.
            Config.Instance.Save();
        }

        /// <summary>
        /// Handles both Load and Activated, so every activation runs SetDTValue and can refresh the
        /// grid.
        /// </summary>
        private void fViewEventJournal_Load(object sender, EventArgs e)
        {
            this.SetDTValue();
            // Updated on each activation, so after midnight the calendar marks the new day. The
            // designer sets it to the zero DateTime.
            this.dtJourBeg.CalendarTodayDate = DateTime.Today;
            this.dtJourEnd.CalendarTodayDate = DateTime.Today;
        }

        private void fViewEventJournal_Resize(object sender, EventArgs e)
        {
            // The filter panel height depends on the width, so it is recalculated on each resize.
            this.setPanelHeight();
        }

        /// <summary>
        /// Runs for each painted cell, of any layout.
        /// </summary>
        private void gridJur_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The format applies only to DateTime values. Cells filled with text by
            // RefreshTextData keep their string form.
            if (this.gridJur.Columns[e.ColumnIndex].Name == "dt")
            {
                // The format only acts on DateTime values. It matters in the bound fallback
                // layout, whose dt column is not converted to text.
                e.CellStyle.Format = "dd.MM.yyyy HH:mm:ss";
            }
        }

        /// <summary>
        /// Fired for each width change, including those from Columns.Add and
        /// RestoreGridColumnsWidth.
        /// </summary>
        private void gridJur_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The check skips saves while the columns are cleared or rebuilt.
            if (this.needSaveColWidth && (this.gridJur.Columns.Count > 0))
            {
                // Writes every column width under one key each time any width changes.
                MainVar.SaveGridColumnsWidth("fViewEvent_gridJur", this.gridJur);
            }
        }

        /// <summary>
        /// Disposes components when it was created, then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the filter strip, a top-docked panFilters holding three left-docked panels: date
        /// type, dates with day and month shift buttons, and category, plus the fill-docked grid.
        /// The designer captions are overwritten by SetLang. The begin-date buttons are wired to
        /// btDt3Ch_Click and the end-date buttons are not. Load and Activated both call
        /// fViewEventJournal_Load. BeginInit and EndInit bracket ds from the base form and the
        /// Krypton controls, so their settings apply together.
        /// </summary>
        private void InitializeComponent()
        {
            this.panFilters = new KryptonPanel();
            this.panCategory = new KryptonPanel();
            this.cbType = new KryptonComboBox();
            this.kryptonLabel1 = new KryptonLabel();
            this.panDt = new KryptonPanel();
            this.btDelMonthB_Jur = new PelleLia.DateChangeButton();
            this.dtJourBeg = new KryptonDateTimePicker();
            this.btDelDayB_Jur = new PelleLia.DateChangeButton();
            this.dtJourEnd = new KryptonDateTimePicker();
            this.btAddDayB_Jur = new PelleLia.DateChangeButton();
            this.btAddMonthE_Jur = new PelleLia.DateChangeButton();
            this.btAddMonthB_Jur = new PelleLia.DateChangeButton();
            this.btAddDayE_Jur = new PelleLia.DateChangeButton();
            this.btDelDayE_Jur = new PelleLia.DateChangeButton();
            this.btDelMonthE_Jur = new PelleLia.DateChangeButton();
            this.labJrEnd = new KryptonLabel();
            this.labJrBeg = new KryptonLabel();
            this.panTypeDt = new KryptonPanel();
            this.cbTypeJurDate = new KryptonComboBox();
            this.kryptonLabel10 = new KryptonLabel();
            this.gridJur = new KryptonDataGridView();
            this.ds.BeginInit();
            this.panFilters.BeginInit();
            this.panFilters.SuspendLayout();
            this.panCategory.BeginInit();
            this.panCategory.SuspendLayout();
            this.cbType.BeginInit();
            this.panDt.BeginInit();
            this.panDt.SuspendLayout();
            this.panTypeDt.BeginInit();
            this.panTypeDt.SuspendLayout();
            this.cbTypeJurDate.BeginInit();
            this.gridJur.BeginInit();
            base.SuspendLayout();
            this.panFilters.AutoScroll = true;
            this.panFilters.Controls.Add(this.panCategory);
            this.panFilters.Controls.Add(this.panDt);
            this.panFilters.Controls.Add(this.panTypeDt);
            this.panFilters.Dock = DockStyle.Top;
            this.panFilters.Location = new Point(0, 0);
            this.panFilters.Name = "panFilters";
            this.panFilters.PanelBackStyle = PaletteBackStyle.ControlAlternate;
            this.panFilters.Size = new Size(0x321, 0x37);
            this.panFilters.TabIndex = 10;
            this.panCategory.Controls.Add(this.cbType);
            this.panCategory.Controls.Add(this.kryptonLabel1);
            this.panCategory.Dock = DockStyle.Left;
            this.panCategory.Location = new Point(0x1bf, 0);
            this.panCategory.Name = "panCategory";
            this.panCategory.PanelBackStyle = PaletteBackStyle.FormMain;
            this.panCategory.Size = new Size(0xa9, 0x37);
            this.panCategory.TabIndex = 0x55;
            this.panCategory.Tag = "3";
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.DropDownWidth = 0x9f;
            this.cbType.Items.AddRange(new object[] { "Все", "Критические", "Параметризация", "Параметры сети", "Коммуникационные", "Пары событий", "Звіт (параметри якості)", "Сигнальні події" });
            this.cbType.Location = new Point(5, 0x13);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(0x9f, 0x15);
            this.cbType.TabIndex = 0x51;
            this.cbType.SelectedIndexChanged += new EventHandler(this.cbType_SelectedIndexChanged);
            this.kryptonLabel1.Location = new Point(3, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new Size(6, 2);
            this.kryptonLabel1.TabIndex = 0x52;
            this.kryptonLabel1.Values.Text = "";
            this.panDt.Controls.Add(this.btDelMonthB_Jur);
            this.panDt.Controls.Add(this.btDelDayB_Jur);
            this.panDt.Controls.Add(this.dtJourEnd);
            this.panDt.Controls.Add(this.btAddDayB_Jur);
            this.panDt.Controls.Add(this.btAddMonthE_Jur);
            this.panDt.Controls.Add(this.btAddMonthB_Jur);
            this.panDt.Controls.Add(this.btAddDayE_Jur);
            this.panDt.Controls.Add(this.dtJourBeg);
            this.panDt.Controls.Add(this.btDelDayE_Jur);
            this.panDt.Controls.Add(this.btDelMonthE_Jur);
            this.panDt.Controls.Add(this.labJrEnd);
            this.panDt.Controls.Add(this.labJrBeg);
            this.panDt.Dock = DockStyle.Left;
            this.panDt.Location = new Point(0x6d, 0);
            this.panDt.Name = "panDt";
            this.panDt.PanelBackStyle = PaletteBackStyle.FormMain;
            this.panDt.Size = new Size(0x152, 0x37);
            this.panDt.TabIndex = 0x55;
            this.panDt.Tag = "2";
            this.btDelMonthB_Jur.DateControl = this.dtJourBeg;
            this.btDelMonthB_Jur.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthB_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btDelMonthB_Jur.Location = new Point(0x3f, 0x1c);
            this.btDelMonthB_Jur.Margin = new Padding(0);
            this.btDelMonthB_Jur.Name = "btDelMonthB_Jur";
            this.btDelMonthB_Jur.Size = new Size(0x19, 0x11);
            this.btDelMonthB_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btDelMonthB_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btDelMonthB_Jur.TabIndex = 0x45;
            this.btDelMonthB_Jur.Values.Text = "-M";
            this.btDelMonthB_Jur.Click += new EventHandler(this.btDt3Ch_Click);
            this.dtJourBeg.CalendarTodayDate = new DateTime(0L);
            this.dtJourBeg.CalendarTodayText = "Сегодня:";
            this.dtJourBeg.Format = DateTimePickerFormat.Short;
            this.dtJourBeg.Location = new Point(0x3f, 6);
            this.dtJourBeg.Name = "dtJourBeg";
            this.dtJourBeg.Size = new Size(0x67, 0x15);
            this.dtJourBeg.TabIndex = 0x49;
            this.dtJourBeg.ValueChanged += new EventHandler(this.dtJourBeg_ValueChanged);
            this.btDelDayB_Jur.DateControl = this.dtJourBeg;
            this.btDelDayB_Jur.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayB_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btDelDayB_Jur.Location = new Point(0x59, 0x1c);
            this.btDelDayB_Jur.Margin = new Padding(0);
            this.btDelDayB_Jur.Name = "btDelDayB_Jur";
            this.btDelDayB_Jur.Size = new Size(0x19, 0x11);
            this.btDelDayB_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btDelDayB_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btDelDayB_Jur.TabIndex = 0x46;
            this.btDelDayB_Jur.Values.Text = "-1";
            this.btDelDayB_Jur.Click += new EventHandler(this.btDt3Ch_Click);
            this.dtJourEnd.CalendarTodayDate = new DateTime(0L);
            this.dtJourEnd.CalendarTodayText = "Сегодня:";
            this.dtJourEnd.Format = DateTimePickerFormat.Short;
            this.dtJourEnd.Location = new Point(0xe0, 6);
            this.dtJourEnd.Name = "dtJourEnd";
            this.dtJourEnd.Size = new Size(0x67, 0x15);
            this.dtJourEnd.TabIndex = 0x4e;
            this.dtJourEnd.ValueChanged += new EventHandler(this.dtJourEnd_ValueChanged);
            this.btAddDayB_Jur.DateControl = this.dtJourBeg;
            this.btAddDayB_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btAddDayB_Jur.Location = new Point(0x73, 0x1c);
            this.btAddDayB_Jur.Margin = new Padding(0);
            this.btAddDayB_Jur.Name = "btAddDayB_Jur";
            this.btAddDayB_Jur.Size = new Size(0x19, 0x11);
            this.btAddDayB_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btAddDayB_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btAddDayB_Jur.TabIndex = 0x47;
            this.btAddDayB_Jur.Values.Text = "+1";
            this.btAddDayB_Jur.Click += new EventHandler(this.btDt3Ch_Click);
            this.btAddMonthE_Jur.DateControl = this.dtJourEnd;
            this.btAddMonthE_Jur.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthE_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btAddMonthE_Jur.Location = new Point(302, 0x1c);
            this.btAddMonthE_Jur.Margin = new Padding(0);
            this.btAddMonthE_Jur.Name = "btAddMonthE_Jur";
            this.btAddMonthE_Jur.Size = new Size(0x19, 0x11);
            this.btAddMonthE_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btAddMonthE_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btAddMonthE_Jur.TabIndex = 0x4d;
            this.btAddMonthE_Jur.Values.Text = "+M";
            this.btAddMonthB_Jur.DateControl = this.dtJourBeg;
            this.btAddMonthB_Jur.DateOperation = PelleLia.DateOper.AddMonth;
            this.btAddMonthB_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btAddMonthB_Jur.Location = new Point(0x8d, 0x1c);
            this.btAddMonthB_Jur.Margin = new Padding(0);
            this.btAddMonthB_Jur.Name = "btAddMonthB_Jur";
            this.btAddMonthB_Jur.Size = new Size(0x19, 0x11);
            this.btAddMonthB_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btAddMonthB_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btAddMonthB_Jur.TabIndex = 0x48;
            this.btAddMonthB_Jur.Values.Text = "+M";
            this.btAddMonthB_Jur.Click += new EventHandler(this.btDt3Ch_Click);
            this.btAddDayE_Jur.DateControl = this.dtJourEnd;
            this.btAddDayE_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btAddDayE_Jur.Location = new Point(0x114, 0x1c);
            this.btAddDayE_Jur.Margin = new Padding(0);
            this.btAddDayE_Jur.Name = "btAddDayE_Jur";
            this.btAddDayE_Jur.Size = new Size(0x19, 0x11);
            this.btAddDayE_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btAddDayE_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btAddDayE_Jur.TabIndex = 0x4c;
            this.btAddDayE_Jur.Values.Text = "+1";
            this.btDelDayE_Jur.DateControl = this.dtJourEnd;
            this.btDelDayE_Jur.DateOperation = PelleLia.DateOper.DelDay;
            this.btDelDayE_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btDelDayE_Jur.Location = new Point(250, 0x1c);
            this.btDelDayE_Jur.Margin = new Padding(0);
            this.btDelDayE_Jur.Name = "btDelDayE_Jur";
            this.btDelDayE_Jur.Size = new Size(0x19, 0x11);
            this.btDelDayE_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btDelDayE_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btDelDayE_Jur.TabIndex = 0x4b;
            this.btDelDayE_Jur.Values.Text = "-1";
            this.btDelMonthE_Jur.DateControl = this.dtJourEnd;
            this.btDelMonthE_Jur.DateOperation = PelleLia.DateOper.DelMonths;
            this.btDelMonthE_Jur.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.btDelMonthE_Jur.Location = new Point(0xe0, 0x1c);
            this.btDelMonthE_Jur.Margin = new Padding(0);
            this.btDelMonthE_Jur.Name = "btDelMonthE_Jur";
            this.btDelMonthE_Jur.Size = new Size(0x19, 0x11);
            this.btDelMonthE_Jur.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
            this.btDelMonthE_Jur.StateCommon.Content.ShortText.Font = new Font("Microsoft Sans Serif", 6f);
            this.btDelMonthE_Jur.TabIndex = 0x4a;
            this.btDelMonthE_Jur.Values.Text = "-M";
            this.labJrEnd.AutoSize = false;
            this.labJrEnd.Location = new Point(0xa6, 1);
            this.labJrEnd.Name = "labJrEnd";
            this.labJrEnd.Size = new Size(0x3d, 0x2b);
            this.labJrEnd.TabIndex = 7;
            this.labJrEnd.Values.Text = "";
            this.labJrBeg.AutoSize = false;
            this.labJrBeg.Location = new Point(3, 3);
            this.labJrBeg.Name = "labJrBeg";
            this.labJrBeg.Size = new Size(60, 40);
            this.labJrBeg.TabIndex = 8;
            this.labJrBeg.Values.Text = "";
            this.panTypeDt.Controls.Add(this.cbTypeJurDate);
            this.panTypeDt.Controls.Add(this.kryptonLabel10);
            this.panTypeDt.Dock = DockStyle.Left;
            this.panTypeDt.Location = new Point(0, 0);
            this.panTypeDt.Name = "panTypeDt";
            this.panTypeDt.PanelBackStyle = PaletteBackStyle.FormMain;
            this.panTypeDt.Size = new Size(0x6d, 0x37);
            this.panTypeDt.TabIndex = 0x54;
            this.panTypeDt.Tag = "1";
            this.cbTypeJurDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTypeJurDate.DropDownWidth = 0x6c;
            this.cbTypeJurDate.Items.AddRange(new object[] { "день", "месяц", "период", "последнее зн." });
            this.cbTypeJurDate.Location = new Point(3, 20);
            this.cbTypeJurDate.Name = "cbTypeJurDate";
            this.cbTypeJurDate.Size = new Size(0x65, 0x15);
            this.cbTypeJurDate.TabIndex = 0x54;
            this.cbTypeJurDate.SelectedIndexChanged += new EventHandler(this.cbTypeJurDate_SelectedIndexChanged);
            this.kryptonLabel10.Location = new Point(7, 4);
            this.kryptonLabel10.Name = "kryptonLabel10";
            this.kryptonLabel10.Size = new Size(0x3e, 20);
            this.kryptonLabel10.TabIndex = 80;
            this.kryptonLabel10.Values.Text = "Тип даты";
            this.gridJur.AllowUserToAddRows = false;
            this.gridJur.AllowUserToDeleteRows = false;
            this.gridJur.ColumnHeadersHeight = 0x18;
            this.gridJur.Dock = DockStyle.Fill;
            this.gridJur.GridStyles.Style = DataGridViewStyle.Custom1;
            this.gridJur.GridStyles.StyleBackground = PaletteBackStyle.ControlClient;
            this.gridJur.GridStyles.StyleColumn = GridStyle.Custom1;
            this.gridJur.GridStyles.StyleDataCells = GridStyle.Custom1;
            this.gridJur.GridStyles.StyleRow = GridStyle.Custom1;
            this.gridJur.Location = new Point(0, 0x37);
            this.gridJur.Name = "gridJur";
            this.gridJur.ReadOnly = true;
            this.gridJur.RowHeadersWidth = 20;
            this.gridJur.RowTemplate.Height = 0x18;
            this.gridJur.Size = new Size(0x321, 0x123);
            this.gridJur.TabIndex = 11;
            this.gridJur.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridJur_CellFormatting);
            this.gridJur.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.gridJur_ColumnWidthChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.ClientSize = new Size(0x321, 0x15a);
            base.Controls.Add(this.gridJur);
            base.Controls.Add(this.panFilters);
            base.Margin = new Padding(4);
            base.Name = "fViewEventJournal";
            base.Activated += new EventHandler(this.fViewEventJournal_Load);
            base.FormClosed += new FormClosedEventHandler(this.fViewEventJournal_FormClosed);
            base.Load += new EventHandler(this.fViewEventJournal_Load);
            base.Resize += new EventHandler(this.fViewEventJournal_Resize);
            this.ds.EndInit();
            this.panFilters.EndInit();
            this.panFilters.ResumeLayout(false);
            this.panCategory.EndInit();
            this.panCategory.ResumeLayout(false);
            this.panCategory.PerformLayout();
            this.cbType.EndInit();
            this.panDt.EndInit();
            this.panDt.ResumeLayout(false);
            this.panTypeDt.EndInit();
            this.panTypeDt.ResumeLayout(false);
            this.panTypeDt.PerformLayout();
            this.cbTypeJurDate.EndInit();
            this.gridJur.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The -4 margin counts a strip within 4 pixels of full as overflowing. Example: preferred
        /// width 805 with panel width 801 gives 801 &gt;= 801, so the scrollbar height is added.
        /// </summary>
        private void setPanelHeight()
        {
            // When the filter panels are wider than panFilters, AutoScroll shows a horizontal
            // scrollbar, so the panel grows by its height to keep the filters in view.
            this.panFilters.Height = this.panFiltersHeight + ((this.panFilters.PreferredSize.Width - 4 >= this.panFilters.Width) ? SystemInformation.HorizontalScrollBarHeight : 0);
        }
    }
}

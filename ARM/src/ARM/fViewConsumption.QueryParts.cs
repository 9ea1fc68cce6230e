/*
 * Sets up the consumption view's period controls according to the chosen period kind. It also
 * builds the SQL fragments for the date column, GROUP BY and WHERE bounds for PostgreSQL, SQL
 * Server or Oracle, gathers feeder id lists from tree nodes, and builds channel id lists offset by
 * data source. The three SQL builders read the same controls (cbPeriodPotr, cbUseCalcDate,
 * cbUseDt, stmTime) and MainVar.cDB_TYPE, so for any one control state their date expressions line
 * up. The channel builders first call getListSource, which rewrites the shared selSource list, and
 * they store their results in strDr and strDrAR. getAllFiderStr fills selFidersAll and selNodesDop
 * from reserve and backup feeder parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    using System.Data.OleDb;
    using System.IO.Compression;
    using System.Linq;
    using Oracle.DataAccess.Client;

    public partial class fViewConsumption : fBaseViewForm
    {
        /// <summary>
        /// Shows, hides, enables and relabels the date, time and option controls for the period
        /// kind in cbPeriodPotr. Any exception goes to Err.ShowError instead of propagating.
        /// </summary>
        public override void AdjustControlsEx()
        {
            try
            {
                // Layout is suspended so the many size and visibility changes apply at once. The
                // finally block resumes it on every exit, including the early return in the
                // default case and after an error.
                panPotr.SuspendLayout();
                // The channel combo panel is shown only for a single, non-group selection outside
                // text mode. PDRPokaz is shown only for a single selection in text mode.
                panCbbDr2.Visible = !isGroupSelected() && !isTxtMode();
                PDRPokaz.Visible = !isGroupSelected() && isTxtMode();
                dtPotrEnd.Format = dtPotrBeg.Format = DateTimePickerFormat.Short;
                panUnits.Visible = eType == (int)MainVar.ElectroEnergyValueType.EE_W;
                panPercent.Visible = isGroupSelected();
                // The percent panel is hidden when no group is selected, so its checkbox is
                // cleared too and no hidden option stays active.
                if (!isGroupSelected())
                {
                    chbPercent.Checked = false;
                }

                // Month step buttons start enabled for every period kind, and the whole-period
                // case (6) turns them off again.
                btDelMonthB_Potr.Enabled = btAddMonthB_Potr.Enabled = true;
                btDelMonthE_Potr.Enabled = btAddMonthE_Potr.Enabled = true;

                // Case comments name index 0 as day, 1 as month, 2 as arbitrary period, 3 as "to
                // date", 4 as arbitrary interval and 6 as whole period. Index 5 sets the end to
                // the day after the start. The SQL builders below use the same indices.
                switch (cbPeriodPotr.SelectedIndex)
                {
                    case 0: // day
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                        labdtBeg.Values.Text = Properties.CommonResource.lblToDate;
                        cbUseDt.Checked = false;
                        ltm1.Visible = stmTime.Visible = false;
                        // Only the start picker is used here, so the panel is cut down to end just
                        // past it.
                        panDt.Width = dtPotrBeg.Left + dtPotrBeg.Width + 5;
                        cbUseDt.Visible = false;
                        // The autoread option is offered only on the text tab, for the night zone,
                        // with no group selected.
                        cbUseAutoread.Visible = TCPotr.SelectedPage == tabPotrTxt && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night && !isGroupSelected();
                        cbUseCalcDate.Visible = false;
                        panUseDt.Visible = TCPotr.SelectedPage == tabPotrTxt && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night && !isGroupSelected();
                        break;
                    case 1: // Месяц
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = false;
                        btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = false;
                        labdtBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                        labDtEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;
                        localAdjustTD();
                        ltm1.Visible = stmTime.Visible = false;
                        panDt.Width = dtPotrEnd.Left + dtPotrEnd.Width + 5;
                        cbUseDt.Visible = true;
                        cbUseAutoread.Visible = TCPotr.SelectedPage == tabPotrTxt && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night && !isGroupSelected();
                        if (!isGroupSelected())
                        {
                            // The calc-date option is offered only when at least one selected
                            // feeder has a CALC_DAY parameter other than '1'. A previous tick
                            // survives only while the option is still available.
                            var an = mx.Exists("select 1 from t_fidersparam where idfiders in ({0}) and paramname='CALC_DAY' and val<>'1'", selFiders);
                            cbUseCalcDate.Visible = an;
                            cbUseCalcDate.Checked = cbUseCalcDate.Checked && an;
                        }
                        else
                        {
                            cbUseCalcDate.Visible = false;
                            cbUseCalcDate.Checked = false;
                        }
                        // Both pickers switch to Custom format while calc-date is on and fall back
                        // to Short otherwise.
                        dtPotrEnd.Format = cbUseCalcDate.Checked ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
                        dtPotrBeg.Format = cbUseCalcDate.Checked ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
                        panUseDt.Visible = true;
                        break;
                    case 2: // Произвольный период
                        // While TimeRefreshChecked is set, the end date and all its step buttons
                        // are locked, so only the start can be moved.
                        dtPotrEnd.Enabled = !TimeRefreshChecked;
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                        btDelMonthE_Potr.Enabled = btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = btAddMonthE_Potr.Enabled = !TimeRefreshChecked;
                        labdtBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                        labDtEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;
                        ltm1.Visible = stmTime.Visible = false;
                        panDt.Width = dtPotrEnd.Left + dtPotrEnd.Width + 5;
                        cbUseDt.Visible = true;
                        cbUseAutoread.Visible = isTxtMode() && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night && !isGroupSelected();
                        cbUseCalcDate.Visible = false;
                        panUseDt.Visible = true;
                        break;
                    case 3: // На дату
                        // The handler is detached so that setting Value below does not fire
                        // dtBeg_ValueChanged. It is attached again at the end of this case.
                        dtPotrBeg.ValueChanged -= dtBeg_ValueChanged;
                        dtPotrEnd.ValueChanged -= dtBeg_ValueChanged;

                        labdtBeg.Values.Text = Properties.CommonResource.lblToDate;
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                        cbUseDt.Checked = false;

                        if (viewF.IsGroupSelected)
                        {
                            dtPotrBeg.Value = getLastDataDate(selGroupFiders, DataType.Consumption);
                        }
                        else
                        {
                            // An empty or null node type is replaced by the root feeder type,
                            // which sends control to the else branch that uses selFiders.
                            if (viewF.selNodeType == null || viewF.selNodeType == string.Empty)
                            {
                                viewF.selNodeType = MainVar.cTreeRootDenomFider;
                            }
                            if (viewF.selNodeType != MainVar.cTreeRootDenomFider
                                 && viewF.selNodeType != "LINK"
                                && viewF.selNodeType != null)
                            {
                                // For other node types, the ids of the selected leaves are joined
                                // with commas. For example, leaves mapped to "5" and "7,8" give
                                // "5,7,8". A leaf missing from nodeFiders throws, the empty catch
                                // swallows it, and that leaf is skipped.
                                List<ViewTreeNode> checkedNodes = viewF.GetSelectedLeafs();
                                string leafFiders = "";
                                foreach (var nd in checkedNodes)
                                {
                                    try
                                    {
                                        if (leafFiders == "")
                                        {
                                            leafFiders = viewF.nodeFiders[nd];
                                        }
                                        else
                                        {
                                            leafFiders = leafFiders + "," + viewF.nodeFiders[nd];
                                        }
                                    }
                                    catch (Exception) { }
                                }
                                dtPotrBeg.Value = getLastDataDate(leafFiders, DataType.Consumption);
                            }
                            else
                            {
                                dtPotrBeg.Value = getLastDataDate(selFiders, DataType.Consumption);
                            }
                        }
                        // Start and end become the same date, so this kind covers a single point.
                        dtPotrEnd.Value = dtPotrBeg.Value;
                        ltm1.Visible = stmTime.Visible = false;
                        panDt.Width = dtPotrBeg.Left + dtPotrBeg.Width + 5;
                        cbUseDt.Visible = false;
                        cbUseAutoread.Visible = isTxtMode() && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night && !isGroupSelected();
                        cbUseCalcDate.Visible = false;
                        panUseDt.Visible = isTxtMode() && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night && !isGroupSelected();

                        dtPotrBeg.ValueChanged += dtBeg_ValueChanged;
                        dtPotrEnd.ValueChanged += dtBeg_ValueChanged;
                        break;
                    case 4: // Произвольный интервал
                        dtPotrEnd.Enabled = !TimeRefreshChecked;
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                        btDelMonthE_Potr.Enabled = btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = btAddMonthE_Potr.Enabled = !TimeRefreshChecked;
                        labdtBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                        labDtEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;
                        // The panel grows to make room for the time picker, which is placed just
                        // below the year step buttons.
                        panDt.Height = panPotrHeightTime - 3;
                        ltm1.Visible = stmTime.Visible = true;
                        panDt.Width = dtPotrEnd.Left + dtPotrEnd.Width + 5;
                        cbUseDt.Visible = true;
                        cbUseAutoread.Visible = false;
                        cbUseCalcDate.Visible = false;
                        panUseDt.Visible = true;
                        stmTime.Location = new Point(dtPotrBeg.Location.X, btDelYearB_Potr.Location.Y + btDelYearB_Potr.Height + 5);
                        break;
                    case 5:
                        dtPotrBeg.ValueChanged -= dtBeg_ValueChanged;
                        dtPotrEnd.ValueChanged -= dtBeg_ValueChanged;

                        labdtBeg.Values.Text = Properties.CommonResource.lblSutStart;
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = true;
                        cbUseDt.Checked = false;
                        // The end is midnight at the start of the next day. A start on day D at
                        // 14:30 gives an end of day D+1 at 00:00, covering one day from the start
                        // date.
                        dtPotrEnd.Value = dtPotrBeg.Value.Date.AddDays(1);
                        ltm1.Visible = stmTime.Visible = true;
                        panDt.Width = dtPotrBeg.Left + dtPotrBeg.Width + 5;
                        cbUseDt.Visible = false;
                        cbUseAutoread.Visible = false;
                        panUseDt.Visible = false;
                        cbUseCalcDate.Visible = false;
                        stmTime.Location = new Point(dtPotrBeg.Location.X, btDelYearB_Potr.Location.Y + btDelYearB_Potr.Height + 5);

                        dtPotrBeg.ValueChanged += dtBeg_ValueChanged;
                        dtPotrEnd.ValueChanged += dtBeg_ValueChanged;
                        break;
                    case 6: // за весь период
                        // The whole period uses no day or month stepping, so all those buttons are
                        // disabled.
                        btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = false;
                        btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = false;
                        btDelMonthB_Potr.Enabled = btAddMonthB_Potr.Enabled = false;
                        btDelMonthE_Potr.Enabled = btAddMonthE_Potr.Enabled = false;
                        labdtBeg.Values.Text = Properties.CommonResource.lblPeriodStart;
                        labDtEnd.Values.Text = Properties.CommonResource.lblPeriodEnd;
                        localAdjustTD();
                        ltm1.Visible = stmTime.Visible = false;
                        panDt.Width = dtPotrEnd.Left + dtPotrEnd.Width + 5;
                        cbUseDt.Visible = true;
                        cbUseAutoread.Visible = isTxtMode() && cbZonePotr.SelectedIndex == (int)MainVar.ZoneType.Night;
                        // This case runs the same CALC_DAY check as the month case, but without
                        // the group-selection test.
                        var a = mx.Exists("select 1 from t_fidersparam where idfiders in ({0}) and paramname='CALC_DAY' and val<>'1'", selFiders);
                        cbUseCalcDate.Visible = a;
                        cbUseCalcDate.Checked = cbUseCalcDate.Checked && a;
                        panUseDt.Visible = true;
                        break;
                    // An index outside 0..6, for example -1 when nothing is selected, returns
                    // after setCbTop and skips SetPanelsVisible and setPanelHeigth.
                    default:
                        ltm1.Visible = stmTime.Visible = false;
                        setCbTop();
                        return;
                }
                setCbTop();

                SetPanelsVisible();
                setPanelHeigth();
            }
            catch (Exception ex)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.cError, ex.ToString());
            }
            finally
            {
                panPotr.ResumeLayout();
            }
        }

        /// <summary>
        /// When the energy type changes, the channel lists are reloaded for viewF.EType. The saved
        /// selection from Config is then restored with the handler detached, so the restore does
        /// not run clcDr_SelectChanged2.
        /// </summary>
        public override void OnETypeChange()
        {
            FillCheckChannels(true);
            clcDr2.ChannelsSelect -= clcDr_SelectChanged2;
            clcDr2.LoadChannels(mx, viewF.EType, true);
            clcDr2.SetChannelsStr = Config.Instance.drGraphPotr2;
            clcDr2.ChannelsSelect += clcDr_SelectChanged2;
            AdjustControls();
        }

        /// <summary>
        /// Sorts the three value columns as numbers instead of text. A null or empty first cell
        /// gives -1, and otherwise a null or empty second cell gives 1. Other text goes through
        /// double.Parse with the current culture and throws on non-numeric input. All other columns
        /// keep the default sort.
        /// </summary>
        private void gridPotr_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column.Name == "real_val" || e.Column.Name == "val_autoread" || e.Column.Name == "val_dif")
            {
                string value1 = e.CellValue1 == null ? "" : e.CellValue1.ToString();
                string value2 = e.CellValue2 == null ? "" : e.CellValue2.ToString();
                if (string.IsNullOrEmpty(value1))
                    e.SortResult = -1;
                else if (string.IsNullOrEmpty(value2))
                    e.SortResult = 1;
                else
                {
                    double d1 = double.Parse(value1);
                    double d2 = double.Parse(value2);
                    e.SortResult = d1.CompareTo(d2);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns the SQL expression that places each reading's dt into its reporting bucket. For
        /// month (1) or whole period (6) with calc-date on, PostgreSQL shifts dt by the feeder's
        /// calc day from pr.val, so the query must join a source aliased pr. SQL Server and Oracle
        /// truncate to the day instead.
        /// </summary>
        private string GetColumnDt()
        {
            if (cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6)
            {
                if (cbUseCalcDate.Checked)
                {
                    switch (MainVar.cDB_TYPE)
                    {
                        case MainVar.PG:
                            // For PostgreSQL with calc day pr.val '5', dt is moved back 4 days, so
                            // readings from day 5 onward count in that month and days 1–4 go to
                            // the previous month. A value of 15 or more uses '1 month' in the
                            // shift, so late-month readings move into the next month. A null
                            // pr.val counts as '1', which means no shift.
                            return cbUseDt.Checked
                                ? "date_trunc('day', dt)"
                                : cbPeriodPotr.SelectedIndex == 1
                                    ? "date_trunc('month', dt - case when cast(coalesce(pr.val, '1') as int) < 15 then (coalesce(pr.val, '1') ||' day') :: interval - '1 day' else (coalesce(pr.val, '1') ||' day') :: interval - '1 month' - '1 day' end)"
                                    : "date_trunc('year', dt - case when cast(coalesce(pr.val, '1') as int) < 15 then (coalesce(pr.val, '1') ||' day') :: interval - '1 day' else (coalesce(pr.val, '1') ||' day') :: interval - '1 month' - '1 day' end)";
                        case MainVar.MS:
                            // Convert style 104 is dd.mm.yyyy, so the round trip through varchar
                            // drops the time of day.
                            return "convert(datetime, convert(varchar, dt, 104), 104)";
                        case MainVar.ORA:
                            return "trunc(dt)";
                        default:
                            return "";
                    }
                }
            }

            // Only the interval kinds (4 and 5) shift the day boundary by the stmTime time of day.
            // For stmTime 07:30, min is 450, and a reading at 07:00 falls into the previous day.
            int min = 0;
            if (cbPeriodPotr.SelectedIndex == 5 || cbPeriodPotr.SelectedIndex == 4)
            {
                min = stmTime.Value.Hours * 60 + stmTime.Value.Minutes;
            }

            switch (MainVar.cDB_TYPE)
            {
                case MainVar.PG:
                    // Truncates to the day when cbUseDt is ticked or the kind is neither month nor
                    // whole period. Otherwise it truncates to the month (1) or the year (6),
                    // always after subtracting min minutes.
                    return cbUseDt.Checked || (cbPeriodPotr.SelectedIndex != 1 && cbPeriodPotr.SelectedIndex != 6) ? "date_trunc('day', (dt - interval '" + min.ToString() + " minute'))" : cbPeriodPotr.SelectedIndex == 1 ? "date_trunc('month', (dt - interval '" + min.ToString() + " minute'))" : "date_trunc('year', (dt - interval '" + min.ToString() + " minute'))";
                case MainVar.MS:
                    return cbUseDt.Checked || (cbPeriodPotr.SelectedIndex != 1 && cbPeriodPotr.SelectedIndex != 6) ? "convert(datetime, convert(varchar, dateadd(minute, -" + min.ToString() + ", dt), 104), 104)" : cbPeriodPotr.SelectedIndex == 1 ? "dateadd(month, datediff(month, 0, convert(datetime, convert(varchar, dateadd(minute, -" + min.ToString() + ", dt), 104), 104)), 0)" : "dateadd(year, datediff(year, 0, convert(datetime, convert(varchar, dateadd(minute, -" + min.ToString() + ", dt), 104), 104)), 0)";

                case MainVar.ORA:
                    // Oracle date arithmetic counts in days, so min/(24*60) turns minutes into a
                    // fraction of a day. For example, 450/1440 is 0.3125.
                    return cbUseDt.Checked || (cbPeriodPotr.SelectedIndex != 1 && cbPeriodPotr.SelectedIndex != 6) ? "trunc(dt - " + min.ToString() + "/(24*60))" : cbPeriodPotr.SelectedIndex == 1 ? "trunc(dt - " + min.ToString() + "/(24*60), 'MONTH')" : "trunc(dt - " + min.ToString() + "/(24*60), 'YEAR')";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds the same bucket expressions as GetColumnDt with a trailing comma, so the result
        /// can be put in front of a GROUP BY list. The two methods must be changed together.
        /// </summary>
        private string GetGroupByDt()
        {
            if (cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6)
            {
                if (cbUseCalcDate.Checked)
                {
                    switch (MainVar.cDB_TYPE)
                    {
                        case MainVar.PG:
                            return cbUseDt.Checked
                                ? "date_trunc('day', dt), "
                                : cbPeriodPotr.SelectedIndex == 1
                                    ? "date_trunc('month', dt - case when cast(coalesce(pr.val, '1') as int) < 15 then (coalesce(pr.val, '1') ||' day') :: interval - '1 day' else (coalesce(pr.val, '1') ||' day') :: interval - '1 month' - '1 day' end), "
                                    : "date_trunc('year', dt - case when cast(coalesce(pr.val, '1') as int) < 15 then (coalesce(pr.val, '1') ||' day') :: interval - '1 day' else (coalesce(pr.val, '1') ||' day') :: interval - '1 month' - '1 day' end), ";
                        case MainVar.MS:
                            return "convert(datetime, convert(varchar, dt, 104), 104), ";
                        case MainVar.ORA:
                            return "trunc(dt), ";
                        default:
                            return "";
                    }
                }
            }

            int min = 0;
            if (cbPeriodPotr.SelectedIndex == 5 || cbPeriodPotr.SelectedIndex == 4)
            {
                min = stmTime.Value.Hours * 60 + stmTime.Value.Minutes;
            }

            switch (MainVar.cDB_TYPE)
            {
                case MainVar.PG:
                    // Unlike GetColumnDt, kinds other than month and whole period with cbUseDt
                    // unticked return an empty string, which adds no date grouping to the query.
                    return cbUseDt.Checked ? "date_trunc('day', (dt - interval '" + min.ToString() + " minute')) ," : cbPeriodPotr.SelectedIndex == 1 ? "date_trunc('month', (dt - interval '" + min.ToString() + " minute')) ," : cbPeriodPotr.SelectedIndex == 6 ? "date_trunc('year', (dt - interval '" + min.ToString() + " minute')) ," : "";

                case MainVar.MS:
                    return cbUseDt.Checked ? "convert(datetime, convert(varchar, dateadd(minute, -" + min.ToString() + ", dt), 104), 104) ," : cbPeriodPotr.SelectedIndex == 1 ? "dateadd(month, datediff(month, 0, convert(datetime, convert(varchar, dateadd(minute, -" + min.ToString() + ", dt), 104), 104)), 0) ," : cbPeriodPotr.SelectedIndex == 6 ? "dateadd(year, datediff(year, 0, convert(datetime, convert(varchar, dateadd(minute, -" + min.ToString() + ", dt), 104), 104)), 0) ," : "";
                case MainVar.ORA:
                    return cbUseDt.Checked ? "trunc(dt - " + min.ToString() + "/(24*60)) ," : cbPeriodPotr.SelectedIndex == 1 ? "trunc(dt - " + min.ToString() + "/(24*60), 'MONTH') ," : cbPeriodPotr.SelectedIndex == 6 ? "trunc(dt - " + min.ToString() + "/(24*60), 'YEAR') ," : "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Formats a bound date with MainVar.DateToDateTimeFormat and adds the same offset the
        /// bucket expressions subtract, so WHERE limits line up with bucket edges.
        /// </summary>
        private string GetWhereDt(DateTime dt)
        {
            if (cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6)
            {
                if (cbUseCalcDate.Checked)
                {
                    switch (MainVar.cDB_TYPE)
                    {
                        case MainVar.PG:
                            // For PostgreSQL, the calc-day shift is added to the bound here, while
                            // GetColumnDt subtracts it from dt. Again this needs the pr alias in
                            // the query.
                            return MainVar.DateToDateTimeFormat(dt) + " + case when cast(coalesce(pr.val, '1') as int) < 15 then (coalesce(pr.val, '1') ||' day') :: interval - '1 day' else (coalesce(pr.val, '1') ||' day') :: interval - '1 month' - '1 day' end ";
                        case MainVar.MS:
                            return MainVar.DateToDateTimeFormat(dt);
                        case MainVar.ORA:
                            return MainVar.DateToDateTimeFormat(dt);
                        default:
                            return "";
                    }
                }
            }

            int min = 0;
            if (cbPeriodPotr.SelectedIndex == 5 || cbPeriodPotr.SelectedIndex == 4)
            {
                min = stmTime.Value.Hours * 60 + stmTime.Value.Minutes;
            }

            switch (MainVar.cDB_TYPE)
            {
                case MainVar.PG:
                    // With min 450, the bound becomes the given date plus 450 minutes, which is
                    // 07:30 of that day.
                    return MainVar.DateToDateTimeFormat(dt) + " + '" + min.ToString() + " minute'";
                case MainVar.MS:
                    return "dateadd(minute, " + min.ToString() + ", " + MainVar.DateToDateTimeFormat(dt) + ")";
                case MainVar.ORA:
                    return MainVar.DateToDateTimeFormat(dt) + " + " + min.ToString() + "/(24*60)";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Recursively collects the comma-separated feeder ids under a tree node. A leaf, or a node
        /// whose TypeDenom equals selNT, returns its own nodeFiders entry, or an empty string when
        /// it has none.
        /// </summary>
        private static string GetNodeFiders(ViewTreeNode node, Dictionary<TreeNode, string> nodeFiders, string selNT)
        {
            StringBuilder sb = new StringBuilder();
            string val;
            if (node.Nodes.Count == 0 || node.TypeDenom == selNT)
            {
                if (!nodeFiders.TryGetValue(node, out val))
                {
                    return String.Empty;
                }

                return val;
            }

            foreach (ViewTreeNode node2 in node.Nodes)
            {
                // When the selected type is the root feeder type, every child is searched
                // recursively.
                if (selNT == MainVar.cTreeRootDenomFider)
                {
                    val = GetNodeFiders(node2, nodeFiders, selNT);
                    if (!String.IsNullOrEmpty(val))
                    {
                        sb.AppendFormat(",{0}", val);
                    }
                }
                else if (node2.TypeDenom != selNT)
                {
                    // A child of another type is searched deeper, so ids are taken from the
                    // nearest nodes of the selected type or from leaves.
                    val = GetNodeFiders(node2, nodeFiders, selNT);
                    if (!string.IsNullOrEmpty(val))
                    {
                        sb.AppendFormat(",{0}", val);
                    }
                }
                else
                {
                    // A child of the selected type is taken directly, without recursion. When it
                    // has no entry, nothing is added.
                    val = nodeFiders.TryGetValue(node2, out val) ? val : String.Empty;
                    if (!String.IsNullOrEmpty(val))
                    {
                        sb.AppendFormat(",{0}", val);
                    }
                }
            }

            // Each part is added with a leading comma, and the Trim removes the outer ones. For
            // example, ",3,4,5" becomes "3,4,5".
            return sb.ToString().Trim(',');
        }

        /// <summary>
        /// Fills selSource with the data source offsets that are added to channel numbers. When the
        /// source panel is hidden or nothing is chosen, it holds a single 0. A chosen -1 replaces
        /// the list with all sources.
        /// </summary>
        public void getListSource()
        {
            selSource.Clear();

            if (!panDS.Visible)
            {
                selSource.Add(0);
                return;
            }

            selSource = cbListS.DataSourcesList;
            if (selSource.Count == 0)
            {
                selSource.Add(0);
            }

            if (selSource.Contains(-1))
            {
                selSource.Clear();
                selSource = cbListS.AllDataSourcesList;
            }
        }

        /// <summary>
        /// For each source offset i other than -1, adds every selected channel number plus i.
        /// Channels 1 and 2 with sources 0 and 100 give "1,2,101,102". The stored result is also
        /// kept in strDr.
        /// </summary>
        private string GetChannels(ChannelListControl clcDrT)
        {
            strDr = ",";
            int drT = 0;
            getListSource();
            List<int> selDrT = clcDrT.GetChannelsList;
            foreach (int i in selSource)
            {
                if (i != -1)
                {
                    foreach (int element in selDrT)
                    {
                        drT = element + i;
                        strDr = strDr + "," + drT.ToString();
                    }
                }
            }
            // Building starts from "," and adds ",n", giving ",,1,2". Removing ",," leaves "1,2".
            // When nothing is added, the result stays ",".
            strDr = strDr.Replace(",,", "");
            return strDr;
        }

        /// <summary>
        /// Turns the selected channels into autoread channel ids per source. Channel 1 or 2 adds
        /// source + 1, and channel 3 or 4 adds source + 2. With source 0 and channels {1,3}, the
        /// result is "1,2". The result is also stored in strDrAR.
        /// </summary>
        private string GetChannelsAR(ChannelListControl clcDrT)
        {
            strDrAR = ",";
            int drT = 0;
            getListSource();
            List<int> selDrT = clcDrT.GetChannelsList;
            if (selDrT.Contains(1) || selDrT.Contains(2))
            {
                foreach (int i in selSource)
                {
                    if (i != -1)
                    {
                        drT = i + 1;
                        strDrAR = strDrAR + "," + drT.ToString();
                    }
                }
            }
            if (selDrT.Contains(3) || selDrT.Contains(4))
            {
                foreach (int i in selSource)
                {
                    if (i != -1)
                    {
                        drT = i + 2;
                        strDrAR = strDrAR + "," + drT.ToString();
                    }
                }
            }
            strDrAR = strDrAR.Replace(",,", "");
            return strDrAR;
        }


        /// <summary>
        /// When isCheckSource is set, extends selFiders with the backup and reserve feeder ids
        /// found for the selected tree nodes, and fills selNodesDop with their tree node ids.
        /// Otherwise selFidersAll is just selFiders.
        /// </summary>
        private void getAllFiderStr()
        {
            selNodesDop = "";
            if (isCheckSource)
            {
                selFidersAll = selFiders;
                string selFidersAll2 = viewF.GetSelectedNodes(viewF.TreeFider);
                // With no tree nodes selected, there is nothing to look up, and only the selected
                // feeders are used.
                if (selFidersAll2 == "")
                {
                    selFidersAll = selFiders;
                    return;
                }

                string strQRc = string.Format("select distinct paramval from t_nodeparam where paramval<>'' \r\nand paramdenom in ('BACKUP_FIDER','RESERVE_FIDER') and idnode in ({0})", selFidersAll2);

                try
                {
                    // Results go into the shared DataSet ds under the table name tblReserve.
                    mx.ExecQry(ds, "tblReserve",strQRc);

                    foreach (DataRow r in ds.Tables["tblReserve"].Rows)
                    {
                        if (r["paramval"].ToString() != "" && r["paramval"].ToString() != null)
                        {
                            selFidersAll = selFidersAll + "," + r["paramval"].ToString();
                            // For each reserve feeder id, the tree node of type FIDER whose objref
                            // matches it is found. Its id is added to selNodesDop with a leading
                            // comma, for example ",12,15".
                            int idn = mx.GetNumberNE("select idnode from t_conftree where typedenom = 'FIDER' and objref = {0} ", r["paramval"].ToString());
                            selNodesDop = selNodesDop + "," + idn.ToString();
                        }
                    }
                }
                catch (Exception) { }
            }
            else selFidersAll = selFiders;
        }
    }
}

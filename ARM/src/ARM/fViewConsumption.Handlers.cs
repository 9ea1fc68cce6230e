/*
 * Event handlers for a form that shows data as a grid and a ZedGraph chart over a chosen date
 * range. SetDTValue restores the period combo, date pickers and time picker, and SaveDTValue
 * writes them back. While values are set from code, the ValueChanged and SelectedIndexChanged
 * handlers are detached, so those assignments do not save or refresh. The chart line width is kept
 * as an invariant-culture string in btLineIncreasePotr.Tag; the width buttons write it, and
 * GraphSettingsRechecking and FormClosed read it. Load restores settings from Config.Instance when
 * saveWins is set, and FormClosed writes them back and calls Save.
 */
using ARM.Properties;
using ARM.ViewForms;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public partial class fViewConsumption : fBaseViewForm
    {
        /// <summary>
        /// The first checked button in the order Lines, Bars, Pie decides the result; None is
        /// returned when no button is checked.
        /// </summary>
        protected override fBaseViewForm.GraphType GetGraphType()
        {
            GraphType gt = GraphType.None;
            if (btGr1p.Checked) gt = GraphType.Lines;
            else if (btGr2p.Checked) gt = GraphType.Bars;
            else if (btGr3p.Checked) gt = GraphType.Pie;
            return gt;
        }
        protected override DateTime GetDtBeg() { return dtPotrBeg.Value; }
        protected override DateTime GetDtEnd() { return dtPotrEnd.Value; }

        /// <summary>
        /// Each graph-type button checks itself and unchecks the other two, so GetGraphType sees
        /// one selection. It then sets needRedrawGraph before CreateGraph rebuilds the chart on
        /// zedGrPotreb.
        /// </summary>
        private void btGr1p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = true;
            btGr2p.Checked = false;
            btGr3p.Checked = false;

            needRedrawGraph = true;
            CreateGraph(zedGrPotreb);
        }

        private void btGr2p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = false;
            btGr2p.Checked = true;
            btGr3p.Checked = false;

            needRedrawGraph = true;
            CreateGraph(zedGrPotreb);
        }

        private void btGr3p_Click(object sender, EventArgs e)
        {
            btGr1p.Checked = false;
            btGr2p.Checked = false;
            btGr3p.Checked = true;

            needRedrawGraph = true;
            CreateGraph(zedGrPotreb);
        }

        /// <summary>
        /// LineIncreaseDecrease returns the resulting width in its out value. The width is stored
        /// as an invariant-culture string, so a width of 1.5 is kept as "1.5" and not "1,5", and
        /// the invariant float.Parse calls elsewhere read it back under any user locale.
        /// </summary>
        private void btLineIncreasePotr_Click(object sender, EventArgs e)
        {
            float newwidth;
            LineIncreaseDecrease(zedGrPotreb, true, true, out newwidth);
            btLineIncreasePotr.Tag = newwidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes to btLineIncreasePotr.Tag, not its own Tag, because that one Tag holds the
        /// current width for both buttons.
        /// </summary>
        private void btLineDecreasePotr_Click(object sender, EventArgs e)
        {
            float newwidth;
            LineIncreaseDecrease(zedGrPotreb, false, true, out newwidth);
            btLineIncreasePotr.Tag = newwidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// sender is cast to ToolStripButton, so this handler must only be wired to a
        /// ToolStripButton.
        /// </summary>
        private void btCharsTriggerPotr_Click(object sender, EventArgs e) { CharsTrigger(zedGrPotreb, (ToolStripButton)sender, true); }

        /// <summary>
        /// Rescales the chart's time axis using the window chosen in the combo box and the current
        /// picker range.
        /// </summary>
        private void toolStripComboBox2_SelectedIndexChanged(object sender, EventArgs e) { ScaleRecalculation(zedGrPotreb, true, (ToolStripComboBox)sender, GetDtBeg(), GetDtEnd()); }

        /// <summary>
        /// Reapplies the stored line settings to the curves of the first pane, and only for the
        /// line graph type. Bars, pie or an empty pane list leave the chart unchanged. The foreach
        /// cast needs every curve in that list to be a LineItem.
        /// </summary>
        private void GraphSettingsRechecking(ZedGraph.ZedGraphControl zgc)
        {
            if (GetGraphType() != GraphType.Lines) return;
            if (zgc.MasterPane.PaneList.Count > 0)
            {
                foreach (ZedGraph.LineItem li in zgc.MasterPane.PaneList[0].CurveList)
                {
                    // The Tag must hold a float in invariant format here, or float.Parse throws.
                    li.Line.Width = float.Parse((string)btLineIncreasePotr.Tag, System.Globalization.CultureInfo.InvariantCulture);
                    li.Line.IsSmooth = mnGraphLineSmoothing.Checked;

                    // The histogram menu item draws each segment as a forward step; any other
                    // choice draws plain point-to-point lines.
                    if (mnGraphLineHisto.Checked)
                        li.Line.StepType = ZedGraph.StepType.ForwardStep;
                    else
                        li.Line.StepType = ZedGraph.StepType.NonStep;

                    // Checking chbNodes hides the point symbols, so the box is the inverse of
                    // symbol visibility.
                    li.Symbol.IsVisible = !chbNodes.Checked;
                    // This runs once per curve inside the loop, using cbbGraphWidth as the source
                    // of the scale window.
                    ScaleRecalculation(zgc, false, cbbGraphWidth, GetDtBeg(), GetDtEnd());
                }
            }
        }

        #region Period

        private void cbDirection_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When fixDT or viewF.scrInfoView is set, the combo index and dates come from viewF's fix
        /// fields, chosen by fixType; otherwise only the saved combo index is restored. The index
        /// mapping is day 0, month 1, period 2, lastval 3, periodshift 4, dayshift 5, year 6.
        /// SaveDTValue uses the same mapping in reverse, so the two methods must change together.
        /// </summary>
        void SetDTValue()
        {
            try
            {
                if (Config.Instance.fixDT || viewF.scrInfoView)
                {
                    // Handlers are detached so that setting SelectedIndex and the dates below does
                    // not trigger a save and refresh for each assignment. They are reattached
                    // after the last branch.
                    dtPotrBeg.ValueChanged -= dtBeg_ValueChanged;
                    dtPotrEnd.ValueChanged -= dtBeg_ValueChanged;
                    cbPeriodPotr.SelectedIndexChanged -= cbPeriod_SelectedIndexChanged;

                    // The branches are independent ifs. A fixType that matches none of them only
                    // detaches and reattaches the handlers, and the controls keep their current
                    // values.
                    if (viewF.fixType == Convert.ToInt32(dtType.day))
                    {
                        cbPeriodPotr.SelectedIndex = 0;
                        // Day and lastval set only the begin date; the end picker is left as it
                        // is.
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.month))
                    {
                        cbPeriodPotr.SelectedIndex = 1;
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPotrEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.period))
                    {
                        cbPeriodPotr.SelectedIndex = 2;
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPotrEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.year))
                    {
                        cbPeriodPotr.SelectedIndex = 6;
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPotrEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.lastval))
                    {
                        cbPeriodPotr.SelectedIndex = 3;
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.dayshift))
                    {
                        cbPeriodPotr.SelectedIndex = 5;
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        // The shift variants also restore the time picker from fixH1 and fixMM1,
                        // with seconds always zero.
                        stmTime.Value = new TimeSpan(viewF.fixH1, viewF.fixMM1, 0);
                    }

                    if (viewF.fixType == Convert.ToInt32(dtType.periodshift))
                    {
                        cbPeriodPotr.SelectedIndex = 4;
                        dtPotrBeg.Value = new DateTime(viewF.fixY1, viewF.fixM1, viewF.fixD1);
                        dtPotrEnd.Value = new DateTime(viewF.fixY2, viewF.fixM2, viewF.fixD2);
                        stmTime.Value = new TimeSpan(viewF.fixH1, viewF.fixMM1, 0);
                    }

                    dtPotrBeg.ValueChanged += dtBeg_ValueChanged;
                    dtPotrEnd.ValueChanged += dtBeg_ValueChanged;
                    cbPeriodPotr.SelectedIndexChanged += cbPeriod_SelectedIndexChanged;
                }
                else
                {
                    cbPeriodPotr.SelectedIndex = Config.Instance.ConsumptionCbPeriodSelIndex;
                }
            }
            catch (Exception)
            {
                // An invalid stored field, such as month 0 or day 31 in a 30-day month, makes the
                // DateTime or TimeSpan constructor throw and lands here. isErr is set and the
                // saved combo index is applied. The -= then += pairs leave each handler attached
                // once, whether the failure came before or after the try block detached it.
                isErr = true;
                cbPeriodPotr.SelectedIndex = Config.Instance.ConsumptionCbPeriodSelIndex;
                dtPotrBeg.ValueChanged -= dtBeg_ValueChanged;
                dtPotrEnd.ValueChanged -= dtBeg_ValueChanged;
                cbPeriodPotr.SelectedIndexChanged -= cbPeriod_SelectedIndexChanged;
                dtPotrBeg.ValueChanged += dtBeg_ValueChanged;
                dtPotrEnd.ValueChanged += dtBeg_ValueChanged;
                cbPeriodPotr.SelectedIndexChanged += cbPeriod_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// When fixDT is set, the current combo index picks the fixType, and the picker date parts
        /// are copied into viewF's fix fields; shift types also copy hours and minutes. Otherwise
        /// only the combo index goes to Config. An index with no branch, such as -1, writes nothing
        /// when fixDT is set.
        /// </summary>
        void SaveDTValue()
        {
            if (Config.Instance.fixDT)
            {
                if (cbPeriodPotr.SelectedIndex == 0)
                {
                    viewF.fixType = Convert.ToInt32(dtType.day);
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                }

                if (cbPeriodPotr.SelectedIndex == 1)
                {
                    viewF.fixType = Convert.ToInt32(dtType.month);
                    // Dates are stored as separate day, month and year integers, so the pickers'
                    // time of day is not kept.
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                    viewF.fixD2 = dtPotrEnd.Value.Day;
                    viewF.fixM2 = dtPotrEnd.Value.Month;
                    viewF.fixY2 = dtPotrEnd.Value.Year;
                }

                if (cbPeriodPotr.SelectedIndex == 2)
                {
                    viewF.fixType = Convert.ToInt32(dtType.period);
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                    viewF.fixD2 = dtPotrEnd.Value.Day;
                    viewF.fixM2 = dtPotrEnd.Value.Month;
                    viewF.fixY2 = dtPotrEnd.Value.Year;
                }

                if (cbPeriodPotr.SelectedIndex == 6)
                {
                    viewF.fixType = Convert.ToInt32(dtType.year);
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                    viewF.fixD2 = dtPotrEnd.Value.Day;
                    viewF.fixM2 = dtPotrEnd.Value.Month;
                    viewF.fixY2 = dtPotrEnd.Value.Year;
                }

                if (cbPeriodPotr.SelectedIndex == 3)
                {
                    viewF.fixType = Convert.ToInt32(dtType.lastval);
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                }

                if (cbPeriodPotr.SelectedIndex == 5)
                {
                    viewF.fixType = Convert.ToInt32(dtType.dayshift);
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                    viewF.fixH1 = stmTime.Value.Hours;
                    viewF.fixMM1 = stmTime.Value.Minutes;
                }

                if (cbPeriodPotr.SelectedIndex == 4)
                {
                    viewF.fixType = Convert.ToInt32(dtType.periodshift);
                    viewF.fixD1 = dtPotrBeg.Value.Day;
                    viewF.fixM1 = dtPotrBeg.Value.Month;
                    viewF.fixY1 = dtPotrBeg.Value.Year;
                    viewF.fixD2 = dtPotrEnd.Value.Day;
                    viewF.fixM2 = dtPotrEnd.Value.Month;
                    viewF.fixY2 = dtPotrEnd.Value.Year;
                    viewF.fixH1 = stmTime.Value.Hours;
                    viewF.fixMM1 = stmTime.Value.Minutes;
                }
            }
            else
                Config.Instance.ConsumptionCbPeriodSelIndex = cbPeriodPotr.SelectedIndex;
        }

        #endregion
        /// <summary>
        /// Lays out the controls for the new zone, then reloads the data.
        /// </summary>
        private void cbZonePotr_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdjustControls();
            RefreshData();
        }

        /// <summary>
        /// Saves the period before adjusting controls and refreshing. Any exception in these steps
        /// is shown in an error dialog instead of leaving the event handler.
        /// </summary>
        private void cbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SaveDTValue();
                AdjustControls();

                RefreshData();
            }
            catch (Exception ex)
            {
                Err.ShowError(CommonResource.cError, CommonResource.cError, ex.ToString());
            }
        }

        /// <summary>
        /// Snaps the pickers to the chosen period with ValueChanged detached, so these assignments
        /// do not re-enter dtBeg_ValueChanged. Indexes 0 and 5 set the end to the begin. Index 1
        /// widens the range to whole months, so 17 March to 9 May becomes 1 March to 31 May. Index
        /// 6 widens it to whole years. Other indexes leave the pickers unchanged. The result is
        /// saved before the handlers are reattached.
        /// </summary>
        private void localAdjustTD()
        {
            dtPotrBeg.ValueChanged -= dtBeg_ValueChanged;
            dtPotrEnd.ValueChanged -= dtBeg_ValueChanged;
            if (cbPeriodPotr.SelectedIndex == 0 || cbPeriodPotr.SelectedIndex == 5)
                dtPotrEnd.Value = dtPotrBeg.Value;
            if (cbPeriodPotr.SelectedIndex == 1)
            {
                dtPotrBeg.Value = new DateTime(dtPotrBeg.Value.Year, dtPotrBeg.Value.Month, 1);
                // The month end is the first of the next month minus one day, which handles months
                // of any length. In a leap-year February, 1 March minus one day gives 29 February.
                dtPotrEnd.Value = new DateTime(dtPotrEnd.Value.Year, dtPotrEnd.Value.Month, 1).AddMonths(1).AddDays(-1);
            }
            if (cbPeriodPotr.SelectedIndex == 6)
            {
                dtPotrBeg.Value = new DateTime(dtPotrBeg.Value.Year, 1, 1);
                // The year end is 1 January of the next year minus one day, which is 31 December
                // of the end picker's year.
                dtPotrEnd.Value = new DateTime(dtPotrEnd.Value.Year, 1, 1).AddYears(1).AddDays(-1);
            }
            SaveDTValue();
            dtPotrBeg.ValueChanged += dtBeg_ValueChanged;
            dtPotrEnd.ValueChanged += dtBeg_ValueChanged;
        }

        /// <summary>
        /// Both pickers share this handler: it snaps the range to the period, then reloads.
        /// </summary>
        private void dtBeg_ValueChanged(object sender, EventArgs e)
        {
            localAdjustTD();

            RefreshData();
        }

        /// <summary>
        /// Only switches from index 3 to index 0. If cbPeriod_SelectedIndexChanged is attached,
        /// that change saves and refreshes.
        /// </summary>
        private void btDtCh_Click(object sender, EventArgs e)
        {
            if (cbPeriodPotr.SelectedIndex == 3) cbPeriodPotr.SelectedIndex = 0;
        }

        private void cbUseDt_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void cbUseAutoread_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        #region MW

        private void rbKW_CheckedChanged(object sender, EventArgs e)
        {
            // useMW becomes true whenever rbKW is unchecked. gridPotr_SelectionChanged later reads
            // this flag to pass 1000 instead of 1 to ShowDetails.
            MainVar.useMW = !rbKW.Checked;
            RefreshData();
        }

        #endregion

        private void rbtRegular_CheckedChanged(object sender, EventArgs e)
        {
            AdjustControls();
            RefreshData();
        }

        #region Tabs Events

        private void stmTime_ValueChanged(object sender, EventArgs e)
        {
            // The time picker matters for the shift periods, so its value is saved into viewF
            // before reloading.
            SaveDTValue();
            RefreshData();
        }

        /// <summary>
        /// Fits the graph to the page when it is resized.
        /// </summary>
        private void tabPotrGr_Resize(object sender)
        {
            // Puts the chart at the page's top-left corner and fills the client area, minus the
            // toolbar height and a 6-pixel margin at the bottom.
            zedGrPotreb.Top = 0;
            zedGrPotreb.Left = 0;
            zedGrPotreb.Width = ((System.Windows.Forms.Control)sender).ClientSize.Width;
            zedGrPotreb.Height = ((System.Windows.Forms.Control)sender).ClientSize.Height - toolGrp.Height - 6;
        }

        private void gridPotr_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column Tag holds the precision as text. With no Tag, th stays -1 and the cell is
            // left alone, and a non-numeric Tag makes int.Parse throw.
            object tag = ((ComponentFactory.Krypton.Toolkit.KryptonDataGridView)sender).Columns[e.ColumnIndex].Tag;
            int? th = -1;
            if (tag != null)
                th = int.Parse(tag.ToString());
            // For precision 2 and the value "3.14159", strTh becomes "00", the value rounds to
            // 3.14, and the format becomes "0.00". When SeparateDigits is set,
            // MainVar.CellFormatThousands is put in front. Values that do not parse as double
            // under the current culture are left untouched.
            if (th > -1 && e.Value != null && e.Value.ToString() != "")
            {
                string strTh = "";
                for (int i = 0; i < th; i++)
                    strTh += "0";
                double d;
                if (double.TryParse(e.Value.ToString(), out d))
                {
                    // The cell value is replaced with a double so that the numeric format string
                    // can apply to it.
                    e.Value = Math.Round(d, (int)th);
                    e.CellStyle.Format = string.Format("{0}0.{1}", Config.Instance.SeparateDigits ? MainVar.CellFormatThousands : string.Empty, strTh);
                }
            }
        }

        #endregion

        /// <summary>
        /// Does nothing in text mode. With a zone selected above index 0, it draws zone bands over
        /// the picker dates and fills zone colours from the zone dataset for curSutDate and the
        /// selected value. Index 0 clears every graph object. Any exception is swallowed without a
        /// message.
        /// </summary>
        private void cbZonePotrRecalc(ZedGraph.ZedGraphControl zgc)
        {
            try
            {
                if (isTxtMode()) return;
                if (cbZonePotr.SelectedIndex > 0)
                {
                    DrawZoneWork(zgc, dtPotrBeg.Value.Date, dtPotrEnd.Value.Date, GetZoneType());
                    // SelectedValue must be an integer string; otherwise int.Parse throws and the
                    // catch ignores it.
                    fillZoneColorArray(getZoneWorkDataSet(curSutDate, int.Parse(cbZonePotr.SelectedValue.ToString()), true).Tables["t_ZonesWork"], false);
                }
                else
                {
                    zgc.GraphPane.GraphObjList.Clear();
                    zgc.Refresh();
                }
            }
            catch { }
        }

        /// <summary>
        /// Calling cbPeriod_SelectedIndexChanged directly saves the period and refreshes.
        /// needRedrawGraph is true unless the text tab is shown, and the final RefreshData runs
        /// with that updated flag.
        /// </summary>
        private void TCPotr_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdjustControls();
            cbPeriod_SelectedIndexChanged(cbPeriodPotr, null);
            needRedrawGraph = (TCPotr.SelectedPage != tabPotrTxt);
            RefreshData();
        }

        private void fViewConsumption_Load(object sender, EventArgs e)
        {
            // Layout stays suspended through the whole setup and is resumed in finally, even if a
            // step throws.
            try
            {
                this.SuspendLayout();
                // useDataSources depends on whether mx.Exists reports a row for this sp_list
                // query.
                useDataSources = mx.Exists($"select 1 from sp_list where denom='TYPESOURCE'");
                LoadZone(cbZonePotr.ComboBox, false);
                MainVar.LoadSourceTypes(true, cbListS, MainVar.SourceGroup.All, true, new[] { panDS });
                FillCheckChannels(true);
                strDr = GetChannels(this.clcDr);
                // clcDr2's ChannelsSelect handler is detached while its channels are loaded and
                // its selection string is set, then reattached.
                clcDr2.ChannelsSelect -= clcDr_SelectChanged2;
                clcDr2.LoadChannels(mx, viewF.EType, true);
                clcDr2.SetChannelsStr = Config.Instance.drGraphPotr2;
                strDr2 = GetChannels(clcDr2);
                clcDr2.ChannelsSelect += clcDr_SelectChanged2;

                toolGrp.Visible = true;

                #region Загрузка последних настроек
                // The saved width replaces the Tag only when it is nonzero, so a stored 0 keeps
                // the Tag that is already set.
                if (Config.Instance.saveWins && Config.Instance.Gr1LineWidth != 0)
                    btLineIncreasePotr.Tag = Config.Instance.Gr1LineWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (Config.Instance.saveWins)
                {
                    mnGraphLineStandart.Checked = Config.Instance.ConsumpGrLineType == "standart";
                    mnGraphLineSmoothing.Checked = Config.Instance.ConsumpGrLineType == "smoothing";
                    mnGraphLineHisto.Checked = Config.Instance.ConsumpGrLineType == "histo";
                    chbNodes.Checked = Config.Instance.Gr1SymbolIsVisible;
                    // A saved index of -1, meaning nothing was selected at close, falls back to 0.
                    cbbGraphWidth.SelectedIndex = Config.Instance.Gr1ScrViewWindowType > -1 ? Config.Instance.Gr1ScrViewWindowType : 0;
                }
                else
                    cbbGraphWidth.SelectedIndex = 0;
                if (Config.Instance.saveWins)
                {
                    viewF.selNodeType = Config.Instance.ViewFSelectLeafValue;
                    // The period is restored through SetDTValue only when saveWins is set;
                    // otherwise index 0 is used.
                    SetDTValue();
                    // The saved zone index is used only if it is within the item count and not
                    // negative; otherwise index 0 is used.
                    cbZonePotr.SelectedIndex = (cbZonePotr.Items.Count > Config.Instance.ConsumptionCbZoneSelIndex) && (Config.Instance.ConsumptionCbZoneSelIndex > -1) ? Config.Instance.ConsumptionCbZoneSelIndex : 0;
                    rbMW.Checked = Config.Instance.UseMW;
                    rbTypeP.Checked = Config.Instance.UseDifPercen;
                    rbTypeA.Checked = !rbTypeP.Checked;
                    cbUseDt.Checked = Config.Instance.ConsumptionCbUseDtChecked;
                    cbUsePred.Checked = Config.Instance.ConsumptionCbPrognozChecked;
                    clcDr2.SetChannelsStr = Config.Instance.drGraphPotr2;
                    TCPotr.SelectedIndex = Config.Instance.ViewFTCPotrSelectedIndex;

                    // DailyGrPanLossRb 0 selects rbWithoutLoss, 1 selects rbWithLoss, and any
                    // other value selects rbLoss. The change handler stores the choice in
                    // ConsumptionPanLossRb.
                    if (Config.Instance.DailyGrPanLossRb == 0)
                        rbWithoutLoss.Checked = true;
                    else if (Config.Instance.DailyGrPanLossRb == 1)
                        rbWithLoss.Checked = true;
                    else
                        rbLoss.Checked = true;
                }
                else
                {
                    cbPeriodPotr.SelectedIndex = 0;
                    cbZonePotr.SelectedIndex = 0;
                }
                dtPotrBeg.CalendarTodayDate = dtPotrEnd.CalendarTodayDate = DateTime.Today;
                #endregion

                // The else belongs to the inner if, so nothing happens here when saveWins is off.
                // This step runs after rbMW was set from Config.UseMW, and then sets it from
                // MainVar.useMW.
                if (Config.Instance.saveWins)
                    if (MainVar.useMW)
                        rbMW.Checked = true;
                    else
                        rbKW.Checked = true;

                AdjustDt();
                // Adds a tooltip to chbPercent using the resource text.
                System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
                tt.SetToolTip(chbPercent, CommonResource.lblGroupValOnlyPlus);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void fViewConsumption_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Closes the detail form, then writes the settings unconditionally, whether or not
            // saveWins is set. The Tag must parse as an invariant float. If no line-type item is
            // checked, the previous ConsumpGrLineType is kept.
            detNewForm.Close();
            Config.Instance.Gr1LineWidth = float.Parse((string)btLineIncreasePotr.Tag, System.Globalization.CultureInfo.InvariantCulture);
            if (mnGraphLineStandart.Checked) Config.Instance.ConsumpGrLineType = "standart";
            if (mnGraphLineSmoothing.Checked) Config.Instance.ConsumpGrLineType = "smoothing";
            if (mnGraphLineHisto.Checked) Config.Instance.ConsumpGrLineType = "histo";
            Config.Instance.Gr1SymbolIsVisible = chbNodes.Checked;
            Config.Instance.Gr1ScrViewWindowType = cbbGraphWidth.SelectedIndex;
            Config.Instance.ViewFTCPotrSelectedIndex = TCPotr.SelectedIndex;
            Config.Instance.ConsumptionCbPeriodSelIndex = cbPeriodPotr.SelectedIndex;
            Config.Instance.ConsumptionCbZoneSelIndex = cbZonePotr.SelectedIndex;
            Config.Instance.UseMW = rbMW.Checked;
            Config.Instance.UseDifPercen = rbTypeP.Checked;
            Config.Instance.ConsumptionCbUseDtChecked = cbUseDt.Checked;
            Config.Instance.ConsumptionCbPrognozChecked = cbUsePred.Checked;
            Config.Instance.Save();
        }

        private void gridPotr_Sorted(object sender, EventArgs e)
        {
            // Removes every row held in grdRows after a sort. The header click handler adds the
            // same rows back.
            foreach (DataGridViewRow dgv in grdRows)
            {
                gridPotr.Rows.Remove(dgv);
            }
        }

        private void gridPotr_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only a left click re-adds the grdRows rows: at index 0 when ShowTotalInTop is
                // set, otherwise at the end. Any exception is ignored.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    foreach (DataGridViewRow dgv in grdRows)
                    {
                        if (Config.Instance.ShowTotalInTop)
                        {
                            gridPotr.Rows.Insert(0, dgv);
                        }
                        else
                        {
                            gridPotr.Rows.Add(dgv);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void gridPotr_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column widths are stored under the fViewConsumption_gridPotr key, but only when
            // needSaveColWidth is set and the grid has columns.
            if (needSaveColWidth && gridPotr.Columns.Count > 0)
                MainVar.SaveGridColumnsWidth("fViewConsumption_gridPotr", gridPotr);
        }

        private void btGraphLineType_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            // The three menu items act as a radio group. The standard style passes false for both
            // smoothing and histogram to CurveSmoothing.
            mnGraphLineStandart.Checked = e.ClickedItem == mnGraphLineStandart;
            mnGraphLineSmoothing.Checked = e.ClickedItem == mnGraphLineSmoothing;
            mnGraphLineHisto.Checked = e.ClickedItem == mnGraphLineHisto;
            CurveSmoothing(zedGrPotreb, mnGraphLineSmoothing.Checked, mnGraphLineHisto.Checked, true);
        }

        private void tsbLegend_Click(object sender, EventArgs e)
        {
            if (zedGrPotreb.GraphPane != null)
            {
                // The legend's visibility takes the button's Checked value as it is at the click,
                // and then Checked is inverted.
                zedGrPotreb.GraphPane.Legend.IsVisible = tsbLegend.Checked;
                tsbLegend.Checked = !tsbLegend.Checked;
                zedGrPotreb.Refresh();
            }
        }

        private void chbPercent_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void btLegend_Click(object sender, EventArgs e)
        {
            // Each click opens a new, non-modal colour legend window owned by mainW.
            ARM.ViewForms.ColorLegend newF = new ColorLegend();
            newF.Owner = mainW;
            newF.Show();
        }

        private void rbWithoutLoss_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 0, 1 or 2 for the checked loss option, in that order of precedence, then
            // reloads.
            Config.Instance.ConsumptionPanLossRb = (byte)(rbWithoutLoss.Checked ? 0 : rbWithLoss.Checked ? 1 : 2);
            RefreshData();
        }

        private void cbUseControlDate_CheckedChanged(object sender, EventArgs e)
        {
            // A checked cbUseCalcDate switches both pickers to their CustomFormat; otherwise they
            // use the short date format.
            dtPotrBeg.Format = dtPotrEnd.Format = cbUseCalcDate.Checked ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
            RefreshData();
        }

        private void gridPotr_SelectionChanged(object sender, EventArgs e)
        {
            // Returns early when there is no current row, the second column is null, or the row is
            // the total row.
            if (gridPotr.CurrentRow == null || gridPotr.CurrentRow.Index < 0 || gridPotr[1, gridPotr.CurrentRow.Index].Value == null || gridPotr[1, gridPotr.CurrentRow.Index].Value == null || gridPotr[1, gridPotr.CurrentRow.Index].Value.ToString() == CommonResource.cTotal) return;
            // Details are shown only while the detail form is visible in the Normal window state.
            // The day after the end date is passed as the upper bound, so the end day is included.
            if (detNewForm.Visible == true && detNewForm.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                DataGridViewCellCollection dcc = gridPotr.CurrentRow.Cells;
                string dtBegS = GetWhereDt(dtPotrBeg.Value.Date);
                string dtEndS = GetWhereDt(dtPotrEnd.Value.Date.AddDays(1));
                string drsStr = "";
                // Without isCheckSource, a drs2 of "1" gives "1,2" and anything else gives "3,4".
                // With isCheckSource, the tens part is kept and the code is paired with the next
                // one. For example, 21 gives "21,22", and both 23 and 25 give "23,24" because
                // their last digit is not 1.
                if (cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1)
                {
                    if (!isCheckSource)
                        drsStr = dcc["drs2"].Value.ToString() == "1" ? "1,2" : "3,4";
                    else
                    {
                        bool isA = int.Parse(dcc["drs2"].Value.ToString()) % 10 == 1;
                        List<string> drss = new List<string>();
                        int tval;
                        if (isA)
                            tval = (int.Parse(dcc["drs2"].Value.ToString()) / 10) * 10 + 1;
                        else
                            tval = (int.Parse(dcc["drs2"].Value.ToString()) / 10) * 10 + 3;
                        if (!drss.Contains(tval.ToString()))
                            drss.Add(tval.ToString());
                        tval++;
                        if (!drss.Contains(tval.ToString()))
                            drss.Add(tval.ToString());
                        if (drss.Any()) drsStr = string.Join(",", drss.ToArray());
                    }
                }
                else
                    drsStr = dcc["drs2"].Value.ToString();
                // isPZ uses the same condition that chose the paired drs2 string above.
                bool isPZ = cbTypeGr.Visible && cbTypeGr.SelectedIndex == 1;
                bool isPred = this.rbtRegular.Checked && this.cbUsePred.Checked;
                // The aggregate is wrapped in "max(" unless cbUseDt is checked or the period index
                // is 1 or 6. For "MS", the sum goes through str with 15 width and 6 decimals, then
                // float; other database types round to 6 places and cast to double precision. The
                // divisor is 1000 when useMW is set.
                detNewForm.ShowDetails(
                    dcc["parentname"].Value.ToString(),
                    dcc["namefider"].Value.ToString(),
                    this.cbUseDt.Checked || cbPeriodPotr.SelectedIndex == 1 || cbPeriodPotr.SelectedIndex == 6 ? string.Empty : "max(",
                    GetColumnDt(),
                    MainVar.cDB_TYPE == "MS" ? $"cast(str(sum({MainFieldName}), 15, 6) as float)" : $"cast(round(sum({MainFieldName}), 6) as double precision)",
                    gridPotr.CurrentRow.Tag.ToString(),
                    dtBegS,
                    dtEndS,
                    drsStr,
                    GetGroupByDt(),
                    MainVar.useMW ? 1000 : 1,
                    consumptionByAutoread,
                    TableName,
                    cbUseCalcDate.Checked ? " left join t_fidersparam pr on paramname ='CALC_DAY' and pr.idfiders=tf.idFiders" : string.Empty,
                    viewF.EType, dtsFormat, cbZonePotr.SelectedValue, cbZonePotr.SelectedIndex, zonesL,
                    isPZ,
                    isPred,
                    cbUseDt.Checked, isCheckSource);
                // Brings the detail form to the front after it is filled.
                detNewForm.Activate();
            }
        }

    }
}

/*
 * Supplies the consumption view's overrides of the base view form: reloading zones, feeders and
 * the chart, setting the grid font, building the print title, and locking or resetting the date
 * controls while time refresh is on. RefreshGraphData reloads zone and feeder lists before calling
 * the click handler of the chart button that matches the current graph type, so the redraw uses
 * fresh data. The period combo's selected index drives both the print title format and the date
 * reset in AdjustDt, so both switch on the same index values. gridPotr is the grid handed to the
 * base class for export.
 */
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PelleLia;
using ZedGraph;

namespace ARM
{
    public partial class fViewConsumption : fBaseViewForm
    {
        #region Init

        public override void RefreshGraphData()
        {
            LoadZone(cbZonePotr.ComboBox, false);
            getAllFiderStr();
            // Null sender and args reuse the chart button handlers; a graph type not listed here
            // leaves the chart unchanged.
            switch (GetGraphType())
            {
                case GraphType.Lines:
                    btGr1p_Click(null, null);
                    break;
                case GraphType.Bars:
                    btGr2p_Click(null, null);
                    break;
                case GraphType.Pie:
                    btGr3p_Click(null, null);
                    break;
            }
        }

        public override void SetGridFont()
        {
            // An empty setting assigns null, which clears any font set on the data cells earlier.
            if (!string.IsNullOrEmpty(Config.Instance.GridFont))
            {
                FontConverter fc = new FontConverter();
                gridPotr.StateCommon.DataCell.Content.Font = (Font)fc.ConvertFromString(Config.Instance.GridFont);
            }
            else
                gridPotr.StateCommon.DataCell.Content.Font = null;
        }

        protected override string GetPrintTitle()
        {
            string repName;
            // This depends on the order of the MainVar.eTYPE enum: every type declared after
            // Electro counts as a utility resource rather than energy.
            if (eType > (int)MainVar.eTYPE.Electro)
                repName = ARM.Properties.CommonResource.lblReportEnergoresCons;
            else
                repName = ARM.Properties.CommonResource.lblReportEnergyCons;
            // Index 0 gives one date, 1 a month name and year, 2 a date range, and 6 only the
            // year; any other index gives a range that includes the time of day through
            // MainVar.cDTime.
            if (cbPeriodPotr.SelectedIndex == 0)
                repName = repName + ARM.Properties.CommonResource.lblOf + dtPotrBeg.Value.ToString(MainVar.cDT);
            else
                if (cbPeriodPotr.SelectedIndex == 1)
                    repName = repName + ARM.Properties.CommonResource.lblOf + MainVar.GetMonthName(dtPotrBeg.Value.Month) + " " + dtPotrBeg.Value.Year.ToString();
                else
                    if (cbPeriodPotr.SelectedIndex == 2)
                        repName = repName + ARM.Properties.CommonResource.lblFrom + dtPotrBeg.Value.ToString(MainVar.cDT) + ARM.Properties.CommonResource.lblTo + dtPotrEnd.Value.ToString(MainVar.cDT);
                    else
                        if (cbPeriodPotr.SelectedIndex == 6)
                            repName = repName + ARM.Properties.CommonResource.lblOf + dtPotrBeg.Value.Year.ToString();
                        else
                            repName = repName + ARM.Properties.CommonResource.lblFrom + dtPotrBeg.Value.ToString(MainVar.cDTime) + ARM.Properties.CommonResource.lblTo + dtPotrEnd.Value.ToString(MainVar.cDTime);
            // The title ends with a line break followed by the names of the objects selected in
            // the tree.
            repName = repName + "\r\n" + viewF.GetSelectedTreeObjectsName();
            return repName;
        }

        #endregion Init
        #region Особенные события

        public override void doPrintPreview()
        {
            // Preview runs only when the chart tab is showing; on the grid tab nothing happens.
            if (TCPotr.SelectedPage == tabPotrGr)
                zedGrPotreb.DoPrintPreview();
        }

        public override void AdjustDt()
        {
            SetDTValue();
            cbPeriodPotr.Enabled = !TimeRefreshChecked;
            // The period combo, date pickers, time picker and step buttons are all disabled while
            // time refresh is checked.
            btDelMonthB_Potr.Enabled = dtPotrBeg.Enabled = btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = btAddMonthB_Potr.Enabled = !TimeRefreshChecked;
            stmTime.Enabled = !TimeRefreshChecked;
            btDelMonthE_Potr.Enabled = dtPotrEnd.Enabled = btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = btAddMonthE_Potr.Enabled = !TimeRefreshChecked;
            // These lines then also turn day steps off for index 1 and 6, and month steps off for
            // index 6, as those periods cover a whole month or year.
            btDelDayB_Potr.Enabled = btAddDayB_Potr.Enabled = cbPeriodPotr.SelectedIndex != 1 && cbPeriodPotr.SelectedIndex != 6 && !TimeRefreshChecked;
            btDelDayE_Potr.Enabled = btAddDayE_Potr.Enabled = cbPeriodPotr.SelectedIndex != 1 && cbPeriodPotr.SelectedIndex != 6 && !TimeRefreshChecked;
            btDelMonthB_Potr.Enabled = btAddMonthB_Potr.Enabled = cbPeriodPotr.SelectedIndex != 6 && !TimeRefreshChecked;
            btDelMonthE_Potr.Enabled = btAddMonthE_Potr.Enabled = cbPeriodPotr.SelectedIndex != 6 && !TimeRefreshChecked;
            // Dates are reset only while time refresh is checked, and not when fixDT is set with
            // no error flag.
            if (cbPeriodPotr.Enabled)
                return;
            if (Config.Instance.fixDT && !isErr)
                return;
            // Each period is moved to the current one; for index 6 the end is 1 January plus one
            // year minus one day, which is 31 December of this year.
            switch (cbPeriodPotr.SelectedIndex)
            {
                case 0:
                    dtPotrBeg.Value = DateTime.Now.Date;
                    break;
                case 1:
                    dtPotrBeg.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    dtPotrEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).Date;
                    break;
                case 2:
                    dtPotrEnd.Value = DateTime.Now.Date; break;
                case 3:
                    // Index 3 is switched to index 0, a single day, starting today.
                    cbPeriodPotr.SelectedIndex = 0;
                    dtPotrBeg.Value = DateTime.Now.Date; break;
                case 4:
                case 5:
                    // Indexes 4 and 5 end today, with the time picker reset to midnight.
                    dtPotrEnd.Value = DateTime.Now.Date.Date;
                    stmTime.Value = new TimeSpan(0, 0, 0);
                    break;
                case 6:
                    dtPotrBeg.Value = new DateTime(DateTime.Now.Year, 1, 1);
                    dtPotrEnd.Value = new DateTime(DateTime.Now.Year, 1, 1).AddYears(1).AddDays(-1);
                    break;
            }
        }
        #endregion Особенные события

        #region Работа с грид
        protected override DataGridView GetCurrentGrid()
        {
            return gridPotr;
        }

        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool fixedColumn)
        {
            // Three sheet names give the same word in three languages, and the grid is exported
            // with no fixed column.
            reportNames = new List<string> { "Потребление", "Споживання", "Consumption" };

            dataView = gridPotr;
            fixedColumn = false;
        }
        #endregion Работа с грид
    }
}

/*
 * Reconfigures the graph view's settings panel to match the current mode. It relabels two radio
 * buttons by eType and hides toggles that no longer apply, unchecking them as it goes. It then
 * switches on SutType to set the date pickers' captions, enabled state and panel width, and shows
 * the time-of-day controls. It checks the database to decide whether the data-source panel
 * appears, and finally lays out the day/month shift buttons under each picker. Layout of panSut is
 * suspended for the whole pass and resumed in finally, even if a step throws.
 */
namespace ARM
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ARM.Properties;
    using ComponentFactory.Krypton.Toolkit;
    using ZedGraph;

    public partial class fViewGr : fBaseViewForm
    {
        public override void AdjustControlsEx()
        {
            try
            {
                // Suspending layout means the many property changes below cause a single relayout
                // rather than one per change.
                panSut.SuspendLayout();
                setPanelHeigth();
                // eType 1 labels the pair as consumption and power; any other value reuses the
                // same two buttons for volume and consumption.
                if (eType == 1)
                {
                    rbPotr.Text = CommonResource.tabConsumption;
                    rbPower.Text = CommonResource.cPower;
                }
                else
                {
                    rbPotr.Text = CommonResource.cVolume;
                    rbPower.Text = CommonResource.cConsumption;
                }

                panZoneSut.Visible = panUnits.Visible = eType == 1;
                // A hidden toggle is also unchecked, so a state the user cannot see or change does
                // not carry over; the same pattern recurs below.
                if (!btnSum.Visible) btnSum.Checked = false;

                // The in/out toggle is offered only for a single feeder, when graph mode btGr1 and
                // rbPotr are both checked. A selection such as "12,15" contains a comma and hides
                // it.
                btInOut.Visible = !selFiders.Contains(",") && btGr1.Checked && rbPotr.Checked;
                if (!btInOut.Visible) btInOut.Checked = false;
                // If rbPokaz is hidden while selected, selection falls back to rbPotr so a visible
                // option stays checked.
                if (!rbPokaz.Visible && rbPokaz.Checked) rbPotr.Checked = true;

                // These defaults are restored on every call because case 4 hides the begin-date
                // controls and other cases rely on them being shown.
                btDateSet.Visible = false;
                labdtSut1.Visible = true;
                dtSutBeg.Visible = true;

                btDelMonthB_GR.Visible = btDelDayB_GR.Visible = btAddDayB_GR.Visible = btAddMonthB_GR.Visible = true;
                switch (SutType)
                {
                    case 0:
                    {
                        labdtSut1.Values.Text = CommonResource.lblToDate;
                        DtSut1Changed();
                        panDate.Width = dtSutBeg.Left + dtSutBeg.Width + 3;
                        break;
                    }
                    case 1:
                    {
                        // The end date and its shift buttons are locked in this mode.
                        dtSutEnd.Enabled = false;
                        btDelMonthE_GR.Enabled = btDelDayE_GR.Enabled = btAddDayE_GR.Enabled = btAddMonthE_GR.Enabled = false;
                        labdtSut1.Values.Text = CommonResource.lblMonthStart;
                        labdtSut2.Values.Text = CommonResource.lblMonthEnd;
                        DtSut1Changed();
                        panDate.Width = dtSutEnd.Left + dtSutEnd.Width + 3;
                        break;
                    }
                    case 3:
                    {
                        labdtSut1.Values.Text = CommonResource.lblToDate;
                        // Both pickers jump to the date getLastDataDate returns for the selected
                        // feeders and graph data.
                        DateTime d = getLastDataDate(selFiders, DataType.Gr);
                        dtSutEnd.Value = dtSutBeg.Value = d;
                        panDate.Width = dtSutBeg.Left + dtSutBeg.Width + 3;
                        break;
                    }
                    case 4:
                    {
                        // The begin picker and its shift buttons give way to btDateSet.
                        btDateSet.Visible = true;
                        labdtSut1.Visible = false;
                        dtSutBeg.Visible = false;
                        btDelMonthB_GR.Visible = btDelDayB_GR.Visible = btAddDayB_GR.Visible = btAddMonthB_GR.Visible = false;
                        panDate.Width = dtSutBeg.Left + dtSutBeg.Width + 3;
                        break;
                    }
                    case 5:
                    {
                        // The end date stays editable only while TimeRefreshChecked is false; the
                        // default branch applies the same settings.
                        dtSutEnd.Enabled = !TimeRefreshChecked;
                        btDelMonthE_GR.Enabled = btDelDayE_GR.Enabled = btAddDayE_GR.Enabled = btAddMonthE_GR.Enabled = !TimeRefreshChecked;
                        labdtSut1.Values.Text = CommonResource.lblPeriodStartRN;
                        labdtSut2.Values.Text = CommonResource.lblPeriodEndRN;
                        panDate.Width = dtSutEnd.Left + dtSutEnd.Width + 3;
                        break;
                    }
                    default:
                    {
                        dtSutEnd.Enabled = !TimeRefreshChecked;
                        btDelMonthE_GR.Enabled = btDelDayE_GR.Enabled = btAddDayE_GR.Enabled = btAddMonthE_GR.Enabled = !TimeRefreshChecked;
                        labdtSut1.Values.Text = CommonResource.lblPeriodStartRN;
                        labdtSut2.Values.Text = CommonResource.lblPeriodEndRN;
                        panDate.Width = dtSutEnd.Left + dtSutEnd.Width + 3;
                        break;
                    }
                }

                // Time-of-day controls exist only for SutType 2 and 5. stmTime always shows in 5,
                // but in 2 only when cbTime is checked. stmTime2 shows only in 2 with cbTime
                // checked.
                cbTime.Visible = (SutType == 2 || SutType == 5);
                cbShiftTime.Visible = (SutType == 2 || SutType == 5);
                stmTime.Visible = (SutType == 5 || (SutType == 2 && cbTime.Checked));
                stmTime2.Visible = (SutType == 2 && cbTime.Checked);

                // When the time controls are not in use, a nonzero stmTime clears both checkboxes
                // and both spans. For example, 00:30 triggers the reset; stmTime2 alone being
                // nonzero does not.
                if (SutType != 5 && (SutType != 2 || (SutType == 2 && !cbTime.Checked)))
                    if (stmTime.Value.Hours != 0 || stmTime.Value.Minutes != 0)
                    {
                        cbTime.Checked = false;
                        cbShiftTime.Checked = false;
                        stmTime.Value = new TimeSpan(0, 0, 0);
                        stmTime2.Value = new TimeSpan(0, 0, 0);
                    }

                panPred.Visible = true;
                // Prediction is unavailable for the rbTech and rbPokaz views.
                cbUsePred.Visible = !rbTech.Checked && !rbPokaz.Checked;
                if (!cbUsePred.Visible) cbUsePred.Checked = false;

                // The panel starts hidden and is shown only if the TYPESOURCE query into ds table
                // "tblDRall" returns rows. Any exception from the query leaves it hidden.
                panDS.Visible = false;
                try
                {
                    mx.ExecQry(ds, "tblDRall", "select val, name_param from sp_list where denom = 'TYPESOURCE' ");
                    panDS.Visible = ds.Tables["tblDRall"].Rows.Count > 0;
                }
                catch (Exception)
                {
                    panDS.Visible = false;
                }

                // time
                panDate.Height = (SutType == 5 || SutType == 2 ? cbTime.Checked || cbShiftTime.Checked ? panSutHeightTime : panSutHeightTime2 : panSutHeight) - 5;
                // panLim can only stay visible here, never become visible, and it stays only in
                // text mode.
                panLim.Visible = panLim.Visible && isTxtMode();

                // Each button row sits one pixel below its picker, with every button placed at its
                // neighbour's right edge. If dtSutBeg is at (10,20) with height 21, the first
                // button goes to (10,42); a 25-pixel-wide button puts the next at x=35.
                btDelMonthB_GR.Location = new Point(dtSutBeg.Location.X, dtSutBeg.Location.Y + dtSutBeg.Height + 1);
                btDelDayB_GR.Location = new Point(btDelMonthB_GR.Location.X + btDelMonthB_GR.Width, btDelMonthB_GR.Location.Y);
                btAddDayB_GR.Location = new Point(btDelDayB_GR.Location.X + btDelDayB_GR.Width, btDelMonthB_GR.Location.Y);
                btAddMonthB_GR.Location = new Point(btAddDayB_GR.Location.X + btAddDayB_GR.Width, btDelMonthB_GR.Location.Y);

                btDelMonthE_GR.Location = new Point(dtSutEnd.Location.X, dtSutEnd.Location.Y + dtSutEnd.Height + 1);
                btDelDayE_GR.Location = new Point(btDelMonthE_GR.Location.X + btDelMonthE_GR.Width, btDelMonthE_GR.Location.Y);
                btAddDayE_GR.Location = new Point(btDelDayE_GR.Location.X + btDelDayE_GR.Width, btDelMonthE_GR.Location.Y);
                btAddMonthE_GR.Location = new Point(btAddDayE_GR.Location.X + btAddDayE_GR.Width, btDelMonthE_GR.Location.Y);
                // stmTime sits 5 pixels below the begin-date button row, and lblTime is
                // right-aligned against it, 2 pixels lower.
                stmTime.Location = new Point(dtSutBeg.Location.X, btDelMonthB_GR.Location.Y + btDelMonthB_GR.Height + 5);
                lblTime.Location = new Point(stmTime.Location.X - lblTime.Width, stmTime.Location.Y + 2);
            }
            finally
            {
                panSut.ResumeLayout();
            }
        }
    }
}

/*
 * Shows a database report in a grid for a date range the user picks. The constructor builds a
 * DbReport for the given report id and runs it at once; btnExec_Click turns the period controls
 * into DateFrom and DateTo before calling Execute with the grid. The cbDateType mode (date, month,
 * period, shifted period, period with times) decides which pickers and time boxes are visible and
 * how btnExec_Click builds the range. Load must run before the spin buttons work, since it puts
 * each time box in their Tag; it also selects mode 0. TCTreeChanged reruns the report with the
 * current selFiders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Npgsql;
using ecReport;

namespace ARM
{
    public partial class ReportGrid : fBaseViewForm
    {
        /// <summary>
        /// Created once in the constructor and reused by every run; each run changes only its
        /// dates, and TCTreeChanged its SelectedObjects.
        /// </summary>
        DbReport currentReport;
        public ReportGrid(DM dm,int reportId, object mainW, object viewF) : base(dm, mainW, viewF)
        {
            InitializeComponent();
            currentReport = new DbReport(dm) {Id=reportId };
            // If the report fields fail to initialise, the constructor stops here, so no objects
            // are assigned and no first run happens.
            if (!currentReport.InitFields()) { return; }
            currentReport.SelectedObjects=selFiders;

            // This first run comes before Load, so cbDateType has no selection yet and neither
            // time branch applies: the range covers the picker days up to midnight after dtpDateE.
            btnExec_Click(null, null);
        }
        public override void AdjustDt()
        {
        }

        public override void TCTreeChanged()
        {
            currentReport.SelectedObjects = selFiders;
            btnExec_Click(null, null);
        }

        /// <summary>
        /// Modes 0 and 1 recompute dtpDateE from dtpDateB at once; modes 2 to 4 keep whatever end
        /// date is already set.
        /// </summary>
        private void cbDateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbDateType.SelectedIndex)
            {
                case 0:     // дата
                    dtpDateE.Visible = false;
                    lTime.Visible = txtTime.Visible = btnTimeUp.Visible = btnTimeDown.Visible = false;
                    txtTimeB.Visible = btnTimeUpB.Visible = btnTimeDownB.Visible = false;
                    txtTimeE.Visible = btnTimeUpE.Visible = btnTimeDownE.Visible = false;
                    dtpDateB_ValueChanged(dtpDateB, new EventArgs());
                    break;
                case 1:     // месяц
                    dtpDateE.Visible = false;
                    dtpDateB_ValueChanged(dtpDateB, new EventArgs());
                    lTime.Visible =  txtTime.Visible = btnTimeUp.Visible =btnTimeDown.Visible = false;
                    txtTimeB.Visible = btnTimeUpB.Visible = btnTimeDownB.Visible = false;
                    txtTimeE.Visible = btnTimeUpE.Visible = btnTimeDownE.Visible = false;
                    break;
                case 2:     // период
                    dtpDateE.Visible = true;
                    lTime.Visible = txtTime.Visible = btnTimeUp.Visible = btnTimeDown.Visible = false;
                    txtTimeB.Visible = btnTimeUpB.Visible = btnTimeDownB.Visible = false;
                    txtTimeE.Visible = btnTimeUpE.Visible = btnTimeDownE.Visible = false;
                    break;
                case 3:     // период со сдвигом
                    dtpDateE.Visible = true;
                    lTime.Visible = txtTime.Visible = btnTimeUp.Visible = btnTimeDown.Visible = true;
                    txtTimeB.Visible = btnTimeUpB.Visible = btnTimeDownB.Visible = false;
                    txtTimeE.Visible = btnTimeUpE.Visible = btnTimeDownE.Visible = false;
                    break;
                case 4:     // период со временем
                    dtpDateE.Visible = true;
                    lTime.Visible = txtTime.Visible = btnTimeUp.Visible = btnTimeDown.Visible = false;
                    txtTimeB.Visible = btnTimeUpB.Visible = btnTimeDownB.Visible = true;
                    txtTimeE.Visible = btnTimeUpE.Visible = btnTimeDownE.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Called directly only from cbDateType_SelectedIndexChanged; the picker's own event goes
        /// to dtpDateB_ValueChanged_1, which has the same body.
        /// </summary>
        private void dtpDateB_ValueChanged(object sender, EventArgs e)
        {
            if (cbDateType.SelectedIndex == 0)      
            {   // дата
                dtpDateE.Value = dtpDateB.Value;
            }
            if (cbDateType.SelectedIndex == 1)      
            {   // месяц
                // Setting dtpDateB here raises ValueChanged again, but the nested call assigns the
                // same first-of-month value, so no further event follows. Example: a day in
                // February of a leap year gives the 1st and, through DaysInMonth, the 29th.
                dtpDateB.Value = new DateTime(dtpDateB.Value.Year, dtpDateB.Value.Month, 1);
                dtpDateE.Value = new DateTime(dtpDateB.Value.Year, dtpDateB.Value.Month, DateTime.DaysInMonth(dtpDateB.Value.Year, dtpDateB.Value.Month));
            }
        }
        private void ReportGrid_Load(object sender, EventArgs e)
        {
            // The shared click handlers find their time box through the sender's Tag, so these
            // assignments must come before any spin click.
            btnTimeUp.Tag = txtTime.ContainedControl;
            btnTimeDown.Tag = txtTime.ContainedControl;

            btnTimeUpB.Tag = txtTimeB.ContainedControl;
            btnTimeDownB.Tag = txtTimeB.ContainedControl;

            btnTimeUpE.Tag = txtTimeE.ContainedControl;
            btnTimeDownE.Tag = txtTimeE.ContainedControl;

            // Raises SelectedIndexChanged, which hides the extra controls and copies dtpDateB into
            // dtpDateE.
            cbDateType.SelectedIndex = 0;

            setRowNumber();
        }
        private void setRowNumber()
        {
            foreach (DataGridViewRow row in reportDataGridView.Rows)
            {
                row.HeaderCell.Value = string.Format("{0}", row.Index + 1);
            }
        }


        /// <summary>
        /// Shared by all three up buttons. The sum wraps only when it passes 1440, so 1440 itself
        /// is kept; 1430 becomes 1460 and wraps to 0.
        /// </summary>
        private void btnTimeUpB_Click(object sender, EventArgs e)
        {
            MaskedTextBox tb = (MaskedTextBox)((Button)sender).Tag;

            int min = MainVar.TxtToMin(tb.Text);
            min = min + 30;
            if (min > 1440) { min = 0; }
            tb.Text = MainVar.MinToTxt(min);
        }

        /// <summary>
        /// Shared by all three down buttons; 10 becomes -20 and wraps to 1440, while 0 goes
        /// straight to 1440.
        /// </summary>
        private void btnTimeDownB_Click(object sender, EventArgs e)
        {
            MaskedTextBox tb = (MaskedTextBox)((Button)sender).Tag;

            int min = MainVar.TxtToMin(tb.Text);
            min = min - 30;
            if (min < 0) { min = 1440; }
            tb.Text = MainVar.MinToTxt(min);
        }
        /// <summary>
        /// Headers are matched to columns by position; the list needs at least one entry per column
        /// or the List indexer throws, and extra entries are ignored.
        /// </summary>
        public void setColumnHeaders(List<string> columnHeaders)
        {
            int i = 0;
            foreach (DataGridViewColumn col in reportDataGridView.Columns)
            {
                col.HeaderCell.Value = columnHeaders[i++];
            }
            setRowNumber();
        }

        private void btnExec_Click(object sender, EventArgs e)
        {
            DateTime dB = dtpDateB.Value.Date;
            // Adding a day puts the end at midnight after the last chosen day, so that whole day
            // is inside the range.
            DateTime dE = dtpDateE.Value.Date.AddDays(1); ;
            if (cbDateType.SelectedIndex == 3)
            {
                // Mode 3 shifts both ends by the same minute count from txtTime: with 480, the
                // range runs from 08:00 on the first day to 08:00 on the day after the last.
                dB = dB.AddMinutes(MainVar.TxtToMin(txtTime.Text));
                dE = dE.AddMinutes(MainVar.TxtToMin(txtTime.Text)); 
            }
            if (cbDateType.SelectedIndex == 4)
            {
                dB = dB.AddMinutes(MainVar.TxtToMin(txtTimeB.Text));
                // Mode 4 drops the extra day: the end is the chosen end date plus the minutes from
                // txtTimeE.
                dE = dtpDateE.Value.Date.AddMinutes(MainVar.TxtToMin(txtTimeE.Text));
            }

            currentReport.DateFrom = dB;
            currentReport.DateTo = dE;

            currentReport.Execute(reportDataGridView);
        }

        /// <summary>
        /// Wired to dtpDateB.ValueChanged in the designer; keeps dtpDateE in step with dtpDateB in
        /// the date and month modes.
        /// </summary>
        private void dtpDateB_ValueChanged_1(object sender, EventArgs e)
        {
            if (cbDateType.SelectedIndex == 0)
            {   // дата
                dtpDateE.Value = dtpDateB.Value;
            }
            if (cbDateType.SelectedIndex == 1)
            {   // месяц
                dtpDateB.Value = new DateTime(dtpDateB.Value.Year, dtpDateB.Value.Month, 1);
                dtpDateE.Value = new DateTime(dtpDateB.Value.Year, dtpDateB.Value.Month, DateTime.DaysInMonth(dtpDateB.Value.Year, dtpDateB.Value.Month));
            }
        }
    }
}

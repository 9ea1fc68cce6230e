/*
 * Lists reports from rep_report, runs the selected one through DbReport for the chosen date range
 * into the grid, and passes the grid to MainVar.ToExcel for export. The list filter depends on
 * Tag, which is read in Load, so a caller sets Tag before the form is shown for the filter to
 * apply. Execute points ReportDataModule at the same data module before building the report.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ecReport;

namespace ARM
{
    /// <summary>
    /// Выполнить отчет: the reports of rep_report (in the viewer those marked r_arm, Tag =
    /// ExecReportWinType.ARM), run with DbReport for a period into the grid, which can be
    /// exported to the table editor.
    /// </summary>
    public class FormExecReport : KryptonForm
    {
        readonly DM dm;
        readonly ListBox lbReports = new ListBox { Dock = DockStyle.Fill, DisplayMember = "r_name", ValueMember = "r_id" };
        readonly DateTimePicker dtFrom = new DateTimePicker(), dtTo = new DateTimePicker();
        readonly DataGridView grid = new DataGridView();

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        public FormExecReport()
        {
            // Uses the application-wide local data module rather than one passed in.
            dm = MainVar.localDM;
            Text = L("Виконати звіт", "Execute report", "Выполнить отчет");
            Size = new Size(1000, 600);

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            dtFrom.Format = dtTo.Format = DateTimePickerFormat.Short;
            dtFrom.Width = dtTo.Width = 100;
            // The default range runs from the first day of the current month to today.
            dtFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtTo.Value = DateTime.Today;
            var btExec = new Button { Text = L("Виконати", "Execute", "Выполнить"), AutoSize = true };
            btExec.Click += (s, e) => Execute();
            var btExcel = new Button { Text = "Excel", AutoSize = true };
            btExcel.Click += (s, e) => ToExcel();
            top.Controls.AddRange(new Control[]
            {
                new Label { Text = L("з", "from", "с"), AutoSize = true, Margin = new Padding(3, 7, 0, 0) }, dtFrom,
                new Label { Text = L("по", "to", "по"), AutoSize = true, Margin = new Padding(3, 7, 0, 0) }, dtTo, btExec, btExcel
            });

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(lbReports);
            split.Panel2.Controls.Add(grid);
            Controls.Add(split);
            Controls.Add(top);
            lbReports.DoubleClick += (s, e) => Execute();
            Load += (s, e) =>
            {
                split.SplitterDistance = 250;
                LoadReports();
            };
        }

        void LoadReports()
        {
            // armOnly is true only when Tag holds ExecReportWinType.ARM. The @p0 = 0 branch then
            // fails and only rows with r_arm = 1 pass. Any other Tag, null included, lists every
            // report.
            bool armOnly = Tag is global::Common.ExecReportWinType && (global::Common.ExecReportWinType)Tag == global::Common.ExecReportWinType.ARM;
            lbReports.DataSource = dm.QueryParam("select r_id, r_name from rep_report where @p0 = 0 or r_arm = 1 order by r_name", armOnly ? 1 : 0);
        }

        void Execute()
        {
            if (lbReports.SelectedValue == null)
                return;
            // Sets the static ReportDataModule.localDM before DbReport is created.
            ReportDataModule.localDM = dm;
            var report = new DbReport(dm) { Id = Convert.ToInt32(lbReports.SelectedValue) };
            // When InitFields gives false, an error is shown and the report does not run.
            if (!report.InitFields())
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, L("Звіт не має параметрів", "The report has no parameters", "У отчета нет параметров"));
                return;
            }
            report.DateFrom = dtFrom.Value.Date;
            // DateTo is the day after the chosen end date. With from 1 March and to 15 March, the
            // report gets 1 March 00:00 to 16 March 00:00, so the whole last day lies before
            // DateTo.
            report.DateTo = dtTo.Value.Date.AddDays(1);
            // The finally block restores the normal cursor even when Execute throws; the exception
            // itself is not caught here.
            Cursor = Cursors.WaitCursor;
            try
            {
                report.Execute(grid);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public void ToExcel()
        {
            MainVar.ToExcel(grid);
        }
    }
}

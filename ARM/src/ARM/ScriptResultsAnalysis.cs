/*
 * Shows script results and meter journal events from a window of recent days in one grid, newest
 * first, with two check boxes choosing which of the two to include. RefreshData runs the chosen
 * queries into one table and binds it. It runs on load, on every timer tick, on each check box
 * change, on the refresh button, and after the settings dialog closes with OK. Hidden kind and
 * idfiders columns carry what a double click needs to open the details form. On close the form
 * stops its timer and stores its check boxes and size in Config.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Анализ скриптов: the script results (t_script_result) and, if chosen, the meter events
    /// (d_jurnal) of the last ScriptsAnalysisEventDeep days, refreshed every
    /// ScriptsAnalysisEventsInterval minutes (both set in EventsConf). A double click opens the
    /// details of the point: its vector diagram for a script result, its journal for an event.
    /// </summary>
    public class ScriptResultsAnalysis : KryptonForm
    {
        readonly DM dm;
        readonly DataGridView grid = new DataGridView();
        readonly CheckBox chbScripts = new CheckBox(), chbEvents = new CheckBox();
        /// <summary>
        /// A Windows Forms timer, so its ticks run RefreshData on the UI thread.
        /// </summary>
        readonly Timer timer = new Timer();

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        public ScriptResultsAnalysis(DM _dm)
        {
            dm = _dm;
            Text = L("Аналіз скриптів", "Script analysis", "Анализ скриптов");
            // A saved width of zero or less means no size was stored yet, so the default of 900 by
            // 500 is used.
            Size = Config.Instance.ScriptsAnalysisSize.Width > 0 ? Config.Instance.ScriptsAnalysisSize : new Size(900, 500);

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            chbScripts.Text = L("Скрипти", "Scripts", "Скрипты");
            chbEvents.Text = L("Події", "Events", "События");
            chbScripts.AutoSize = chbEvents.AutoSize = true;
            chbScripts.Checked = Config.Instance.ScriptsAnalysisShowScripts;
            chbEvents.Checked = Config.Instance.ScriptsAnalysisShowEvents;
            chbScripts.CheckedChanged += (s, e) => RefreshData();
            chbEvents.CheckedChanged += (s, e) => RefreshData();
            var btRefresh = new Button { Text = L("Оновити", "Refresh", "Обновить"), AutoSize = true };
            btRefresh.Click += (s, e) => RefreshData();
            var btConf = new Button { Text = L("Налаштування", "Settings", "Настройка"), AutoSize = true };
            btConf.Click += btConf_Click;
            top.Controls.AddRange(new Control[] { chbScripts, chbEvents, btRefresh, btConf });

            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.CellDoubleClick += grid_CellDoubleClick;
            Controls.Add(grid);
            Controls.Add(top);

            timer.Tick += (s, e) => RefreshData();
            // The first refresh runs on load, and only then does the timer start counting its
            // interval.
            Load += (s, e) => { RefreshData(); StartTimer(); };
            // The main window's Excel acts on the window it holds as active.
            Activated += (s, e) => ((MainW)MdiParent).MDIActiveForm = this;
            FormClosed += (s, e) =>
            {
                timer.Stop();
                var w = MdiParent as MainW;
                // Clears the main window's reference only if it still points to this form, leaving
                // another form's claim alone.
                if (w != null && w.MDIActiveForm == this) w.MDIActiveForm = null;
                Config.Instance.ScriptsAnalysisShowScripts = chbScripts.Checked;
                Config.Instance.ScriptsAnalysisShowEvents = chbEvents.Checked;
                // Only a normal window's size is stored, so a maximized or minimized window
                // doesn't overwrite the saved size.
                if (WindowState == FormWindowState.Normal)
                    Config.Instance.ScriptsAnalysisSize = Size;
            };
        }

        void StartTimer()
        {
            timer.Stop();
            // Converts minutes to milliseconds with a floor of one minute. A setting of 0 gives
            // 60000 ms, and 5 gives 300000 ms.
            timer.Interval = Math.Max(1, Config.Instance.ScriptsAnalysisEventsInterval) * 60000;
            timer.Start();
        }

        public void RefreshData()
        {
            // The window starts at midnight. A depth of 3 on the 10th gives the 7th at 00:00, and
            // a negative depth counts as 0, meaning today only.
            DateTime from = DateTime.Today.AddDays(-Math.Max(0, Config.Instance.ScriptsAnalysisEventDeep));
            var tbl = new DataTable();
            if (chbScripts.Checked)
            {
                // The limit applies to each query separately, so with both boxes checked the grid
                // can hold up to twice ScriptAnalysisMaxEventRows rows.
                DataTable t = dm.QueryParam("select r.dt, 'S' as kind, s.s_name as name, f.namefider, r.res, r.fider_ref as idfiders " +
                    "from t_script_result r join t_script s on s.s_id = r.s_ref join t_fiders f on f.idfiders = r.fider_ref " +
                    "where r.dt >= @p0 order by r.dt desc limit @p1", from, Config.Instance.ScriptAnalysisMaxEventRows);
                if (t != null)
                    tbl.Merge(t);
            }
            if (chbEvents.Checked)
            {
                // The casts give the event rows the same columns and types as the script rows,
                // with a null result, so both merge into one table.
                DataTable t = dm.QueryParam("select j.dt, 'E' as kind, cast(j.idsob as varchar(255)) as name, f.namefider, cast(null as integer) as res, j.idfiders " +
                    "from d_jurnal j join t_fiders f on f.idfiders = j.idfiders where j.dt >= @p0 order by j.dt desc limit @p1", from, Config.Instance.ScriptAnalysisMaxEventRows);
                if (t != null)
                    tbl.Merge(t);
            }
            // With neither box checked the table has no columns, so no sort is set and the grid
            // shows nothing.
            tbl.DefaultView.Sort = tbl.Columns.Contains("dt") ? "dt desc" : string.Empty;
            grid.DataSource = tbl.DefaultView;
            // These columns are hidden but stay in the bound view, because the double click reads
            // both.
            if (grid.Columns.Contains("idfiders"))
                grid.Columns["idfiders"].Visible = false;
            if (grid.Columns.Contains("kind"))
                grid.Columns["kind"].Visible = false;
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores clicks on the header row and on a grid without the expected columns.
            if (e.RowIndex < 0 || !grid.Columns.Contains("idfiders"))
                return;
            DataGridViewRow r = grid.Rows[e.RowIndex];
            DateTime dt = Convert.ToDateTime(r.Cells["dt"].Value);
            var f = new ScriptResultsAnalysisDetails(dm) { Owner = this };
            f.Show();
            // The form is shown before ShowDetails fills it. The row's day is both the start and
            // the end of the range. Kind S picks the script-result view; anything else picks the
            // journal.
            f.ShowDetails(Convert.ToString(r.Cells["idfiders"].Value), dt.Date, dt.Date, Convert.ToString(r.Cells["kind"].Value) == "S");
        }

        private void btConf_Click(object sender, EventArgs e)
        {
            using (var f = new EventsConf())
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Restarts the timer with the interval just saved, then refreshes with the new
                    // depth, since both values are read from Config.
                    StartTimer();
                    RefreshData();
                }
        }

        public void ToExcel()
        {
            MainVar.ToExcel(grid);
        }
    }
}

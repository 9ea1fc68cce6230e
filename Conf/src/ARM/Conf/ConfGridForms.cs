/*
 * Builds the configurator's read-only report windows. Each subclass supplies one SQL query through
 * Query. The shared base form lays out a toolstrip, an optional date range and a grid that shows
 * the returned table. The Refresh button and the form's Load event both call RefreshData, which
 * runs Query and binds a non-null result to the grid, while the Excel button passes the grid to
 * MainVar.ToExcel. Period reports give their queries the half-open range Beg to End, and some
 * subclasses then add columns, sort, rename headers or colour rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ARM.Properties;
using ZedGraph;

namespace ARM
{
    /// <summary>
    /// Journal or analysis window of Conf: a period (optional), Refresh and Excel buttons and a
    /// read-only grid filled by Query.
    /// </summary>
    public abstract class ConfGridForm : Form
    {
        /// <summary>
        /// Database access used by every Query. It is null only for the parameterless
        /// SendedAnalisysInfo constructor, whose Query checks for that.
        /// </summary>
        protected readonly DM dm;
        protected ToolStrip ts;
        protected ToolStripButton btRefresh, btExcel;
        protected DateTimePicker dtBeg, dtEnd;
        protected DataGridView grid;
        /// <summary>
        /// When false, dtBeg and dtEnd are never created, so Beg and End fall back to
        /// DateTime.MinValue and MaxValue instead of reading the pickers.
        /// </summary>
        readonly bool usePeriod;

        protected ConfGridForm(DM dm, string title, bool usePeriod)
        {
            this.dm = dm;
            this.usePeriod = usePeriod;
            Text = title;
            ts = new ToolStrip();
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            // The pickers default to the last seven days. If today is the 10th, the range runs
            // from the 3rd to the 10th, which End turns into the 3rd 00:00 up to, but not
            // including, the 11th 00:00.
            if (usePeriod)
            {
                dtBeg = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today.AddDays(-7) };
                dtEnd = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today };
                ts.Items.Add(new ToolStripLabel(CommonResource.lblDateFrom));
                ts.Items.Add(new ToolStripControlHost(dtBeg));
                ts.Items.Add(new ToolStripLabel(CommonResource.lblDateTo));
                ts.Items.Add(new ToolStripControlHost(dtEnd));
            }
            btRefresh = new ToolStripButton(CommonResource.btRefresh);
            btExcel = new ToolStripButton(CommonResource.mnExcelExport);
            btRefresh.Click += (s, e) => RefreshData();
            btExcel.Click += (s, e) => MainVar.ToExcel(grid);
            ts.Items.Add(btRefresh);
            ts.Items.Add(btExcel);
            ClientSize = new Size(900, 500);
            // WinForms docks children from the end of the Controls collection backwards. The
            // toolstrip, added last, takes the top edge first, and the Fill grid gets the rest;
            // adding them in the other order would put the grid under the toolstrip.
            Controls.Add(grid);
            Controls.Add(ts);
            // The first fetch happens on Load, after the constructors of derived classes have set
            // their fields (for example ReplaceHistory's idFider).
            Load += (s, e) => { MainVar.FixFormIcon(this); RefreshData(); };
        }

        /// <summary>Start of the period (00:00 of the first day).</summary>
        protected DateTime Beg { get { return usePeriod ? dtBeg.Value.Date : DateTime.MinValue; } }
        /// <summary>End of the period, exclusive (00:00 after the last day).</summary>
        protected DateTime End { get { return usePeriod ? dtEnd.Value.Date.AddDays(1) : DateTime.MaxValue; } }

        /// <summary>
        /// Returns the table to show, or null. A null result leaves whatever the grid already
        /// shows.
        /// </summary>
        protected abstract DataTable Query();

        /// <summary>
        /// Virtual so that a subclass can style the grid after the base has bound the new table.
        /// </summary>
        public virtual void RefreshData()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                DataTable t = Query();
                if (t != null)
                    grid.DataSource = t;
            }
            finally
            {
                // Runs in finally, so the cursor is restored even if Query throws.
                Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>Maket send/receive journal (ms_archive with its task).</summary>
    public class MailerLog : ConfGridForm
    {
        public MailerLog(DM dm) : base(dm, CommonResource.mnMailerLog, true) { }

        protected override DataTable Query()
        {
            // The left join keeps archive rows whose task no longer exists; their taskname is then
            // null. The newest attempts are listed first.
            return dm.QueryParam(@"select a.dt, t.taskname, a.dtdata, a.filelink, a.result, a.ismanual
from ms_archive a left join ms_tasks t on t.idtask = a.idtask
where a.dt >= @p0 and a.dt < @p1 order by a.dt desc", Beg, End);
        }
    }

    /// <summary>Attempts of one maket task on one day, opened from SendedAnalysis.</summary>
    public class SendedAnalisysInfo : ConfGridForm
    {
        readonly int taskId;
        readonly DateTime date;
        /// <summary>
        /// Chooses which column the one-day filter applies to: dt when true, dtdata when false.
        /// </summary>
        readonly bool byDt;

        /// <summary>
        /// With no DM, Query returns null and the grid stays empty.
        /// </summary>
        public SendedAnalisysInfo() : base(null, string.Empty, false) { }

        public SendedAnalisysInfo(int taskId, DateTime date, TrDirs direction, DM dm, bool byDt)
            : base(dm, string.Empty, false)
        {
            this.taskId = taskId;
            // Truncated to midnight so the filter covers one whole day. A value of the 5th at
            // 14:30 gives the range from the 5th 00:00 up to, but not including, the 6th 00:00.
            this.date = date.Date;
            this.byDt = byDt;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 300);
        }

        protected override DataTable Query()
        {
            if (dm == null)
                return null;
            // Only one of two fixed column names is formatted into the text; the task and the day
            // bounds go in as parameters. Rows flagged isdel are left out.
            return dm.QueryParam(string.Format(@"select dt, dtdata, filelink, result, ismanual from ms_archive
where idtask = @p0 and {0} >= @p1 and {0} < @p2 and isdel = 0 order by dt", byDt ? "dt" : "dtdata"), taskId, date, date.AddDays(1));
        }
    }

    /// <summary>Meter clock differences written by the requester (d_log type MeterTimeDiff).</summary>
    public class TimeAnalysis : ConfGridForm
    {
        public TimeAnalysis(DM dm) : base(dm, CommonResource.mnTimeAnalysis, true) { }

        protected override DataTable Query()
        {
            // The largest absolute difference comes first, so a value of -40 is listed above 25,
            // and ties are ordered newest first.
            return dm.QueryParam(@"select l.dt, p.nameports, l.mes, l.val from d_log l left join t_ports p on p.idports = l.idports
where l.idtypemes = @p0 and l.dt >= @p1 and l.dt < @p2 order by abs(l.val) desc, l.dt desc",
                (int)MainVar.DbLogMessageType.MeterTimeDiff, Beg, End);
        }
    }

    /// <summary>
    /// Data receipt from the meters: the poll events of the period (d_work_event, written through
    /// MainVar.WriteWorkEvent: the poll point in objref, the meter in subobjref), with the event's name.
    /// </summary>
    public class ReqAnalysis : ConfGridForm
    {
        public ReqAnalysis(DM dm) : base(dm, CommonResource.mnAnalysisGetData, true) { }

        protected override DataTable Query()
        {
            // The t_sysparam join picks the TP_ULINK row whose value, cast to int, equals e.src,
            // shown as app. The meter's point (f) is reached through the meter, not through the
            // port.
            DataTable t = dm.QueryParam(@"select e.dt, e.eventcode, p.nameports, f.namefider, s.serial, e.val, e.descr, a.paramdescr as app
from d_work_event e
left join t_ports p on p.idports = e.objref
left join t_schet s on s.idschet = e.subobjref
left join t_fiders f on f.idfiders = s.idfiders
left join t_sysparam a on a.paramname = 'TP_ULINK' and cast(a.val as int) = e.src
where e.dt >= @p0 and e.dt < @p1 order by e.dt", Beg, End);
            // A failed query yields null, and the base keeps the old grid contents.
            if (t == null)
                return null;
            // The readable column is inserted at ordinal 2, right after dt and eventcode.
            // Enum.GetName returns null for a code outside WorkEventType, so such a code, for
            // example 99, is shown as the text "99".
            t.Columns.Add("event", typeof(string)).SetOrdinal(2);
            foreach (DataRow r in t.Rows)
                r["event"] = Enum.GetName(typeof(MainVar.WorkEventType), Convert.ToInt32(r["eventcode"])) ?? r["eventcode"].ToString();
            return t;
        }
    }

    /// <summary>
    /// Meter verification: the year and quarter of the last check and the interval (the
    /// CHECK_* meter parameters addRegister writes); rows due by the end of the period come first.
    /// </summary>
    public class MetrologyAnalysis : ConfGridForm
    {
        public MetrologyAnalysis(DM dm) : base(dm, CommonResource.mnMetrologyAnalysis, false) { }

        protected override DataTable Query()
        {
            // Only current meters (dt_end null) are listed. Any missing CHECK_* parameter comes
            // through as null because of the left joins.
            DataTable t = dm.QueryParam(@"select f.namefider, s.serial, ts.nametypeschet,
  y.val as check_year, q.val as check_quarter, i.val as check_interval
from t_schet s
join t_fiders f on f.idfiders = s.idfiders
left join sp_typeschet ts on ts.idtypeschet = s.idtypeschet
left join t_schetparam y on y.idschet = s.idschet and y.paramname = 'CHECK_YEAR'
left join t_schetparam q on q.idschet = s.idschet and q.paramname = 'CHECK_QUARTER'
left join t_schetparam i on i.idschet = s.idschet and i.paramname = 'CHECK_INTERVAL'
where s.dt_end is null order by f.namefider");
            if (t == null)
                return null;
            // next_check is the last check year plus the interval: a year Y with an interval of 6
            // gives Y+6. It stays DBNull when either value is missing or not an integer.
            t.Columns.Add("next_check", typeof(int));
            foreach (DataRow r in t.Rows)
            {
                int year, interval;
                if (int.TryParse(r["check_year"].ToString(), out year) && int.TryParse(r["check_interval"].ToString(), out interval))
                    r["next_check"] = year + interval;
            }
            // Sorting the default view ascending puts the meters due earliest first in the grid
            // bound to this table.
            t.DefaultView.Sort = "next_check";
            return t;
        }

        public override void RefreshData()
        {
            base.RefreshData();
            // If the first query returned null, the grid has no columns yet, so the headers are
            // renamed only when the columns exist.
            if (grid.Columns.Contains("check_year"))
            {
                grid.Columns["check_year"].HeaderText = CommonResource.colPoverGod;
                grid.Columns["check_quarter"].HeaderText = CommonResource.colPoverKvart;
                grid.Columns["check_interval"].HeaderText = CommonResource.colPoverInterval;
            }
            foreach (DataGridViewRow r in grid.Rows)
            {
                int next;
                // A row is highlighted when its next check year is the current year or earlier. An
                // empty next_check gives a null string, TryParse fails and the row keeps its
                // colour.
                if (int.TryParse(r.Cells["next_check"].Value?.ToString(), out next) && next <= DateTime.Today.Year)
                    r.DefaultCellStyle.BackColor = Color.LightCoral;
            }
        }
    }

    /// <summary>Bypass switchings of the period (t_bypassjournal, written by addFider).</summary>
    public class BypassAnalysis : ConfGridForm
    {
        public BypassAnalysis(DM dm) : base(dm, CommonResource.cBypassFiders, true) { }

        protected override DataTable Query()
        {
            // t_fiders is joined twice: once for the switched point and once, as bypass, for the
            // point it was switched to.
            return dm.QueryParam(@"select b.dt, f.namefider, b.state, bp.namefider as bypass
from t_bypassjournal b
left join t_fiders f on f.idfiders = b.idfider
left join t_fiders bp on bp.idfiders = b.idbpfider
where b.dt >= @p0 and b.dt < @p1 order by b.dt desc", Beg, End);
        }
    }

    /// <summary>Meter replacements (t_schet rows with their start and end), of all points or of one.</summary>
    public class ReplaceHistoryTree : ConfGridForm
    {
        /// <summary>
        /// 0 means all points; ReplaceHistory sets it to one point's id before Load.
        /// </summary>
        protected int idFider;

        public ReplaceHistoryTree(DM dm) : base(dm, CommonResource.mnReplaceHistory, false) { }

        protected override DataTable Query()
        {
            // With @p0 = 0, only points with more than one meter row are listed, that is, points
            // that had a replacement. With a non-zero id, every meter row of that point is listed.
            return dm.QueryParam(@"select f.namefider, s.serial, ts.nametypeschet, s.dt_start, s.dt_end
from t_schet s join t_fiders f on f.idfiders = s.idfiders
left join sp_typeschet ts on ts.idtypeschet = s.idtypeschet
where (@p0 = 0 and exists (select 1 from t_schet s2 where s2.idfiders = s.idfiders and s2.idschet <> s.idschet)) or s.idfiders = @p0
order by f.namefider, s.dt_start", idFider);
        }
    }

    /// <summary>Meter replacements of one point, opened from addFider.</summary>
    public class ReplaceHistory : ReplaceHistoryTree
    {
        public ReplaceHistory(DM dm, int idFider, bool readOnly) : base(dm)
        {
            // Set after the base constructor, which is in time because Query runs only on Load.
            this.idFider = idFider;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>Consumption of the period per point and channel (d_gr30), with the count of filled (forecast) values.</summary>
    public class ConsumptionAnalysis : ConfGridForm
    {
        public ConsumptionAnalysis(DM dm) : base(dm, CommonResource.cConsumptionAnalysis, true) { }

        protected override DataTable Query()
        {
            // Rows are grouped by point and d.dr. cnt counts all rows and filled counts the rows
            // with a non-zero rcode.
            return dm.QueryParam(@"select f.namefider, d.dr, sum(d.real_val) as total, count(*) as cnt,
  sum(case when d.rcode <> 0 then 1 else 0 end) as filled
from d_gr30 d join t_fiders f on f.idfiders = d.idfiders
where d.dt >= @p0 and d.dt < @p1 group by f.namefider, d.dr order by f.namefider, d.dr", Beg, End);
        }
    }

    /// <summary>Consumers: the points with their current meter and the last value received.</summary>
    public class ConsumerWork : ConfGridForm
    {
        public ConsumerWork(DM dm) : base(dm, CommonResource.tabConsumWork, false) { }

        protected override DataTable Query()
        {
            // Left joins keep points that have no current meter. last_data is null when a point
            // has no d_gr30 rows, and a point with several open meters appears once per meter.
            return dm.QueryParam(@"select f.idfiders, f.namefider, f.eiccode, s.serial, ts.nametypeschet,
  (select max(d.dt) from d_gr30 d where d.idfiders = f.idfiders) as last_data
from t_fiders f
left join t_schet s on s.idfiders = f.idfiders and s.dt_end is null
left join sp_typeschet ts on ts.idtypeschet = s.idtypeschet
order by f.namefider");
        }
    }

    /// <summary>
    /// Poll schedule of the poll points (t_ports with t_portschedule); the day of the selected
    /// point is drawn by CScheduleGraph.
    /// </summary>
    public class PortScheduleAnalyse : ConfGridForm
    {
        readonly ZedGraphControl graph;

        public PortScheduleAnalyse(DM dm) : base(dm, CommonResource.mnPortScheduleAnalyse, false)
        {
            // Docked to the bottom under the grid. SetChildIndex(graph, 1) places it between the
            // grid and the toolstrip, so docking goes toolstrip top, graph bottom, then the grid
            // fills what is left.
            graph = new ZedGraphControl { Dock = DockStyle.Bottom, Height = 220 };
            Controls.Add(graph);
            Controls.SetChildIndex(graph, 1);
            grid.SelectionChanged += (s, e) => DrawSelected();
        }

        protected override DataTable Query()
        {
            return dm.QueryParam(@"select p.idports, p.nameports, p.period, p.lastconn, p.timeoffset,
  s.alltime, s.daytimeb, s.daytimee, s.allweek, s.dayofweek, s.allmonth, s.dayofmonth
from t_ports p left join t_portschedule s on s.idports = p.idports order by p.nameports");
        }

        void DrawSelected()
        {
            // Nothing is drawn when no row is current or when the row is not bound to a
            // DataRowView.
            if (grid.CurrentRow == null || !(grid.CurrentRow.DataBoundItem is DataRowView))
                return;
            // The CScheduleGraph instance is created only for its effect on the pane and is not
            // kept. AxisChange and Invalidate then rescale the axes and repaint.
            new CScheduleGraph(graph.GraphPane, ((DataRowView)grid.CurrentRow.DataBoundItem).Row, false);
            graph.AxisChange();
            graph.Invalidate();
        }
    }
}

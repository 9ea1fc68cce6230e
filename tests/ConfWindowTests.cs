/*
 * Drives the configuration program's main MDI window through its menu and button handlers, fills
 * the child windows' controls, refreshes them, and checks either the grids or the database rows
 * they write. Most tests seed rows with Jobs.Sql and run the same clean action before the test and
 * again in finally, so a failed run leaves nothing that skews the next one's counts. Modal dialogs
 * go to the callback passed as Ui.Run's last argument. Answer builds that callback: it fills the
 * expected dialog type and confirms any other form with OK. Variables captured by both the test
 * body and that callback (name, minute, hour, answer) carry values between the two. The xUnit
 * collection attribute puts these tests in the "programs" collection, so they do not run in
 * parallel with other classes in that collection.
 */
extern alias conf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using conf::ARM;

namespace Tests
{
    /// <summary>
    /// Conf's windows opened from ConfMain's menus and ConfForm's buttons (the MDI parent shown, as in the
    /// program): the point dialog from the tree, the journals and analyses, the mail tasks, the active window, about.
    /// </summary>
    [Collection("programs")]
    public class ConfWindowTests
    {
        /// <summary>
        /// Each test disposes the returned window through its using block.
        /// </summary>
        static ConfMain Main(DM dm) => ConfBookTests.Main(dm);

        /// <summary>
        /// Opens a window by calling a ConfMain menu handler, then returns the newest MDI child of
        /// type T.
        /// </summary>
        static T Open<T>(ConfMain m, string handler) where T : Form
        {
            // The handler is called by name, with the main window as sender and empty event
            // arguments, as a menu click would pass them.
            Ui.Call(m, handler, m, EventArgs.Empty);
            // Last takes the most recently added child of type T, so a handler that reuses an
            // already open window still yields it. If no child of type T exists, Last throws and
            // the test fails here.
            return m.MdiChildren.OfType<T>().Last();
        }

        /// <summary>
        /// Flattens a tree in pre-order, each node before its children, with no depth limit. For
        /// example, root A with children B and C, where B has child D, gives A, B, D, C.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection ns) => ns.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>The maket send analysis (mnSendedAnalysis) of the task «Daily profile» by days from <paramref name="day"/> to <paramref name="end"/>, refreshed.</summary>
        static SendedAnalysis SendAnalysis(ConfMain m, DateTime day, DateTime end)
        {
            // Opening through the menu makes this window an MDI child, so ConfMain disposes it
            // along with itself.
            var sa = Open<SendedAnalysis>(m, "mnSendedAnalysis_Click");
            var tree = Ui.Field<TreeView>(sa, "tvMaketsTree");
            // Contains matches part of a node's text. Single throws if no node or more than one
            // node mentions the task.
            tree.SelectedNode = All(tree.Nodes).Single(n => n.Text.Contains("Daily profile"));
            // Index 0 is taken as the by-days mode named in the summary; the day columns read
            // later depend on it.
            Ui.Field<ComboBox>(sa, "cbbDateType").SelectedIndex = 0;
            Ui.Field<DateTimePicker>(sa, "EdDtStart").Value = day;
            Ui.Field<DateTimePicker>(sa, "EdDtEnd").Value = end;
            // Refresh reads the tree selection, mode and both dates set above, so all of them must
            // be set before this call.
            Ui.Call(sa, "btnRefresh_Click", sa, EventArgs.Empty);
            return sa;
        }

        /// <summary>The mail tasks window (ConfForm's Makets button, Mailer.Makets) with the task «Daily profile» selected.</summary>
        static Form Makets(ConfMain m)
        {
            // ConfForm must be open first, because the Makets window is reached only through its
            // button.
            var cf = Open<ConfForm>(m, "mnConf_Click");
            Ui.Field<ToolStripButton>(cf, "btMakets").PerformClick();
            // The new window is taken as the active child. This relies on the button activating
            // it, which the last test of this class asserts.
            Form mk = m.ActiveMdiChild;
            var tree = Ui.Field<TreeView>(mk, "tree");
            // Unlike SendAnalysis, this match is exact, so a node whose text only contains the
            // task name is not taken.
            tree.SelectedNode = All(tree.Nodes).Single(n => n.Text == "Daily profile");
            return mk;
        }

        /// <summary>Answers the modal forms of a run: the form of type T once through <paramref name="fill"/>, any other (a question) with OK.</summary>
        static Action<Form> Answer<T>(Action<T> fill) where T : Form
        {
            // The busy flag is shared by every call to the returned callback and guards against
            // re-entry.
            bool busy = false;
            return f =>
            {
                // A form handed over while fill (or setting OK) is still running, such as a
                // question raised by the dialog's own OK, returns here unanswered. Only the outer
                // call acts.
                if (busy) return;
                busy = true;
                try
                {
                    // The pattern match both tests and casts the form. The type-T dialog is
                    // filled, and every other form only gets OK.
                    if (f is T t) fill(t);
                    else f.DialogResult = DialogResult.OK;
                }
                finally { busy = false; }
            };
        }

        // The point dialog from the configuration tree shows its own OK: a point renamed through Edit, and a new point
        // added under Substation 1 through New, are stored in t_fiders and t_conftree.
        [Fact]
        public void PointDialogFromTheTreeSavesARenameAndANewPoint()
        {
            var dm = Ui.ConfLogin();
            // The name-based subselects must run before the rows holding 'Test C1 new' are
            // deleted, or they find no ids. The parameter, coefficient and node-parameter rows
            // therefore go first, then the tree node and the point itself. Point 1 and node 3 get
            // their seeded name back.
            Action clean = () => Jobs.Sql(@"update t_fiders set namefider = 'Feeder 1' where idfiders = 1; update t_conftree set nodename = 'Feeder 1' where idnode = 3;
delete from t_fidersparam where idfiders in (select idfiders from t_fiders where namefider = 'Test C1 new');
delete from t_fiderskoef where idfiders in (select idfiders from t_fiders where namefider = 'Test C1 new');
delete from t_nodeparam where idnode in (select idnode from t_conftree where nodename = 'Test C1 new');
delete from t_conftree where nodename = 'Test C1 new'; delete from t_fiders where namefider = 'Test C1 new'");
            // Cleaning first ensures that a leftover point from a failed run cannot make the count
            // check below return 2.
            clean();
            // The dialog callback writes whatever this holds at the moment the dialog opens, so it
            // is set before each click.
            string name = null;
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var cf = Open<ConfForm>(m, "mnConf_Click");
                        var tree = Ui.Field<TreeControl>(cf, "treeConf");
                        // The node's Name is the tree id: node 3 is the one whose nodename the
                        // rename check reads.
                        tree.SchemeTree.SelectedNode = All(tree.Nodes).Single(n => n.Name == "3");
                        name = "Test C1 renamed";
                        // Edit opens an addFider dialog, which the callback answers with the
                        // current name and its OK button.
                        Ui.Field<ToolStripButton>(cf, "btEdit").PerformClick();

                        // Node 2 becomes the parent of the new point, as the parentref = 2 check
                        // below expects.
                        tree.SchemeTree.SelectedNode = All(tree.Nodes).Single(n => n.Name == "2");
                        var add = Ui.Field<ToolStripDropDownButton>(cf, "btAdd");
                        // The dropdown items are built by calling FillAddItems directly, so the
                        // item lookup below has entries to search.
                        Ui.Call(cf, "FillAddItems", add.DropDownItems);
                        // The menu item's caption is the type name stored for FIDER, read from
                        // sp_typenode instead of written in the test.
                        string fider = Convert.ToString(Jobs.Sql("select typename from sp_typenode where typedenom = 'FIDER'"));
                        name = "Test C1 new";
                        add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == fider).PerformClick();
                    }
                }, 60, Answer<addFider>(f =>
                {
                    Ui.Field<Control>(f, "edName").Text = name;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                }));
                Assert.Equal("Test C1 renamed", Jobs.Sql("select namefider from t_fiders where idfiders = 1"));
                Assert.Equal("Test C1 renamed", Jobs.Sql("select nodename from t_conftree where idnode = 3"));
                // Exactly one row must join the new point to a FIDER tree node with the same name,
                // under parent node 2 and object 2. This proves both tables were written and
                // linked.
                Assert.Equal(1L, Jobs.Sql("select count(*) from t_fiders f join t_conftree t on t.objref = f.idfiders and t.typedenom = 'FIDER' where f.namefider = 'Test C1 new' and t.nodename = 'Test C1 new' and t.parentref = 2 and f.idobjects = 2"));
            }
            finally
            {
                clean();
            }
        }

        // The poll point dialog from the poll-point tree (PortForm): Edit with no event row selected does nothing, and a
        // minute box emptied while a new minute is typed, or while an hour is picked, takes the hour and minute given.
        [Fact]
        public void PollPointDialogTakesEditWithoutAnEventAndARetypedMinute()
        {
            var dm = Ui.ConfLogin();
            // Schedule and tree rows go before the port row that they refer to.
            Action clean = () => Jobs.Sql("delete from t_reqtree where idnode = 904; delete from t_portschedule where idports = 904; delete from t_ports where idports = 904");
            clean();
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport, active) values (904, 'Test port C2', 1, 1)");
            // The port's schedule runs from 08:30 to 18:00, and alltime 0 marks it as not all-day.
            Jobs.Sql("insert into t_portschedule (idports, alltime, daytimeb, daytimee) values (904, 0, '2031-07-01 08:30', '2031-07-01 18:00')");
            Jobs.Sql("insert into t_reqtree (idnode, namenode, typenode, objref, parentref, sortnum) values (904, 'Test port C2', 'PORT', 904, 0, 1)");
            // The -1 values remain if the dialog is never answered, so the assertion then fails
            // instead of passing by chance.
            int minute = -1, hour = -1;
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var cf = Open<ConfForm>(m, "mnConf_Click");
                        // The poll-point tab must be selected before its tree is used and before
                        // Edit is pressed.
                        Ui.Field<TabControl>(cf, "tcTrees").SelectedTab = Ui.Field<TabPage>(cf, "tpReq");
                        var tree = Ui.Field<TreeControl>(cf, "treeReq");
                        tree.SchemeTree.SelectedNode = All(tree.Nodes).Single(n => n.Name == "904");
                        Ui.Field<ToolStripButton>(cf, "btEdit").PerformClick();
                    }
                }, 60, Answer<PortForm>(f =>
                {
                    // Pressed with no event row selected, which according to the test comment must
                    // change nothing.
                    Ui.Call(f, "btnEdit_Click", f, EventArgs.Empty);
                    var box = Ui.Field<ComboBox>(f, "EdTimeBM");
                    // "7" is typed over the minute, then the box is emptied.
                    foreach (string typed in new[] { "7", "" }) box.Text = typed; // typed over, emptied
                    // With the minute box empty, the hour at index 10 is picked. The assertion
                    // expects hour 10 from this index.
                    Ui.Field<ComboBox>(f, "EdTimeBH").SelectedIndex = 10; // an hour picked while the minute box is empty
                    box.Text = "25";
                    // Both values are read from the form's timeB field before the dialog closes.
                    minute = Ui.Field<DateTime>(f, "timeB").Minute;
                    hour = Ui.Field<DateTime>(f, "timeB").Hour;
                    // Cancel closes the dialog without saving; the checked values were already
                    // captured.
                    f.DialogResult = DialogResult.Cancel;
                }));
                // Expects 10:25: the picked hour together with the minute typed after the box was
                // emptied.
                Assert.Equal((10, 25), (hour, minute));
            }
            finally
            {
                clean();
            }
        }

        // The event journal (menu mnLog, LogForm) lists the user events of its period and, on its second tab, the
        // poll records of the chosen poll point, with the type column hidden.
        [Fact]
        public void EventJournalListsUserEventsAndThePollRecordsOfAPort()
        {
            var dm = Ui.ConfLogin();
            // A fixed day far ahead keeps the seeded rows apart from other log data.
            var day = new DateTime(2031, 7, 2);
            // Deletes the whole day's log, from midnight up to the next midnight, so the
            // exact-sequence checks below see only the seeded rows.
            Action clean = () => Jobs.Sql("delete from d_log where dt >= @p0 and dt < @p1; delete from t_reqtree where idnode = 902; delete from t_ports where idports = 902", day, day.AddDays(1));
            clean();
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport, active) values (902, 'Test port C31', 1, 1)");
            Jobs.Sql("insert into t_reqtree (idnode, namenode, typenode, objref, parentref, sortnum) values (902, 'Test port C31', 'PORT', 902, 0, 1)");
            // Seeds two user events with port 0 and app 300, plus two poll records of port 902, at
            // 01:00 and 02:00 of the day.
            Jobs.Sql(@"insert into d_log (idsession, dt, idports, idtypemes, mes, val, iduser, idapp) values
(0, @p0, 0, 1000001, 'Test C31 user 1', 0, 1, 300), (0, @p1, 0, 1000002, 'Test C31 user 2', 0, 1, 300),
(0, @p0, 902, 4, 'Test C31 poll 1', 0, 0, 0), (0, @p1, 902, 13, 'Test C31 poll 2', 0, 0, 0)", day.AddHours(1), day.AddHours(2));
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var lf = Open<LogForm>(m, "mnLog_Click");
                        Ui.Field<DateTimePicker>(lf, "dtBeg").Value = day;
                        // The end is set to 23:59:59 of the same day, so the first tab's period
                        // covers the whole day.
                        Ui.Field<DateTimePicker>(lf, "dtEnd").Value = day.AddDays(1).AddSeconds(-1);
                        Ui.Call(lf, "btnRefresh_Click", lf, EventArgs.Empty);
                        var users = Ui.Field<DataGridView>(lf, "LogGrd");
                        // Only the two user events are expected, in time order. The poll records
                        // of port 902 must not appear on this tab.
                        Assert.Equal(new[] { "Test C31 user 1", "Test C31 user 2" }, users.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["mes"].Value.ToString()));
                        Assert.False(users.Columns["idtypemes"].Visible);

                        // Tab index 1 holds the poll records.
                        Ui.Field<TabControl>(lf, "tabMain").SelectedIndex = 1;
                        var ports = Ui.Field<TreeControl>(lf, "TreePorts");
                        ports.SchemeTree.SelectedNode = All(ports.Nodes).Single(n => n.Text.Contains("Test port C31"));
                        Ui.Field<DateTimePicker>(lf, "EdDtStart").Value = day;
                        // Both pickers are set to the same midnight, and both records (01:00 and
                        // 02:00) are expected. The poll query therefore has to cover that whole
                        // day.
                        Ui.Field<DateTimePicker>(lf, "EdDtEnd").Value = day;
                        Ui.Call(lf, "BtRefresh_Click", lf, EventArgs.Empty);
                        var polls = Ui.Field<DataGridView>(lf, "DumpGrd");
                        Assert.Equal(new[] { "Test C31 poll 1", "Test C31 poll 2" }, polls.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["mes"].Value.ToString()));
                        // The port's name appears in each row, next to its id.
                        Assert.Equal("Test port C31", polls.Rows[0].Cells["nameports"].Value);
                        Assert.False(polls.Columns["idtypemes"].Visible);
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The data-receipt analysis (menu mnReqAnalysis, ReqAnalysis) lists the d_work_event rows of the chosen period
        // with the event's name, the poll point and the meter.
        [Fact]
        public void DataReceiptAnalysisListsTheWorkEventsOfTheMetersInThePeriod()
        {
            var dm = Ui.ConfLogin();
            var day = new DateTime(2031, 7, 3);
            // The cleanup range runs from the day before to two days after, wider than every
            // seeded timestamp.
            Action clean = () => Jobs.Sql("delete from d_work_event where dt >= @p0 and dt < @p1; delete from t_ports where idports = 903", day.AddDays(-1), day.AddDays(2));
            clean();
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport, active) values (903, 'Test port C33', 1, 1)");
            // Two events are on the day itself. The third is one day later and must be left out of
            // a one-day period.
            Jobs.Sql(@"insert into d_work_event (src, dt, eventcode, objref, subobjref, val, descr) values
(300, @p0, 12, 903, 1, '48', 'Test C33'), (300, @p1, 13, 903, 2, null, 'Test C33'), (300, @p2, 12, 903, 1, '48', 'Test C33 day after')",
                day.AddHours(1), day.AddHours(2), day.AddDays(1).AddHours(1));
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var ra = Open<ReqAnalysis>(m, "mnReqAnalysis_Click");
                        Ui.Field<DateTimePicker>(ra, "dtBeg").Value = day;
                        // Start and end are the same day, so only the first two rows fall in the
                        // period.
                        Ui.Field<DateTimePicker>(ra, "dtEnd").Value = day;
                        Ui.Field<ToolStripButton>(ra, "btRefresh").PerformClick();
                        var rows = Ui.Field<DataGridView>(ra, "grid").Rows.Cast<DataGridViewRow>()
                            .Select(r => string.Join("/", new[] { "event", "nameports", "serial", "val" }.Select(c => r.Cells[c].Value))).ToList();
                        // Per the expected rows, code 12 appears as MeterReadDataOK and 13 as
                        // MeterReadDataError, and subobjects 1 and 2 appear as serials 100001 and
                        // 100002.
                        Assert.Equal(new[] { "MeterReadDataOK/Test port C33/100001/48", "MeterReadDataError/Test port C33/100002/" }, rows);
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The maket journal (menu mnMailerLog, MailerLog) lists the ms_archive rows of the period with their task.
        [Fact]
        public void MaketJournalListsTheArchiveOfThePeriod()
        {
            var dm = Ui.ConfLogin();
            var day = new DateTime(2031, 7, 4);
            // The prefix match removes both seeded rows.
            Action clean = () => Jobs.Sql("delete from ms_archive where filelink like 'Test C30%'");
            clean();
            // Both rows carry data for the previous day. Only 'in' has its dt on the chosen day,
            // while 'out' has its dt the day before, so the window must filter on dt.
            Jobs.Sql("insert into ms_archive (idtask, dt, dtdata, filelink, result, ismanual, isdel) values (1, @p0, @p1, 'Test C30 in', 'ok', 0, 0), (1, @p2, @p1, 'Test C30 out', 'ok', 0, 0)",
                day.AddHours(3), day.AddDays(-1), day.AddDays(-1));
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var ml = Open<MailerLog>(m, "mnMailerLog_Click");
                        Ui.Field<DateTimePicker>(ml, "dtBeg").Value = day;
                        Ui.Field<DateTimePicker>(ml, "dtEnd").Value = day;
                        Ui.Field<ToolStripButton>(ml, "btRefresh").PerformClick();
                        // Single fails if the 'out' row, or any other archive row of the day,
                        // shows up.
                        var row = Ui.Field<DataGridView>(ml, "grid").Rows.Cast<DataGridViewRow>().Single();
                        Assert.Equal("Test C30 in", row.Cells["filelink"].Value);
                        // Task 1 is listed under its name, 'Daily profile'.
                        Assert.Equal("Daily profile", row.Cells["taskname"].Value);
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The maket send/receive analysis (menu mnSendedAnalysis, SendedAnalysis) shows per task and day the number of
        // archive rows of a sending task: one successful send, two attempts, none.
        [Fact]
        public void MaketSendAnalysisCountsTheSendsOfEachDay()
        {
            var dm = Ui.ConfLogin();
            var day = new DateTime(2031, 7, 10);
            Action clean = () => Jobs.Sql("delete from ms_archive where filelink = 'Test C32'");
            clean();
            // Seeds one send at 01:00 on the day and two on the next day (one at 50%, one at
            // 100%), all for task 1.
            Jobs.Sql(@"insert into ms_archive (idtask, dt, dtdata, filelink, result, ismanual, isdel) values
(1, @p0, @p0, 'Test C32', '1:100%:Ok', 0, 0), (1, @p1, @p1, 'Test C32', '1:50%:Ok', 0, 0), (1, @p2, @p2, 'Test C32', '1:100%:Ok', 0, 0)",
                day.AddHours(1), day.AddDays(1).AddHours(1), day.AddDays(1).AddHours(2));
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        // A three-day range, from the 10th to the 12th, gives three day columns.
                        var sa = SendAnalysis(m, day, day.AddDays(2));
                        var row = Ui.Field<DataGridView>(sa, "gridMakets").Rows.Cast<DataGridViewRow>().Single();
                        // Day columns are named like "10.07.2031". The counts are 1 for the first
                        // day, 2 for the second day's two attempts, and 0 for the third, where
                        // nothing was seeded.
                        Assert.Equal("1/2/0", string.Join("/", Enumerable.Range(0, 3).Select(i => row.Cells[day.AddDays(i).ToString("dd.MM.yyyy")].Value)));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The details of a day whose archive data holds only the overall code 0 are shown by hours.
        [Fact]
        public void MaketSendAnalysisShowsTheDetailsOfADayWithOnlyTheOverallCode()
        {
            var dm = Ui.ConfLogin();
            var day = new DateTime(2031, 7, 10);
            // The archive data rows are found through their archive row's filelink, so they must
            // be deleted before that row.
            Action clean = () => Jobs.Sql("delete from ms_archivedata where idarc_ref in (select idarc from ms_archive where filelink = 'Test C32 code 0'); delete from ms_archive where filelink = 'Test C32 code 0'");
            clean();
            Jobs.Sql("insert into ms_archive (idtask, dt, dtdata, filelink, result, ismanual, isdel) values (1, @p0, @p0, 'Test C32 code 0', '1:100%:Ok', 0, 0)", day.AddHours(1));
            // The insert...select picks up the new archive id, and data_code '0' is the overall
            // code the test is about.
            Jobs.Sql("insert into ms_archivedata (idarc_ref, fidersid, dr, data_code, data_val, rcode) select idarc, 1, 1, '0', 5, 0 from ms_archive where filelink = 'Test C32 code 0'");
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var sa = SendAnalysis(m, day, day);
                        var grid = Ui.Field<DataGridView>(sa, "gridMakets");
                        // The current cell is the one seeded day, in the single task row.
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single().Cells[day.ToString("dd.MM.yyyy")];
                        // Half-hour detail is chosen first, so the check below shows that the
                        // details switch away from it.
                        Ui.Field<RadioButton>(sa, "rbtHalfHour").Checked = true;
                        Ui.Call(sa, "btnHideDiffs_Click", sa, EventArgs.Empty);
                        Ui.Call(sa, "btnShowDiffs_Click", sa, EventArgs.Empty);
                        // After showing the details, the hour option is checked, because only the
                        // overall code is present.
                        Assert.True(Ui.Field<RadioButton>(sa, "rbtHour").Checked);
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The mail tasks window (ConfForm's Makets button, Mailer.Makets): the seeded task is renamed and renumbered
        // through AddTask (a cleared decimal separator is stored empty), gets two points through ChooseObjects, one point's
        // code through EditMailFider, and a new task is added.
        [Fact]
        public void MailTaskIsEditedGetsTwoPointsWithTheirSettingsAndANewTaskIsAdded()
        {
            var dm = Ui.ConfLogin();
            // Copies task 1's rows from all four tables into scratch tables, dropping stale copies
            // first, so finally can restore them. Task 1's points are emptied so that
            // ChooseObjects starts from none.
            Jobs.Sql(@"drop table if exists test_c50_tasks, test_c50_tree, test_c50_param, test_c50_fiders;
create table test_c50_tasks as select * from ms_tasks where idtask = 1; create table test_c50_tree as select * from t_mailertree where objref = 1;
create table test_c50_param as select * from ms_tasksparam where idtask = 1; create table test_c50_fiders as select * from ms_mailfiders where idtask = 1;
delete from ms_mailfiders where idtask = 1");
            // The Ui.Run callback forwards each form to the handler currently stored here. Each
            // step swaps in its own dialog handler before pressing its button; while the value is
            // null, forms are left alone.
            Action<Form> answer = null;
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        Form mk = Makets(m);
                        Action<string> press = b => Ui.Field<ToolStripButton>(mk, b).PerformClick();

                        answer = Answer<conf::Mailer.AddTask>(f =>
                        {
                            Ui.Field<Control>(f, "txtTaskName").Text = "Test C50 edited";
                            Ui.Field<Control>(f, "txtSortNum").Text = "7";
                            Ui.Field<Control>(f, "txtObjectID").Text = "C50";
                            // An emptied decimal separator must be stored as an empty string.
                            Ui.Field<Control>(f, "txtDecimalSeparator").Text = "";
                            Ui.Call(f, "btnOK_Click", f, EventArgs.Empty);
                        });
                        press("btEdit");
                        Assert.Equal("Test C50 edited", Jobs.Sql("select taskname from ms_tasks where idtask = 1"));
                        Assert.Equal("", Jobs.Sql("select decimal_separator from ms_tasks where idtask = 1"));
                        // The sort number is stored on the task's mailer tree node, not on
                        // ms_tasks.
                        Assert.Equal(7, Jobs.Sql("select sortnum from t_mailertree where objref = 1"));

                        answer = Answer<conf::Mailer.ChooseObjects>(f =>
                        {
                            // Every node whose text contains either name is checked.
                            foreach (TreeNode n in All(Ui.Field<TreeView>(f, "tvFiders").Nodes).Where(n => n.Text.Contains("Feeder 1") || n.Text.Contains("Consumer 3")))
                                n.Checked = true;
                            Ui.Call(f, "btOK_Click", f, EventArgs.Empty);
                        });
                        press("btPoints");
                        // string_agg in ascending order, expecting points 1 and 3, proves that
                        // only the two checked points were stored.
                        Assert.Equal("1,3", Jobs.Sql("select string_agg(subelement_id::text, ',' order by subelement_id) from ms_mailfiders where idtask = 1"));

                        var points = Ui.Field<DataGridView>(mk, "grdPoints");
                        // The id of the current point row is read here, so the code check below
                        // targets the point the dialog edits.
                        int fider = Convert.ToInt32(points.CurrentRow.Cells["idfiders"].Value);
                        answer = Answer<conf::Mailer.EditMailFider>(f =>
                        {
                            Ui.Field<Control>(f, "txtCodeInMaket").Text = "TESTC50";
                            Ui.Call(f, "btnOK_Click", f, EventArgs.Empty);
                        });
                        // The point button is enabled only while a point row is current.
                        Assert.True(Ui.Field<ToolStripButton>(mk, "btPoint").Enabled);
                        press("btPoint");
                        Assert.Equal("TESTC50", Jobs.Sql("select codeinmaket from ms_mailfiders where idtask = 1 and subelement_id = @p0", fider));

                        answer = Answer<conf::Mailer.AddTask>(f =>
                        {
                            Ui.Field<Control>(f, "txtTaskName").Text = "Test C50 new";
                            Ui.Field<Control>(f, "txtObjectID").Text = "C50";
                            Ui.Field<Control>(f, "txtSortNum").Text = "8";
                            Ui.Field<Control>(f, "txtFileMask").Text = "c50_%d.xml";
                            // Setting SelectedValue in code does not raise
                            // SelectionChangeCommitted, so the handler is called directly.
                            // Whatever it does on a user's pick then runs before cbbMaketTypes is
                            // set.
                            Ui.Field<ComboBox>(f, "cbbMaketClass").SelectedValue = "4";
                            Ui.Call(f, "cbbMaketClass_SelectionChangeCommitted", f, EventArgs.Empty);
                            Ui.Field<ComboBox>(f, "cbbMaketTypes").SelectedIndex = 1;
                            Ui.Field<ComboBox>(f, "cbbTransportType").SelectedIndex = 1;
                            Ui.Call(f, "btnOK_Click", f, EventArgs.Empty);
                        });
                        press("btNew");
                        // The new task must exist together with its mailer tree node of the same
                        // name.
                        Assert.Equal(1L, Jobs.Sql("select count(*) from ms_tasks t join t_mailertree n on n.objref = t.idtask where t.taskname = 'Test C50 new' and n.namenode = 'Test C50 new'"));
                    }
                }, 60, f => answer?.Invoke(f));
            }
            finally
            {
                // Removes the new task's parameter and tree rows before the task, because they are
                // found through its name. Task 1 is then restored from the scratch copies, and the
                // copies are dropped.
                Jobs.Sql(@"delete from ms_tasksparam where idtask in (select idtask from ms_tasks where taskname = 'Test C50 new');
delete from t_mailertree where objref in (select idtask from ms_tasks where taskname = 'Test C50 new'); delete from ms_tasks where taskname = 'Test C50 new';
delete from ms_tasks where idtask = 1; insert into ms_tasks select * from test_c50_tasks; delete from t_mailertree where objref = 1; insert into t_mailertree select * from test_c50_tree;
delete from ms_tasksparam where idtask = 1; insert into ms_tasksparam select * from test_c50_param; delete from ms_mailfiders where idtask = 1; insert into ms_mailfiders select * from test_c50_fiders;
drop table test_c50_tasks, test_c50_tree, test_c50_param, test_c50_fiders");
            }
        }

        // A point of a mail task with two channels needs the suffix: EditMailFider shows it forced on and OK stores it,
        // whatever the stored flag said.
        [Fact]
        public void MailPointWithTwoChannelsIsSavedWithTheSuffix()
        {
            var dm = Ui.ConfLogin();
            // Resets the point to draminus 0 and usesufix 0 after the test.
            Action clean = () => Jobs.Sql("update ms_mailfiders set draminus = 0, usesufix = 0 where idtask = 1 and subelement_id = 1");
            // Two channels (draminus 2) with the suffix stored off is the case under test.
            Jobs.Sql("update ms_mailfiders set draminus = 2, usesufix = 0 where idtask = 1 and subelement_id = 1");
            Action<Form> answer = null;
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        Form mk = Makets(m);
                        var points = Ui.Field<DataGridView>(mk, "grdPoints");
                        var row = points.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["idfiders"].Value) == 1);
                        // The first visible cell is chosen because DataGridView throws when
                        // CurrentCell is set to an invisible cell.
                        points.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        // OK is pressed with nothing changed, so any change to usesufix comes from
                        // the dialog itself.
                        answer = Answer<conf::Mailer.EditMailFider>(f => Ui.Call(f, "btnOK_Click", f, EventArgs.Empty));
                        Ui.Field<ToolStripButton>(mk, "btPoint").PerformClick();
                        Assert.Equal(1, Jobs.Sql("select usesufix from ms_mailfiders where idtask = 1 and subelement_id = 1"));
                    }
                }, 60, f => answer?.Invoke(f));
            }
            finally
            {
                clean();
            }
        }

        // A window opened from the menus is the active MDI child, also when it was open already behind another
        // (ShowSingleWindow); the about box shows the program's database and user.
        [Fact]
        public void WindowsOpenedFromTheMenusBecomeActiveAndAboutShowsTheDatabase()
        {
            var dm = Ui.ConfLogin();
            string about = null;
            Ui.Run(() =>
            {
                using (var m = Main(dm))
                {
                    // mnConf_Click and mnTypeConfNode_Click come again after other windows have
                    // opened, so their windows already exist behind others.
                    foreach (var open in new[] { "mnConf_Click", "mnLog_Click", "mnRequestAnalysis_Click", "mnReqAnalysis_Click", "mnTypeConfNode_Click", "mnConf_Click", "mnTypeConfNode_Click" })
                    {
                        // Taking a snapshot before the call separates a newly created child from
                        // one that was reused.
                        var before = m.MdiChildren.ToList();
                        Ui.Call(m, open, m, EventArgs.Empty);
                        // A new child is taken if one appeared. Otherwise the reused window is
                        // found by type name, which is expected only for the two repeated
                        // handlers.
                        Form opened = m.MdiChildren.Except(before).SingleOrDefault() ?? m.MdiChildren.Single(f => f.GetType().Name == (open == "mnConf_Click" ? "ConfForm" : "TypeNodes"));
                        Assert.Same(opened, m.ActiveMdiChild);
                    }
                    // Single proves that the repeated menu call reused ConfForm instead of opening
                    // a second one.
                    var cf = m.MdiChildren.OfType<ConfForm>().Single();
                    // ConfForm is brought forward through its menu before its button is clicked.
                    Ui.Call(m, "mnConf_Click", m, EventArgs.Empty);
                    Ui.Field<ToolStripButton>(cf, "btMakets").PerformClick();
                    // The Makets window must become active even though other windows were opened
                    // before it.
                    Assert.Equal("Makets", m.ActiveMdiChild.GetType().Name);

                    Ui.Call(m, "mnAbout_Click", m, EventArgs.Empty);
                }
            }, 90, f => { if (f is AboutW) about = string.Join("|", All(f.Controls).Select(c => c.Text)); f.DialogResult = DialogResult.OK; });
            // The about text must contain the program's database version and the logged-in user,
            // admin.
            Assert.Contains(MainVar.DB_VERS, about);
            Assert.Contains("admin", about);
        }

        /// <summary>
        /// The same pre-order flattening as the tree helper, applied to nested controls. The
        /// overload is chosen by the argument's type.
        /// </summary>
        static IEnumerable<Control> All(Control.ControlCollection cs) => cs.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c.Controls)));
    }
}

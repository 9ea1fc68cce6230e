/*
 * Drives ecManual's forms and event handlers directly and checks what they write in the database.
 * The Jobs helper reaches private fields, sets control properties and calls handlers by name, and
 * Jobs.Sql seeds, queries and cleans rows, mostly for point 3 around a fixed future date. A MainW
 * comes from one of two builders. Main() builds one that never runs Load, with its dm field
 * injected and the culture set by hand. Started() runs a full start with login inside Ui.Run, and
 * dialogs raised during it go to a callback that answers them. Most tests hold Jobs.Lock and
 * restore the rows, config or static MainVar fields they touched in a finally block.
 */
extern alias manual;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using manual::ARM;

namespace Tests
{
    /// <summary>ecManual's jobs, through its own forms and handlers, checked in the database.</summary>
    [Collection("programs")]
    public class ManualJobTests
    {
        // Fixing a day marks the point's profile ManualFixed, unfixing gives back Manual.
        [Fact]
        public void FixAndUnfixADay()
        {
            // Jobs.Lock is held across the seeding, the form calls and the cleanup in finally, and
            // is released only after ClearDay has run.
            using (Jobs.Lock())
            {
                var dm = Jobs.ManualDb();
                var day = new DateTime(2030, 3, 1);
                // The window is cleared before seeding so leftover rows from an earlier run cannot
                // change the counts below, and cleared again with the same arguments in finally.
                Jobs.ClearDay(3, day, 2);
                // Three rows are seeded with rcode 100: ind 1 (00:00) and ind 48 (23:30) of the
                // day, and ind 1 of the next day at its midnight. The next-day row is a boundary
                // case for the fix.
                Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, rcode, h25) values (3, @p0, 1, 1, 5, 100, 0), (3, @p0 + interval '23 hours 30 minutes', 48, 1, 5, 100, 0), (3, @p1, 1, 1, 5, 100, 0)", day, day.AddDays(1));
                try
                {
                    using (var f = new FixDataF(dm))
                    {
                        // The form is never shown, so its handler named ManageDeviceF_Load is
                        // called by hand before the date is set and the fix is run.
                        Jobs.Call(f, "ManageDeviceF_Load", f, EventArgs.Empty);
                        Jobs.Set(f, "edDt", "Value", day);
                        // FixData takes the point id as a string. It fixes the day held in edDt.
                        Jobs.Call(f, "FixData", "3");
                        // The count is 2, not 3: only the two rows of the fixed day reach rcode
                        // 108, while the next day's midnight row, also inside the two-day window,
                        // does not.
                        Assert.Equal(2L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dt >= @p0 and dt < @p1 and rcode = 108", day, day.AddDays(2)));
                        Jobs.Call(f, "UnFixData", "3");
                        // Unfixing turns the same two rows to rcode 107, the Manual code named in
                        // the test's comment.
                        Assert.Equal(2L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dt >= @p0 and dt < @p1 and rcode = 107", day, day.AddDays(2)));
                        // The next day's row still has its seeded 100 after both the fix and the
                        // unfix, so neither one touched the day after edDt.
                        Assert.Equal(1L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dt >= @p0 and dt < @p1 and rcode = 100", day, day.AddDays(2)));
                    }
                }
                finally
                {
                    // Runs even when an assert fails, so the seeded and fixed rows never outlive
                    // the test.
                    Jobs.ClearDay(3, day, 2);
                }
            }
        }
    
        /// <summary>MainW as Program creates it, before its Load: the DB the login opened.</summary>
        static MainW Main()
        {
            // ManualDb's result is what the window's private dm field receives below, in place of
            // the connection the skipped login would open.
            var dm = Jobs.ManualDb();
            // The window is only constructed, never shown, so MainW_Load does not run. The next
            // steps repeat just what the handlers under test need from it.
            var w = new MainW();
            // MainW_Load's own first step: a dot as the decimal separator.
            var ci = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            // The clone is needed because the CurrentCulture object can be read-only and refuse
            // the change. The clone is writable and is then installed on the thread, where it
            // stays after the test.
            ci.NumberFormat.NumberDecimalSeparator = ".";
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            // The static main-form reference is pointed at this window, as Started does for its
            // own window. It is not reset afterwards.
            MainVar.mainForm = w;
            // dm is private, so it is written through reflection. Without it the handlers would
            // have no database object, because Load and its login never ran.
            typeof(MainW).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(w, dm);
            return w;
        }

        /// <summary>MainW with one reading row of point 3 (A+) in the readings grid the way RefreshGridData lays
        /// it out, its value typed in (tag 1).</summary>
        static MainW ReadingsGrid(DateTime day, object value)
        {
            // The date is set before the row is added, so the handler reads the row as belonging
            // to that day.
            var w = Main();
            Jobs.Set(w, "dtAuto", "Value", day);
            var grid = Jobs.Field<DataGridView>(w, "gridAuto");
            // The cells follow RefreshGridData's order: name, channel label "A+", the value in
            // column 2, three empty cells, then 3, 1 and 107, passed as they stand.
            grid.Rows.Add("Consumer 3", "A+", value, null, null, null, 3, 1, 107);
            // Tag 1 on the value cell marks it as typed. A later test checks that the handler
            // changes this tag when it refuses the row.
            grid[2, 0].Tag = 1;
            return w;
        }

        /// <summary>6.5 typed into the half-hour page (channel 1, the day) for point 3 at 01:00-01:30, and posted.</summary>
        static void PostHalfHour(MainW w, DateTime day)
        {
            var channels = Jobs.Field<ChannelListControl>(w, "clcDr30");
            // Channels are loaded from MainVar.localDM before one is picked. SetChannelsStr only
            // selects among channels that are already loaded.
            channels.LoadChannels(MainVar.localDM, 1, false);
            channels.SetChannelsStr = "1";
            Jobs.Set(w, "dtGr30", "Value", day);
            var grid = Jobs.Field<DataGridView>(w, "gridGr30");
            // Column 4 is the 01:00-01:30 cell. Column c holds ind c-1, so column 4 is ind 3, and
            // ind 3 starts at day + (3-1)×30 min = 01:00, the dt the saving test queries.
            int r = grid.Rows.Add();
            grid[0, r].Value = "Consumer 3";
            grid["idFid", r].Value = 3;
            grid["koef30", r].Value = 1;
            // The value is a string with a dot, as a user types it, and Tag 1 marks it as typed.
            grid[4, r].Value = "6.5";
            grid[4, r].Tag = 1;
            // The post handler is called with the window as sender, as the button's Click would
            // call it.
            Jobs.Call(w, "btPostGr30_Click", w, EventArgs.Empty);
        }

        // A reading below the previous day's fixed one is refused without asking, and nothing is written.
        [Fact]
        public void ReadingBelowAFixedPreviousDayIsRefused()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 5, 10);
                // The cleared window starts the day before and spans three days, so it covers both
                // the seeded previous-day reading and the day being posted.
                Jobs.ClearDay(3, day.AddDays(-1), 3);
                // The previous day holds 2000 with rcode 108, the fixed reading the typed 1500
                // must not fall below.
                Jobs.Sql("insert into d_autoread (idfiders, dt, dr, zn1, rcode) values (3, @p0, 1, 2000, 108)", day.AddDays(-1));
                try
                {
                    using (var w = ReadingsGrid(day, 1500))
                    {
                        Jobs.Call(w, "btPostAutoread_Click", w, EventArgs.Empty);
                        // The refused cell's tag moves from the 1 set by ReadingsGrid to 2. The
                        // handler marks the row without any dialog being answered.
                        Assert.Equal(2, Jobs.Field<DataGridView>(w, "gridAuto")[2, 0].Tag);
                    }
                    // Checked after the window is disposed: no reading exists for the day itself,
                    // so nothing was written.
                    Assert.Equal(0L, Jobs.Sql("select count(*) from d_autoread where idfiders = 3 and dt = @p0", day));
                }
                finally
                {
                    Jobs.ClearDay(3, day.AddDays(-1), 3);
                }
            }
        }
    
        // A half-hour value typed for 01:00-01:30 is saved into the profile as a manual value of that interval.
        [Fact]
        public void HalfHourValueIsSaved()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 6, 10);
                Jobs.ClearDay(3, day, 1);
                try
                {
                    using (var w = Main())
                    {
                        PostHalfHour(w, day);
                    }
                    // The typed 6.5 lands on channel dr 1 at 01:00, the start of the interval in
                    // column 4.
                    Assert.Equal(6.5, Jobs.Sql("select val from d_gr30 where idfiders = 3 and dr = 1 and dt = @p0", day.AddHours(1)));
                    // Rcode 107 is the code the manual values in these tests carry.
                    Assert.Equal(107, Jobs.Sql("select rcode from d_gr30 where idfiders = 3 and dr = 1 and dt = @p0", day.AddHours(1)));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // With «Копія в осн.» of the half-hour page, the value typed is also saved on the point's main source (MAINSOURCE
        // 10 + the page's channel 1 = 11), not on channel 0 and not by the hour page's channel.
        [Fact]
        public void HalfHourValueIsCopiedToTheMainSource()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 6, 11);
                Jobs.ClearDay(3, day, 1);
                // MAINSOURCE 10 is stored for node 8. Combined with the half-hour page's channel
                // 1, it gives the dr 11 that the asserts expect.
                Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (8, 'MAINSOURCE', '10', '2024-01-01')");
                try
                {
                    using (var w = Main())
                    {
                        var hours = Jobs.Field<ChannelListControl>(w, "clcDr");
                        hours.LoadChannels(MainVar.localDM, 1, false);
                        hours.SetChannelsStr = "2";
                        // Turning on cbCopyMain30 makes the posted half-hour also go to the main
                        // source.
                        Jobs.Set(w, "cbCopyMain30", "Checked", true);
                        PostHalfHour(w, day);
                    }
                    Assert.Equal(6.5, Jobs.Sql("select val from d_gr30 where idfiders = 3 and dr = 1 and dt = @p0", day.AddHours(1)));
                    Assert.Equal(6.5, Jobs.Sql("select val from d_gr30 where idfiders = 3 and dr = 11 and dt = @p0", day.AddHours(1)));
                    // Only dr 1 and dr 11 have rows in the day, so the copy went to the main
                    // source alone.
                    Assert.Equal(0L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dr not in (1, 11) and dt >= @p0 and dt < @p1", day, day.AddDays(1)));
                }
                finally
                {
                    // The parameter row is removed before the rows, putting node 8 back without a
                    // MAINSOURCE for later tests.
                    Jobs.Sql("delete from t_nodeparam where idnode = 8 and paramdenom = 'MAINSOURCE'");
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // A half-hour posted for a point whose meter records hours (60 minutes) leaves the hour it has as it was.
        [Fact]
        public void HalfHourOfAnHourlyMeterKeepsItsHour()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 6, 15);
                Jobs.ClearDay(3, day, 1);
                // Meter 3 is switched to idgrcom 2, the hourly setting in this test, and set back
                // to 1 in finally.
                Jobs.Sql("update t_schet set idgrcom = 2 where idschet = 3");
                // The existing hour is seeded in d_gr at 01:00 as ind 2 with value 10, the value
                // that must survive the posted 6.5.
                Jobs.Sql("insert into d_gr (idfiders, dt, ind, dr, val, rcode) values (3, @p0, 2, 1, 10, 100)", day.AddHours(1));
                try
                {
                    using (var w = Main())
                        PostHalfHour(w, day);
                    // The d_gr hour still reads 10 after the half-hour was posted.
                    Assert.Equal(10.0, Jobs.Sql("select val from d_gr where idfiders = 3 and dr = 1 and dt = @p0", day.AddHours(1)));
                }
                finally
                {
                    Jobs.Sql("update t_schet set idgrcom = 1 where idschet = 3");
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // An hourly value typed for 14:00-15:00 is split over the meter's two half-hours of the profile.
        [Fact]
        public void HourValueIsSplitIntoHalfHours()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 6, 20);
                Jobs.ClearDay(3, day, 1);
                try
                {
                    using (var w = Main())
                    {
                        var channels = Jobs.Field<ChannelListControl>(w, "clcDr");
                        channels.LoadChannels(MainVar.localDM, 1, false);
                        channels.SetChannelsStr = "1";
                        Jobs.Set(w, "dtGr", "Value", day);
                        var grid = Jobs.Field<DataGridView>(w, "gridGr");
                        int r = grid.Rows.Add();
                        grid[0, r].Value = "Consumer 3";
                        grid["edFid_gr", r].Value = 3;
                        grid["koef60", r].Value = 1;
                        // Column 16 is the cell the asserts read at 14:00. The typed 10 is split
                        // into 5 at 14:00 and 5 at 14:30.
                        grid[16, r].Value = "10";
                        grid[16, r].Tag = 1;
                        Jobs.Call(w, "btPostGr_Click", w, EventArgs.Empty);
                    }
                    Assert.Equal(5.0, Jobs.Sql("select val from d_gr30 where idfiders = 3 and dr = 1 and dt = @p0", day.AddHours(14)));
                    Assert.Equal(5.0, Jobs.Sql("select val from d_gr30 where idfiders = 3 and dr = 1 and dt = @p0", day.AddHours(14.5)));
                    // A count of exactly 2 for the day shows that nothing beyond the two
                    // half-hours was written.
                    Assert.Equal(2L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dt >= @p0 and dt < @p1", day, day.AddDays(1)));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // A consumption typed for a day is spread evenly ("Равномерно") over the day's half-hours as manual values.
        [Fact]
        public void ConsumptionIsSpreadEvenly()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 9, 10);
                Jobs.ClearDay(3, day, 1);
                try
                {
                    using (var w = Main())
                    {
                        var channels = Jobs.Field<ChannelListControl>(w, "clcDrPotr");
                        channels.LoadChannels(MainVar.localDM, 1, false);
                        channels.SetChannelsStr = "1";
                        Jobs.Set(w, "dtPotrB", "Value", day);
                        Jobs.Set(w, "dtPotrE", "Value", day);
                        // Index 0 of cbPotrFillType is the even fill. Begin and end on the same
                        // date make the period one day.
                        Jobs.Set(w, "cbPotrFillType", "SelectedIndex", 0);
                        var grid = Jobs.Field<DataGridView>(w, "gridPotr");
                        int r = grid.Rows.Add();
                        grid[0, r].Value = "Consumer 3";
                        grid[2, r].Value = "96";
                        grid[2, r].Tag = 1;
                        // Column 3 carries the point id and column 2 the typed consumption with
                        // Tag 1.
                        grid[3, r].Value = 3;
                        Jobs.Call(w, "btPostPotr_Click", w, EventArgs.Empty);
                    }
                    // 96 spread over the day's 48 half-hours gives 96 / 48 = 2 each, so all 48
                    // rows must hold 2 with rcode 107.
                    Assert.Equal(48L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dr = 1 and dt >= @p0 and dt < @p1 and val = 2 and rcode = 107", day, day.AddDays(1)));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // Unmetered consumption for a period is spread evenly over its intervals as manual values.
        [Fact]
        public void UnmeteredConsumptionIsSpread()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 7, 10);
                Jobs.ClearDay(3, day, 2);
                try
                {
                    using (var w = Main())
                    {
                        var grid = Jobs.Field<DataGridView>(w, "grTn");
                        int r = grid.Rows.Add();
                        grid["idFider", r].Value = 3;
                        grid["dr", r].Value = 1;
                        // The period is 10:00 to 12:00 with itv 30, so it has 4 half-hour
                        // intervals. The typed 10 therefore becomes 10 / 4 = 2.5 in each.
                        grid["dt1", r].Value = day.AddHours(10);
                        grid["dt2", r].Value = day.AddHours(12);
                        grid["itv", r].Value = 30;
                        grid["potr", r].Value = "10";
                        // Column 3 is the consumption cell that Tag 1 marks as typed. The
                        // unbalance test types into the same column.
                        grid[3, r].Tag = 1;
                        Jobs.Call(w, "btTnPost_Click", w, EventArgs.Empty);
                    }
                    // This spread is written to d_gr, not d_gr30: four rows of 2.5 between 10:00
                    // and 12:00.
                    Assert.Equal(4L, Jobs.Sql("select count(*) from d_gr where idfiders = 3 and dr = 1 and dt >= @p0 and dt < @p1 and val = 2.5 and rcode = 107", day.AddHours(10), day.AddHours(12)));
                    // Counting over two days shows no row outside the period was added.
                    Assert.Equal(4L, Jobs.Sql("select count(*) from d_gr where idfiders = 3 and dt >= @p0 and dt < @p1", day, day.AddDays(2)));
                    // The first interval gets ind 21, because 10:00 is 20 half-hours after
                    // midnight and ind = 20 + 1.
                    Assert.Equal(21, Jobs.Sql("select ind from d_gr where idfiders = 3 and dt = @p0", day.AddHours(10)));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 2);
                }
            }
        }
    
        /// <summary>
        /// Depth-first, parent before children: returns the first node whose text contains the
        /// given substring, or null when no node does. "Consumer 3" therefore also matches a longer
        /// text that contains it, if that text comes earlier in the tree.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text.Contains(text)) return n;
                var f = Find(n.Nodes, text);
                if (f != null) return f;
            }
            return null;
        }

        // Reading the relay state queues the command for the point's meter on its port in remotetasks;
        // the state the requester writes back is shown (and can be toggled), an error answer leaves it unknown.
        [Theory]
        [InlineData("1", 1)]
        [InlineData("error5", -1)]
        public void RelayStateIsAskedThroughTheRequester(string answer, int shownState)
        {
            using (Jobs.Lock())
            {
                var dm = Jobs.ManualDb();
                // Leftover rows of port 9001 are removed first, tasks before their port, so a
                // failed earlier run does not disturb the queue.
                Jobs.Sql("delete from remotetasks where idport = 9001; delete from t_portdescr where idports = 9001; delete from t_ports where idports = 9001");
                // Point 3 is attached to test port 9001, so the relay command the form queues
                // lands on that port.
                Jobs.Sql("insert into t_ports (idports, nameports, idtypeport) values (9001, 'Test port', 1); insert into t_portdescr (idports, idfiders) values (9001, 3)");
                bool stop = false;
                // The thread stands in for the requester. Every 200 ms it marks each unfinished
                // task on port 9001 as done, with the theory's answer as result, until stop is
                // set.
                var requester = new System.Threading.Thread(() =>
                {
                    while (!stop)
                    {
                        // Coalesce makes a null isdone count as unfinished, so a freshly queued
                        // row is answered as well.
                        Jobs.Sql("update remotetasks set isdone = 1, result = @p0 where idport = 9001 and coalesce(isdone, 0) = 0", answer);
                        System.Threading.Thread.Sleep(200);
                    }
                });
                requester.Start();
                try
                {
                    using (var f = new ManageDeviceF(dm))
                    {
                        // Showing the form and pumping messages lets it load and fill its tree
                        // before a node is picked.
                        f.Show();
                        Application.DoEvents();
                        // the point picked in the device tree
                        var tree = Jobs.Field<TreeControl>(f, "Tree");
                        tree.SchemeTree.SelectedNode = Find(tree.SchemeTree.Nodes, "Consumer 3");
                        // AfterSelect is called by hand after the selection, so the form takes
                        // point 3 as current before the read.
                        Jobs.Call(f, "Tree_AfterSelect", f, EventArgs.Empty);
                        Application.DoEvents();
                        Jobs.Call(f, "btReadMeterRelayState_Click", f, EventArgs.Empty);
                        // Tag is an object, so it is converted. Answer "1" shows 1, and "error5"
                        // leaves -1, the unknown state.
                        Assert.Equal(shownState, Convert.ToInt32(Jobs.Field<Control>(f, "btSetMeterRelayState").Tag));
                    }
                    // The queued task's device list is compared with the exact text the handler is
                    // expected to store.
                    Assert.Equal("3 #20", Jobs.Sql("select devlist from remotetasks where idport = 9001"));
                }
                finally
                {
                    // The flag is set and the thread joined before the delete, so the requester
                    // cannot update rows while they are being removed.
                    stop = true;
                    requester.Join();
                    Jobs.Sql("delete from remotetasks where idport = 9001; delete from t_portdescr where idports = 9001; delete from t_ports where idports = 9001");
                }
            }
        }
    
        // The manual-only choice (Работа › Конфигурация › Только ручной ввод) opens the point tree with the
        // manual points checked; what is checked on OK becomes the set of manual points.
        [Fact]
        public void ManualPointsAreChosenInTheTree()
        {
            using (Jobs.Lock())
            {
                string shown = null;
                try
                {
                    using (var w = Main())
                    {
                        // A Forms timer ticks on this thread's message loop, which the dialog's
                        // own loop keeps pumping while mnTreeConfig_Click blocks. Every 300 ms it
                        // looks for the TreeFidersSelect dialog.
                        var timer = new Timer { Interval = 300 };
                        timer.Tick += (s, e) =>
                        {
                            var dlg = Application.OpenForms.OfType<TreeFidersSelect>().FirstOrDefault();
                            // Before the dialog opens the tick does nothing, and the timer keeps
                            // polling.
                            if (dlg == null) return;
                            timer.Stop();
                            var tree = Jobs.Field<TreeControl>(dlg, "Tree").SchemeTree;
                            // The checked set is captured before any change, so the assert sees
                            // the manual points the dialog opened with.
                            shown = LoadSelectFidersTree.GetCheckedFiders(tree);
                            var consumer = Find(tree.Nodes, "Consumer 3");
                            var feeder = Find(tree.Nodes, "Feeder 2");
                            if (consumer != null) consumer.Checked = false;
                            // The checks are swapped: Consumer 3 is cleared and Feeder 2 checked,
                            // then OK is pressed, making "2" the stored manual set.
                            if (feeder != null) feeder.Checked = true;
                            Jobs.Call(dlg, "btOK_Click", dlg, EventArgs.Empty);
                        };
                        timer.Start();
                        // A guard for the case where the tick never finds the dialog: after 60 s
                        // it closes any open TreeFidersSelect. It uses BeginInvoke because this
                        // timer fires on a thread-pool thread.
                        var ended = new System.Threading.Timer(_ => { foreach (Form f in Application.OpenForms.OfType<TreeFidersSelect>().ToList()) f.BeginInvoke((Action)f.Close); }, null, 60000, System.Threading.Timeout.Infinite);
                        Jobs.Call(w, "mnTreeConfig_Click", w, EventArgs.Empty);
                        // Both timers are disposed once the handler returns, so neither fires into
                        // a later test.
                        ended.Dispose();
                        timer.Dispose();
                    }
                    Assert.Equal("3", shown);
                    Assert.Equal("2", Jobs.Sql("select string_agg(idfiders::text, ',') from t_fiders where ismanual = 1"));
                }
                finally
                {
                    // Marks only point 3 as manual again, the state the first assert expects when
                    // the test next runs.
                    Jobs.Sql("update t_fiders set ismanual = case when idfiders = 3 then 1 else 0 end");
                }
            }
        }

        /// <summary>Runs TaskF's OK for a new "set relay on" mass task for the two EIC codes.</summary>
        static void CreateMassTask(string name, bool ignoreWarnings)
        {
            // TaskF gets the database, 0 and null. Its load handler is called by hand, since the
            // form is never shown.
            var dm = Jobs.ManualDb();
            using (var f = new TaskF(dm, 0, null))
            {
                Jobs.Call(f, "TaskF_Load", f, EventArgs.Empty);
                // The type combo is set by index from the enum value, which relies on the combo's
                // items being in the enum's order.
                Jobs.Set(f, "cbType", "SelectedIndex", (int)eTaskType.SetRelay);
                Jobs.Set(f, "rbOn", "Checked", true);
                Jobs.Set(f, "cbIgnoreErr", "Checked", ignoreWarnings);
                Jobs.Field<TextBox>(f, "edName").Text = name;
                // The two codes are separated by CRLF, one per line as a user enters them. One is
                // expected to be known and one unknown.
                Jobs.Field<TextBox>(f, "edEicList").Text = "62Z0000000000033\r\n62Z0000000000099";
                Jobs.Call(f, "btnOK_Click", f, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Deletes the task's points before the task, both found by name. It runs before each test
        /// and again in finally, so a task left by an aborted run cannot change the counts.
        /// </summary>
        static void DropMassTask(string name)
        {
            Jobs.Sql("delete from t_massfiders where idtask in (select idtask from t_masstasks where name = @p0); delete from t_masstasks where name = @p0", name);
        }

        // A new mass task is stored with its type, relay setting and EIC list, and each code becomes a task
        // point: a known one with its point id, an unknown one with the error.
        [Fact]
        public void MassTaskIsCreatedWithItsPoints()
        {
            using (Jobs.Lock())
            {
                const string name = "Test mass task 1";
                DropMassTask(name);
                try
                {
                    CreateMassTask(name, true);
                    Assert.Equal(2, Jobs.Sql("select type from t_masstasks where name = @p0", name));
                    Assert.Equal("ostate=connected", Jobs.Sql("select data from t_masstasks where name = @p0", name));
                    // The CRLF-separated list is stored joined by a comma and a space.
                    Assert.Equal("62Z0000000000033, 62Z0000000000099", Jobs.Sql("select listeic from t_masstasks where name = @p0", name));
                    Assert.Equal(3, Jobs.Sql("select f.idf from t_massfiders f join t_masstasks t on t.idtask = f.idtask where t.name = @p0 and f.eiccode = '62Z0000000000033'", name));
                    // The unknown code is still stored as a task point, with a null idf and an
                    // error text that contains the code.
                    Assert.Equal(1L, Jobs.Sql("select count(*) from t_massfiders f join t_masstasks t on t.idtask = f.idtask where t.name = @p0 and f.eiccode = '62Z0000000000099' and f.idf is null and f.error like '%62Z0000000000099%'", name));
                }
                finally
                {
                    DropMassTask(name);
                }
            }
        }

        // Codes with warnings (unknown code, no DCU) keep the task from being stored unless they are ignored.
        [Fact]
        public void MassTaskWithWarningsIsNotStored()
        {
            using (Jobs.Lock())
            {
                const string name = "Test mass task 2";
                DropMassTask(name);
                try
                {
                    // With warnings not ignored, OK stores nothing, so no task row exists for the
                    // name.
                    CreateMassTask(name, false);
                    Assert.Equal(0L, Jobs.Sql("select count(*) from t_masstasks where name = @p0", name));
                }
                finally
                {
                    DropMassTask(name);
                }
            }
        }

        // A typed reading is saved through AddToData as the point's day-start reading.
        [Fact]
        public void ReadingIsSaved()
        {
            var day = new DateTime(2030, 4, 10);
            // The previous day is cleared too, so no fixed reading there can refuse the 1234.5 as
            // in the refusal test.
            Jobs.ClearDay(3, day.AddDays(-1), 3);
            try
            {
                using (var w = ReadingsGrid(day, 1234.5))
                    Jobs.Call(w, "btPostAutoread_Click", w, EventArgs.Empty);
                // The reading is stored at the day's date on dr 1 with rcode 107.
                Assert.Equal(1234.5, Jobs.Sql("select zn1 from d_autoread where idfiders = 3 and dt = @p0 and dr = 1", day));
                Assert.Equal(107, Jobs.Sql("select rcode from d_autoread where idfiders = 3 and dt = @p0 and dr = 1", day));
            }
            finally
            {
                Jobs.ClearDay(3, day.AddDays(-1), 3);
            }
        }

        /// <summary>
        /// Starts MainW as Program does (logger, config, then its Load, whose login dialog logs in with the
        /// stored user) on a UI thread, runs the job on it and closes it; the dialogs that open meanwhile
        /// go to <paramref name="answer"/> (by default answered Yes).
        /// </summary>
        static void Started(Action<MainW> job, Action<Form> answer = null)
        {
            // The config path is set and reloaded before ManualDb and before the login fields are
            // filled in.
            MainVar.cConfFileName = "\\ecManual.cfg";
            Config.Reload();
            Jobs.ManualDb();
            Config.Instance.UserName = "admin";
            Config.Instance.Password = "admin";
            // Stored password and auto login let the login dialog open by Load log in as admin on
            // its own.
            Config.Instance.isStorePwd = Config.Instance.autoLogin = true;
            Config.Instance.UseLogForm = false;
            // Program.Logger is public static and is set through reflection, because Program
            // itself never runs here.
            typeof(MainW).Assembly.GetType("ARM.Program").GetField("Logger").SetValue(null, new ecLogger(AppDomain.CurrentDomain.BaseDirectory, "ecManual.log", MsgType.MSG, IntPtr.Zero, null));
            // The updater's log window belongs to the UI thread of the first start; each start here has its own.
            ((ecLogger)typeof(Updater).GetField("logger", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).WinPtr = IntPtr.Zero;
            // The MainW is built inside Ui.Run so that it lives on that run's UI thread. The 120
            // is passed as is.
            Ui.Run(() =>
            {
                var w = new MainW();
                MainVar.mainForm = w;
                try
                {
                    w.Show();
                    Application.DoEvents();
                    job(w);
                }
                finally
                {
                    w.Close();
                    w.Dispose();
                    // localDM is cleared after the window is disposed, so a later start does not
                    // see this start's database object.
                    MainVar.localDM = null;
                }
            }, 120, f => { if (!(f is PasswF)) (answer ?? (x => x.DialogResult = DialogResult.Yes))(f); });
        }

        /// <summary>Picks point 3 in MainW's tree and opens the data page.</summary>
        static void PickPoint3(MainW w, string page)
        {
            var tree = Jobs.Field<TreeControl>(w, "Tree");
            // Selecting the node raises the tree's AfterSelect. The DoEvents after it lets the
            // window load the point before the page changes.
            tree.SchemeTree.SelectedNode = Find(tree.SchemeTree.Nodes, "Consumer 3");
            Application.DoEvents();
            // The tab is read from the window's private field named by page and made the data
            // control's selected page.
            Jobs.Set(w, "TCData", "SelectedPage", Jobs.Field<object>(w, page));
            Application.DoEvents();
        }

        /// <summary>Types a value into a grid cell as a user does: the cell's editor opens, takes the text, closes.</summary>
        static void Type(DataGridView grid, int col, int row, string text)
        {
            grid.CurrentCell = grid[col, row];
            // BeginEdit(true) opens the cell's editor with its text selected. The new text then
            // replaces it, and EndEdit commits it through the grid's own end-edit handling.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        // The point tree's search selects the first point whose name holds the text; a text no node
        // holds selects nothing and says there are no results.
        [Fact]
        public void TreeSearchFindsAPointOrSaysNoResults()
        {
            using (Jobs.Lock())
            {
                string caption = null;
                Started(w =>
                {
                    var tree = Jobs.Field<TreeControl>(w, "Tree");
                    var finder = Jobs.Field<Control>(w, "txtFinder");
                    // The lowercase "consumer" still finds "Consumer 3(100003)", so the search
                    // does not depend on case.
                    finder.Text = "consumer";
                    Jobs.Call(w, "btnFind_Click", w, EventArgs.Empty);
                    Assert.Equal("Consumer 3(100003)", tree.SchemeTree.SelectedNode.Text);
                    finder.Text = "No such point";
                    Jobs.Call(w, "btnFind_Click", w, EventArgs.Empty);
                    // A text no node holds leaves the earlier selection in place and only raises
                    // the message dialog.
                    Assert.Equal("Consumer 3(100003)", tree.SchemeTree.SelectedNode.Text);
                }, f => { caption = f.Text; f.DialogResult = DialogResult.OK; });
                Assert.Equal(manual::ARM.Properties.CommonResource.cMessage, caption);
            }
        }

        // «>>» shows with the DB's data sources; «Перенести» copies two days of the point's readings
        // from the main source to the backup one (channel + 100).
        [Fact]
        public void ReadingsAreTransferredToTheBackupSource()
        {
            using (Jobs.Lock())
            {
                // The date is relative to today, unlike the fixed dates elsewhere, and no rows are
                // seeded. The readings are expected to exist in the database already.
                var day = DateTime.Today.AddDays(-10);
                try
                {
                    Started(w =>
                    {
                        PickPoint3(w, "tabAuto");
                        Assert.True(Jobs.Field<Control>(w, "btFCopy").Visible);
                        Jobs.Call(w, "btFCopy_Click", w, EventArgs.Empty);
                        Jobs.Set(w, "dtp1", "Value", day);
                        Jobs.Set(w, "dtp2", "Value", day.AddDays(1));
                        // The copy runs from source type 0 to 100. The copied rows appear on dr +
                        // 100.
                        Jobs.Set(w, "cbSTypeFrom", "SelectedValue", 0);
                        Jobs.Set(w, "cbSTypeTo", "SelectedValue", 100);
                        Jobs.Call(w, "btTransfer_Click", w, EventArgs.Empty);
                    });
                    // Each backup reading on dr 101 or 102 must match a main reading on dr - 100
                    // with the same date and zn1.
                    Assert.Equal(4L, Jobs.Sql("select count(*) from d_autoread a join d_autoread m on m.idfiders = a.idfiders and m.dt = a.dt and m.dr = a.dr - 100 and m.zn1 = a.zn1 where a.idfiders = 3 and a.dr in (101, 102) and a.dt >= @p0 and a.dt < @p1", day, day.AddDays(2)));
                    // The total over all dates equals the matched count, so nothing was copied
                    // outside the two days.
                    Assert.Equal(4L, Jobs.Sql("select count(*) from d_autoread where idfiders = 3 and dr > 100"));
                }
                finally
                {
                    // Only the backup rows are removed. The main-source data the test read stays.
                    Jobs.Sql("delete from d_autoread where idfiders = 3 and dr > 100");
                }
            }
        }

        // The data-fixation tab's «Перенести» copies two days of the point's half-hours from the main
        // source to the backup one.
        [Fact]
        public void HalfHoursAreTransferredToTheBackupSource()
        {
            using (Jobs.Lock())
            {
                var day = DateTime.Today.AddDays(-10);
                try
                {
                    Started(w =>
                    {
                        PickPoint3(w, "tabFix");
                        // The fixation tab hosts a FixDataF kept in the window's FixForm field.
                        // The copy runs on that form's own controls.
                        var fix = Jobs.Field<FixDataF>(w, "FixForm");
                        Assert.True(Jobs.Field<Control>(fix, "btFCopy").Visible);
                        Jobs.Call(fix, "btFCopy_Click", fix, EventArgs.Empty);
                        Jobs.Set(fix, "dt1", "Value", day);
                        Jobs.Set(fix, "dt2", "Value", day.AddDays(1));
                        Jobs.Set(fix, "cbSTypeFrom", "SelectedValue", 0);
                        Jobs.Set(fix, "cbSTypeTo", "SelectedValue", 100);
                        Jobs.Call(fix, "btTransfer_Click", fix, EventArgs.Empty);
                    });
                    // 192 = 2 days × 2 channels (dr 101, 102) × 48 half-hours, each matched by
                    // value to its main-source half-hour.
                    Assert.Equal(192L, Jobs.Sql("select count(*) from d_gr30 a join d_gr30 m on m.idfiders = a.idfiders and m.dt = a.dt and m.dr = a.dr - 100 and m.val = a.val where a.idfiders = 3 and a.dr in (101, 102) and a.dt >= @p0 and a.dt < @p1", day, day.AddDays(2)));
                    Assert.Equal(192L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dr > 100"));
                }
                finally
                {
                    // Backup rows are cleared from all three tables, not just d_gr30.
                    foreach (string t in new[] { "d_autoread", "d_gr", "d_gr30" })
                        Jobs.Sql("delete from " + t + " where idfiders = 3 and dr > 100");
                }
            }
        }

        // «Искать» lists two gaps of the point's day in d_gr; values typed into them enable «Сохранить»,
        // which spreads each over its gap's intervals.
        [Fact]
        public void UnbalanceGapsAreFilledAndSaved()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 8, 10);
                Jobs.ClearDay(3, day, 1);
                // the day's half-hours without 02:00-02:30 and 10:00-11:00
                Jobs.Sql("insert into d_gr (idfiders, dt, ind, dr, val, rcode) select 3, @p0 + (i - 1) * interval '30 minutes', i, 1, 1, 100 from generate_series(1, 48) i where i not in (5, 21, 22)", day);
                try
                {
                    Started(w =>
                    {
                        PickPoint3(w, "tabNoBalance");
                        Jobs.Field<ChannelListControl>(w, "clcDrTn").SetChannelsStr = "1";
                        Jobs.Set(w, "dtB", "Value", day);
                        Jobs.Set(w, "dtE", "Value", day);
                        Jobs.Call(w, "btFind_Click", w, EventArgs.Empty);
                        var grid = Jobs.Field<DataGridView>(w, "grTn");
                        // The two gaps give exactly two rows in the grid.
                        Assert.Equal(2, grid.Rows.Count);
                        Type(grid, 3, 0, "10");
                        Type(grid, 3, 1, "3");
                        // The save button is enabled only after values have been typed.
                        Assert.True(Jobs.Field<Control>(w, "btTnPost").Enabled);
                        Jobs.Call(w, "btTnPost_Click", w, EventArgs.Empty);
                    });
                    // The first gap has a single interval, so all of its 10 goes to 02:00.
                    Assert.Equal(10.0, Jobs.Sql("select val from d_gr where idfiders = 3 and dr = 1 and dt = @p0 and rcode = 107", day.AddHours(2)));
                    // The second gap has two intervals, so 3 becomes 3 / 2 = 1.5 at 10:00 and at
                    // 10:30.
                    Assert.Equal(2L, Jobs.Sql("select count(*) from d_gr where idfiders = 3 and dr = 1 and dt >= @p0 and dt < @p1 and val = 1.5 and rcode = 107", day.AddHours(10), day.AddHours(11)));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // The forecast correction raises the day's forecast by 10 % from 08:00 to 12:00 and leaves the other
        // hours; undo gives back the forecast.
        [Fact]
        public void ForecastIsCorrectedAndUndone()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 9, 20);
                Jobs.ClearDay(3, day, 1);
                // Every half-hour of the day gets forecast pr_val 10, so any change shows as a
                // distinct value.
                Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, rcode, h25, pr_val) select 3, @p0 + (i - 1) * interval '30 minutes', i, 1, 1, 100, 0, 10 from generate_series(1, 48) i", day);
                // Returns the distinct pr_val values in the day that match the condition, joined
                // by commas. A single "10" means the whole range is uniform.
                string pr(string where) => Convert.ToString(Jobs.Sql("select string_agg(distinct pr_val::text, ',') from d_gr30 where idfiders = 3 and dr = 1 and dt >= @p0 and dt < @p1 and " + where, day, day.AddDays(1)));
                try
                {
                    Started(w =>
                    {
                        PickPoint3(w, "tabGr");
                        Jobs.Field<ChannelListControl>(w, "clcDr").SetChannelsStr = "1";
                        Jobs.Set(w, "chbMonthGrForecast", "Checked", true);
                        Jobs.Set(w, "dtGr", "Value", day);
                        Jobs.Call(w, "btFCorrect_Click", w, EventArgs.Empty);
                        Jobs.Set(w, "numUD1", "Value", 8m);
                        Jobs.Set(w, "numUD2", "Value", 12m);
                        // Hours 8 to 12 with 10 %: 10 × 1.1 = 11. The hour is turned on the rb1
                        // option.
                        Jobs.Set(w, "NumProc", "Value", 10m);
                        Jobs.Set(w, "rb1", "Checked", true);
                        Jobs.Call(w, "btSave_Click", w, EventArgs.Empty);
                        // Ind 17 is 08:00 (16 × 30 min) and ind 24 is 11:30. Ind 25, at 12:00, is
                        // outside the range and keeps 10.
                        Assert.Equal("11", pr("ind between 17 and 24"));
                        Assert.Equal("10", pr("ind not between 17 and 24"));
                        Jobs.Call(w, "btCancel_Click", w, EventArgs.Empty);
                    });
                    // After btCancel_Click the whole day is back at 10.
                    Assert.Equal("10", pr("true"));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // «Обновить» shows a reading stored meanwhile for the readings tab's day.
        [Fact]
        public void RefreshShowsANewReading()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 10, 10);
                Jobs.ClearDay(3, day, 1);
                try
                {
                    Started(w =>
                    {
                        PickPoint3(w, "tabAuto");
                        Jobs.Set(w, "dtAuto", "Value", day);
                        var grid = Jobs.Field<DataGridView>(w, "gridAuto");
                        // The row is inserted after the tab already shows the day, so only the
                        // refresh can bring it into the grid.
                        Jobs.Sql("insert into d_autoread (idfiders, dt, dr, zn1, rcode) values (3, @p0, 1, 4321, 100)", day);
                        Jobs.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                        // The A+ row is found by its column 1 label, and its column 2 value is
                        // read back.
                        Assert.Equal(4321.0, Convert.ToDouble(grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[1].Value, "A+")).Cells[2].Value));
                    });
                }
                finally
                {
                    Jobs.ClearDay(3, day, 1);
                }
            }
        }

        // With the seeded data concentrator (meter type 143), Работа › Масові операції is enabled and opens
        // the mass tasks.
        [Fact]
        public void MassOperationsOpen()
        {
            using (Jobs.Lock())
            {
                string opened = null;
                Started(w =>
                {
                    Assert.True(Jobs.Field<ToolStripItem>(w, "mnMassOper").Enabled);
                    Jobs.Call(w, "mnMassOper_Click", w, EventArgs.Empty);
                }, f =>
                {
                    // Only the first dialog's type name is kept. Every dialog is cancelled.
                    opened = opened ?? f.GetType().Name;
                    f.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal("MassOperationsF", opened);
            }
        }

        // «О программе» shows the DB version and the logged-in user.
        [Fact]
        public void AboutShowsTheDbVersionAndUser()
        {
            string text = null;
            // Main() is enough here because the About box reads the version and user without the
            // full start.
            using (var w = Main())
                Ui.Run(() => Jobs.Call(w, "mnAbout_Click", w, EventArgs.Empty), 30, f =>
                {
                    // The dialog's text is gathered from the children of its first control, one
                    // line each.
                    text = string.Join("\n", f.Controls[0].Controls.Cast<Control>().Select(c => c.Text));
                    f.DialogResult = DialogResult.OK;
                });
            Assert.Contains(MainVar.DB_VERS, text);
            Assert.Contains("admin", text);
        }

        // Настройка приложения: a value edited in ConfForm's grid is written to ecManual.cfg at once.
        [Fact]
        public void SettingIsWrittenToTheConfig()
        {
            MainVar.cConfFileName = "\\ecManual.cfg";
            Config.Reload();
            // The value is saved first so finally can write it back to the file.
            string old = Config.Instance.AutoTemplateStartCell;
            try
            {
                using (var w = Main())
                    Ui.Run(() => Jobs.Call(w, "mnAppConfug_Click", w, EventArgs.Empty), 30, f =>
                    {
                        var grid = Jobs.Field<DataGridView>(f, "settingsDataGrid");
                        var row = grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[0].Value, "AutoTemplateStartCell"));
                        // The edit goes through the grid's editor. Cancelling afterwards does not
                        // undo the file write the assert checks.
                        Type(grid, grid.Columns["ColumnValue"].Index, row.Index, "4;2");
                        f.DialogResult = DialogResult.Cancel;
                    });
                Assert.Contains("<AutoTemplateStartCell>4;2</AutoTemplateStartCell>", System.IO.File.ReadAllText(MainVar.GetConfPath()));
            }
            finally
            {
                // The old value is restored and saved, because the edit has already changed
                // ecManual.cfg on disk.
                Config.Instance.AutoTemplateStartCell = old;
                Config.Instance.Save();
            }
        }

        // Four half-hour values copied from one day's row and pasted into the next day's show there and
        // are saved; a text that is no number is not pasted and is counted for the code's own message.
        [Fact]
        public void HalfHoursAreCopiedAndPasted()
        {
            using (Jobs.Lock())
            {
                var day = new DateTime(2030, 6, 12);
                Jobs.ClearDay(3, day, 2);
                // 01:00-03:00: ind 3..6, values 2.5..5.5
                Jobs.Sql("insert into d_gr (idfiders, dt, ind, dr, val, rcode) select 3, @p0 + (i - 1) * interval '30 minutes', i, 1, i - 0.5, 100 from generate_series(3, 6) i", day);
                try
                {
                    Started(w =>
                    {
                        PickPoint3(w, "tabGr30");
                        Jobs.Field<ChannelListControl>(w, "clcDr30").SetChannelsStr = "1";
                        Jobs.Set(w, "dtGr30", "Value", day);
                        var grid = Jobs.Field<DataGridView>(w, "gridGr30");
                        grid.ClearSelection();
                        // Columns 4 to 7 hold ind 3 to 6 of the day, the four seeded values.
                        for (int c = 4; c < 8; c++) grid[c, 0].Selected = true;
                        Jobs.Call(w, "mnCopy_Click", w, EventArgs.Empty);
                        Jobs.Set(w, "dtGr30", "Value", day.AddDays(1));
                        // The private paste position is set to row 0, column 4, so the paste
                        // starts where the copy began.
                        typeof(MainW).GetField("pasteRow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(w, 0);
                        typeof(MainW).GetField("pasteCol", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(w, 4);
                        Jobs.Call(w, "mnPaste_Click", w, EventArgs.Empty);
                        Assert.Equal(new[] { 2.5, 3.5, 4.5, 5.5 }, Enumerable.Range(4, 4).Select(c => Convert.ToDouble(grid[c, 0].Value)));
                        Jobs.Call(w, "btPostGr30_Click", w, EventArgs.Empty);
                        Clipboard.SetText("abc");
                        // PasteFromClipboard returns 1 for the one text that is not a number, and
                        // the cell keeps its 2.5.
                        Assert.Equal(1, Jobs.Call(w, "PasteFromClipboard", grid));
                        Assert.Equal(2.5, Convert.ToDouble(grid[4, 0].Value));
                    });
                    // Four rows of the next day with val = ind - 0.5 means each value landed on
                    // the same ind it was copied from.
                    Assert.Equal(4L, Jobs.Sql("select count(*) from d_gr30 where idfiders = 3 and dr = 1 and dt >= @p0 and dt < @p1 and val = ind - 0.5", day.AddDays(1), day.AddDays(2)));
                }
                finally
                {
                    Jobs.ClearDay(3, day, 2);
                }
            }
        }

        /// <summary>
        /// Lists every control under c, each one followed by its own descendants, so nested dialog
        /// controls can be searched.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }

        /// <summary>
        /// "__Internal" binds to a function of the running process itself, as Mono resolves it.
        /// This test therefore needs Mono.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        // «Скачать шаблон» of the readings, hourly forecast, half-hour and consumption tabs saves its template
        // from Reports\Templates beside ecManual's folder (where the build puts them) under the name the user
        // chose, with the template's extension when the name has none.
        [Theory]
        [InlineData("btnDownloadTemplateAuto_Click", "TemplateAuto.xlsx")]
        [InlineData("btnDownloadTemplateMonthGr_Click", "Template.xlsx")]
        [InlineData("btnDownloadTemplateMonthGr30_Click", "Template30.xlsx")]
        [InlineData("btnDownloadTemplateConsumption_Click", "TemplateConsumption.xlsx")]
        public void TemplateIsSavedWhereTheUserChose(string button, string template)
        {
            string exe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ecManual.exe");
            // The chosen name has no extension and is placed in ecManual.exe's folder. The handler
            // is expected to add .xlsx.
            string chosen = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(exe), "h002-" + System.IO.Path.GetFileNameWithoutExtension(template));
            // The current arguments are kept so finally can restore them.
            string[] args = Environment.GetCommandLineArgs();
            // The handlers look beside Application.StartupPath: the process is made to run from ecManual.exe's
            // folder, as when the program starts, instead of the test host's.
            mono_runtime_set_main_args(1, new[] { exe });
            try
            {
                using (var w = Main())
                    Ui.Run(() => Jobs.Call(w, button, w, EventArgs.Empty), 30, f =>
                    {
                        // the save dialog: the name typed over the offered one, then «Save»
                        Controls(f).OfType<ComboBox>().First(c => c.Text == template).Text = chosen;
                        ((Button)f.AcceptButton).PerformClick();
                    });
                // The expected template is read from Reports\Templates in the parent of
                // ecManual.exe's folder and compared byte for byte with the saved file.
                Assert.Equal(System.IO.File.ReadAllBytes(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(exe)), "Reports", "Templates", template)),
                    System.IO.File.ReadAllBytes(chosen + ".xlsx"));
            }
            finally
            {
                // The process arguments are restored and the saved copy deleted, even when an
                // assert fails.
                mono_runtime_set_main_args(args.Length, args);
                System.IO.File.Delete(chosen + ".xlsx");
            }
        }
    }
}

extern alias viewer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using Xunit;
using viewer::ARM;

namespace Tests
{
    /// <summary>
    /// The viewer's scheme window (ViewForm) and its tabs, opened the way the menu «Учет» opens
    /// them (MainW.ShowNewForm), with the login's state made in process; checked against the DB.
    /// </summary>
    [Collection("programs")]
    public class ViewerJobTests
    {
        /// <summary>MainW.ShowNewForm's scheme window, loaded as its Load handler loads it (the MDI parent stays hidden).</summary>
        static ViewForm OpenScheme(MainW w)
        {
            MainVar.mainForm = w;
            Config.Instance.cbTreeValue = 0; // no scheme stored by an earlier window: all points
            Ui.Call(w, "ShowNewForm", w, EventArgs.Empty);
            var vf = w.MdiChildren.OfType<ViewForm>().Single();
            Ui.Call(vf, "ViewF_Load", vf, EventArgs.Empty);
            return vf;
        }

        /// <summary>The scheme window with point 1 selected: its consumption tab, set to the one day.</summary>
        static fViewConsumption OpenConsumption(MainW w, DateTime day)
        {
            var vf = OpenScheme(w);
            var tree = Ui.Field<TreeControl>(vf, "Tree");
            tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).Single(n => n.TypeDenom == "FIDER" && n.IdReal == 1), true);
            var f = (fViewConsumption)Ui.Field<KryptonNavigator>(vf, "TC").SelectedPage.Tag;
            Ui.Field<ComboBox>(f, "cbPeriodPotr").SelectedIndex = 0;
            Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value = day;
            return f;
        }

        static IEnumerable<ViewTreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (ViewTreeNode n in nodes)
            {
                yield return n;
                foreach (var c in Nodes(n.Nodes)) yield return c;
            }
        }

        static int[] Points(ViewForm vf)
        {
            return Nodes(Ui.Field<TreeControl>(vf, "Tree").SchemeTree.Nodes).Where(n => n.TypeDenom == "FIDER").Select(n => n.IdReal).OrderBy(i => i).ToArray();
        }

        // The scheme window's tree holds the configured points; choosing a scheme leaves only its members.
        [Fact]
        public void SchemeTreeShowsThePointsOfTheChosenScheme()
        {
            Ui.ViewerLogin();
            int scheme = Convert.ToInt32(Jobs.Sql("insert into t_tree (idtree, nametree, etype) values ((select max(idtree) + 1 from t_tree), 'Test scheme A1', 1) returning idtree"));
            Jobs.Sql("insert into t_treemembers (idtree, idmember) values (@p0, 2)", scheme);
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        Assert.Equal(new[] { 1, 2, 3 }, Points(vf));
                        Ui.Call(vf, "RefreshSchemesList", false);
                        Ui.Field<viewer::ARM.Common.SchemeSelect>(vf, "schemeSelect").SelectedValue = scheme;
                        Ui.Call(vf, "RefreshFiderTree");
                        Assert.Equal(new[] { 2 }, Points(vf));
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from t_treemembers where idtree = @p0; delete from t_tree where idtree = @p0", scheme);
            }
        }

        // The node menu offers a point the schemes of its resource that lack it; choosing one adds it there.
        [Fact]
        public void PointIsAddedToAnotherScheme()
        {
            Ui.ViewerLogin();
            int scheme = Convert.ToInt32(Jobs.Sql("insert into t_tree (idtree, nametree, etype) values ((select max(idtree) + 1 from t_tree), 'Test scheme A13', 1) returning idtree"));
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        var tree = Ui.Field<TreeControl>(vf, "Tree");
                        tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).Single(n => n.TypeDenom == "FIDER" && n.IdReal == 3), true);
                        Ui.Call(vf, "mnNode_Opening", vf, new System.ComponentModel.CancelEventArgs());
                        var items = Ui.Field<ToolStripMenuItem>(vf, "tsmiAddToScheme").DropDownItems.Cast<ToolStripItem>().ToList();
                        Assert.Equal(new[] { "Test scheme A13" }, items.Select(i => i.Text).ToArray());
                        items[0].PerformClick();
                    }
                }, 60, f => f.DialogResult = DialogResult.Yes);
                Assert.Equal(1L, Jobs.Sql("select count(*) from t_treemembers where idtree = @p0 and idmember = 3", scheme));
            }
            finally
            {
                Jobs.Sql("delete from t_treemembers where idtree = @p0; delete from t_tree where idtree = @p0", scheme);
            }
        }

        // The consumption tab sums the point's half-hour values of the chosen day.
        [Fact]
        public void ConsumptionOfADayIsTheSumOfItsHalfHours()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 2, 3);
            Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            // 48 half-hours of A+ worth 0.5, 1.0, ... 24.0 (sum 588); real_val2 is the value without losses
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', i, 1, i * 0.5, i * 0.5, i * 0.5, 100, 0 from generate_series(1, 48) i", day);
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var f = OpenConsumption(w, day);
                        Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
                        // one row: the point's A+ (drs2 holds the channel number)
                        var row = Ui.Field<DataGridView>(f, "gridPotr").Rows.Cast<DataGridViewRow>().Single();
                        Assert.Equal("1", Convert.ToString(row.Cells["drs2"].Value));
                        Assert.Equal(588.0, double.Parse(Convert.ToString(row.Cells["real_val"].Value), System.Globalization.CultureInfo.InvariantCulture), 6);
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            }
        }

        // With forecasts on, the consumption graph draws the point's curve and its forecast curve.
        [Fact]
        public void ConsumptionGraphWithForecastsDrawsThePointAndItsForecast()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 2, 6);
            Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, pr_val, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', i, 1, i * 0.5, i * 0.5, i * 0.5, i, 100, 0 from generate_series(1, 48) i", day);
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var f = OpenConsumption(w, day);
                        Ui.Field<CheckBox>(f, "cbUsePred").Checked = true;
                        Ui.Field<KryptonNavigator>(f, "TCPotr").SelectedPage = Ui.Field<KryptonPage>(f, "tabPotrGr");
                        Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
                        var curves = Ui.Field<ZedGraph.ZedGraphControl>(f, "zedGrPotreb").GraphPane.CurveList;
                        // the day's sum of the values (588) and of the forecasts (1176)
                        Assert.Equal(new[] { 588.0, 1176.0 }, curves.Select(c => Enumerable.Range(0, c.Points.Count).Sum(i => c.Points[i].Y)).ToArray());
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            }
        }

        // The readings tab (start of day) lists the point's zone readings of each day of the period; the timed period
        // view (no serial column, no source chosen) shows each channel's readings at both times.
        [Fact]
        public void ReadingsAtTheStartOfEachDayOfThePeriod()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 5, 1);
            Jobs.Sql("delete from d_autoread where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(3));
            Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(3));
            Jobs.Sql("insert into d_autoread (idfiders, dt, dr, zn1, zn2, zn3, zn4, rcode) values (1, @p0, 1, 1000, 600, 400, 0, 100), (1, @p1, 1, 1150, 690, 460, 0, 100)", day, day.AddDays(1));
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val_pokaz, rcode, h25) values (1, @p0, 1, 1, 1000, 100, 0), (1, @p1, 1, 1, 1150, 100, 0)", day, day.AddDays(1));
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        var tree = Ui.Field<TreeControl>(vf, "Tree");
                        tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).Single(n => n.TypeDenom == "FIDER" && n.IdReal == 1), true);
                        var tc = Ui.Field<KryptonNavigator>(vf, "TC");
                        tc.SelectedPage = Ui.Field<KryptonPage>(vf, "tabMeterage");
                        var f = (fViewMeterage)tc.SelectedPage.Tag;
                        Ui.Field<ComboBox>(f, "cbPokaz").SelectedIndex = 2;
                        Ui.Field<DateTimePicker>(f, "dtPokazBeg").Value = day;
                        Ui.Field<DateTimePicker>(f, "dtPokazEnd").Value = day.AddDays(1);
                        Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
                        var rows = Ui.Field<DataGridView>(f, "gridPokaz").Rows.Cast<DataGridViewRow>()
                            .Select(r => string.Join(" ", new[] { "idfiders", "zn1", "zn2", "zn3" }.Select(c => Convert.ToString(r.Cells[c].Value, System.Globalization.CultureInfo.InvariantCulture)))).ToList();
                        Assert.Equal(new[] { "1 1000 600 400", "1 1150 690 460" }, rows);
                        Ui.Field<ComboBox>(f, "cbPokaz").SelectedIndex = 3;
                        Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
                        var row = Ui.Field<DataGridView>(f, "gridPokaz").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["bval"].Value) != "");
                        Assert.Equal(new[] { 1000.0, 1150.0 }, new[] { Convert.ToDouble(row.Cells["bval"].Value), Convert.ToDouble(row.Cells["eval"].Value) });
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_autoread where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(3));
                Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(3));
            }
        }

        /// <summary>
        /// Points 1 and 2 selected, the readings tab in the timed period view over the day, with A+ readings of 1000
        /// at its start and 2000 at its end for both: the tab, whose grid ends with the channel total row.
        /// </summary>
        static fViewMeterage PeriodOfTwoPoints(MainW w, DateTime day)
        {
            var vf = OpenScheme(w);
            var tree = Ui.Field<TreeControl>(vf, "Tree");
            foreach (int id in new[] { 1, 2 })
                tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).Single(n => n.TypeDenom == "FIDER" && n.IdReal == id), id == 2);
            var tc = Ui.Field<KryptonNavigator>(vf, "TC");
            tc.SelectedPage = Ui.Field<KryptonPage>(vf, "tabMeterage");
            var f = (fViewMeterage)tc.SelectedPage.Tag;
            Ui.Field<ComboBox>(f, "cbPokaz").SelectedIndex = 3;
            Ui.Field<DateTimePicker>(f, "dtPokazBeg").Value = day;
            Ui.Field<DateTimePicker>(f, "dtPokazEnd").Value = day.AddDays(1);
            Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
            return f;
        }

        static void PeriodReadings(DateTime day, bool add)
        {
            Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(2));
            if (add) Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val_pokaz, rcode, h25) select p, @p0 + (d - 1) * interval '1 day', 1, 1, 1000 * d, 100, 0 from generate_series(1, 2) p, generate_series(1, 2) d", day);
        }

        // With the placement (path) column shown, choosing path level 1 in its menu shortens each point's path
        // to its last level and leaves the channel total row as the total.
        [Fact]
        public void PathLevelKeepsTheTotalRow()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 6, 1);
            PeriodReadings(day, true);
            Config.Instance.Save(); // the scheme window saves the config: it is put back afterwards
            string cfg = System.IO.File.ReadAllText(MainVar.GetConfPath());
            Config.Instance.ShowFiderPath = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var f = PeriodOfTwoPoints(w, day);
                        Ui.Field<ToolStripMenuItem>(f, "toolStripMenuItem2").PerformClick();
                        var rows = Ui.Field<DataGridView>(f, "gridPokaz").Rows.Cast<DataGridViewRow>()
                            .Select(r => string.Join("|", new[] { "fiderpath", "real_potr" }.Select(c => Convert.ToString(r.Cells[c].Value, System.Globalization.CultureInfo.InvariantCulture)))).ToList();
                        Assert.Equal(new[] { "Substation 1|1000", "Substation 1|1000", viewer::ARM.Properties.CommonResource.cTotal + "|2000" }, rows);
                    }
                });
            }
            finally
            {
                System.IO.File.WriteAllText(MainVar.GetConfPath(), cfg);
                Config.Reload();
                PeriodReadings(day, false);
            }
        }

        // With the serial column shown, sorting it compares a point's row with the channel total row, whose serial is
        // unset: the total row is left out of the order. (Mono's grid does not raise SortCompare; the handler is
        // given the cell values the .NET grid gives it.)
        [Fact]
        public void SortingBySerialLeavesTheTotalRowOut()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 6, 4);
            PeriodReadings(day, true);
            Config.Instance.Save(); // the scheme window saves the config: it is put back afterwards
            string cfg = System.IO.File.ReadAllText(MainVar.GetConfPath());
            Config.Instance.ShowColSN = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var f = PeriodOfTwoPoints(w, day);
                        var grid = Ui.Field<DataGridView>(f, "gridPokaz");
                        var serial = grid.Columns["serial"];
                        var e = new DataGridViewSortCompareEventArgs(serial, grid.Rows[0].Cells[serial.Index].Value, grid.Rows[2].Cells[serial.Index].Value, 0, 2);
                        Ui.Call(f, "gridPokaz_SortCompare", grid, e);
                        Assert.Equal("100001", Convert.ToString(grid.Rows[0].Cells[serial.Index].Value));
                        Assert.True(e.Handled);
                    }
                });
            }
            finally
            {
                System.IO.File.WriteAllText(MainVar.GetConfPath(), cfg);
                Config.Reload();
                PeriodReadings(day, false);
            }
        }

        // With fixed dates, the timed period view and both its times, left in a scheme window, come back in the next one.
        [Fact]
        public void FixedTimedPeriodIsRestoredInTheNextSchemeWindow()
        {
            Ui.ViewerLogin();
            Config.Instance.Save(); // closing the window saves the config: it is put back afterwards
            string cfg = System.IO.File.ReadAllText(MainVar.GetConfPath());
            Config.Instance.fixDT = Config.Instance.saveWins = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        var tc = Ui.Field<KryptonNavigator>(vf, "TC");
                        tc.SelectedPage = Ui.Field<KryptonPage>(vf, "tabMeterage");
                        var f = (fViewMeterage)tc.SelectedPage.Tag;
                        Ui.Field<ComboBox>(f, "cbPokaz").SelectedIndex = 3;
                        Ui.Field<SelectTime>(f, "stmDate1").Value = new TimeSpan(10, 0, 0);
                        Ui.Field<SelectTime>(f, "stmDate2").Value = new TimeSpan(15, 30, 0);
                        Ui.Call(vf, "ViewF_FormClosed", vf, new FormClosedEventArgs(CloseReason.UserClosing));
                    }
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        var tc = Ui.Field<KryptonNavigator>(vf, "TC");
                        tc.SelectedPage = Ui.Field<KryptonPage>(vf, "tabMeterage");
                        var f = (fViewMeterage)tc.SelectedPage.Tag;
                        Assert.Equal(3, Ui.Field<ComboBox>(f, "cbPokaz").SelectedIndex);
                        Assert.Equal(new[] { new TimeSpan(10, 0, 0), new TimeSpan(15, 30, 0) },
                            new[] { Ui.Field<SelectTime>(f, "stmDate1").Value, Ui.Field<SelectTime>(f, "stmDate2").Value });
                    }
                });
            }
            finally
            {
                System.IO.File.WriteAllText(MainVar.GetConfPath(), cfg);
                Config.Reload();
            }
        }

        // The daily graph (text view) lists the point's half-hour values of the day, slot by slot.
        [Fact]
        public void DailyGraphListsTheHalfHoursOfTheDay()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 2, 4);
            Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', i, 1, i * 0.5, i * 0.5, i * 0.5, 100, 0 from generate_series(1, 48) i", day);
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        var tree = Ui.Field<TreeControl>(vf, "Tree");
                        tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).Single(n => n.TypeDenom == "FIDER" && n.IdReal == 1), true);
                        var tc = Ui.Field<KryptonNavigator>(vf, "TC");
                        tc.SelectedPage = Ui.Field<KryptonPage>(vf, "tabDailyGr");
                        var f = (fViewGr)tc.SelectedPage.Tag;
                        Ui.Field<KryptonNavigator>(f, "TCSut").SelectedPage = Ui.Field<KryptonPage>(f, "tabSutTxt");
                        Ui.Field<DateTimePicker>(f, "dtSutBeg").Value = day;
                        Ui.Field<DateTimePicker>(f, "dtSutEnd").Value = day;
                        Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
                        var rows = Ui.Field<DataGridView>(f, "gridSut").Rows.Cast<DataGridViewRow>().Take(48).ToList();
                        Assert.Equal(48, rows.Count);
                        Assert.Equal("23:30-24:00", Convert.ToString(rows[47].Cells[0].Value));
                        for (int i = 0; i < 48; i++)
                            Assert.Equal((i + 1) * 0.5, double.Parse(Convert.ToString(rows[i].Cells[1].Value), System.Globalization.CultureInfo.InvariantCulture), 6);
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            }
        }
    }
}

extern alias viewer;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using Xunit;
using viewer::ARM;

namespace Tests
{
    /// <summary>
    /// The viewer's scheme window tabs for quality values, database reports and the RP balance,
    /// and printing, opened the way the menus open them; checked against the DB, the grid or a file.
    /// </summary>
    [Collection("programs")]
    public class ViewerTabTests
    {
        /// <summary>MainW shown (without its start-up, which the login made), then «Учет» opens a scheme window, whose tabs load as they are shown.</summary>
        static ViewForm OpenScheme(MainW w)
        {
            MainVar.mainForm = w;
            Config.Instance.cbTreeValue = 0; // all points
            Ui.ShowWithoutLoad(w, "MainW_Load");
            Ui.Call(w, "ShowNewForm", w, EventArgs.Empty);
            Application.DoEvents();
            return w.MdiChildren.OfType<ViewForm>().Single();
        }

        /// <summary>Selects the points in the scheme tree (the last one becomes current).</summary>
        static void SelectPoints(ViewForm vf, params int[] ids)
        {
            var tree = Ui.Field<TreeControl>(vf, "Tree");
            var nodes = Flat<ViewTreeNode>(tree.SchemeTree.Nodes).Where(n => n.TypeDenom == "FIDER").ToList();
            tree.MWSchemeTree.ClearSelNodes();
            foreach (int id in ids)
                tree.MWSchemeTree.SelectNode(nodes.Single(n => n.IdReal == id), id == ids.Last());
        }

        /// <summary>A calculated point «Test RP» = point 1 A+ minus point 2 A+ (its formula and point) in the calculated-data tree: its node.</summary>
        static int AddTestRP(out int formula, out int rp)
        {
            formula = Convert.ToInt32(Jobs.Sql("insert into t_formula (idformula, nameformula) select coalesce(max(idformula), 0) + 1, 'Test RP' from t_formula returning idformula"));
            rp = Convert.ToInt32(Jobs.Sql("insert into t_fiders (namefider, idformula) values ('Test RP', @p0) returning idfiders", formula));
            Jobs.Sql("insert into t_formula_member (idformula, idfiders, dr, sign) values (@p0, 1, 1, '+'), (@p0, 2, 1, '-')", formula);
            return Convert.ToInt32(Jobs.Sql("insert into t_conftree (typedenom, nodename, objref) values ('CALCDATA', 'Test RP', @p0) returning idnode", rp));
        }

        /// <summary>MainW shown (without its start-up), then «Анализ РП» opens the RP balance window with the calculated point's tree node selected; its balance tab.</summary>
        static fViewBalanceRP OpenBalanceRP(MainW w, int node)
        {
            MainVar.mainForm = w;
            Ui.ShowWithoutLoad(w, "MainW_Load");
            Ui.Call(w, "mnBalRP_Click", w, EventArgs.Empty);
            Application.DoEvents();
            var vf = w.MdiChildren.OfType<ViewFormRP>().Single();
            var tree = vf.trvCalcData;
            tree.ClearSelNodes();
            tree.SelectNode(Flat<TreeNode>(tree.Nodes).Single(n => n.Name == node.ToString()), true);
            return (fViewBalanceRP)Ui.Field<KryptonNavigator>(vf, "TC").SelectedPage.Tag;
        }

        static System.Collections.Generic.IEnumerable<T> Flat<T>(TreeNodeCollection nodes) where T : TreeNode
        {
            foreach (T n in nodes)
            {
                yield return n;
                foreach (var c in Flat<T>(n.Nodes)) yield return c;
            }
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts through one control made on the first UI
        /// thread of the process; each test has its own UI thread, so a background worker's end is
        /// posted through the tab's own form, as on the program's one UI thread.
        /// </summary>
        sealed class PostTo : SynchronizationContext
        {
            readonly Control c;
            public PostTo(Control c) { this.c = c; }
            public override void Post(SendOrPostCallback d, object state) { c.BeginInvoke(d, state); }
        }

        static string Num(object v)
        {
            return Convert.ToDouble(v).ToString(CultureInfo.InvariantCulture);
        }

        // A quality tab lists each point's moments with the value of each parameter in its column.
        [Fact]
        public void QualityTabShowsTheValuesOfEachParameter()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 1);
            Jobs.Sql("delete from d_quality where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            foreach (int p in new[] { 1, 2 })
                Jobs.Sql("select addtoquality(@p0, @p1, 1, 10.5), addtoquality(@p0, @p1, 3, 2.25), addtoquality(@p0, @p2, 1, 21), addtoquality(@p0, @p2, 3, 4.5)",
                    p, day.AddHours(10), day.AddHours(11));
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        SelectPoints(vf, 1, 2);
                        var tc = Ui.Field<KryptonNavigator>(vf, "TC");
                        foreach (string tab in new[] { "tabQuality", "tabQuality_heat" })
                        {
                            var page = Ui.Field<KryptonPage>(vf, tab);
                            if (!tc.Pages.Contains(page)) tc.Pages.Add(page); // the heat tab is shown for resource 4
                            tc.SelectedPage = page;
                            var f = (fViewEnergyParams_heat)page.Tag;
                            Ui.Field<DateTimePicker>(f, "dtParamBeg").Value = day;
                            Ui.Field<DateTimePicker>(f, "dtParamEnd").Value = day;
                            Ui.Call(f, "timRefresh_Tick", f, EventArgs.Empty);
                            var rows = Ui.Field<DataGridView>(f, "gridParam").Rows.Cast<DataGridViewRow>()
                                .Select(r => string.Join(" ", Convert.ToDateTime(r.Cells["dt"].Value).Hour, Num(r.Cells["f1"].Value), Num(r.Cells["f2"].Value))).ToList();
                            Assert.Equal(new[] { "10 10.5 2.25", "11 21 4.5", "10 10.5 2.25", "11 21 4.5" }, rows);
                        }
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_quality where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            }
        }

        // A database report tab on a template of points' codes and half-hour values (seeded tab 1 on
        // maket 2's template) shows one line per chosen point with the day's 48 values.
        [Fact]
        public void ReportTabWritesALinePerPointWithItsHalfHours()
        {
            Ui.ViewerLogin();
            Assert.Equal(new[] { "Profile", HalfHoursLine(1), HalfHoursLine(2) }, ReportTabLines(new DateTime(2031, 3, 2)));
        }

        // A report tab whose template shows a node parameter (EC_CustomerIDP reads the point's
        // CustomerID) shows a value stored without a date, and the rest of the report.
        [Fact]
        public void ReportTabShowsAnUndatedNodeParameter()
        {
            Ui.ViewerLogin();
            Action clean = () => Jobs.Sql("delete from t_nodeparam where paramdenom = 'CustomerID'; delete from sp_typenodeparam where paramdenom = 'CustomerID'; update ms_template set templatemaket = replace(templatemaket, '<EC_CustomerIDP/>;', '') where idmaket = 2");
            clean();
            Jobs.Sql("insert into sp_typenodeparam (paramdenom, nameparam, paramtype) values ('CustomerID', 'Customer', 'STR'); insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (3, 'CustomerID', 'A1', null)");
            Jobs.Sql("update ms_template set templatemaket = replace(templatemaket, '<EIC/>;', '<EIC/>;<EC_CustomerIDP/>;') where idmaket = 2");
            try
            {
                var lines = ReportTabLines(new DateTime(2031, 3, 3));
                Assert.Equal(new[] { "Profile", HalfHoursLine(1).Insert(17, "A1;"), HalfHoursLine(2).Insert(17, ";") }, lines);
            }
            finally
            {
                clean();
            }
        }

        // A report tab of a stored report that takes the chosen points (r_choosefid) lists only the points chosen in the scheme.
        [Fact]
        public void ReportGridOfAChoosingReportListsTheChosenPoints()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 4);
            Action clean = () => Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1; update rep_report set r_choosefid = 0 where r_id = 1", day, day.AddDays(1));
            clean();
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select p, @p0 + (i - 1) * interval '30 minutes', i, 1, 1, 1, 1, 100, 0 from generate_series(1, 48) i, generate_series(1, 2) p; update rep_report set r_choosefid = 1 where r_id = 1", day);
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        SelectPoints(vf, 2);
                        using (var f = new ReportGrid(Ui.Field<DM>(vf, "dm"), 1, w, vf))
                        {
                            Ui.Field<DateTimePicker>(f, "dtpDateB").Value = day;
                            Ui.Field<DateTimePicker>(f, "dtpDateE").Value = day;
                            Ui.Call(f, "btnExec_Click", f, EventArgs.Empty);
                            var names = Ui.Field<DataGridView>(f, "reportDataGridView").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).Where(s => s != "").ToArray();
                            Assert.Equal(new[] { "Feeder 2" }, names);
                        }
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        /// <summary>The line of point p in the report tab: its code and the 48 half-hours of p * i, then the two empty ones.</summary>
        static string HalfHoursLine(int p)
        {
            return string.Join(";", new[] { "62Z00000000000" + p + p }.Concat(Enumerable.Range(1, 48).Select(i => (i * p).ToString("0.00000", CultureInfo.InvariantCulture))).Concat(new[] { "-", "-" }));
        }

        /// <summary>Gives points 1 and 2 the half-hours p * i on the day, shows the seeded report tab 1 for them on the
        /// day and returns its lines.</summary>
        static string[] ReportTabLines(DateTime day)
        {
            string[] lines = null;
            Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select p, @p0 + (i - 1) * interval '30 minutes', i, 1, i * p, i * p, i * p, 100, 0 from generate_series(1, 48) i, generate_series(1, 2) p", day);
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var vf = OpenScheme(w);
                        SelectPoints(vf, 1, 2);
                        var tc = Ui.Field<KryptonNavigator>(vf, "TC");
                        tc.SelectedPage = tc.Pages.Cast<KryptonPage>().Single(p => p.Name == "1");
                        var f = (fViewHtmlTable)tc.SelectedPage.Tag;
                        Ui.Field<DateTimePicker>(f, "dtpBegin").Value = day;
                        var refresh = Ui.Field<Control>(f, "btnRefresh");
                        SynchronizationContext.SetSynchronizationContext(new PostTo(f));
                        Ui.Call(f, "btnRefresh_Click", refresh, EventArgs.Empty);
                        for (int i = 0; i < 600 && !refresh.Enabled; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Assert.True(refresh.Enabled);
                        lines = Ui.Field<object>(f, "result").ToString().Split(new[] { "<br />" }, StringSplitOptions.None).Select(l => l.Trim()).Where(l => l != "").ToArray();
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            }
            return lines;
        }

        // RP balance (Работа › Анализ РП): with refreshes only on a press, the tab's own Refresh shows
        // the members of a calculated point "point 1 A+ minus point 2 A+" with their sums over two days.
        [Fact]
        public void RpBalanceOwnRefreshShowsTheMembersSums()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 4);
            int node = AddTestRP(out int formula, out int rp);
            Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(2));
            // point 1: 1.0 a half-hour (96 over two days), point 2: 0.25 (24)
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select p, @p0 + (i - 1) * interval '30 minutes', (i - 1) % 48 + 1, 1, 1.0 / (p * p), 1.0 / (p * p), 1.0 / (p * p), 100, 0 from generate_series(1, 96) i, generate_series(1, 2) p", day);
            bool refreshOnly = Config.Instance.btRefreshOnly;
            Config.Instance.btRefreshOnly = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var f = OpenBalanceRP(w, node);
                        var vf = w.MdiChildren.OfType<ViewFormRP>().Single();
                        Ui.Field<ComboBox>(f, "cbPeriodPotr").SelectedIndex = 2;
                        Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value = day;
                        Ui.Field<DateTimePicker>(f, "dtPotrEnd").Value = day.AddDays(1);
                        var grid = Ui.Field<DataGridView>(f, "grdBalance");
                        Func<string[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value, CultureInfo.InvariantCulture)))).ToArray();
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
                        var before = rows();
                        Ui.Call(f, "btnRefresh_Click_1", f, EventArgs.Empty);
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
                        Assert.Empty(before);
                        var own = rows();
                        Assert.Equal(new[] { "Test RP||(+) Отдача|", "|Feeder 1|(+) A+|96", "|Feeder 2|(-) A+|24" }, own);
                        grid.Rows.Clear();
                        w.MDIActiveForm = vf;
                        Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
                        Assert.Equal(own, rows());
                    }
                });
            }
            finally
            {
                Config.Instance.btRefreshOnly = refreshOnly;
                Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(2));
                Jobs.Sql("delete from t_conftree where idnode = @p0; delete from t_formula_member where idformula = @p1; delete from t_fiders where idfiders = @p2; delete from t_formula where idformula = @p1", node, formula, rp);
            }
        }

        // RP balance of two calculated points whose formulas hold each other: the refresh ends and lists the members' sums.
        [Fact]
        public void RpBalanceOfTwoPointsHoldingEachOtherEnds()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 10);
            int fa = Convert.ToInt32(Jobs.Sql("insert into t_formula (idformula, nameformula) select coalesce(max(idformula), 0) + 1, 'Test RP A' from t_formula returning idformula"));
            int fb = Convert.ToInt32(Jobs.Sql("insert into t_formula (idformula, nameformula) select coalesce(max(idformula), 0) + 1, 'Test RP B' from t_formula returning idformula"));
            int a = Convert.ToInt32(Jobs.Sql("insert into t_fiders (namefider, idformula) values ('Test RP A', @p0) returning idfiders", fa));
            int b = Convert.ToInt32(Jobs.Sql("insert into t_fiders (namefider, idformula) values ('Test RP B', @p0) returning idfiders", fb));
            Jobs.Sql("insert into t_formula_member (idformula, idfiders, dr, sign) values (@p0, 1, 1, '+'), (@p0, @p3, 1, '+'), (@p1, 2, 1, '+'), (@p1, @p2, 1, '+')", fa, fb, a, b);
            int node = Convert.ToInt32(Jobs.Sql("insert into t_conftree (typedenom, nodename, objref) values ('CALCDATA', 'Test RP A', @p0) returning idnode", a));
            Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select p, @p0 + (i - 1) * interval '30 minutes', i, 1, 1.0 / p, 1.0 / p, 1.0 / p, 100, 0 from generate_series(1, 48) i, generate_series(1, 2) p", day);
            bool refreshOnly = Config.Instance.btRefreshOnly;
            Config.Instance.btRefreshOnly = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        var f = OpenBalanceRP(w, node);
                        Ui.Field<ComboBox>(f, "cbPeriodPotr").SelectedIndex = 0;
                        Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value = day;
                        Ui.Call(f, "btnRefresh_Click_1", f, EventArgs.Empty);
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
                        var grid = Ui.Field<DataGridView>(f, "grdBalance");
                        // the members one level deeper each time, down to the level limit
                        var rows = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value, CultureInfo.InvariantCulture)).Where(v => v != ""))).ToArray();
                        Assert.Equal(new[] { "Test RP A|(+) Отдача", "Feeder 1|(+) A+|48", "Test RP B|(+) Отдача", "Feeder 2|(+) A+|24" }, rows.Take(4).ToArray());
                    }
                });
            }
            finally
            {
                Config.Instance.btRefreshOnly = refreshOnly;
                Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
                Jobs.Sql("delete from t_conftree where idnode = @p0; delete from t_formula_member where idformula in (@p1, @p2); delete from t_fiders where idfiders in (@p3, @p4); delete from t_formula where idformula in (@p1, @p2)", node, fa, fb, a, b);
            }
        }

        // RP balance by dates («По датам») in the incomplete-data view: each day's column of a member shows that day's sum.
        [Fact]
        public void RpBalanceByDatesShowsEachDaysSumOfAMember()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 8);
            int node = AddTestRP(out int formula, out int rp);
            Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(2));
            // point 1: 1.0 a half-hour on the first day (48), 2.0 on the second (96); point 2: a quarter of that
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select p, @p0 + (i - 1) * interval '30 minutes', (i - 1) % 48 + 1, 1, ((i - 1) / 48 + 1) / (p * p)::numeric, ((i - 1) / 48 + 1) / (p * p)::numeric, ((i - 1) / 48 + 1) / (p * p)::numeric, 100, 0 from generate_series(1, 96) i, generate_series(1, 2) p", day);
            bool refreshOnly = Config.Instance.btRefreshOnly;
            Config.Instance.btRefreshOnly = true;
            try
            {
                Ui.Run(() =>
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU"); // the day columns are matched by their dd.MM.yyyy text, as in the program's locale
                    using (var w = new MainW())
                    {
                        var f = OpenBalanceRP(w, node);
                        Ui.Field<ComboBox>(f, "cbPeriodPotr").SelectedIndex = 2;
                        Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value = day;
                        Ui.Field<DateTimePicker>(f, "dtPotrEnd").Value = day.AddDays(1);
                        Ui.Field<ComboBox>(f, "cbFullD").SelectedIndex = 1;
                        Ui.Field<CheckBox>(f, "cbUseDt").Checked = true;
                        Ui.Call(f, "btnRefresh_Click_1", f, EventArgs.Empty);
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(50); }
                        var grid = Ui.Field<DataGridView>(f, "grdBalance");
                        Func<string, string> days = name => string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == name))
                            .SelectMany(r => new[] { day, day.AddDays(1) }.Select(d => Num(r.Cells[d.ToString("dd.MM.yyyy") + "_val"].Value))));
                        Assert.Equal("48 96", days("Feeder 1"));
                        Assert.Equal("12 24", days("Feeder 2"));
                    }
                });
            }
            finally
            {
                Config.Instance.btRefreshOnly = refreshOnly;
                Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(2));
                Jobs.Sql("delete from t_conftree where idnode = @p0; delete from t_formula_member where idformula = @p1; delete from t_fiders where idfiders = @p2; delete from t_formula where idformula = @p1", node, formula, rp);
            }
        }

        // Print on the limits window (two exceedances listed) goes to the default printer, here the
        // cups-pdf queue that .ci/run sets up, which writes the pages as a PDF into ~/PDF: its text
        // holds every visible cell of both rows.
        [Fact]
        public void PrintOfTheLimitsWindowWritesAPdf()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 6);
            string outDir = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            var before = System.IO.Directory.Exists(outDir) ? System.IO.Directory.GetFiles(outDir) : new string[0];
            Jobs.ClearDay(1, day, 1);
            // 07:00 and 07:30 are in the peak zone (limit 30): 43 and 54.5 kW are over it
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 15, 1, 21.5, 21.5, 21.5, 100, 0), (1, @p1, 16, 1, 27.25, 27.25, 27.25, 100, 0)", day.AddHours(7), day.AddHours(7.5));
            string[] cells = null;
            try
            {
                Ui.Run(() =>
                {
                    using (var w = new MainW())
                    {
                        MainVar.mainForm = w;
                        Ui.ShowWithoutLoad(w, "MainW_Load");
                        Ui.Call(w, "mnLimits_Click", w, EventArgs.Empty);
                        Application.DoEvents();
                        var f = w.MdiChildren.OfType<fViewLimits>().Single();
                        Ui.Call(f, "fViewLimits_Activated", f, EventArgs.Empty);
                        var tree = Ui.Field<viewer::MWControls.MWTreeView>(f, "tvFidersTree");
                        tree.ExpandAll();
                        tree.SelectNode(Flat<ViewTreeNode>(tree.Nodes).First(n => n.TypeDenom == "FIDER" && n.IdReal == 1), true);
                        Ui.Field<DateTimePicker>(f, "dtBeginEx").Value = day;
                        Ui.Field<DateTimePicker>(f, "dtEndEx").Value = day;
                        Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                        var grid = Ui.Field<DataGridView>(f, "grdLimitsEx");
                        Assert.Equal(2, grid.Rows.Count);
                        grid.AutoResizeColumns(); // each column as wide as its text, as a double click on its border makes it
                        cells = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Where(c => c.OwningColumn.Visible).Select(c => Convert.ToString(c.FormattedValue)).ToArray();
                        Ui.Call(w, "mnPrint_Click", w, EventArgs.Empty);
                    }
                }, 60, d => d.DialogResult = DialogResult.OK);
                string pdf = null;
                for (int i = 0; i < 100 && pdf == null; i++, Thread.Sleep(300))
                    pdf = System.IO.Directory.Exists(outDir) ? System.IO.Directory.GetFiles(outDir).Except(before).FirstOrDefault() : null;
                Assert.NotNull(pdf);
                var psi = new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
                string text;
                using (var p = System.Diagnostics.Process.Start(psi)) text = p.StandardOutput.ReadToEnd();
                Assert.All(cells, c => Assert.Contains(c, text));
                System.IO.File.Delete(pdf);
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
            }
        }
    }
}

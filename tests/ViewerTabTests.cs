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
            var nodes = Flat(tree.SchemeTree.Nodes).Where(n => n.TypeDenom == "FIDER").ToList();
            tree.MWSchemeTree.ClearSelNodes();
            foreach (int id in ids)
                tree.MWSchemeTree.SelectNode(nodes.Single(n => n.IdReal == id), id == ids.Last());
        }

        static System.Collections.Generic.IEnumerable<ViewTreeNode> Flat(TreeNodeCollection nodes)
        {
            foreach (ViewTreeNode n in nodes)
            {
                yield return n;
                foreach (var c in Flat(n.Nodes)) yield return c;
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
        // maket 1's template) writes one line per chosen point with the day's 48 values.
        [Fact]
        public void ReportTabWritesALinePerPointWithItsHalfHours()
        {
            Ui.ViewerLogin();
            var day = new DateTime(2031, 3, 2);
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
                        var lines = Ui.Field<object>(f, "result").ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        Func<int, string> line = p => string.Join(";", new[] { "62Z00000000000" + p + p }.Concat(Enumerable.Range(1, 48).Select(i => (i * p).ToString("0.00000", CultureInfo.InvariantCulture))).Concat(new[] { "-", "-" }));
                        Assert.Equal(new[] { "Profile", line(1), line(2) }, lines);
                    }
                });
            }
            finally
            {
                Jobs.Sql("delete from d_gr30 where idfiders in (1, 2) and dt >= @p0 and dt < @p1", day, day.AddDays(1));
            }
        }
    }
}

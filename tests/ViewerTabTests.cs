extern alias viewer;
using System;
using System.Globalization;
using System.Linq;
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
    }
}

extern alias viewer;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using Xunit;
using viewer::ARM;

namespace Tests
{
    /// <summary>
    /// The viewer's menu and toolbar jobs (MainW's handlers) and the scheme window's tree jobs, with
    /// the login's state made in process; checked against the DB, Arm.cfg or the grid shown.
    /// </summary>
    [Collection("programs")]
    public class ViewerMenuTests
    {
        static void Viewer(Action<MainW> job, Action<Form> answer = null)
        {
            Ui.ViewerLogin();
            Ui.Run(() =>
            {
                using (var w = new MainW())
                {
                    MainVar.mainForm = w;
                    job(w);
                }
            }, 90, answer);
        }

        /// <summary>The scheme window of «Учет» (ShowNewForm), loaded and made the active window.</summary>
        static ViewForm OpenScheme(MainW w)
        {
            Config.Instance.cbTreeValue = 0;
            Ui.Call(w, "ShowNewForm", w, EventArgs.Empty);
            var vf = w.MdiChildren.OfType<ViewForm>().Last();
            Ui.Call(vf, "ViewF_Load", vf, EventArgs.Empty);
            Ui.Call(vf, "ViewF_Activated", vf, EventArgs.Empty);
            return vf;
        }

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (var c in Nodes(n.Nodes)) yield return c;
            }
        }

        static int[] Points(ViewForm vf)
        {
            return Nodes(Ui.Field<TreeControl>(vf, "Tree").SchemeTree.Nodes).OfType<ViewTreeNode>().Where(n => n.TypeDenom == "FIDER").Select(n => n.IdReal).OrderBy(i => i).ToArray();
        }

        static void SelectPoint(ViewForm vf, int id)
        {
            var tree = Ui.Field<TreeControl>(vf, "Tree");
            tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).OfType<ViewTreeNode>().Single(n => n.TypeDenom == "FIDER" && n.IdReal == id), true);
        }

        /// <summary>Lets the window's timers and messages run until the condition holds.</summary>
        static bool Until(Func<bool> done, int seconds = 15)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
                if (done()) return true;
            }
            return false;
        }

        static double Num(object v) => double.Parse(Convert.ToString(v, CultureInfo.InvariantCulture).Replace(',', '.'), CultureInfo.InvariantCulture);

        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        static Control Find(Control root, Func<Control, bool> match) => Controls(root).First(match);

        static IEnumerable<Control> Controls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in Controls(c)) yield return d;
            }
        }

        // B20, B19: «О программе» shows the program, the DB version and the user; «Скада» the last half-hour of each point.
        [Fact]
        public void AboutAndScadaShowTheirData()
        {
            DateTime next = DateTime.Today.AddDays(3);
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 1, 1, 123.25, 123.25, 123.25, 100, 0)", next);
            var seen = new List<string>();
            try
            {
                Viewer(w =>
                {
                    Ui.Call(w, "mnAbout_Click", w, EventArgs.Empty);
                    Ui.Call(w, "mntestScada_Click", w, EventArgs.Empty);
                }, f =>
                {
                    if (f is AboutW)
                        seen.Add(string.Join("|", Controls(f).Select(c => c.Text)));
                    else
                    {
                        var g = Controls(f).OfType<DataGridView>().Single();
                        seen.Add(string.Join("|", g.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToInt32(r.Cells["dr"].Value) == 1)
                            .Select(r => r.Cells["namefider"].Value + " " + Num(r.Cells["val"].Value))));
                    }
                    f.Close();
                });
                Assert.Equal(2, seen.Count);
                Assert.Contains(MainVar.DB_VERS, seen[0]);
                Assert.Contains("admin", seen[0]);
                Assert.Contains("Feeder 1 123.25", seen[1]);
            }
            finally
            {
                Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt = @p0", next);
            }
        }

        // B17: the legend button of a scheme window shows the colour of each data kind.
        [Fact]
        public void ColourLegendShowsTheDataKinds()
        {
            Viewer(w =>
            {
                OpenScheme(w);
                Ui.Call(w, "btLegend_Click", w, EventArgs.Empty);
                var grid = Controls(Open<viewer::ARM.ViewForms.ColorLegend>()).OfType<DataGridView>().Single();
                Assert.Equal(11, grid.Rows.Count);
                Assert.Equal(viewer::ARM.Properties.CommonResource.RCodeManual, grid.Rows[3].Cells[0].Value);
                Assert.Equal(MainVar.Rcode2Color(MainVar.Rcode.Manual), grid.Rows[3].Cells[0].Style.BackColor);
            });
        }

        // B11: «Конфигурация АРМ» writes the changed setting into Arm.cfg.
        [Fact]
        public void SettingsAreWrittenToTheConfigFile()
        {
            string old = Config.Instance.AdvertFileName;
            try
            {
                Viewer(w => Ui.Call(w, "mnOptions_Click", w, EventArgs.Empty), f =>
                {
                    var grid = Controls(f).OfType<DataGridView>().Single();
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "AdvertFileName").Cells[1].Value = "advert-h001b.txt";
                    ((Button)Find(f, c => c is Button && c.Text == "OK")).PerformClick();
                });
                Assert.Equal("advert-h001b.txt", Config.Instance.AdvertFileName);
                Assert.Contains("<AdvertFileName>advert-h001b.txt</AdvertFileName>", File.ReadAllText(MainVar.GetConfPath()));
            }
            finally
            {
                Config.Instance.AdvertFileName = old;
                Config.Instance.Save();
            }
        }

        // B13: a language chosen in «Язык программы» is kept and the windows opened after it speak it.
        [Fact]
        public void LanguageChosenInTheMenuIsUsed()
        {
            string old = Config.Instance.activeLanguage;
            try
            {
                Viewer(w =>
                {
                    Config.Instance.activeLanguage = "en";
                    var menu = Ui.Field<ToolStripMenuItem>(w, "mnAppLang");
                    new LangMenu(() => Ui.Call(w, "SetLang")).CreateLangMenu(menu, LangMenu.LangType.Module);
                    menu.DropDownItems.Cast<ToolStripMenuItem>().Single(i => (string)i.Tag == "uk").PerformClick();
                    Assert.Equal("uk", Config.Instance.activeLanguage);
                    Assert.True(menu.DropDownItems.Cast<ToolStripMenuItem>().Single(i => (string)i.Tag == "uk").Checked);
                    Ui.Call(w, "mnUnbalanceAnalysis_Click", w, EventArgs.Empty);
                    Assert.Equal("Аналіз небалансу", w.MdiChildren.Last().Text);
                });
            }
            finally
            {
                Config.Instance.activeLanguage = old;
                MainVar.SetLanguage(old);
            }
        }

        // A15, B14: «Обновить данные» reads the active window's data again; «Циклическое обновление» moves it to
        // today and refreshes it at once and then by the timer.
        [Fact]
        public void RefreshAndCyclicRefreshReadTheDataAgain()
        {
            var day = new DateTime(2031, 2, 5);
            Jobs.ClearDay(1, day, 1);
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', i, 1, 1, 1, 1, 100, 0 from generate_series(1, 48) i", day);
            double today = Convert.ToDouble(Jobs.Sql("select sum(real_val) from d_gr30 where idfiders = 1 and dr = 1 and dt >= current_date and dt < current_date + 1"));
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    SelectPoint(vf, 1);
                    var f = (fViewConsumption)vf.TC.SelectedPage.Tag;
                    var grid = Ui.Field<DataGridView>(f, "gridPotr");
                    Func<double> sum = () => grid.Rows.Count == 1 ? Num(grid.Rows[0].Cells["real_val"].Value) : -1;
                    Ui.Field<ComboBox>(f, "cbPeriodPotr").SelectedIndex = 0;
                    Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value = day;
                    Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                    Assert.True(Until(() => sum() == 48), "refresh: " + sum());
                    Jobs.Sql("update d_gr30 set val = 2, real_val = 2, real_val2 = 2 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
                    Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                    Assert.True(Until(() => sum() == 96), "refresh again: " + sum());

                    w.mnTimeRefresh.Checked = true;
                    Ui.Call(w, "mnTimeRefresh_Click", w.mnTimeRefresh, EventArgs.Empty);
                    Assert.Equal(DateTime.Today, Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value.Date);
                    Assert.True(Until(() => Math.Abs(sum() - today) < 0.01), "cyclic: " + sum() + " " + today);
                    Assert.True(w.RefreshTimer.Enabled);
                    Assert.False(w.mnRefresh.Enabled);
                    w.mnTimeRefresh.Checked = false;
                    Ui.Call(w, "mnTimeRefresh_Click", w.mnTimeRefresh, EventArgs.Empty);
                    Assert.False(w.RefreshTimer.Enabled);
                });
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
            }
        }

        // A2: a tree filter on a node parameter leaves the points that have the ticked value; editing it
        // changes the value, deleting it brings the whole tree back.
        [Fact]
        public void TreeFilterIsAddedEditedAndDeleted()
        {
            Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (3, 'USE_MANUAL', '0', '2024-01-01')");
            string tick = "1";
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    Ui.Call(vf, "btAddFilter_Click", vf, EventArgs.Empty);
                    Assert.Equal(new[] { 3 }, Points(vf));
                    tick = "0";
                    Ui.Call(vf, "btEditFilter_Click", vf, EventArgs.Empty);
                    Assert.Equal(new[] { 1 }, Points(vf));
                    Ui.Call(vf, "btDelFilter_Click", vf, EventArgs.Empty);
                    Assert.Equal(new[] { 1, 2, 3 }, Points(vf));
                }, f =>
                {
                    var tf = (TreeFilter)f;
                    Ui.Field<ComboBox>(tf, "cbType").SelectedValue = "FIDER";
                    Ui.Field<ComboBox>(tf, "cbParam").SelectedValue = "USE_MANUAL";
                    var values = Ui.Field<CheckedListBox>(tf, "lbVal");
                    for (int i = 0; i < values.Items.Count; i++)
                        values.SetItemChecked(i, values.Items[i].ToString() == tick);
                    Ui.Call(tf, "BtOK_Click", tf, EventArgs.Empty);
                });
            }
            finally
            {
                Jobs.Sql("delete from t_nodeparam where idnode = 3 and paramdenom = 'USE_MANUAL'");
            }
        }

        // A12: «Свойства» saves a point's name (FiderMeterNode) and another node's name (addNode); an empty name is refused.
        [Fact]
        public void NodePropertiesSaveTheName()
        {
            string name = "Feeder 1";
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    var tree = Ui.Field<TreeControl>(vf, "Tree");
                    foreach (string node in new[] { "3", "2", "2" })
                    {
                        tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).Single(n => n.Name == node), true);
                        name = node == "3" ? "Feeder 1 renamed" : name == "" ? "Substation 1 renamed" : "";
                        Ui.Call(vf, "toolStripMenuItem1_Click", vf, EventArgs.Empty);
                        if (name == "") Assert.Equal("Substation 1", Jobs.Sql("select nodename from t_conftree where idnode = 2"));
                    }
                }, f =>
                {
                    if (f is FiderMeterNode)
                    {
                        var fider = Controls(f).OfType<addFider>().Single();
                        Ui.Field<Control>(fider, "edName").Text = name;
                        Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
                    }
                    else if (f is viewer::ARM.Common.addNode)
                    {
                        Ui.Field<TextBox>(f, "txtName").Text = name;
                        Ui.Call(f, "btOk_Click", f, EventArgs.Empty);
                        if (name == "") f.Close();
                    }
                    else f.Close();
                });
                Assert.Equal("Feeder 1 renamed", Jobs.Sql("select namefider from t_fiders where idfiders = 1"));
                Assert.Equal("Feeder 1 renamed", Jobs.Sql("select nodename from t_conftree where idnode = 3"));
                Assert.Equal("Substation 1 renamed", Jobs.Sql("select nodename from t_conftree where idnode = 2"));
            }
            finally
            {
                Jobs.Sql("update t_fiders set namefider = 'Feeder 1' where idfiders = 1; update t_conftree set nodename = 'Feeder 1' where idnode = 3; update t_conftree set nodename = 'Substation 1' where idnode = 2");
            }
        }
    }
}

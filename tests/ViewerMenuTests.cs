/*
 * Drives the viewer's main window and its child windows in process, one xunit fact per menu or
 * toolbar job, and checks each result against the database, Arm.cfg or the grid shown. Each fact
 * seeds its rows through Jobs.Sql and runs a job on a fresh MainW through Viewer. Any dialog the
 * job raises goes to an answer callback, which fills it in and closes or confirms it. Recursive
 * helpers walk tree nodes and control trees, pick points and poll with message pumping.
 * Config.Instance settings, MainVar statics and seeded rows are shared by every fact, so each fact
 * restores or deletes them in its finally block, and the "programs" collection keeps these facts
 * from running in parallel with the others in it.
 */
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
        /// <summary>
        /// Logs in first, then hands Ui.Run the job and the answer callback. The facts use the
        /// callback to fill in and close each dialog that the job raises.
        /// </summary>
        static void Viewer(Action<MainW> job, Action<Form> answer = null)
        {
            Ui.ViewerLogin();
            Ui.Run(() =>
            {
                // The window is disposed when the job returns, so each Viewer call starts from a
                // new MainW with nothing left open by an earlier fact.
                using (var w = new MainW())
                {
                    // Set before the job runs, so that code reading MainVar.mainForm finds this
                    // window rather than one left over from an earlier fact.
                    MainVar.mainForm = w;
                    job(w);
                }
            }, 90, answer);
        }

        /// <summary>The scheme window of «Учет» (ShowNewForm), loaded and made the active window.</summary>
        static ViewForm OpenScheme(MainW w)
        {
            // Reset before every scheme window is opened, so the tree setting an earlier fact left
            // in Config.Instance cannot change which tree this window builds.
            Config.Instance.cbTreeValue = 0;
            Ui.Call(w, "ShowNewForm", w, EventArgs.Empty);
            // The handler adds a new MDI child, and a job may already have opened another
            // ViewForm, so the last one is the window just made.
            var vf = w.MdiChildren.OfType<ViewForm>().Last();
            // Load and Activated are called directly, in the order a shown window raises them,
            // because the window is never shown here.
            Ui.Call(vf, "ViewF_Load", vf, EventArgs.Empty);
            Ui.Call(vf, "ViewF_Activated", vf, EventArgs.Empty);
            return vf;
        }

        /// <summary>
        /// Depth-first preorder: a node comes before its children, then its next sibling. So
        /// company → substation → feeder yields company, substation, feeder, then the company's
        /// next child.
        /// </summary>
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
            // Collects the real ids of the FIDER nodes anywhere in the scheme tree and sorts them,
            // so the asserts do not depend on tree order. With no filter the demo data gives { 1,
            // 2, 3 }.
            return Nodes(Ui.Field<TreeControl>(vf, "Tree").SchemeTree.Nodes).OfType<ViewTreeNode>().Where(n => n.TypeDenom == "FIDER").Select(n => n.IdReal).OrderBy(i => i).ToArray();
        }

        static void SelectPoint(ViewForm vf, int id)
        {
            var tree = Ui.Field<TreeControl>(vf, "Tree");
            // Single fails the fact when the point is missing from the tree or appears twice, so a
            // wrong tree shows up here rather than as a wrong grid later.
            tree.MWSchemeTree.SelectNode(Nodes(tree.SchemeTree.Nodes).OfType<ViewTreeNode>().Single(n => n.TypeDenom == "FIDER" && n.IdReal == id), true);
        }

        /// <summary>Lets the window's timers and messages run until the condition holds.</summary>
        static bool Until(Func<bool> done, int seconds = 15)
        {
            // Each pass pumps the window messages, tests the condition, then sleeps 50 ms. It
            // returns false once the deadline (15 seconds by default) passes without the condition
            // holding.
            for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(50))
            {
                // DoEvents lets queued messages and timer ticks run on this thread, so work the
                // window starts can finish between checks.
                Application.DoEvents();
                if (done()) return true;
            }
            return false;
        }

        /// <summary>
        /// Grid cells may hold numbers or text with a comma decimal separator. Both are turned into
        /// invariant text with a dot: "123,25" becomes 123.25, and a double 48 becomes "48", then
        /// 48.
        /// </summary>
        static double Num(object v) => double.Parse(Convert.ToString(v, CultureInfo.InvariantCulture).Replace(',', '.'), CultureInfo.InvariantCulture);

        /// <summary>
        /// The most recently opened form of that type; it throws when none is open.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        /// <summary>
        /// The first control in depth-first order that matches. First throws when nothing matches,
        /// which fails the fact.
        /// </summary>
        static Control Find(Control root, Func<Control, bool> match) => Controls(root).First(match);

        /// <summary>
        /// Yields a control's children recursively, parents before their own children, so controls
        /// nested in panels or group boxes are found as well.
        /// </summary>
        static IEnumerable<Control> Controls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in Controls(c)) yield return d;
            }
        }

        // «О программе» shows the program, the DB version and the user; «Скада» the last half-hour of each point.
        [Fact]
        public void AboutAndScadaShowTheirData()
        {
            // Three days ahead, so this half-hour is later than any other row of point 1 and is
            // the one the Scada window shows as its last.
            DateTime next = DateTime.Today.AddDays(3);
            // A single half-hour of point 1 on dr 1 with value 123.25; the Scada grid is filtered
            // below to dr 1 and must show it as "Feeder 1 123.25".
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 1, 1, 123.25, 123.25, 123.25, 100, 0)", next);
            // Collects one text per dialog in the order the dialogs appear: the About window
            // first, then the Scada window.
            var seen = new List<string>();
            try
            {
                Viewer(w =>
                {
                    Ui.Call(w, "mnAbout_Click", w, EventArgs.Empty);
                    Ui.Call(w, "mntestScada_Click", w, EventArgs.Empty);
                }, f =>
                {
                    // The About window's texts are joined from all of its controls, so the version
                    // and user can be looked for anywhere in it.
                    if (f is AboutW)
                        seen.Add(string.Join("|", Controls(f).Select(c => c.Text)));
                    else
                    {
                        // Any dialog other than AboutW is taken to be the Scada window, which must
                        // hold exactly one grid.
                        var g = Controls(f).OfType<DataGridView>().Single();
                        // Only dr 1 rows are kept, each formatted as point name plus parsed value,
                        // so 123.25 compares the same whatever the cell's separator.
                        seen.Add(string.Join("|", g.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToInt32(r.Cells["dr"].Value) == 1)
                            .Select(r => r.Cells["namefider"].Value + " " + Num(r.Cells["val"].Value))));
                    }
                    // Each dialog must be closed for the handler that opened it to return and the
                    // next menu job to run.
                    f.Close();
                });
                // Exactly two texts prove that both handlers opened their window.
                Assert.Equal(2, seen.Count);
                Assert.Contains(MainVar.DB_VERS, seen[0]);
                Assert.Contains("admin", seen[0]);
                Assert.Contains("Feeder 1 123.25", seen[1]);
            }
            finally
            {
                // Deletes only the seeded half-hour, keyed by point and time, even when an assert
                // failed.
                Jobs.Sql("delete from d_gr30 where idfiders = 1 and dt = @p0", next);
            }
        }

        // The legend button of a scheme window shows the colour of each data kind.
        [Fact]
        public void ColourLegendShowsTheDataKinds()
        {
            Viewer(w =>
            {
                OpenScheme(w);
                // The legend handler is reached through the main window, with the scheme window
                // just opened as the active one.
                Ui.Call(w, "btLegend_Click", w, EventArgs.Empty);
                var grid = Controls(Open<viewer::ARM.ViewForms.ColorLegend>()).OfType<DataGridView>().Single();
                // The legend has 11 rows. Row 3 must hold the manual-data text, with the
                // background colour that Rcode2Color gives for Rcode.Manual.
                Assert.Equal(11, grid.Rows.Count);
                Assert.Equal(viewer::ARM.Properties.CommonResource.RCodeManual, grid.Rows[3].Cells[0].Value);
                Assert.Equal(MainVar.Rcode2Color(MainVar.Rcode.Manual), grid.Rows[3].Cells[0].Style.BackColor);
            });
        }

        // «Конфигурация АРМ» writes the changed setting into Arm.cfg.
        [Fact]
        public void SettingsAreWrittenToTheConfigFile()
        {
            // Kept so that the setting and the saved file can be put back in finally.
            string old = Config.Instance.AdvertFileName;
            try
            {
                Viewer(w => Ui.Call(w, "mnOptions_Click", w, EventArgs.Empty), f =>
                {
                    // The options dialog must hold exactly one grid; Single fails the fact
                    // otherwise.
                    var grid = Controls(f).OfType<DataGridView>().Single();
                    // Each grid row is a setting: column 0 holds its name and column 1 its value,
                    // which is changed here as a user would edit the cell.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "AdvertFileName").Cells[1].Value = "advert-h001b.txt";
                    ((Button)Find(f, c => c is Button && c.Text == "OK")).PerformClick();
                });
                // The value is checked both in memory and in the saved Arm.cfg, which proves the
                // OK button also wrote the file.
                Assert.Equal("advert-h001b.txt", Config.Instance.AdvertFileName);
                Assert.Contains("<AdvertFileName>advert-h001b.txt</AdvertFileName>", File.ReadAllText(MainVar.GetConfPath()));
            }
            finally
            {
                // The old value is restored and saved, so later facts and runs read the original
                // Arm.cfg setting.
                Config.Instance.AdvertFileName = old;
                Config.Instance.Save();
            }
        }

        // A language chosen in «Язык программы» is kept and the windows opened after it speak it.
        [Fact]
        public void LanguageChosenInTheMenuIsUsed()
        {
            // The active language is kept, because the menu click below changes both the setting
            // and the language the program uses.
            string old = Config.Instance.activeLanguage;
            try
            {
                Viewer(w =>
                {
                    // Starting from "en" makes choosing "uk" a real change for both the setting
                    // and the checked mark.
                    Config.Instance.activeLanguage = "en";
                    var menu = Ui.Field<ToolStripMenuItem>(w, "mnAppLang");
                    // The language menu is built as the program builds it, with a callback that
                    // calls MainW's SetLang after each choice.
                    new LangMenu(() => Ui.Call(w, "SetLang")).CreateLangMenu(menu, LangMenu.LangType.Module);
                    // Items are told apart by their Tag, which holds the language code, not by
                    // their visible text.
                    menu.DropDownItems.Cast<ToolStripMenuItem>().Single(i => (string)i.Tag == "uk").PerformClick();
                    Assert.Equal("uk", Config.Instance.activeLanguage);
                    Assert.True(menu.DropDownItems.Cast<ToolStripMenuItem>().Single(i => (string)i.Tag == "uk").Checked);
                    Ui.Call(w, "mnUnbalanceAnalysis_Click", w, EventArgs.Empty);
                    // The unbalance analysis window opened after the switch must take its title in
                    // the language just chosen.
                    Assert.Equal("Аналіз небалансу", w.MdiChildren.Last().Text);
                });
            }
            finally
            {
                Config.Instance.activeLanguage = old;
                // The setting and the program's running language are both set back, since
                // restoring only the setting would leave later windows in "uk".
                MainVar.SetLanguage(old);
            }
        }

        // «Обновить данные» reads the active window's data again; «Циклическое обновление» moves it to
        // today and refreshes it at once and then by the timer.
        [Fact]
        public void RefreshAndCyclicRefreshReadTheDataAgain()
        {
            // A fixed far-off day keeps the seeded half-hours apart from real data. ClearDay gets
            // the same point, day and day count here and in finally.
            var day = new DateTime(2031, 2, 5);
            Jobs.ClearDay(1, day, 1);
            // 48 half-hours of point 1, dt stepping 30 minutes from midnight and ind running
            // 1..48, each with value 1, so the day's sum is 48.
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', i, 1, 1, 1, 1, 100, 0 from generate_series(1, 48) i", day);
            // Today's real sum is read before the window opens, so the cyclic refresh, which moves
            // the period to today, can be checked against it.
            double today = Convert.ToDouble(Jobs.Sql("select sum(real_val) from d_gr30 where idfiders = 1 and dr = 1 and dt >= current_date and dt < current_date + 1"));
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    SelectPoint(vf, 1);
                    // The tab selected for a point carries its consumption view in Tag; that view
                    // owns the grid and the period controls used below.
                    var f = (fViewConsumption)vf.TC.SelectedPage.Tag;
                    var grid = Ui.Field<DataGridView>(f, "gridPotr");
                    // Returns -1 until the grid holds exactly one row, so Until keeps waiting
                    // while the grid is empty or still has several rows.
                    Func<double> sum = () => grid.Rows.Count == 1 ? Num(grid.Rows[0].Cells["real_val"].Value) : -1;
                    Ui.Field<ComboBox>(f, "cbPeriodPotr").SelectedIndex = 0;
                    // The period starts on the seeded day, so the main window's refresh reads
                    // those 48 half-hours.
                    Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value = day;
                    Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                    // Polled rather than checked once, because the grid fills while messages are
                    // pumped. The message shows the sum actually seen when it fails.
                    Assert.True(Until(() => sum() == 48), "refresh: " + sum());
                    // Each half-hour becomes 2, so a second refresh must show 48 × 2 = 96; seeing
                    // 96 proves the data was read again, not kept.
                    Jobs.Sql("update d_gr30 set val = 2, real_val = 2, real_val2 = 2 where idfiders = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1));
                    Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                    Assert.True(Until(() => sum() == 96), "refresh again: " + sum());

                    // The check mark is set before the handler runs, as a click would set it,
                    // because the handler acts on the item's Checked state.
                    w.mnTimeRefresh.Checked = true;
                    Ui.Call(w, "mnTimeRefresh_Click", w.mnTimeRefresh, EventArgs.Empty);
                    // Turning the cyclic refresh on moves the view's start date to today.
                    Assert.Equal(DateTime.Today, Ui.Field<DateTimePicker>(f, "dtPotrBeg").Value.Date);
                    Assert.True(Until(() => Math.Abs(sum() - today) < 0.01), "cyclic: " + sum() + " " + today);
                    // While cyclic refresh is on, the timer runs and the manual refresh item is
                    // disabled.
                    Assert.True(w.RefreshTimer.Enabled);
                    Assert.False(w.mnRefresh.Enabled);
                    // Turning it off again must stop the timer, so nothing refreshes after the
                    // window is disposed.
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

        // A tree filter on a node parameter leaves the points that have the ticked value; editing it
        // changes the value, deleting it brings the whole tree back.
        [Fact]
        public void TreeFilterIsAddedEditedAndDeleted()
        {
            // Node 3 is point 1's tree node, so point 1 gets '0' for this parameter. Ticking '1'
            // leaves point 3 and ticking '0' leaves point 1.
            Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (3, 'USE_MANUAL', '0', '2024-01-01')");
            // The value the answer callback ticks; the job changes it before editing, so one
            // callback serves both the add and the edit dialog.
            string tick = "1";
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    Ui.Call(vf, "btAddFilter_Click", vf, EventArgs.Empty);
                    // The filter on '1' leaves only point 3.
                    Assert.Equal(new[] { 3 }, Points(vf));
                    // Changed before the edit dialog opens, so the callback ticks '0' this time.
                    tick = "0";
                    Ui.Call(vf, "btEditFilter_Click", vf, EventArgs.Empty);
                    Assert.Equal(new[] { 1 }, Points(vf));
                    // Deleting the filter must bring back all three points.
                    Ui.Call(vf, "btDelFilter_Click", vf, EventArgs.Empty);
                    Assert.Equal(new[] { 1, 2, 3 }, Points(vf));
                }, f =>
                {
                    // Each TreeFilter dialog is filled the same way: the point type and the
                    // parameter are chosen by value, then only the item whose text equals tick is
                    // left checked.
                    var tf = (TreeFilter)f;
                    Ui.Field<ComboBox>(tf, "cbType").SelectedValue = "FIDER";
                    Ui.Field<ComboBox>(tf, "cbParam").SelectedValue = "USE_MANUAL";
                    var values = Ui.Field<CheckedListBox>(tf, "lbVal");
                    for (int i = 0; i < values.Items.Count; i++)
                        values.SetItemChecked(i, values.Items[i].ToString() == tick);
                    // OK is called directly, which applies the filter and closes the dialog.
                    Ui.Call(tf, "BtOK_Click", tf, EventArgs.Empty);
                });
            }
            finally
            {
                // Deletes the seeded parameter of node 3 even when an assert failed.
                Jobs.Sql("delete from t_nodeparam where idnode = 3 and paramdenom = 'USE_MANUAL'");
            }
        }

        // A saved yes/no filter whose value no point has any more opens for editing with the values there are now.
        [Fact]
        public void TreeFilterOnAValueNoPointHasAnyMoreIsEdited()
        {
            // Adds a yes/no parameter, allows it on FIDER nodes, and gives node 3 (point 1) the
            // value '1', so a filter on the Yes text leaves point 1.
            Jobs.Sql("insert into sp_typenodeparam (paramdenom, nameparam, paramtype) values ('TEST_YN', 'Yes-no A2', 'YESNO'); insert into sp_typenodeparamset (typedenom, paramdenom) values ('FIDER', 'TEST_YN'); insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (3, 'TEST_YN', '1', '2024-01-01')");
            // The Yes text from the program's resources, so the fact does not depend on the
            // language.
            string tick = viewer::ARM.Properties.CommonResource.cYes;
            // Filled by the callback with the items the edit dialog offers when it opens, before
            // anything in it is chosen.
            string[] offered = null;
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    Ui.Call(vf, "btAddFilter_Click", vf, EventArgs.Empty);
                    Assert.Equal(new[] { 1 }, Points(vf));
                    // After the filter is saved, no point has '1' any more, so the saved Yes value
                    // matches nothing when the filter is edited.
                    Jobs.Sql("update t_nodeparam set paramval = '0' where idnode = 3 and paramdenom = 'TEST_YN'");
                    tick = viewer::ARM.Properties.CommonResource.cNo;
                    Ui.Call(vf, "btEditFilter_Click", vf, EventArgs.Empty);
                    // The edit dialog must offer only the values points have now: the single No
                    // item.
                    Assert.Equal(new[] { tick }, offered);
                }, f =>
                {
                    var tf = (TreeFilter)f;
                    var values = Ui.Field<CheckedListBox>(tf, "lbVal");
                    // Read first, so it records what the dialog loaded on opening and not a list
                    // rebuilt by the choices made below.
                    offered = values.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    Ui.Field<ComboBox>(tf, "cbType").SelectedValue = "FIDER";
                    Ui.Field<ComboBox>(tf, "cbParam").SelectedValue = "TEST_YN";
                    for (int i = 0; i < values.Items.Count; i++)
                        values.SetItemChecked(i, values.Items[i].ToString() == tick);
                    Ui.Call(tf, "BtOK_Click", tf, EventArgs.Empty);
                });
            }
            finally
            {
                // Deletes the parameter's values, its FIDER link and the parameter itself, in that
                // order.
                Jobs.Sql("delete from t_nodeparam where paramdenom = 'TEST_YN'; delete from sp_typenodeparamset where paramdenom = 'TEST_YN'; delete from sp_typenodeparam where paramdenom = 'TEST_YN'");
            }
        }

        // «Свойства» saves a point's name (FiderMeterNode) and another node's name (addNode); an empty name is refused.
        [Fact]
        public void NodePropertiesSaveTheName()
        {
            // Shared with the answer callback, which writes whatever name the current pass chose
            // into the properties dialog.
            string name = "Feeder 1";
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    var tree = Ui.Field<TreeControl>(vf, "Tree");
                    // Node 3 once, then node 2 twice: the first pass on node 2 tries an empty name
                    // and the second saves a real one.
                    foreach (string node in new[] { "3", "2", "2" })
                    {
                        // Nodes are matched by Name, which holds the idnode: 3 is point 1's node
                        // and 2 is the substation.
                        tree.MWSchemeTree.SelNode = Nodes(tree.SchemeTree.Nodes).Single(n => n.Name == node);
                        // Trace: node "3" gives "Feeder 1 renamed". The first "2" finds name not
                        // empty and gives "". The second "2" finds "" and gives "Substation 1
                        // renamed".
                        name = node == "3" ? "Feeder 1 renamed" : name == "" ? "Substation 1 renamed" : "";
                        Ui.Call(vf, "toolStripMenuItem1_Click", vf, EventArgs.Empty);
                        // After the empty-name attempt, node 2's stored name must still be the
                        // original one.
                        if (name == "") Assert.Equal("Substation 1", Jobs.Sql("select nodename from t_conftree where idnode = 2"));
                    }
                }, f =>
                {
                    // A point's properties open as FiderMeterNode, whose name box sits in the
                    // nested addFider control; other nodes open as addNode.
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
                        // An empty name is refused and leaves the dialog open, so it is closed
                        // here to let the handler return.
                        if (name == "") f.Close();
                    }
                    else f.Close();
                });
                // A point's new name must reach both t_fiders and its tree node in t_conftree.
                Assert.Equal("Feeder 1 renamed", Jobs.Sql("select namefider from t_fiders where idfiders = 1"));
                Assert.Equal("Feeder 1 renamed", Jobs.Sql("select nodename from t_conftree where idnode = 3"));
                Assert.Equal("Substation 1 renamed", Jobs.Sql("select nodename from t_conftree where idnode = 2"));
            }
            finally
            {
                // Restores all three names even when an assert failed.
                Jobs.Sql("update t_fiders set namefider = 'Feeder 1' where idfiders = 1; update t_conftree set nodename = 'Feeder 1' where idnode = 3; update t_conftree set nodename = 'Substation 1' where idnode = 2");
            }
        }

        // Saving a point's properties keeps a text parameter's comma (it was written back with a dot).
        [Fact]
        public void NodePropertiesKeepATextParametersComma()
        {
            // Adds a text parameter allowed on FIDER nodes and gives node 3 a value containing a
            // comma.
            Jobs.Sql("insert into sp_typenodeparam (paramdenom, nameparam) values ('TEST_ADDR', 'Address A12'); insert into sp_typenodeparamset (typedenom, paramdenom) values ('FIDER', 'TEST_ADDR'); insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (3, 'TEST_ADDR', 'Kyiv, Main st 1', '2024-01-01')");
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    var tree = Ui.Field<TreeControl>(vf, "Tree");
                    tree.MWSchemeTree.SelNode = Nodes(tree.SchemeTree.Nodes).Single(n => n.Name == "3");
                    Ui.Call(vf, "toolStripMenuItem1_Click", vf, EventArgs.Empty);
                }, f =>
                {
                    // The point's dialog is saved without edits, so the stored value must come
                    // back exactly as it was; any other dialog is closed.
                    if (f is FiderMeterNode) Ui.Call(f, "btnSave_Click", f, EventArgs.Empty);
                    else f.Close();
                });
                Assert.Equal("Kyiv, Main st 1", Jobs.Sql("select paramval from t_nodeparam where idnode = 3 and paramdenom = 'TEST_ADDR'"));
            }
            finally
            {
                // Deletes the parameter's values, its FIDER link and the parameter itself.
                Jobs.Sql("delete from t_nodeparam where paramdenom = 'TEST_ADDR'; delete from sp_typenodeparamset where paramdenom = 'TEST_ADDR'; delete from sp_typenodeparam where paramdenom = 'TEST_ADDR'");
            }
        }

        /// <summary>
        /// Selecting a page by its field makes it current; its Tag then holds the view form of that
        /// tab, cast to the type asked for.
        /// </summary>
        static T Tab<T>(ViewForm vf, string page)
        {
            vf.TC.SelectedPage = Ui.Field<KryptonPage>(vf, page);
            return (T)vf.TC.SelectedPage.Tag;
        }

        // The event journal lists the point's events of the period; the up-time tab counts its
        // non-zero half-hours (48 + 12 of two days: 30 h up, 18 h down).
        [Fact]
        public void EventJournalAndUpTimeOfAPoint()
        {
            // Two days are seeded, so ClearDay gets a day count of 2 here and in finally.
            var day = new DateTime(2031, 3, 1);
            Jobs.ClearDay(1, day, 2);
            // One journal event of point 1 at 10:00 of the first day, with event id 7.
            Jobs.Sql("insert into d_jurnal (idfiders, dt, idsob, info) values (1, @p0, 7, 'Test event A8')", day.AddHours(10));
            // 96 half-hours over two days, with ind wrapping 1..48 through (i - 1) % 48 + 1. The
            // first 60 are 1 and the rest 0: 60 × 0.5 h = 30 h up and 36 × 0.5 h = 18 h down.
            Jobs.Sql("insert into d_gr (idfiders, dt, ind, val, rcode, dr, h25) select 1, @p0 + (i - 1) * interval '30 minutes', (i - 1) % 48 + 1, case when i <= 60 then 1 else 0 end, 100, 1, 0 from generate_series(1, 96) i", day);
            // Turned on for this fact and restored in finally.
            bool showUpTime = Config.Instance.ShowUpTime;
            Config.Instance.ShowUpTime = true;
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    SelectPoint(vf, 1);
                    var j = Tab<fViewEventJournal>(vf, "tabEventJournal");
                    Ui.Field<ComboBox>(j, "cbType").SelectedIndex = 0;
                    Ui.Field<DateTimePicker>(j, "dtJourBeg").Value = day;
                    Ui.Field<DateTimePicker>(j, "dtJourEnd").Value = day.AddDays(1);
                    // The view's timer tick is called directly to load the journal for the period
                    // just set.
                    Ui.Call(j, "timRefresh_Tick", j, EventArgs.Empty);
                    var row = Ui.Field<DataGridView>(j, "gridJur").Rows.Cast<DataGridViewRow>().Single();
                    // The single row must join the point name, the event id and the event text.
                    Assert.Equal("Feeder 1 7 Test event A8", row.Cells["NameFider"].Value + " " + row.Cells["idsob"].Value + " " + row.Cells["descr"].Value);

                    var u = Tab<fViewUpTime>(vf, "tabUpTime");
                    // The end date is set before the start date.
                    Ui.Field<DateTimePicker>(u, "dtUTEnd").Value = day.AddDays(2);
                    Ui.Field<DateTimePicker>(u, "dtUTBeg").Value = day;
                    Ui.Call(u, "timRefresh_Tick", u, EventArgs.Empty);
                    // The expected texts come from the program's own private TimeSpanToStr, so the
                    // asserts do not depend on how durations are formatted.
                    var text = typeof(fBaseViewForm).GetMethod("TimeSpanToStr", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                    Assert.Equal(text.Invoke(null, new object[] { TimeSpan.FromHours(30) }), Ui.Field<Control>(u, "lUpTime").Text);
                    Assert.Equal(text.Invoke(null, new object[] { TimeSpan.FromHours(18) }), Ui.Field<Control>(u, "lTimeDelay").Text);
                });
            }
            finally
            {
                Config.Instance.ShowUpTime = showUpTime;
                Jobs.ClearDay(1, day, 2);
                // Deletes the seeded event by point and time.
                Jobs.Sql("delete from d_jurnal where idfiders = 1 and dt = @p0", day.AddHours(10));
            }
        }

        // The reports tab (water, gas and heat points) lists a point's stored reports of the period and shows the chosen one.
        [Fact]
        public void StoredReportOfAPointIsShown()
        {
            var day = new DateTime(2031, 3, 5);
            // Adds point 90 with etype 3 under node 2; the resource selector is set to 3 below, so
            // the tree lists this point.
            Jobs.Sql("insert into t_fiders (idfiders, idtypefider, namefider, etype) values (90, 0, 'Water 90', 3); insert into t_conftree (idnode, typedenom, nodename, objref, parentref, sortnum, etype) values (90, 'FIDER', 'Water 90', 90, 2, 9, 3)");
            // Two stored reports of point 90; the second is five days later, outside the one-day
            // period, so only the first is listed.
            Jobs.Sql("insert into d_report (idfiders, dt, reptype, repdata) values (90, @p0, 0, 'Report text A10'), (90, @p1, 0, 'Later report')", day.AddHours(8), day.AddDays(5));
            try
            {
                Viewer(w =>
                {
                    var vf = OpenScheme(w);
                    // The selector value is set, then its change handler is called by hand so the
                    // tree is rebuilt for it.
                    Ui.Field<viewer::ARM.Common.ResSelect>(vf, "resSelect").SelectedValue = 3;
                    Ui.Call(vf, "resSelect_CbbChangeIndexMethod");
                    SelectPoint(vf, 90);
                    var r = Tab<fViewReport>(vf, "tabReports");
                    Ui.Field<ComboBox>(r, "cbTypeDt").SelectedIndex = 2;
                    Ui.Field<ComboBox>(r, "cbReportType").SelectedIndex = 0;
                    Ui.Field<DateTimePicker>(r, "dtBeg").Value = day;
                    Ui.Field<DateTimePicker>(r, "dtEnd").Value = day.AddDays(1);
                    Ui.Call(r, "timRefresh_Tick", r, EventArgs.Empty);
                    Assert.Equal(1, Ui.Field<ListBox>(r, "lbReports").Items.Count);
                    // The only listed report is shown, so the content box holds its text.
                    Assert.Equal("Report text A10", Ui.Field<Control>(r, "tbReportContent").Text);
                });
            }
            finally
            {
                // Deletes the reports, the tree node and the point, in that order.
                Jobs.Sql("delete from d_report where idfiders = 90; delete from t_conftree where idnode = 90; delete from t_fiders where idfiders = 90");
            }
        }

        /// <summary>The MDI window a MainW handler opened, loaded as its Load event loads it (the MDI parent stays hidden).</summary>
        static T Window<T>(MainW w, string handler) where T : Form
        {
            // The handler opens the window as an MDI child, and the last child of that type is the
            // newest.
            Ui.Call(w, handler, w, EventArgs.Empty);
            var f = w.MdiChildren.OfType<T>().Last();
            // OnLoad is called directly because the hidden parent never shows the child, so its
            // Load event would not run otherwise.
            Ui.Call(f, "OnLoad", EventArgs.Empty);
            return f;
        }

        static void SelectIn(viewer::MWControls.MWTreeView tree, Func<ViewTreeNode, bool> match)
        {
            // The tree is expanded before the match is looked for, and the first match is
            // selected.
            tree.ExpandAll();
            tree.SelectNode(Nodes(tree.Nodes).OfType<ViewTreeNode>().First(match), true);
        }

        /// <summary>
        /// Joins the named cells with spaces, turning numbers into invariant text so the expected
        /// strings do not depend on the culture.
        /// </summary>
        static string Cells(DataGridViewRow r, params string[] cols) => string.Join(" ", cols.Select(c => Convert.ToString(r.Cells[c].Value, CultureInfo.InvariantCulture)));

        // «Превышения» lists the half-hours whose power (twice the half-hour value) is over the point's peak-zone limit.
        [Fact]
        public void LimitExceedancesOfAPoint()
        {
            var day = new DateTime(2031, 2, 6);
            // Ind numbers half-hours from 1 at 00:00, so 07:00 is ind 15 and 07:30 is ind 16.
            Jobs.ClearDay(1, day, 1);
            // 07:00-08:00 is the peak zone (limit 30): 20 -> 40 kW is over it, 10 -> 20 kW is not
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 15, 1, 20, 20, 20, 100, 0), (1, @p1, 16, 1, 10, 10, 10, 100, 0)", day.AddHours(7), day.AddHours(7.5));
            try
            {
                Viewer(w =>
                {
                    var f = Window<fViewLimits>(w, "mnLimits_Click");
                    Ui.Call(f, "fViewLimits_Activated", f, EventArgs.Empty);
                    SelectIn(Ui.Field<viewer::MWControls.MWTreeView>(f, "tvFidersTree"), n => n.TypeDenom == "FIDER" && n.IdReal == 1);
                    Ui.Field<DateTimePicker>(f, "dtBeginEx").Value = day;
                    Ui.Field<DateTimePicker>(f, "dtEndEx").Value = day;
                    // The refresh goes through the main window's toolbar handler, with the limits
                    // window as the active one.
                    Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                    var rows = Ui.Field<DataGridView>(f, "grdLimitsEx").Rows.Cast<DataGridViewRow>().ToList();
                    // Only 07:00 is listed: 20 × 2 = 40 kW against the limit of 30 gives a
                    // difference of 10. At 07:30, 10 × 2 = 20 kW stays under it.
                    Assert.Equal(new[] { "Feeder 1 40 30 10" }, rows.Select(r => r.Cells["colNameEx"].Value + " " + Num(r.Cells["colRealValEx"].Value) + " " + Num(r.Cells["colLimitEx"].Value) + " " + Num(r.Cells["colDiffEx"].Value)).ToArray());
                });
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
            }
        }

        // «Анализ пиковых нагрузок» shows a point's daily peak power per day zone and the day's total.
        [Fact]
        public void PeakLoadPerZoneOfAPoint()
        {
            var day = new DateTime(2031, 2, 7);
            Jobs.ClearDay(1, day, 1);
            // night 00:00 5 -> 10 kW, peak 07:00 20 -> 40 kW, 07:30 10 -> 20 kW
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 1, 1, 5, 5, 5, 100, 0), (1, @p1, 15, 1, 20, 20, 20, 100, 0), (1, @p2, 16, 1, 10, 10, 10, 100, 0)", day, day.AddHours(7), day.AddHours(7.5));
            try
            {
                // Night has 5 → 10 kW and peak has 20 → 40 kW, with no half-peak value. The last
                // row's total is the sum of the half-hour values: 5 + 20 + 10 = 35.
                Assert.Equal(new[] { "Peak 40", "Half-peak ", "Night 10", " 35" }, PeakLoad(day));
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
            }
        }

        /// <summary>Feeder 1's rows of «Анализ пиковых нагрузок» for one day: zone and value.</summary>
        static string[] PeakLoad(DateTime day)
        {
            // Filled inside the job and returned after the window is disposed.
            string[] rows = null;
            Viewer(w =>
            {
                var f = Window<fViewPeakLoadAnalysis>(w, "mnPeakLoadAnalysis_Click");
                Ui.Call(f, "fViewPeakLoadAnalysis_Activated", f, EventArgs.Empty);
                // The node type is set to FIDER and its change handler is called, so the tree is
                // rebuilt with points before one is selected.
                Ui.Field<viewer::ARM.Common.NodeTypeSelect>(f, "nodeType").SelectedValue = "FIDER";
                Ui.Call(f, "nodeType_CbbChangeIndexEvent", f, EventArgs.Empty);
                SelectIn(Ui.Field<viewer::MWControls.MWTreeView>(f, "trvFiders"), n => n.TypeDenom == "FIDER" && n.IdReal == 1);
                Ui.Field<DateTimePicker>(f, "dtpStart").Value = day;
                Ui.Field<DateTimePicker>(f, "dtpEnd").Value = day;
                Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                // Cell 4 holds the zone name, and each day's column is named "col" plus the day as
                // ddMMyyyy, so 7 Feb 2031 reads "col07022031".
                rows = Ui.Field<DataGridView>(f, "grdPeakLoad").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[4].Value + " " + r.Cells["col" + day.ToString("ddMMyyyy")].Value).ToArray();
            });
            return rows;
        }

        // Two rows of one half-hour are averaged: 20 and 30 at 07:00 give 25 -> 50 kW.
        [Fact]
        public void PeakLoadAveragesARepeatedHalfHour()
        {
            var day = new DateTime(2031, 2, 8);
            Jobs.ClearDay(1, day, 1);
            // Both rows share 07:00 and ind 15, so the peak zone shows (20 + 30) / 2 = 25 → 50 kW
            // and the day's total is 25.
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 15, 1, 20, 20, 20, 100, 0), (1, @p0, 15, 1, 30, 30, 30, 100, 0)", day.AddHours(7));
            try
            {
                Assert.Equal(new[] { "Peak 50", "Half-peak ", "Night ", " 25" }, PeakLoad(day));
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
            }
        }

        // A company whose last substation holds a calculated parameter but no point keeps the points of its other substations in the tree.
        [Fact]
        public void PeakLoadKeepsACompanyWhoseLastObjectHasNoPoint()
        {
            var day = new DateTime(2031, 2, 7);
            Jobs.ClearDay(1, day, 1);
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) values (1, @p0, 15, 1, 20, 20, 20, 100, 0)", day.AddHours(7));
            // Substation 3 is added under node 1 with sortnum 3, holding only a calculated node
            // and no point. Feeder 1's rows must still appear with 20 → 40 kW and a total of 20.
            Jobs.Sql("insert into t_conftree (idnode, typedenom, nodename, objref, parentref, sortnum, etype) values (90, 'OBJECT', 'Substation 3', 0, 1, 3, 0), (91, 'CALCDATA', 'Calculated 4', 4, 90, 1, 1)");
            try
            {
                Assert.Equal(new[] { "Peak 40", "Half-peak ", "Night ", " 20" }, PeakLoad(day));
            }
            finally
            {
                // The calculated node and its substation are deleted together.
                Jobs.Sql("delete from t_conftree where idnode in (90, 91)");
                Jobs.ClearDay(1, day, 1);
            }
        }

        // «Выполнить отчет» runs the stored report for the period: A+ of each point per day.
        [Fact]
        public void ExecutedReportListsThePointsDays()
        {
            var day = new DateTime(2031, 2, 9);
            Jobs.ClearDay(1, day, 1);
            // 48 half-hours of 1.5 give the day's total of 72, which the report prints as
            // "72.000".
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', i, 1, 1.5, 1.5, 1.5, 100, 0 from generate_series(1, 48) i", day);
            try
            {
                Viewer(w =>
                {
                    var f = Window<FormExecReport>(w, "mnExecReport_Click");
                    // The first stored report is chosen.
                    Ui.Field<ListBox>(f, "lbReports").SelectedIndex = 0;
                    Ui.Field<DateTimePicker>(f, "dtFrom").Value = day;
                    Ui.Field<DateTimePicker>(f, "dtTo").Value = day;
                    // Execute is called directly, as the window's run button would call it.
                    Ui.Call(f, "Execute");
                    // The grid's blank new row is skipped, and each row is joined from all of its
                    // cells.
                    var rows = Ui.Field<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();
                    // Some row must start with the point's name and end with its day total.
                    Assert.Contains(rows, r => r.StartsWith("Feeder 1 ") && r.EndsWith(" 72.000"));
                });
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
            }
        }

        // «Анализ небаланса» of a node, refreshed from the toolbar: what its incoming points brought in against what its outgoing points gave out.
        [Fact]
        public void UnbalanceOfANode()
        {
            var day = new DateTime(2031, 2, 10);
            Jobs.ClearDay(1, day, 1);
            Jobs.ClearDay(2, day, 1);
            // point 1 brings in 48 x 2 = 96, point 2 gives out 48 x 1.5 = 72 (both on A+, their CALC_DR_IN / CALC_DR_OUT)
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select f, @p0 + (i - 1) * interval '30 minutes', i, 1, 2.5 - f * 0.5, 2.5 - f * 0.5, 2.5 - f * 0.5, 100, 0 from generate_series(1, 48) i, generate_series(1, 2) f", day);
            try
            {
                Viewer(w =>
                {
                    var f = Window<fViewUnbalanceAnalysis>(w, "mnUnbalanceAnalysis_Click");
                    var tree = Ui.Field<TreeView>(f, "tree");
                    tree.ExpandAll();
                    // Node "2", the substation, is the node analysed.
                    Nodes(tree.Nodes).Single(n => n.Name == "2").Checked = true;
                    Ui.Field<DateTimePicker>(f, "dtStart").Value = day;
                    Ui.Field<DateTimePicker>(f, "dtEnd").Value = day;
                    // The window is made active first, so the main toolbar's refresh below acts on
                    // it.
                    Ui.Call(f, "OnActivated", EventArgs.Empty);
                    Ui.Call(w, "mnRefresh_Click", w, EventArgs.Empty);
                    var rows = Ui.Field<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>().Select(r => Cells(r, "colParent", "colName", "colIn", "colOut", "colVal", "colUnbalance")).ToArray();
                    // One row for the company and one for the substation, both with 96 in, 72 out,
                    // 24 and 25%.
                    Assert.Equal(new[] { "Demo company  96 72 24 25%", "Demo company Substation 1 96 72 24 25%" }, rows);
                });
            }
            finally
            {
                Jobs.ClearDay(1, day, 1);
                Jobs.ClearDay(2, day, 1);
            }
        }

        // «Анализ скриптов» lists the script results and the meter events of the recent days, newest first.
        [Fact]
        public void ScriptResultsAndEventsAreListed()
        {
            // Five minutes back, so the result falls inside the recent days and is the newest row.
            DateTime now = DateTime.Now.AddMinutes(-5);
            Jobs.Sql("insert into t_script (s_id, s_name) values (900, 'Test script B6'); insert into t_script_result (s_ref, fider_ref, dt, res) values (900, 2, @p0, 1)", now);
            try
            {
                Viewer(w =>
                {
                    var f = Window<ScriptResultsAnalysis>(w, "mnScriptsAnalysis_Click");
                    Ui.Field<CheckBox>(f, "chbScripts").Checked = true;
                    Ui.Field<CheckBox>(f, "chbEvents").Checked = true;
                    var rows = Ui.Field<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>().Select(r => Cells(r, "namefider", "name")).ToArray();
                    // Newest first: the script result comes ahead of the two meter-event rows of
                    // the demo data.
                    Assert.Equal(new[] { "Feeder 2 Test script B6", "Feeder 2 2", "Feeder 1 1" }, rows);
                });
            }
            finally
            {
                Jobs.Sql("delete from t_script_result where s_ref = 900; delete from t_script where s_id = 900");
            }
        }

        // With the script analysis window active, the toolbar's Excel exports its grid: here (no COM) the program says no spreadsheet program is found.
        [Fact]
        public void ToolbarExcelReachesTheScriptAnalysis()
        {
            string shown = null;
            Viewer(w =>
            {
                var f = Window<ScriptResultsAnalysis>(w, "mnScriptsAnalysis_Click");
                // The window is made active, so the toolbar's Excel handler exports its grid.
                Ui.Call(f, "OnActivated", EventArgs.Empty);
                // Cleared only for the export and set back to true in finally, whatever the export
                // throws.
                MainVar.isService = false;
                try { Ui.Call(w, "mnToExcel_Click", w, EventArgs.Empty); }
                finally { MainVar.isService = true; }
            }, f => { shown = shown ?? Ui.Field<Control>(f, "errMsg").Text; f.DialogResult = DialogResult.Cancel; });
            // The message shown must be the program's text for a missing spreadsheet program.
            Assert.Equal(viewer::ARM.Properties.CommonResource.mTableEditorErr, shown);
        }

        // «Расчетные группы» shows a group's points; a group is added by name and deleted.
        [Fact]
        public void CalculatedGroupIsAddedAndDeleted()
        {
            try
            {
                Viewer(w =>
                {
                    var f = Window<CalculatedDataForm>(w, "mnCalcGroups_Click");
                    // The first group lists both points, each with its dr and sign.
                    var members = Ui.Field<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>().Select(r => Cells(r, "name", "dr", "znak")).ToArray();
                    Assert.Equal(new[] { "Feeder 1 1 1", "Feeder 2 1 1" }, members);
                    // A null argument makes EditGroup create a new group; its name comes from the
                    // dialog callback.
                    Ui.Call(f, "EditGroup", new object[] { null });
                    Assert.Equal(1L, Jobs.Sql("select count(*) from gr_descr where namegr = 'Test group B12'"));
                    // The new group is the one selected in the list after it is saved.
                    Assert.Equal("Test group B12", Ui.Field<ListBox>(f, "lbGroups").Text);
                    // Deleting asks for confirmation, which the callback answers with Yes.
                    Ui.Call(f, "DeleteGroup");
                    Assert.Equal(0L, Jobs.Sql("select count(*) from gr_descr where namegr = 'Test group B12'"));
                }, d =>
                {
                    var name = Controls(d).OfType<TextBox>().FirstOrDefault();
                    if (name != null) name.Text = "Test group B12";
                    // A dialog with a text box is the name dialog, answered with the name and OK.
                    // Any other dialog is the delete question, answered with Yes.
                    d.DialogResult = name != null ? DialogResult.OK : DialogResult.Yes;
                });
            }
            finally
            {
                // Deletes the group by name even when an assert failed between adding and deleting
                // it.
                Jobs.Sql("delete from gr_descr where namegr = 'Test group B12'");
            }
        }

        // A DLL in the UserDll folder registered in t_userdll (module 101) is offered under «Отчеты пользователей»
        // by its menu text; choosing it opens the form the DLL's ecEntryPoint makes on the program's connection.
        [Fact]
        public void UserPluginReportIsOfferedAndOpened()
        {
            // beside the running exe (here the test host's folder, which other checkouts share: a name of this process)
            string dir = Path.Combine(Application.StartupPath, "UserDll"), name = "plugin_" + System.Diagnostics.Process.GetCurrentProcess().Id + ".dll";
            // Created when missing; it is removed in finally only if empty.
            Directory.CreateDirectory(dir);
            string dll = Path.Combine(dir, name);
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new System.CodeDom.Compiler.CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Windows.Forms.dll" }, dll),
                "[assembly: System.Reflection.AssemblyFileVersion(\"1.2.0.0\")] public class ecEntryPoint { public static string GetDescription() { return \"own text\"; }"
                + " public static System.Windows.Forms.Form GetForm(System.Data.IDbConnection c) { return new System.Windows.Forms.Form { Text = \"Plug-in on \" + c.Database }; } }");
            // A failed compile stops the fact here rather than leaving the menu empty for an
            // unclear reason.
            Assert.False(result.Errors.HasErrors);
            // The registered menutext, not the DLL's own "own text" description, is what the menu
            // must show.
            Jobs.Sql("insert into t_userdll (fname, isactive, module, minversion, menutext) values (@p0, 1, '101', '1.0', 'Test plug-in B18')", name);
            try
            {
                Viewer(w =>
                {
                    // Scanning the folder fills the mnUserDll menu with the registered DLLs found
                    // in it.
                    w.WalkDirectoryTree(new DirectoryInfo(dir));
                    var item = Ui.Field<ToolStripMenuItem>(w, "mnUserDll").DropDownItems.Cast<ToolStripItem>().Single();
                    Assert.Equal("Test plug-in B18", item.Text);
                    item.PerformClick();
                    // The opened form's title carries the name of the database behind the
                    // connection the DLL was given.
                    Assert.Equal("Plug-in on EnergoCenter", w.MdiChildren.Single().Text);
                });
            }
            finally
            {
                Jobs.Sql("delete from t_userdll where fname = @p0", name);
                File.Delete(dll);
                // The folder is deleted only when nothing else is in it, since other processes
                // share it.
                if (!Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
            }
        }

        // The windows open when the viewer closes are written to Arm.cfg and opened again when it is shown next time.
        [Fact]
        public void OpenWindowsAreStoredAndRestored()
        {
            // Kept and restored in finally, so later runs of the viewer do not reopen this fact's
            // windows.
            bool save = Config.Instance.saveWins;
            Config.Instance.saveWins = true;
            try
            {
                Viewer(w =>
                {
                    // The scheme window is given a known title, so its stored name can be found in
                    // Arm.cfg.
                    OpenScheme(w).Text = "Scheme B21";
                    Window<fViewLimits>(w, "mnLimits_Click");
                    // The closing handler is called directly; it writes the open windows into
                    // Arm.cfg.
                    Ui.Call(w, "MainW_FormClosing", w, new FormClosingEventArgs(CloseReason.UserClosing, false));
                });
                string cfg = File.ReadAllText(MainVar.GetConfPath());
                Assert.Contains("<Name>Scheme B21</Name>", cfg);
                Assert.Contains("<formType>Limits</formType>", cfg);
                // A second, fresh viewer whose Shown handler must reopen both windows from
                // Arm.cfg.
                Viewer(w =>
                {
                    Ui.Call(w, "MainW_Shown", w, EventArgs.Empty);
                    // The windows come back in the order they were opened. The limits window's
                    // stored name comes from Wins[1], so its title need not be known here.
                    Assert.Equal(new[] { "ViewForm Scheme B21", "fViewLimits " + Config.Instance.Wins[1].Name }, w.MdiChildren.Select(f => f.GetType().Name + " " + f.Text).ToArray());
                });
            }
            finally
            {
                Config.Instance.saveWins = save;
                // The stored list is cleared and saved, so no later start of the viewer reopens
                // these windows.
                Config.Instance.Wins.Clear();
                Config.Instance.Save();
            }
        }

        // «Анализ полноты данных» colours each day of a point by how many of its half-hours are there.
        [Fact]
        public void DataCompletenessOfAPointPerDay()
        {
            var day = new DateTime(2031, 2, 11);
            Jobs.ClearDay(1, day, 2);
            // the point is polled through an active port; 48 half-hours on the first day, 12 on the second
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport) values (90, 'Port B8', 1); insert into t_portdescr (idports, idfiders) values (90, 1)");
            // 60 half-hours with ind wrapping 1..48: all 48 on the first day and 12 on the second.
            Jobs.Sql("insert into d_gr30 (idfiders, dt, ind, dr, val, real_val, real_val2, rcode, h25) select 1, @p0 + (i - 1) * interval '30 minutes', (i - 1) % 48 + 1, 1, 1, 1, 1, 100, 0 from generate_series(1, 60) i", day);
            try
            {
                Viewer(w =>
                {
                    var f = Window<DataAnalysis_veldavo>(w, "mnDataAnalysis_Click");
                    var tree = Ui.Field<TreeControl>(f, "TreeFiders");
                    tree.MWSchemeTree.SelNode = Nodes(tree.SchemeTree.Nodes).OfType<ViewTreeNode>().Single(n => n.TypeDenom == "FIDER" && n.IdReal == 1);
                    // The half-hour tab is chosen before refreshing, since GrdGr30 is the grid
                    // checked.
                    Ui.Field<KryptonNavigator>(f, "TC").SelectedPage = Ui.Field<KryptonPage>(f, "tabGr30");
                    Ui.Field<DateTimePicker>(f, "EdDtStart").Value = day;
                    Ui.Field<DateTimePicker>(f, "EdDtEnd").Value = day.AddDays(1);
                    Ui.Call(f, "BtRefresh_Click", f, EventArgs.Empty);
                    var g = Ui.Field<DataGridView>(f, "GrdGr30");
                    var row = g.Rows.Cast<DataGridViewRow>().Single();
                    // Day columns are named by date; the full first day is LightGreen and the
                    // second day, with 12 of 48, is Gold.
                    Assert.Equal("Feeder 1 Port B8 LightGreen Gold", Cells(row, "nameobject", "nameports") + " " + row.Cells["11.02.2031"].Style.BackColor.Name + " " + row.Cells["12.02.2031"].Style.BackColor.Name);
                });
            }
            finally
            {
                Jobs.ClearDay(1, day, 2);
                // Deletes the port link before the port itself.
                Jobs.Sql("delete from t_portdescr where idports = 90; delete from t_ports where idports = 90");
            }
        }

        // «Только активные» leaves in the tree the points polled through an active port.
        [Fact]
        public void DataCompletenessTreeShowsOnlyThePointsOfActivePorts()
        {
            // An active port 91 is added, and point 1 is placed under it in t_reqtree.
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport, active) values (91, 'Port B8a', 1, 1); insert into t_reqtree (idnode, namenode, typenode, objref, parentref, sortnum) values (991, 'Port B8a', 'PORT', 91, 0, 1), (992, 'Feeder 1', 'FIDER', 1, 991, 1)");
            bool onlyActive = Config.Instance.DataAnalysisOnlyActive;
            // Turned off first, so the tree starts with all three points.
            Config.Instance.DataAnalysisOnlyActive = false;
            try
            {
                Viewer(w =>
                {
                    var f = Window<DataAnalysis_veldavo>(w, "mnDataAnalysis_Click");
                    var tree = Ui.Field<TreeControl>(f, "TreeFiders");
                    Func<int[]> points = () => Nodes(tree.SchemeTree.Nodes).OfType<ViewTreeNode>().Where(n => n.TypeDenom == "FIDER").Select(n => n.IdReal).OrderBy(i => i).ToArray();
                    Assert.Equal(new[] { 1, 2, 3 }, points());
                    // Ticking the box must rebuild the tree with only point 1, the point under the
                    // active port.
                    Ui.Field<CheckBox>(f, "chbOnlyActive").Checked = true;
                    Assert.Equal(new[] { 1 }, points());
                });
            }
            finally
            {
                Config.Instance.DataAnalysisOnlyActive = onlyActive;
                // Deletes the seeded request-tree nodes and the port.
                Jobs.Sql("delete from t_reqtree where idnode in (991, 992); delete from t_ports where idports = 91");
            }
        }
    }
}

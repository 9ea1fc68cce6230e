/*
 * Drives the configuration program's windows in process against the seeded database. Each test
 * takes the state from Ui.ConfLogin, builds a ConfMain, and points MainVar.mainForm and the
 * private dm field at it. It then opens a child window through a menu handler and checks either
 * that window's tree or grid, or the rows it wrote, read back with direct SQL. Tests that write
 * use their own marked names ('Test C…', 'TEST_C…') and delete them both before the steps and in
 * finally, so an aborted run leaves nothing for the next one. OpenConf and NewNodeParam share the
 * opening steps; the other tests repeat them inline.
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
    /// Conf's configuration window (ConfForm), opened the way ConfMain opens it (mnConf_Click), with
    /// the login's state made in process; its tree and its add/delete checked in t_conftree/t_fiders.
    /// </summary>
    [Collection("programs")]
    public class ConfJobTests
    {
        /// <summary>ConfMain.mnConf_Click's window, loaded as its Load handler loads it (the MDI parent stays hidden).</summary>
        static ConfForm OpenConf(ConfMain m, DM dm)
        {
            // MainVar.mainForm is static, so each test points it at its own ConfMain before any
            // handler of that window runs.
            MainVar.mainForm = m;
            // The private dm field is written by reflection because the window's start-up is not
            // run; if the field were renamed or made public, GetField would return null and
            // SetValue would throw NullReferenceException.
            typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
            Ui.Call(m, "mnConf_Click", m, EventArgs.Empty);
            // Single fails the test when the menu handler opened no ConfForm or more than one.
            var cf = m.MdiChildren.OfType<ConfForm>().Single();
            // Load is raised by hand once the child is found; the tree is read only after this
            // call.
            Ui.Call(cf, "ConfForm_Load", cf, EventArgs.Empty);
            return cf;
        }

        /// <summary>ConfMain shown (without its start-up), then mnConfNodeParam_Click's reference book (VocTypeNodeParam) with a new row for the test to fill.</summary>
        static System.Data.DataRow NewNodeParam(ConfMain m, DM dm, out VocTypeNodeParam v)
        {
            MainVar.mainForm = m;
            typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
            Ui.ShowWithoutLoad(m, "ConfMain_Load");
            Ui.Call(m, "mnConfNodeParam_Click", m, EventArgs.Empty);
            v = m.MdiChildren.OfType<VocTypeNodeParam>().Single();
            // The table is taken by the window's own TblName before NewRow, so the added row can
            // be found afterwards as this table's last row.
            var table = v.VocDS.Tables[v.TblName];
            v.NewRow();
            v.VocGrd.CancelEdit(); // closes the new row's cell New opens, before the test writes the row
            // DataTable.Rows keeps insertion order whatever the grid's sort, so the last row is
            // the one NewRow appended.
            return table.Rows[table.Rows.Count - 1];
        }

        /// <summary>
        /// Yields the tree depth-first, each parent before its children; the typed foreach casts
        /// every node, so a plain TreeNode in the collection would throw InvalidCastException.
        /// </summary>
        static IEnumerable<ConfTreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (ConfTreeNode n in nodes)
            {
                yield return n;
                foreach (var c in Nodes(n.Nodes)) yield return c;
            }
        }

        /// <summary>
        /// The private treeConf control of the window, read by its field name.
        /// </summary>
        static TreeControl Tree(ConfForm cf) => Ui.Field<TreeControl>(cf, "treeConf");

        // The configuration tree shows the seeded nodes under their parents, points with their meters.
        [Fact]
        public void ConfigurationTreeShowsTheNodesUnderTheirParents()
        {
            var dm = Ui.ConfLogin();
            Ui.Run(() =>
            {
                using (var m = new ConfMain())
                {
                    var cf = OpenConf(m, dm);
                    // Each node becomes "name<parentName TYPE", with 0 for a root; a meter node 4
                    // under feeder node 3 gives "4<3 METER".
                    var tree = Nodes(Tree(cf).Nodes).Select(n => n.Name + "<" + (n.Parent == null ? "0" : n.Parent.Name) + " " + n.TypeDenom).ToList();
                    // Contains is used, not Equal, so other nodes in the seeded data do not fail
                    // the test; only these nine parent links and types are required.
                    foreach (string s in new[] { "1<0 COMPANY", "2<1 OBJECT", "3<2 FIDER", "4<3 METER", "5<2 FIDER", "6<5 METER", "7<1 OBJECT", "8<7 FIDER", "9<8 METER" })
                        Assert.Contains(s, tree);
                }
            });
        }

        // The graph-type reference book (menu mnSPGraph, VocGrCom) inserts, renames and deletes its rows
        // through the ExecProc dispatcher (sqlqry 110-112).
        [Fact]
        public void GraphTypeIsAddedRenamedAndDeletedThroughTheReferenceBook()
        {
            var dm = Ui.ConfLogin();
            // Returns the key of a graph type by name, or null when no row matches, which the
            // Assert.Null checks below rely on.
            Func<string, object> id = name => Jobs.Sql("select idgrcom from sp_grcom where nametype = @p0", name);
            // The LIKE pattern covers both names the test writes, the first one and the renamed
            // one.
            Action clean = () => Jobs.Sql("delete from sp_grcom where nametype like 'Test C42%'");
            // Cleaning before the steps as well as in finally removes rows left by an aborted
            // earlier run.
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = new ConfMain())
                    {
                        MainVar.mainForm = m;
                        typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
                        Ui.ShowWithoutLoad(m, "ConfMain_Load");
                        Ui.Call(m, "mnSPGraph_Click", m, EventArgs.Empty);
                        var v = m.MdiChildren.OfType<VocGrCom>().Single();
                        var table = v.VocDS.Tables[v.TblName];

                        v.NewRow();
                        v.VocGrd.CancelEdit(); // closes the new row's cell New opens, before the test writes the row
                        System.Data.DataRow row = table.Rows[table.Rows.Count - 1];
                        // The row is written straight into the DataTable after CancelEdit, and
                        // PostEdit then sends it to the database.
                        row["nametype"] = "Test C42 15 min";
                        row["value"] = 15;
                        v.PostEdit();
                        // The value is read back with direct SQL, so the check does not rest on
                        // the grid's own copy.
                        Assert.Equal(15, Convert.ToInt32(Jobs.Sql("select value from sp_grcom where nametype = 'Test C42 15 min'")));

                        // Renaming the same DataRow makes it a modified row, so PostData has to
                        // update it: the old name must be gone and the new name keep the same
                        // idgrcom.
                        row["nametype"] = "Test C42 quarter";
                        Assert.True(v.PostData());
                        Assert.Null(id("Test C42 15 min"));
                        // Comparing the row's idgrcom with the stored key as text holds only if
                        // the generated key was written back into the row on insert.
                        Assert.Equal(row["idgrcom"].ToString(), Convert.ToString(id("Test C42 quarter")));

                        // The renamed row's cell becomes current before DeletelRow, so that row is
                        // the one deleted; the DataTable index stands for the grid row while the
                        // grid is unsorted.
                        v.VocGrd.CurrentCell = v.VocGrd[1, table.Rows.IndexOf(row)];
                        v.DeletelRow();
                        Assert.Null(id("Test C42 quarter"));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The poll-quality analysis (menu mnRequestAnalysis, RequestAnalysis) shows per poll point and day
        // the runs, successful runs, errors and minutes of its poll log (d_log through sqlqry 63).
        [Fact]
        public void PollAnalysisCountsThePollLogOfADay()
        {
            var dm = Ui.ConfLogin();
            var day = new DateTime(2031, 7, 1);
            // Clears the three tables in the reverse order of the inserts below, by the port's key
            // 901.
            Action clean = () => Jobs.Sql("delete from d_log where idports = 901; delete from t_reqtree where idnode = 901; delete from t_ports where idports = 901");
            clean();
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport, active) values (901, 'Test port C19', 1, 1)");
            // The port also gets a t_reqtree node carrying its name, which the test later looks
            // for in the analysis window's tree.
            Jobs.Sql("insert into t_reqtree (idnode, namenode, typenode, objref, parentref, sortnum) values (901, 'Test port C19', 'PORT', 901, 0, 1)");
            // two runs (one successful), one request error, 7 minutes on line
            Jobs.Sql("insert into d_log (idsession, dt, idports, idtypemes, mes, val, iduser, idapp) values (0, @p0, 901, 4, 'run', 0, 0, 0), (0, @p1, 901, 4, 'run', 1, 0, 0), (0, @p1, 901, 13, 'error', 0, 0, 0), (0, @p1, 901, 5, 'time', 7, 0, 0)", day.AddHours(1), day.AddHours(2));
            try
            {
                Ui.Run(() =>
                {
                    using (var m = new ConfMain())
                    {
                        MainVar.mainForm = m;
                        typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
                        Ui.ShowWithoutLoad(m, "ConfMain_Load");
                        Ui.Call(m, "mnRequestAnalysis_Click", m, EventArgs.Empty);
                        var ra = m.MdiChildren.OfType<RequestAnalysis>().Single();
                        var tree = Ui.Field<TreeView>(ra, "SchemeTree");
                        Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
                        // all is declared null first so the lambda can call itself; it flattens
                        // the tree, parents first.
                        all = ns => ns.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                        // Single fails when the port's name appears in no node or in more than
                        // one.
                        tree.SelectedNode = all(tree.Nodes).Single(n => n.Text.Contains("Test port C19"));
                        // Start and end are the same day, so the grid has one day column, date0.
                        Ui.Field<DateTimePicker>(ra, "EdDtStart").Value = day;
                        Ui.Field<DateTimePicker>(ra, "EdDtEnd").Value = day;
                        Ui.Call(ra, "BtRefresh_Click", ra, EventArgs.Empty);
                        // Exactly one grid row is required, the selected port's.
                        var row = Ui.Field<DataGridView>(ra, "MainGrid").Rows.Cast<DataGridViewRow>().Single();
                        // The cell reads runs/successful/errors/minutes: two type-4 rows (one with
                        // val 1), one type-13 row and a type-5 row with val 7 give "2/1/1/7".
                        Assert.Equal("2/1/1/7", Convert.ToString(row.Cells["date0"].Value));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The node-parameter reference book (menu mnConfNodeParam, VocTypeNodeParam) writes through its own
        // SQL texts: a name with a quote is stored as typed, and the row is deleted again.
        [Fact]
        public void NodeParameterTypeIsAddedWithAQuoteAndDeleted()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_typenodeparam where paramdenom = 'TEST_C11'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = new ConfMain())
                    {
                        // A new empty row of the node-parameter book, returned by NewNodeParam
                        // with the window in v.
                        System.Data.DataRow row = NewNodeParam(m, dm, out var v);
                        row["paramdenom"] = "TEST_C11";
                        row["paramtype"] = "STR";
                        // The apostrophe is the point of the test: the stored name must come back
                        // with exactly one quote, neither doubled nor dropped.
                        row["nameparam"] = "Operator's note";
                        row["defval"] = "";
                        row["withhistory"] = false;
                        v.PostEdit();
                        Assert.Equal("Operator's note", Jobs.Sql("select nameparam from sp_typenodeparam where paramdenom = 'TEST_C11'"));

                        // The row's grid cell is made current so DeletelRow removes this row.
                        v.VocGrd.CurrentCell = v.VocGrd[1, row.Table.Rows.IndexOf(row)];
                        v.DeletelRow();
                        // PostgreSQL returns count(*) as a 64-bit integer, hence 0L rather than 0.
                        Assert.Equal(0L, Jobs.Sql("select count(*) from sp_typenodeparam where paramdenom = 'TEST_C11'"));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The SQL texts of a node parameter type are stored as typed, an empty string literal included.
        [Fact]
        public void NodeParameterTypeKeepsTheQuotesOfItsSqlTexts()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_typenodeparam where paramdenom = 'TEST_C11Q'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = new ConfMain())
                    {
                        System.Data.DataRow row = NewNodeParam(m, dm, out var v);
                        row["paramdenom"] = "TEST_C11Q";
                        row["paramtype"] = "VOC";
                        row["nameparam"] = "Test C11 list";
                        // Both SQL texts carry quotes, an empty literal '' here and a doubled
                        // quote inside 'A''B' below; they must be stored character for character,
                        // not unescaped.
                        row["vocsql"] = "select val, name_param from sp_list where name_param <> ''";
                        row["valsql"] = "select name_param from sp_list where denom = 'A''B'";
                        row["defval"] = "";
                        row["withhistory"] = false;
                        v.PostEdit();
                        // Only the insert is checked; the row is removed by clean in finally.
                        Assert.Equal("select val, name_param from sp_list where name_param <> ''", Jobs.Sql("select vocsql from sp_typenodeparam where paramdenom = 'TEST_C11Q'"));
                        Assert.Equal("select name_param from sp_list where denom = 'A''B'", Jobs.Sql("select valsql from sp_typenodeparam where paramdenom = 'TEST_C11Q'"));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // C: system parameters (Setup), a reference book shown as a dialog, lists t_sysparam.
        [Fact]
        public void SystemParametersDialogListsTheParameters()
        {
            var dm = Ui.ConfLogin();
            // -1 stays when Shown never ran, so a dialog that never showed cannot match the
            // table's count.
            int rows = -1;
            Ui.Run(() =>
            {
                var s = new Setup(dm);
                // The grid's row count is read in Shown, and the dialog is closed from the same
                // handler so ShowDialog returns with no user.
                s.Shown += (o, e) => { rows = Ui.Field<System.Windows.Forms.DataGridView>(s, "VocGrd").Rows.Count; s.Close(); };
                s.ShowDialog();
            });
            // The comparison runs after the dialog has closed and the UI run has returned.
            Assert.Equal(Convert.ToInt32(Jobs.Sql("select count(*) from t_sysparam")), rows);
        }
    }
}

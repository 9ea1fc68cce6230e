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
            MainVar.mainForm = m;
            typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
            Ui.Call(m, "mnConf_Click", m, EventArgs.Empty);
            var cf = m.MdiChildren.OfType<ConfForm>().Single();
            Ui.Call(cf, "ConfForm_Load", cf, EventArgs.Empty);
            return cf;
        }

        static IEnumerable<ConfTreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (ConfTreeNode n in nodes)
            {
                yield return n;
                foreach (var c in Nodes(n.Nodes)) yield return c;
            }
        }

        static TreeControl Tree(ConfForm cf) => Ui.Field<TreeControl>(cf, "treeConf");

        // C2: the configuration tree shows the seeded nodes under their parents, points with their meters.
        [Fact]
        public void ConfigurationTreeShowsTheNodesUnderTheirParents()
        {
            var dm = Ui.ConfLogin();
            Ui.Run(() =>
            {
                using (var m = new ConfMain())
                {
                    var cf = OpenConf(m, dm);
                    var tree = Nodes(Tree(cf).Nodes).Select(n => n.Name + "<" + (n.Parent == null ? "0" : n.Parent.Name) + " " + n.TypeDenom).ToList();
                    foreach (string s in new[] { "1<0 COMPANY", "2<1 OBJECT", "3<2 FIDER", "4<3 METER", "5<2 FIDER", "6<5 METER", "7<1 OBJECT", "8<7 FIDER", "9<8 METER" })
                        Assert.Contains(s, tree);
                }
            });
        }

        // C42: the graph-type reference book (menu mnSPGraph, VocGrCom) inserts, renames and deletes its rows
        // through the ExecProc dispatcher (sqlqry 110-112).
        [Fact]
        public void GraphTypeIsAddedRenamedAndDeletedThroughTheReferenceBook()
        {
            var dm = Ui.ConfLogin();
            Func<string, object> id = name => Jobs.Sql("select idgrcom from sp_grcom where nametype = @p0", name);
            Action clean = () => Jobs.Sql("delete from sp_grcom where nametype like 'Test C42%'");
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
                        System.Data.DataRow row = table.Rows[table.Rows.Count - 1];
                        row["nametype"] = "Test C42 15 min";
                        row["value"] = 15;
                        v.PostEdit();
                        Assert.Equal(15, Convert.ToInt32(Jobs.Sql("select value from sp_grcom where nametype = 'Test C42 15 min'")));

                        row["nametype"] = "Test C42 quarter";
                        Assert.True(v.PostData());
                        Assert.Null(id("Test C42 15 min"));
                        Assert.Equal(row["idgrcom"].ToString(), Convert.ToString(id("Test C42 quarter")));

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
    }
}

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
    }
}

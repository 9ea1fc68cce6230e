extern alias conf;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using conf::ARM;

namespace Tests
{
    /// <summary>
    /// Conf's reference books (Vocab and its kinds), opened through ConfMain's menu handlers and
    /// filled through their buttons and grid cells as a user does; checked in the database.
    /// </summary>
    [Collection("programs")]
    public class ConfBookTests
    {
        /// <summary>ConfMain shown without its Load (the login made in process), for its menu handlers.</summary>
        static ConfMain Main(DM dm)
        {
            var m = new ConfMain();
            MainVar.mainForm = m;
            typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
            Ui.ShowWithoutLoad(m, "ConfMain_Load");
            return m;
        }

        static T Open<T>(ConfMain m, string menuHandler) where T : Form
        {
            Ui.Call(m, menuHandler, m, EventArgs.Empty);
            Application.DoEvents();
            return m.MdiChildren.OfType<T>().Single();
        }

        static void Press(Form f, string handler)
        {
            Ui.Call(f, handler, f, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>Types the text into the current row's cell of the column, as the user does after moving there.</summary>
        static void Type(DataGridView g, int column, string text)
        {
            g.CurrentCell = g[column, g.CurrentCellAddress.Y];
            g.BeginEdit(true);
            g.EditingControl.Text = text;
            g.NotifyCurrentCellDirty(true);
            Application.DoEvents();
        }

        static string Table(string sql) => Convert.ToString(Jobs.Sql("select string_agg(t::text, ';' order by t::text) from (" + sql + ") t"));

        // Issue 10: the tree node types book (menu mnTypeConfNode) takes a New row typed cell by cell,
        // saves it as one new row and leaves the other rows as they were; Delete removes it again.
        [Fact]
        public void NodeTypeIsAddedThroughNewAndTheGridCells()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_typenode where typedenom = 'TEST_NEW'");
            clean();
            string others = Table("select * from sp_typenode");
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<TypeNodes>(m, "mnTypeConfNode_Click");
                        Press(v, "btNew_Click");
                        Type(v.VocGrd, 1, "TEST_NEW");
                        Type(v.VocGrd, 2, "Test node type");
                        Type(v.VocGrd, 3, " 1 2");
                        Press(v, "btSave_Click");
                        Assert.Equal("(TEST_NEW,\"Test node type\",\" 1 2\")", Table("select typedenom, typename, parenttype from sp_typenode where typedenom = 'TEST_NEW'"));
                        Assert.Equal(others, Table("select * from sp_typenode where typedenom is distinct from 'TEST_NEW'"));

                        Press(v, "btDelete_Click");
                        Assert.Equal(others, Table("select * from sp_typenode"));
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

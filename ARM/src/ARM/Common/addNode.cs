/*
 * A dialog for a tree node's name, sort number and type parameters. The constructor reads the
 * node's t_conftree row, hands the node id, parent, type and data module to the embedded
 * AddNodeParams panel, and has it load its values. OK rewrites the name and sort number and then
 * deletes and saves the parameters again, all inside one transaction that is rolled back on any
 * failure. With a read-only database or without write access, the name, sort number and OK button
 * are locked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM.Common
{
    /// <summary>
    /// Свойства узла дерева, который не является точкой учета или расчетной величиной: name and
    /// sort number of the node (t_conftree) and its parameters (AddNodeParams for the node type).
    /// </summary>
    public class addNode : KryptonForm
    {
        readonly DM dm;
        readonly int idNode;
        readonly TextBox txtName = new TextBox();
        /// <summary>
        /// With Maximum set to int.MaxValue, any stored non-negative sort number fits. Minimum
        /// stays at the control's default of 0.
        /// </summary>
        readonly NumericUpDown numSort = new NumericUpDown { Maximum = int.MaxValue };
        readonly AddNodeParams nodeParams = new AddNodeParams();

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        public addNode(int _idNode, DM _dm, string typeDenom, string typeName, int eType)
        {
            dm = _dm;
            idNode = _idNode;
            // The caption is the type name, or the type denomination when the name is empty.
            Text = string.IsNullOrEmpty(typeName) ? typeDenom : typeName;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(520, 460);

            var top = new TableLayoutPanel { Dock = DockStyle.Top, Height = 64, ColumnCount = 2, Padding = new Padding(6) };
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            top.Controls.Add(new Label { Text = L("Назва", "Name", "Название"), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            txtName.Dock = DockStyle.Fill;
            top.Controls.Add(txtName);
            top.Controls.Add(new Label { Text = L("Порядок", "Sort number", "Порядок"), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            top.Controls.Add(numSort);

            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btCancel = new Button { Text = L("Скасувати", "Cancel", "Отмена"), DialogResult = DialogResult.Cancel };
            var btOk = new Button { Text = "OK" };
            btOk.Click += btOk_Click;
            bottom.Controls.Add(btCancel);
            bottom.Controls.Add(btOk);
            CancelButton = btCancel;

            // The Fill panel is added before the Top and Bottom strips, so the strips take their
            // edges and the parameter panel gets the space between them.
            nodeParams.Dock = DockStyle.Fill;
            Controls.Add(nodeParams);
            Controls.Add(top);
            Controls.Add(bottom);

            // coalesce turns a null sortnum or parentref into 0. When no row is found, the name
            // and sort number stay empty and ParentId is not set.
            DataTable t = dm.QueryParam("select nodename, coalesce(sortnum, 0) as sortnum, coalesce(parentref, 0) as parentref from t_conftree where idnode = @p0", idNode);
            if (t != null && t.Rows.Count > 0)
            {
                txtName.Text = t.Rows[0]["nodename"].ToString();
                // Negative stored values are raised to 0, because assigning a value below the
                // control's Minimum throws.
                numSort.Value = Math.Max(0, Convert.ToDecimal(t.Rows[0]["sortnum"]));
                nodeParams.ParentId = Convert.ToInt32(t.Rows[0]["parentref"]);
            }
            nodeParams.Dm = dm;
            nodeParams.NodeId = idNode;
            nodeParams.TypeDenom = typeDenom;
            // The type is handed over as text.
            nodeParams.EtypeParam = eType.ToString();
            nodeParams.LoadParams();

            // Read-only when the database is read-only or the CONF access level is READ_ONLY or
            // lower. Only the name, the sort number and OK are locked here; the parameter panel is
            // left as it is.
            bool readOnly = MainVar.DBReadonly || MainVar.UserInfo.getAppAccess(AppList.CONF) <= AppAccess.READ_ONLY;
            txtName.ReadOnly = readOnly;
            numSort.Enabled = btOk.Enabled = !readOnly;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mEnterName);
                txtName.Focus();
                return;
            }
            // The steps run in a fixed order: update the node, remove its old parameters, then
            // save the new ones. A false result at any step rolls back and leaves the dialog open
            // without a message from this method. An exception rolls back and shows its message.
            // The dialog closes with OK only after the commit.
            try
            {
                dm.StartTransaction();
                if (!dm.ExecParam("update t_conftree set nodename = @p0, sortnum = @p1 where idnode = @p2", name, (int)numSort.Value, idNode))
                {
                    dm.RollbackTransaction();
                    return;
                }
                nodeParams.DeleteParams();
                if (!nodeParams.SaveParams())
                {
                    dm.RollbackTransaction();
                    return;
                }
                dm.CommitTransaction();
            }
            catch (Exception ex)
            {
                dm.RollbackTransaction();
                Err.ShowError(ARM.Properties.CommonResource.cError, ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Shows a modal editor for one script row. The constructor lays out the fields and fills the type
 * list from the SCRIPT_TYPE rows of t_sysparam. For a positive id it also loads the row and its
 * node list. The caller reads the edited values back through GetExtParams and getFormula after the
 * dialog closes; the form itself writes nothing to the database. Node ids and their active flags
 * travel together as two parallel comma lists, the ids in edNodes.Text and the flags in
 * edNodes.Tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Editor of one script (t_script) for ScriptVocab: name, symbol, description, type
    /// (t_sysparam SCRIPT_TYPE), active flag, sector, subtype, the nodes it runs on
    /// (t_script_nodes, chosen with TreeNodeSelect) and its text. GetExtParams returns the fields
    /// in the order ScriptVocab writes them.
    /// </summary>
    public class ScriptWizardForm : Form
    {
        readonly DM dm;
        readonly TextBox edName = new TextBox(), edDenom = new TextBox(), edDescr = new TextBox();
        readonly ComboBox cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly CheckBox cbActive = new CheckBox { Checked = true, AutoSize = true };
        readonly NumericUpDown nudSector = new NumericUpDown { Maximum = 1000 }, nudSubtype = new NumericUpDown { Maximum = 1000 };
        /// <summary>
        /// Read-only, so the node list changes only through ChooseNodes; its Tag keeps the active
        /// flags in the same order as the ids.
        /// </summary>
        readonly TextBox edNodes = new TextBox { ReadOnly = true };
        readonly Button btNodes = new Button { Text = "...", Width = 30 };
        readonly TextBox edText = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true, AcceptsTab = true, Font = new Font(FontFamily.GenericMonospace, 9) };

        public ScriptWizardForm(DM dm, int scriptId)
        {
            this.dm = dm;
            Text = CommonResource.mScriptVocab;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(720, 560);
            cbActive.Text = CommonResource.fActive;

            TableLayoutPanel tl = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            FlowLayoutPanel nodes = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            edNodes.Width = 480;
            nodes.Controls.AddRange(new Control[] { edNodes, btNodes });
            AddRow(tl, CommonResource.fName, edName);
            AddRow(tl, CommonResource.fDenom, edDenom);
            AddRow(tl, CommonResource.fDescr, edDescr);
            AddRow(tl, CommonResource.fType, cbType);
            AddRow(tl, string.Empty, cbActive);
            AddRow(tl, CommonResource.cSector, nudSector);
            AddRow(tl, CommonResource.lblType + " 2", nudSubtype);
            AddRow(tl, CommonResource.cNodesParams, nodes);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            Button ok = new Button { Text = CommonResource.btOk, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = CommonResource.btCancel, DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            CancelButton = cancel;
            // Setting DialogResult to None keeps the dialog open while the name is blank, so OK
            // closes the form only once a name is given.
            ok.Click += (s, e) => { if (string.IsNullOrWhiteSpace(edName.Text)) { DialogResult = DialogResult.None; edName.Focus(); } };
            btNodes.Click += (s, e) => ChooseNodes();
            // edText is added before the docked panels because WinForms docks the last added
            // control first; the Fill box then takes the space left between the top fields and the
            // bottom buttons.
            Controls.Add(edText);
            Controls.Add(tl);
            Controls.Add(buttons);

            // If the query returns null, the type list stays empty and GetExtParams reports type
            // "0".
            DataTable types = dm.QueryParam("select val, paramdescr from t_sysparam where paramname = @p0 order by val", "SCRIPT_TYPE");
            if (types != null)
            {
                cbType.DisplayMember = "paramdescr";
                cbType.ValueMember = "val";
                cbType.DataSource = types;
            }
            // Sector and subtype are editable only when these settings are on, but GetExtParams
            // returns their values either way.
            nudSector.Enabled = MainVar.UseScriptAndRPSector;
            nudSubtype.Enabled = MainVar.UseScriptSubtype;
            // With zero or a negative id the form starts blank for a new script, with active
            // checked.
            if (scriptId > 0)
                LoadScript(scriptId);
        }

        /// <summary>
        /// Puts the caption in the first column and the control in the second; the two-column table
        /// wraps, so each call fills one row.
        /// </summary>
        static void AddRow(TableLayoutPanel tl, string caption, Control c)
        {
            c.Dock = DockStyle.Fill;
            tl.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            tl.Controls.Add(c);
        }

        void LoadScript(int scriptId)
        {
            DataTable t = dm.QueryParam("select * from t_script where s_id = @p0", scriptId);
            // A missing row leaves the form as it is for a new script.
            if (t == null || t.Rows.Count == 0)
                return;
            DataRow r = t.Rows[0];
            edName.Text = r["s_name"].ToString();
            edDenom.Text = r["s_denom"].ToString();
            edDescr.Text = r["s_descr"].ToString();
            edText.Text = r["s_text"].ToString();
            cbType.SelectedValue = r["s_type"].ToString();
            cbActive.Checked = r["s_active"].ToString() == "1";
            // The sector and subtype columns are read only when t_script has them and the value is
            // not null; otherwise the spinners keep their defaults.
            if (t.Columns.Contains("idsector") && r["idsector"] != DBNull.Value)
                nudSector.Value = Convert.ToDecimal(r["idsector"]);
            if (t.Columns.Contains("subtype") && r["subtype"] != DBNull.Value)
                nudSubtype.Value = Convert.ToDecimal(r["subtype"]);
            // Ordering by idnode keeps Text and Tag listing the same nodes in the same positions.
            DataTable n = dm.QueryParam("select idnode, isactive from t_script_nodes where s_ref = @p0 order by idnode", scriptId);
            if (n != null)
            {
                edNodes.Text = string.Join(",", n.Rows.Cast<DataRow>().Select(x => x["idnode"].ToString()));
                edNodes.Tag = string.Join(",", n.Rows.Cast<DataRow>().Select(x => x["isactive"].ToString()));
            }
        }

        void ChooseNodes()
        {
            using (TreeNodeSelect f = new TreeNodeSelect(dm, 0, edNodes.Text, string.Empty, string.Empty, true, true))
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    edNodes.Text = f.selectedNodes;
                    // A fresh selection drops the old flags, so every chosen node is reported as
                    // active.
                    edNodes.Tag = null;
                }
        }

        /// <summary>
        /// Name, symbol, description, type, active (1/0), node ids, their active flags (1 for a
        /// node newly chosen), sector, subtype.
        /// </summary>
        public string[] GetExtParams()
        {
            // Example: Text "3,7,9" with Tag "0,1" gives ids 3, 7, 9 and flags "0,1,1", because a
            // node past the end of the stored flags counts as active; a null Tag gives "1,1,1".
            // Empty entries from stray commas are dropped from both lists.
            string[] ids = edNodes.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] act = (edNodes.Tag as string ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string active = string.Join(",", ids.Select((x, i) => i < act.Length ? act[i] : "1"));
            return new[]
            {
                edName.Text.Trim(), edDenom.Text.Trim(), edDescr.Text.Trim(),
                cbType.SelectedValue == null ? "0" : cbType.SelectedValue.ToString(),
                cbActive.Checked ? "1" : "0",
                string.Join(",", ids), active,
                nudSector.Value.ToString(), nudSubtype.Value.ToString()
            };
        }

        /// <summary>Script text; trimmed of surrounding blank lines when trim is set.</summary>
        public string getFormula(bool trim)
        {
            // Trim removes all surrounding whitespace, including spaces and tabs, not only blank
            // lines.
            return trim ? edText.Text.Trim() : edText.Text;
        }
    }
}

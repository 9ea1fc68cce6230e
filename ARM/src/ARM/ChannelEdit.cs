/*
 * A dialog that picks a channel's name, quality parameter, integration kind and unit, and exposes
 * the chosen ids and names through properties that only the form can set. The constructor fills
 * these properties from the ids it is given before the user changes anything, looking up the
 * parameter direction and name in sp_quality and the unit name in sp_unit. After Cancel, a caller
 * therefore reads the initial values. OK checks the name and all three selections, copies the
 * values from the selected rows and closes with DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Выбор канала расчетной величины: имя канала, параметр (sp_quality), интегрирование и
    /// единица измерения (sp_unit).
    /// </summary>
    public class ChannelEdit : KryptonForm
    {
        readonly DM dm;
        readonly TextBox txtName = new TextBox();
        readonly ComboBox cbParam = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox cbIntegration = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox cbUnit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public string Cname { get; private set; }
        public int Cparam { get; private set; }
        public int Cintegration { get; private set; }
        public int Cunit { get; private set; }
        /// <summary>Направление параметра (sp_quality.dr).</summary>
        public int CparamDr { get; private set; }
        public string CparamName { get; private set; }
        public string CunitName { get; private set; }

        /// <summary>
        /// Opens with an empty name and fixed default ids for the parameter, integration and unit.
        /// </summary>
        public ChannelEdit(DM _dm) : this(_dm, "", 337, 0, 7)
        {
        }

        public ChannelEdit(DM _dm, string cname, int cparam, int cintegration, int cunit)
        {
            dm = _dm;
            Cname = cname;
            Cparam = cparam;
            Cintegration = cintegration;
            Cunit = cunit;
            // When no sp_quality row matches the initial id, CparamDr stays 0 and CparamName stays
            // null. A null dr also gives 0.
            DataTable p = dm.QueryParam("select dr, txt from sp_quality where idparam = @p0", cparam);
            if (p != null && p.Rows.Count > 0)
            {
                CparamDr = p.Rows[0]["dr"] == DBNull.Value ? 0 : Convert.ToInt32(p.Rows[0]["dr"]);
                CparamName = p.Rows[0]["txt"].ToString();
            }
            // When the unit id matches no sp_unit row, CunitName stays null.
            DataTable u = dm.QueryParam("select nameunit from sp_unit where idunit = @p0", cunit);
            if (u != null && u.Rows.Count > 0)
                CunitName = u.Rows[0]["nameunit"].ToString();

            Text = L("Канал", "Channel", "Канал");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 170);
            // Holds five rows: four captioned editors added through AddRow, and the button row in
            // row 4 spanning both columns.
            var tl = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(8) };
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            tl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(tl, L("Назва", "Name", "Название"), txtName);
            AddRow(tl, L("Параметр", "Parameter", "Параметр"), cbParam);
            AddRow(tl, L("Інтегрування", "Integration", "Интегрирование"), cbIntegration);
            AddRow(tl, L("Одиниця виміру", "Unit", "Единица измерения"), cbUnit);
            var bp = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            var btCancel = new Button { Text = L("Скасувати", "Cancel", "Отмена"), DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own. btOk_Click sets it only after validation, so a
            // failed check keeps the dialog open.
            var btOk = new Button { Text = "OK" };
            btOk.Click += btOk_Click;
            // In a right-to-left flow, the control added first sits at the right edge, so Cancel
            // ends up rightmost with OK to its left.
            bp.Controls.Add(btCancel);
            bp.Controls.Add(btOk);
            tl.Controls.Add(bp, 0, 4);
            tl.SetColumnSpan(bp, 2);
            Controls.Add(tl);
            AcceptButton = btOk;
            CancelButton = btCancel;

            txtName.Text = cname;
            cbParam.DisplayMember = "txt";
            cbParam.ValueMember = "idparam";
            cbParam.DataSource = dm.ExecQryNE("select idparam, txt, dr from sp_quality order by idparam");
            // SelectedValue is set after DataSource, so the id is matched against the bound
            // idparam values.
            cbParam.SelectedValue = cparam;
            // Builds the integration list from every member of MainVar.Integration, with the
            // numeric value and its caption from Integration2String. cintegration is therefore
            // matched against the enum's numeric values.
            var ti = new DataTable();
            ti.Columns.Add("val", typeof(int));
            ti.Columns.Add("txt", typeof(string));
            foreach (MainVar.Integration i in Enum.GetValues(typeof(MainVar.Integration)))
                ti.Rows.Add((int)i, MainVar.Integration2String(i));
            cbIntegration.DisplayMember = "txt";
            cbIntegration.ValueMember = "val";
            cbIntegration.DataSource = ti;
            cbIntegration.SelectedValue = cintegration;
            cbUnit.DisplayMember = "nameunit";
            cbUnit.ValueMember = "idunit";
            cbUnit.DataSource = dm.ExecQryNE("select idunit, nameunit from sp_unit order by idunit");
            cbUnit.SelectedValue = cunit;
        }

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        /// <summary>
        /// Each call adds a caption and then the control, and TableLayoutPanel puts them in the
        /// next free cells. With two columns, each call fills one row in call order.
        /// </summary>
        static void AddRow(TableLayoutPanel tl, string caption, Control c)
        {
            c.Dock = DockStyle.Fill;
            tl.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            tl.Controls.Add(c);
        }

        /// <summary>
        /// An empty or whitespace-only name shows an error and focuses the box. A missing selection
        /// in any combo returns without a message. Otherwise idparam, txt and dr come from the
        /// selected sp_quality row (a null dr gives 0), integration and unit come from the combo
        /// values, and the unit name comes from the selected sp_unit row.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mEnterName);
                txtName.Focus();
                return;
            }
            if (cbParam.SelectedItem == null || cbUnit.SelectedItem == null || cbIntegration.SelectedItem == null)
                return;
            var p = (DataRowView)cbParam.SelectedItem;
            Cname = txtName.Text.Trim();
            Cparam = Convert.ToInt32(p["idparam"]);
            CparamName = p["txt"].ToString();
            CparamDr = p["dr"] == DBNull.Value ? 0 : Convert.ToInt32(p["dr"]);
            Cintegration = Convert.ToInt32(cbIntegration.SelectedValue);
            Cunit = Convert.ToInt32(cbUnit.SelectedValue);
            CunitName = ((DataRowView)cbUnit.SelectedItem)["nameunit"].ToString();
            DialogResult = DialogResult.OK;
        }
    }
}

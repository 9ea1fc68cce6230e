/*
 * Edits the ms_mailfiders settings of one element within one task. Load fills the parameter list,
 * then reads the stored row into the controls. While the form is open, the checkbox handlers
 * enable the matching numeric fields, limit the suffix option and keep the three code-source boxes
 * mutually exclusive. Both Apply buttons first reject duplicate channel numbers, then call Save,
 * which builds a batch of UPDATE statements and runs it as a single ExecCommand. The
 * single-element path also writes the sort number and the typed code, and it may ask the user to
 * confirm before saving.
 */
using ARM;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Err = ARM.Err;
using CR = ARM.Properties.CommonResource;

namespace Mailer
{
    public partial class EditMailFider : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// dm runs every query. taskId and fiderId select the row through idtask and subelement_id.
        /// </summary>
        ARM.DM dm;
        int taskId;
        int fiderId;

        int[] Vals
        {
            get
            {
                return new int[] {
                    chbDirAPlus.Checked ? (int)nudDirAPlus.Value : 0,
                    chbDirAMinus.Checked ? (int)nudDirAMinus.Value : 0,
                    chbDirRPlus.Checked ? (int)nudDirRPlus.Value : 0,
                    chbDirRMinus.Checked ? (int)nudDirRMinus.Value : 0,
                    chbROne.Checked ? (int)nudROne.Value : 0,
                    chbRTwo.Checked ? (int)nudRTwo.Value : 0,
                    chbRThree.Checked ? (int)nudRThree.Value : 0,
                    chbRFour.Checked ? (int)nudRFour.Value : 0
                };
            }
        }

        /// <summary>
        /// Holds the "NodeParam" table that LoadNodeParam fills and binds as the data source of
        /// cbbNodeParam.
        /// </summary>
        DataSet dsNodeParam = new DataSet();

        public EditMailFider(DM dm, int taskId, int fiderId)
        {
            // SetLang must run after InitializeComponent because it overwrites the texts set
            // there. No data is read until the Load event.
            InitializeComponent();

            SetLang();

            this.dm = dm;
            this.taskId = taskId;
            this.fiderId = fiderId;
        }

        public void SetLang()
        {
            this.Text = CR.txtSetParamFider;
            grbDrs.Text = CR.grpDrs;
            grbQrs.Text = CR.grpActiv2;
            grbOther.Text = CR.cOther;
            lblSortNum.Text = CR.lblNPPMaket;
            chbUseSufix.Text = CR.cbUseSufix;
            btnOKToAll.Text = CR.btUseAllFiderMaket;
            btnOK.Text = CR.btApply;
            btnCancel.Text = CR.btCancel;
            tsDirections.Text = CR.cDrs;
            lblCodeInMaket.Text = CR.colCodeMaket;
            chbSNToCodeInMaket.Text = CR.txtSNtoID;
            chbEICToCodeInMaket.Text = CR.chbEICToCodeInMaket;
            chbParamToCodeInMaket.Text = CR.chbParamToCodeInMaket;
        }

        private void EditMailFider_Load(object sender, EventArgs e)
        {
            // The maximum is raised before LoadToForm assigns the stored sortnum, so a value above
            // the designer's default maximum is not rejected.
            nudSortNum.Maximum = Decimal.MaxValue;
            LoadNodeParam();
            LoadToForm();
        }

        void LoadNodeParam()
        {
            // Returns distinct parameter codes and names for the FIDER, METER, LINK and CALCDATA
            // types whose parameter type is STR or NUM. paramdenom becomes the combo value and
            // nameparam its display text.
            string q = @"select DISTINCT p.paramdenom, nameparam from sp_typenodeparam p
 join sp_typenodeparamset s on p.paramdenom=s.paramdenom
  where typedenom in ('FIDER', 'METER', 'LINK', 'CALCDATA') and paramtype in ('STR', 'NUM')";

            dm.ExecQry(dsNodeParam, "NodeParam", q, CR.cAll, MainVar.OraDual);
            cbbNodeParam.ValueMember = "paramdenom";
            cbbNodeParam.DisplayMember = "nameparam";
            cbbNodeParam.DataSource = dsNodeParam.Tables["NodeParam"];
        }

        #region LOAD DATA

        /// <summary>
        /// Reads the stored row for this task and element. When there is no row, the designer
        /// defaults stay in place.
        /// </summary>
        private void LoadToForm()
        {
            
            // The LEFT JOIN only matches t_fiders when subelement_type is 'F'. Otherwise
            // idtypefider is null, TryParse fails and both channel groups are hidden.
            string qry = $@"
SELECT mm.*, tf.idtypefider
FROM ms_mailfiders mm
LEFT JOIN (SELECT idfiders, idtypefider FROM t_fiders) tf ON (tf.idfiders = mm.subelement_id AND subelement_type = 'F')
WHERE mm.idtask = {this.taskId} AND mm.subelement_id = {this.fiderId}";

            DataTable dtResult = dm.ExecQryNE(qry);

            if ((dtResult == null) || (dtResult.Rows.Count == 0)) return;

            DataRow row = dtResult.Rows[0];
            // A nonzero stored number checks the box, enables the field and shows the value. Zero,
            // null or non-numeric data leaves the pair unchecked. Setting Checked also fires
            // chbDir_CheckedChanged.
            void SetDrQr(string colName, ComponentFactory.Krypton.Toolkit.KryptonCheckBox chb, ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nud)
            {
                if (int.TryParse(row[colName]?.ToString(), out int val) && val != 0)
                {
                    chb.Checked = nud.Enabled = true;
                    nud.Value = val;
                }
            }

            if (int.TryParse(row["idtypefider"]?.ToString(), out int idtypefider) && (idtypefider != -2))
            {
                SetDrQr("draplus", chbDirAPlus, nudDirAPlus);
                SetDrQr("draminus", chbDirAMinus, nudDirAMinus);
                SetDrQr("drrplus", chbDirRPlus, nudDirRPlus);
                SetDrQr("drrminus", chbDirRMinus, nudDirRMinus);
                SetDrQr("qrone", chbROne, nudROne);
                SetDrQr("qrtwo", chbRTwo, nudRTwo);
                SetDrQr("qrthree", chbRThree, nudRThree);
                SetDrQr("qrfour", chbRFour, nudRFour);
            }
            else
            {
                grbDrs.Visible = grbQrs.Visible = false;
            }

            // Called after usesufix is loaded so a required suffix stays forced on whatever the
            // stored flag says; the flag only takes effect while the box is enabled.
            // Convert.ToInt32 throws on a DBNull usesufix or sortnum.
            chbUseSufix.Checked = Convert.ToInt32(row["usesufix"]) > 0;
            ShowPrefixChb();
            nudSortNum.Value = Convert.ToInt32(row["sortnum"]);
            // A DBNull codeinmaket becomes an empty string here.
            txtCodeInMaket.Text = row["codeinmaket"].ToString();
        }
        #endregion

        /// <summary>
        /// True when two active channels share a number. Example: {2,0,0,2,0,0,0,0} groups the
        /// value 2 twice, so it returns true. Zeros are filtered out first, so several unchecked
        /// channels never count as duplicates.
        /// </summary>
        private bool HasDuplicates()
        {
            return Vals.Where(dr => dr != 0).GroupBy(dr => dr).Any(gr => gr.Count() > 1);
        }

        /// <summary>
        /// Returns false when no matching 'F' rows exist, null when the user aborts at the
        /// code-duplication prompt, and otherwise the ExecCommand result. With toAll, every 'F' row
        /// of the task gets the same channel numbers, suffix flag and code source.
        /// </summary>
        private bool? Save(bool toAll)
        {
            string query = $"SELECT subelement_id FROM ms_mailfiders WHERE idtask = {taskId} AND subelement_type = 'F'{(toAll ? string.Empty : $" AND subelement_id = {fiderId}")}";
            DataTable dtContent = dm.ExecQry(query);
            if ((dtContent == null) || (dtContent.Rows.Count == 0)) return false;

            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in dtContent.Rows)
            {
                int subElementId = Convert.ToInt32(row["subelement_id"]);
                sb.Append($@"
UPDATE ms_mailfiders
SET draplus = {Vals[0]}, draminus = {Vals[1]}, drrplus = {Vals[2]}, drrminus = {Vals[3]}, qrone = {Vals[4]}, qrtwo = {Vals[5]}, qrthree = {Vals[6]}, qrfour = {Vals[7]}, usesufix = {(chbUseSufix.Checked ? 1 : 0)}
WHERE idtask = {taskId} AND subelement_id = {subElementId} AND subelement_type = 'F';
");

                if (chbSNToCodeInMaket.Checked || chbEICToCodeInMaket.Checked || chbParamToCodeInMaket.Checked)
                {
                    // The doubled braces survive interpolation as {0}, {1} and {2} for
                    // AppendFormat: FuncPrefix, subElementId and taskId. Each WHERE clause leaves
                    // codeinmaket unchanged when the source is null, zero or empty. The
                    // serial-number branch is tested first. When the parameter box is checked but
                    // no item past the first is selected, the query is empty and AppendFormat adds
                    // nothing.
                    query =
                        chbSNToCodeInMaket.Checked
                        ? $@"
UPDATE ms_mailfiders SET codeinmaket = {{0}}fgetschetserial({{1}}, null)
WHERE idtask = {{2}} AND subelement_id = {{1}} AND subelement_type = 'F' AND coalesce({{0}}fgetschetserial({{1}}, null), 0) > 0;
"
                        : chbEICToCodeInMaket.Checked
                        ? $@"
UPDATE ms_mailfiders SET codeinmaket = (SELECT eiccode FROM t_fiders WHERE idfiders = {{1}})
WHERE idtask = {{2}} AND subelement_id = {{1}} AND subelement_type = 'F' AND coalesce((SELECT eiccode FROM t_fiders WHERE idfiders = {{1}}), '') <> '';
"
                        : chbParamToCodeInMaket.Checked && cbbNodeParam.SelectedIndex > 0
                        ? $@"
UPDATE ms_mailfiders SET codeinmaket = (SELECT {MainVar.FuncPrefix}fiderparam(idfiders, '{cbbNodeParam.SelectedValue}', {MainVar.DateToDateFormat(DateTime.Now)}) FROM t_fiders WHERE idfiders = {{1}})
WHERE idtask = {{2}} AND subelement_id = {{1}} AND subelement_type = 'F' AND coalesce((SELECT {MainVar.FuncPrefix}fiderparam(idfiders, '{cbbNodeParam.SelectedValue}', {MainVar.DateToDateFormat(DateTime.Now)}) FROM t_fiders WHERE idfiders = {{1}}), '') <> '';
"
                        : string.Empty;

                    sb.AppendFormat(query, MainVar.FuncPrefix, subElementId, taskId);
                }
            }

            // The sort number and duplicate check apply only to a single-element save, using the
            // first returned row. A to-all save leaves each row's sortnum and typed code as they
            // are.
            if (!toAll)
            {
                sb.Append($"UPDATE ms_mailfiders SET sortnum = {nudSortNum.Value} WHERE idtask = {taskId} AND subelement_id = {dtContent.Rows[0]["subelement_id"]} AND subelement_type = 'F';{Environment.NewLine}");

                // A null return here aborts the save with no further message from btnOK_Click
                // and keeps the dialog open.
                if (ARM.Program.dbManager.CodeInMaketDuplicationCheck(taskId, dtContent.Rows[0]["subelement_id"].ToString(), txtCodeInMaket.Text))
                {
                    // When no template is returned, the duplicate code blocks the save outright.
                    // When a template exists, the user may confirm, with No as the default button.
                    if (ARM.Program.dbManager.GetMaketTemplate(taskId) == null)
                    {
                        Err.ShowError($"{CR.cWarning}!", CR.txtMaketKodExist);
                        return null;
                    }

                    if (MessageBox.Show(this, $"{CR.txtMaketKodExist}{Environment.NewLine}{CR.isSaveAnyway}", CR.cQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return null;
                    }
                }

                // The typed code is written only when no copy source is chosen, so a copied value
                // is not overwritten. Quotes are doubled for the SQL literal; for example, O'K
                // becomes 'O''K'.
                if (!chbSNToCodeInMaket.Checked && !chbEICToCodeInMaket.Checked && !chbParamToCodeInMaket.Checked)
                {
                    sb.Append($"UPDATE ms_mailfiders SET codeinmaket = '{txtCodeInMaket.Text.Replace("'", "''")}' WHERE idtask = {taskId} AND subelement_id = {dtContent.Rows[0]["subelement_id"]} AND subelement_type = 'F';");
                }
            }

            return dm.ExecCommand(sb.ToString());
        }

        private void ShowPrefixChb()
        {
            // The suffix option is available only while fewer than two channels are active.
            // Example: with A+ and R+ checked the count is 2, so the box is disabled and forced
            // on. Unchecking one channel re-enables it but leaves it checked.
            chbUseSufix.Enabled = Vals.Count(v => v != 0) < 2;
            if (!chbUseSufix.Enabled) chbUseSufix.Checked = true;
        }

        private void chbDir_CheckedChanged(object sender, EventArgs e)
        {
            // Vals reads the Checked state, which has already changed, so the suffix rule sees the
            // new selection. Each branch then enables only the field paired with the sender.
            ShowPrefixChb();

            if (sender == chbDirAPlus)
            {
                nudDirAPlus.Enabled = chbDirAPlus.Checked;
                return;
            }

            if (sender == chbDirAMinus)
            {
                nudDirAMinus.Enabled = chbDirAMinus.Checked;
                return;
            }

            if (sender == chbDirRPlus)
            {
                nudDirRPlus.Enabled = chbDirRPlus.Checked;
                return;
            }

            if (sender == chbDirRMinus)
            {
                nudDirRMinus.Enabled = chbDirRMinus.Checked;
                return;
            }

            if (sender == chbROne)
            {
                nudROne.Enabled = chbROne.Checked;
                return;
            }

            if (sender == chbRTwo)
            {
                nudRTwo.Enabled = chbRTwo.Checked;
                return;
            }

            if (sender == chbRThree)
            {
                nudRThree.Enabled = chbRThree.Checked;
                return;
            }

            if (sender == chbRFour)
            {
                nudRFour.Enabled = chbRFour.Checked;
                return;
            }
        }

        private void ChbToCodeInMaket_CheckedChanged(object sender, EventArgs e)
        {
            ComponentFactory.Krypton.Toolkit.KryptonCheckBox chb = (sender as ComponentFactory.Krypton.Toolkit.KryptonCheckBox);

            // Checking one source unchecks the other two. Those unchecks re-enter this handler
            // with Checked false and only refresh the combo state. A null sender falls through to
            // the combo update alone.
            if (chb?.Checked ?? true)
            {
                if (chb == chbSNToCodeInMaket) chbEICToCodeInMaket.Checked = chbParamToCodeInMaket.Checked = false;
                if (chb == chbEICToCodeInMaket) chbSNToCodeInMaket.Checked = chbParamToCodeInMaket.Checked = false;
                if (chb == chbParamToCodeInMaket) chbEICToCodeInMaket.Checked = chbSNToCodeInMaket.Checked = false;
            }

            cbbNodeParam.Enabled = chbParamToCodeInMaket.Checked;
        }

        /// <summary>
        /// Saving is refused while channel numbers repeat. A null result keeps the dialog open. A
        /// false result shows an error and closes without setting OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (HasDuplicates())
            {
                Common.WWErrors.ToConsole(1, 0, $"{CR.mAttention} {CR.cWarnDoubleDir}");
                Err.ShowError(CR.mAttention, CR.cWarnDoubleDir);
                return;
            }

            bool? saveResult = Save(false);
            if (saveResult == null) return;
            if (saveResult == true) DialogResult = DialogResult.OK;
            else Err.ShowError($"{CR.cError}!", CR.errSaveFiderParam);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Save(true) skips the prompt, so it never returns null here. Any result other than true
        /// shows the to-all error, and the form closes in every case.
        /// </summary>
        private void btnOKToAll_Click(object sender, EventArgs e)
        {
            if (HasDuplicates())
            {
                Common.WWErrors.ToConsole(1, 0, $"{CR.mAttention} {CR.cWarnDoubleDir}");
                Err.ShowError(CR.mAttention, CR.cWarnDoubleDir);
                return;
            }

            if (Save(true) == true) DialogResult = DialogResult.OK;
            else Err.ShowError($"{CR.cError}!", CR.errSaveFiderParamAll);

            Close();
        }
    }
}

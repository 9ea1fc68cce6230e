/*
 * Provides a master-detail editor for layout types, with rows from ms_maket in the upper grid and
 * each one's ms_template text below. Selecting a master row runs SetButtonsVisibility, which
 * stores the row's id in maketId and sets the help button, the detail header and whether the SQL
 * flag can be edited. Posting, deleting and saving a template all use maketId. PostEdit also adds
 * an empty template row for each newly saved layout, and DeletelRow removes templates before the
 * base deletes the layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Linq;



namespace ARM
{
    /// <summary>
    /// Форма работы со справочником типов макетов
    /// </summary>
    public class DetailVocTypeMaket:VocabDetail
    {
        /// <summary>
        /// Ids 1 through 21 plus five extra ids are left out of the query, but only when the form
        /// opens in choose mode.
        /// </summary>
        private readonly IEnumerable<int> staticMakets = Enumerable.Range(1, 21).Concat(new int[] { 4024, 30817, 30818, 30900, 30917 });
        /// <summary>
        /// Controls both the is_sql column in the SQL strings and whether grid column 2 is shown;
        /// when false, the query returns a constant 0 for is_sql.
        /// </summary>
        private readonly bool isSqlField;
        private bool choose;
        private bool showId;
        /// <summary>
        /// Id of the selected master row, or -1 when no row is current.
        /// </summary>
        private int maketId = -1;
        private ToolStripButton btnHelp = new ToolStripButton(MainVar.ilConfTree.Images["Help"]);

        public DetailVocTypeMaket(bool choose, bool showId = false) : base(choose, choose, choose)
        {
            MainVar.FixFormIcon(this);
            this.choose = choose;
            this.showId = showId;
            this.Text = Properties.CommonResource.cMaketTypeJournal;

            // Result columns by index: 0 id, 1 name, 2 SQL flag, 3 id copy shown as the ID column,
            // 4 has_template as 0 or 1; later code reads cells by these indexes. Outside choose
            // mode the list is just -1, so no real id is filtered out.
            SelectStr = string.Format(
@"
SELECT m.idmaket, m.maketname, {0} as is_sql, m.idmaket as id_maket, CASE WHEN t.templatemaket is null THEN 0 ELSE 1 END as has_template
FROM ms_maket m
LEFT JOIN ms_template t ON t.idmaket = m.idmaket
WHERE m.idmaket not in ({1})
ORDER BY m.idmaket",
                isSqlField ? "m.is_sql" : "0",
                choose ? string.Join(", ", staticMakets.Select(id => id.ToString())) : "-1");

            this.TblName = "ms_maket";
            this.KeyField = "idmaket";

            Fields = new string[4];
            Fields[0] = Properties.CommonResource.lblMaketTypeName;
            Fields[1] = "SQL";
            Fields[2] = Properties.CommonResource.colNameID;

            this.InsNum = 0;
            this.UpdNum = 0;
            this.DelNum = 0;
            // Doubled braces survive this Format call as {0}, {1} and {2} placeholders for a later
            // fill; with isSqlField false the string has only {0} and {1}.
            this.InsStr = string.Format("INSERT INTO ms_maket (idmaket, maketname, idclass{0}) VALUES ({{0}}, '{{1}}', '4'{1})",
                isSqlField ? ", is_sql" : "",
                isSqlField ? ", {2}" : "");
            this.UpdStr =  string.Format("UPDATE ms_maket SET maketname = '{{1}}'{0} WHERE idmaket = {{5}}",
                                          isSqlField ? ", is_sql = {2}" : "");

            this.DelStr = "DELETE FROM ms_maket WHERE idmaket = {0}";

            DetSelectStr = "SELECT {0}, idmaket, templatemaket FROM ms_template WHERE idmaket = {0}";
            DetTblName = "ms_template";
            DetKeyField = "idmaket";
            this.MasterField = "idmaket";
            this.DetailField = "idmaket";

            DetFields = new string[1];
            DetFields[0] = Properties.CommonResource.lblMaketTemplate;
            DetVocGrd.ReadOnly = false;
            VocGrd.MultiSelect = false;
             
            btDetDelete.ToolTipText = Properties.CommonResource.lblUnbindTemplate;
            btDetNew.ToolTipText = Properties.CommonResource.lblBindTemplate;
            btDetEdit.ToolTipText = Properties.CommonResource.lblEditTemplate;

            DetVocGrd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            DetVocGrd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DetVocGrd.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            DetVocGrd.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // Adding, deleting, posting and cancelling detail rows are not offered as buttons;
            // Enter and Escape in Grd_KeyUp do the post and cancel.
            btDetPost.Visible = btDetCancel.Visible = btDetDelete.Visible = btDetNew.Visible = false;

            btnHelp.ToolTipText = Properties.CommonResource.cHelp;
            tsDet.Items.Add(btnHelp);

            VocGrd.SelectionChanged += VocGrd_SelectionChanged;
            DetVocGrd.KeyUp += Grd_KeyUp;
            VocGrd.KeyUp += Grd_KeyUp;
            btnHelp.Click += BtnHelp_Click;
            this.Move += DetailVocTypeMaket_Move;
            this.FormClosing += DetailVocTypeMaket_FormClosing;
            // Detail cells enter edit mode only through code, never by clicking or typing.
            DetVocGrd.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.Load += DetailVocTypeMaket_Load;
        }

        private void DetailVocTypeMaket_Load(object sender, EventArgs e)
        {
            // Column 3 is read-only because it mirrors the key, and column 4 is always hidden
            // because it only feeds SetButtonsVisibility.
            VocGrd.Columns[2].Visible = isSqlField;
            VocGrd.Columns[2].FillWeight = 15;
            VocGrd.Columns[3].Visible = showId;
            VocGrd.Columns[3].ReadOnly = true;
            VocGrd.Columns[3].FillWeight = 15;
            VocGrd.Columns[4].Visible = false;
        }

        public override void EditRow()
        {
            // Columns 2 and up are the flag, id copy and template marker, so editing always starts
            // on the name cell.
            if (VocGrd.CurrentCell.ColumnIndex >= 2)
            {
                VocGrd.CurrentCell = VocGrd[1, VocGrd.CurrentCell.RowIndex];
            }
            base.EditRow();
        }

        public override void NewRow()
        {
            // The new row has its flags before the cursor moves onto it: SetButtonsVisibility reads them.
            VocDS.Tables[TblName].Columns[2].DefaultValue = 0;
            VocDS.Tables[TblName].Columns[4].DefaultValue = 1;
            base.NewRow();
        }

        private void SetButtonsVisibility()
        {
            if (VocGrd.CurrentRow == null)
            {
                maketId = -1;
                return;
            }
            maketId = Convert.ToInt32(VocGrd.CurrentRow.Cells[0].Value);
            // isSql is true only when a template exists and the flag is positive; a row without a
            // template always gets the plain template header.
            bool hasTemplate = Convert.ToInt32(VocGrd.CurrentRow.Cells[4].Value) > 0;
            bool isSql = hasTemplate && Convert.ToInt32(VocGrd.CurrentRow.Cells[2].Value) > 0;
            btnHelp.Visible = !choose & hasTemplate;
            if (DetVocGrd.Columns.Count >= 2)
            {
                DetVocGrd.Columns[2].HeaderText = isSql ? Properties.CommonResource.cSqlQuery : Properties.CommonResource.lblMaketTemplate;
            }
            // The SQL flag can be edited only on rows that have a template.
            VocGrd.Columns[2].ReadOnly = !hasTemplate;
        }

        private void VocGrd_SelectionChanged(object sender, EventArgs e)
        {
            SetButtonsVisibility();
        }

        private void DetailVocTypeMaket_Move(object sender, EventArgs e)
        {
            // Unchecks the help button first, then runs its click handler as though it had been
            // clicked.
            if (btnHelp.Checked)
            {
                btnHelp.Checked = false;
                BtnHelp_Click(btnHelp, new EventArgs());
            }
        }

        private void Grd_KeyUp(object sender, KeyEventArgs e)
        {
            if (sender == DetVocGrd)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    DetCancelEdit();
                }
                if (e.KeyCode == Keys.Return)
                {
                    DetPostEdit();
                    // Return on the detail grid leaves at once after posting.
                    return;
                }

            }
            else if (sender == VocGrd)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    CancelEdit();
                }
                if (e.KeyCode == Keys.Return)
                {
                    PostEdit();
                }
            }
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
        }

        public override void PostEdit()
        {
            // The id is read before base.PostEdit, because an unsaved new row has id 0 here, and
            // that is how isNew is known.
            int id = Convert.ToInt32(VocGrd.CurrentRow.Cells[0].Value);
            bool isNew = id == 0;
            base.PostEdit();

            if (isNew)
            {
                // Uses maketId, the value SetButtonsVisibility last stored, not id, which was 0
                // for a new row.
                VocDM.ExecCommandNE("INSERT INTO ms_template (idmaket, templatemaket) VALUES ({0}, '')", maketId);
            }

            // Finds the saved row again: a new row by maketId, an existing one by its old id. For
            // a new row, its ID column is filled in by hand and the name cell is selected.
            DataGridViewRow row = VocGrd.Rows.Cast<DataGridViewRow>().FirstOrDefault(
                r => Convert.ToInt32(r.Cells[0].Value) == (isNew ? maketId : id));
            if (row != null)
            {
                if (isNew)
                {
                    row.Cells[3].Value = maketId;
                }
                VocGrd.CurrentCell = row.Cells[1];
                SetButtonsVisibility();
            }
        }

        public override void DeletelRow()
        {
            // Template rows are deleted before the base removes the layout row, so no template is
            // left pointing at a missing layout.
            VocDM.ExecCommand("DELETE FROM ms_template WHERE idmaket = {0}", maketId);
            base.DeletelRow();
        }


        public override void DetPostEdit()
        {
            // With no master row selected there is nothing to attach a template to, so nothing is
            // saved.
            if (maketId == -1)
            {
                return;
            }
            // EndEdit commits the cell being typed in, so the value read next is the new text.
            DetVocGrd.EndEdit();
            var template = DetVocGrd.CurrentRow.Cells[2].Value.ToString();
            try
            {
                VocDM.ExecCommandNE(@"UPDATE ms_template SET templatemaket = '{0}' WHERE idmaket = {1}",
                    template.Replace("'", "''"), maketId);
            }
            catch
            {
            }
            // Reloads the detail grid for the current master row, so the grid shows what is now in
            // the table.
            DetRefreshQry(VocGrd.CurrentRow.Index);
        }

        public override void DetEditRow()
        {
            int id = Convert.ToInt32(DetVocGrd.CurrentRow.Cells[0].Value);
            int maket = Convert.ToInt32(VocGrd.CurrentRow.Cells[2].Value);
        }

        private void DetailVocTypeMaket_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A detail edit still open when the form closes is put back to VIEW.
            if (DetState == "EDIT")
                DetState = "VIEW";
        }
    }
}

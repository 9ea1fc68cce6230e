/*
 * Master-detail editor for report tabs. The master grid lists t_report_tabs rows with their
 * display flags, and the detail grid shows the ms_template row bound through tab_template_ref.
 * Each master selection runs SetButtonsVisibility, which caches the tab id in tabId and sets the
 * detail caption and label from the is_sql and maketname columns. New tabs start with 0 flags, and
 * edits fill blank flags with defaults before posting. DetNewRow binds a template by picking a
 * layout in a dialog and writing its id to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class DetailVocReportTabs : VocabDetail
    {
        private readonly bool isSqlField;
        private ToolStripLabel lblMaketName = new ToolStripLabel();
        /// <summary>
        /// Id of the selected tab, or -1 when the master grid has no current row;
        /// SetButtonsVisibility and PostEdit keep it in sync.
        /// </summary>
        public int tabId = -1;

        public DetailVocReportTabs() : base(false, false, false)
        {
            MainVar.FixFormIcon(this);
            Text = CommonResource.cReportTabsJournal;

            SelectStr = "SELECT tab_id, tab_name, tab_show_dtbegin, tab_show_dtend, tab_show_time, tab_show_dr, tab_active, tab_template_ref FROM t_report_tabs ORDER BY tab_id";
            TblName = "t_report_tabs";
            KeyField = "tab_id";
            // Captions follow the order of tab_name through tab_active in SelectStr;
            // tab_template_ref gets none.
            Fields = new string[6];
            Fields[0] = CommonResource.lblMaketTypeName;
            Fields[1] = CommonResource.lblMaketVisDateBegin;
            Fields[2] = CommonResource.lblMaketVisDateEnd;
            Fields[3] = CommonResource.lblMaketVisTime;
            Fields[4] = CommonResource.lblMaketVisDr;
            Fields[5] = CommonResource.cActive;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            // {0} is the key, {1} the quoted name, {2} to {5} the tab_show_* flags and {6}
            // tab_active; tab_drs is always '1'. Neither this nor UpdStr writes tab_template_ref,
            // which is why DetNewRow runs its own UPDATE.
            InsStr =
                "INSERT INTO t_report_tabs (tab_id, tab_name, tab_show_dtbegin, tab_show_dtend, tab_show_time, tab_show_dr, tab_active, tab_drs) VALUES ({0}, '{1}', {2}, {3}, {4}, {5}, {6}, '1')";
            UpdStr =
                "UPDATE t_report_tabs SET tab_name = '{1}', tab_show_dtbegin = {2}, tab_show_dtend = {3}, tab_show_time = {4}, tab_show_dr = {5}, tab_active = {6}  WHERE tab_id = {0}";
            DelStr = "DELETE FROM t_report_tabs WHERE tab_id = {0}";

            // The doubled braces come out of string.Format as {0}, leaving a placeholder for the
            // master key in the detail query; is_sql is read from ms_maket only when isSqlField is
            // true, otherwise it is the constant 0.
            DetSelectStr =
                string.Format(@"
SELECT {{0}}, idmaket, templatemaket, is_sql, maketname
FROM ms_template t
LEFT JOIN (SELECT idmaket as idm, {0} as is_sql, maketname FROM ms_maket) m ON m.idm = t.idmaket
WHERE idmaket = {{0}}",
                    isSqlField ? "is_sql" : "0");
            DetTblName = "ms_template";
            DetKeyField = "idmaket";
            MasterField = "tab_template_ref";
            DetailField = "idmaket";
            DetFields = new string[1];
            btDetView.Visible = false;
            btDetPost.Visible = false;
            btDetEdit.Visible = true;
            btDetCancel.Visible = false;
            btDetDelete.Visible = false;

            DetVocGrd.ReadOnly = true;
            VocGrd.MultiSelect = false;
            // Padding is a struct, so it is copied, changed and assigned back; setting Left on the
            // property directly would not compile.
            var ts = lblMaketName.Padding;
            ts.Left = 10;
            lblMaketName.Padding = ts;
            tsDet.Items.Add(lblMaketName);

            btDetEdit.ToolTipText = CommonResource.lblEditTemplate;

            btDetNew.ToolTipText = CommonResource.lblBindTemplate;

            // Tall, wrapping, top-aligned rows let the template text show several lines.
            DetVocGrd.RowTemplate.Height = 75;
            DetVocGrd.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            DetVocGrd.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            VocGrd.SelectionChanged += VocGrd_SelectionChanged;
            DetVocGrd.EditMode = DataGridViewEditMode.EditProgrammatically;

        }

        public override void NewRow()
        {
            // A new tab's tab_show_* columns hold 0, so its insert has a number for each.
            foreach (System.Data.DataColumn c in VocDS.Tables[TblName].Columns)
                if (c.ColumnName.StartsWith("tab_show_")) c.DefaultValue = 0;
            base.NewRow();
        }

        public override void DetNewRow()
        {
            if (VocGrd.CurrentRow == null)
                return;
            var frm = new DetailVocTypeMaket(true, false)
            {
                Icon = Icon
            };
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The first column of the chosen layout row is its idmaket.
                var maketId = frm.CurRow[0];
                var tabId = VocGrd.CurrentRow.Cells[0].Value;
                // The cell is set before PostData so pending master edits are saved with the new
                // reference; the explicit UPDATE then stores it in the table.
                VocGrd.CurrentRow.Cells["tab_template_ref"].Value = maketId;
                PostData();
                VocDM.ExecCommand("UPDATE t_report_tabs SET tab_template_ref = {0} WHERE tab_id = {1}",
                    maketId, tabId);
                DetRefreshQry(VocGrd.CurrentRow.Index);
            }
        }

        private void SetButtonsVisibility()
        {
            // With no tab selected the buttons keep their state and only tabId is reset.
            if (VocGrd.CurrentRow == null)
            {
                tabId = -1;
                return;
            }
            btDetNew.Visible = VocGrd.CurrentRow != null;
            btDetEdit.Enabled = btDetEdit.Visible && DetVocGrd.CurrentRow != null;
            tabId = Convert.ToInt32(VocGrd.CurrentRow.Cells[0].Value);
            // Column 3 is is_sql: a positive value captions column 2 as an SQL query, otherwise as
            // an HTML template. With no detail row the string is null, Convert.ToInt32 gives 0 and
            // the HTML caption is used.
            if (DetVocGrd.Columns.Count >= 3)
                DetVocGrd.Columns[2].HeaderText = Convert.ToInt32(DetVocGrd.CurrentRow?.Cells[3].Value.ToString()) > 0
                    ? CommonResource.cSqlQuery
                    : CommonResource.lblMaketTemplate + " (HTML)";
            // Column 4 is maketname; fewer than four columns or no detail row leaves the label
            // empty.
            lblMaketName.Text = (DetVocGrd.Columns.Count < 4 ? null : DetVocGrd.CurrentRow?.Cells[4].Value.ToString()) ?? string.Empty;
        }

        private void VocGrd_SelectionChanged(object sender, EventArgs e)
        {
            SetButtonsVisibility();
        }

        public override void PostEdit()
        {
            tabId = Convert.ToInt32(VocGrd.CurrentRow.Cells[0].Value);
            var row = VocGrd.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == tabId);
            // устанавливаем необходимые параметры
            var defaultVals = new Dictionary<string, object>
            {
                {"tab_show_dtbegin", 1},
                {"tab_show_dtend", 0},
                {"tab_show_time", 0},
                {"tab_show_dr", 1},
                {"tab_active", 1}
            };
            // Only null or empty flag cells take their default; e.g. an empty tab_show_dr becomes
            // 1, while a stored 0 is kept.
            row.Cells.Cast<DataGridViewCell>()
                .Where(c => defaultVals.Keys.Contains(c.OwningColumn.Name) && (c.Value == null || String.IsNullOrEmpty(c.Value.ToString())))
                .ToList()
                .ForEach(c => c.Value = defaultVals[c.OwningColumn.Name]);

            // tab_id is visible only while base.PostEdit runs and is hidden again right after.
            VocGrd.Columns["tab_id"].Visible = true;
            base.PostEdit();
            VocGrd.Columns["tab_id"].Visible = false;

            // The row is found again by tabId after posting so the same tab is reselected and its
            // caption and label refreshed.
            row = VocGrd.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == tabId);
            if (row != null)
            {
                VocGrd.CurrentCell = row.Cells[1];
                SetButtonsVisibility();
            }
        }

        public override void DeletelRow()
        {
            // Needs a current row; the tab is deleted by its column 0 id before the base deletion
            // runs.
            VocDM.ExecCommand("DELETE FROM t_report_tabs WHERE tab_id = {0}", VocGrd.CurrentRow.Cells[0].Value);
            base.DeletelRow();
        }

        public override void DetEditRow()
        {
            var templateId = DetVocGrd.CurrentRow.Cells[2].Value.ToString();
            var query = Convert.ToInt32(DetVocGrd.CurrentRow.Cells[3].Value);
            var maketId = Convert.ToInt32(VocGrd.CurrentRow.Cells[0].Value);
        }
    }
}

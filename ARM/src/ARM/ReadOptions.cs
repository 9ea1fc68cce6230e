/*
 * Lets the user change the values of one meter's open parameters (rows of t_schetparam whose
 * dt_end is null) for one poll, and pick an optional read period. The constructor reads the values
 * into oldParams and the grid. OK rebuilds newParams from the rows whose value changed and sets
 * StartPeriodDate and StopPeriodDate. CommitNewParams and then CommitOldParams work on the same
 * instance, linked by the committed flag, so old values are written back only after new ones were
 * written, and only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Параметры опроса одного счетчика: его параметры t_schetparam на время опроса и, по
    /// желанию, период чтения. CommitNewParams записывает выбранные значения перед постановкой
    /// задачи, CommitOldParams возвращает прежние после ее окончания.
    /// </summary>
    public class ReadOptions : KryptonForm
    {
        readonly DM dm;
        readonly int idPort, idSchet;
        /// <summary>
        /// Value of each parameter name as read when the form opened, or null where the column held
        /// a database null. Its keys are exactly the names in the grid rows.
        /// </summary>
        readonly Dictionary<string, string> oldParams = new Dictionary<string, string>();
        /// <summary>
        /// Holds only the names whose value the user changed, filled on OK. These are also the
        /// names that CommitOldParams restores.
        /// </summary>
        readonly Dictionary<string, string> newParams = new Dictionary<string, string>();
        readonly DataGridView grid = new DataGridView();
        readonly CheckBox chbPeriod = new CheckBox();
        readonly DateTimePicker dtStart = new DateTimePicker(), dtStop = new DateTimePicker();
        /// <summary>
        /// Set once CommitNewParams has written something and cleared by CommitOldParams, so each
        /// write is restored at most once.
        /// </summary>
        bool committed;

        public DateTime? StartPeriodDate { get; private set; }
        public DateTime? StopPeriodDate { get; private set; }

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        public ReadOptions(DM _dm, int _idPort, int _idSchet)
        {
            dm = _dm;
            idPort = _idPort;
            idSchet = _idSchet;
            Text = L("Параметри опитування", "Read options", "Параметры опроса") + " ID-" + idSchet;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 360);
            MinimizeBox = false;

            var top = new Panel { Dock = DockStyle.Top, Height = 34 };
            chbPeriod.Text = L("Період", "Period", "Период");
            chbPeriod.SetBounds(8, 8, 80, 20);
            foreach (var d in new[] { dtStart, dtStop })
            {
                d.Format = DateTimePickerFormat.Custom;
                d.CustomFormat = "dd.MM.yyyy HH:mm";
                d.Enabled = false;
            }
            dtStart.SetBounds(92, 6, 160, 22);
            dtStop.SetBounds(260, 6, 160, 22);
            dtStart.Value = DateTime.Today;
            dtStop.Value = DateTime.Now;
            // The pickers take input only while the period box is checked. If it is unchecked, OK
            // clears both period properties.
            chbPeriod.CheckedChanged += (s, e) => dtStart.Enabled = dtStop.Enabled = chbPeriod.Checked;
            top.Controls.AddRange(new Control[] { chbPeriod, dtStart, dtStop });

            grid.Dock = DockStyle.Fill;
            // Rows can't be added or deleted and names can't be edited, so every grid row's name
            // stays a key of oldParams for the lookup in btOk_Click.
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("paramname", L("Параметр", "Parameter", "Параметр"));
            grid.Columns.Add("val", L("Значення", "Value", "Значение"));
            grid.Columns[0].ReadOnly = true;

            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btCancel = new Button { Text = L("Скасувати", "Cancel", "Отмена"), DialogResult = DialogResult.Cancel };
            var btOk = new Button { Text = "OK" };
            btOk.Click += btOk_Click;
            bottom.Controls.Add(btCancel);
            bottom.Controls.Add(btOk);

            Controls.Add(grid);
            Controls.Add(top);
            Controls.Add(bottom);
            AcceptButton = btOk;
            CancelButton = btCancel;

            // Only open rows are read. When the query fails, QueryParam has already shown the
            // error and returns null, and the grid stays empty.
            DataTable t = dm.QueryParam("select paramname, val from t_schetparam where idschet = @p0 and dt_end is null order by paramname", idSchet);
            if (t != null)
                foreach (DataRow r in t.Rows)
                {
                    string name = r["paramname"].ToString();
                    // A name that appears twice keeps its first row, so the grid and oldParams
                    // hold one entry per name.
                    if (oldParams.ContainsKey(name))
                        continue;
                    oldParams[name] = r["val"] == DBNull.Value ? null : r["val"].ToString();
                    grid.Rows.Add(name, oldParams[name]);
                }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited; otherwise the value just typed would not
            // yet be in Value.
            grid.EndEdit();
            newParams.Clear();
            foreach (DataGridViewRow r in grid.Rows)
            {
                string name = r.Cells[0].Value.ToString();
                string val = r.Cells[1].Value == null ? null : r.Cells[1].Value.ToString();
                // Strings are compared by content. A value read as "5" and edited to "7" puts "7"
                // under that name, and unchanged rows are left out.
                if (val != oldParams[name])
                    newParams[name] = val;
            }
            if (chbPeriod.Checked)
            {
                // A stop equal to or earlier than the start is refused. Returning before
                // DialogResult is set keeps the dialog open for a correction.
                if (dtStop.Value <= dtStart.Value)
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError, L("Кінець періоду раніше початку", "The period ends before it starts", "Конец периода раньше начала"));
                    return;
                }
                StartPeriodDate = dtStart.Value;
                StopPeriodDate = dtStop.Value;
            }
            else
                StartPeriodDate = StopPeriodDate = null;
            DialogResult = DialogResult.OK;
        }

        void Write(Dictionary<string, string> values)
        {
            foreach (var p in values)
            {
                // Each parameter is replaced by deleting its open row and inserting a new one. A
                // null value stops after the delete, leaving the name without an open row. Every
                // statement runs on its own, so one that fails shows its error and the rest still
                // run.
                dm.ExecParam("delete from t_schetparam where idschet = @p0 and paramname = @p1 and dt_end is null", idSchet, p.Key);
                if (p.Value != null)
                    dm.ExecParam("insert into t_schetparam (idschet, paramname, val) values(@p0, @p1, @p2)", idSchet, p.Key, p.Value);
            }
        }

        /// <summary>Writes the values chosen for this poll.</summary>
        public void CommitNewParams()
        {
            // With no changes nothing is written and committed stays false, so the matching
            // CommitOldParams also does nothing.
            if (newParams.Count == 0)
                return;
            Write(newParams);
            committed = true;
        }

        /// <summary>Puts back the values the meter had before CommitNewParams; once.</summary>
        public void CommitOldParams()
        {
            if (!committed)
                return;
            // Restores only the names that were changed, each to its value from when the form
            // opened. A name that was null then is only deleted, so it again has no open row.
            var old = new Dictionary<string, string>();
            foreach (var k in newParams.Keys)
                old[k] = oldParams[k];
            Write(old);
            committed = false;
        }
    }
}

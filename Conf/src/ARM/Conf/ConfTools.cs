/*
 * Provides configuration tools built on DM's QueryParam and ExecParam with positional @pN
 * parameters. IEConf writes chosen points to an xlsx sheet, and ImportConf reads a sheet in that
 * layout and writes names and EIC codes back. TblExport dumps chosen tables to CSV files. CloseDay
 * runs Recalc's fill, compensation and fixation steps in that order, each one only if the previous
 * step succeeded. ExecQuery runs ad-hoc SQL, and AddEvent is a dialog whose public controls the
 * caller reads after OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ARM.Properties;
using OfficeOpenXml;

namespace ARM
{
    /// <summary>
    /// Export of the configuration of the chosen points to an .xlsx (one row per point: id, name,
    /// EIC, current meter and its type). ImportConf reads the same layout back.
    /// </summary>
    public static class IEConf
    {
        /// <summary>
        /// Same names and order as the select in ExportConfToExcel, which are also the sheet
        /// headers.
        /// </summary>
        public static readonly string[] Columns = { "idfiders", "namefider", "eiccode", "serial", "nametypeschet" };

        public static void ExportConfToExcel(DM dm, string fiders)
        {
            // Parses a comma list. For "12, x,7,,-3", the empty entry is removed, "x" becomes -1
            // and is dropped with -3, giving [12, 7]. An empty result returns before any query or
            // dialog.
            List<int> ids = fiders.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => { int i; return int.TryParse(s.Trim(), out i) ? i : -1; }).Where(i => i > 0).ToList();
            if (ids.Count == 0)
                return;
            // The whole id list goes in as one array parameter. Left joins keep points without a
            // current meter, whose serial and type cells are then empty.
            DataTable t = dm.QueryParam(@"select f.idfiders, f.namefider, f.eiccode, s.serial, ts.nametypeschet
from t_fiders f
left join t_schet s on s.idfiders = f.idfiders and s.dt_end is null
left join sp_typeschet ts on ts.idtypeschet = s.idtypeschet
where f.idfiders = any(@p0) order by f.namefider", ids.ToArray());
            if (t == null)
                return;
            // The save dialog appears only after the query has returned a table.
            using (SaveFileDialog d = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = "conf.xlsx" })
            {
                if (d.ShowDialog() != DialogResult.OK)
                    return;
                using (ExcelPackage p = new ExcelPackage())
                {
                    ExcelWorksheet ws = p.Workbook.Worksheets.Add("conf");
                    // Column names go in row 1 and data from row 2, which is the layout
                    // ImportConf.OpenFile reads.
                    ws.Cells[1, 1].LoadFromDataTable(t, true);
                    p.SaveAs(new FileInfo(d.FileName));
                }
            }
        }
    }

    /// <summary>
    /// Import of a configuration sheet in IEConf's layout: the name and EIC of each point found by
    /// its id are written back to t_fiders.
    /// </summary>
    public class ImportConf : Form
    {
        readonly DM dm;
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        readonly Button btOpen = new Button(), btImport = new Button();

        public ImportConf(DM dm)
        {
            this.dm = dm;
            Text = CommonResource.mnConfImp;
            ClientSize = new Size(800, 450);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel pan = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            btOpen.Text = CommonResource.cFileName;
            btImport.Text = CommonResource.mnConfImp;
            btOpen.AutoSize = btImport.AutoSize = true;
            // Stays disabled until a sheet with both idfiders and namefider columns has been
            // loaded.
            btImport.Enabled = false;
            btOpen.Click += (s, e) => OpenFile();
            btImport.Click += (s, e) => Import();
            pan.Controls.AddRange(new Control[] { btOpen, btImport });
            Controls.Add(grid);
            Controls.Add(pan);
        }

        void OpenFile()
        {
            using (OpenFileDialog d = new OpenFileDialog { Filter = "Excel (*.xlsx)|*.xlsx" })
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                DataTable t = new DataTable();
                using (ExcelPackage p = new ExcelPackage(new FileInfo(d.FileName)))
                {
                    // Only the first worksheet is read. An empty sheet (Dimension null) returns
                    // and leaves the previous grid and button state.
                    ExcelWorksheet ws = p.Workbook.Worksheets.FirstOrDefault();
                    if (ws == null || ws.Dimension == null)
                        return;
                    for (int c = 1; c <= ws.Dimension.End.Column; c++)
                        t.Columns.Add(ws.Cells[1, c].Text.Trim().ToLower());
                    for (int r = 2; r <= ws.Dimension.End.Row; r++)
                    {
                        DataRow row = t.NewRow();
                        for (int c = 1; c <= ws.Dimension.End.Column; c++)
                            row[c - 1] = ws.Cells[r, c].Text;
                        t.Rows.Add(row);
                    }
                }
                grid.DataSource = t;
                btImport.Enabled = t.Columns.Contains("idfiders") && t.Columns.Contains("namefider");
            }
        }

        void Import()
        {
            // This is the table OpenFile bound; Import can only be clicked after that.
            DataTable t = (DataTable)grid.DataSource;
            int cnt = 0;
            foreach (DataRow r in t.Rows)
            {
                int id;
                // Rows with a non-numeric id or a blank name are skipped and not counted.
                if (!int.TryParse(r["idfiders"].ToString(), out id) || string.IsNullOrWhiteSpace(r["namefider"].ToString()))
                    continue;
                // The EIC column is optional. A blank EIC is sent as null, so coalesce keeps the
                // stored eiccode.
                string eic = t.Columns.Contains("eiccode") ? r["eiccode"].ToString() : null;
                // The first failed update ends the loop. Rows already written stay written, and
                // the count shows only those.
                if (!dm.ExecParam("update t_fiders set namefider = @p0, eiccode = coalesce(@p1, eiccode) where idfiders = @p2",
                        r["namefider"].ToString(), string.IsNullOrEmpty(eic) ? null : eic, id))
                    break;
                // Keeps the tree node's name equal to the point's new name. Its result is not
                // checked.
                dm.ExecParam("update t_conftree set nodename = @p0 where typedenom = 'FIDER' and objref = @p1", r["namefider"].ToString(), id);
                cnt++;
            }
            MessageBox.Show(this, string.Format("{0}: {1}", CommonResource.mnConfImp, cnt), CommonResource.cInformation);
        }
    }

    /// <summary>Export of the chosen tables of the database to CSV files (one file per table).</summary>
    public class TblExport : Form
    {
        readonly DM dm;
        readonly CheckedListBox lbTables = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        readonly Button btExport = new Button { Dock = DockStyle.Bottom };

        public TblExport(DM dm)
        {
            this.dm = dm;
            Text = CommonResource.mnTblExp;
            ClientSize = new Size(360, 480);
            StartPosition = FormStartPosition.CenterParent;
            btExport.Text = CommonResource.mnTblExp;
            btExport.Click += (s, e) => Export();
            Controls.Add(lbTables);
            Controls.Add(btExport);
            DataTable t = dm.QueryParam("select table_name from information_schema.tables where table_schema = @p0 order by table_name",
                MainVar.cDB_TYPE == "MS" ? "dbo" : "public");
            if (t != null)
                foreach (DataRow r in t.Rows)
                    lbTables.Items.Add(r[0].ToString());
        }

        void Export()
        {
            if (lbTables.CheckedItems.Count == 0)
                return;
            using (FolderBrowserDialog d = new FolderBrowserDialog())
            {
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;
                // Each checked table becomes <name>.csv in the chosen folder, replacing any file
                // of that name. A failed query stops the remaining tables without a message.
                foreach (string table in lbTables.CheckedItems)
                {
                    // The name comes from information_schema, so it is a real table name.
                    DataTable t = dm.QueryParam("select * from " + table);
                    if (t == null)
                        return;
                    StringBuilder sb = new StringBuilder();
                    // The first line holds the column names, with ';' as the separator.
                    sb.AppendLine(string.Join(";", t.Columns.Cast<DataColumn>().Select(c => Csv(c.ColumnName))));
                    foreach (DataRow r in t.Rows)
                        sb.AppendLine(string.Join(";", r.ItemArray.Select(v => Csv(v == DBNull.Value ? string.Empty : Convert.ToString(v)))));
                    // Encoding.UTF8 makes File.WriteAllText write a byte-order mark first.
                    File.WriteAllText(Path.Combine(d.SelectedPath, table + ".csv"), sb.ToString(), Encoding.UTF8);
                }
                MessageBox.Show(this, d.SelectedPath, CommonResource.cInformation);
            }
        }

        static string Csv(string s)
        {
            // Quotes only values holding ';', a quote or a line break, doubling inner quotes:
            // a"b;c becomes "a""b;c". Other values are written as they are.
            return s.IndexOfAny(new[] { ';', '"', '\n', '\r' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>
    /// Generation, compensation and fixation of the points marked IS_FIXED (Recalc's
    /// FillAllMeterData, CompensationAllMeterData and FixAllMeterData) up to a chosen day.
    /// </summary>
    public class CloseDay : Form
    {
        readonly DM dm;
        readonly DateTimePicker dtFix = new DateTimePicker { Format = DateTimePickerFormat.Short };
        readonly CheckBox cbFill = new CheckBox { Checked = true, AutoSize = true };
        readonly CheckBox cbComp = new CheckBox { Checked = true, AutoSize = true };
        readonly CheckBox cbFix = new CheckBox { Checked = true, AutoSize = true };
        readonly Button btRun = new Button { AutoSize = true };

        public CloseDay(DM dm)
        {
            this.dm = dm;
            Text = CommonResource.mnGKF;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 170);
            dtFix.Value = DateTime.Today;
            cbFill.Text = CommonResource.cPrognosisAndFill;
            cbComp.Text = CommonResource.mnLosses;
            cbFix.Text = CommonResource.cIsFixed;
            btRun.Text = CommonResource.btOk;
            btRun.Click += (s, e) => Run();
            FlowLayoutPanel pan = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            pan.Controls.AddRange(new Control[] { dtFix, cbFill, cbComp, cbFix, btRun });
            Controls.Add(pan);
        }

        /// <summary>
        /// Each step runs only if it is checked and every earlier step returned true, and the
        /// message reports the combined result.
        /// </summary>
        void Run()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                bool ok = true;
                if (cbFill.Checked)
                    ok = Recalc.FillAllMeterData(dm, Program.Logger, dtFix.Value.Date.AddDays(1), string.Empty);
                if (ok && cbComp.Checked)
                    ok = Recalc.CompensationAllMeterData(dm, Program.Logger, string.Empty);
                if (ok && cbFix.Checked)
                    ok = Recalc.FixAllMeterData(dm, Program.Logger, dtFix.Value.Date, string.Empty);
                MessageBox.Show(this, ok ? CommonResource.cUpdateCompleteCorrect : CommonResource.cError, Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// SQL console (Ctrl+Shift+Q, full access only): a select fills the grid, any other statement
    /// is executed; each run goes to d_log as ExecQuery.
    /// </summary>
    public class ExecQuery : Form
    {
        readonly DM dm;
        readonly TextBox edSql = new TextBox { Multiline = true, Dock = DockStyle.Top, Height = 140, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9) };
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        readonly Button btExec = new Button { Dock = DockStyle.Top, Text = "F5" };

        public ExecQuery(DM dm)
        {
            this.dm = dm;
            Text = "SQL";
            ClientSize = new Size(900, 560);
            // Lets the form see F5 even while the text box has focus.
            KeyPreview = true;
            btExec.Click += (s, e) => Run();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F5) Run(); };
            // Docking goes from the last added: the text box takes the top, the button sits below
            // it and the grid fills the rest.
            Controls.Add(grid);
            Controls.Add(btExec);
            Controls.Add(edSql);
        }

        void Run()
        {
            // When text is selected, only the selection is run.
            string sql = edSql.SelectionLength > 0 ? edSql.SelectedText : edSql.Text;
            if (string.IsNullOrWhiteSpace(sql))
                return;
            // Logged before execution, cut to 1000 characters, so failed statements are logged
            // too.
            MainVar.ToDbLog(MainVar.DbLogMessageType.ExecQuery, 0, sql.Length > 1000 ? sql.Substring(0, 1000) : sql);
            string head = sql.TrimStart().ToLower();
            // The test ignores leading whitespace and case, so "  WITH x as ..." goes to the grid.
            // Anything else goes to ExecParam, and the success message appears only when it
            // returns true.
            if (head.StartsWith("select") || head.StartsWith("with"))
            {
                DataTable t = dm.QueryParam(sql);
                if (t != null)
                    grid.DataSource = t;
            }
            else if (dm.ExecParam(sql))
                MessageBox.Show(this, CommonResource.cUpdateCompleteCorrect, Text);
        }
    }

    /// <summary>
    /// Event of a poll point for PortForm: the event (t_sysparam EVENTS), the action
    /// (t_sysparam ACTIONS), its parameter and whether it is active.
    /// </summary>
    public class AddEvent : Form
    {
        /// <summary>
        /// These are public so that the caller can read the choices after the dialog closes with
        /// OK. cbParam has no DropDownList style, so free text can be typed.
        /// </summary>
        public ComboBox cbEvent = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        public ComboBox cbAction = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        public ComboBox cbParam = new ComboBox { Width = 300 };
        public CheckBox cbActive = new CheckBox { Checked = true, AutoSize = true };

        public AddEvent(DM dm)
        {
            Text = CommonResource.cEvent;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(330, 230);
            cbActive.Text = CommonResource.cActive2;
            // Both lists come from t_sysparam, the rows named EVENTS and ACTIONS, with idparam as
            // the value.
            Bind(cbEvent, dm.QueryParam("select idparam, val from t_sysparam where paramname = @p0 order by val", "EVENTS"));
            Bind(cbAction, dm.QueryParam("select idparam, val from t_sysparam where paramname = @p0 order by val", "ACTIONS"));
            // Its DialogResult closes the form with OK, and AcceptButton lets Enter do the same.
            Button ok = new Button { Text = CommonResource.btOk, DialogResult = DialogResult.OK, AutoSize = true };
            AcceptButton = ok;
            FlowLayoutPanel pan = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            pan.Controls.AddRange(new Control[] { new Label { Text = CommonResource.cEvent, AutoSize = true }, cbEvent,
                new Label { Text = CommonResource.cAct, AutoSize = true }, cbAction,
                new Label { Text = CommonResource.cParam, AutoSize = true }, cbParam, cbActive, ok });
            Controls.Add(pan);
        }

        static void Bind(ComboBox cb, DataTable t)
        {
            // A failed query leaves the combo unbound and empty. Otherwise SelectedValue yields
            // idparam and the list shows val.
            if (t == null)
                return;
            cb.DisplayMember = "val";
            cb.ValueMember = "idparam";
            cb.DataSource = t;
        }
    }
}

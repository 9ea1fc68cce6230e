/*
 * Exercises ConfMain's menu and key handlers on the seeded database the way a user would. Main
 * builds the shown main window with its login state and runs a test's steps on it. Its optional
 * answer callback is handed the forms that open meanwhile, and every answer here either sets a
 * DialogResult or presses the form's buttons. Pick fills file and folder dialogs, Later defers
 * steps inside a modal form so the dialogs those steps open get answered too, and Type edits grid
 * cells one at a time. Tests delete their marked rows or files before and after the steps, then
 * check the database, a written file or the window's grid.
 */
extern alias conf;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using conf::ARM;

namespace Tests
{
    /// <summary>
    /// Conf's menu jobs (ConfMain's own click handlers) on the seeded database: the window a
    /// menu item opens is filled and pressed as a user would, and checked in the database, a
    /// file or its grid.
    /// </summary>
    [Collection("programs")]
    public class ConfMenuTests
    {
        /// <summary>ConfMain shown without its Load (the login made in process), as ConfJobTests opens it.</summary>
        static void Main(Action<ConfMain> act, Action<Form> answer = null)
        {
            var dm = Ui.ConfLogin();
            Ui.Run(() =>
            {
                using (var m = new ConfMain())
                {
                    // The same opening as ConfJobTests: the static main form and the private dm
                    // field are set before any handler reads them.
                    MainVar.mainForm = m;
                    typeof(ConfMain).GetField("dm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, dm);
                    Ui.ShowWithoutLoad(m, "ConfMain_Load");
                    // act runs inside the using block, so the window is disposed after the steps,
                    // also when an assertion in them throws.
                    act(m);
                }
            }, 60, answer);
        }

        /// <summary>
        /// Single fails when the handler opened no child of type T or more than one.
        /// </summary>
        static T Child<T>(ConfMain m) => m.MdiChildren.OfType<T>().Single();

        /// <summary>
        /// Finds the one row whose keyCol text equals key and returns its col as text; a missing or
        /// repeated key fails the test. Cell(grid, "idfiders", "2", "namefider") reads the name of
        /// feeder 2.
        /// </summary>
        static string Cell(DataGridView g, string keyCol, string key, string col) =>
            g.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[keyCol].Value) == key).Select(r => Convert.ToString(r.Cells[col].Value)).Single();

        /// <summary>Answers a file or folder dialog (Mono's dialog form keeps its dialog in "owner") with the path, as a user typing it and pressing OK.</summary>
        static bool Pick(Form f, string path)
        {
            // On a form with no owner field fi is null, d becomes null, and Pick returns false so
            // the caller's answer handles the form itself.
            var fi = f.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            object d = fi?.GetValue(f);
            if (d is FileDialog)
            {
                // The path is typed into the dialog's name box and its open/save button pressed,
                // as a user would, rather than setting FileName.
                Ui.Field<ComboBox>(d, "fileNameComboBox").Text = path;
                Ui.Field<Button>(d, "openSaveButton").PerformClick();
            }
            else if (d is FolderBrowserDialog)
            {
                ((FolderBrowserDialog)d).SelectedPath = path;
                Ui.Field<Button>(d, "okButton").PerformClick();
            }
            // True whenever the form held a dialog, even one that is neither a file nor a folder
            // dialog.
            return d != null;
        }

        /// <summary>Runs the user's steps in a form once, after the timer's answer returns (so the dialogs they open are answered too).</summary>
        static void Later(Form f, Action steps)
        {
            // The Tag mark lets the steps run once per form; a later answer for the same form
            // returns here.
            if (f.Tag as string == "done") return;
            f.Tag = "done";
            // BeginInvoke queues the steps on the form's message loop instead of running them now,
            // so they start only after the current answer has returned.
            f.BeginInvoke(steps);
        }

        static void Press(Form f, string handler)
        {
            Ui.Call(f, handler, f, EventArgs.Empty);
            // DoEvents processes the messages the handler posted before the next step reads the
            // result.
            Application.DoEvents();
        }

        /// <summary>Types "column=text;..." into the current row's cells, as a user moving from cell to cell.</summary>
        static void Type(DataGridView g, string cells)
        {
            // Pairs are split on ';' and '=' with no escaping, so a value can hold neither sign;
            // "nametree=Test C34;etype=1" gives two pairs.
            foreach (var kv in cells.Split(';').Select(x => x.Split('=')))
            {
                // The column is found by DataPropertyName, the bound data column, not its header;
                // the row stays the current one.
                g.CurrentCell = g[g.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == kv[0]).Index, g.CurrentCellAddress.Y];
                // BeginEdit(true) selects the editor's text so the typed text replaces it, and
                // NotifyCurrentCellDirty marks the cell changed so moving to the next cell commits
                // the value.
                g.BeginEdit(true);
                g.EditingControl.Text = kv[1];
                g.NotifyCurrentCellDirty(true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Reads the first worksheet's cells as trimmed text, in the order EPPlus yields them,
        /// which the export test compares as one joined string.
        /// </summary>
        static string[] Sheet(string file) { using (var p = new OfficeOpenXml.ExcelPackage(new FileInfo(file))) return p.Workbook.Worksheets.First().Cells.Select(c => c.Text.Trim()).ToArray(); }

        // Without a running requester (no live REQSTATE) remote polling says so and opens nothing.
        [Fact]
        public void RemotePollingIsRefusedWithoutTheRequester()
        {
            string shown = null;
            Main(m =>
            {
                // isService is cleared only for this handler and set back to true in finally, even
                // if the handler throws.
                MainVar.isService = false;
                try { Ui.Call(m, "mnRemoteReq_Click", m, EventArgs.Empty); }
                finally { MainVar.isService = true; }
                // No child window may have opened.
                Assert.Empty(m.MdiChildren);
            }, answer: f => { shown = shown ?? f.GetType().Name; f.DialogResult = DialogResult.Cancel; });
            // shown keeps only the first form's type name, so the error message must be the first
            // window to appear.
            Assert.Equal("ErrForm", shown);
        }

        // A local setting ticked in its grid is written to the program's config file.
        [Fact]
        public void LocalSettingIsStoredInTheConfigFile()
        {
            string path = MainVar.GetConfPath();
            // The file's text is kept, or null if it did not exist, so finally can put it back or
            // delete it.
            string before = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                Main(m => Ui.Call(m, "mnlocalParams_Click", m, EventArgs.Empty), f =>
                {
                    var g = Ui.Field<DataGridView>(f, "settingsDataGrid");
                    // The setting row is found by the text of its first cell; the string cast
                    // throws InvalidCastException if that cell holds another type.
                    var row = g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "UseSpeedTree");
                    g.CurrentCell = row.Cells["ColumnValue"];
                    g.CurrentCell.Value = true;
                    // Setting Value in code raises no end-of-edit, so the grid's CellEndEdit
                    // handler is called directly to store the change.
                    Ui.Call(g, "DataGridView_CellEndEdit", g, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, row.Index));
                    f.DialogResult = DialogResult.Cancel;
                });
                Assert.Contains("<UseSpeedTree>true</UseSpeedTree>", File.ReadAllText(path));
            }
            finally
            {
                // Config.Instance lives on across tests, so the flag is reset in memory as well as
                // on disk.
                Config.Instance.UseSpeedTree = false;
                if (before == null) File.Delete(path); else File.WriteAllText(path, before);
            }
        }

        // Ctrl+Shift+Q opens the SQL console; a select fills its grid, another statement is executed.
        [Fact]
        public void SqlConsoleShowsASelectAndRunsAStatement()
        {
            Action clean = () => Jobs.Sql("delete from t_tree where nametree = 'Test C15'");
            clean();
            try
            {
                Main(m =>
                {
                    // Ctrl+Shift+Q is passed as one Keys value with both modifiers set.
                    Ui.Call(m, "ConfMain_KeyDown", m, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Q));
                    var q = Child<ExecQuery>(m);
                    var ed = Ui.Field<TextBox>(q, "edSql");
                    ed.Text = "select idfiders, namefider from t_fiders order by idfiders";
                    Ui.Field<Button>(q, "btExec").PerformClick();
                    // The select fills the console's grid, where the seeded feeder 2 must show
                    // "Feeder 2".
                    Assert.Equal("Feeder 2", Cell(Ui.Field<DataGridView>(q, "grid"), "idfiders", "2", "namefider"));
                    ed.Text = "insert into t_tree (idtree, nametree) values (9915, 'Test C15')";
                    Ui.Field<Button>(q, "btExec").PerformClick();
                });
                // The insert is checked in the database after the window is gone.
                Assert.Equal(9915, Convert.ToInt32(Jobs.Sql("select idtree from t_tree where nametree = 'Test C15'")));
            }
            finally
            {
                clean();
            }
        }

        // Each journal or analysis lists the rows of its own query for the period of its window.
        [Theory]
        [InlineData("mnPortScheduleAnalyse_Click", "insert into t_ports (idports, nameports, idtypeport, period) values (9922, 'Test C22', 1, 15); insert into t_portschedule (idports, alltime, dayofweek) values (9922, 0, 3)",
            "delete from t_portschedule where idports = 9922; delete from t_ports where idports = 9922", "nameports", "Test C22", "dayofweek", "3")]
        [InlineData("mnMetrologyAnalysis_Click", "insert into t_schetparam (idschet, paramname, val) values (2, 'CHECK_YEAR', '2020'), (2, 'CHECK_INTERVAL', '8')",
            "delete from t_schetparam where idschet = 2 and paramname like 'CHECK%'", "serial", "100002", "next_check", "2028")]
        [InlineData("mnTimeAnalysis_Click", "insert into d_log (idsession, dt, idports, idtypemes, mes, val, iduser, idapp) values (0, now(), 0, 15, 'Test C24', 42, 0, 0)",
            "delete from d_log where mes = 'Test C24'", "mes", "Test C24", "val", "42")]
        [InlineData("mnReplaceHistory_Click", "insert into t_schet (idschet, idfiders, idtypeschet, serial, dt_start) values (9925, 3, 1, 9925, '2030-01-01'); update t_schet set dt_end = '2030-01-01' where idschet = 3",
            "delete from t_schet where idschet = 9925; update t_schet set dt_end = null where idschet = 3", "serial", "9925", "namefider", "Consumer 3")]
        [InlineData("mnBypassFides_Click", "insert into t_bypassjournal (idfider, idbpfider, dt, state) values (1, 2, now(), 'Test C26')",
            "delete from t_bypassjournal where state = 'Test C26'", "state", "Test C26", "bypass", "Feeder 2")]
        [InlineData("mnConsumptionAnalysis_Click", "insert into d_gr30 (idfiders, dr, dt, real_val, rcode) select 3, 9927, current_date + interval '30 minutes' * g, 1.5, case when g = 1 then 1 else 0 end from generate_series(1, 4) g",
            "delete from d_gr30 where dr = 9927", "dr", "9927", "total", "6|4|1")]
        [InlineData("mnConsumptionWork_Click", "select 1", "select 1", "eiccode", "62Z0000000000033", "serial", "100003")]
        public void JournalListsItsRows(string menu, string setup, string clean, string keyCol, string key, string col, string expected)
        {
            // Clean runs before setup too, so rows left by an aborted run do not duplicate the
            // inserted ones.
            Jobs.Sql(clean);
            Jobs.Sql(setup);
            try
            {
                Main(m =>
                {
                    Ui.Call(m, menu, m, EventArgs.Empty);
                    // Each menu must open exactly one child, whose grid field is named "grid".
                    var g = Ui.Field<DataGridView>(m.MdiChildren.Single(), "grid");
                    // For the consumption analysis three columns are checked together: four
                    // half-hours of 1.5 give total 6 and count 4, and filled 1 matches the one row
                    // inserted with rcode 1.
                    string[] cols = col == "total" ? new[] { "total", "cnt", "filled" } : new[] { col };
                    // Metrology, for instance, adds the interval to the check year: 2020 plus 8
                    // gives next_check 2028.
                    Assert.Equal(expected, string.Join("|", cols.Select(c => Cell(g, keyCol, key, c))));
                });
            }
            finally
            {
                Jobs.Sql(clean);
            }
        }

        // Each settings book adds a row, changes it and deletes it through its own statements.
        [Theory]
        [InlineData("mnLimits_Click", "t_limits", "idnode=9929;idzonekind=1;idzone=1;limittype=1;startdt=2031-01-01;val=5", "val=7", "idnode = 9929", "val")]
        [InlineData("mnSchemes_Click", "t_tree", "nametree=Test C34;etype=1", "nametree=Test C34b", "nametree like 'Test C34%'", "nametree")]
        [InlineData("mnZoneSut_Click", "sp_zonenames", "namezone=Test C35;color=255", "namezone=Test C35b", "namezone like 'Test C35%'", "namezone")]
        [InlineData("mnChannels_Click", "t_channels", "noderef=1;paramref=9937;cname=Test C37", "cname=Test C37b", "paramref = 9937", "cname")]
        [InlineData("mnNodeParam_Click", "sp_typenodeparamset", "typedenom=OBJECT;paramdenom=TEST_C38", "paramdenom=TEST_C38B", "paramdenom like 'TEST_C38%'", "paramdenom")]
        [InlineData("mnLosses_Click", "t_lossestree", "namenode=Test C30;objref=0;parentref=0;sortnum=1", "namenode=Test C30b", "namenode like 'Test C30%'", "namenode")]
        [InlineData("mnFill_Click", "t_fill", "namefill=Test C32;typefill=1;isactive=1;noderef=1", "namefill=Test C32b", "namefill like 'Test C32%'", "namefill")]
        [InlineData("mnFirma_Click", "t_sysparam", "paramname=FIRMA_TEST;val=Test C36", "val=Test C36b", "paramname = 'FIRMA_TEST'", "val")]
        [InlineData("mnFirmaEmail_Click", "t_sysparam", "paramname=FIRMA_MAIL_TEST;val=Test C36", "val=Test C36b", "paramname = 'FIRMA_MAIL_TEST'", "val")]
        [InlineData("toolStripMenuItem5_Click", "t_userdll", "fname=test_c39.dll;menutext=Test C39;module=102;minversion=1.0;isactive=1", "menutext=Test C39b", "fname = 'test_c39.dll'", "menutext")]
        [InlineData("mnTariff_Click", "ibs_company", "namecomp=Test C40;descr=x;typecomp=1;npp=1", "namecomp=Test C40b", "namecomp like 'Test C40%'", "namecomp")]
        public void SettingsBookAddsChangesAndDeletesARow(string menu, string table, string values, string change, string where, string shown)
        {
            // stored joins the shown column of every matching row as text: one value while one row
            // matches, and DBNull once none does, since string_agg over no rows is NULL.
            Func<object> stored = () => Jobs.Sql("select string_agg(" + shown + "::text, ',') from " + table + " where " + where);
            // clean uses the same WHERE as stored, so it removes exactly the rows the check reads.
            Action clean = () => Jobs.Sql("delete from " + table + " where " + where);
            clean();
            try
            {
                Main(m =>
                {
                    Ui.Call(m, menu, m, EventArgs.Empty);
                    // The cast throws if the opened child is not a Vocab.
                    var v = (Vocab)m.MdiChildren.Single();
                    Press(v, "btNew_Click");
                    Type(v.VocGrd, values);
                    Press(v, "btSave_Click");
                    // The expected value is the one typed for the shown column; for t_limits,
                    // "val=5" gives "5".
                    Assert.Equal(values.Split(';').Select(x => x.Split('=')).Single(kv => kv[0] == shown)[1], stored());

                    // change names one column and is typed into the same current row, so Save has
                    // to update it; an insert would make stored return "5,7".
                    Type(v.VocGrd, change);
                    Press(v, "btSave_Click");
                    Assert.Equal(change.Split('=')[1], stored());

                    // Returning here leaves the t_sysparam row for clean in finally.
                    if (table == "t_sysparam")
                        return; // the enterprise's parameters are edited, not deleted
                    Press(v, "btDelete_Click");
                    // DBNull means no row matches the WHERE any more.
                    Assert.Equal(DBNull.Value, stored());
                });
            }
            finally
            {
                clean();
            }
        }

        // The points chosen in the tree are exported to a sheet; a name changed in that sheet is imported back.
        [Fact]
        public void ConfigurationIsExportedAndImportedBack()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf_c6.xlsx");
            // A file from an earlier run is removed so that it cannot pass the checks below.
            File.Delete(file);
            try
            {
                Main(m => Ui.Call(m, "mnConfExp_Click", m, EventArgs.Empty), f =>
                {
                    var ts = f as TreeFidersSelect;
                    // Every form other than the tree selection is the save dialog, answered with
                    // the file path.
                    if (ts == null) { Pick(f, file); return; }
                    // Every node whose text starts with "Feeder" is ticked, at any depth of the
                    // tree.
                    foreach (TreeNode n in ts.Tree.SchemeTree.Nodes.Cast<TreeNode>().SelectMany(Flat).Where(n => n.Text.StartsWith("Feeder")))
                        n.Checked = true;
                    Ui.Call(ts, "btOK_Click", ts, EventArgs.Empty);
                });
                var cells = Sheet(file);
                // The header row, then one row per ticked point: feeders 1 and 2 with their code,
                // serial and meter type.
                Assert.Equal("idfiders|namefider|eiccode|serial|nametypeschet|1|Feeder 1|62Z0000000000011|100001|CE301|2|Feeder 2|62Z0000000000022|100002|CE301", string.Join("|", cells));

                using (var p = new OfficeOpenXml.ExcelPackage(new FileInfo(file)))
                {
                    // Cells[3, 2] is row 3, column 2: feeder 2's namefider, since row 1 holds the
                    // headers.
                    p.Workbook.Worksheets.First().Cells[3, 2].Value = "Test C7";
                    p.Save();
                }
                Main(m => Ui.Call(m, "mnConfImp_Click", m, EventArgs.Empty), f =>
                {
                    // Pick answers the open dialog, and any form other than ImportConf is
                    // confirmed with OK.
                    if (Pick(f, file)) return;
                    if (!(f is ImportConf)) { f.DialogResult = DialogResult.OK; return; }
                    // btOpen and btImport are pressed from Later, so the file dialog btOpen opens
                    // is answered by Pick above.
                    Later(f, () =>
                    {
                        Ui.Field<Button>(f, "btOpen").PerformClick();
                        Ui.Field<Button>(f, "btImport").PerformClick();
                        f.DialogResult = DialogResult.Cancel;
                    });
                });
                // The import must rename the feeder both in t_fiders and in its t_conftree node.
                Assert.Equal("Test C7", Jobs.Sql("select namefider from t_fiders where idfiders = 2"));
                Assert.Equal("Test C7", Jobs.Sql("select nodename from t_conftree where typedenom = 'FIDER' and objref = 2"));
            }
            finally
            {
                // Both names are set back to the seeded "Feeder 2".
                Jobs.Sql("update t_fiders set namefider = 'Feeder 2' where idfiders = 2; update t_conftree set nodename = 'Feeder 2' where typedenom = 'FIDER' and objref = 2");
            }
        }

        /// <summary>
        /// Flattens a node and all its descendants, each parent before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<TreeNode> Flat(TreeNode n) => new[] { n }.Concat(n.Nodes.Cast<TreeNode>().SelectMany(Flat));

        /// <summary>Data completeness (mnDataAnalysis) on its half-hour page for Feeder 1 and the one day, not refreshed yet.</summary>
        static DataAnalysis OpenDataAnalysis(ConfMain m, DateTime day)
        {
            Ui.Call(m, "mnDataAnalysis_Click", m, EventArgs.Empty);
            var da = Child<DataAnalysis>(m);
            var tree = Ui.Field<TreeControl>(da, "TreeFiders").SchemeTree;
            // First, not Single, since more than one node may start with "Feeder 1".
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(Flat).First(n => n.Text.StartsWith("Feeder 1"));
            // The half-hour page is selected before the dates are set; the refresh is left to the
            // caller.
            Ui.Field<ComponentFactory.Krypton.Navigator.KryptonNavigator>(da, "TC").SelectedPage = Ui.Field<ComponentFactory.Krypton.Navigator.KryptonPage>(da, "tabGr30");
            Ui.Field<DateTimePicker>(da, "EdDtStart").Value = day;
            Ui.Field<DateTimePicker>(da, "EdDtEnd").Value = day;
            return da;
        }

        // A table ticked in the list is written to a CSV file in the chosen folder.
        [Fact]
        public void TableIsExportedToCsv()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf_c8");
            Directory.CreateDirectory(dir);
            // The old CSV is deleted so that only this run's export can pass.
            File.Delete(Path.Combine(dir, "t_tree.csv"));
            Main(m => Ui.Call(m, "mnTblExp_Click", m, EventArgs.Empty), f =>
            {
                // Pick answers the folder dialog, and any other form except TblExport is confirmed
                // with OK.
                if (Pick(f, dir) || !(f is TblExport)) { f.DialogResult = DialogResult.OK; return; }
                var lb = Ui.Field<CheckedListBox>(f, "lbTables");
                // IndexOf gives -1 if t_tree is not listed, and SetItemChecked then throws
                // ArgumentOutOfRangeException.
                lb.SetItemChecked(lb.Items.IndexOf("t_tree"), true);
                Later(f, () => { Ui.Field<Button>(f, "btExport").PerformClick(); f.DialogResult = DialogResult.Cancel; });
            });
            // The file holds the header and the one seeded scheme, with fields separated by ';'.
            Assert.Equal(new[] { "idtree;nametree;etype", "1;Main scheme;1" }, File.ReadAllLines(Path.Combine(dir, "t_tree.csv")));
        }

        // «Save to Excel» writes the configuration window's tree to a sheet.
        [Fact]
        public void ConfigurationTreeIsSavedToExcel()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf_c9.xlsx");
            File.Delete(file);
            Main(m =>
            {
                Ui.Call(m, "mnConf_Click", m, EventArgs.Empty);
                var cf = Child<ConfForm>(m);
                // Load is raised by hand so the tree is filled before the main menu's Excel
                // handler reads it.
                Ui.Call(cf, "ConfForm_Load", cf, EventArgs.Empty);
                Ui.Call(m, "mnToExcel_Click", m, EventArgs.Empty);
            }, f => Pick(f, file));
            // Only two names are checked, not the sheet's layout.
            var cells = Sheet(file);
            Assert.Contains("Feeder 1", cells);
            Assert.Contains("Consumer 3", cells);
        }

        // Data completeness counts a point's half-hours per day of the period.
        [Fact]
        public void DataCompletenessCountsTheHalfHoursOfADay()
        {
            var day = new DateTime(2031, 7, 1);
            Action clean = () => Jobs.ClearDay(1, day, 1);
            clean();
            // Five half-hours, g from 1 to 5, each 30 minutes apart after the start of the day,
            // all within that one day.
            Jobs.Sql("insert into d_gr30 (idfiders, dr, dt, val, real_val, rcode) select 1, 1, @p0 + interval '30 minutes' * g, 1, 1, 0 from generate_series(1, 5) g", day);
            try
            {
                Main(m =>
                {
                    var da = OpenDataAnalysis(m, day);
                    // The option is set before the refresh so the grid is built with it.
                    Config.Instance.DataAnalysisCbGridChecked = true; // its options: show the values
                    Ui.Call(da, "BtRefresh_Click", da, EventArgs.Empty);
                    var g = Ui.Field<DataGridView>(da, "GrdGr30");
                    // The column is named by the day; the five inserted half-hours give "5".
                    Assert.Equal("5", Cell(g, "nameobject", "Feeder 1", "01.07.2031"));
                });
            }
            finally
            {
                Config.Instance.DataAnalysisCbGridChecked = false;
                clean();
            }
        }

        // A double-click on the row header of a point's row in data completeness (column index -1) is ignored.
        [Fact]
        public void DataCompletenessIgnoresADoubleClickOnARowHeader()
        {
            var day = new DateTime(2031, 7, 1);
            Action clean = () => Jobs.ClearDay(1, day, 1);
            clean();
            Jobs.Sql("insert into d_gr30 (idfiders, dr, dt, val, real_val, rcode) select 1, 1, @p0 + interval '30 minutes' * g, 1, 1, 0 from generate_series(1, 5) g", day);
            Form shown = null;
            try
            {
                Main(m =>
                {
                    var da = OpenDataAnalysis(m, day);
                    Ui.Call(da, "BtRefresh_Click", da, EventArgs.Empty);
                    var g = Ui.Field<DataGridView>(da, "GrdGr30");
                    // First, so one matching row is enough.
                    var row = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["nameobject"].Value) == "Feeder 1");
                    Ui.Call(da, "GrdGr30_CellDoubleClick", g, new DataGridViewCellEventArgs(-1, row.Index)); // as .NET's grid raises it (Mono's own grid fails first)
                }, f => { shown = f; f.DialogResult = DialogResult.Cancel; });
                // No form may open for a double-click on a row header.
                Assert.Null(shown);
            }
            finally
            {
                clean();
            }
        }

        // «Edit port» on a point's row in data completeness, the point polled by two ports of which none has mode 0,
        // opens the dialog of its first port.
        [Fact]
        public void DataCompletenessEditsTheFirstPortWhenNoneHasModeZero()
        {
            var day = new DateTime(2031, 7, 1);
            Action clean = () => { Jobs.ClearDay(1, day, 1); Jobs.Sql("delete from t_portdescr where idports in (905, 906); delete from t_ports where idports in (905, 906)"); };
            clean();
            Jobs.Sql("insert into d_gr30 (idfiders, dr, dt, val, real_val, rcode) select 1, 1, @p0 + interval '30 minutes' * g, 1, 1, 0 from generate_series(1, 5) g", day);
            // Both ports have portmode 1, neither 0, and both are linked to feeder 1; port 905 is
            // inserted first.
            Jobs.Sql("insert into t_ports (idports, nameports, idtypeport, active, portmode) values (905, 'Test port C34', 1, 1, 1), (906, 'Test port C34b', 1, 1, 1); insert into t_portdescr (idports, idfiders) values (905, 1), (906, 1)");
            string shown = null;
            try
            {
                Main(m =>
                {
                    var da = OpenDataAnalysis(m, day);
                    Ui.Call(da, "BtRefresh_Click", da, EventArgs.Empty);
                    var g = Ui.Field<DataGridView>(da, "GrdGr30");
                    // The feeder's row becomes current before the menu item runs.
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["nameobject"].Value) == "Feeder 1").Cells["nameobject"];
                    Ui.Call(da, "pmnGr30Edit_Click", da, EventArgs.Empty);
                }, f =>
                {
                    // Only the port dialog's name is recorded; every form is cancelled.
                    if (f is PortForm) shown = Ui.Field<TextBox>(f, "EdName").Text;
                    f.DialogResult = DialogResult.Cancel;
                });
                // The name of port 905 is expected.
                Assert.Equal("Test port C34", shown);
            }
            finally
            {
                clean();
            }
        }

        // Close day (generation, compensation, fixation) fixes the day chosen for each point marked IS_FIXED.
        [Fact]
        public void CloseDayFixesTheChosenDayOfFixedPoints()
        {
            Action clean = () => Jobs.Sql("delete from t_fidersparam where idfiders = 3 and paramname in ('IS_FIXED', 'FIXED_DAY')");
            clean();
            // Only point 3 is marked, so point 1 serves as the unmarked case below.
            Jobs.Sql("insert into t_fidersparam (idfiders, paramname, val) values (3, 'IS_FIXED', '1')");
            var program = typeof(ConfMain).Assembly.GetType("ARM.Program").GetField("Logger");
            // Set only when empty, so a logger left by an earlier test is kept.
            if (program.GetValue(null) == null) program.SetValue(null, new ecLogger()); // Program.Main's log
            string said = null;
            try
            {
                Main(m => Ui.Call(m, "mnTheEnd_Click", m, EventArgs.Empty), f =>
                {
                    // Any other form is a message: its first non-empty control text, or else its
                    // title, is kept in said, and it is confirmed with OK.
                    if (!(f is CloseDay)) { said = f.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(x => x.Length > 0) ?? f.Text; f.DialogResult = DialogResult.OK; return; }
                    Ui.Field<DateTimePicker>(f, "dtFix").Value = new DateTime(2031, 7, 1);
                    Later(f, () => { Ui.Field<Button>(f, "btRun").PerformClick(); f.DialogResult = DialogResult.Cancel; });
                });
                // The day is stored as text in day.month.year hour form on the marked point.
                Assert.Equal("01.07.2031 00:00:00", Jobs.Sql("select val from t_fidersparam where idfiders = 3 and paramname = 'FIXED_DAY'"));
                // The unmarked feeder 1 must get no FIXED_DAY row.
                Assert.Null(Jobs.Sql("select val from t_fidersparam where idfiders = 1 and paramname = 'FIXED_DAY'"));
            }
            finally
            {
                clean();
            }
        }
        // A script written in the script wizard is stored with its type; deleting it (answered OK) removes it.
        [Fact]
        public void ScriptIsAddedThroughTheWizardAndDeleted()
        {
            Action clean = () => Jobs.Sql("delete from t_script where s_name = 'Test C31'");
            clean();
            try
            {
                Main(m =>
                {
                    Ui.Call(m, "mnScript_Click", m, EventArgs.Empty);
                    var v = Child<ScriptVocab>(m);
                    // NewRow opens the script wizard, which the answer below fills and confirms.
                    v.NewRow();
                    // Stored as denom|type|text; the "Calculation" entry is stored as type 1.
                    Assert.Equal("CHK_C31|1|return 1;", Jobs.Sql("select s_denom || '|' || s_type || '|' || s_text from t_script where s_name = 'Test C31'"));
                    // Column 1 holds the script's name.
                    v.VocGrd.CurrentCell = v.VocGrd.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "Test C31").Cells[1];
                    // The delete confirmation is answered OK by the answer's first branch.
                    v.DeletelRow();
                }, f =>
                {
                    if (!(f is ScriptWizardForm)) { f.DialogResult = DialogResult.OK; return; }
                    var c = Ui.Field<ComboBox>(f, "cbType");
                    Ui.Field<TextBox>(f, "edName").Text = "Test C31";
                    Ui.Field<TextBox>(f, "edDenom").Text = "CHK_C31";
                    Ui.Field<TextBox>(f, "edText").Text = "return 1;";
                    c.SelectedIndex = c.FindStringExact("Calculation");
                    // The OK button is searched one level down in the form's containers; Single
                    // fails if none or several have DialogResult OK.
                    f.Controls.Cast<Control>().SelectMany(x => x.Controls.Cast<Control>()).OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                // Checked after the window is gone: the delete must have removed the row.
                Assert.Equal(0L, Jobs.Sql("select count(*) from t_script where s_name = 'Test C31'"));
            }
            finally
            {
                clean();
            }
        }

        // A plug-in DLL registered for Conf in t_userdll and put in UserDll gets a menu item that opens its form.
        [Fact]
        public void PlugInReportOpensFromItsMenuItem()
        {
            // Application.StartupPath is the test host's folder, which other checkouts share: the DLL has a name of its own
            string dir = Path.Combine(Application.StartupPath, "UserDll"), name = "test_c60_" + Guid.NewGuid().ToString("N") + ".dll", dll = Path.Combine(dir, name);
            Action clean = () => { Jobs.Sql("delete from t_userdll where fname like 'test_c60%'"); File.Delete(dll); };
            clean();
            Directory.CreateDirectory(dir);
            // The test assembly itself is copied as the DLL, since it holds ecEntryPoint below.
            File.Copy(typeof(ecEntryPoint).Assembly.Location, dll);
            // @p0 carries the generated file name, which the scan must match against the file in
            // the folder.
            Jobs.Sql("insert into t_userdll (fname, menutext, module, minversion, isactive) values (@p0, 'Test C60', '102', '1.0', 1)", name);
            try
            {
                Main(m =>
                {
                    // WalkDirectoryTree is called on the folder so its DLLs are matched with
                    // t_userdll before the menu is read.
                    m.WalkDirectoryTree(new DirectoryInfo(dir));
                    var menu = Ui.Field<ToolStripMenuItem>(m, "mnUserDllMain");
                    // Single fails when no menu item, or more than one, carries the registered
                    // text.
                    menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Test C60").PerformClick();
                    // The plug-in's form must be the only child window.
                    Assert.Equal("Test C60 report", m.MdiChildren.Single().Text);
                });
            }
            finally
            {
                clean();
            }
        }
    }
}

/// <summary>The entry point a plug-in report DLL offers Conf (found by its name, called by reflection).</summary>
public static class ecEntryPoint
{
    /// <summary>
    /// Returns the same text as the row's menutext.
    /// </summary>
    public static object GetDescription() => "Test C60";
    /// <summary>
    /// The connection argument is not used; the title is what the test checks.
    /// </summary>
    public static Form GetForm(object connection) => new Form { Text = "Test C60 report" };
}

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
        internal static ConfMain Main(DM dm)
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

        // Through the books' shared path (ConfVocab), the tree node types book (menu mnTypeConfNode) takes a
        // New row typed cell by cell, saves it as one new row and leaves the other rows as they were; a name typed
        // over is saved; Delete removes the row.
        [Fact]
        public void NodeTypeIsAddedRenamedAndDeletedThroughTheGridCells()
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

                        Type(v.VocGrd, 2, "Test node type renamed");
                        Press(v, "btSave_Click");
                        Assert.Equal("Test node type renamed", Jobs.Sql("select typename from sp_typenode where typedenom = 'TEST_NEW'"));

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

        // Sectors (mVocSectors): a sector named with an apostrophe is added through New and renamed through its cell.
        [Fact]
        public void SectorWithAnApostropheIsAddedAndRenamed()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from t_sysparam where paramname = 'VOC_SECTOR' and paramdescr like 'Sector O''Hara%'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<VocSectors>(m, "mVocSectors_Click");
                        Add(v, "Sector O'Hara");
                        Assert.Equal(1L, Jobs.Sql("select count(*) from t_sysparam where paramname = 'VOC_SECTOR' and paramdescr = 'Sector O''Hara'"));
                        Type(v.VocGrd, 1, "Sector O'Hara 2");
                        Press(v, "btSave_Click");
                    }
                });
                Assert.Equal("Sector O'Hara 2", Jobs.Sql("select string_agg(paramdescr, ';') from t_sysparam where paramname = 'VOC_SECTOR' and paramdescr like 'Sector O''Hara%'"));
            }
            finally
            {
                clean();
            }
        }

        /// <summary>New, the cells typed one after the other, Save.</summary>
        static void Add(Vocab v, params string[] cells)
        {
            Press(v, "btNew_Click");
            for (int i = 0; i < cells.Length; i++)
                if (cells[i] != null) Type(v.VocGrd, i + 1, cells[i]);
            Press(v, "btSave_Click");
        }

        // Meter links (mnSchetLink) and the USPD list (mnUSPD, a dialog) store one row each from New, none empty.
        [Fact]
        public void MeterLinkAndUspdAreAddedThroughNew()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from t_fiderlink where idmaster = 3 and idslave = 5 or idmaster is null; delete from t_systemuspd where nameuspd = 'Test USPD' or nameuspd is null");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var links = Open<SchetLinks>(m, "mnSchetLink_Click");
                        Add(links, "3", "5");
                        Ui.Call(m, "mnUSPD_Click", m, EventArgs.Empty);
                    }
                }, 60, f =>
                {
                    if (f is SchetLinks u && u.VocGrd.Rows.Count == 0) { Add(u, "Test USPD", "1"); u.Close(); }
                });
                Assert.Equal("(3,5)", Table("select idmaster, idslave from t_fiderlink"));
                Assert.Equal("(\"Test USPD\",1)", Table("select nameuspd, idports from t_systemuspd"));
            }
            finally
            {
                clean();
            }
        }

        // Report tabs (mnMaketTypeXML, DetailVocReportTabs): two new tabs are stored, their tab_show_* columns 0.
        [Fact]
        public void TwoReportTabsAreAdded()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from t_report_tabs where tab_name like 'Test tab%'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<DetailVocReportTabs>(m, "mnMaketTypeXML_Click");
                        Add(v, "Test tab 1");
                        Add(v, "Test tab 2");
                    }
                });
                Assert.Equal("(\"Test tab 1\",0,0,0);(\"Test tab 2\",0,0,0)", Table("select tab_name, tab_show_dtbegin, tab_show_dtend, tab_show_time from t_report_tabs where tab_name like 'Test tab%'"));
            }
            finally
            {
                clean();
            }
        }

        // Report tabs (mnMaketTypeXML): a new tab's show-time, show-channel and active cells are stored in their own columns.
        [Fact]
        public void ReportTabKeepsItsShowFlags()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from t_report_tabs where tab_name = 'Test tab flags'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                        Add(Open<DetailVocReportTabs>(m, "mnMaketTypeXML_Click"), "Test tab flags", "0", "0", "1", "0", "1");
                });
                Assert.Equal("(1,0,1)", Table("select tab_show_time, tab_show_dr, tab_active from t_report_tabs where tab_name = 'Test tab flags'"));
            }
            finally
            {
                clean();
            }
        }

        // Report tabs (mnMaketTypeXML): Delete on a tab that is not the last row removes it from the DB and the grid, and the
        // detail grid shows the template of the tab current then (under Mono, Delete failed on the next row, entered before the
        // deleted one was gone). The tabs get the seed's templates in the DB: the book binds only makets beyond the seed's.
        [Fact]
        public void ReportTabThatIsNotLastIsDeleted()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from t_report_tabs where tab_name in ('Tab one', 'Tab two')");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<DetailVocReportTabs>(m, "mnMaketTypeXML_Click");
                        Add(v, "Tab one");
                        Add(v, "Tab two");
                        Jobs.Sql("update t_report_tabs set tab_template_ref = case tab_name when 'Tab one' then 1 else 2 end where tab_name in ('Tab one', 'Tab two')");
                        v.Close();
                        v = Open<DetailVocReportTabs>(m, "mnMaketTypeXML_Click");
                        v.VocGrd.CurrentCell = v.VocGrd[1, 1];
                        Assert.Equal("Profile 30 min", v.DetVocGrd.Rows.Cast<DataGridViewRow>().Single().Cells["maketname"].Value);
                        Press(v, "btDelete_Click");
                        Assert.Equal("Profile 30 min;Tab two", Jobs.Sql("select string_agg(tab_name, ';' order by tab_id) from t_report_tabs"));
                        Assert.Equal("Profile 30 min;Tab two", string.Join(";", v.VocGrd.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value)));
                        Assert.Equal("Tab two", v.VocGrd.CurrentRow.Cells[1].Value);
                        Assert.Equal("Profile 30 min, report tab", v.DetVocGrd.Rows.Cast<DataGridViewRow>().Single().Cells["maketname"].Value);
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // The book of books (vocListToolStripMenuItem, DetailVocList, with its own RowEnter): Delete, answered Yes, on a book
        // that is not the last row removes it from the DB and the grid, and the details show the entries of the book current then.
        [Fact]
        public void BookOfBooksRowThatIsNotLastIsDeleted()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_list where denom = 'VOCLIST' and val like 'TEST_BOOK%' or denom like 'TEST_BOOK%'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<DetailVocList>(m, "vocListToolStripMenuItem_Click");
                        Add(v, null, "Test book 1", "TEST_BOOK1");
                        Add(v, null, "Test book 2", "TEST_BOOK2");
                        Jobs.Sql("insert into sp_list (denom, val, name_param, isro, isvisible) values ('TEST_BOOK2', '1', 'Test entry', 0, 1)");
                        v.Close();
                        v = Open<DetailVocList>(m, "vocListToolStripMenuItem_Click");
                        Press(v, "btDelete_Click");
                        Assert.Equal("TEST_BOOK2", Jobs.Sql("select string_agg(val, ';') from sp_list where denom = 'VOCLIST'"));
                        Assert.Equal("Test book 2", v.VocGrd.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
                        Assert.Equal("Test entry", v.DetVocGrd.Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
                    }
                }, 60, f => f.DialogResult = DialogResult.Yes);
            }
            finally
            {
                clean();
            }
        }

        // Calendars (mnCalendar): a renamed calendar and a changed date are stored, and the row is then deleted.
        [Fact]
        public void CalendarDayIsRenamedRedatedAndDeleted()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from t_calendar where calendardenom like 'TEST_CAL%'");
            clean();
            Jobs.Sql("insert into t_calendar (calendardenom, dt, daytype) values ('TEST_CAL', '2031-01-01', 1)");
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<conf::ARM.Conf.Calendar>(m, "mnCalendar_Click");
                        var g = v.VocGrd;
                        g.CurrentCell = g[1, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "TEST_CAL").Index];
                        Type(g, 1, "TEST_CAL2");
                        Type(g, 2, "2031-01-02");
                        Press(v, "btSave_Click");
                        Assert.Equal("(TEST_CAL2,\"2031-01-02 00:00:00\",1)", Table("select * from t_calendar where calendardenom like 'TEST_CAL%'"));
                        Press(v, "btDelete_Click");
                        Assert.Equal(0L, Jobs.Sql("select count(*) from t_calendar where calendardenom like 'TEST_CAL%'"));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // E-signature keys (VocESign, as the mail task opens it): a key saved before another is added and
        // renamed afterwards keeps its password encrypted once; a password typed anew is stored encrypted.
        [Fact]
        public void ESignPasswordIsEncryptedOnce()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_esign where namesign like 'Test key%'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = new VocESign(MainVar.localDM, false, true) { MdiParent = m };
                        v.Show();
                        Application.DoEvents();
                        Add(v, "Test key 1", "/keys/1", "secret1");
                        int first = v.VocGrd.CurrentCellAddress.Y;
                        Add(v, "Test key 2", "/keys/2", "secret2");
                        v.VocGrd.CurrentCell = v.VocGrd[1, first];
                        Type(v.VocGrd, 1, "Test key 1b");
                        Press(v, "btSave_Click");
                        Assert.Equal(Cryptor_RENSAVIA.Enc("secret1"), Jobs.Sql("select keypwd from sp_esign where namesign = 'Test key 1b'"));
                        Type(v.VocGrd, 3, "secret3");
                        Press(v, "btSave_Click");
                        Assert.Equal(Cryptor_RENSAVIA.Enc("secret3"), Jobs.Sql("select keypwd from sp_esign where namesign = 'Test key 1b'"));
                        Assert.Equal(Cryptor_RENSAVIA.Enc("secret2"), Jobs.Sql("select keypwd from sp_esign where namesign = 'Test key 2'"));
                    }
                });
            }
            finally
            {
                clean();
            }
        }

        // Tab lists (mnBMList, a list book on sp_list): two items are stored under the list's denom and are
        // there again when the book is reopened; Delete removes the first.
        [Fact]
        public void TabListItemsStayAfterReopening()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_list where denom in ('USERS_TEMPL_LIST', '0')");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<BMList>(m, "mnBMList_Click");
                        Add(v, "1", "Test tab one");
                        Add(v, "2", "Test tab two");
                        v.Close();
                        v = Open<BMList>(m, "mnBMList_Click");
                        Assert.Equal(2, v.VocGrd.Rows.Count);
                        Press(v, "btDelete_Click");
                    }
                });
                Assert.Equal("(USERS_TEMPL_LIST,2,\"Test tab two\")", Table("select denom, val, name_param from sp_list where denom in ('USERS_TEMPL_LIST', '0')"));
            }
            finally
            {
                clean();
            }
        }

        // Register addresses (mnParamAddr): Edit on a row's name or address cell edits its address, which is saved.
        [Fact]
        public void RegisterAddressIsEditedFromItsNameOrAddressCell()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from sp_paramaddr where idparam = 901");
            clean();
            Jobs.Sql("insert into sp_paramaddr (idparam, paramname, paramaddr) values (901, 'Test register', '0x10')");
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<VocParamAddr>(m, "mnParamAddr_Click");
                        int row = v.VocGrd.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells[0].Value) == 901).Index;
                        foreach (int column in new[] { 1, 2 })
                        {
                            v.VocGrd.CurrentCell = v.VocGrd[column, row];
                            Press(v, "btEdit_Click");
                            Assert.Equal(2, v.VocGrd.CurrentCell.ColumnIndex);
                            v.VocGrd.EditingControl.Text = "0x2" + column;
                            v.VocGrd.NotifyCurrentCellDirty(true);
                            Press(v, "btSave_Click");
                        }
                    }
                });
                Assert.Equal("0x22", Jobs.Sql("select paramaddr from sp_paramaddr where idparam = 901"));
            }
            finally
            {
                clean();
            }
        }

        // Users (mnUsers, Users2): a user added with the admin role (group 1) starts Conf with the README's start
        // command and its name in the config; one added with no access (group 3) is refused with its own message.
        [Fact]
        public void UserAddedWithARoleLogsIn()
        {
            var dm = Ui.ConfLogin();
            Action clean = () => Jobs.Sql("delete from web_users where un like 'testuser%'");
            clean();
            try
            {
                Ui.Run(() =>
                {
                    using (var m = Main(dm))
                    {
                        var v = Open<Users2>(m, "mnUsers_Click");
                        Add(v, "testuser1", "Test user", "pass1", "1");
                        Add(v, "testuser3", "Test user", "pass3", "3");
                    }
                });
                Assert.Equal(5, PasswF.CheckEcRole("testuser3", "pass3", "127.0.0.1", "EnergoCenter", new sUserInfo()));
                Assert.NotEqual(Pwd.GetResultStr(7, "testuser3"), Pwd.GetResultStr(5, "testuser3"));
                object id = Jobs.Sql("select id from web_users where un = 'testuser1'");
                using (var run = new ProgramRun("Conf.exe", "Conf.cfg", "testuser1", "pass1"))
                {
                    Assert.True(ProgramRun.WaitFor(() => Convert.ToInt64(Jobs.Sql("select count(*) from d_log where idapp = @p0 and iduser = @p1 and dt >= @p2", (int)AppList.CONF, id, run.Started)) > 0, 90));
                    Assert.True(ProgramRun.WaitFor(() => ProgramRun.Windows().Contains("\"" + conf::ARM.Properties.CommonResource.cConfForm), 60));
                }
            }
            finally
            {
                clean();
            }
        }
    }
}

extern alias mail;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using M = mail::ARM;

namespace Tests
{
    /// <summary>
    /// MailServer's send job (a task run by hand, as ms_remoterequest or the task list starts it):
    /// BackgroundTask builds the task's maket from the DB and sends it by the transport's SMTP server,
    /// here a small one the test runs on 127.0.0.1.
    /// </summary>
    [Collection("programs")]
    public class MailJobTests
    {
        static readonly DateTime Day = new DateTime(2030, 8, 10);
        static readonly string Outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailjob-outbox"); // this checkout's own

        /// <summary>What MainF_Load leaves for the send job: the DB login and Program.dbManager.</summary>
        static void MailDb()
        {
            M.MainVar.CurrentAppName = M.AppList.MAILSERV;
            M.MainVar.isService = true; // no message boxes
            M.Config.Instance.DB_TYPE = "PG";
            M.MainVar.cDB_TYPE = "PG";
            if (M.MainVar.localDM == null)
            {
                M.MainVar.ConStr = ProgramRun.ConStr;
                var dm = new M.DM();
                if (!dm.Connect()) throw new Exception("connect");
                M.MainVar.localDM = dm;
                M.MainVar.DB_VERS = M.MainVar.GetParamStr("DB_VERSION");
            }
            var asm = typeof(M.MainVar).Assembly;
            asm.GetType("ARM.Program").GetField("dbManager").SetValue(null, asm.GetType("Common.dbManager").GetMethod("newInstance").Invoke(null, null));
        }

        /// <summary>An e-mail transport to 127.0.0.1:port and an XML-maket task sending the readings of points 1 and 2.</summary>
        static void Task(int port)
        {
            Clean();
            Jobs.Sql("insert into ms_maket (idmaket, maketname, idclass, is_sql) select 6, 'XML', '6', 0 where not exists (select 1 from ms_maket where idmaket = 6)");
            Jobs.Sql("insert into ms_transport (idtransport, transportname, direction, idsector, periodity, week_schedule, retry_number, connection_start, connection_finish, combine_bitmap, email_sender, email_smtp_addres, email_smtp_port, outbox)"
                + " values (901, 'Test e-mail', 'O', 1, 0, 0, 0, '00:00', '00:00', 1, 'arm@localhost', '127.0.0.1', @p0, @p1)", port, Outbox);
            Jobs.Sql("insert into ms_tasks (idtask, taskname, idmaket, idtransport, combine_bitmap, filemask, email_addres_list, email_subject, draplus, draminus)"
                + " values (901, 'Test readings', 6, 901, 0, 'readings', 'operator@localhost', 'Readings', 1, 0)");
            Jobs.Sql("insert into ms_mailfiders (idtask, subelement_id, subelement_type, codeinmaket, draplus, sortnum) values (901, 1, 'F', '62Z0000000000011', 1, 1), (901, 2, 'F', '62Z0000000000022', 1, 2)");
            // the day's readings: the maket of a day takes the readings at its end
            Jobs.Sql("insert into d_autoread (idfiders, dt, dr, zn1, zn2, zn3, zn4, rcode) values (1, @p0, 1, 1500, 900, 600, 0, 100), (2, @p0, 1, 2500, 1500, 1000, 0, 100)", Day.AddDays(1));
        }

        static void Clean()
        {
            Jobs.Sql("delete from ms_archive where idtask = 901; delete from ms_mailfiders where idtask = 901; delete from ms_tasks where idtask = 901; delete from ms_transport where idtransport = 901");
            Jobs.ClearDay(1, Day, 2);
            Jobs.ClearDay(2, Day, 2);
            if (Directory.Exists(Outbox)) Directory.Delete(Outbox, true);
        }

        /// <summary>A one-connection line server on loopback: it sends the greeting, then hands each line (upper-cased) to
        /// answer until answer returns false.</summary>
        class LineServer : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            readonly Thread thread;
            public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

            protected LineServer(string greeting, Func<string, string, StreamReader, StreamWriter, bool> answer)
            {
                listener.Start();
                thread = new Thread(() =>
                {
                    try
                    {
                        using (var client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        using (var reader = new StreamReader(stream, Encoding.ASCII))
                        using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                        {
                            stream.ReadTimeout = 30000;
                            writer.WriteLine(greeting);
                            for (string line; (line = reader.ReadLine()) != null && answer(line.ToUpperInvariant(), line, reader, writer);) { }
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true };
                thread.Start();
            }

            public void Dispose()
            {
                listener.Stop();
                thread.Join(5000);
            }
        }

        /// <summary>A one-connection SMTP server; refuseSender answers MAIL FROM with 554. Returns what it was sent.</summary>
        sealed class Smtp : LineServer
        {
            public readonly StringBuilder Received;

            public Smtp(bool refuseSender) : this(refuseSender, new StringBuilder()) { }

            Smtp(bool refuseSender, StringBuilder received) : base("220 localhost test", (cmd, line, reader, writer) =>
            {
                if (cmd.StartsWith("EHLO")) { writer.WriteLine("250-localhost"); writer.WriteLine("250 8BITMIME"); }
                else if (cmd.StartsWith("MAIL") && refuseSender) writer.WriteLine("554 refused");
                else if (cmd.StartsWith("DATA"))
                {
                    writer.WriteLine("354 go on");
                    for (string d; (d = reader.ReadLine()) != null && d != ".";) received.AppendLine(d);
                    writer.WriteLine("250 queued");
                }
                else if (cmd.StartsWith("QUIT")) { writer.WriteLine("221 bye"); return false; }
                else { if (cmd.StartsWith("RCPT")) received.AppendLine(line); writer.WriteLine("250 OK"); }
                return true;
            })
            {
                Received = received;
            }
        }

        /// <summary>A one-connection POP3 server holding one message; Deleted tells whether the client deleted it.</summary>
        sealed class Pop3 : LineServer
        {
            readonly bool[] deleted;
            public bool Deleted => deleted[0];

            public Pop3(string message) : this(message, new bool[1]) { }

            Pop3(string message, bool[] deleted) : base("+OK test", (cmd, line, reader, writer) =>
            {
                if (cmd.StartsWith("STAT")) writer.WriteLine("+OK 1 " + message.Length);
                else if (cmd.StartsWith("CAPA") || cmd.StartsWith("LIST")) writer.Write("+OK\r\n" + (cmd.StartsWith("LIST") ? "1 " + message.Length + "\r\n" : "USER\r\n") + ".\r\n");
                else if (cmd.StartsWith("RETR")) writer.Write("+OK\r\n" + message.Replace("\r\n.", "\r\n..") + "\r\n.\r\n");
                else if (cmd.StartsWith("QUIT")) { writer.WriteLine("+OK bye"); return false; }
                else if (cmd.StartsWith("UIDL")) writer.WriteLine("-ERR no UIDL");
                else { deleted[0] |= cmd.StartsWith("DELE"); writer.WriteLine("+OK"); }
                return true;
            })
            {
                this.deleted = deleted;
            }
        }

        /// <summary>A DataHub stand-in on loopback (Url is its API root): it answers every request with <paramref name="json"/>.</summary>
        sealed class Hub : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly string Url;

            public Hub(string json)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/api/v1";
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        for (;;)
                        {
                            var context = listener.GetContext();
                            new StreamReader(context.Request.InputStream).ReadToEnd();
                            var body = Encoding.UTF8.GetBytes(json);
                            context.Response.ContentType = "application/json";
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() => listener.Close();
        }

        /// <summary>Keeps MailServer.cfg beside the exe (and its backup) as it was; the settings handlers rewrite it.</summary>
        sealed class ConfigFile : IDisposable
        {
            public readonly string Path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MailServer.cfg");
            readonly string backup = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MailServer_backup.cfg");
            readonly byte[] old;
            readonly bool hadBackup;

            public ConfigFile()
            {
                old = File.ReadAllBytes(Path);
                hadBackup = File.Exists(backup);
            }

            public void Dispose()
            {
                File.WriteAllBytes(Path, old);
                if (!hadBackup) File.Delete(backup);
            }
        }

        static readonly string FolderInbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailjob-folder");

        /// <summary>A receiving network-folder transport (903) whose inbox holds one file, and its task (903) of maket type maket.</summary>
        static void FolderTask(int maket, string fileName, string text)
        {
            Directory.CreateDirectory(FolderInbox);
            File.WriteAllText(Path.Combine(FolderInbox, fileName), text);
            Jobs.Sql("insert into ms_transport (idtransport, transportname, direction, idsector, periodity, week_schedule, retry_number, connection_start, connection_finish, combine_bitmap, inbox)"
                + " values (903, 'Test folder', 'I', 91, 0, 0, 1, '00:00', '00:00', 16384, @p0)", FolderInbox);
            Jobs.Sql("insert into ms_tasks (idtask, taskname, idmaket, idtransport, combine_bitmap, draplus, draminus) values (903, 'Test folder', @p0, 903, 1, 1, 0)", maket);
        }

        static void ClearFolderTask()
        {
            Jobs.Sql("delete from ms_archivedata where idarc_ref in (select idarc from ms_archive where idtask = 903); delete from ms_archive where idtask = 903");
            Jobs.Sql("delete from ms_tasks where idtask = 903; delete from ms_transport where idtransport = 903");
            if (Directory.Exists(FolderInbox)) Directory.Delete(FolderInbox, true);
        }

        static mail::Common.ETaskResult Run(int task = 901)
        {
            MailDb();
            using (var t = new M.GUI.BackgroundTask(M.GUI.BgTaskType.ByTaskId, task, Day, true, mail::Common.UPPDManualStep.NONE))
                return t.TasksProcessing();
        }

        /// <summary>Today's log of the test transport as the work log (tab «Журнал») shows it, checking its name in the list.</summary>
        static string TransportLog(string name)
        {
            using (var f = new mail::MailServer.GUI.MainF(new string[0]))
            {
                Jobs.Set(f, "dtJur", "Value", DateTime.Today);
                f.RedrawLogsList(false);
                var list = Jobs.Field<System.Windows.Forms.ListBox>(f, "klbLogFilesList");
                var item = list.Items.Cast<object>().Single(i => i.GetType().GetProperty("TransportId")?.GetValue(i) as int? == 901);
                Assert.Contains(name, (string)item.GetType().GetProperty("Name").GetValue(item));
                list.SelectedItem = item;
                Jobs.Call(f, "klbLogFilesList_SelectedIndexChanged", null, null);
                return Jobs.Field<System.Windows.Forms.Control>(f, "edLog").Text;
            }
        }

        // A task run by hand builds the XML maket of its points' readings and e-mails it to the task's address.
        [Fact]
        public void TaskMaketIsMailed()
        {
            using (Jobs.Lock())
            {
                try
                {
                    string mailText;
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        Assert.Equal(mail::Common.ETaskResult.AllOk, Run());
                        smtp.Dispose();
                        mailText = smtp.Received.ToString();
                    }
                    Assert.Contains("RCPT TO:<operator@localhost>", mailText);
                    var message = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(mailText.Substring(mailText.IndexOf('\n') + 1))));
                    Assert.Equal("Readings", message.Subject);
                    var part = message.Attachments.OfType<MimeKit.MimePart>().Single(a => a.FileName == "readings.xml");
                    var xml = new MemoryStream();
                    part.Content.DecodeTo(xml);
                    var package = System.Xml.Linq.XElement.Parse(Encoding.UTF8.GetString(xml.ToArray()).TrimStart('\uFEFF'));
                    Assert.Equal("2030-08-10", (string)package.Attribute("Date"));
                    var counter = package.Elements("Counter").Single(c => (string)c.Attribute("Number") == "100002");
                    Assert.Equal("2500", (string)counter.Elements("Scale").Single(s => s.Attribute("ZoneType") == null).Attribute("Value"));
                    Assert.Equal("1500", (string)counter.Elements("Scale").Single(s => (string)s.Attribute("ZoneType") == "1").Attribute("Value"));
                    Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archive where idtask = 901 and dtdata = @p0", Day));
                }
                finally
                {
                    Clean();
                }
            }
        }

        /// <summary>Runs task 901 with a template maket (7) of the given template, its day's data added by addData, and
        /// returns the lines of the mailed file.</summary>
        static string[] TemplateMaketLines(string template, Action addData)
        {
            string mailText;
            using (var smtp = new Smtp(false))
            {
                Task(smtp.Port);
                Jobs.Sql("insert into ms_maket (idmaket, maketname, idclass, is_sql) select 7, 'Template', '4', 0 where not exists (select 1 from ms_maket where idmaket = 7)");
                Jobs.Sql("delete from ms_template where idmaket = 7; insert into ms_template (idmaket, templatemaket) values (7, @p0)", template);
                Jobs.Sql("update ms_tasks set idmaket = 7, filemask = 'template.txt', number_mask = '0', decimal_separator = '.' where idtask = 901");
                addData();
                Assert.Equal(mail::Common.ETaskResult.AllOk, Run());
                smtp.Dispose();
                mailText = smtp.Received.ToString();
            }
            var message = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(mailText.Substring(mailText.IndexOf('\n') + 1))));
            var data = new MemoryStream();
            message.Attachments.OfType<MimeKit.MimePart>().Single(a => a.FileName == "template.txt").Content.DecodeTo(data);
            return Encoding.UTF8.GetString(data.ToArray()).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }

        // A template maket with a TechGR tag mails each point's own interval values (d_gr), the day's
        // last half-hour in the 48th slot.
        [Fact]
        public void TechGraphMaketHasEachPointsOwnValues()
        {
            using (Jobs.Lock())
            {
                try
                {
                    var lines = TemplateMaketLines("<body><EIC/>;<TechGR devider=\";\"/><CRLF/></body>", () =>
                    {
                        Jobs.Sql("insert into d_gr (idfiders, dt, ind, val, rcode, dr, h25) select f, @p0 + (i - 1) * interval '30 minutes', i, f * 100 + i, 100, 1, 0 from generate_series(1, 2) f, generate_series(1, 48) i", Day);
                        // the profile too, so the day counts as complete
                        Jobs.Sql("insert into d_gr30 (val, real_val, real_val2, rcode, idfiders, dt, ind, dr, h25, integrity) select val, val, val, rcode, idfiders, dt, ind, dr, h25, 100 from d_gr where idfiders in (1, 2) and dt >= @p0 and dt < @p1", Day, Day.AddDays(1));
                    });
                    foreach (var point in new[] { Tuple.Create(1, "62Z0000000000011"), Tuple.Create(2, "62Z0000000000022") })
                    {
                        var values = lines.Single(l => l.StartsWith(point.Item2)).Split(';').Skip(1).ToArray();
                        Assert.Equal(Enumerable.Range(1, 48).Select(i => (point.Item1 * 100 + i).ToString()), values.Take(48));
                    }
                }
                finally
                {
                    Clean();
                }
            }
        }

        // A 15-minute template maket (GR1_100) of a day with a repeated hour (half-hours 5 and 6 stored
        // twice, the second time flagged h25) mails the day's 96 quarters, then the repeated hour's four.
        [Fact]
        public void QuarterHourMaketOfADayWithARepeatedHour()
        {
            using (Jobs.Lock())
            {
                try
                {
                    var lines = TemplateMaketLines("<body><EIC/>;<GR1_100 devider=\";\"/><CRLF/></body>", () =>
                        Jobs.Sql("insert into d_gr30 (val, real_val, real_val2, rcode, idfiders, dt, ind, dr, h25, integrity) select v, v, v, 100, f, @p0 + (i - 1) * interval '30 minutes', i, 1, h, 100"
                            + " from generate_series(1, 2) f, generate_series(1, 48) i, generate_series(0, 1) h, lateral (select 2 * (f * 100 + i + 50 * h) as v) x where h = 0 or i in (5, 6)", Day));
                    foreach (var point in new[] { Tuple.Create(1, "62Z0000000000011"), Tuple.Create(2, "62Z0000000000022") })
                    {
                        var quarters = Enumerable.Range(1, 48).Concat(new[] { 55, 56 }).SelectMany(i => new[] { i, i }).Select(i => (point.Item1 * 100 + i).ToString());
                        Assert.Equal(quarters, lines.Single(l => l.StartsWith(point.Item2)).Split(';').Skip(1));
                    }
                }
                finally
                {
                    Clean();
                }
            }
        }

        // A template maket of half-hour rows (a Gr30 group that drops empty rows) for a task that sends no 49th and
        // 50th half-hours: a day whose first half-hour is empty still leaves out the repeated hour's two.
        [Fact]
        public void HalfHourRowsOfADayWithAGapLeaveOutTheRepeatedHour()
        {
            using (Jobs.Lock())
            {
                try
                {
                    var lines = TemplateMaketLines("<body><EIC/><C_GROUP type=\"Gr30\" suppressemptyrows=\"true\">;<GRVal/></C_GROUP><CRLF/></body>", () =>
                    {
                        Jobs.Sql("update ms_tasks set combine_bitmap = 128 where idtask = 901");
                        Jobs.Sql("insert into d_gr30 (val, real_val, real_val2, rcode, idfiders, dt, ind, dr, h25, integrity) select nullif(i, 1), nullif(i, 1), nullif(i, 1), 100, f, @p0 + (i - 1) * interval '30 minutes', i, 1, h, 100"
                            + " from generate_series(1, 2) f, generate_series(1, 48) i, generate_series(0, 1) h where h = 0 or i in (5, 6)", Day);
                    });
                    Assert.Equal(Enumerable.Range(2, 47).Select(i => i.ToString()), lines.Single(l => l.StartsWith("62Z0000000000011")).Split(';').Skip(1));
                }
                finally
                {
                    Clean();
                }
            }
        }

        // A template maket of days (a Dt group) with a half-hour group inside numbers the half-hours of each point
        // from 1 (tag SortNum).
        [Fact]
        public void HalfHourRowsInsideADayGroupAreNumberedFromOne()
        {
            using (Jobs.Lock())
            {
                try
                {
                    var lines = TemplateMaketLines("<body><C_GROUP type=\"Dt\" shift_hours=\"0\"><EIC/><C_GROUP type=\"Gr30\">;<SortNum/>=<GRVal/></C_GROUP><CRLF/></C_GROUP></body>", () =>
                        Jobs.Sql("insert into d_gr30 (val, real_val, real_val2, rcode, idfiders, dt, ind, dr, h25, integrity) select i, i, i, 100, f, @p0 + (i - 1) * interval '30 minutes', i, 1, 0, 100"
                            + " from generate_series(1, 2) f, generate_series(1, 48) i", Day));
                    Assert.Equal(Enumerable.Range(1, 48).Select(i => i + "=" + i), lines.Single(l => l.StartsWith("62Z0000000000011")).Split(';').Skip(1));
                }
                finally
                {
                    Clean();
                }
            }
        }

        // A half-hour template maket of a task with auto compensation marks the month's pending compensation
        // row of an earlier send of the task with the archive record of this send.
        [Fact]
        public void AutoCompensationMarksThePendingRowWithThisSendsArchive()
        {
            using (Jobs.Lock())
            {
                try
                {
                    TemplateMaketLines("<body><EIC/>;<GR1_50 devider=\";\"/><CRLF/></body>", () =>
                    {
                        Jobs.Sql("update ms_tasks set combine_bitmap = 1024 where idtask = 901");
                        Jobs.Sql("insert into ms_archive (dt, idtask, dtdata, result) values (@p0, 901, @p0, 'earlier')", Day.AddDays(-5));
                        Jobs.Sql("insert into ms_compensation (src_idarc_ref, fidersid, directionid, dt, val) select idarc, 1, 1, dtdata, 5 from ms_archive where idtask = 901");
                        Jobs.Sql("insert into d_gr30 (val, real_val, real_val2, rcode, idfiders, dt, ind, dr, h25, integrity) select i, i, i, 100, f, @p0 + (i - 1) * interval '30 minutes', i, 1, 0, 100"
                            + " from generate_series(1, 2) f, generate_series(1, 48) i", Day);
                    });
                    Assert.Equal(Jobs.Sql("select idarc from ms_archive where idtask = 901 and result <> 'earlier'"), Jobs.Sql("select dst_idarc_ref from ms_compensation where fidersid = 1 and dt = @p0", Day.AddDays(-5)));
                }
                finally
                {
                    Jobs.Sql("delete from ms_compensation where src_idarc_ref in (select idarc from ms_archive where idtask = 901)");
                    Clean();
                }
            }
        }

        // A template maket read by the template parser, sent for a node, with a Journal tag of one event code mails, for each point, the sum of the info values of
        // that point's events of the code on the day (d_jurnal), leaving out events of other codes.
        [Fact]
        public void JournalMaketSumsThePointsEventsOfItsCode()
        {
            using (Jobs.Lock())
            {
                try
                {
                    var lines = TemplateMaketLines("<body><EIC/>;<Journal idevent=\"5\"/><CRLF/></body>", () =>
                    {
                        // the parser reads the points of the node the task sends for
                        Jobs.Sql("update ms_tasks set use_template_parser = 1, sending_node_denom = 'OBJECT' where idtask = 901; insert into ms_mailfiders (idtask, subelement_id, subelement_type, sortnum) values (901, 2, 'N', 3)");
                        Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (2, 'EMAIL', 'substation@localhost', '2024-01-01')");
                        Jobs.Sql("insert into d_jurnal (idfiders, dt, idsob, info, duration) values (1, @p0, 5, '3', 60), (1, @p1, 5, '4', 30), (1, @p1, 6, '100', 0)", Day.AddHours(10), Day.AddHours(12));
                    });
                    Assert.Equal("62Z0000000000011;7", lines.Single(l => l.StartsWith("62Z0000000000011")));
                }
                finally
                {
                    Jobs.Sql("delete from d_jurnal where idfiders = 1 and dt >= @p0 and dt < @p1; delete from t_nodeparam where idnode = 2 and paramdenom = 'EMAIL'", Day, Day.AddDays(1));
                    Clean();
                }
            }
        }

        // A Journal tag that lists several event codes sums the point's events of each of them and of no other code.
        [Fact]
        public void JournalMaketOfSeveralCodesSumsTheEventsOfEach()
        {
            using (Jobs.Lock())
            {
                try
                {
                    var lines = TemplateMaketLines("<body><EIC/>;<Journal idevent=\"5,6\"/>;<Journal idevent=\"7\"/><CRLF/></body>", () =>
                    {
                        Jobs.Sql("update ms_tasks set use_template_parser = 1, sending_node_denom = 'OBJECT' where idtask = 901; insert into ms_mailfiders (idtask, subelement_id, subelement_type, sortnum) values (901, 2, 'N', 3)");
                        Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (2, 'EMAIL', 'substation@localhost', '2024-01-01')");
                        Jobs.Sql("insert into d_jurnal (idfiders, dt, idsob, info, duration) values (1, @p0, 5, '3', 60), (1, @p1, 6, '100', 0), (1, @p1, 7, '20', 0)", Day.AddHours(10), Day.AddHours(12));
                    });
                    Assert.Equal("62Z0000000000011;103;20", lines.Single(l => l.StartsWith("62Z0000000000011")));
                }
                finally
                {
                    Jobs.Sql("delete from d_jurnal where idfiders = 1 and dt >= @p0 and dt < @p1; delete from t_nodeparam where idnode = 2 and paramdenom = 'EMAIL'", Day, Day.AddDays(1));
                    Clean();
                }
            }
        }

        // A company's debt mailing (maket R2) stores the company's debt: with its last rent bill an ordinary one and a
        // rent prepayment bill three months back, the month in between that was overpaid by 50 counts against the
        // last month's unpaid 100.
        [Fact]
        public void DebtMailingCountsTheRentMonthsSinceThePrepaymentBill()
        {
            using (Jobs.Lock())
            {
                var m0 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                Func<int, string> num = k => "9/" + m0.AddMonths(k).ToString("MM") + "-1Р";
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        Jobs.Sql("insert into sp_list (denom, val, name_param, val_attach) values ('IBS_DOC_TYPE', 'R2', 'Debt', '6')");
                        Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval) values (1, 'IBS_EMAIL', 'company@localhost'), (1, 'IBS_SENDMES', '1'), (1, 'IBS_DBEG_DOG', @p0)", m0.AddMonths(-5).ToString("dd.MM.yyyy"));
                        Jobs.Sql("insert into ibs_bill (id, noderef, b_d1, b_d2, b_type, b_num, d_pay) values (90001, 1, @p0, @p1, '1РП', '9/0-1РП', null), (90002, 1, @p1 + interval '1 day', @p2, '1Р', @p4, @p1 + interval '6 days'), (90003, 1, @p2 + interval '1 day', @p3, '1Р', @p5, @p2 + interval '6 days')",
                            m0.AddMonths(-3), m0.AddMonths(-2).AddDays(-1), m0.AddMonths(-1).AddDays(-1), m0.AddDays(-1), num(-2), num(-1));
                        Jobs.Sql("insert into ibs_bill_sub (id, par, priz, val) values (90001, 'BALCUR', 0, 0), (90002, 'ALLPAY', 0, 100), (90003, 'ALLPAY', 0, 100)");
                        Jobs.Sql("insert into ibs_pay (noderef, dt, suma, month_index) values (1, @p0, 150, @p1)", m0.AddMonths(-2).AddDays(10), num(-2));
                        Run();
                    }
                    Assert.Equal("-50.00", Jobs.Sql("select paramval from t_nodeparam where idnode = 1 and paramdenom = 'IBS_DOLG'"));
                }
                finally
                {
                    Jobs.Sql("delete from ibs_pay where noderef = 1; delete from ibs_bill_sub where id between 90001 and 90003; delete from ibs_bill where id between 90001 and 90003");
                    Jobs.Sql("delete from t_nodeparam where idnode = 1 and paramdenom like 'IBS%'; delete from sp_list where denom = 'IBS_DOC_TYPE'");
                    Clean();
                }
            }
        }

        // A bill maket run for a month with no bill builds the company's bill (accounts by platform, TYPE_BAL 1)
        // with every row it writes, its operator's name among them (the PDF is not made here, SelectPdf being a stand-in).
        [Fact]
        public void BillBuiltForTheSendNamesItsOperator()
        {
            using (Jobs.Lock())
            {
                try
                {
                    Task(0);
                    Jobs.Sql("insert into ms_maket (idmaket, maketname, idclass, is_sql) select 7, 'Template', '4', 0 where not exists (select 1 from ms_maket where idmaket = 7)");
                    Jobs.Sql("delete from ms_template where idmaket = 7; insert into ms_template (idmaket, templatemaket) values (7, '<body></body>')");
                    Jobs.Sql("update ms_tasks set idmaket = 7, objectid = '0' where idtask = 901; insert into sp_list (denom, val, name_param, val_attach) values ('IBS_BILL_TYPE', '0', 'Bill', '7')");
                    Jobs.Sql("insert into t_sysparam (idparam, paramtype, paramname, val) values (90001, 17, 'TYPE_BAL', '1'), (90002, 17, 'NDS', '20')");
                    Jobs.Sql("insert into ibs_platform (noderef, idfiders, d1) values (2, 1, '2024-01-01'); insert into ibs_volumes (noderef, idfiders, dt_period, vol_decl) values (2, 1, @p0, 100)", new DateTime(Day.Year, Day.Month, 1));
                    Jobs.Sql("insert into ibs_company (idcomp, namecomp) values (90001, 'Test operator'); insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (2, 'IBS_OPERATOR', '90001', '2024-01-01')");
                    Run();
                    Assert.Equal("Test operator", Jobs.Sql("select s.val from ibs_bill b join ibs_bill_sub s on s.id = b.id where b.noderef = 2 and s.par = 'OPERATORNAME'"));
                    Assert.Equal(5L, Jobs.Sql("select count(*) from ibs_bill b join ibs_bill_sub s on s.id = b.id where b.noderef = 2 and s.idfiders = 1"));
                }
                finally
                {
                    Jobs.Sql("delete from ibs_bill_sub where id in (select id from ibs_bill where noderef = 2); delete from ibs_bill where noderef = 2; delete from ibs_platform where noderef = 2; delete from ibs_volumes where noderef = 2");
                    Jobs.Sql("delete from ibs_company where idcomp = 90001; delete from t_nodeparam where idnode = 2 and paramdenom = 'IBS_OPERATOR'; delete from sp_list where denom = 'IBS_BILL_TYPE'; delete from t_sysparam where idparam in (90001, 90002)");
                    Clean();
                }
            }
        }

        // A server that refuses the mail makes the run a transport error, and the work log (tab «Журнал»)
        // lists the day's log of the transport under its name, showing the refusal.
        [Fact]
        public void RefusedMailIsATransportErrorInTheTransportLog()
        {
            using (Jobs.Lock())
            {
                try
                {
                    using (var smtp = new Smtp(true))
                    {
                        Task(smtp.Port);
                        Assert.Equal(mail::Common.ETaskResult.TransportError, Run());
                    }
                    Assert.Contains("refused", TransportLog("Test e-mail"));
                }
                finally
                {
                    Clean();
                }
            }
        }

        // With a DataHub transport, a hub that refuses the upload with a JSON object ({"detail": …}) makes the run a
        // transport error, and the transport's log gives the hub's reason.
        [Fact]
        public void DataHubRefusalIsLoggedWithTheHubsDetail()
        {
            using (Jobs.Lock())
            {
                try
                {
                    using (var hub = new Hub("{\"detail\": \"Invalid API key\"}"))
                    {
                        Task(0);
                        Jobs.Sql("update ms_transport set transportname = 'Test DataHub', combine_bitmap = 32768, web_url = @p0, web_password = 'key' where idtransport = 901", hub.Url);
                        Assert.Equal(mail::Common.ETaskResult.TransportError, Run());
                    }
                    var log = TransportLog("Test DataHub"); // the day's log: this run's lines come after its last start
                    Assert.Contains("DataHub send error: Invalid API key", log.Substring(log.LastIndexOf("Starting DataHub sending...")));
                }
                finally
                {
                    Clean();
                }
            }
        }
    

        // A web transport whose server answers with plain text holding the transport's fail marker: the run is a
        // transport error and the attempt is archived.
        [Fact]
        public void PlainTextRefusalOfAWebTransportIsArchived()
        {
            using (Jobs.Lock())
            {
                try
                {
                    using (var http = new Hub("REJECTED: unknown sender"))
                    {
                        Task(0);
                        Jobs.Sql("update ms_transport set combine_bitmap = 2, web_url = @p0, web_method = 'POST', web_content_type = 'text/xml', web_response_fail = 'REJECTED' where idtransport = 901",
                            http.Url);
                        Jobs.Sql("update ms_tasks set idmaket = 1 where idtask = 901");
                        Assert.Equal(mail::Common.ETaskResult.TransportError, Run());
                    }
                    Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archive where idtask = 901"));
                }
                finally
                {
                    Clean();
                }
            }
        }

        // The automatic purge removes the archive records (and their data) older than the storage days plus the
        // maket log depth (MAKETS_LOG_DEPTH, 90 in the seed), and keeps the younger ones.
        [Fact]
        public void OldArchiveIsPurged()
        {
            using (Jobs.Lock())
            {
                MailDb();
                Jobs.Sql("delete from ms_archivedata where idarc_ref in (select idarc from ms_archive where idtask = 901); delete from ms_archive where idtask = 901");
                Jobs.Sql("insert into ms_archive (dt, idtask, dtdata, result) values (@p0, 901, @p0, 'old'), (@p1, 901, @p1, 'kept')", DateTime.Today.AddDays(-200), DateTime.Today.AddDays(-100));
                Jobs.Sql("insert into ms_archivedata (idarc_ref, fidersid, dr, data_val) select idarc, 1, 1, 5 from ms_archive where idtask = 901");
                object oldId = Jobs.Sql("select idarc from ms_archive where idtask = 901 and result = 'old'");
                int days = M.Config.Instance.DataStorageDays;
                try
                {
                    M.Config.Instance.DataStorageDays = 30;
                    using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                        Jobs.Call(f, "bgwDeleteOldData_DoWork", f, new System.ComponentModel.DoWorkEventArgs(null));
                    Assert.Equal("kept", Jobs.Sql("select string_agg(result, ',') from ms_archive where idtask = 901"));
                    Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archivedata d join ms_archive a on a.idarc = d.idarc_ref where a.idtask = 901"));
                    Assert.Equal(0L, Jobs.Sql("select count(*) from ms_archivedata where idarc_ref = @p0", oldId));
                }
                finally
                {
                    M.Config.Instance.DataStorageDays = days;
                    Jobs.Sql("delete from ms_archivedata where idarc_ref in (select idarc from ms_archive where idtask = 901); delete from ms_archive where idtask = 901");
                }
            }
        }
    

        // A scheduler pass runs the active task of a transport of this mailer's sector whose time window holds
        // the current moment, and records the success; a second pass in the same window sends nothing more.
        [Fact]
        public void SchedulerSendsOncePerWindow()
        {
            using (Jobs.Lock())
            {
                int sector = M.Config.Instance.MailerSector;
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        Jobs.Sql("update ms_transport set idsector = 91, retry_number = 1, connection_start = @p0, connection_finish = @p1 where idtransport = 901",
                            DateTime.Now.AddHours(-1).ToString("HH:mm"), DateTime.Now.AddHours(1).ToString("HH:mm"));
                        Jobs.Sql("update ms_tasks set combine_bitmap = 1 where idtask = 901");
                        MailDb();
                        M.Config.Instance.MailerSector = 91;
                        using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                        {
                            f.CheckTransportsActuality();
                            smtp.Dispose();
                            Assert.Contains("RCPT TO:<operator@localhost>", smtp.Received.ToString());
                            Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archive where idtask = 901"));
                            Assert.NotNull(Jobs.Sql("select lastsuccesstransfer from ms_transport where idtransport = 901") as DateTime?);
                            f.CheckTransportsActuality();
                            Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archive where idtask = 901"));
                        }
                    }
                }
                finally
                {
                    M.Config.Instance.MailerSector = sector;
                    Clean();
                }
            }
        }
    

        // The seeded e-mail transport, given a window around now and this test's SMTP server, mails its
        // task's maket from the outbox on a scheduler pass: yesterday's profile with both points' codes and values.
        // A second pass in the same window sends nothing.
        [Fact]
        public void SeededTaskIsMailedOncePerWindow()
        {
            using (Jobs.Lock())
            {
                DateTime day = DateTime.Today.AddDays(-1);
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "outbox", "profile_" + day.ToString("yyyyMMdd") + ".txt");
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Jobs.Sql("update ms_transport set email_smtp_port = @p0, connection_start = @p1, connection_finish = @p2 where idtransport = 1",
                            smtp.Port, DateTime.Now.AddHours(-1).ToString("HH:mm"), DateTime.Now.AddHours(1).ToString("HH:mm"));
                        MailDb();
                        M.Config.Instance.MailerSector = 1;
                        using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                        {
                            f.CheckTransportsActuality();
                            smtp.Dispose();
                            string mailText = smtp.Received.ToString();
                            var message = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(mailText.Substring(mailText.IndexOf('\n') + 1))));
                            var part = message.Attachments.OfType<MimeKit.MimePart>().Single(a => a.FileName == Path.GetFileName(file));
                            var data = new MemoryStream();
                            part.Content.DecodeTo(data);
                            string maket = Encoding.UTF8.GetString(data.ToArray());
                            foreach (var point in new[] { Tuple.Create(1, "62Z0000000000011"), Tuple.Create(2, "62Z0000000000022") })
                            {
                                string line = maket.Split('\n').Single(l => l.StartsWith(point.Item2));
                                Assert.Contains(Jobs.Sql("select string_agg(round(val::numeric, 3)::text, ';' order by dt) from d_gr30 where idfiders = @p0 and dr = 1 and dt >= @p1 and dt < @p2", point.Item1, day, day.AddDays(1)).ToString(), line);
                            }
                            f.CheckTransportsActuality();
                            Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archive where idtask = 1"));
                        }
                    }
                }
                finally
                {
                    Jobs.Sql("update ms_transport set email_smtp_port = 25, connection_start = '00:00', connection_finish = '00:00', lastsuccesstransfer = null, lastwrongtransfer = null where idtransport = 1");
                    Jobs.Sql("update ms_tasks set lastsuccesstransfer = null where idtask = 1; delete from ms_archivedata where idarc_ref in (select idarc from ms_archive where idtask = 1); delete from ms_archive where idtask = 1");
                    File.Delete(file);
                }
            }
        }

        // A queued request whose addinfo has no '|', or a field that is not a number, is marked done with an error
        // and frees the queue: the next tick runs the request queued after it and sends its mail.
        [Fact]
        public void MalformedRequestDoesNotStopTheQueue()
        {
            using (Jobs.Lock())
            {
                int days = M.Config.Instance.DataStorageDays;
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        Jobs.Sql("delete from ms_remoterequest where idrequest in (90101, 90102, 90103)");
                        Jobs.Sql("insert into ms_remoterequest (idrequest, dtrequest, command, addinfo, dtdata, isdone) values (90101, now(), 0, '901', @p0, 0), (90102, now(), 0, '901|yes|', @p0, 0), (90103, now(), 0, '901|1|', @p0, 0)", Day);
                        MailDb();
                        M.Config.Instance.DataStorageDays = 0;
                        var program = typeof(M.MainVar).Assembly.GetType("ARM.Program");
                        program.GetField("ConfigTaskTimerLock1").SetValue(null, false);
                        using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                            for (int tick = 0; tick < 3; tick++)
                            {
                                program.GetField("ConfigTaskTimerStamp").SetValue(null, DateTime.MinValue);
                                Jobs.Call(f, "timerStateWriter_Tick", f, EventArgs.Empty);
                            }
                        smtp.Dispose();
                        Assert.Contains("RCPT TO:<operator@localhost>", smtp.Received.ToString());
                    }
                    Assert.Equal("1,1,1", Jobs.Sql("select string_agg(isdone::text, ',' order by idrequest) from ms_remoterequest where idrequest in (90101, 90102, 90103)"));
                }
                finally
                {
                    M.Config.Instance.DataStorageDays = days;
                    Jobs.Sql("delete from ms_remoterequest where idrequest in (90101, 90102, 90103)");
                    Clean();
                }
            }
        }

        // A scheduler pass over a receiving e-mail transport in its window reads the mailbox by POP3, saves the maket
        // attached to the letter into the inbox (CLetterProcessor), loads its hourly values of point 1 into the
        // profile (d_gr30) and deletes the letter.
        [Fact]
        public void MaketReceivedByPop3IsLoaded()
        {
            LoadByPop3("maket");
        }

        // A letter whose text carries a marker block in the alias:key form (one colon) beside the attached maket:
        // the block is saved to the inbox too, and the attachment is still loaded and the letter deleted.
        [Fact]
        public void MarkerInLetterTextDoesNotStopItsAttachment()
        {
            LoadByPop3("((//Note:4427\r\n))");
        }

        /// <summary>Runs the receiving e-mail transport over a letter with this text and the 30817 maket of point 1
        /// attached; checks the letter is deleted and the maket's values are in the profile.</summary>
        static void LoadByPop3(string text)
        {
            using (Jobs.Lock())
            {
                DateTime day = new DateTime(2025, 8, 10);
                string inbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailjob-inbox");
                int sector = M.Config.Instance.MailerSector;
                var letter = new MimeKit.BodyBuilder { TextBody = text };
                letter.Attachments.Add("maket.txt", Encoding.ASCII.GetBytes("((//30817:10.08.2025:4427:++\r\n(0011):300:"
                    + string.Join(":", Enumerable.Range(1, 24)) + "\r\n==))\r\n"));
                var message = new MimeKit.MimeMessage(new[] { new MimeKit.MailboxAddress("", "rdd@localhost") }, new[] { new MimeKit.MailboxAddress("", "arm@localhost") }, "30817", letter.ToMessageBody());
                try
                {
                    using (var pop3 = new Pop3(message.ToString()))
                    {
                        Jobs.Sql("insert into ms_transport (idtransport, transportname, direction, idsector, periodity, week_schedule, retry_number, connection_start, connection_finish, combine_bitmap, email_pop3_addres, email_pop3_port, email_pop3_login, email_pop3_passwd, inbox)"
                            + " values (902, 'Test POP3', 'I', 91, 0, 0, 1, @p0, @p1, 8193, '127.0.0.1', @p2, 'arm', 'secret', @p3)", DateTime.Now.AddHours(-1).ToString("HH:mm"), DateTime.Now.AddHours(1).ToString("HH:mm"), pop3.Port, inbox);
                        Jobs.Sql("insert into ms_tasks (idtask, taskname, idmaket, idtransport, combine_bitmap, objectid, date_mask, number_mask, decimal_separator, draplus, draminus) values (902, 'Test 30817', 30817, 902, 1, '4427', 'dd.MM.yyyy', '0.000', '.', 1, 0)");
                        Jobs.Sql("insert into ms_mailfiders (idtask, subelement_id, subelement_type, codeinmaket, draplus, sortnum) values (902, 1, 'F', '001', 1, 1)");
                        MailDb();
                        M.Config.Instance.MailerSector = 91;
                        using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                            f.CheckTransportsActuality();
                        pop3.Dispose();
                        Assert.True(pop3.Deleted);
                    }
                    Assert.Equal("48 300", Jobs.Sql("select count(*) || ' ' || sum(val) from d_gr30 where idfiders = 1 and dr = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1)));
                }
                finally
                {
                    M.Config.Instance.MailerSector = sector;
                    Jobs.Sql("delete from ms_archivedata where idarc_ref in (select idarc from ms_archive where idtask = 902); delete from ms_archive where idtask = 902");
                    Jobs.Sql("delete from ms_mailfiders where idtask = 902; delete from ms_tasks where idtask = 902; delete from ms_transport where idtransport = 902");
                    Jobs.ClearDay(1, day, 1);
                    if (Directory.Exists(inbox)) Directory.Delete(inbox, true);
                }
            }
        }

        // A receiving network-folder task loads a Moldova RB file of two meters into their profiles (d_gr): a line of
        // fewer fields is skipped instead of ending the file, and the second meter's batch is written although its
        // last line has a data code the loader does not store.
        [Fact]
        public void RbFileOfTwoMetersIsLoadedForBoth()
        {
            using (Jobs.Lock())
            {
                DateTime at = new DateTime(2025, 7, 10, 0, 30, 0);
                try
                {
                    FolderTask(1027, "RB" + at.ToString("yyyy-MM-dd-HH-mm") + ".txt",
                        "100001|0|0|1|8|0|0|12.5\r\n100001|0|0\r\n100002|0|0|1|8|0|0|7.5\r\n100002|0|0|9|0|0|0|1\r\n");
                    Assert.Equal(mail::Common.ETaskResult.AllOk, Run(903));
                    Assert.Equal("1:12.5 2:7.5", Jobs.Sql("select string_agg(idfiders || ':' || val, ' ' order by idfiders) from d_gr where idfiders in (1, 2) and dr = 1 and dt = @p0", at));
                }
                finally
                {
                    ClearFolderTask();
                    Jobs.ClearDay(1, at.Date, 1);
                    Jobs.ClearDay(2, at.Date, 1);
                }
            }
        }

        // A receiving network-folder task loads a 30817 maket of point 1's hourly values: of the spring clock-change
        // day (daylight saving on) only the missing hour is left out; sent as a forecast, it fills its direction's
        // profile although the other direction's profile of that day is there.
        [Fact]
        public void MaketOfTheSpringDayAndForecastBesideTheOtherDirectionAreLoaded()
        {
            using (Jobs.Lock())
            {
                DateTime spring = new DateTime(2025, 3, 30), day = new DateTime(2025, 8, 10);
                string tz = Environment.GetEnvironmentVariable("TZ"), dst = M.MainVar._UseDST;
                Func<DateTime, string> maket = d => "((//30817:" + d.ToString("dd.MM.yyyy") + ":4427:++\r\n(0011):300:" + string.Join(":", Enumerable.Range(1, 24)) + "\r\n==))\r\n";
                try
                {
                    FolderTask(30817, "spring.txt", maket(spring));
                    Jobs.Sql("update ms_tasks set objectid = '4427', date_mask = 'dd.MM.yyyy', number_mask = '0.000', decimal_separator = '.' where idtask = 903;"
                        + " insert into ms_mailfiders (idtask, subelement_id, subelement_type, codeinmaket, draplus, sortnum) values (903, 1, 'F', '001', 1, 1)");
                    Environment.SetEnvironmentVariable("TZ", "Europe/Kiev");
                    TimeZoneInfo.ClearCachedData();
                    M.MainVar._UseDST = "1";
                    Assert.Equal(mail::Common.ETaskResult.AllOk, Run(903));
                    Assert.Equal("46 296", Jobs.Sql("select count(*) || ' ' || sum(val) from d_gr where idfiders = 1 and dr = 1 and dt >= @p0 and dt < @p1", spring, spring.AddDays(1)));
                    File.WriteAllText(Path.Combine(FolderInbox, "forecast.txt"), maket(day));
                    Jobs.Sql("update ms_tasks set combine_bitmap = 2049 where idtask = 903");
                    Jobs.Sql("insert into d_gr30 (val, rcode, idfiders, dt, ind, dr, h25) select 1, 100, 1, @p0 + (i - 1) * interval '30 minutes', i, 2, 0 from generate_series(1, 48) i", day);
                    Assert.Equal(mail::Common.ETaskResult.AllOk, Run(903));
                    Assert.Equal("48 300", Jobs.Sql("select count(*) || ' ' || sum(pr_val) from d_gr30 where idfiders = 1 and dr = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1)));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TZ", tz);
                    TimeZoneInfo.ClearCachedData();
                    M.MainVar._UseDST = dst;
                    Jobs.Sql("delete from ms_mailfiders where idtask = 903");
                    ClearFolderTask();
                    Jobs.ClearDay(1, spring, 1);
                    Jobs.ClearDay(1, day, 1);
                }
            }
        }

        // A receiving network-folder task loads a 30817 maket for point 1 whose meter has no interval type: the
        // hourly values go into the point's interval values (d_gr) as the file gives them.
        [Fact]
        public void MaketForAPointWhoseMeterHasNoIntervalTypeIsLoaded()
        {
            using (Jobs.Lock())
            {
                DateTime day = new DateTime(2025, 8, 10);
                try
                {
                    Jobs.Sql("update t_schet set idgrcom = null where idschet = 1");
                    FolderTask(30817, "hours.txt", "((//30817:10.08.2025:4427:++\r\n(0011):300:" + string.Join(":", Enumerable.Range(1, 24)) + "\r\n==))\r\n");
                    Jobs.Sql("update ms_tasks set objectid = '4427', date_mask = 'dd.MM.yyyy', number_mask = '0.000', decimal_separator = '.' where idtask = 903;"
                        + " insert into ms_mailfiders (idtask, subelement_id, subelement_type, codeinmaket, draplus, sortnum) values (903, 1, 'F', '001', 1, 1)");
                    Run(903);
                    Assert.Equal("24 300", Jobs.Sql("select count(*) || ' ' || sum(val) from d_gr where idfiders = 1 and dr = 1 and dt >= @p0 and dt < @p1", day, day.AddDays(1)));
                }
                finally
                {
                    Jobs.Sql("update t_schet set idgrcom = 1 where idschet = 1; delete from ms_mailfiders where idtask = 903");
                    ClearFolderTask();
                    Jobs.ClearDay(1, day, 1);
                }
            }
        }

        // A receiving network-folder task given a balancing-market file whose only row is of a zone the loader does
        // not know reports a data error and archives the file, instead of failing the task as a transport error
        // and leaving the file in the inbox.
        [Fact]
        public void UnbalanceFileWithNoAcceptedRowIsADataError()
        {
            using (Jobs.Lock())
            {
                try
                {
                    FolderTask(16, "unbalance.csv", "a;b;zone;day;time;dir;vol;c;d;price;e;f\r\n1;2;CA_XX;05.03.2025;14:15-14:30;Вниз;10;0;0;5;0;0\r\n");
                    var form = typeof(M.MainVar).Assembly.GetType("ARM.Program").GetField("form"); // the started program's window, which the DB log reads
                    using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                        try
                        {
                            form.SetValue(null, f);
                            Assert.Equal(mail::Common.ETaskResult.DataError, Run(903));
                        }
                        finally
                        {
                            form.SetValue(null, null);
                        }
                    Assert.Empty(Directory.GetFiles(FolderInbox));
                    Assert.Equal(1L, Jobs.Sql("select count(*) from ms_archive where idtask = 903"));
                }
                finally
                {
                    ClearFolderTask();
                }
            }
        }

        // File › purge of old data: after the user confirms, the archive records older than the maket log depth
        // (MAKETS_LOG_DEPTH, 90 days) before 1 January of this year are removed and the younger ones kept.
        [Fact]
        public void PurgeFromTheFileMenuRemovesOldArchive()
        {
            using (Jobs.Lock())
            {
                DateTime year = new DateTime(DateTime.Today.Year, 1, 1);
                MailDb();
                Jobs.Sql("insert into ms_archive (dt, idtask, dtdata, result) values (@p0, 901, @p0, 'old'), (@p1, 901, @p1, 'kept')", year.AddDays(-100), year.AddDays(-80));
                try
                {
                    int asked = 0;
                    Ui.Run(() =>
                    {
                        using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                            Jobs.Call(f, "PurgeToolStripMenuItem_Click", f, EventArgs.Empty);
                    }, 60, d => { asked++; d.DialogResult = DialogResult.OK; });
                    Assert.True(asked > 0);
                    Assert.Equal("kept", Jobs.Sql("select string_agg(result, ',') from ms_archive where idtask = 901"));
                }
                finally
                {
                    Jobs.Sql("delete from ms_archive where idtask = 901");
                }
            }
        }

        // Settings tab: a setting the user changes is written into MailServer.cfg beside the exe at once.
        [Fact]
        public void SettingsAreWrittenToTheConfigFile()
        {
            MailDb();
            var config = M.Config.Instance;
            bool close2Tray = config.close2Tray;
            int days = config.DataStorageDays;
            using (var file = new ConfigFile())
            {
                try
                {
                    using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                    {
                        Jobs.Set(f, "cbClose2tray", "Checked", true);
                        Jobs.Set(f, "edDataStorageDays", "Value", 45m);
                    }
                    var saved = System.Xml.Linq.XElement.Load(file.Path);
                    Assert.Equal("true", (string)saved.Element("close2Tray"));
                    Assert.Equal("45", (string)saved.Element("DataStorageDays"));
                }
                finally
                {
                    config.close2Tray = close2Tray;
                    config.DataStorageDays = days;
                }
            }
        }

        // Tray menu: collapse hides the window, show brings it back, exit (confirmed) saves the settings into
        // MailServer.cfg and closes the window.
        [Fact]
        public void TrayMenuCollapsesShowsAndExits()
        {
            MailDb();
            using (var file = new ConfigFile())
            {
                try
                {
                    Ui.Run(() =>
                    {
                        var f = new mail::MailServer.GUI.MainF(new string[0]);
                        Ui.ShowWithoutLoad(f, "MainF_Load");
                        var menu = Jobs.Field<ContextMenuStrip>(f, "trayMenu");
                        menu.Items["unCollapse"].PerformClick();
                        Assert.False(f.Visible);
                        menu.Items["unShow"].PerformClick();
                        Assert.True(f.Visible);
                        File.Delete(file.Path);
                        M.MainVar.isService = false; // exit as the user does it: asks to confirm
                        menu.Items["unExit"].PerformClick();
                        Assert.True(f.IsDisposed);
                    }, 60, d => d.DialogResult = DialogResult.OK);
                    Assert.True(File.Exists(file.Path));
                }
                finally
                {
                    M.MainVar.isService = true;
                }
            }
        }

        // A one-off task saved in the scheduler folder (setting schedulerPath) whose time has passed is restored at
        // start, and the server still comes up and logs in.
        [Fact]
        public void PastOneOffTaskInTheSchedulerFolderDoesNotStopTheStart()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailjob-scheduler");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "task.sch"), "<?xml version=\"1.0\"?><DeParsingTaskInfo><taskTime>2020-01-01T00:00:00</taskTime></DeParsingTaskInfo>");
            try
            {
                using (new ConfigFile())
                using (var run = new ProgramRun("MailServer.exe", "MailServer.cfg", moreSettings: "<schedulerPath>" + folder + "</schedulerPath>"))
                    Assert.True(ProgramRun.WaitFor(() => run.LoggedIn((int)M.AppList.MAILSERV), 90));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // A config whose log levels are both 0 still starts the server with its main window (log level 1).
        [Fact]
        public void ZeroLogLevelsInTheConfigDoNotStopTheStart()
        {
            using (new ConfigFile())
            using (var run = new ProgramRun("MailServer.exe", "MailServer.cfg", moreSettings: "<LoggerLevel>0</LoggerLevel><logLevel>0</logLevel>"))
            {
                Assert.True(ProgramRun.WaitFor(() => run.LoggedIn((int)M.AppList.MAILSERV), 90));
                Assert.True(ProgramRun.WaitFor(() => ProgramRun.Windows().Contains("\"" + M.Properties.CommonResource.cMaketServer), 60));
                Assert.False(run.HasExited);
            }
        }

        // The 1-second timer writes the server's status row (t_sysparam MAILERSTATE) once a minute; after the start
        // button it tells that the automatic mode is on.
        [Fact]
        public void StatusRowTellsTheAutomaticMode()
        {
            using (Jobs.Lock())
            {
                MailDb();
                int days = M.Config.Instance.DataStorageDays;
                var program = typeof(M.MainVar).Assembly.GetType("ARM.Program");
                try
                {
                    Jobs.Sql("delete from t_sysparam where paramtype = 15 and paramname = 'MAILERSTATE'");
                    M.Config.Instance.DataStorageDays = 0; // no purge on this tick
                    program.GetField("ConfigTaskTimerLock1").SetValue(null, true); // nor queued requests
                    program.GetField("StatusTimerStamp").SetValue(null, DateTime.MinValue);
                    using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                    {
                        Jobs.Call(f, "btStartAuto_Click", f, EventArgs.Empty);
                        Jobs.Call(f, "timerStateWriter_Tick", f, EventArgs.Empty);
                    }
                    string[] state = ((string)Jobs.Sql("select val from t_sysparam where paramtype = 15 and paramname = 'MAILERSTATE'")).Split('|');
                    Assert.Equal("1", state[2]);
                }
                finally
                {
                    M.Config.Instance.DataStorageDays = days;
                    program.GetField("ConfigTaskTimerLock1").SetValue(null, false);
                    program.GetField("IsPressedBt_StartAuto").SetValue(null, false);
                    Jobs.Sql("delete from t_sysparam where paramtype = 15 and paramname = 'MAILERSTATE'");
                }
            }
        }

        // About: the dialog names the server and the version of the database it is connected to.
        [Fact]
        public void AboutShowsTheServerAndTheDatabase()
        {
            MailDb();
            string text = null;
            Ui.Run(() =>
            {
                using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                    Jobs.Call(f, "mnAbout_Click", f, EventArgs.Empty);
            }, 60, d =>
            {
                text = string.Join("|", d.Controls[0].Controls.Cast<Control>().Select(c => c.Text));
                d.DialogResult = DialogResult.OK;
            });
            Assert.Contains(mail::ARM.Properties.CommonResource.cMaketServer, text);
            Assert.Contains((string)Jobs.Sql("select val from t_sysparam where paramname = 'DB_VERSION'"), text);
        }

        // A queued task that sends per node (sending node type OBJECT) mails a node that lies under two of its
        // attached nodes once, and the request is marked done with that one session.
        [Fact]
        public void QueuedNodeSendMailsANodeUnderTwoAttachedNodesOnce()
        {
            using (Jobs.Lock())
            {
                int days = M.Config.Instance.DataStorageDays;
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        Jobs.Sql("update ms_tasks set sending_node_denom = 'OBJECT' where idtask = 901");
                        Jobs.Sql("insert into ms_mailfiders (idtask, subelement_id, subelement_type, sortnum) values (901, 1, 'N', 3), (901, 2, 'N', 4)");
                        Jobs.Sql("insert into t_nodeparam (idnode, paramdenom, paramval, dateval) values (2, 'EMAIL', 'substation@localhost', '2024-01-01')");
                        RunQueued();
                        smtp.Dispose();
                        Assert.Contains("RCPT TO:<substation@localhost>", smtp.Received.ToString());
                    }
                    Assert.Equal(1, Jobs.Sql("select isdone from ms_remoterequest where idrequest = 90101"));
                    Assert.Equal(Jobs.Sql("select idarc::text from ms_archive where idtask = 901"), Jobs.Sql("select addinfo from ms_remoterequest where idrequest = 90101"));
                }
                finally
                {
                    M.Config.Instance.DataStorageDays = days;
                    Jobs.Sql("delete from ms_remoterequest where idrequest = 90101; delete from t_nodeparam where idnode = 2 and paramdenom = 'EMAIL'");
                    Clean();
                }
            }
        }

        /// <summary>Queues a run of task 901 in ms_remoterequest (task id, clear errors) and lets the server's
        /// 1-second timer run it.</summary>
        static void RunQueued()
        {
            Jobs.Sql("delete from ms_remoterequest where idrequest = 90101");
            Jobs.Sql("insert into ms_remoterequest (idrequest, dtrequest, command, addinfo, dtdata, isdone) values (90101, now(), 0, '901|1|', @p0, 0)", Day);
            MailDb();
            M.Config.Instance.DataStorageDays = 0; // no purge on this tick
            var program = typeof(M.MainVar).Assembly.GetType("ARM.Program");
            program.GetField("ConfigTaskTimerStamp").SetValue(null, DateTime.MinValue);
            program.GetField("ConfigTaskTimerLock1").SetValue(null, false);
            using (var f = new mail::MailServer.GUI.MainF(new string[0]))
                Jobs.Call(f, "timerStateWriter_Tick", f, EventArgs.Empty);
        }

        // A send request another program queues in ms_remoterequest (task id, clear errors) is run by the
        // server's 1-second timer and marked done with the maket's session.
        [Fact]
        public void QueuedRequestIsRun()
        {
            using (Jobs.Lock())
            {
                int days = M.Config.Instance.DataStorageDays;
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        RunQueued();
                        smtp.Dispose();
                        Assert.Contains("RCPT TO:<operator@localhost>", smtp.Received.ToString());
                    }
                    Assert.Equal(1, Jobs.Sql("select isdone from ms_remoterequest where idrequest = 90101"));
                    Assert.Equal(Jobs.Sql("select idarc::text from ms_archive where idtask = 901"), Jobs.Sql("select addinfo from ms_remoterequest where idrequest = 90101"));
                }
                finally
                {
                    M.Config.Instance.DataStorageDays = days;
                    Jobs.Sql("delete from ms_remoterequest where idrequest = 90101");
                    Clean();
                }
            }
        }

        // The send result window (FillLog) shows each task of a transport run with its own outcome: a node send
        // with no node to send to adds no result row, and the mailed task beside it is still shown as sent.
        [Fact]
        public void ResultWindowShowsEachTaskWithItsOwnOutcome()
        {
            using (Jobs.Lock())
            {
                try
                {
                    using (var smtp = new Smtp(false))
                    {
                        Task(smtp.Port);
                        Jobs.Sql("insert into ms_tasks (idtask, taskname, idmaket, idtransport, combine_bitmap, filemask, sending_node_denom, draplus, draminus) values (902, 'Test nodes', 6, 901, 0, 'nodes', 'OBJECT', 1, 0)");
                        MailDb();
                        using (var t = new M.GUI.BackgroundTask(M.GUI.BgTaskType.ByTransportId, 901, Day, true, mail::Common.UPPDManualStep.NONE))
                        using (var f = new M.GUI.STaskResultListF())
                        {
                            t.TasksProcessing();
                            f.FillLog(t);
                            var items = Jobs.Field<ListBox>(f, "kbResultList").Items.Cast<object>().Select(i => i.ToString()).ToList();
                            Assert.EndsWith(" " + M.Properties.CommonResource.cSuccess1 + "!", items.Single(i => i.StartsWith("Test readings - ")));
                            Assert.EndsWith(" " + M.Properties.CommonResource.cUnSuccess + " !", items.Single(i => i.StartsWith("Test nodes - ")));
                        }
                    }
                }
                finally
                {
                    Jobs.Sql("delete from ms_archive where idtask = 902; delete from ms_tasks where idtask = 902");
                    Clean();
                }
            }
        }
    }
}

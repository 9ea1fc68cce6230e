extern alias manual;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Npgsql;

namespace Tests
{
    /// <summary>
    /// Starts one of the four programs from the test output folder under Mono, with a config that
    /// logs in by itself (user and password stored, autoLogin), against the database db/load.sh makes.
    /// </summary>
    sealed class ProgramRun : IDisposable
    {
        public const string ConStr = "Server=127.0.0.1;Port=5432;Database=EnergoCenter;User Id=postgres;Password=postgres;Pooling=false";
        public readonly DateTime Started = DateTime.Now.AddSeconds(-1);
        readonly Process process;

        public ProgramRun(string exe, string cfgFile, string user = "admin", string password = "admin", string moreSettings = "")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllText(Path.Combine(dir, cfgFile), ConfigXml(user, password, moreSettings));
            var psi = new ProcessStartInfo("mono", exe) { WorkingDirectory = dir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(psi);
        }

        /// <summary>The settings PasswF reads: the DB login for web_users and the stored application user.</summary>
        public static string ConfigXml(string user, string password, string moreSettings = "")
        {
            string enc(string s) => manual::ARM.Cryptor_RENSAVIA.Enc(s);
            return "<?xml version=\"1.0\"?><Config><Server>127.0.0.1</Server><DataBase>EnergoCenter</DataBase><DB_TYPE>PG</DB_TYPE>"
                + "<ecUser>postgres</ecUser><ecPassword>" + enc("postgres") + "</ecPassword>"
                + "<UserName>" + user + "</UserName><isStorePwd>true</isStorePwd><Password>" + enc(password) + "</Password>"
                + "<autoLogin>true</autoLogin><wSize><Width>1000</Width><Height>700</Height></wSize>" + moreSettings + "</Config>";
        }

        public bool HasExited => process.HasExited;

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(500))
                if (condition()) return true;
            return condition();
        }

        /// <summary>The login row Pwd.CheckPwd writes into d_log for this program since the start.</summary>
        public bool LoggedIn(int appId)
        {
            using (var con = new NpgsqlConnection(ConStr))
            using (var cmd = new NpgsqlCommand("select count(*) from d_log where idapp = @app and dt >= @since", con))
            {
                cmd.Parameters.AddWithValue("app", appId);
                cmd.Parameters.AddWithValue("since", Started);
                con.Open();
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>Names of the windows on the X display.</summary>
        public static string Windows()
        {
            var psi = new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(psi))
            {
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s;
            }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit(5000);
        }
    }
}

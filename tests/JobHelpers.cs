extern alias manual;
using System;
using System.Reflection;
using Npgsql;
using manual::ARM;

namespace Tests
{
    /// <summary>
    /// The state the login leaves behind for ecManual's forms (MainVar.ConStr, MainVar.localDM,
    /// MainVar.UserInfo), made through the login's own check; plus reading and writing the test's own rows.
    /// </summary>
    static class Jobs
    {
        public static DM ManualDb()
        {
            MainVar.isService = true; // Err.ShowError shows no dialog
            MainVar.CurrentAppName = AppList.MANUAL;
            Config.Instance.DB_TYPE = "PG";
            MainVar.cDB_TYPE = "PG";
            Config.Instance.ecUser = "postgres";
            Config.Instance.ecPassword = Cryptor_RENSAVIA.Enc("postgres");
            if (MainVar.localDM == null)
            {
                var info = new sUserInfo();
                if (PasswF.CheckEcRole("admin", "admin", "127.0.0.1", "EnergoCenter", info) != 0) throw new Exception("login");
                MainVar.UserInfo = info;
                MainVar.ConStr = ProgramRun.ConStr;
                var dm = new DM();
                if (!dm.Connect()) throw new Exception("connect");
                MainVar.localDM = dm;
            }
            if (MainVar.DB_VERS == "0") MainVar.DB_VERS = MainVar.GetParamStr("DB_VERSION");
            if (MainVar.ilConfTree == null)
            {
                // MainW_Load's tree images, which the point trees of the forms draw with
                MainVar.ilConfTree = new imListControl().ilConfTree;
                MainVar.localDM.LoadTreeImg(MainVar.ilConfTree);
            }
            return MainVar.localDM;
        }

        /// <summary>
        /// Holds a PostgreSQL advisory lock for one test: the suite may run in several checkouts at once against
        /// the one database, and the tests write fixed rows.
        /// </summary>
        public static IDisposable Lock()
        {
            var con = new NpgsqlConnection(ProgramRun.ConStr);
            con.Open();
            using (var cmd = new NpgsqlCommand("select pg_advisory_lock(20020004)", con)) cmd.ExecuteNonQuery();
            return con;
        }

        public static object Sql(string sql, params object[] args)
        {
            using (var con = new NpgsqlConnection(ProgramRun.ConStr))
            using (var cmd = new NpgsqlCommand(sql, con))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Removes what a test wrote for the point over its own days (readings, interval values, profile).</summary>
        public static void ClearDay(int idFiders, DateTime from, int days)
        {
            foreach (string t in new[] { "d_autoread", "d_gr", "d_gr30" })
                Sql("delete from " + t + " where idfiders = @p0 and dt >= @p1 and dt < @p2", idFiders, from, from.AddDays(days));
        }

        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Sets a property of a control the form keeps in a private field (e.g. edDt.Value).</summary>
        public static void Set(object target, string field, string property, object value)
        {
            object c = Field<object>(target, field);
            c.GetType().GetProperty(property).SetValue(c, value);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// A service module (requester, services manager, mail server) that has registered itself in
    /// t_cmdmodule and takes commands through the database.
    /// </summary>
    public class ecDBCommanModule
    {
        public int ModId;
        public string ModName;
        public eCmdModuleType ModType;
        public int? Sector;

        public override string ToString()
        {
            return Sector.HasValue ? string.Format("{0} (ID={1}, sector={2})", ModName, ModId, Sector) : string.Format("{0} (ID={1})", ModName, ModId);
        }
    }

    /// <summary>
    /// Chooses the module that a command goes to.
    /// </summary>
    public static class SelectDbManagerF
    {
        /// <summary>
        /// The modules of the given type, restricted to the sector where t_cmdmodule has one. With
        /// autosel (or a single module) the first is taken; otherwise the user picks one. Null when
        /// there is none or the choice is cancelled.
        /// </summary>
        public static ecDBCommanModule SelectDBManager(DM dm, eCmdModuleType type, bool autosel, int? sector = null)
        {
            bool useSector = sector.HasValue && MainVar.UseCmdModuleSector;
            DataTable tbl = dm.QueryParam("select idmodule, modname" + (MainVar.UseCmdModuleSector ? ", sector" : "") +
                " from t_cmdmodule where modtype = @p0" + (useSector ? " and sector = @p1" : "") + " order by idmodule", (int)type, sector ?? 0);
            var list = new List<ecDBCommanModule>();
            if (tbl != null)
                foreach (DataRow r in tbl.Rows)
                    list.Add(new ecDBCommanModule
                    {
                        ModId = Convert.ToInt32(r["idmodule"]),
                        ModName = r["modname"].ToString(),
                        ModType = type,
                        Sector = tbl.Columns.Contains("sector") && r["sector"] != DBNull.Value ? (int?)Convert.ToInt32(r["sector"]) : null
                    });
            if (list.Count == 0)
                return null;
            if (autosel || list.Count == 1)
                return list[0];
            using (var f = new Form { Text = "DB manager", StartPosition = FormStartPosition.CenterParent, Width = 360, Height = 240 })
            {
                var lb = new ListBox { Dock = DockStyle.Fill, DataSource = list };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(lb);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                lb.DoubleClick += (s, e) => f.DialogResult = DialogResult.OK;
                return f.ShowDialog() == DialogResult.OK ? lb.SelectedItem as ecDBCommanModule : null;
            }
        }
    }

    /// <summary>
    /// Sends a command to a module: a row in t_cmdqueue that the module picks up, answers in
    /// result/error and marks with state (eCmdState).
    /// </summary>
    public static class DBCommandManager
    {
        public static Task<object> ExecuteCommand(DM dm, int modId, eCmdManager cmd, string param, out string error, int timeoutSec)
        {
            error = null;
            int id = dm.GetNumberNE("select coalesce(max(idcmd), 0) + 1 from t_cmdqueue");
            if (id <= 0 || !dm.ExecParam("insert into t_cmdqueue (idcmd, idmodule, cmd, param, state, dtcreate) values (@p0, @p1, @p2, @p3, 0, now())",
                id, modId, (int)cmd, param ?? ""))
            {
                error = "t_cmdqueue: insert failed\r\n";
                return Task.FromResult<object>(null);
            }
            return Task.Run<object>(() =>
            {
                DateTime stop = DateTime.Now.AddSeconds(timeoutSec);
                while (DateTime.Now < stop)
                {
                    DataTable t = dm.QueryParam("select state, result, error from t_cmdqueue where idcmd = @p0", id);
                    if (t != null && t.Rows.Count == 1 && Convert.ToInt32(t.Rows[0]["state"]) != (int)eCmdState.None)
                    {
                        if (Convert.ToInt32(t.Rows[0]["state"]) == (int)eCmdState.Success)
                            return t.Rows[0]["result"].ToString();
                        throw new Exception(t.Rows[0]["error"].ToString());
                    }
                    System.Threading.Thread.Sleep(500);
                }
                dm.ExecParam("delete from t_cmdqueue where idcmd = @p0 and state = 0", id);
                throw new TimeoutException(string.Format("No answer from the module in {0} s", timeoutSec));
            });
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM.ViewForms
{
    /// <summary>
    /// Скада: the last half-hour value of every point the user may see, per direction, with its
    /// time, refreshed every minute while the window is open.
    /// </summary>
    public class ScadaView : KryptonForm
    {
        readonly DataGridView grid = new DataGridView();
        readonly Timer timer = new Timer { Interval = 60000 };

        public ScadaView()
        {
            Text = MainVar.ToLang(Config.Instance.activeLanguage, "Скада", "SCADA", "Скада");
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
            timer.Tick += (s, e) => RefreshData();
            Load += (s, e) => { RefreshData(); timer.Start(); };
            FormClosed += (s, e) => timer.Stop();
        }

        public void RefreshData()
        {
            DM dm = MainVar.localDM;
            string allowed = MainVar.UserInfo == null ? string.Empty : MainVar.UserInfo.getAllowedFiders(dm);
            // The allowed list is a comma list of ids made by the program; "0" or empty means all.
            string filter = string.IsNullOrEmpty(allowed) || allowed == "0" ? string.Empty : " and f.idfiders in (" + allowed + ")";
            grid.DataSource = dm.QueryParam(
                "select f.namefider, g.dr, g.dt, g.val from t_fiders f join (select distinct on (idfiders, dr) idfiders, dr, dt, val from d_gr30 " +
                "where dt >= @p0 order by idfiders, dr, dt desc) g on g.idfiders = f.idfiders where 1 = 1" + filter + " order by f.namefider, g.dr",
                DateTime.Today.AddDays(-1));
        }
    }
}

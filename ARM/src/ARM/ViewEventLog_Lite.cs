using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Журнал событий точки за интервал графика: the event journal query of the program
    /// (sqlqry SQLID.js_Jurnal, as the event journal tab uses) for one point and period.
    /// </summary>
    public class ViewEventLog_Lite : KryptonForm
    {
        readonly DataGridView grid = new DataGridView();

        public ViewEventLog_Lite(DM dm, int idFider, DateTime dtStart, DateTime dtEnd)
        {
            Text = MainVar.ToLang(Config.Instance.activeLanguage, "Журнал подій", "Event log", "Журнал событий") +
                string.Format(" {0} - {1}", dtStart.ToString(MainVar.cDTime), dtEnd.ToString(MainVar.cDTime));
            Size = new Size(800, 450);
            StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);

            string sql = dm.GetSQL((int)SQLID.js_Jurnal, idFider, dtStart.ToString(MainVar.cDTime), dtEnd.ToString(MainVar.cDTime));
            var ds = new DataSet();
            if (!string.IsNullOrEmpty(sql) && dm.ExecQry(ds, "d_Jurnal", sql))
                grid.DataSource = ds.Tables["d_Jurnal"];
        }
    }
}

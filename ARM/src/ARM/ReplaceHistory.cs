using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// История замены счетчиков точки учета: every meter (t_schet) the point has had, with its
    /// type, serial number and the period it was in service.
    /// </summary>
    public class ReplaceHistory : KryptonForm
    {
        readonly DataGridView grid = new DataGridView();

        public ReplaceHistory(DM dm, int idFider, bool readOnly)
        {
            Text = MainVar.ToLang(Config.Instance.activeLanguage, "Історія заміни лічильників", "Meter replacement history", "История замены счетчиков");
            Size = new Size(720, 360);
            StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
            grid.DataSource = dm.QueryParam(
                "select s.idschet, t.nametypeschet, s.serial, s.dt_start, s.dt_end, s.descr from t_schet s left join sp_typeschet t on t.idtypeschet = s.idtypeschet " +
                "where s.idfiders = @p0 order by s.dt_start", idFider);
        }
    }
}

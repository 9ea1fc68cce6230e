/*
 * Implements a collapsible filter of points by group and by point type. Each criterion has a
 * checkbox and a combo bound on load to gr_descr or sp_typefiders. FilterChangeIndexEvent fires
 * when a checkbox toggles, or when a combo's selection changes while its checkbox is checked.
 * SelectedFilterStr queries t_fiders with only the checked criteria. It returns the matching ids
 * as a comma list, or "-1" if none is checked or nothing matches.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM;
using ARM.Properties;

namespace Mailer
{
    /// <summary>
    /// Point filter of ChooseObjects: by group (gr_sostav, box "M") and by point type
    /// (t_fiders.idtypefider, box "P"). SelectedFilterStr is the comma list of the points that
    /// pass the checked criteria, "-1" when none is checked.
    /// </summary>
    public class FiderFilter : UserControl
    {
        readonly CheckBox chbM = new CheckBox { AutoSize = true, Location = new Point(4, 28) };
        readonly CheckBox chbP = new CheckBox { AutoSize = true, Location = new Point(4, 54) };
        readonly ComboBox cbGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(160, 26), Width = 300 };
        readonly ComboBox cbType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(160, 52), Width = 300 };
        readonly Button btCollapse = new Button { Location = new Point(0, 0), Height = 22, Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleLeft };
        bool collapsed;

        public event EventHandler FilterChangeIndexEvent;

        public FiderFilter()
        {
            chbM.Text = CommonResource.cGroup;
            chbP.Text = CommonResource.lblType;
            btCollapse.Text = CommonResource.cAllFilters;
            // Each click on the top button toggles between the collapsed and full height.
            btCollapse.Click += (s, e) => Collapsed = !Collapsed;
            chbM.CheckedChanged += Changed;
            chbP.CheckedChanged += Changed;
            // A combo change raises the event only while its criterion is checked, since an
            // unchecked criterion does not affect the result.
            cbGroup.SelectionChangeCommitted += (s, e) => { if (chbM.Checked) Changed(s, e); };
            cbType.SelectionChangeCommitted += (s, e) => { if (chbP.Checked) Changed(s, e); };
            Controls.AddRange(new Control[] { chbM, chbP, cbGroup, cbType, btCollapse });
            Size = new Size(480, 82);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skips binding in the designer, or when no local DM exists, and leaves both combos
            // empty.
            if (DesignMode || MainVar.localDM == null)
                return;
            Bind(cbGroup, MainVar.localDM.QueryParam("select idgr, namegr from gr_descr order by namegr"), "idgr", "namegr");
            Bind(cbType, MainVar.localDM.QueryParam("select idtypefider, nametype from sp_typefiders order by nametype"), "idtypefider", "nametype");
        }

        static void Bind(ComboBox cb, DataTable t, string value, string display)
        {
            // A failed query leaves the combo unbound.
            if (t == null)
                return;
            cb.ValueMember = value;
            cb.DisplayMember = display;
            cb.DataSource = t;
        }

        void Changed(object sender, EventArgs e)
        {
            FilterChangeIndexEvent?.Invoke(this, e);
        }

        public bool isCheckedM { get { return chbM.Checked; } set { chbM.Checked = value; } }
        public bool isCheckedP { get { return chbP.Checked; } set { chbP.Checked = value; } }

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                // 23 pixels shows only the 22-pixel docked button. 82 matches the size set in the
                // constructor.
                Height = value ? 23 : 82;
            }
        }

        public string SelectedFilterStr
        {
            get
            {
                // "-1" is also returned below when no point matches, so callers get a single value
                // for an empty selection.
                if (!isCheckedM && !isCheckedP)
                    return "-1";
                // Each flag parameter switches its clause off when 0. For example, group checked
                // with id 5 and type unchecked gives @p0=1, @p1=5 and @p2=0, which selects every
                // point in group 5 of any type. A null SelectedValue is passed as 0.
                DataTable t = MainVar.localDM.QueryParam(@"select f.idfiders from t_fiders f
where (@p0 = 0 or f.idfiders in (select idfiders from gr_sostav where idgr = @p1))
  and (@p2 = 0 or f.idtypefider = @p3) order by f.idfiders",
                    isCheckedM ? 1 : 0, Convert.ToInt32(cbGroup.SelectedValue ?? 0), isCheckedP ? 1 : 0, Convert.ToInt32(cbType.SelectedValue ?? 0));
                if (t == null || t.Rows.Count == 0)
                    return "-1";
                // Ids are joined in ascending order, for example "3,8,15".
                return string.Join(",", t.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            }
        }
    }
}

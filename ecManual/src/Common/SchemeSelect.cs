/*
 * Wraps a combo box in a header group that can be collapsed, and passes the combo's selection
 * through as integer-valued properties. LoadSchemes rebinds the combo to the scheme table. While
 * it does so, it detaches the stored selection handler so the rebinding does not fire it, and then
 * attaches the handler again. Collapsing switches the control's height between 23 and 52.
 */
using System;
using System.Windows.Forms;
using System.Data;


using ARM.Properties;

namespace ARM.Common
{
    public partial class SchemeSelect : UserControl
    {
       
        /// <summary>
        /// This is the most recent handler added through CbbChangeIndexEvent, and only one is kept.
        /// LoadSchemes uses it to detach and then reattach the handler.
        /// </summary>
        EventHandler cbbChangeIndexEvent;
        public bool SelectionChangeCommitted
        {
            get
            {
                return cbbScheme.SelectionChangeCommitted;
            }
        }
        public int SelectedValue
        {
            get
            {
                try
                {
                    // If the conversion throws, the getter returns int.MinValue.
                    return Convert.ToInt32(cbbScheme.SelectedValue);
                }
                catch
                {
                    return int.MinValue;
                }
            }
            set
            {
                // If the value cannot be set, the fallback is value 0. If nothing ends up
                // selected, index 1 is chosen when there are at least two items. For example,
                // value 42 with no matching row, no row with value 0, and 3 items ends at index 1.
                try
                {
                    cbbScheme.SelectedValue = value;
                }
                catch
                {
                    cbbScheme.SelectedValue = 0;
                }
                if (SelectedIndex == -1)
                {
                    cbbScheme.SelectedValue = 0;
                    if (SelectedIndex == -1 && ItemsCount >= 2)
                        SelectedIndex = 1;
                }
            }
        }
        public int SelectedIndex
        {
            get
            {
                return cbbScheme.SelectedIndex;
            }
            set
            {
                cbbScheme.SelectedIndex = value;
            }
        }
        public int ItemsCount { get { return cbbScheme.ItemsCount; } }
        public string SelectedText { get { return cbbScheme.SelectedText; } }
        public bool CbbEnabled  { set { cbbScheme.Enabled = value; } }
        public bool Collapsed
        {
            get
            {
                return hgrScheme.Collapsed;
            }
            set
            {
                hgrScheme.Collapsed = value;
                // 52 matches the control height set in the designer.
                Height = hgrScheme.Collapsed ? 23 : 52;
                btnCollapse.Type = value ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }
        public SchemeSelect()
        {
            InitializeComponent();
            SetLang();
        }
        private void SetLang()
        {
            hgrScheme.ValuesPrimary.Heading = CommonResource.lblScheme;
        }
        public void LoadSchemes(int eType)
        {
            DataTable dtTree = new DataTable();
            try
            {
                // The handler is detached so that setting DataSource does not raise it for the new
                // rows.
                CbbChangeIndexEvent -= cbbChangeIndexEvent;
                dtTree = MainVar.LoadSchemesTable(eType);
                // Tables with fewer than 10 rows turn on CbbClassic.
                cbbScheme.CbbClassic = dtTree.Rows.Count < 10;
                cbbScheme.DisplayMember = "nametree";
                cbbScheme.ValueMember = "idtree";
                cbbScheme.DataSource = dtTree;
            }
            catch
            {

            }
            finally
            {
                // This runs even if loading threw. That exception is swallowed, and any binding
                // already applied stays in place.
                CbbChangeIndexEvent += cbbChangeIndexEvent;
            }
        }
        public event EventHandler CbbChangeIndexEvent
        {
            add
            {
                cbbScheme.SelectedIndexChanged += value;
                // remove does not clear this field, so the next LoadSchemes attaches a handler
                // again even after it was removed.
                cbbChangeIndexEvent = value;
            }
            remove { cbbScheme.SelectedIndexChanged -= value; }
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            // This only reads the header group's current state. Unlike the Collapsed setter, it
            // does not change that state or the arrow.
            Height = hgrScheme.Collapsed ? 23 : 52;
        }
    }
}

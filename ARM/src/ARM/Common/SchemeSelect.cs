/*
 * Wraps the scheme combo box in a collapsible header group and exposes its selection as integer
 * properties. LoadSchemes fetches the scheme table for a type from MainVar and binds it by idtree
 * and nametree. While it rebinds, it detaches the one remembered index-change handler and
 * reattaches it afterward. Collapsing switches the control between 23 and 52 pixels high.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ARM.Common
{
    public partial class SchemeSelect :
        UserControl
    {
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
                    return Convert.ToInt32(cbbScheme.SelectedValue);
                }
                catch
                {
                    // Any value Convert.ToInt32 rejects is reported as int.MinValue, so callers
                    // get a number instead of an exception.
                    return int.MinValue;
                }
            }
            set
            {
                try
                {
                    cbbScheme.SelectedValue = value;
                }
                catch
                {
                    cbbScheme.SelectedValue = 0;
                }

                // If the requested value is not in the list, this falls back to value 0 and then
                // to the second row. For example, setting 42 on a three-row list that lacks both
                // 42 and 0 selects index 1. With fewer than two rows, the selection stays at -1.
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
        public int ItemsCount
        {
            get
            {
                return cbbScheme.ItemsCount;
            }
        }
        public string SelectedText
        {
            get
            {
                return cbbScheme.SelectedText;
            }
        }
        public bool CbbEnabled
        {
            set
            {
                cbbScheme.Enabled = value;
            }
        }
        public bool Collapsed
        {
            get
            {
                return hgrScheme.Collapsed;
            }
            set
            {

                hgrScheme.Collapsed = value;
                Height = hgrScheme.Collapsed ? 23 : 52;
                btnCollapse.Type = value ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }

        /// <summary>
        /// Holds only the most recently added handler, which is the one LoadSchemes detaches and
        /// reattaches. Remove does not clear it.
        /// </summary>
        EventHandler cbbChangeIndexEvent;
        public event EventHandler CbbChangeIndexEvent
        {
            add
            {
                cbbScheme.SelectedIndexChanged += value;
                cbbChangeIndexEvent = value;
            }
            remove
            {
                cbbScheme.SelectedIndexChanged -= value;
            }
        }

        public SchemeSelect()
        {
            InitializeComponent();
            SetLang();
        }
        void SetLang()
        {
            hgrScheme.ValuesPrimary.Heading = Properties.CommonResource.lblScheme;
        }
        public void LoadSchemes(int eType)
        {
            var schemes = new DataTable();

            try
            {
                // Detached before the data source is swapped so the subscriber is not attached
                // during the reload. The finally block reattaches it even if loading throws, and
                // load errors are swallowed.
                CbbChangeIndexEvent -= cbbChangeIndexEvent;

                schemes = MainVar.LoadSchemesTable(eType);

                // Rows below 10 turn CbbClassic on: 9 rows give true, 10 give false.
                cbbScheme.CbbClassic = schemes.Rows.Count < 10;

                cbbScheme.DisplayMember = "nametree";
                cbbScheme.ValueMember = "idtree";
                cbbScheme.DataSource = schemes;
            }
            catch
            {
            }
            finally
            {
                CbbChangeIndexEvent += cbbChangeIndexEvent;
            }
        }
        /// <summary>
        /// Resizes from the header group's current Collapsed state with the same heights as the
        /// Collapsed setter. The arrow style is left unchanged.
        /// </summary>
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            Height = hgrScheme.Collapsed ? 23 : 52;
        }
    }
}

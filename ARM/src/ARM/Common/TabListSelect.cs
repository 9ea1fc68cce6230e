/*
 * Shows a collapsible combo of template tabs read through localDM. Loading builds an OR filter
 * from every active tab in t_report_tabs. It keeps sp_list rows whose val_attach is null or
 * contains an active tab id, binds them by vv and name_param, and selects value 0. If fewer than
 * two rows load, the control hides itself.
 */
using ARM.Properties;
using System;
using System.Data;
using System.Windows.Forms;
using static ARM.MainVar;

namespace ARM.Common
{
    public partial class TabListSelect :
        UserControl
    {
        /// <summary>
        /// Overwrites the localized heading that SetLang sets in the constructor.
        /// </summary>
        public string HeaderText
        {
            set
            {
                hgrTabList.ValuesPrimary.Heading = value;
            }
        }
        public int SelectedValue
        {
            get
            {
                try
                {
                    return Convert.ToInt32(cbbTabList.SelectedValue);
                }
                catch
                {
                    // A conversion failure yields int.MinValue instead of throwing. The setter
                    // falls back to value 0 only when assignment throws, and picks no other row.
                    return int.MinValue;
                }
            }
            set
            {
                try
                {
                    cbbTabList.SelectedValue = value;
                }
                catch
                {
                    cbbTabList.SelectedValue = 0;
                }
            }
        }
        public bool Collapsed
        {
            get
            {
                return hgrTabList.Collapsed;
            }
            set
            {

                hgrTabList.Collapsed = value;
                Height = hgrTabList.Collapsed ? 23 : 52;
                btnCollapse.Type = value ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }
        public event EventHandler CbbChangeIndexEvent
        {
            add
            {
                cbbTabList.SelectedIndexChanged += value;
            }
            remove
            {
                cbbTabList.SelectedIndexChanged -= value;
            }
        }

        public TabListSelect()
        {
            InitializeComponent();
            SetLang();
            LoadTabList();
            // A single choice or an empty list hides the control, including a list left empty
            // because LoadTabList swallowed an error.
            if (cbbTabList.Items.Count < 2)
                Visible = false;
        }
        void SetLang()
        {
            hgrTabList.ValuesPrimary.Heading = CommonResource.txtListTab;
        }

        void LoadTabList()
        {
            // Stays empty when no tab is active, so only rows with a null val_attach match.
            string concatParam_t_report_tabs = string.Empty;
            try
            {
                // val_attach is a comma-separated list of tab ids. The four patterns match an id
                // in the middle, at the start, at the end or alone: tab 5 matches "3,5,7", "5,7",
                // "3,5" and "5".
                foreach (DataRow dr in localDM.ExecQryNE("select tab_id from t_report_tabs where tab_active = 1").Rows)
                {
                    // Single quotes are doubled because the id is spliced directly into the SQL
                    // text.
                    var tabId = dr["tab_id"].ToString().Replace("'", "''");
                    concatParam_t_report_tabs += " or val_attach like '%," + tabId + ",%' ";
                    concatParam_t_report_tabs += " or val_attach like '" + tabId + ",%' ";
                    concatParam_t_report_tabs += " or val_attach like '%," + tabId + "' ";
                    concatParam_t_report_tabs += " or val_attach = '" + tabId + "' ";
                }


                // val is cast to int for both the value column and the ordering, so "10" sorts
                // after "9" rather than before "2".
                var qryTabList = 
                            string.Format(
                                @"select cast(val as int) vv, name_param from sp_list 
where denom = 'USERS_TEMPL_LIST' and ( val_attach is null {0} ) 
order by cast(val as int) ", concatParam_t_report_tabs);

                var dtTabList = localDM.ExecQryNE(qryTabList);
                cbbTabList.DisplayMember = "name_param";
                cbbTabList.ValueMember = "vv";
                cbbTabList.DataSource = dtTabList;
                // Selects the row whose vv is 0, if one exists.
                SelectedValue = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same heights as the Collapsed setter but leaves the arrow style unchanged.
        /// </summary>
        private void btnCollapse_Click(object sender, EventArgs e)
        {
            Height = hgrTabList.Collapsed ? 23 : 52;
        }
    }
}

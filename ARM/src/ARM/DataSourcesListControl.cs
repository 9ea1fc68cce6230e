/*
 * Wraps a checkbox combo box whose items are int-keyed, named data sources. It exposes the checked
 * keys as a list, an array or a comma-separated string. An empty result is reported as the single
 * key 0. It raises DataSourcesListSelect whenever a checkbox changes.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

namespace ARM
{
    public partial class DataSourcesListControl : UserControl
    {
        public string DataSourcesListStr
        {
            // Checked keys 1 and 3 give "1,3", and nothing checked gives "0".
            get { return string.Join(",", DataSourcesListArr.Select(i => i.ToString()).ToArray()); }
            set
            {
                // RemoveEmptyEntries turns "1,,3" into [1,3]; a non-numeric entry makes int.Parse
                // throw.
                DataSourcesListArr = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                    .Select(i => int.Parse(i)).ToArray();
            }
        }
        public string AllDataSourcesListStr { get { return string.Join(",", AllDataSourcesListArr.Select(i => i.ToString()).ToArray()); } }
        public int[] DataSourcesListArr
        { 
            get { return DataSourcesList.ToArray(); }
            set
            {
                // Checks exactly the items whose key is in value and unchecks all others; keys
                // with no matching item are ignored.
                cbDSType.CheckBoxItems.ToList().ForEach(i=>i.Checked = value.Contains(((PresentationControls.ObjectSelectionWrapper<KeyValuePair<int,string>>)i.ComboBoxItem).Item.Key));
            }
        }
        public int[] AllDataSourcesListArr { get { return AllDataSourcesList.ToArray(); } }
        public List<int> DataSourcesList 
        {
            get
            {
                List<int> retVal = cbDSType.CheckBoxItems.ToList().Where(i => i.Checked).Select(i => ((PresentationControls.ObjectSelectionWrapper<KeyValuePair<int, string>>)i.ComboBoxItem).Item.Key).ToList();
                // With nothing checked the result is [0], never an empty list.
                if (retVal.Count == 0)
                {
                    retVal.Add(0);
                }
                return retVal;
            }
            set { DataSourcesListArr = value.ToArray(); }
        }
        public List<int> AllDataSourcesList
        {
            get
            {
                // Before LoadDSTypes has bound any items this returns [0].
                List<int> retVal = cbDSType.CheckBoxItems.ToList().Select(i => ((PresentationControls.ObjectSelectionWrapper<KeyValuePair<int, string>>)i.ComboBoxItem).Item.Key).ToList();
                if (retVal.Count == 0)
                {
                    retVal.Add(0);
                }
                return retVal;
            }
        }

        public DataSourcesListControl()
        {
            InitializeComponent();
        }

        public void LoadDSTypes(Dictionary<int, string> sources)
        {
            // The selection is saved before DataSource replaces the items and restored at the end,
            // so keys still present stay checked.
            int[] ds = DataSourcesListArr;
            cbDSType.dropDown.Width = cbDSType.Width;
            cbDSType.DisplayMemberSingleItem = "Name";
            cbDSType.DisplayMember = "NameConcatenated";
            cbDSType.ValueMember = "Selected";
            cbDSType.DataSource = new PresentationControls.ListSelectionWrapper<KeyValuePair<int, string>>(sources, "Value");
            DataSourcesListArr = ds;
        }

        private void cbCH_CheckedChanged(object sender, EventArgs e)
        {
            if (DataSourcesListSelect != null) { DataSourcesListSelect(this, e); }
        }
    }
}

/*
 * Shows a toggle button whose image and tooltip reflect the current sort order. Each click flips
 * the order between Alphabet and Number.
 */
using System;


namespace ARM.Common
{
    public partial class SortButton : System.Windows.Forms.UserControl
    {
        TreeSortOrder sortOrder;
        
        public SortButton()
        {
            InitializeComponent();
            
        }
        public TreeSortOrder SortOrder
        {
            get
            {
                return sortOrder;
            }
            set
            {
                sortOrder = value;
                // The image key is the enum name, which matches the "Alphabet" and "Number" keys
                // in imlSort.
                BtnSort.Values.Image = imlSort.Images[value.ToString()];

                if (value == TreeSortOrder.Alphabet)
                    toolTip.SetToolTip(BtnSort, ARM.Properties.CommonResource.btnSortToolTipAlphabet);
                else
                if (value == TreeSortOrder.Number)
                    toolTip.SetToolTip(BtnSort, ARM.Properties.CommonResource.btnSortToolTipNumber);

            }
        }
        public event System.EventHandler BtnSortClickEvent
        {
            add
            {
                // Outside handlers are added after BtnSort_Click, which is subscribed in
                // InitializeComponent. Because of that order, they run after it and see the order
                // that was just flipped.
                BtnSort.Click += value;
            }
            remove
            {
                BtnSort.Click -= value;
            }
        }
        private void BtnSort_Click(object sender, EventArgs e)
        {
            // Checked is cleared so the check button does not stay pressed after the click.
            BtnSort.Checked = false;
            if (SortOrder == TreeSortOrder.Alphabet)
                SortOrder = TreeSortOrder.Number;
            else
                SortOrder = TreeSortOrder.Alphabet;
        }
    }
}

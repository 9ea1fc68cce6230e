/*
 * A check button that flips a tree sort order between Alphabet and Number on each click. It shows
 * the image for the current order and a tooltip naming the order the next click switches to.
 */
using ARM.Properties;

namespace ARM.Common
{
    using System;
    using System.Windows.Forms;
    using static ARM.Properties.CommonResource;

    public partial class SortButton : UserControl
    {
        public SortButton()
        {
            InitializeComponent();
        }


        TreeSortOrder sortOrder;
        public TreeSortOrder SortOrder
        {
            set
            {
                sortOrder = value;
                // Image list keys are the enum names, so each order picks the image named after
                // it.
                BtnSort.Values.Image = imlSort.Images[value.ToString()];
                switch (value)
                {
                    case TreeSortOrder.Alphabet:
                        {
                            toolTip.SetToolTip(BtnSort, btnSortToolTipNumber);
                            break;
                        }
                    case TreeSortOrder.Number:
                        {
                            toolTip.SetToolTip(BtnSort, btnSortToolTipAlphabet);
                            break;
                        }
                }
            }
            get
            {
                return sortOrder;
            }
        }
        public event EventHandler BtnSortClickEvent
        {
            add
            {
                BtnSort.Click += value;
            }

            remove
            {
                BtnSort.Click -= value;
            }
        }
        private void BtnSort_Click(object sender, EventArgs e)
        {
            // Unchecked on every click so the check button never stays pressed. Handlers added
            // through BtnSortClickEvent run after this one and read the already flipped SortOrder.
            // Any value other than Alphabet becomes Alphabet.
            BtnSort.Checked = false;
            if (SortOrder == TreeSortOrder.Alphabet)
                SortOrder = TreeSortOrder.Number;
            else
                SortOrder = TreeSortOrder.Alphabet;
        }

    }
}

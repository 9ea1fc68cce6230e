using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using Point=System.Drawing.Point;
using Size=System.Drawing.Size;
using Message=System.Windows.Forms.Message;

namespace PresentationControls
{
    /// <summary>
    /// A control container used within the Popup window of a CheckBoxComboBox.
    /// </summary>
    [ToolboxItem(false)]
    public class CheckBoxComboBoxListControlContainer : UserControl
    {
        /// <summary>
        /// Initialises a new instance of the CheckBoxComboBoxListControlContainer class.
        /// </summary>
        public CheckBoxComboBoxListControlContainer()
        {
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.FixedSingle;
            AutoScaleMode = AutoScaleMode.Inherit;
            ResizeRedraw = true;
            MinimumSize = new Size(1, 1);
            MaximumSize = new Size(500, 500);
        }

        #region Allow resizing from any side

        /// <summary>
        /// Overrides Control.WndProc(). Allows the popup to be resized from any of its sides.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The parent must be a Popup, otherwise the cast throws. Messages handled there as
            // resizing never reach the base handler.
            if (((Popup)Parent).ProcessResizing(ref m)) return;
            base.WndProc(ref m);
        }

        #endregion

    }

    /// <summary>
    /// The control used in the Popup window of a CheckBoxComboBox.
    /// </summary>
    [ToolboxItem(false)]
    public class CheckBoxComboBoxListControl : ScrollableControl
    {

        CheckBoxComboBox _CheckBoxComboBox;
        CheckBoxComboBoxItemList _Items;

        /// <summary>
        /// Initialises a new instance of the CheckBoxComboBoxListControl class.
        /// </summary>
        /// <param name="owner">The parent CheckBoxComboBox owning the popup control.</param>
        public CheckBoxComboBoxListControl(CheckBoxComboBox owner)
        {
            // This helps later -- it is easier to add and remove controls that are not visible.
            // It also reduces lag/flicker. In .NET 2.0 autoscrolling CheckBoxComboBoxListControls, this results in duplicate
            //  controls being drawn when the list is scrolled.
            DoubleBuffered = true;

            _CheckBoxComboBox = owner;
            _Items = new CheckBoxComboBoxItemList(_CheckBoxComboBox);
            BackColor = SystemColors.Window;
            AutoScroll = true;
            ResizeRedraw = true;
            MinimumSize = new Size(1, 1);
            MaximumSize = new Size(500, 500);
        }

        public CheckBoxComboBoxItemList Items { get { return _Items; } }

        #region Allow resizing from any side

        /// <summary>
        /// Overrides Control.WndProc(). Allows the popup to be resized from any of its sides.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // This control sits inside the container, so the Popup is two levels up.
            if (((Popup)Parent.Parent).ProcessResizing(ref m)) return;
            base.WndProc(ref m);
        }

        #endregion

        #region Event overrides

        /// <summary>
        /// Overrides Control.OnVisibleChanged().
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The sync runs on every show and hide, so items added to the combo box since the last
            // open appear.
            SynchroniseControlsWithComboBoxItems();
            base.OnVisibleChanged(e);
        }

        #endregion

        /// <summary>
        /// Synchronises the child checkbox controls with the linked CheckBoxComboBox combo box items.
        /// </summary>
        public void SynchroniseControlsWithComboBoxItems()
        {
            SuspendLayout();

            // The hidden item at index 0 is inserted only once and holds the CSV text of the
            // checked items.
            if (_CheckBoxComboBox._MustAddHiddenItem)
            {
                // We want to always have an item at the top of our combo box, containing no
                // value, so that we can store the _CheckBoxComboBoxListControl string collection separately.
                _CheckBoxComboBox.Items.Insert(0, _CheckBoxComboBox.GetCSVText(false));
                _CheckBoxComboBox.SelectedIndex = 0;
                _CheckBoxComboBox._MustAddHiddenItem = false;
            }

            // Children are detached first and re-added below in the new order.
            Controls.Clear();

            // Remove items that are no longer in the combo box.
            for (int k = _Items.Count - 1; k >= 0; k--)
            {
                CheckBoxComboBoxItem item = _Items[k];

                if (!_CheckBoxComboBox.Items.Contains(item.ComboBoxItem))
                {
                    _Items.Remove(item);
                    // Wrappers whose combo item is gone are disposed, because nothing references
                    // them after this point.
                    item.Dispose();
                }

            }

            // Add new items
            bool hideDefaultItem = (_CheckBoxComboBox.DropDownStyle == ComboBoxStyle.DropDownList)
                && _CheckBoxComboBox.DataSource == null && !DesignMode;

            CheckBoxComboBoxItemList tmpList = new CheckBoxComboBoxItemList(_CheckBoxComboBox);

            for (int i = 0; i <= _CheckBoxComboBox.Items.Count - 1; i++)
            {
                object comboBoxItem = _CheckBoxComboBox.Items[i];

                CheckBoxComboBoxItem item = null;

                // First item hidden item if the combo is a dropdown list according to the .NET framework requirements.
                if (i == 0 && hideDefaultItem && _Items.Count > 0)
                {
                    item = _Items[0];
                }
                else
                {

                    // When hiding, index 0 is skipped so the hidden wrapper is never bound to a
                    // visible item.
                    for (int j = hideDefaultItem ? 1 : 0; j <= _Items.Count - 1; j++)
                    {
                        // The == here compares object references, not values.
                        if (_Items[j].ComboBoxItem == comboBoxItem)
                        {
                            item = _Items[j];
                            break;
                        }
                    }

                }

                if (item == null)
                {
                    item = new CheckBoxComboBoxItem(_CheckBoxComboBox, comboBoxItem);
                    // Only new wrappers get the current CheckBoxProperties; reused ones keep what
                    // they already had.
                    item.ApplyProperties(_CheckBoxComboBox.CheckBoxProperties);
                }

                tmpList.Add(item);

                // Do this here for designer purposes.
                item.Dock = DockStyle.Top;

            }

            // Update _CheckBoxComboBoxListControl item collection
            _Items.Clear();
            // _Items now follows the combo box's item order exactly.
            _Items.AddRange(tmpList);

            // Update the control collection
            if (tmpList.Count > 0)
            {
                // Top docking places the last-added control highest, so the reversed order puts
                // the first combo item at the top.
                tmpList.Reverse();
                Controls.AddRange(tmpList.ToArray());
            }

            // This is the same condition as hideDefaultItem, so the wrapper hidden here is the one
            // reused at index 0.
            if (_CheckBoxComboBox.DropDownStyle == ComboBoxStyle.DropDownList
                && _CheckBoxComboBox.DataSource == null && !DesignMode)
            {
                // Hide the first item since the .NET framework specifies that drop-down lists should show
                // the selected items, when configured correctly.
                _CheckBoxComboBox.CheckBoxItems[0].Visible = false;
            }

            ResumeLayout();


        }

    }
}

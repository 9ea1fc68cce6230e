/*
 * Defines a narrow, fixed-width, read-only DataGridView button column whose cells show "..." on a
 * light grey background, including when selected.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ARM
{
    public class GridEditButton : DataGridViewButtonColumn
    {
        public GridEditButton(string btName)
        {
            HeaderText = "...";
            Name = btName;
            ReadOnly = true;
            Text = "...";
            Width = 20;
            AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Resizable = DataGridViewTriState.False;
            // Makes each cell display the column's Text instead of its own cell value.
            UseColumnTextForButtonValue = true;

            DefaultCellStyle.BackColor = Color.LightGray;
            DefaultCellStyle.SelectionBackColor = Color.LightGray;
            DefaultCellStyle.SelectionForeColor = Color.Black;
        }
    }
}

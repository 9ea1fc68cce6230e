/*
 * Grid column of narrow "..." buttons named by the caller, fixed at 25 pixels, not resizable, with
 * the column text shown on every button.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public class KryptonGridEditButton : KryptonDataGridViewButtonColumn
    {
        public KryptonGridEditButton(string btName)

        {
            HeaderText = "...";
            Name = btName;
            ReadOnly = true;

            Text = "...";
            Width = 25;
            AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Resizable = DataGridViewTriState.False;
            UseColumnTextForButtonValue = true;

            // Selection colors equal the normal ones, so a selected button cell keeps its look.
            DefaultCellStyle.BackColor = Color.CornflowerBlue;
            DefaultCellStyle.SelectionBackColor = Color.CornflowerBlue;
            DefaultCellStyle.SelectionForeColor = Color.Black;
        }
    }
}

/*
 * Provides a dictionary form for measurement units in sp_unit, with name, SI coefficient and sort
 * number, showing only rows whose idunit is positive. Each edited cell is checked before the user
 * can leave it. Deletion is switched off again after every menu refresh. A new row is prefilled
 * with the next sort number and a coefficient of 1.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Единицы измерения
    /// </summary>
    public class VocUnits : Vocab
    {
        public VocUnits(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            Width = 800;
            Text = CommonResource.mVocUnits;

            SelectStr = "SELECT * FROM sp_unit WHERE idunit > 0";

            TblName = "sp_unit";
            KeyField = "idunit";

            Fields = new string[3] { CommonResource.lblName, 
                CommonResource.lblUnitSiKoef, CommonResource.lblNum};

            // The insert gives no column list, so the four values must follow the table's column
            // order, id first.
            InsStr = "INSERT INTO sp_unit VALUES ({0}, '{1}', {2}, {3})";

            UpdStr = "UPDATE sp_unit SET nameunit = '{1}', sikoef = {2}, sortnum = {3} WHERE idunit = {4}";
            VocGrd.CellValidating += VocGrd_CellValidating;
        }

        private void VocGrd_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string nm = VocGrd.Columns[e.ColumnIndex].Name;

            // Setting e.Cancel keeps the focus in the cell until its value passes. Each check
            // returns at once, so only one error message shows.
            if (nm == "nameunit" && string.IsNullOrEmpty(VocGrd[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString()))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mEnterName);
                e.Cancel = true;
                return;
            }

            double d;
            // Parsing uses the current culture, so whether "1,5" or "1.5" is accepted depends on
            // the locale's decimal separator.
            if (nm == "sikoef" && !double.TryParse(VocGrd[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out d))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mWrongFormatDouble);
                e.Cancel = true;
                return;
            }

            int i;
            if (nm == "sortnum" && !int.TryParse(VocGrd[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out i))
                    {
                Err.ShowError(CommonResource.cError, CommonResource.mEnterNpp);
                e.Cancel = true;
            }
        }
        
        public override void MenuRefresh()
        {
            base.MenuRefresh();
            // This runs after the base refresh, so the base cannot switch delete back on.
            btDelete.Enabled = false;
        }

        public override void NewRow()
        {
            base.NewRow();

            // номер равен последнему + 1 (max)
            DataGridViewRow Row = VocGrd.Rows.Cast<DataGridViewRow>().Last();
            // DBNull sort numbers count as 0. For example, with existing values 1, 2 and 5, the
            // new row gets 6.
            Row.Cells["sortnum"].Value = VocGrd.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells["sortnum"].Value == DBNull.Value ? 0 : r.Cells["sortnum"].Value)) + 1;
            Row.Cells["sikoef"].Value = 1;
        }
    }
}

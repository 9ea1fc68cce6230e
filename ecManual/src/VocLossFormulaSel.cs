/*
 * Picker over formula templates with ftype 0 from sp_formulatemplate, showing id and name;
 * ChooseRow copies the selected grid rows into SelectedRows for the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocLossFormulaSel : Vocab
    {
        public List<DataRow> SelectedRows;

        public VocLossFormulaSel(bool ReadOnly, bool Choose)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.mnFormulaTemplatesVoc;
            SelectStr =
                string.Format("select idformulatemplate, nameformulatemplate from sp_formulatemplate where ftype=0 ");
            TblName = "sp_formulatemplate";
            KeyField = "idformulatemplate";
            Fields = new string[1];
            Fields[0] = CommonResource.cName;

            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            
        }

        // при выборе записи необходимо сохранить в переменную объект DataRow
        // при этом реализовать возможность множественного выбора

        public override void ChooseRow()
        {
            // A row is added once per selected cell, taken from the DataRowView bound to it; with
            // nothing selected the list is empty.
            SelectedRows = VocGrd.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)
                .Select(r => ((DataRowView) r.DataBoundItem).Row).ToList();
            base.ChooseRow();
        }
    }
}

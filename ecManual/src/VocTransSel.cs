/*
 * Picker over sp_trans rows of one transformer type, sorted by npp and then name; typeT 1 gives
 * the power caption and any other value the voltage caption, and ChooseRow stores the chosen
 * DataRows in SelectedRows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocTransSel : Vocab
    {
        public List<DataRow> SelectedRows;

        public VocTransSel(bool ReadOnly, bool Choose, int typeT, string sW)
            :
            base(ReadOnly, Choose)
        {
            Text = (typeT == 1 ? CommonResource.vocTransPower : CommonResource.vocTransVolt);
            SelectStr =
                string.Format("select idtrans, nametrans from sp_trans where typetrans ={0:G}  order by npp, nametrans ",
                    typeT);
            TblName = "sp_trans";
            KeyField = "idtrans";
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
            // One entry per selected cell, each from the row's bound DataRowView.
            SelectedRows = VocGrd.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)
                .Select(r => ((DataRowView) r.DataBoundItem).Row).ToList();
            base.ChooseRow();
        }
    }
}

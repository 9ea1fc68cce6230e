/*
 * Picker for ibs_company rows of one type, ordered by npp, that leaves out given companies; the
 * chosen rows are stored in SelectedRows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocCompanySel : Vocab
    {
        public List<DataRow> SelectedRows;

        public VocCompanySel(bool ReadOnly, bool Choose, int typeC, string sW)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.tabEnterprise;
            // sW goes inside NOT IN (...), so it must be a comma-separated list of at least one
            // idcomp; {0:G} prints typeC as a plain integer.
            SelectStr =
                string.Format("select * from ibs_company where typecomp ={0:G} and idcomp not in ({1}) order by npp",
                    typeC, sW);
            TblName = "ibs_company";
            KeyField = "idcomp";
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
            // One DataRow per selected cell, taken from the bound DataRowView.
            SelectedRows = VocGrd.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)
                .Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            base.ChooseRow();
        }
    }
}

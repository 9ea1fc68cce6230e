/*
 * Picker over layouts in ms_maket showing idmaket and maketname; ChooseRow copies the selection
 * into SelectedRows for the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ARM.Properties;

namespace ARM
{
    public class VocTemplateSel : Vocab
    {
        public List<DataRow> SelectedRows;

        /// <summary>
        /// Only this constructor sets the grid's multi-select mode from the caller.
        /// </summary>
        public VocTemplateSel(bool ReadOnly, bool Choose, bool multiSelect)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.cTemplates;
            SelectStr = string.Format("select idmaket, maketname from ms_maket ");
            TblName = "ms_maket";
            KeyField = "idmaket";
            Fields = new string[1];

            Fields[0] = CommonResource.cName;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            VocGrd.MultiSelect = multiSelect;
        }

        public VocTemplateSel(bool readOnly, bool choose)
            :
            base(readOnly, choose)
        {
            Text = CommonResource.cTemplates;
            SelectStr = "SELECT idmaket, maketname FROM ms_maket";
            TblName = "ms_maket";
            KeyField = "idmaket";
            Fields = new string[1];

            Fields[0] = CommonResource.cName;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
        }

        public override void ChooseRow()
        {
            // Rows come from the bound DataRowViews, one entry per selected cell, so a row with
            // several selected cells repeats.
            SelectedRows = VocGrd.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            base.ChooseRow();
        }
    }
}

/*
 * Picker over report tabs showing tab_id and tab_name; ChooseRow turns the grid selection into the
 * DataRows kept in SelectedRows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ARM.Properties;

namespace ARM
{
    public class VocBMSel : Vocab
    {
        public List<DataRow> SelectedRows;

        public VocBMSel(bool ReadOnly, bool Choose, bool multiSelect, string sWh)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.cReportTabsJournal;
            // sWh is appended verbatim after the table name, so callers pass a clause valid there,
            // or an empty string for every tab.
            SelectStr = string.Format("select tab_id, tab_name from t_report_tabs {0} ", sWh);
            TblName = "t_report_tabs";
            KeyField = "tab_id";
            Fields = new string[1];

            Fields[0] = CommonResource.cName;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            VocGrd.MultiSelect = multiSelect;
        }

        /// <summary>
        /// Lists all tabs with the templates caption and keeps the grid's default selection mode.
        /// </summary>
        public VocBMSel(bool readOnly, bool choose)
            :
            base(readOnly, choose)
        {
            Text = CommonResource.cTemplates;
            SelectStr = string.Format("select tab_id, tab_name from t_report_tabs ");
            TblName = "t_report_tabs";
            KeyField = "tab_id";
            Fields = new string[1];

            Fields[0] = CommonResource.cName;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
        }

        public override void ChooseRow()
        {
            // Each selected cell yields its row, so a row with several selected cells appears once
            // per cell; the cast needs the grid bound through DataRowView items.
            SelectedRows = VocGrd.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            base.ChooseRow();
        }
    }
}

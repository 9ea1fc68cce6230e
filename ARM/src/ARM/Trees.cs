/*
 * Edits tree records from t_Tree as a Vocab form: the constructor sets the query, key field,
 * column captions and the InsNum, UpdNum and DelNum codes. When the form is editable, the type
 * name column is locked and coloured, and a button column opens a VocEType dialog whose choice
 * fills idType and NameType. Inserts and updates swap which columns are visible around the base
 * call, and deletion refuses rows whose idTree is below 5.
 */
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public class Trees : Vocab
    {
        public Trees(bool  ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            SetLang();
            Text = CommonResource.cSchemeJournal;
            // İíčöčŕëčçŕöč˙ ńďđŕâî÷íčęŕ 
            SelectStr = "select idTree, NameTree, ParamDescr as NameType, val as idType from t_Tree, t_SysParam where ParamName='ETYPE' and EType=val";
            TblName = "t_Tree";
            KeyField = "idTree";
            Fields = new string[] {CommonResource.lblCountScheme ,CommonResource.lblRes};
            InsNum = 126;
            UpdNum = 127;
            DelNum = 128;
            Icon = Resources.ARMIconS;
        }

        public override void SetFields()
        {
            base.SetFields();

            if (!isReadOnly)
            {
                // NameType changes only through the button dialog, never by typing in the cell.
                VocGrd.Columns["NameType"].ReadOnly = true;
                VocGrd.Columns["NameType"].DefaultCellStyle.BackColor = Color.CornflowerBlue;                               // îáíîâëĺíč˙ ôčęńčđîâŕííîăî ňčďŕ
                VocGrd.Columns["NameType"].DefaultCellStyle.SelectionBackColor = Color.CornflowerBlue;                      //îáíîâëĺíč˙ ďđč çŕęđĺďëĺííîě ňčďĺ
                VocGrd.Columns["NameType"].DefaultCellStyle.SelectionForeColor = Color.Black;
                // Äîáŕâëĺíč˙ ęíîďęó âűáîđŕ
                KryptonGridEditButton Button = new KryptonGridEditButton("btEType");
                VocGrd.Columns.Insert(3, Button);
                VocGrd.CellContentClick += new DataGridViewCellEventHandler(VocGrd_CellContentClick);
            }
        }

        private void VocGrd_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (VocGrd.Columns[e.ColumnIndex].Name == "btEType" && e.RowIndex != -1)
            {
                // EditRow is called before the dialog, so a row clicked while viewing goes through
                // the form's edit path first.
                if (State == "VIEW") { EditRow(); }

                VocEType frm = new VocEType();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The choice is written to the bound DataRow of the current row; a cancelled
                    // dialog leaves the row unchanged.
                    DataRow row = ((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row;
                    row["idType"] = frm.CurRow["idType"].ToString();
                    row["NameType"] = frm.CurRow["NameType"].ToString();
                }
            }
        }

        public void HideColumns()
        {
            VocGrd.Columns["NameType"].Visible = false;
            VocGrd.Columns["btEType"].Visible = false;
            VocGrd.Columns["idType"].Visible = true;
        }

        public void ShowColumns()
        {
            VocGrd.Columns["NameType"].Visible = true;
            VocGrd.Columns["btEType"].Visible = true;
            VocGrd.Columns["idType"].Visible = false;
        }

        public override bool InsertRecord(DataRow Row)
        {
            try
            {
                // During the base call idType is visible while NameType and the button are hidden;
                // finally restores the view even if the base call throws.
                HideColumns();
                return base.InsertRecord(Row);
            }
            finally
            {
                ShowColumns();
            }
        }

        public override bool UpdateRecord(DataRow Row)
        {
            try
            {
                HideColumns();
                return base.UpdateRecord(Row);
            }
            finally
            {
                ShowColumns();
            }
        }

        public override void DeletelRow()
        {
            // For example, idTree 3 shows the error and returns without calling base, while idTree
            // 5 is deleted; int.Parse throws on a non-numeric key.
            if (int.Parse(((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["idTree"].ToString()) < 5)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mCantDeleteBaseSchemes, "");
                return;
            }

            base.DeletelRow();
        }
    }
}

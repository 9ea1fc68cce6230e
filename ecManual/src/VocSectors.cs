/*
 * Sectors are kept as t_SysParam rows with ParamName VOC_SECTOR, val as key and ParamDescr as
 * name. InsertRecord numbers new sectors from the grid's highest val, and deleting a sector
 * detaches the ports that referenced it.
 */
using System.Data;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocSectors : Vocab
    {
        /// <summary>
        /// ParamName used in every query here, keeping sector rows apart from other system
        /// parameters.
        /// </summary>
        static string vS = "VOC_SECTOR";

        public VocSectors(bool ReadOnly, bool Choose)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.mVocSectors;
            SelectStr =
                "select val,ParamDescr from t_SysParam where ParamName='" + vS + "' order by val";
            TblName = "t_SysParam";
            KeyField = "val";
            Fields = new string[1];
            Fields[0] = CommonResource.cSector;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            // idparam continues above 850 within this ParamName: with none yet it is 851, after
            // 851 and 852 it is 853. {0} is val and {1} the name.
            InsStr =
                "insert into t_SysParam values ((select coalesce(max(idparam),850)+1 from t_sysparam where paramname='" +
                vS + "' and idparam>=850),2,'" + vS + "','{0}', '{1}')";
            UpdStr =
                "update t_SysParam set ParamDescr='{1}' where ParamName='" + vS + "' and val='{2}'";
            DelStr =
                "delete from t_SysParam where ParamName='" + vS + "' and val='{0}'";
        }

        public override bool InsertRecord(DataRow Row)
        {
            string[] S = new string[VocGrd.ColumnCount];
            for (int i = 0; i < VocGrd.ColumnCount; i++)
            {
                if (VocGrd.Columns[i].Visible)
                    S[i] = Row[VocGrd.Columns[i].Name].ToString();
            }
            // The key is copied whether or not its column is visible.
            S[0] = Row[KeyField].ToString();

            int maxid = 0;
            // The new val is one above the highest in grid column 0: values 1, 2 and 5 give 6, an
            // empty grid gives 1. int.Parse throws if a val is not an integer.
            for (int i = 0; i < VocGrd.RowCount; i++)
            {
                int id = int.Parse(VocGrd.Rows[i].Cells[0].Value.ToString());
                if (maxid < id)
                    maxid = id;
            }
            maxid++;
            if (InsNum != 0)
            {
                if (VocDM.ExecProc(InsNum, maxid, S[0]) == "OK")
                    return true;
            }
            else
            {
                // Quotes in the name are doubled for the SQL literal; on success the new val is
                // written back into the row.
                if (VocDM.ExecCommand(InsStr, maxid, (S[1] ?? "").Replace("'", "''")))
                {
                    Row[0] = maxid.ToString();
                    return true;
                }
            }

            return false;
        }


        public override bool UpdateRecord(DataRow Row)
        {
            // UpdStr does not use {0}, hence null; {1} is the escaped name and {2} the key.
            return VocDM.ExecCommand(UpdStr, null, Row[1].ToString().Replace("'", "''"), Row[KeyField].ToString());
        }

        public override void DeletelRow()
        {
            if (VocGrd.CurrentRow == null) return;
            string v = VocGrd.CurrentRow.Cells[0].Value.ToString();
            string s = VocGrd.CurrentRow.Cells[1].Value.ToString();
            if (MessageBox.Show(string.Format(CommonResource.mDelSectorQ2, s), CommonResource.mDelSectorQ, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (VocDM.ExecCommand(DelStr, v))
                {
                    // Ports of a deleted sector are moved to sector 0; the list is refreshed
                    // whether or not the delete succeeded.
                    VocDM.ExecCommand("Update t_ports set idsector=0 where idsector={0}", v);
                }
                RefreshQry();
            }
        }
    }
}

/*
 * List over sp_list keyed by val, whose rows come from the query the caller passes in sSQL; only
 * the name column gets a caption.
 */
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocSourceType : Vocab
    {
        public VocSourceType(bool ReadOnly, bool Choose, string sSQL)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.cVocParam;
            SelectStr = sSQL;
            TblName = "sp_list";
            KeyField = "val";
            Fields = new string[1];

            Fields[0] = CommonResource.cName;

            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
        }
    }
}

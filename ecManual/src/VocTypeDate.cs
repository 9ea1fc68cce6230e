/*
 * Editor for date types in sp_typedate, listing only ids above 2, so ids 1 and 2 stay out of the
 * list.
 */
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocTypeDate : Vocab
    {
        public VocTypeDate(bool ReadOnly, bool Choose)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.cDateTypeJournal;
            SelectStr = "select idtypedate, datename from sp_typedate where idtypedate>2";
            TblName = "sp_typedate";
            KeyField = "idtypedate";
            Fields = new string[3];
            Fields[0] = CommonResource.lblName;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            // {0} is the key and {1} the name; the update takes its key from {2}.
            InsStr = "insert into sp_typedate (idtypedate, datename) values ({0}, '{1}')";
            UpdStr = "update sp_typedate set datename='{1}' where idtypedate={2}";
            DelStr = "delete from sp_typedate where idtypedate={0}";
        }
    }
}

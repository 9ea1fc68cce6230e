/*
 * Editor for coefficient types in sp_typekoef with koefname and koefdenom, listing only ids above
 * 1.
 */
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocTypeKoef : Vocab
    {
        public VocTypeKoef(bool ReadOnly, bool Choose)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.cKoefTypeJournal;
            SelectStr = "select idtypekoef, koefname, koefdenom from sp_typekoef where idtypekoef>1";
            TblName = "sp_typekoef";
            KeyField = "idtypekoef";
            Fields = new string[3];
            Fields[0] = CommonResource.lblName;
            Fields[1] = CommonResource.lblOboz;
            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            // {0} is the key, {1} koefname and {2} koefdenom; the update reads its key from {3}.
            InsStr = "insert into sp_typekoef (idtypekoef, koefname, koefdenom) values ({0}, '{1}', '{2}')";
            UpdStr = "update sp_typekoef set koefname='{1}', koefdenom='{2}' where idtypekoef={3}";
            DelStr = "delete from sp_typekoef where idtypekoef={0}";
        }
    }
}

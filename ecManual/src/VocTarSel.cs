/*
 * Picker of ibs_company rows of type typeC whose trimmed descr equals sW, ordered by npp.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocTarSel : Vocab
    {
        public VocTarSel(bool ReadOnly, bool Choose, int typeC, string sW)
            :
            base(ReadOnly, Choose)
        {
            Text = CommonResource.txtCustomRate;
            // Quotes in sW are doubled; a null sW formats as empty and matches only blank descr.
            SelectStr = string.Format("select * from ibs_company where typecomp ={0:G} and trim(descr) = '{1}' order by npp",
                typeC, sW?.Replace("'", "''"));
            TblName = "ibs_company";
            KeyField = "idcomp";
            Fields = new string[1];

            Fields[0] = CommonResource.cName;

            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
        }
    }
}

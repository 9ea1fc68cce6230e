/*
 * Editor for the activity periods of one feeder channel within a formula; the formula, feeder and
 * dr values given to the constructor filter the list and are written into every inserted row.
 */
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public class VocFormulaMemberPeriods : Vocab
    {
        public VocFormulaMemberPeriods(int idformula, int idfider, int dr)
            :
            base(false, false)
        {
            Width = 400;

            Text = CommonResource.periodFiderActivity;

            // {3} and {4} add the provider-specific cross-join keyword and function prefix for
            // channels_get, which ties m.dr to a channel of the feeder.
            SelectStr = string.Format(@"
select id, datefrom, dateto
from t_formula_member_period m, t_fiders f{3} {4}channels_get(f.idfiders) c
where m.dr = c.dr and f.idfiders = m.idfiders and m.idformula = {0} and m.idfiders = {1} and m.dr = {2} ", idformula, idfider, dr, MainVar.CrossApply, MainVar.FuncPrefix);

            TblName = "t_formula_member_period";
            KeyField = "id";
            Fields = new string[2];

            Fields[0] = CommonResource.lblDateFrom;
            Fields[1] = CommonResource.lblDateTo;

            InsNum = 0;
            UpdNum = 0;
            DelNum = 0;
            // New ids are max(id)+1, or 1 on an empty table; an empty date string becomes NULL
            // before the ::timestamp cast.
            InsStr =
                "insert into t_formula_member_period (id, idformula,idfiders, dr,datefrom,dateto) values (coalesce( (select max(id)+1 from t_formula_member_period),1), " +
                idformula.ToString() + ", " + idfider.ToString() + ", " + dr.ToString() + ", nullif('{1}','')::timestamp, nullif('{2}','')::timestamp)";

            // Dates fill {1} and {2}, and {3} holds the row key.
            UpdStr =
                "update t_formula_member_period set datefrom=nullif('{1}','')::timestamp, dateto=nullif('{2}','')::timestamp where id={3}";
            DelStr =
                "delete from t_formula_member_period where id={0}";
        }
    }


}

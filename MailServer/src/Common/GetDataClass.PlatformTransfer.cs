/*
 * Copies feeder and link nodes from the configuration tree into ibs_platform and fills in
 * supplier, system operator, voltage class and meter group for each one. It reads company settings
 * from t_sysparam and ibs_company and makes sure a supplier company (typecomp 10) exists. It then
 * selects the nodes not yet present in ibs_platform and inserts one row per node in a single
 * batched command. Both success and failure are reported to the user through Err.ShowError;
 * nothing is returned.
 */
using System;
using System.Data;
using System.Text;
using System.Net.Sockets;
using ARM;
using ARM.Properties;
using Npgsql;
using System.Windows.Forms;
using Common;
using ComponentFactory.Krypton.Toolkit;
using Oracle.DataAccess.Client;

namespace Common
{
    public static partial class GetDataClass
    {
        /// <summary>
        /// Перенести фидера из подготовки данных в dbo.IBS_PLATFORM
        /// </summary>
        /// <param name="dm"></param>
        public static void TransferFiderToPlatform(DM dm)
        {
            // Collects one insert statement per node, so all rows reach the database in a single
            // ExecCommand call after the loop.
            StringBuilder commandAdd = new StringBuilder();
            try
            {
                int idCompLocal = dm.GetNumberNE("select val from t_sysparam where paramname = 'COMPANY_ID'");
                // A negative result from GetNumberNE is treated as company 0. The same clamp is
                // applied to the company type on the next step.
                idCompLocal = idCompLocal < 0 ? 0 : idCompLocal;
                int typeCompLocal = dm.GetNumberNE("select typecomp from ibs_company where idcomp = {0}", idCompLocal);
                typeCompLocal = typeCompLocal < 0 ? 0 : typeCompLocal;
                // When no company of type 10 exists, one is created with the next id, computed as
                // max(idcomp) + 1, so the supplier lookup below has a row to find.
                if (dm.GetNumberNE("select coalesce(min(idcomp), 0) from ibs_company where typecomp = 10") <= 0)
                {
                    dm.ExecCommand("insert into ibs_company(idcomp, namecomp, typecomp, npp) values((select max(idcomp) + 1 from ibs_company)," + 
                        "'Постачальник', 10, 0)");
                }
                // The local company serves as system operator when its own type is 2, and as
                // supplier when its type is 10. Otherwise the lowest idcomp of that type is used.
                int idOSR = typeCompLocal == 2 ? idCompLocal : dm.GetNumberNE("select min(idcomp) from ibs_company where typecomp = 2");
                int idPostach = typeCompLocal == 10 ? idCompLocal : dm.GetNumberNE("select min(idcomp) from ibs_company where typecomp = 10");
                // MIN_TREE_LEVEL names the node type whose feeder ids decide which feeders are
                // transferred.
                string typedenom = dm.GetStringNE("select Val from t_SysParam where paramname = 'MIN_TREE_LEVEL'");

                // Each of the four parameters comes from the t_nodeparam row with the latest
                // dateval for that node and parameter. When no such row exists, the defaults
                // apply: the supplier and operator found above, class '2' and group '1'. Nodes
                // whose objref is already in ibs_platform are skipped, so running the transfer
                // again adds only new feeders.
                string qText = string.Format("\r\n" +
                    "select t.*, coalesce(p1.paramval, '{0}') as idPostach,\r\n" +
                    "            coalesce(p2.paramval, '{1}') as idOSR,\r\n" +
                    "            coalesce(p3.paramval, '2') as idClass,\r\n" +
                    "            coalesce(p4.paramval, '1') as idGroup\r\n" +
                    "from t_conftree t\r\n" +
                    "left join t_nodeparam p1 on p1.idnode = t.idnode and p1.paramdenom = 'POSTACH' and p1.dateval=(select max(dateval) from t_nodeparam pp where pp.idnode = p1.idnode and pp.paramdenom = p1.paramdenom)\r\n" +
                    "left join t_nodeparam p2 on p2.idnode = t.idnode and p2.paramdenom = 'OSR' and p2.dateval=(select max(dateval) from t_nodeparam pp where pp.idnode = p2.idnode and pp.paramdenom = p2.paramdenom)\r\n" +
                    "left join t_nodeparam p3 on p3.idnode = t.idnode and p3.paramdenom = 'VOLTAGE_CLASS' and p3.dateval=(select max(dateval) from t_nodeparam pp where pp.idnode = p3.idnode and pp.paramdenom = p3.paramdenom)\r\n" +
                    "left join t_nodeparam p4 on p4.idnode = t.idnode and p4.paramdenom = 'METER_GROUP' and p4.dateval=(select max(dateval) from t_nodeparam pp where pp.idnode = p4.idnode and pp.paramdenom = p4.paramdenom)\r\n" +
                    "where objref in(select fgetnodefidersid(idnode) from t_conftree where typedenom = '{2}')\r\n" +
                    "      and (typedenom = 'FIDER' OR typedenom = 'LINK')\r\n" +
                    "\t  and objref not in (select idfiders from ibs_platform)\r\n", idPostach, idOSR, typedenom);

                foreach (DataRow it in dm.ExecQryNE(qText).Rows)
                {
                    string nodeRef = it["parentRef"].ToString();
                    string idosr = it["idOSR"].ToString();
                    string idpostach = it["idPostach"].ToString();
                    string idfider = it["objRef"].ToString();
                    string numclass = it["idClass"].ToString();
                    string numgroup = it["idGroup"].ToString();

                    // Values are written into the SQL text as they are. d1 is fixed at 1 January
                    // 2000, d2 is left null, and the edit user and time come from the current
                    // session.
                    qText = string.Format("insert into ibs_platform (noderef, idfiders, idpostach, idosr, numclass, numgroup, d1, d2, edit_user, dateedit) \r\n" +
                        "  values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, null, {7}, {8});\r\n",
                        nodeRef, idfider, idpostach, idosr, numclass, numgroup, 
                        ARM.MainVar.DateToDateFormat(new DateTime(2000, 1, 1)),  
                        ARM.MainVar.UserInfo.userId, ARM.MainVar.DateToDateFormat(DateTime.Now));
                    commandAdd.Append(qText);
                }
                // When no nodes qualify, nothing is executed, yet the success message below is
                // still shown.
                if (commandAdd.Length > 0)
                    dm.ExecCommand(commandAdd.ToString());

                Err.ShowError(CommonResource.cInformation, CommonResource.msgTransferDataOK);
            }
            catch (Exception ex) 
            {
                // Any exception, whether from a query or from the batched insert, ends the
                // transfer and is shown with its full text.
                Err.ShowError(CommonResource.cError, CommonResource.msgTransferDataErr, ex.ToString());
            }
        }
        /// <summary>
        /// A single DataSet instance shared through the static class. Readonly fixes the reference,
        /// not the tables it holds.
        /// </summary>
        public static readonly DataSet ds = new DataSet();
    }
}

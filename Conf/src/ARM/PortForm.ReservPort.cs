/*
 * Finds other ports that can serve as reserves for a given port, based on the feeders of the given
 * node. AvailablePorts reads the node type from t_reqTree and gathers feeder ids for a USPD or
 * FIDER node. For a FIDER node whose mode is "5", it also adds the feeders linked as slaves in
 * t_fiderlink. It then selects the mode-4 ports described on those feeders, leaves out the port
 * itself, and wraps each id in a ReservPort whose name is read from t_ports.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Форма просмотра информации о порте
    /// </summary>
    public partial class PortForm : Form
    {
        class ReservPort
        {
            public int Id { get; private set; }
            public string Name { get; private set; }

            /// <summary>
            /// Id is parsed from the string, so a non-numeric value throws FormatException. Each
            /// instance runs its own query to get the name.
            /// </summary>
            private ReservPort(string port, DM dm)
            {
                Id = int.Parse(port);
                Name = dm.GetString("select nameports from t_ports where idports = {0}", port);
            }

            public override string ToString()
            {
                // The display text joins the localized port label with the id and the quoted name.
                return string.Format(Properties.CommonResource.cPort +  " id_{0} - '{1}'", Id, Name);
            }

            /// <summary>
            /// Returns an empty list when dm is null, when idNode is not a whole number, when the
            /// node type is empty, or when it is neither USPD nor FIDER.
            /// </summary>
            public static List<ReservPort> AvailablePorts(int portId, DM dm, string idNode)
            {
                var result = new List<ReservPort>();

                long nodeId;
                if (dm != null && long.TryParse(idNode, out nodeId))
                {
                    string sql = $"select typeNode from t_reqTree where parentref = {nodeId}";
                    string typeNode = dm.GetStringNE(sql);
                    if (!string.IsNullOrEmpty(typeNode))
                    {
                        string fiders = string.Empty;
                        if (typeNode == "USPD")
                            fiders = GetUspdFiders(portId, dm);

                        if (typeNode == "FIDER")
                        {
                            fiders = GetPortFiders(portId, dm);

                            //если это заведомо БД, то нужно вычислить все подлежащие фидера - это часть БД
                            sql = $"select mode from v_reqTree where parentref = {nodeId}";
                            // With mode 5, feeder list "0,3,7" and linked feeders "0,12", fiders
                            // becomes "0,3,7,0,12", including a second 0.
                            if (dm.GetStringNE(sql) == "5" ) //признак БД
                                fiders = $"{fiders},{GetDBFiders(fiders, dm)}";
                        }

                        if (!string.IsNullOrEmpty(fiders))
                        {
                            string[] ports = GetPortsList(portId, fiders, dm);
                            if (ports != null)
                                foreach (var port in ports)
                                    result.Add(new ReservPort(port, dm));
                        }
                    }
                }

                return result;
            }

            private static string[] GetPortsList(int idport, string fiders, DM dm)
            {
                // The group by removes ports found through several feeders. Ordering by id keeps
                // the list in a stable order.
                string sql = $"select p.idports from t_ports p, t_portdescr d " +
                    $"where p.idports = d.idports and p.portmode = 4 and d.idfiders in ({fiders}) and p.idports != {idport} " +
                    $"group by p.idports " +
                    $"order by p.idports";

                var reader = dm.Select(sql);
                var listPorts = new List<string>();
                if (reader != null)
                    while (reader.Read())
                        listPorts.Add(reader["idports"].ToString());

                return listPorts.ToArray();
            }

            private static string GetPortFiders(int portId, DM dm)
            {
                return GetListIdFiders($"select idfiders from t_portdescr where idports = {portId}", dm);
            }

            private static string GetUspdFiders(int portId, DM dm)
            {
                return GetListIdFiders($"select idfiders from t_sostavuspd where iduspd = (select iduspd from t_systemuspd where idports = {portId})", dm);
            }

            private static string GetDBFiders(string BDId, DM dm)
            {
                return GetListIdFiders($"select idSlave as idfiders from t_fiderlink where idmaster in ({BDId})", dm);
            }

            /// <summary>
            /// Joins the idfiders column into a comma list that starts with "0", so the result
            /// always fits an SQL "in (...)" clause. For example, rows 3 and 7 give "0,3,7".
            /// </summary>
            private static string GetListIdFiders(string sql, DM dm)
            {
                IDataReader reader = dm.Select(sql);
                var str = "0";
                if (reader != null)
                    while (reader.Read())
                        str += "," + reader["idfiders"]?.ToString();

                return str;
            }
        }
    }
}

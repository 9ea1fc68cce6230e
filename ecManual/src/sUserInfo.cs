/*
 * Holds the signed-in user's access rights and turns them into comma-separated ID lists and UI
 * restrictions. In these lists "0" means full access (IsAll) and "-1" marks a feeder result with
 * nothing left. LoadUserAccess fills the lists from the group or per-user link table, as selected
 * by UseGroupAccess, then loads function restrictions and per-application levels.
 * LoadUserAccessFull expands nodes and feeders into node trees. The getAllowed* methods combine
 * schemes, nodes and feeders into ID lists for SQL IN clauses. SetAllowedFunctions and
 * isAllowedFunctionsByControl apply the restricted control names to forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace ARM
{
    public class sUserInfo
    {
        /// <summary>
        /// When false, IsFuncAllowed, IsAll and IsFullAccessFiders report full access, and
        /// getAppAccess falls back to FULL_ACCESS.
        /// </summary>
        public bool useEcRole;
        public int userId;
        public int userGroup;
        public string userName;
        public string userFIO;
        public string userDbUn;
        public string userDbPwd;
        public string UzelList;             /* Список id разрешенных узлов */
        public string FuncList;
        /// <summary>
        /// Null means no control is restricted. Each entry is a comma-separated list of control
        /// names.
        /// </summary>
        public List<string> NotAllowedControls;
        public string SchList;
        public string GrpList;
        public string FidList;              /* Список id разрешенных фидеров */
        public string RepList;
        public string MaketList;
        public string TransportList;
        public string DBFuncList;
        /// <summary>
        /// Filled by LoadUzelFullList with nodetree results for flag 0; UzelDownListArr holds the
        /// results for flag 1.
        /// </summary>
        public List<string> UzelFullListArr;
        public List<string> UzelDownListArr;
        /// <summary>
        /// The getter joins the list with commas. The setter replaces the list, dropping empty
        /// items, so "0,,5" becomes ["0","5"].
        /// </summary>
        public string UzelFullListStr
        {
            get { return String.Join(",", UzelFullListArr.ToArray()); }
            set { UzelFullListArr = new List<string>(value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
        }
        public string UzelDownListStr
        {
            get { return String.Join(",", UzelDownListArr.ToArray()); }
            set { UzelDownListArr = new List<string>(value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
        }
        public List<sUserAccess> UserAccess;    /* Пользовательский доступ */
        public bool UseFunc;                /* Признак использования справочника доступа к функциям */
        public bool UseGroupAccess = true;  /* Признак использования настроек доступа группой */

        /// <summary>
        /// Node, scheme and feeder lists start at "0" and the other lists empty. Setting the two
        /// Str properties also creates the backing lists.
        /// </summary>
        public sUserInfo()
        {
            useEcRole = false;
            userId = -1;
            userGroup = 0;
            userName = "";
            userFIO = "";
            userDbUn = "";
            userDbPwd = "";
            UzelList = "0";
            SchList = "0";
            GrpList = "";
            FidList = "0";
            RepList = "";
            MaketList = "";
            TransportList = "";
            UzelFullListStr = "0";
            UzelDownListStr = "0";
            DBFuncList = "";
            UserAccess = new List<sUserAccess>();
            FuncList = "";
            UseGroupAccess = true;
        }
        /* Возвращает запись из правил доступа */
        private static string loadList(IDbConnection con, int Id, int tp, sUserInfo userInfo)
        {
            // Collects every idlink of the given link type for this id and joins them with commas,
            // trimming the trailing one. Rows 3 and 7 give "3,7"; no rows give "". Id is read as a
            // group id or a user id according to UseGroupAccess of the passed instance.
            StringBuilder builder = new StringBuilder();
            IDbCommand cmd = con.CreateCommand();
            if (userInfo.UseGroupAccess)
                cmd.CommandText = string.Format("select idlink from web_GroupLink where idGr={0} and tp={1}", Id, tp);
            else
                cmd.CommandText = string.Format("select idlink from web_UserLink where iduser={0} and tp={1}", Id, tp);
            IDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                builder.Append(reader[0].ToString() + ",");
            }
            reader.Close();
            return builder.ToString().TrimEnd(new char[] { ',' });
        }
        /* Заполнение списка контролов, недоступных при текущих настройках доступа */
        private bool getAllowedFunctions(IDbConnection con, int Id)
        {
            // UseFunc is set on every call, even when no function links exist.
            UseFunc = true;
            FuncList = loadList(con, Id, MainVar.FUNC_CODE, this);
            // Resetting to null first means an empty allowed-function list leaves the user with no
            // control restrictions.
            NotAllowedControls = null;
            if (!String.IsNullOrEmpty(FuncList))
            {
                try
                {
                    NotAllowedControls = new List<string>();
                    IDbCommand cmd = con.CreateCommand();
                    // Takes the class of every active FUNCTION node not in the allowed list; those
                    // class values are the control names that get restricted.
                    cmd.CommandText = String.Format(
 "select class from t_functree where active=1 and typedenom='FUNCTION' and idnode not in ({0})", FuncList);
                    IDataReader rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        string list = rd[0].ToString().Trim();
                        if (!String.IsNullOrEmpty(list))
                            NotAllowedControls.Add(list);
                    }
                    rd.Close();
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // Always returns true.
            return true;
        }
        /* Получение списка контролов */
        private IEnumerable<Component> EnumerateComponents(Component main)
        {
            // Reflects over the instance fields of the form's runtime type and keeps non-null
            // values whose field type derives from Component. Controls that are not held in a
            // field are not found.
            return from field in main.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                   where typeof(Component).IsAssignableFrom(field.FieldType)
                   let component = (Component)field.GetValue(main)
                   where component != null
                   select component;
        }
        /* перебор списка контролов */
        private Component cFindByName(List<Component> compList, string cName)
        {
            foreach (Component item in compList)
            {
                // Name is read by reflection because Component has no Name member; the first item
                // whose Name matches is returned.
                System.Reflection.PropertyInfo itemName = item.GetType().GetProperty("Name");
                if (itemName != null && itemName.GetValue(item, null).ToString() == cName) return item;
            }
            return null;
        }
        /* Определяет, доступен ли текущиму пользователю переданный контрол */
        public bool isAllowedFunctionsByControl(Control mainComponent)
        {
            // A null restriction list or a null control both count as allowed.
            if (NotAllowedControls == null) return true;
            if (mainComponent == null) return true;
            int ind;
            foreach (string onelist in NotAllowedControls)
            {
                string[] list = onelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (ind = 0; ind < list.Length; ind++)
                {
                    // Only the control's own Name is checked. An entry "btnA,btnB" blocks controls
                    // named btnA or btnB.
                    if (mainComponent.Name == list[ind])
                        return false;
                }
            }
            return true;
        }
        /* Установка доступа к функциям */
        public void SetAllowedFunctions(Control mainComponent)
        {
            if (NotAllowedControls == null) return;
            if (mainComponent == null) return;

            // Components are collected once, then each restricted name is looked up among them.
            List<Component> compList = EnumerateComponents(mainComponent).ToList<Component>();
            int ind;
            foreach (string onelist in NotAllowedControls)
            {
                string[] list = onelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (ind = 0; ind < list.Length; ind++)
                {
                    Component comp = cFindByName(compList, list[ind]);
                    // TabPage is itself a Control, so it must be tested before the final Control
                    // branch, or it would be disabled instead of removed. Component types not
                    // listed here are left unchanged.
                    if (comp != null)
                    {
                        // скрываем компонент
                        if (comp is ToolStripMenuItem)
                            (comp as ToolStripMenuItem).Enabled = false;
                        else
                            if (comp is ToolStripButton)
                                (comp as ToolStripButton).Enabled = false;
                            else
                                if (comp is TabPage)
                                {
                                    // A page whose parent is not a TabControl stays in place.
                                    TabControl tabParent = (comp as TabPage).Parent as TabControl;
                                    if (tabParent != null)
                                        tabParent.TabPages.Remove(comp as TabPage);
                                }
                                else
                                    if (comp is Control)
                                        (comp as Control).Enabled = false;
                    }
                }
            }
        }
        /* Отображается ли доступный пользователю функционал */
        public bool IsFuncAllowed(DM dm, UserFunctions idFunc, out bool noFuncAccess)
        {
            // The out value is assigned before any return, including the error path.
            noFuncAccess = false;
            // Without ecRole every function is allowed and noFuncAccess stays false.
            if (!useEcRole) return true;

            try
            {
                // c1 is 1 if the group (or user) has any function link at all, otherwise 0. c2
                // counts links to idFunc.
                string sSql = UseGroupAccess
                    ? String.Format(
"select c1,c2 from (select count(*) c1 where exists(select 1 from web_GroupLink where idGr={0} and tp={1})) t1,(select count(*) c2 from web_GroupLink where idGr={2} and tp={3} and idlink={4}) t2", userGroup, MainVar.FUNC_CODE, userGroup, MainVar.FUNC_CODE, (int)idFunc)
                    : String.Format(
"select c1,c2 from (select count(*) c1 where exists(select 1 from web_UserLink where iduser={0} and tp={1})) t1,(select count(*) c2 from web_UserLink where iduser={2} and tp={3} and idlink={4}) t2", userId, MainVar.FUNC_CODE, userId, MainVar.FUNC_CODE, (int)idFunc);
                bool isAllowed = false;
                IDataReader rd = dm.Select(sSql);
                // If no row comes back, the function is reported as not allowed.
                if (rd.Read())
                {
                    // With no function links at all, everything is allowed and noFuncAccess flags
                    // that case. Otherwise the function is allowed only if it is linked: c1=1,
                    // c2=0 gives false.
                    if (rd[0].ToString() == "0")
                    {
                        noFuncAccess = true; // не было указано какие функции недоступны
                        isAllowed = true;
                    }
                    else
                        isAllowed = rd[1].ToString() != "0";
                }
                rd.Close();
                return isAllowed;
            }
            catch
            {
            }
            // Any failure in the query or reading denies the function.
            return false;
        }
        private void LoadUzelFullList()
        {
            // Both lists restart as ["0"], and that first item is kept when further ids are
            // appended.
            UzelFullListStr = "0";
            UzelDownListStr = "0";
            // If CompareVersion places DB_VERS below 3.4.2, the lists remain just "0".
            if (MainVar.CompareVersion(MainVar.DB_VERS, "3.4.2") < 0)
                return;
            if (UzelList != "")
            {
                // Each allowed node is expanded through the prefixed nodetree function, flag 0 for
                // the full list and flag 1 for the down list, and every returned id is appended.
                // Duplicates are not removed.
                UzelFullListArr.AddRange(UzelList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .SelectMany(x => MainVar.localDM.ExecQryNE("SELECT * FROM {0}nodetree({1}, 0)", MainVar.FuncPrefix, x).Rows.Cast<DataRow>().Select(r => r["id"].ToString())).ToArray());
                UzelDownListArr.AddRange(UzelList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .SelectMany(x => MainVar.localDM.ExecQryNE("SELECT * FROM {0}nodetree({1}, 1)", MainVar.FuncPrefix, x).Rows.Cast<DataRow>().Select(r => r["id"].ToString())).ToArray());
            }
            if (FidList != "")
            {
                // Maps allowed feeder objects to their FIDER, CALCDATA and LINK tree nodes, which
                // are then expanded like the nodes above.
                var fidDeviceList = String.Join(",", MainVar.localDM.ExecQryNE(@"
select idnode from t_conftree
 where (typedenom = 'FIDER' OR typedenom = 'CALCDATA' OR typedenom = 'LINK')
  and objref in({0})
                    ", FidList).Rows.Cast<DataRow>().Select(r => r["idnode"].ToString()).ToArray());
                UzelFullListArr.AddRange(fidDeviceList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .SelectMany(x => MainVar.localDM.ExecQryNE("SELECT * FROM {0}nodetree({1}, 0)", MainVar.FuncPrefix, x).Rows.Cast<DataRow>().Select(r => r["id"].ToString())).ToArray());
                UzelDownListArr.AddRange(fidDeviceList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .SelectMany(x => MainVar.localDM.ExecQryNE("SELECT * FROM {0}nodetree({1}, 1)", MainVar.FuncPrefix, x).Rows.Cast<DataRow>().Select(r => r["id"].ToString())).ToArray());
            }
        }
        public void LoadUserAccessFull()
        {
            // Expansion runs only when neither the node list nor the feeder list is the
            // unrestricted "0".
            if (UzelList != "0" && FidList != "0")
                LoadUzelFullList();
        }
        /* Загрузка доступа к элемнтам из списка связей */
        public bool LoadUserAccess(IDbConnection con, int Id)
        {
            // Link types 0 to 7 fill the node, scheme, group, feeder, report, maket, transport and
            // DB function lists in that order.
            UzelList = loadList(con, Id, 0, this);
            // A "0" anywhere collapses the list to "0", so "5,0,9" becomes "0".
            if (MainVar.FindInList(UzelList, "0")) UzelList = "0";
            SchList = loadList(con, Id, 1, this);
            GrpList = loadList(con, Id, 2, this);
            FidList = loadList(con, Id, 3, this);
            if (MainVar.FindInList(FidList, "0")) FidList = "0";
            RepList = loadList(con, Id, 4, this);
            MaketList = loadList(con, Id, 5, this);
            TransportList = loadList(con, Id, 6, this);
            DBFuncList = loadList(con, Id, 7, this);
            // If one of the node and feeder lists is unrestricted and the other is empty, the
            // empty one is also made unrestricted.
            if ((UzelList == "0") && (FidList == ""))
            {
                FidList = "0";
            }
            if ((FidList == "0") && (UzelList == ""))
            {
                UzelList = "0";
            }

            // Function restrictions are loaded after the lists, using the same id and table
            // choice.
            getAllowedFunctions(con, Id);
            IDbCommand cmd = con.CreateCommand();
            /* процедурный доступ ALL NODES */
            UserAccess.Clear();
            // Links with tp from 100 up to below FUNC_CODE hold per-application access: tp is the
            // AppList value and idlink the AppAccess level. The list is cleared first so repeated
            // loads do not accumulate.
            if (UseGroupAccess)
                cmd.CommandText = String.Format(@"select * from web_GroupLink where idGr={0} and tp>=100 and tp<{1}", Id, MainVar.FUNC_CODE);
            else
                cmd.CommandText = String.Format(@"select * from web_UserLink where iduser={0} and tp>=100 and tp<{1}", Id, MainVar.FUNC_CODE);
            IDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                // Rows whose tp or idlink does not parse as an integer are skipped.
                try
                {
                    sUserAccess item = new sUserAccess();
                    item.appId = (AppList)int.Parse(rd["tp"].ToString());
                    item.appAccess = (AppAccess)int.Parse(rd["idlink"].ToString());
                    UserAccess.Add(item);
                }
                catch
                {
                }
            }
            rd.Close();
            // Always returns true.
            return true;
        }
        public AppAccess getAppAccess(AppList app)
        {
            // The first entry for the exact application wins.
            foreach (sUserAccess item in UserAccess)
            {
                if (item.appId == app)
                    return item.appAccess;
            }
            // With no exact entry, an ecRole user gets the ALL entry if present, otherwise
            // NO_ACCESS. Without ecRole the result is FULL_ACCESS.
            if (useEcRole)
            {
                foreach (sUserAccess item in UserAccess)
                {
                    if (item.appId == AppList.ALL)
                        return item.appAccess;
                }
                return AppAccess.NO_ACCESS;
            }
            return AppAccess.FULL_ACCESS;
        }
        /* Cписок доступных схем */
        public string getAllowedSchemas(DM dm)
        {
            // An explicit scheme list is returned as is. When it is empty and feeders are set, the
            // result is "0" for unrestricted feeders, or else the schemes containing those
            // feeders. With both empty, the result is "".
            string ret = SchList;
            /* если список схем пустой - то отбираем схемы строго по привязаным к пользователю фидерам */
            if ((SchList == "") && (FidList != ""))
                if (MainVar.FindInList(FidList, "0"))
                    ret = "0";
                else
                    ret = dm.GetStrObjectList(@"select distinct idtree from t_treemembers where idmember in({0})", FidList);
            return ret;
        }
        /// <summary>
        /// Cache for the one-argument getAllowedFiders. An empty result is not cached, so it is
        /// recomputed on each call.
        /// </summary>
        string userAllowedFiders = "";
        /*Список допустимых по графам фидеров*/
        public string getAllowedFiders(DM dm, bool reRead = false)
        {
            // Recomputes from SchList when asked or when nothing is cached yet.
            if (reRead || String.IsNullOrEmpty(userAllowedFiders))
                userAllowedFiders = getAllowedFiders(dm, SchList);
            return userAllowedFiders;
        }

        /*Список допустимых по графам фидеров*/
        public string getAllowedFiders(DM dm, string schemes)
        {
            /*допустимые фидера*/
            string ret = FidList;
            // Node feeders are collected only for a non-empty node list without "0", by calling
            // fgetnodefidersid for each node.
            string uzelFiders = "";
            if (UzelList != "" && !MainVar.FindInList(UzelList, "0"))
            {
                uzelFiders = String.Join(",", UzelList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .SelectMany(x => dm.ExecQryNE("SELECT * FROM {0}fgetnodefidersid({1})", MainVar.FuncPrefix, x).Rows.Cast<DataRow>().Select(r => r["id"].ToString())).ToArray());
            }

            // "-1" as the whole scheme list, with node feeders present, starts from the node
            // feeders alone.
            if (schemes == "-1" && uzelFiders != "")
            {
                ret = uzelFiders;
            }
            else
            {
                if (schemes != "")
                {
                    if (!MainVar.FindInList(schemes, "0"))
                    {
                        // Specific schemes are replaced by their member feeders; if none exist the
                        // result is "-1".
                        ret = dm.GetStrObjectList(@"select distinct idmember from t_treemembers where idtree in({0})", schemes);
                        if (ret == "")
                        {
                            ret = "-1";
                        }
                        // A "-1" in the scheme list also adds feeders that belong to no scheme,
                        // but only when there are no node feeders.
                        if (MainVar.FindInList(schemes, "-1") && uzelFiders == "")
                        {
                            string retAdd = dm.GetStrObjectList(@"SELECT idfiders FROM t_fiders WHERE idfiders NOT IN (SELECT distinct idmember FROM t_treemembers)");
                            if (retAdd != "")
                            {
                                ret = ret + "," + retAdd;
                            }
                        }
                    }
                    // Node feeders are placed in front of the scheme result; a result of "-1" or
                    // "" is replaced by them outright.
                    if (uzelFiders != "" && FidList != "")
                    {
                        if (ret == "-1" || ret == "")
                        {
                            ret = uzelFiders;
                        }
                        else
                        {
                            ret = uzelFiders + "," + ret;
                        }
                    }
                }
            }

            // Without node feeders: an empty FidList gives "-1", a FidList of "0" keeps ret, and
            // any other FidList is intersected with ret. For example, FidList "1,2,3" with ret
            // "2,3,4" gives "2,3", and no overlap gives "-1".
            if (uzelFiders == "")
            {
                if (FidList != "")
                {
                    if (!MainVar.FindInList(FidList, "0"))
                    {
                        var ars = FidList.Split(',').Intersect(ret.Split(',')).ToArray();
                        ret = String.Join(",", ars);

                        if (ret == string.Empty)
                        {
                            ret = "-1";
                        }
                    }
                }
                else
                    return "-1";
            }
            else
            if (!String.IsNullOrEmpty(uzelFiders) && !String.IsNullOrEmpty(ret))
            {
                /*Объединяем со списковым доступом*/
                var ars = uzelFiders.Split(',').Intersect(ret.Split(',')).ToArray<string>();
                // Intersect also drops duplicates. Node feeders "4,5" against ret "4,5,8" give
                // "4,5". No overlap gives "-1", and a lone "0" becomes "".
                ret = String.Join(",", ars);

                if (ret == string.Empty)
                {
                    ret = "-1";
                }

                if (ret == "0")
                    ret = String.Empty;
            }
            else
                if (!String.IsNullOrEmpty(uzelFiders))
                    ret = uzelFiders;
            // A "-1" result means no feeder is allowed.
            return ret;
        }
        /* Список всех фидеров в разрешенных узлах */
        public string getAllowedFiderNodes(DM dm)
        {
            // An empty node list or one containing "0" means every node, returned as "0".
            // Otherwise the result gathers the FIDER, LINK and CALCDATA nodes under each node;
            // UNION removes duplicates only within one node's query.
            if (String.IsNullOrEmpty(UzelList) || MainVar.FindInList(UzelList, "0"))
                return "0";

            return String.Join(",", UzelList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .SelectMany(x => dm.ExecQryNE(@"
SELECT * FROM {0}fgetnodenodesid({1}, 'FIDER')
UNION
SELECT * FROM {0}fgetnodenodesid({1}, 'LINK')
UNION
SELECT * FROM {0}fgetnodenodesid({1}, 'CALCDATA')
                ", MainVar.FuncPrefix, x).Rows.Cast<DataRow>().Select(r => r["id"].ToString())).ToArray());
        }
        /* Признак наличия полного доступа */
        public bool IsAll(UserAccessListType listType)
        {
            // Without ecRole every list counts as full.
            if (!useEcRole) return true;
            string fullList;
            switch (listType)
            {
                case UserAccessListType.Uzel: fullList = UzelList; break;
                case UserAccessListType.Func: fullList = FuncList; break;
                case UserAccessListType.Scheme: fullList = SchList; break;
                case UserAccessListType.Group: fullList = GrpList; break;
                case UserAccessListType.Fider: fullList = FidList; break;
                case UserAccessListType.Report: fullList = RepList; break;
                case UserAccessListType.Maket: fullList = MaketList; break;
                case UserAccessListType.Transport: fullList = TransportList; break;
                // Unknown list types are never full.
                default: return false;
            }
            // A list counts as full when it contains "0" or is blank.
            return MainVar.FindInList(fullList, "0") || String.IsNullOrEmpty(fullList.Trim());
        }
        public bool IsFullAccessFiders
        {
            get
            {
                // Requires full access to both nodes and feeders.
                return !useEcRole || IsAll(UserAccessListType.Uzel) && IsAll(UserAccessListType.Fider);
            }
        }
    }
}

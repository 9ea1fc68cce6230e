/*
 * Keeps a mail task's list of fiders, groups and nodes in ms_mailfiders, reads back the fiders
 * waiting to be sent, and loads transport settings from ms_transport. Every query is built as text
 * and run through the dm helpers (ExecQryNE, ExecCommand, GetStrObjectList, Exists). Id arguments
 * that arrive as strings are first normalised by TryFormatId, so only parsed integer text is
 * spliced into the SQL. GetWaitingFidersList turns each task row into one or more entries by
 * testing it against direction and quadrant masks. GetTransportBy decodes the combine_bitmap
 * column into transport type and boolean options, and the other transport getters wrap it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ARM;
using System.Net;

namespace Common
{
    internal partial class dbManager
    {
        /// <summary>
        /// Builds a list of fider ids from two optional filters and returns the list text. A
        /// meterSubtypeId of "-1" means no subtype filter. A pollType of -1 means no poll filter, 0
        /// runs the poll query with "1", and any other value runs it with "0". If neither filter
        /// applies, the result is "-1".
        /// </summary>
        public string GetFilterFiders(string meterSubtypeId, int pollType)
        {
            // Turns list text into ints and drops entries that do not parse, using int.MinValue as
            // the marker; a literal int.MinValue entry is dropped too.
            IEnumerable<int> StrToList(string lst)
            {
                return lst.SplitRemoveEmpty(",").Select(id => { int i;
                return int.TryParse(id.Trim(), out i) ? i : int.MinValue; })
                .Where(i => i != int.MinValue);
            }
            
            // Unions fiders found through three join paths: port description, USPD make-up, and
            // fider links under PORT nodes of t_reqtree. {0} is compared with the meter isActive
            // flag in all three branches, and in the first branch also with the port's active
            // flag.
            string pollFilterQuery = @"select distinct idFiders from ( 
                     (select distinct f.idFiders  
                     from t_Fiders f, t_PortDescr p, t_ports p1, t_Schet s, sp_TypeSchet t  
                     where f.idFiders=p.idFiders  and s.idFiders=f.idFiders and s.idTypeSchet=t.idtypeSchet   and p.idports =p1.idports   
                     and t.SchetMode in (1,2) and  (s.isActive={0} or p1.active = {0}) )    
                     union all    
                     (select f.idFiders
                     from t_schet s, t_sostavuspd su, t_systemuspd u, sp_typeschet t,sp_UserTypeSchet ut, t_fiders f   
                     where  u.iduspd=su.iduspd and su.idfiders=s.idfiders and  s.idtypeschet=t.idtypeschet  
		     and s.idSubTypeSchet=ut.idSubtype and s.idfiders=f.idfiders  and s.isActive={0}  )   
                     union all    
                     (select f.idFiders 
                     from t_schet s, sp_typeschet t,sp_UserTypeSchet ut, t_fiders f,      
                     t_FiderLink l, t_reqtree tf1 join t_reqtree tf2 on tf1.idnode=tf2.parentref    
                     where s.idfiders=l.idSlave and l.idMaster=tf2.objref  and tf1.typenode='PORT'   and s.idtypeschet=t.idtypeschet 
		     and s.idSubTypeSchet=ut.idSubtype and s.idfiders=f.idfiders and s.isActive={0})
) as t";

            
            // The subtype ids are cleaned by FormatIdList before they reach the IN clause; for
            // example " 3,x,07" becomes "3, 7".
            string meterSubtypeFilterString = meterSubtypeId != "-1"
                ? dm.GetStrObjectList("SELECT f.idfiders FROM t_fiders f, t_schet s, sp_usertypeschet t WHERE f.idfiders = s.idfiders AND s.idsubtypeschet = t.idsubtype AND t.idsubtype in ({0})", FormatIdList(meterSubtypeId))
                : "-1";
            string pollTypeFilterString = pollType == 0?
                dm.GetStrObjectList(pollFilterQuery, "1")
                : pollType == -1 ? "-1" : dm.GetStrObjectList(pollFilterQuery, "0");

            // With both filters present, only ids in both lists are kept. For example, "5,7,9" and
            // "7, 9, 11" give "7, 9". An empty intersection gives an empty string, not "-1".
            if (meterSubtypeFilterString != "-1" & pollTypeFilterString != "-1")
            {
                meterSubtypeFilterString =
                    string.Join(", ", 
                        StrToList(meterSubtypeFilterString).Intersect(
                            StrToList(pollTypeFilterString)));
            }
            // The lookup text is "-1" even though a subtype was requested; the result becomes "-2"
            // here and in the next branch, so the poll filter does not matter in that case.
            if (meterSubtypeFilterString == "-1" & meterSubtypeId != "-1" & pollTypeFilterString != "-1"){
                meterSubtypeFilterString = "-2";
            }
            if (meterSubtypeFilterString == "-1" & meterSubtypeId != "-1" & pollTypeFilterString == "-1"){
                meterSubtypeFilterString = "-2";
            }
            // Only the poll filter applies, so its list is returned as it is.
            if (meterSubtypeFilterString == "-1" & meterSubtypeId == "-1" & pollTypeFilterString != "-1"){
                meterSubtypeFilterString = pollTypeFilterString;
            }

            return meterSubtypeFilterString;
        }

        /// <summary>
        /// Reads the task's fider rows and expands them into waiting entries. Returns null when the
        /// query yields no table. Paradox mode resolves each meter through the fgetidschet function
        /// for the given date and joins the billing serial. Other modes read only the 'F' rows,
        /// with a blank billing serial and a serial of 0.
        /// </summary>
        public List<SWaitingFider> GetWaitingFidersList(int taskId, DirectionMask drMask, QuadrantMask qMask, DBProcessTypeEnum typeProcessData, DateTime date)
        {
            string query = string.Format(typeProcessData == DBProcessTypeEnum.Paradox
                ? @"
SELECT codeinmaket, direction, draplus, draminus, drrplus, drrminus, qrone, qrtwo, qrthree, qrfour, f.idtypefider, bs.val as serialnumbill, sc.serial as serial
FROM
(
	SELECT {0}fgetidschet(subelement_id, {1}) as idschet, codeinmaket, subelement_id, direction, draplus, draminus, drrplus, drrminus, qrone, qrtwo, qrthree, qrfour
	FROM ms_mailfiders mf
	WHERE mf.idtask = {2}
) as m1, t_fiders f, t_schet as sc
LEFT JOIN (SELECT idschet, val FROM t_schetparam WHERE paramname = 'BILLING_SERIAL') bs ON bs.idschet = sc.idschet
WHERE m1.idschet = sc.idschet AND f.idfiders = m1.subelement_id"
                : @"
SELECT codeinmaket, direction, draplus, draminus, drrplus, drrminus, qrone, qrtwo, qrthree, qrfour, f.idtypefider, '' serialnumbill, 0 as serial
FROM ms_mailfiders m
LEFT JOIN (SELECT idfiders, idtypefider FROM t_fiders) f ON (f.idfiders = m.subelement_id)
WHERE idtask = {2} AND subelement_type = 'F'", MainVar.FuncPrefix, MainVar.StrToDateFormat(date.ToString(MainVar.cDT)), taskId);

            var result = dm.ExecQryNE(query);
            if (result == null)
            {
                return null;
            }
            
            return result.Rows
                .Cast<DataRow>()
                .SelectMany(r =>
            {
                // The serial is the billing serial when that text parses as a long; otherwise it
                // is the serial column, so the non-Paradox query always falls back to 0.
                var wFid = new SWaitingFider(
                    r["codeinmaket"].ToString(),
                    GetInt(r["direction"]),
                    GetInt(r["idtypefider"]),
                    long.TryParse(r["serialnumbill"]?.ToString(), out var ser)
                        ? ser
                        : Convert.ToInt64(r["serial"])
                );

                // Heat data ignores all masks and yields exactly one entry per row.
                if (typeProcessData == DBProcessTypeEnum.Heat)
                {
                    return new[]{wFid};
                }
                
                // Direction 0 means the row names no single direction, so it is tried against all
                // four directions and all four quadrants, giving up to eight entries.
                if (wFid.Direction == 0)
                {
                    var direction = new[] { "draplus", "draminus", "drrplus", "drrminus" }
                        .Select(d => r[d] != null ? Convert.ToInt32(r[d]) : 0).ToList();
                    // The row's own direction flags are used only when at least one is non-zero.
                    // Otherwise the caller's drMask applies. For example, draplus=1 with the rest
                    // 0 gives a mask with only DrAPlus set.
                    var directionNew = direction.Any(d => d != 0)
                        ? new DirectionMask
                        {
                            DrAPlus = direction[0],
                            DrAMinus = direction[1],
                            DrRPlus = direction[2],
                            DrRMinus = direction[3]                                
                        }
                        : drMask;
                    
                    var quadrant = new[] { "qrone", "qrtwo", "qrthree", "qrfour" }
                        .Select(q => r[q] != null ? Convert.ToInt32(r[q]) : 0).ToList();
                    // The quadrant choice follows the same rule: row values if any is non-zero,
                    // otherwise the qMask argument.
                    var quadrantNew = quadrant.Any(q => q != 0)
                        ? new QuadrantMask
                        {
                            ROne = quadrant[0],
                            RTwo = quadrant[1],
                            RThree = quadrant[2],
                            RFour = quadrant[3]                                
                        }
                        : qMask;

                    // Directions 1 to 4 are tested through MaskDirection, and their negatives -1
                    // to -4 through MaskQuadrant. Because the entry is a value type, each Add
                    // stores a copy holding the Direction left after the ref call, so later
                    // changes to wFid do not alter entries already added.
                    return Enumerable.Range(1, 4).SelectMany(dr =>
                    {
                        var valuesList = new List<SWaitingFider?>();
                        wFid.Direction = dr;
                        valuesList.Add(MaskDirection(directionNew, ref wFid.Direction)
                            ? wFid : (SWaitingFider?) null);
                        wFid.Direction = -dr;
                        valuesList.Add(MaskQuadrant(quadrantNew, ref wFid.Direction)
                            ? wFid : (SWaitingFider?) null);
                        return valuesList.Where(f => f.HasValue).Select(f => f.Value);
                    });
                }
                
                // A row with a set direction is kept only if MaskDirection accepts it with the
                // caller's mask. Otherwise it adds nothing to the list.
                if (!MaskDirection(drMask, ref wFid.Direction))
                {
                    return new SWaitingFider[]{};
                }

                return new[] {wFid};
            })
            .ToList();
        }

        /// <summary>
        /// Lists the groups in gr_descr that are not accepted for the task. When role-based access
        /// is on, the user's group list is non-empty and it does not contain "0", only the user's
        /// groups are considered.
        /// </summary>
        public string GetRejectedGroups(int taskId)
        {
            string query =
                $"SELECT idgr FROM gr_descr WHERE idgr not in (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {taskId} AND subelement_type = 'G')" +
                (MainVar.UserInfo.useEcRole && !MainVar.FindInList(MainVar.UserInfo.GrpList, "0") && MainVar.UserInfo.GrpList.Trim().Length > 0
                    ? $" AND idgr in ({MainVar.UserInfo.GrpList})"
                    : string.Empty);
            return dm.GetStrObjectList(query);
        }

        /// <summary>
        /// Parses the text as an invariant-culture long and writes back its canonical digits. For
        /// example, " 0042 " gives "42". Null or non-numeric text yields false with a null value,
        /// and every caller then returns false without touching the database.
        /// </summary>
        private static bool TryFormatId(string id, out string value)
        {
            value = long.TryParse(id?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v)
                ? v.ToString(CultureInfo.InvariantCulture)
                : null;
            return value != null;
        }

        /// <summary>
        /// Splits on commas, keeps only entries that TryFormatId accepts and joins them with ", ".
        /// Null input gives an empty string.
        /// </summary>
        private static string FormatIdList(string ids)
        {
            return string.Join(", ", (ids ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => TryFormatId(id, out var v) ? v : null)
                .Where(id => id != null));
        }

        /// <summary>
        /// Adds a fider to the task only when it has a FIDER or CALCDATA node in t_conftree. The
        /// node's sortnum, cast to text (varchar2(20) on ORA, varchar elsewhere), becomes
        /// codeinmaket. The sortnum column is written only when sortNum is given.
        /// </summary>
        public bool FiderAccept(int taskId, string fiderId, int? sortNum = null)
        {
            if (!TryFormatId(fiderId, out fiderId))
            {
                return false;
            }
            var query = string.Format(
                sortNum == null
                    ? @"INSERT INTO ms_mailfiders (idtask, subelement_id, codeinmaket, subelement_type)
SELECT {0}, {1}, CAST(tct.sortnum as varchar{2}) as sortnum, 'F' FROM t_fiders tf, t_conftree tct WHERE tf.idfiders = {1} AND tf.idfiders = tct.objref AND typedenom in ('FIDER', 'CALCDATA')"
                    : @"INSERT INTO ms_mailfiders (idtask, subelement_id, codeinmaket, subelement_type, sortnum)
SELECT {0}, {1}, CAST(tct.sortnum as varchar{2}) as sortnum, 'F', {3} FROM t_fiders tf, t_conftree tct WHERE tf.idfiders = {1} AND tf.idfiders = tct.objref AND typedenom in ('FIDER', 'CALCDATA')",
                taskId, fiderId, MainVar.cDB_TYPE == "ORA" ? "2(20)" : string.Empty, sortNum);
            return dm.ExecCommand(query);
        }
        
        /// <summary>
        /// Same insert, but it also stores the suffix flag as 1 or 0 and always writes sortNum. The
        /// first ExecCommand argument is true for every database type except PG.
        /// </summary>
        public bool FiderAccept(int inTaskID, string inFiderID, int sortNum, bool useSufix)
        {
            if (!TryFormatId(inFiderID, out inFiderID))
            {
                return false;
            }
            return dm.ExecCommand(MainVar.cDB_TYPE != "PG",
                @"
INSERT INTO ms_mailfiders (idtask, subelement_id, codeinmaket, subelement_type, usesufix, sortnum)
SELECT {0}, {1}, CAST(tct.sortnum as varchar{2}) as sortnum, 'F', {3}, {4}
FROM t_fiders tf, t_conftree tct
WHERE tf.idFiders = {1} AND tf.idfiders = tct.objref AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')",
                inTaskID, inFiderID, MainVar.cDB_TYPE == "ORA" ? "2(20)" : string.Empty, useSufix ? 1 : 0,
                sortNum);
        }
        

        /// <summary>
        /// Removes only the fider row; group and node rows with the same id in this task are kept,
        /// because of the 'F' type filter.
        /// </summary>
        public bool FiderReject(int taskId, string fiderId)
        {
            if (!TryFormatId(fiderId, out fiderId))
            {
                return false;
            }
            return dm.ExecCommand(
                "DELETE FROM ms_mailfiders WHERE idtask = {0} AND subelement_id = {1} AND subelement_type = 'F'", taskId, fiderId);
        }

        /// <summary>
        /// A group row uses its own id, quoted, as its codeinmaket.
        /// </summary>
        public bool GroupAccept(int taskId, string groupId)
        {
            if (!TryFormatId(groupId, out groupId))
            {
                return false;
            }
            return dm.ExecCommand(
                "INSERT INTO ms_mailfiders (idtask, subelement_id, codeinmaket, subelement_type) VALUES ({0}, {1}, '{1}', 'G')", taskId, groupId);
        }

        public bool GroupReject(int taskId, string groupId)
        {
            if (!TryFormatId(groupId, out groupId))
            {
                return false;
            }
            return dm.ExecCommand(
                "DELETE FROM ms_mailfiders WHERE idtask = {0} AND subelement_id = {1} AND subelement_type = 'G'", taskId, groupId);
        }
            
        /// <summary>
        /// Node rows carry an empty codeinmaket and take the given sort number.
        /// </summary>
        public bool NodeAccept(int taskId, int nodeId, int sortNum)
        {
            return dm.ExecCommand(
                "INSERT INTO ms_mailfiders (idtask, subelement_id, codeinmaket, subelement_type, sortnum) VALUES ({0}, {1}, '', 'N', {2})",
                taskId, nodeId, sortNum);
        }

        public bool NodeReject(int taskId, int nodeId)
        {
            return dm.ExecCommand(
                "DELETE FROM ms_mailfiders WHERE idtask = {0} AND subelement_id = {1} AND subelement_type = 'N'", taskId, nodeId);
        }

        /// <summary>
        /// Single quotes in the new code are doubled before the code is placed inside the quoted
        /// SQL literal. isFider picks row type 'F', otherwise 'G'.
        /// </summary>
        public bool CodeInMaketChange(int taskId, bool isFider, string id, string newCode)
        {
            if (!TryFormatId(id, out id))
            {
                return false;
            }
            return dm.ExecCommand(
                "UPDATE ms_mailfiders SET codeinmaket = '{0}' WHERE idtask = {1} AND subelement_id = {2} AND subelement_type = '{3}'",
                newCode?.Replace("'", "''"), taskId, id, isFider ? "F" : "G");
        }
        
        /// <summary>
        /// Copies every row of fromTaskId, including masks, suffix flag and sort numbers, into
        /// toTaskId; note the argument order in the format call. Rows already in the target task
        /// are left as they are.
        /// </summary>
        public bool CopyFidersGroups(int fromTaskId, int toTaskId)
        {
            return dm.ExecCommand(@"
INSERT INTO ms_mailfiders (idtask, subelement_id, codeinmaket, subelement_type, direction, draplus, draminus, drrplus, drrminus, qrone, qrtwo, qrthree, qrfour, usesufix, sortnum)
SELECT {0}, subelement_id, codeinmaket, subelement_type, direction, draplus, draminus, drrplus, drrminus, qrone, qrtwo, qrthree, qrfour, usesufix, sortnum
FROM ms_mailfiders WHERE idtask = {1}", toTaskId, fromTaskId);
        }

        /// <summary>
        /// True when another element of the task already uses newCode. The comparison is by
        /// subelement_id only, whatever the row type. An id that cannot be parsed also yields
        /// false.
        /// </summary>
        public bool CodeInMaketDuplicationCheck(int taskId, string id, string newCode)
        {
            if (!TryFormatId(id, out id))
            {
                return false;
            }
            return dm.Exists(
                "SELECT 1 FROM ms_mailfiders WHERE idtask = {0} AND subelement_id <> {1} AND codeinmaket = '{2}'",
                taskId, id, newCode?.Replace("'", "''"));
        }

        /// <summary>
        /// The sort number is written as a quoted, quote-escaped string, and the element type char
        /// is used directly as the row type.
        /// </summary>
        public bool ObjectSortnumChange(int inTaskID, string inFiderID, char inElemType, string inSortNum)
        {
            if (!TryFormatId(inFiderID, out inFiderID))
            {
                return false;
            }
            return dm.ExecCommand(
            "update ms_mailfiders set sortnum = '{0}' where idtask = {1} and subelement_id = {2} and subelement_type = '{3}'",
            inSortNum?.Replace("'", "''"), inTaskID, inFiderID, inElemType);
        }
        
        /// <summary>
        /// Maps each fider whose codeinmaket is in codesInMaket to its direction mask. In Paradox
        /// mode the key is the billing serial, or the serial when that is empty; otherwise the key
        /// is codeinmaket. If any key repeats, the repeated keys are joined into errorCodeInMaket
        /// and null is returned. If no fider info is available, an empty dictionary is returned.
        /// </summary>
        public Dictionary<string, DirectionMask> GetFiderDrMaskByCodeInMaket(int inTaskID, DateTime inDate, List<string> codesInMaket, bool isParadoxMaket, out string errorCodeInMaket)
        {
            errorCodeInMaket = string.Empty;
            var localFinders = GetFidersInfoByTask(inTaskID, inDate, false);
            var fidersGrByCode = localFinders?
                .Where(f => codesInMaket.Contains(f.CodeInMaket))
                .Select(f => new { Key = isParadoxMaket ? !string.IsNullOrEmpty(f.SerialBil) ? f.SerialBil: f.Serial : f.CodeInMaket, Val = f.DrMask })
                .ToLookup(f => f.Key);
            
            // For example, two fiders that share billing serial "123" make that key's group count
            // 2, so the method reports it and returns no map.
            if (fidersGrByCode != null && fidersGrByCode.Any(gr => gr.Count() > 1))
            {
                errorCodeInMaket = string.Join(", ", fidersGrByCode.Where(gr => gr.Count() > 1).Select(gr => gr.Key.Qt()));
                return null;
            }
            return localFinders == null ? new Dictionary<string, DirectionMask>() : fidersGrByCode.ToDictionary(f => f.Key, f => f.First().Val);
        }
        
        /// <summary>
        /// Uses the same key choice as the direction variant, but with no duplicate check: a
        /// repeated key makes ToDictionary throw ArgumentException.
        /// </summary>
        public Dictionary<string, QuadrantMask> GetFiderSQuadrantByCodeInMaket(int inTaskID, DateTime inDate, List<string> codesInMaket, bool isParadoxMaket)
        {
            var localFinders = GetFidersInfoByTask(inTaskID, inDate, false);

            return localFinders == null ? new Dictionary<string, QuadrantMask>()
                : localFinders
                .Where(f => codesInMaket.Contains(f.CodeInMaket))
                .ToDictionary(f => isParadoxMaket ? !string.IsNullOrEmpty(f.SerialBil) ? f.SerialBil: f.Serial : f.CodeInMaket, f => f.Quadrant);
        }
        
        /// <summary>
        /// Keyed by fider id, so the task's fider info must not repeat an id, or ToDictionary
        /// throws.
        /// </summary>
        public Dictionary<int, QuadrantMask> GetFiderSQuadrantByTaskId(int inTaskID, DateTime inDate)
        {
            var localFinders = GetFidersInfoByTask(inTaskID, inDate, false);
            return localFinders == null ? new Dictionary<int, QuadrantMask>()
                : localFinders.ToDictionary(f => f.FiderId, f => f.Quadrant);
        }

        /// <summary>
        /// Tests whether any bit of field is set. For example, bitmap 6 with field 4 gives true.
        /// </summary>
        private static bool GetCBValue(int combineBitmap, int field)
        {
            return (combineBitmap & field) > 0;
        }

        /// <summary>
        /// Sets or clears the field bits. For example, bitmap 6, field 4 and false give 2, while
        /// bitmap 2, field 4 and true give 6.
        /// </summary>
        private static int SetCBValue(int combineBitmap, int field, bool value)
        {
            if (value)
            {
                return combineBitmap | field;
            }
            
            return combineBitmap &= ~field;
        }
        
        /// <summary>
        /// Loads ms_transport rows that match sqlWhere, in idtransport order, as transport
        /// settings. Returns null, not an empty list, when nothing matches. For role-restricted
        /// users whose transport list is set and does not contain "0", only their transports are
        /// read.
        /// </summary>
        public List<STransportInfo> GetTransportBy(string sqlWhere)
        {
            var returnedList = new List<STransportInfo>();

            string whereTransportList = "1 = 1";
            if (MainVar.UserInfo.useEcRole &&
                !string.IsNullOrEmpty(MainVar.UserInfo.TransportList) &&
                !MainVar.FindInList(MainVar.UserInfo.TransportList, "0"))
            { 
                whereTransportList = $@"idtransport in ({MainVar.UserInfo.TransportList})";
            }

            var queryResult = dm.ExecQryNE(
                @"SELECT * FROM ms_transport WHERE {0} AND {1} ORDER BY idtransport",
                whereTransportList, sqlWhere);
            if (queryResult == null || queryResult.Rows.Count == 0)
            {
                return null;
            }

            foreach (DataRow row in queryResult.Rows)
            {
                var combineBmp = GetInt(row["combine_bitmap"]);
                // An address like "X:host" splits into POP3 type 'X' and address "host". Plain
                // "host" gives type 'P' and the whole text as the address.
                var pop3Addr = row["email_pop3_addres"].ToString().Split(':');

                // Transport type bits are tested in a fixed order, FTP (4), WEB (2), EMAIL (1),
                // UPPD, NetworkFolder, REST, with INTERNAL as the fallback. So a bitmap of 5 is
                // read as FTP, not EMAIL. Direction is receiving only when the text starts with
                // 'I' or 'i'; anything else, including empty text, means sending.
                var info = new STransportInfo
                {
                    TransportId = GetInt(row["idtransport"]),
                    TransportName = row["transportname"].ToString(),
                    TransportType = GetCBValue(combineBmp, 4) ? TransportType.FTP :
                        GetCBValue(combineBmp, 2) ? TransportType.WEB :
                        GetCBValue(combineBmp, 1) ? TransportType.EMAIL : 
                        GetCBValue(combineBmp, 4096) ? TransportType.UPPD :
                        GetCBValue(combineBmp, 16384) ? TransportType.NetworkFolder :
                        GetCBValue(combineBmp, 32768) ? TransportType.REST :
                        TransportType.INTERNAL,
                    Direction = row["direction"]?.ToString().ToUpper().FirstOrDefault() == 'I' ? 
                        TransferDirections.RECEIVING : TransferDirections.SENDING,
                    EmailSender = row["email_sender"].ToString(),
                    EmailInBody = GetCBValue(combineBmp, 64),
                    EmailCodepage = GetInt(row["email_codepage"]),
                    EmailUUEncode = GetCBValue(combineBmp, 1024),
                    EmailPOP3Type = pop3Addr.Length > 1 ? pop3Addr[0][0] : 'P',
                    EmailPOP3Address = pop3Addr.Length > 1 ? pop3Addr[1] : pop3Addr[0],
                    EmailPOP3Port = GetInt(row["email_pop3_port"]),
                    EmailPOP3SecureOptions = IsSecureOptions
                                             ? GetInt(row["email_pop3_secure_options"])
                                             : GetCBValue(combineBmp, 256) ? 2 : 0,
                    EmailPOP3Login = row["email_pop3_login"].ToString(),
                    EmailPOP3Password = row["email_pop3_passwd"].ToString(),
                    EmailPOP3SMTPSamePassword = GetCBValue(combineBmp, 8),
                    EmailDelAfterRead = GetCBValue(combineBmp, 8192),
                    
                    EmailSMTPAddress = row["email_smtp_addres"].ToString(),
                    EmailSMTPPort = GetInt(row["email_smtp_port"]),
                    EmailSMTPSecureOptions = IsSecureOptions
                                             ? GetInt(row["email_smtp_secure_options"])
                                             : GetCBValue(combineBmp, 16) ? 2 : 0,
                    EmailSMTPLogin = row["email_smtp_login"].ToString(),
                    EmailSMTPPassword = row["email_smtp_passwd"].ToString(),
                    EmailSMTPADDomen = row["email_smtp_ad_domen"].ToString(),
                    EmailOldSendingType = GetCBValue(combineBmp, 512),
                    EmailSMTPAuthType = GetInt(row["email_smtp_auth_type"]),
                    
                    EmailProxyEnable = GetCBValue(combineBmp, 32),
                    EmailProxyAddress = row["email_proxy_addr"].ToString(),
                    EmailProxyPort = GetInt(row["email_proxy_port"]),
                    EmailProxyLogin = row["email_proxy_login"].ToString(),
                    EmailProxyPassword = row["email_proxy_passwd"].ToString(),
                    
                    FTPConnectionString = row["savefile_path"].ToString(),
                    FTPType = (FTPType)GetInt(row["savefile_typeftp"]),

                    UPPDServerAddress = row["uppd_server_addr"].ToString(),
                    UPPDServerPort = GetInt(row["uppd_server_port"]),
                    UPPDUser = row["uppd_user"].ToString(),
                    UPPDPassword = row["uppd_password"].ToString(),

                    WebMethod = row["web_method"].ToString(),
                    WebContentType = row["web_content_type"].ToString(),
                    WebUrl = row["web_url"].ToString(),
                    WebAuthType = (WebAuthorizationType) Convert.ToByte(row["web_auth_type"]),
                    WebUser = row["web_user"].ToString(),
                    WebPassword = row["web_password"].ToString(),
                    WebResponseOk = row["web_response_ok"].ToString(),
                    WebResponseFail = row["web_response_fail"].ToString(),
                    WebErrorTag = row["web_error_tag"].ToString(),

                    Periodity = GetInt(row["periodity"]),
                    WeekSchedule = GetInt(row["week_schedule"]),
                    IntervalStart = row["connection_start"].ToString(),
                    IntervalFinish = row["connection_finish"].ToString(),
                    RetryNumber = GetInt(row["retry_number"]),
                    Continuously = GetCBValue(combineBmp, 128),
                    SendToFirstSuccess = GetCBValue(combineBmp, 2048),
                    InboxPath = row["inbox"].ToString(),
                    OutboxPath = row["outbox"].ToString(),

                    MailerSector = GetInt(row["idsector"])

                };

                // The signing columns are read only when IsSignTrFields is set, so the other rows
                // keep the defaults for those fields.
                if (IsSignTrFields)
                {
                    info.WebUseSign = Convert.ToInt16(row["web_usesign"]) > 0;
                    info.WebSignId = GetInt(row["web_idsign"]);
                }

                // For email transports, the OAuth2 tenant ID and UPN are parsed out of the WebUrl
                // column text. This happens when the secure option for the transport's direction
                // selects Microsoft 365 OAuth2, or when either the SMTP or POP3 option selects
                // Google OAuth2.
                if ((int)info.TransportType == (int)TransportType.EMAIL)
                {
                    if ((TransferDirections.SENDING == info.Direction &&
                         (int)SecureMailOptions.SocketOptionsAutoDetectWithOAuth2Microsoft365 == info.EmailSMTPSecureOptions) ||
                        (int)SecureMailOptions.SocketOptionsAutoDetectWithOAuth2Google == info.EmailSMTPSecureOptions ||
                        (TransferDirections.RECEIVING == info.Direction &&
                         (int)SecureMailOptions.SocketOptionsAutoDetectWithOAuth2Microsoft365 == info.EmailPOP3SecureOptions) ||
                        (int)SecureMailOptions.SocketOptionsAutoDetectWithOAuth2Google == info.EmailPOP3SecureOptions)
                    {
                        OAuth2TenantIDUPNDecompose(info.TransportId, info.WebUrl,
                            out info.EmailOAuth2TenantID, out info.EmailOAuth2UPN);
                    }
                }

                returnedList.Add(info);
            }

            return returnedList;
        }

        /// <summary>
        /// Builds the text that OAuth2TenantIDUPNDecompose reads back. For example, tenant "abc"
        /// and UPN "u1" give "OAuth2TenantID=abc OAuth2UPN=u1".
        /// </summary>
        public string OAuth2TenantIDUPNCombine(in string TenantID, in string UPN) => $"OAuth2TenantID={TenantID} OAuth2UPN={UPN}";
        /// <summary>
        /// The UPN is everything after "OAuth2UPN=". The tenant length is that marker's index minus
        /// 16, so the tenant marker must start the string. For "OAuth2TenantID=abc OAuth2UPN=u1",
        /// the marker index is 19, giving tenant "abc" and UPN "u1". Null input, or a missing UPN
        /// marker (the length goes negative), ends in the catch: the transport id is logged and
        /// both outputs are set to null.
        /// </summary>
        public void OAuth2TenantIDUPNDecompose(int TransportId, in string RawString, out string TenantID, out string UPN)
        {
            try
            {
                UPN = RawString.Substring(RawString.IndexOf("OAuth2UPN=") + 10);
                TenantID = RawString.Substring(RawString.IndexOf("OAuth2TenantID=") + 15, RawString.IndexOf("OAuth2UPN=") - 15 - 1);
            }
            catch
            {
                WWErrors.ToConsole(1, TransportId, ARM.Properties.CommonResource.logDataNullFider);
                TenantID = null;
                UPN = null;
            }
        }
        /// <summary>
        /// Returns the transport id stored on the task row through GetNumberNE.
        /// </summary>
        public int GetTransportByTaskId(int taskId)
        {
            return dm.GetNumberNE(
                "select idtransport from ms_tasks where idtask = {0}", taskId);
        }

        /// <summary>
        /// Reads the schedule fields of the transports in this mailer's configured sector, ordered
        /// by direction. Here only direction text that is exactly "O" means sending; any other
        /// value means receiving.
        /// </summary>
        public List<STransportPeriodity> GetTransportPeriodity()
        {
            string sector = $@"idsector = {Config.Instance.MailerSector}";
            string query =
                $@"
SELECT idtransport, periodity, week_schedule, retry_number, connection_start, connection_finish, combine_bitmap, direction
FROM ms_transport
WHERE {sector}
ORDER BY direction";
            var queryResult = dmExecQryNE(query);
            if (queryResult == null)
            {
                return null;
            }
            var list = queryResult.Rows
                .Cast<DataRow>()
                .Select(r => new STransportPeriodity
                {
                    TransportId = GetInt(r["idtransport"]),
                    Periodity = GetInt(r["periodity"]),
                    WeekSchedule = GetInt(r["week_schedule"]),
                    RetryNumber = GetInt(r["retry_number"]),
                    IntervalStart = r["connection_start"].ToString(),
                    IntervalFinish = r["connection_finish"].ToString(),
                    Continuously = GetCBValue(GetInt(r["combine_bitmap"]), 128),
                    SendToFirstSuccess = GetCBValue(GetInt(r["combine_bitmap"]), 2048),
                    Direction = (TransferDirections)(r["direction"].ToString() == "O" ? (int)TransferDirections.SENDING : (int)TransferDirections.RECEIVING)
                });

            return list.ToList();
        }

        /// <summary>
        /// Parses any value's text as an int, with defaultVal on failure. For example, null or
        /// DBNull gives 0, "12" gives 12, and "1.5" gives the default.
        /// </summary>
        public static int GetInt(object objStr, int defaultVal=0)
        {
            return int.TryParse(objStr?.ToString(), out var val) ? val : defaultVal;
        }

        /// <summary>
        /// True only for text that parses to exactly 1. Unlike GetInt, it calls ToString directly,
        /// so the argument must not be null.
        /// </summary>
        private static bool GetBool(object objStr)
        {
            return int.TryParse(objStr.ToString(), out var result) && result == 1;
        }

        public List<STransportInfo> GetTransports()
        {
            return GetTransportBy("1 = 1");
        }

        /// <summary>
        /// No matching row yields the default value, whose TransportId of 0 is what
        /// GetTransportNullable tests.
        /// </summary>
        public STransportInfo GetTransportRecord(int transportId)
        {
            var list = GetTransportBy($@"idtransport = {transportId}");
            return list == null ? default : list[0];
        }

        /// <summary>
        /// Any id of zero or below, including the default from a missing transport, becomes null.
        /// </summary>
        public STransportInfo? GetTransportNullable(int transportId)
        {
            var transport = GetTransportRecord(transportId);
            return transport.TransportId <= 0 ? (STransportInfo?) null : transport;
        }
        
        /// <summary>
        /// Inserts a bare transport row with connection_finish '23:59' and the id returned by
        /// dm.GetMaxInt for idtransport.
        /// </summary>
        public bool TranspportAccept()
        {
            return dm.ExecCommand(
                "INSERT INTO ms_transport (idtransport, connection_finish) VALUES ({0}, '23:59')",
                dm.GetMaxInt("idtransport", "ms_transport"));
        }
    }
}

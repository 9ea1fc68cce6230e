/*
 * Handles fider-level work in dbManager. ProcessAcceptedData recalculates archive and reading data
 * for a list of fiders after their data is accepted, then runs scripts. GetFidersInfoByTask reads
 * task parameters to choose one of several SQL query shapes, maps each row to a FiderInfo, and
 * adds grouping data taken from the configuration tree. The two tail methods sum 30-minute data in
 * d_gr30 from a starting date and return the part that rounding removes. IsUseMsArchiveData caches
 * a system parameter in _useMSArchive, and both setArchivDataGPRequest overloads return empty text
 * when that parameter is off.
 */
#region

using ARM;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using FiderAccTypes = ARM.MainVar.FiderAccTypes;
using MailRoundType = Common.ERoundType;
using EnergyUnits = Common.EnergyUnits;

#endregion

namespace Common
{
    internal partial class dbManager
    {
        /// <summary>
        /// Handles each fider in inFidersList on its own. The IS_FIXED parameter picks one of two
        /// branches. Both branches run the same three checks in the same order: the disable flag,
        /// then the meter's CALC_AUTOREAD setting, then whether a meter exists. Both branches end
        /// with ExecuteScripts.
        /// </summary>
        public void ProcessAcceptedData(ARM.DM threadDm, List<int> inFidersList,
            DateTime inStartDate, DateTime inFinishDate, int inTransport, DBProcessTypeEnum inDBUpdateType, bool disablePokazRecalc)
        {
            // A null threadDm falls back to the class-level dm. The per-fider lookups and the SQL
            // that comes back from Recalc run on this connection, but several Recalc calls below
            // take ARM.MainVar.localDM or dm directly.
            if (threadDm == null)
            {
                threadDm = dm;
            }
            // The start date is formatted once with cDT. Each query then converts it through
            // StrToDateFormat.
            var dateStr = inStartDate.ToString(ARM.MainVar.cDT);
            foreach (var fider in inFidersList)
            {
                // Looks up the meter id that applies to the fider on the start date. The value -1
                // leads to the errFiderNoMetter log in either branch.
                int idschet = threadDm.GetNumberNE("select {2}fGetidSchet(idfiders, {0}) from t_fiders where idfiders = {1}", MainVar.StrToDateFormat(dateStr), fider, ARM.MainVar.FuncPrefix);
                // Any value other than "0" turns the calculation on, and so does a missing
                // parameter: a null result is not equal to "0", so calcAutoPokaz is true.
                bool calcAutoPokaz = (threadDm.GetStringNE("select val from t_schetParam where idschet={0} and paramname='CALC_AUTOREAD'", idschet) != "0");

                var sqlStr = "select val from t_fidersparam where paramname ='IS_FIXED' and idFiders={0}";
                var dbResult = threadDm.GetStringNE(sqlStr, fider);


                // Only the exact string "1" counts as fixed. Null, empty or any other value goes
                // to the else branch.
                if ((dbResult != null) && (dbResult == "1"))
                {
                    // In the fixed branch the copy runs first, before any recalculation. It is not
                    // wrapped in try/catch, so an exception here leaves the method and skips the
                    // remaining fiders.
                    ARM.Recalc.CopyGrToGr30(false, ARM.MainVar.localDM, fider, inStartDate, inFinishDate);

                    if (disablePokazRecalc)
                    {
                        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logPokazRecalcDisabled, false, fider);
                    }
                    else if (!calcAutoPokaz)
                    {
                        WWErrors.ToConsole(1, inTransport, "В налаштуваннях лічильника вимкнено розрахунок показань (Fider={0})", false, fider);
                    }
                    else if (idschet != -1)
                    {
                        // In the fixed branch, recalculation happens only for the Graph and
                        // Paradox update types. For any other type, only the copy above and the
                        // scripts run.
                        if (inDBUpdateType == DBProcessTypeEnum.Graph || inDBUpdateType == DBProcessTypeEnum.Paradox)
                        {
                            WWErrors.ToConsole(3, inTransport, "Fixed Recalc.RecalcArchiveData() 1 Start Fider: " + fider, false, null);
                            // This RecalcArchiveData overload returns an object. A string result
                            // is logged as a message. An ArrayList result holds SQL statements,
                            // which are joined, wrapped in OraBegin/OraEnd and executed as one
                            // batch on threadDm.
                            var sqlcommand = ARM.Recalc.RecalcArchiveData(ARM.MainVar.localDM, idschet, fider, 0, inStartDate, 109, OBDERENLogs.ProcessType.MailServerDaily);
                            if (sqlcommand is string)
                            {
                                WWErrors.ToConsole(3, inTransport, sqlcommand.ToString(), false, null);
                            }
                            else if ((sqlcommand != null) && ((ArrayList)sqlcommand).Count > 0)
                            {
                                // ToArray(typeof(string)) requires every element of the list to be
                                // a string.
                                string[] massSql = (string[])((ArrayList)sqlcommand).ToArray(typeof(string));
                                threadDm.ExecCommand(false, ARM.MainVar.OraBegin + string.Join("; ", massSql) + ARM.MainVar.OraEnd);
                            }

                            WWErrors.ToConsole(3, inTransport, "Fixed Recalc.RecalcArchiveData() 2 Start Fider: " + fider, false, null);
                            // This is the same handling for the monthly process type. Here the
                            // statements are joined with ";" and no space.
                            sqlcommand = ARM.Recalc.RecalcArchiveData(ARM.MainVar.localDM, idschet, fider, 0, inStartDate, 109, OBDERENLogs.ProcessType.MailServerMonthly);
                            if (sqlcommand is string)
                            {
                                WWErrors.ToConsole(3, inTransport, sqlcommand.ToString(), false, null);
                            }
                            else if ((sqlcommand != null) && ((ArrayList)sqlcommand).Count > 0)
                            {
                                string[] massSql = (string[])((ArrayList)sqlcommand).ToArray(typeof(string));
                                threadDm.ExecCommand(false, ARM.MainVar.OraBegin + string.Join(";", massSql) + ARM.MainVar.OraEnd);
                            }

                            WWErrors.ToConsole(3, inTransport, "Fixed Recalc.RecalcPakazGr() 1 Start Fider: " + fider, false, null);
                            // RecalcPakazGr returns SQL text here. A null or empty result means
                            // nothing is executed.
                            var buf2 = ARM.Recalc.RecalcPakazGr(ARM.MainVar.localDM, idschet, fider, inStartDate, OBDERENLogs.ProcessType.MailServerDaily);
                            if (!string.IsNullOrEmpty(buf2))
                            {
                                threadDm.ExecCommand(false, buf2);
                            }

                            WWErrors.ToConsole(3, inTransport, "Fixed Recalc.RecalcPakazGr() 2 Start Fider:" + fider, false, null);
                            // This is the monthly counterpart of the daily readings recalculation
                            // above, and it runs on threadDm in the same way.
                            buf2 = ARM.Recalc.RecalcPakazGr(ARM.MainVar.localDM, idschet, fider, inStartDate, OBDERENLogs.ProcessType.MailServerMonthly);
                            if (!string.IsNullOrEmpty(buf2))
                            {
                                threadDm.ExecCommand(false, buf2);
                            }
                        }
                    }
                    else
                    {
                        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errFiderNoMetter, false, fider, inStartDate);
                    }
                }
                else
                {
                    if (disablePokazRecalc)
                    {
                        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logPokazRecalcDisabled, false, fider);
                    }
                    else if (!calcAutoPokaz)
                    {
                        WWErrors.ToConsole(1, inTransport, "В налаштуваннях лічильника вимкнено розрахунок показань (Fider={0})", false, fider);
                    }
                    else if (idschet != -1)
                    {
                        WWErrors.ToConsole(3, inTransport, "Recalc.RecalcArchiveData() Start Fider: " + fider, false);
                        // In the non-fixed branch, the overloads take dm and return nothing that
                        // is used here. Both the daily and the monthly process-type calls of the
                        // fixed branch are absent.
                        ARM.Recalc.RecalcArchiveData(dm, idschet, fider, 0, inStartDate, 109, (ARM.ecLogger)null, false);

                        WWErrors.ToConsole(3, inTransport, "Recalc.RecalcPakazGr() Start Fider: " + fider, false);
                        ARM.Recalc.RecalcPakazGr(false, dm, idschet, fider, inStartDate);
                    }
                    else
                    {
                        WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errFiderNoMetter, new object[] { fider, inStartDate });
                    }
                    // The SQL built by MakeExecSQL goes only into the log text. The dates are
                    // interpolated with the default DateTime.ToString. The actual copy is done by
                    // CopyGrToGr30 below.
                    WWErrors.ToConsole(3, inTransport, "CopyGrToGr30() Start Fider: " + fider + " SQL: " + MainVar.MakeExecSQL("fUpdate_Gr30", fider + ", '" + inStartDate + "', '" + inFinishDate + "'"), false);
                    // A failed copy is logged and swallowed, so this fider's scripts and the
                    // remaining fiders still run.
                    try
                    {
                        ARM.Recalc.CopyGrToGr30(false, dm, fider, inStartDate, inFinishDate);
                    }
                    catch (Exception e)
                    {
                        WWErrors.ToConsole(1, inTransport, "CopyGrToGr30() runtime error! Fider: " + fider + "Error: " + e, false);
                    }
                    WWErrors.ToConsole(3, inTransport, "CopyGrToGr30() Finish Fider: " + fider, false);
                }

                try
                {
                    // Runs for every fider in both branches. It always uses dm, not threadDm. A
                    // failure logs only the exception message.
                    ARM.Recalc.ExecuteScripts(dm, null, fider, true);
                }
                catch (Exception error)
                {
                    WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logScriptCalcError + error.Message, false);
                }
            }
        }

        /// <summary>
        /// Returns the subelement ids stored for a task in ms_mailfiders: 'F' rows when isFider is
        /// true, 'G' rows otherwise. For taskId 0 it returns null, not an empty array.
        /// </summary>
        public int[] GetFidersGroupsByTask(int taskId, bool isFider )
		{
            if (taskId == 0)
                return null;

            return dm.ExecQryNE("SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = '{1}'", taskId, isFider ? 'F' : 'G').Rows
                .Cast<DataRow>().Select(r => Convert.ToInt32(r.ItemArray[0])).ToArray();
        }


		/// <summary>
		/// Builds the FiderInfo list for a task. TypeChooseMaketList selects the mode. In mode 0,
		/// fiders and their per-fider settings come from ms_mailfiders, optionally extended with
		/// formula members. In mode 1, fiders are selected by a parameter value and share a
		/// task-level direction mask. After the row is mapped, each fider costs one or two extra
		/// queries, for channels and for the configuration-tree path.
		/// </summary>
		private FiderInfo[] GetFidersInfoByTask( int taskId, DateTime date, bool isFidersFromRP = false )
		{
			int _COMPANY_ID_;

			if ( taskId == 0 )
				return null;

			// If COMPANY_ID is missing or not an integer, TryParse leaves _COMPANY_ID_ at 0.
			int.TryParse( dm.GetParamStr("COMPANY_ID"), out _COMPANY_ID_ );
			
			// This task-level direction mask is filled and used only in mode 1.
			int rm = 0, rp = 0, am = 0, ap = 0;
			int typeFormListFider = dm.GetNumber("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'TypeChooseMaketList'", taskId);
			// Every value other than 1, including a missing parameter, is treated as mode 0.
			if (typeFormListFider != 1)
			{
				typeFormListFider = 0;
			}
            string query = "";

			if (typeFormListFider == 0)
			{
				// The $ interpolation fills in the function prefix and the date now. The doubled
				// braces survive as {0}..{13} for string.Format below: 0–11 are column
				// expressions, 12 is an extra FROM table, and 13 is the WHERE condition.
				string baseQuery = $@"
SELECT tf.idfiders, tf.namefider, tf.idtypefider, tf.idtypecalc, ts.serial, tf.eiccode, grcom.value as schet_integration, {{0}} as codeinmaket, {{1}} as usesufix, bs.val as bill_serial,
	{{2}} as direction, {{3}} as sortnum, {MainVar.FuncPrefix}fgetfiderkoef(tf.idfiders, {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as koef, uts.nametype, ts.drmeter,
	{MainVar.FuncPrefix}fiderparam(tf.idfiders, 'POSTACH', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as postach, {MainVar.FuncPrefix}fiderparam(tf.idfiders, 'OSR', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as osr,
	{MainVar.FuncPrefix}fiderparam(tf.idfiders, 'NEK_IN', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as nek_in, {MainVar.FuncPrefix}fiderparam(tf.idfiders, 'NEK_OUT', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as nek_out,
	{{4}} as draplus, {{5}} as draminus, {{6}} as drrplus, {{7}} as drrminus, {{8}} as qrone, {{9}} as qrtwo, {{10}} as qrthree, {{11}} as qrfour
FROM {{12}}t_fiders tf, t_schet ts
LEFT JOIN t_schetparam bs ON bs.paramname = 'BILLING_SERIAL' AND bs.idschet = ts.idschet
LEFT JOIN (SELECT idsubtype, idbasictype, nametype FROM sp_usertypeschet) uts ON uts.idsubtype = ts.idsubtypeschet
LEFT JOIN (SELECT idgrcom, value FROM sp_grcom) grcom ON grcom.idgrcom = ts.idgrcom
WHERE ts.idschet = {MainVar.FuncPrefix}fgetidschet(tf.idfiders, {MainVar.StrToDateFormat( date.ToString( MainVar.cDT ) )}) AND {{13}}";
				// The WHERE text passed as argument 13 itself contains {0}. string.Format does not
				// rescan inserted text, so {0} stays in the query, and ExecQryNE later fills it
				// with taskId.
				query = string.Format(baseQuery,
					"mm.codeinmaket", "mm.usesufix", "mm.direction", "mm.sortnum",
					"mm.draplus", "mm.draminus", "mm.drrplus", "mm.drrminus", "qrone", "qrtwo", "qrthree", "qrfour",
					"ms_mailfiders mm, ", "idtask = {0} AND subelement_type = 'F' AND mm.subelement_id = tf.idfiders");
				// With isFidersFromRP, the first part drops fiders whose idtypefider is -2. A
				// UNION ALL then adds fiders reached through t_formula_member, using constant
				// settings: codeinmaket is eiccode, direction is 0, sortnum is 1 and all masks are
				// 0.
				if (isFidersFromRP)
				{
					query += " AND tf.idtypefider <> -2\r\nUNION ALL";
					// The recursive CTE starts from the idmission 1 members of formulas that
					// belong to the task's -2 fiders. It then repeatedly adds the idmission 1
					// members of any formula in which an already found fider is an idmission 2
					// member.
					query += string.Format(baseQuery,
					"tf.eiccode", "0", "0", "1",
					"0", "0", "0", "0", "0", "0", "0", "0",
					string.Empty, @"tf.idfiders in (WITH RECURSIVE f_members(idfiders, idformula, idmission) as
	(
		SELECT idfiders, idformula, idmission FROM t_formula_member m
		WHERE idmission = 1 AND idformula in (SELECT idformula FROM ms_mailfiders imf, t_fiders itf WHERE imf.idtask = {0} AND imf.subelement_type = 'F' AND imf.subelement_id = itf.idfiders AND itf.idtypefider = -2)
		UNION ALL
		SELECT inn.idfiders, inn.idformula, inn.idmission FROM t_formula_member inn, f_members
		WHERE inn.idformula in (SELECT idformula FROM t_formula_member WHERE idfiders = f_members.idfiders AND idmission = 2) AND inn.idmission = 1
	)
	SELECT idfiders FROM f_members) AND tf.idtypefider <> -2");
				}
			}
			else
			{
				// Mode 1 reads the direction mask from the task's ms_tasks row. Rows[0] requires
				// that row to exist.
				var drMask = dm.ExecQryNE("SELECT* FROM ms_tasks where idtask={0}", taskId);
				ap = Convert.ToInt32(drMask.Rows[0]["draplus"]);
				am = Convert.ToInt32(drMask.Rows[0]["draminus"]);
				rp = Convert.ToInt32(drMask.Rows[0]["drrplus"]);
				rm = Convert.ToInt32(drMask.Rows[0]["drrminus"]);
				// Only method 0 sets the query text here. For any other value, query stays empty
				// when it reaches ExecQryNE.
				var method = dm.GetNumber("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'ChooseRuleMaketList'", taskId);
				
				if (method == 0)
				{
					// Single quotes are doubled because both values go into SQL string literals. A
					// null result stays null through ?.
					string paramName = dm.GetString("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'ChooseUzelSprav'", taskId)?.Replace("'", "''");
					string spravValue = dm.GetString("SELECT val FROM ms_tasksparam WHERE idtask = {0} and paramname = 'ChooseSpravValue'", taskId)?.Replace("'", "''");
					// Selects every fider whose parameter named paramName equals spravValue on the
					// date. codeinmaket is eiccode, sortnum is the fider id, and all masks are 0.
					query = $@"SELECT tf.idfiders, tf.namefider, tf.idtypefider, tf.idtypecalc, ts.serial, tf.eiccode, grcom.value as schet_integration, tf.eiccode as codeinmaket, 0 as usesufix, bs.val as bill_serial,0 as direction, tf.idfiders as sortnum, {MainVar.FuncPrefix}fgetfiderkoef(tf.idfiders, {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as koef, uts.nametype, ts.drmeter, {MainVar.FuncPrefix}fiderparam(tf.idfiders, 'POSTACH', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as postach, {MainVar.FuncPrefix}fiderparam(tf.idfiders, 'OSR', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as osr, {MainVar.FuncPrefix}fiderparam(tf.idfiders, 'NEK_IN', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as nek_in, 	 {MainVar.FuncPrefix}fiderparam(tf.idfiders, 'NEK_OUT', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) as nek_out, 0 as draplus, 0 as draminus, 0 as drrplus, 0 as drrminus, 0 as qrone, 0 as qrtwo, 0 as qrthree, 0 as qrfour FROM  t_fiders tf, t_schet ts LEFT JOIN t_schetparam bs ON bs.paramname = 'BILLING_SERIAL' AND bs.idschet = ts.idschet  LEFT JOIN (SELECT idsubtype, idbasictype, nametype FROM sp_usertypeschet) uts ON uts.idsubtype = ts.idsubtypeschet LEFT JOIN (SELECT idgrcom, value FROM sp_grcom) grcom ON grcom.idgrcom = ts.idgrcom WHERE ts.idschet = {MainVar.FuncPrefix}fgetidschet(tf.idfiders, {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )}) AND  {MainVar.FuncPrefix}fiderparam(tf.idfiders, '{paramName}', {MainVar.StrToDateFormat( date.ToString(MainVar.cDT) )})='{spravValue}'";
				}
			}
			// A null table makes the whole result null. An empty table gives an empty array.
			DataTable dt = dm.ExecQryNE( query, taskId);
			if (dt == null)
				return null;

			return dt.Rows.Cast<DataRow>().Select(row =>
			{
				// Koef and drMeter are converted directly rather than through GetInt, so these two
				// columns must hold convertible values.
				var fid = new FiderInfo()
				{
					FiderId = GetInt(row["idfiders"], 0),
					FiderName = row["namefider"].ToString(),
					FiderType = MainVar.ToFiderAccTypes(GetInt(row["idtypefider"], 0)),
					FiderTypeCalc = MainVar.ToFiderAccCalcTypes(GetInt(row["idtypecalc"], 0)),
					Serial = row["serial"].ToString(),
					CodeInMaket = row["codeinmaket"].ToString(),
					SerialBil = row["bill_serial"].ToString(),
					EICcode = row["eiccode"].ToString(),
					MeterTypeName = row["nametype"].ToString(),
					SchetIntegration = GetInt(row["schet_integration"], 0),
					DonDr = GetInt(row["direction"], 0),
					sortNum = GetInt(row["sortnum"], 0),
					UseSufix = GetBool(row["usesufix"]),
					Koef = Convert.ToDouble( row["koef"] ),
					drMeter = Convert.ToUInt16( row["drmeter"] )
				};

                // Mode 0 takes the direction mask from each row. Mode 1 forces UseSufix to true
                // and applies the task-level mask to every fider. Quadrants come from the row in
                // both modes; the mode 1 query sets them to 0.
                if (typeFormListFider == 0)
				{
					fid.DrMask = new DirectionMask()
					{
						DrAPlus = GetInt(row["draplus"], 0),
						DrAMinus = GetInt(row["draminus"], 0),
						DrRPlus = GetInt(row["drrplus"], 0),
						DrRMinus = GetInt(row["drrminus"], 0)
					};
					fid.Quadrant = new QuadrantMask()
					{
						ROne = GetInt(row["qrone"], 0),
						RTwo = GetInt(row["qrtwo"], 0),
						RThree = GetInt(row["qrthree"], 0),
						RFour = GetInt(row["qrfour"], 0)
					};
				}
				else
				{
					fid.UseSufix = true;
					fid.DrMask = new DirectionMask()
					{
						DrAPlus = ap,
						DrAMinus = am,
						DrRPlus = rp,
						DrRMinus = rm
					};
					fid.Quadrant = new QuadrantMask()
					{
						ROne = GetInt(row["qrone"], 0),
						RTwo = GetInt(row["qrtwo"], 0),
						RThree = GetInt(row["qrthree"], 0),
						RFour = GetInt(row["qrfour"], 0)
					};
				}

				// Only calculated fiders get their channel directions, added from channels_get.
				if (fid.FiderType == FiderAccTypes.Calculated)
				{
					DataTable dtr = dm.ExecQryNE("SELECT dr FROM {0}channels_get({1})", ARM.MainVar.FuncPrefix, fid.FiderId);
					if (dtr?.Rows.Count > 0)
						fid.Drs.AddRange(dtr.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["dr"])).ToList());
				}
				// The recursive CTE is written per database type: PG needs WITH RECURSIVE, MS
				// starts with a semicolon, and anything else uses plain WITH. All three variants
				// walk t_conftree upward from the fider's FIDER or CALCDATA node through
				// parentref. lvl stays 0 on every level.
				string queryFiderInGroup;
				if(ARM.MainVar.cDB_TYPE == "PG")
                {
					queryFiderInGroup = $@"WITH RECURSIVE tree(typedenom, idnode, parentref, lvl) as 
(
SELECT typedenom, idnode, parentref, 0 FROM t_conftree WHERE objref = {fid.FiderId} AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')
UNION ALL
SELECT t_conftree.typedenom, t_conftree.idnode, t_conftree.parentref, tree.lvl FROM t_conftree 
INNER JOIN tree ON tree.parentref = t_conftree.idnode
)
SELECT typedenom, idnode, lvl FROM tree";
                }
				else if (ARM.MainVar.cDB_TYPE == "MS")
				{
                    queryFiderInGroup = $@";WITH FiderIds (typedenom, idnode, parentref, lvl)
AS
(
SELECT typedenom, idnode, parentref, 0 FROM t_conftree WHERE objref = {fid.FiderId} AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')
UNION ALL
SELECT t_conftree.typedenom, t_conftree.idnode, t_conftree.parentref, FiderIds.lvl FROM t_conftree
INNER JOIN FiderIds ON FiderIds.parentref = t_conftree.idnode
)
SELECT typedenom, idnode, lvl FROM FiderIds";
                }
				else
				{
					queryFiderInGroup = $@"WITH tree(typedenom, idnode, parentref, lvl) AS 
(
SELECT typedenom, idnode, parentref, 0 FROM t_conftree WHERE objref = {fid.FiderId} AND (typedenom = 'FIDER' OR typedenom = 'CALCDATA')
UNION ALL
SELECT t_conftree.typedenom, t_conftree.idnode, t_conftree.parentref, tree.lvl FROM t_conftree 
INNER JOIN tree ON tree.parentref = t_conftree.idnode
)
SELECT typedenom, idnode, lvl FROM tree";
				}
				// Each node on the path is stored under its typedenom, and CALCDATA is stored as
				// FIDER. When two nodes share a type, the later row overwrites the earlier one.
				dm.ExecQryNE(queryFiderInGroup, fid.FiderId).Rows.Cast<DataRow>().ToList().ForEach(r => fid.Grouping[r["typedenom"].ToString() == "CALCDATA" ? "FIDER" : r["typedenom"].ToString()] = GetInt(r["idnode"], 0));

                // A non-integer or empty POSTACH becomes int.MinValue. NEK_IN and NEK_OUT pass 2
                // and 1 as the second argument of GetInt.
                fid.Grouping["POSTACH"] = int.TryParse(row["postach"]?.ToString(), out int postachType) ? postachType : int.MinValue;
				fid.Grouping["NEK_IN"] = GetInt(row["NEK_IN"], 2);
				fid.Grouping["NEK_OUT"] = GetInt(row["NEK_OUT"], 1);

				fid.Grouping["CompanyInfo"] = _COMPANY_ID_;
				// If OSR is not an integer, it falls back to the company id read at the start.
				fid.Grouping["OSR"] = int.TryParse(row["osr"]?.ToString(), out int osrType) ? osrType : _COMPANY_ID_;
					
				return fid;
			}).ToArray();
		}

		/// <summary>
		/// Reads the carried-in tail and its start date, from t_fidersparam for a fider or
		/// gr_groupparam for a group. For a fider the parameter name gets the direction suffix, so
		/// fider 12 with dr 1 reads TAIL_IN_VAL1; a group reads TAIL_IN_VAL. A negative tail is
		/// clamped to 0. A missing date falls back to the fider's data_set, or to MinValue for a
		/// group. Any year before 1970 is shifted forward, so MinValue (year 1) becomes 1 January
		/// 1970.
		/// </summary>
		private static void GetTailDateNInputValue(int id, int dr, bool isFider, out double inputTail, out DateTime startingDate)
		{
			inputTail = dm.GetDoubleNE( "SELECT val FROM {0} WHERE {1} = {2} AND paramname = 'TAIL_IN_VAL{3}'", isFider ? "t_fidersparam" : "gr_groupparam", isFider ? "idfiders" : "idgr", id, isFider ? dr.ToString() : string.Empty );
			if (inputTail < 0)
			{
				inputTail = 0;
			}
			startingDate = dm.GetDateTimeNE( "SELECT val FROM {0} WHERE {1} = {2} AND paramname = 'TAIL_IN_DATE'", isFider ? "t_fidersparam" : "gr_groupparam", isFider ? "idfiders" : "idgr", id );
			if ( startingDate == DateTime.MinValue )
			{
				startingDate = isFider ? dm.GetDateTimeNE( "SELECT data_set FROM t_fiders WHERE idfiders = {0}", id ) : DateTime.MinValue;
			}

			if ( startingDate.Year < 1970 )
			{
				startingDate = startingDate.AddYears( 1970 - startingDate.Year );
			}
		}

		/// <summary>
		/// Returns, through stepTailValue, the amount that rounding removes from the fider's
		/// running total. The total is the carried-in tail plus the sum from the starting date up
		/// to, but not including, date. For example, a total of 12.3456 with RoundingPlace 2 rounds
		/// to 12.35, giving a tail of -0.0044. Without TAILED_TRUNC, the window starts on the first
		/// of the month and no input tail is added.
		/// </summary>
		public bool FiderTailsCalculation(MailTaskRecord task, int fiderId, int dr, DateTime date, out double stepTailValue)
		{
			stepTailValue = 0;

			double inputTail;
			DateTime startingDate;
			if (task.RoundingType == MailRoundType.TAILED_TRUNC)
			{
				GetTailDateNInputValue( fiderId, dr, true, out inputTail, out startingDate );
			}
			else
			{
				inputTail = 0;
				startingDate = new DateTime( date.Year, date.Month, 1 );
			}

			DataSet dsFidersGroup = new DataSet();
            
			// The value expression uses the gr. alias, and MWt output divides each value by 1000.
			string data = GetDataField(task.UseLoss, task.LossOnly, task.UseKoef, "gr.", false, task.IsForecast);
			// Rows with rcode 202 are excluded. coalesce makes an empty range sum to 0 instead of
			// NULL.
			string query = $@"
SELECT coalesce(sum(real_val), 0) as total_tail
FROM (SELECT {data}{( task.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty )} as real_val FROM t_fiders f, d_gr30 gr WHERE gr.idfiders = {fiderId} AND gr.dr = {dr} AND gr.dt >= {MainVar.DateToDateFormat( startingDate )} AND gr.dt < {MainVar.DateToDateFormat( date )} AND f.idfiders = gr.idfiders AND gr.rcode <> 202) sq";
			stepTailValue = dm.GetDoubleNEv2( query ) + inputTail;

			// A NaN from GetDoubleNEv2 signals a failed query, and the method reports it as false.
			if ( double.IsNaN( stepTailValue ) ) 
				return false;
			
			stepTailValue -= ( task.RoundingType == MailRoundType.TAILED_TRUNC
				? ARM.MainVar.TruncTo( stepTailValue, task.RoundingPlace )
				: Math.Round( stepTailValue, task.RoundingPlace, MidpointRounding.AwayFromZero ) );
			// The final rounding to 6 places removes floating-point noise left after the
			// subtraction.
			stepTailValue = Math.Round( stepTailValue, 6, MidpointRounding.AwayFromZero );
			return true;
		}

		/// <summary>
		/// This is the group counterpart of FiderTailsCalculation. It rejects TAILED_TRUNC by
		/// throwing. It always starts at the first of the month of date and adds no input tail.
		/// </summary>
		private bool GroupsTailsCalculation( MailTaskRecord taskId, int groupId, DateTime date, int integration, out double stepTailValue )
		{
			stepTailValue = 0;
            
			if ( taskId.RoundingType == MailRoundType.TAILED_TRUNC )
			{
				throw new Exception( ARM.Properties.CommonResource.logRoundGroup );
			}
			double inputTail = 0;
			string startingDate = MainVar.DateToDateFormat( new DateTime( date.Year, date.Month, 1 ) );
			string lastDate = MainVar.DateToDateFormat( date );

			DataSet dsFidersGroup = new DataSet();
			string ind;
			// For 30-minute integration, ind is used as is. For 60-minute integration, half-hour
			// indexes are paired into hours: ind 1 and 2 map to 1, and ind 3 and 4 map to 2. For
			// example, ind 4 gives (3/2)+1 = 2.5, which truncates to 2. Any other integration
			// value throws.
			switch (integration)
			{
				case 30:
					ind = "ind";
					break;
				case 60:
					ind = ARM.Config.Instance.DB_TYPE == "MS" ? "round(((ind - 1) / 2) + 1, 0, 1)" : "trunc(((ind - 1) / 2) + 1)";
					break;
				default:
					throw new Exception( string.Format( ARM.Properties.CommonResource.logRoundGrAbort, integration ) );
			}

			string FidersData = GetDataField(taskId.UseLoss, taskId.LossOnly, taskId.UseKoef, "d.", false, taskId.IsForecast);
			string BypassData = GetDataField(taskId.UseLoss, taskId.LossOnly, taskId.UseKoef, "d2.", false, taskId.IsForecast);
			// bb sums the group members' values times znak per day and interval. bf sums each
			// bypass fider's data for the same keys and counts its zero readings. A key
			// contributes 0 when a bypass fider is set and has at least one zero reading;
			// otherwise the value is rounded to 5 places, with PG casting to numeric first.
			string query = $@"
SELECT sum(CASE WHEN bf.idbypassfider != 0 AND bf.zerodata > 0 THEN 0.0 ELSE cast(round({( ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : "cast(" )}bb.real_val{( taskId.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty )}{( ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)" )}, 5) as float) END) as sum_val
FROM
(
SELECT {( ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0)" : "cast(dt as date)" )} as ddt, sum({FidersData} * g.znak) as real_val, {ind} as new_ind
FROM d_gr30 d, gr_sostav g
WHERE g.idgr = {groupId} AND d.dt >= {startingDate} AND d.dt < {lastDate} AND d.idfiders = g.idfiders AND d.dr = g.dr
GROUP BY {(ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0), " + ind : "ddt, new_ind")}
) bb
LEFT JOIN
(
SELECT {( ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0)" : "cast(dt as date)" )} as ddt, sum({BypassData}) as real_val, {ind} as new_ind, g2.idbypassfider, sum(CASE WHEN d2.real_val = 0 THEN 1 ELSE 0 END) as zerodata
FROM d_gr30 d2, gr_descr g2
WHERE g2.idgr = {groupId} AND d2.dt >= {startingDate} AND d2.dt < {lastDate} AND d2.idfiders = g2.idbypassfider AND d2.dr = g2.bfdirection
GROUP BY {(ARM.Config.Instance.DB_TYPE == "MS" ? "dateadd(day, datediff(day, 0, dt), 0), " + ind : "ddt, new_ind")}, g2.idbypassfider
) as bf ON bb.ddt = bf.ddt AND bb.new_ind = bf.new_ind";
			
			// A NaN means the query failed, so the method returns false and stepTailValue stays 0.
			double delta = dm.GetDoubleNEv2( query );
			if ( double.IsNaN( delta ) )
				return false;

			stepTailValue = delta + inputTail;
			stepTailValue -= ( taskId.RoundingType == MailRoundType.TAILED_TRUNC
				? MainVar.TruncTo( delta + inputTail, taskId.RoundingPlace )
				: Math.Round( delta + inputTail, taskId.RoundingPlace, MidpointRounding.AwayFromZero ) );
			stepTailValue = Math.Round( stepTailValue, 6, MidpointRounding.AwayFromZero );
			return true;
		}

		public bool IsUseMsArchiveData()
		{
			// The first call reads USE_MS_ARCHIVEDATA and caches whether it is above 0. Later
			// calls reuse the cached value for the life of the instance.
			if (_useMSArchive == null)
			{
                _useMSArchive = dm.GetNumberNE("select val from t_sysparam where paramname = 'USE_MS_ARCHIVEDATA'") > 0;
            }
            return _useMSArchive.Value;
		}

		/// <summary>
		/// Builds archive-data text with the DataArchReq format. Each item gets one row with index
		/// 0 that holds SumVal and rcode 0, then inDataCnt rows with index j + inDataCnt - 24. For
		/// 25 values this gives indexes 1..25; for 50 it gives 26..75. Any other count returns the
		/// logErrParam message as the result string.
		/// </summary>
		public string setArchivDataGPRequest(List<FiderGrInfo> inFidersList, MailTaskRecord inTask, int inDataCnt)
		{
			if (!IsUseMsArchiveData())
				return "";
			StringBuilder	 hourResult = new StringBuilder();

			switch (inDataCnt)
			{
				case 25:
				case 50:
					foreach(FiderGrInfo item in inFidersList)
					{ 
						// The channel code is CodeInMaket followed by Dr, so code 105 with Dr 1
						// gives "1051". Commas are replaced with dots so that decimal values
						// written by cultures using a decimal comma fit SQL.
						hourResult.Append(string.Format(ARM.Program.dbManager.DataArchReq, inTask.IdSession, (item.CodeInMaket.ToString() + item.Dr.ToString()), (0), item.SumVal.ToString().Replace(',', '.'), 0, item.FiderId, item.Dr));
						for (int j = 0; j < inDataCnt; j++)
						{
							hourResult.Append(string.Format(ARM.Program.dbManager.DataArchReq, inTask.IdSession, (item.CodeInMaket.ToString() + item.Dr.ToString()), (j + inDataCnt - 24),
																		item.Val[j].Val.ToString().Replace(',', '.'), item.Val[j].RCode, item.FiderId, item.Dr));
						}
					}
					return hourResult.ToString();
				default:
					return string.Format(ARM.Properties.CommonResource.logErrParam,  "inDataCnt", "setArchivDataRequest");
			}
		}

		/// <summary>
		/// This is the ArrayList variant. Its elements must be FiderGrUPPDInfo, and the code uses
		/// Channel instead of CodeInMaket and separate Val and RCode arrays. For an item with
		/// FidersId of 0 or less, the index 0 sum row is still appended, but every value row is
		/// logged instead of appended.
		/// </summary>
		public string setArchivDataGPRequest(ArrayList inFidersList, MailTaskRecord inTask, int inDataCnt)
		{

			if (!IsUseMsArchiveData())
				return "";

			StringBuilder	resultQuery = new StringBuilder();

			switch (inDataCnt)
			{
				case 25:
				case 50:
					foreach (FiderGrUPPDInfo item in inFidersList)
					{
						// The sign of the direction is dropped, so a Dr of -2 writes 2 both in the
						// channel code and in the dr argument.
						int dr = Math.Abs(item.Dr);
						resultQuery.Append(string.Format(ARM.Program.dbManager.DataArchReq, inTask.IdSession, ((item.Channel.ToString() + dr.ToString())), (0), item.SumVal.ToString().Replace(',', '.'), 0, item.FidersId, dr));
						for (int j = 0; j < inDataCnt; j++)
						{
							if (item.FidersId > 0)
							{
								resultQuery.Append(string.Format(ARM.Program.dbManager.DataArchReq, inTask.IdSession, ((item.Channel.ToString() + dr.ToString())), (j + inDataCnt - 24), item.Val[j].ToString().Replace(',', '.'), item.RCode[j], item.FidersId, dr));
							}
							else
							{
								WWErrors.ToConsole(1, inTask.TransportId, ARM.Properties.CommonResource.logAddArchiveDataError, string.Format(ARM.Program.dbManager.DataArchReq, inTask.IdSession, ((item.Channel.ToString() + dr.ToString())), (j + inDataCnt - 24), item.Val[j].ToString(), item.RCode[j], item.FidersId, dr));
							}
						}
					}
					return resultQuery.ToString();
				default:
					return string.Format(ARM.Properties.CommonResource.logErrParam, "inDataCnt", "setArchivDataRequest");
			}
		}
	}
}

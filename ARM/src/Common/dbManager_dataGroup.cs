/*
 * Loads a task's fiders and turns database rows into FiderGrInfo records for three kinds of
 * output: interval energy values per fider and direction, meter journal events, and script
 * results. Each loader first resolves the task's fiders through GetFidersInfoByTask and returns
 * null when the task id is 0. It then runs one SQL query through dm and maps each row or fider
 * into a record with a Grouping dictionary and AddParams from GetAddFiderParams. The static
 * StartRounding and FinishRounding build the SQL rounding call that GetFiderDataTech wraps around
 * val. GetDataField builds a value-column expression from loss, coefficient, reading and forecast
 * flags.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using ARM;

namespace Common
{
	#region Work with calculated zero fiders and time shift
	internal partial class dbManager
	{
		#region ENERGY FIDERS

		/// <summary>
		/// Get fiders to process
		/// </summary>
		/// <param name="task">Info about task data</param>
		/// <param name="date">Date to load data for</param>
		/// <param name="h25">Load 25 hour or not</param>
		/// <returns>Collection of fiders table</returns>
		public List<FiderGrInfo> GetFiderDataTech(MailTaskRecord task, DateTime date, Boolean h25, Int32 integration, int dataKoef = 1, List<string> addParams = null)
		{
			// Defaulting to an empty list means GetAddFiderParams below always receives a list,
			// even when the caller passes none.
			if (addParams == null)
			{
				addParams = new List<string>();
			}
			// The integration must split an hour into whole slots, such as 15, 30 or 60 minutes. A
			// value like 45 logs an error and aborts the whole load with an exception.
			if (60 % integration != 0)
			{
				WWErrors.ToConsole((int)WWErrors.ELogPriority.ERROR, task.TransportId, ARM.Properties.CommonResource.logProcFiderData, new object[] { integration.ToString(), string.Empty });
				throw new Exception(ARM.Properties.CommonResource.logProcFiderDataAbort);
			}

			// A task id of 0 yields null rather than an empty list, so callers must test for null.
			if (task.TaskId == 0)
			{
				return null;
			}

			// These are the fiders linked to the task as of the requested date. They drive both
			// the SQL id list and the per-fider loop below.
			FiderInfo[] fiders = GetFidersInfoByTask(task.TaskId, date);

			List<FiderGrInfo> results = new List<FiderGrInfo>();

			// If the task has no fiders this string is empty, so the query substitutes "0" to keep
			// the IN clause valid.
			var idFidersInClause = string.Join(", ", fiders.Select(f => f.FiderId.ToString()));

			// maxLines is the slot count for 25 hours and maxInd is the first slot after 24 hours.
			// For example, integration 30 gives 2 slots per hour, so maxLines = 50 and maxInd =
			// 48.
			Int32 maxLines = (60 / integration) * 25;
			Int32 maxInd = (60 / integration) * 24;

			// Puts one archive value into its slot, scaled by dataKoef, and marks the slot present.
			void AddToLog(FiderGrInfo fgi, int index, double value, int rCode)
			{
				fgi.Val[index].Val = value * dataKoef;
				fgi.Val[index].RealVal = value;
				fgi.Val[index].RCode = rCode;
				fgi.Val[index].DataPresent = true;
			}

			#region Query to get src data

			// dr is shifted by task.SourceType, and val is divided by 1000 for MWt and rounded in
			// SQL. On PG with MATH rounding to 3 places this yields round(cast(val as numeric),
			// 3); MS omits the numeric cast. With UseKoef the result is multiplied by
			// fgetfiderkoef for the date. Rows with unacceptable rcodes or directions outside
			// Drs1_4 are filtered out.
			string qS = ""
				+ "\r\nSELECT idfiders, ind, dr - " + task.SourceType + " as dr" + (h25 ? ", h25" : string.Empty)
				+ ", cast(" + StartRounding(task.RoundingType) + "(" + (ARM.Config.Instance.DB_TYPE == "MS" ? "" : "cast(") + "val" + (task.EnergyUnit == EnergyUnits.MWt ? " / 1000" : string.Empty) + (ARM.Config.Instance.DB_TYPE == "MS" ? string.Empty : " as numeric)") + ", " + FinishRounding(task.RoundingType, task.RoundingPlace) + ") as float)" + (task.UseKoef ? " * "+ ARM.MainVar.FuncPrefix + "fgetfiderkoef(idfiders, " + ARM.MainVar.DateToDateFormat(date) + ")" : string.Empty) + " as val"
				+ ", rcode"
				+ "\r\nFROM d_gr"
				+ "\r\nWHERE idfiders in (" + (string.IsNullOrEmpty(idFidersInClause) ? "0" : idFidersInClause) + ") AND dt >= " + ARM.MainVar.DateToDateFormat(date) + " AND dt < " + ARM.MainVar.DateToDateFormat(date.AddDays(1)) + " AND rcode not in (" + NotAcceptableRcodeList + ")"
				+ " AND dr in (" + string.Join(", ", Drs1_4.Select(d => d.ToString())) + ")"
				+ "\r\nORDER BY idfiders, dr, ind";
			
			DataTable dt = dm.ExecQry(qS);

			// The projection is lazy, so the two per-direction queries below re-enumerate the rows
			// each time. ind is converted from 1-based to 0-based slots. isem is true when rcode
			// is null or 0.
			var srcData = dt == null ? null : dt.Rows.Cast<DataRow>()
					.Select(r => new
					{
						idFider = Convert.ToInt32(r["idfiders"]),
						ind = Convert.ToInt32(r["ind"]) - 1,		    
						dr = Convert.ToInt32(r["dr"]),
						val = r["val"] == System.DBNull.Value ? (double?)null : Convert.ToDouble(r["val"]),
						rcode = Convert.ToInt32(r["rcode"]),			    
						isem = r["rcode"] == System.DBNull.Value || Convert.ToInt32(r["rcode"]) == 0
					});

			#endregion

			foreach (FiderInfo fider in fiders)
			{
				// Fiders whose meter integration differs from the requested one produce no records
				// at all.
				if (fider.SchetIntegration == integration)
				{
					// Calculated fiders use their own direction list; all other fiders are tried
					// on each of Drs1_4.
					List<Int32> drs = fider.FiderType == MainVar.FiderAccTypes.Calculated ? fider.Drs : Drs1_4.ToList();
					foreach (Int32 dr in drs)
					{
						// tailsVal carries the rounding remainder from slot to slot for this fider
						// and direction. For tailed rounding types it starts from
						// FiderTailsCalculation, and a false result skips the direction.
						Double tailsVal = 0;
						//Получение значений хвостов
						if (task.RoundingType == ERoundType.TAILED_TRUNC
							|| task.RoundingType == ERoundType.TAILED_MATH
							|| task.RoundingType == ERoundType.TAILED_MATH_TRANSIT
							|| task.RoundingType == ERoundType.INVERTED_TMT)
						{
							if (!FiderTailsCalculation(task, fider.FiderId, dr, date, out tailsVal))
							{
								continue;
							}
						}

						// Детерминация маски (потому что вызовы попарно)
						DirectionMask drMask = (new int[] { fider.DrMask.DrAPlus, fider.DrMask.DrAMinus, fider.DrMask.DrRPlus, fider.DrMask.DrRMinus }.Any(d => d != 0) ? fider.DrMask : task.DrMask);
						QuadrantMask quadrantMask = (new int[] { fider.Quadrant.ROne, fider.Quadrant.RTwo, fider.Quadrant.RThree, fider.Quadrant.RFour }.Any(q => q != 0) ? fider.Quadrant : task.QuadrantMask);

						// A copy of dr is passed by ref to MaskDirection so that dr itself stays
						// unchanged for matching rows. Calculated fiders skip both checks, because
						// the && short-circuits before IsDrQdUsed is called.
						Int32 dr2 = dr;
						if ((fider.FiderType != MainVar.FiderAccTypes.Calculated) && (!ARM.Program.dbManager.IsDrQdUsed(fider.FiderId, date, drMask, quadrantMask, dr, 0) || !MaskDirection(drMask, ref dr2)))
						{
							continue;
						}

						// Each record gets maxLines slots, enough for 24 hours plus the extra hour
						// from maxInd onward.
						var fgi = new FiderGrInfo(0, maxLines);
						fgi.CodeInMaket = fider.CodeInMaket;
						fgi.FiderId = fider.FiderId;
						fgi.Dr = dr;
						fgi.SumVal = 0;
						fgi.Object = task.ObjectId;
						fgi.FiderName = fider.FiderName;
						fgi.SerialNumber = fider.Serial;
						fgi.SerialBilNumber = fider.SerialBil;
						fgi.EICCode = fider.EICcode;
						fgi.MeterTypeName = fider.MeterTypeName;
						fgi.FiderType = fider.FiderType;
						fgi.FiderTypeCalc = fider.FiderTypeCalc;
						fgi.SortNum = fider.sortNum;
						fgi.UseSufix = fider.UseSufix;
						fgi.Koef = fider.Koef;

						// DonDr is cleared only when the fider names a specific direction other
						// than this one; otherwise it keeps its default.
						if ((fider.DonDr > 0) && (fider.DonDr != dr))
						{
							fgi.DonDr = false;
						}

						// Today archive data
						foreach (var srcDatum in from e in srcData where e.idFider == fider.FiderId && e.dr == dr && e.isem && e.val != null orderby e.ind select e)
						{
							AddToLog(fgi, srcDatum.ind, srcDatum.val.Value, srcDatum.rcode);

							if (fgi.Val != null)
							{
								// Округление данных после вычисления
								RoundProcessing(task.RoundingType, task.RoundingPlace, ref tailsVal, ref fgi.Val[srcDatum.ind].Val);
							}
						}

						// Prev day archive data
						Int32 prevDayInd = maxInd;
						// Rows with a non-zero rcode are placed one after another from maxInd,
						// whatever their ind. With integration 60, the first goes to slot 24 and
						// the next to slot 25.
						foreach (var srcDatum in from e in srcData where e.idFider == fider.FiderId && e.dr == dr && !e.isem && e.val != null orderby e.ind select e)
						{
							AddToLog(fgi, prevDayInd, srcDatum.val.Value, srcDatum.rcode);

							// Округление данных после вычисления
							if (fgi.Val != null)
							{
								RoundProcessing(task.RoundingType, task.RoundingPlace, ref tailsVal, ref fgi.Val[prevDayInd].Val);
							}

							prevDayInd++;
						}

						// The sum covers all maxLines slots after rounding, including the ones no
						// row filled.
						fgi.SumVal = fgi.Val.Sum(v => v.Val);

						// DataIntegrity is filled by ref. Whether the fider is calculated is
						// passed so the check can treat calculated fiders differently.
						DataConsistencyCheckFider(ref fgi.DataIntegrity, task.SendFullDataOnly, date, fider.FiderId, fgi.CodeInMaket, dr, task.IdSession, integration, (int)task.TransportId, (fider.FiderType == MainVar.FiderAccTypes.Calculated), false, task.SourceType);

						// The initializer calls Add for Dr, body, Dt and EIC, so it throws if the
						// fider's own Grouping already holds any of those keys. Dt is the hash of
						// the report date.
						fgi.Grouping = new Dictionary<string, int>(fider.Grouping)
						{
							{ "Dr", fgi.Dr }, { "body", 0 }, { "Dt", date.GetHashCode() }, { "EIC", fgi.EICCode.GetHashCode() }
						};
						// EnergyType is only added for the four base directions 1–4.
						if (fgi.Dr >= 1 && fgi.Dr <= 4)
						{
							fgi.Grouping.Add("EnergyType", (int)TemplateParser.GetEnergyType(fgi.Dr));
						}

						// The grouping values passed on exclude keys listed in NotGetGroupings.
						// POSTACH falls back to 0 when the fider has no such grouping.
						fgi.AddParams = GetAddFiderParams(fider.Grouping.Keys, addParams, fgi.Grouping.Where(g => !this.NotGetGroupings.Contains(g.Key)).Select(g => g.Value), date, fider.Grouping.TryGetValue("POSTACH", out Int32 numPostach)
					? numPostach
					: 0);

						//ДСВ. Обработка перехода на летнее время: вывод данных за 23 часа
						if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime) == ARM.UI.EDayLightSavingType.WinterToSummer)
						{
							// On the winter-to-summer switch the day has 23 hours, so one slot in
							// each group of 60 / integration slots is disabled. For example, with
							// integration 30 (groups of 2), the loop yields indexes 1, 3,
							// ... up to 60/30 = 2 entries, which gives 1 and 3. The length check
							// keeps out-of-range indexes from throwing.
							Enumerable.Range(0, 60 / integration).Select(i => ((60 / integration) - 1) + i * (60 / integration)).ToList().ForEach(i =>
							{
								if (fgi.Val.Length > i)
								{
									fgi.Val[i] = new SVal();
								}
							});
						}
						
						// One record is produced per fider and accepted direction.
						results.Add(fgi);
					}
				}
			}

			// The final order is sort number, then fider id, then direction, regardless of query
			// order.
			return results.OrderBy(a => a.SortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList();
		}

		#endregion

		#region PART FIDER STATUSES

		/// <summary> Get fider events info </summary>
		/// <param name="task">Info about task data</param>
		/// <param name="date">Date to load data for</param>
		/// <param name="idEvents">Events to load</param>
		/// <param name="onOff">Load paired on/off events</param>
		/// <param name="addParams">Additional parameters</param>
		/// <returns>Collection of fiders table</returns>
		public List<FiderGrInfo> GetFiderEventsInfo(MailTaskRecord task, DateTime date, List<int> idEvents, Boolean onOff, List<string> addParams)
		{
			// Like the other loaders, a task id of 0 returns null.
			if (task.TaskId == 0)
			{
				return null;
			}

			FiderInfo[] fiders = GetFidersInfoByTask(task.TaskId, date);
			String query = String.Format("SELECT calceventsduration({{0}}, {0}, {1}){2}"
				, MainVar.DateToDateFormat(date)
				, MainVar.DateToDateFormat(date.AddDays(1))
				, MainVar.OraDual);

			fiders.ToList().ForEach(f => query = query.Replace("{{" + f.FiderId.ToString() + "}}", "CASE idfiders WHEN " + f.FiderId.ToString() + " THEN '" + f.CalcEventsDuration + "' ELSE {{" + f.FiderId.ToString() + "}} END"));

			// Selects the day's journal rows for the task's fiders and requested event ids. info
			// is split on ';' into info1 and event2, with event2 = -1 when there is no ';'. tpsob
			// is the constant 1.
			query = String.Format(""
				+ "\r\nSELECT idfiders, dt, idsob, duration, split_part(info, ';', 1) as info1, CASE WHEN info LIKE '%;%' THEN cast(split_part(info, ';', 2) as integer) ELSE -1 END as event2,"
				+ "\r\n\tinfo, {0}fgetsobdescr(idfiders, idsob, dt) as descr, 1 as tpsob"
				+ "\r\nFROM d_jurnal WHERE idfiders in ({1}) AND dt >= {2} AND dt < {3} AND idsob in ({4})"
				, MainVar.FuncPrefix
				, String.Join(", ", from f in fiders select f.FiderId)
				, MainVar.DateToDateFormat(date)
				, MainVar.DateToDateFormat(date.AddDays(1))
				, String.Join(", ", from id in idEvents select id)
				);
			// In paired mode the query is replaced by one over sp_events_pair, matching an end
			// event whose event2 equals the pair's start. Pairs with tpsob and grsob of 0 are
			// summed per fider and event. The other pairs are summed per event, then collapsed per
			// fider and tpsob using min idsob, max duration and max info1.
			if (onOff)
			{
				query = String.Format(""
					+ "\r\nSELECT j.idfiders, j.idsob, sum(j.duration) as duration, sum(j.info1) as info1, '' as descr, p.tpsob"
					+ "\r\nFROM"
					+ "\r\n("
					+ "\r\n\tSELECT j.idfiders, j.idsob, duration, cast(split_part(info, ';', 1) as integer) as info1, CASE WHEN info LIKE '%;%' THEN cast(split_part(info, ';', 2) as integer) ELSE -1 END as event2, info, s.idtypeschet"
					+ "\r\n\tFROM d_jurnal j, t_fiders f, t_schet s"
					+ "\r\n\tWHERE j.idfiders = f.idfiders AND s.idschet = {0}fgetidschet(j.idfiders, j.dt) AND j.idfiders in ({1})"
					+ "\r\n\t\tAND j.dt >= {2} AND j.dt < {3} AND duration > 0"
					+ "\r\n) j, sp_events_pair p"
					+ "\r\nWHERE j.idtypeschet = p.idtypeschet AND tpsob = 0 AND grsob = 0 AND idsob in (SELECT DISTINCT evend FROM sp_events_pair ep WHERE ep.idtypeschet = j.idtypeschet)"
					+ "\r\n\tAND j.event2 = p.evstart AND j.idsob = p.evend"
					+ "\r\nGROUP BY j.idfiders, j.idsob, p.tpsob"
					+ "\r\nUNION ALL"
					+ "\r\nSELECT idfiders, min(idsob), max(duration), max(info1), '' as descr, tpsob"
					+ "\r\nFROM"
					+ "\r\n("
					+ "\r\n\tSELECT j.idfiders, j.idsob, sum(j.duration) as duration, sum(j.info1) as info1, p.tpsob"
					+ "\r\n\tFROM"
					+ "\r\n\t("
					+ "\r\n\t\tSELECT j.idfiders, j.idsob, duration, cast(split_part(info, ';', 1) as integer) as info1, CASE WHEN info LIKE '%;%' THEN cast(split_part(info, ';', 2) as integer) ELSE -1 END as event2, info, s.idtypeschet"
					+ "\r\n\t\tFROM d_jurnal j, t_fiders f, t_schet s"
					+ "\r\n\t\tWHERE j.idfiders = f.idfiders AND s.idschet = {0}fgetidschet(j.idfiders, j.dt) AND j.idfiders in ({1})"
					+ "\r\n\t\t\tAND j.dt >= {2} AND j.dt < {3} AND duration > 0"
					+ "\r\n\t) j, sp_events_pair p"
					+ "\r\n\tWHERE j.idtypeschet = p.idtypeschet AND tpsob <> 0 AND grsob <> 0 AND idsob in (SELECT DISTINCT evend FROM sp_events_pair ep WHERE ep.idtypeschet = j.idtypeschet)"
					+ "\r\n\t\tAND j.event2 = p.evstart AND j.idsob = p.evend"
					+ "\r\n\tGROUP BY j.idfiders, j.idsob, p.tpsob"
					+ "\r\n) a"
					+ "\r\nGROUP BY idfiders, tpsob"
					, MainVar.FuncPrefix
					, String.Join(", ", from f in fiders select f.FiderId)
					, MainVar.DateToDateFormat(date)
					, MainVar.DateToDateFormat(date.AddDays(1)));
			}

			// ExecQryNE's result is used without a null check. In onOff mode the SELECT has no dt,
			// info or event2 columns, so the mapping reads them only when they are present.
			DataTable dt = dm.ExecQryNE(query);

			var results = dt.Rows.Cast<DataRow>().Select(r => new
			{
				FiderId = Convert.ToInt32(r["idfiders"]),
				Dt = r.Table.Columns.Contains("dt") ? Convert.ToDateTime(r["dt"]) : date,
				Sob = Convert.ToInt32(r["idsob"]),
				Duration = Convert.ToInt32(r["duration"]),
				Info1 = Convert.ToInt32(r["info1"]),
				Event2 = r.Table.Columns.Contains("event2") ? Convert.ToInt32(r["event2"]) : -1,
				Info = r.Table.Columns.Contains("info") ? r["info"].ToString() : string.Empty,
				Descr = r["descr"].ToString(),
				Tpsob = Convert.ToInt32(r["tpsob"])
			});

			// Each result row becomes one record, even if no fider matches it.
			return results.Select(e =>
			{
				FiderGrInfo fgi = new FiderGrInfo();
				// Only a fider whose summation period contains the event time fills the record.
				// When none matches, the record keeps its defaults.
				fiders.ToList().ForEach(f =>
				{
					FiderInfo fi = f;
					// Comparing Ticks makes both summation period bounds inclusive.
					if ((fi.FiderId == e.FiderId) && (fi.TmBeginSum.Ticks <= e.Dt.Ticks) && (fi.TmEndSum.Ticks >= e.Dt.Ticks))
					{
						fgi.CodeInMaket = fi.CodeInMaket;
						fgi.FiderId = fi.FiderId;
						fgi.FiderName = fi.FiderName;
						fgi.SerialNumber = fi.Serial;
						// Dr packs the event type and id together; tpsob 1 and idsob 25 give 1025.
						fgi.Dr = e.Tpsob * 1000 + e.Sob;

						// Dt here hashes the report date rather than the event time, so all events
						// of one day share it.
						fgi.Grouping = new Dictionary<string, int>(fi.Grouping)
						{
							{ "Dr", fgi.Dr }, { "body", 0 }, { "Dt", date.GetHashCode() }, { "EIC", fi.EICcode.GetHashCode() }
						};

						fgi.AddParams = GetAddFiderParams(fi.Grouping.Keys, addParams, fgi.Grouping.Where(g => !NotGetGroupings.Contains(g.Key)).Select(g => g.Value), date, fi.Grouping.TryGetValue("POSTACH", out Int32 numPostach)
					? numPostach
					: 0);
						fgi.SerialBilNumber = fi.SerialBil;
						fgi.EICCode = fi.EICcode;
						fgi.MeterTypeName = fi.MeterTypeName;
						fgi.FiderType = fi.FiderType;
						fgi.FiderTypeCalc = fi.FiderTypeCalc;
						fgi.SortNum = fi.sortNum;
						fgi.UseSufix = fi.UseSufix;
						fgi.Koef = fi.Koef;

						// DonDr is compared with the packed event code, not with an energy
						// direction.
						if ((fi.DonDr > 0) && (fi.DonDr != fgi.Dr))
						{
							fgi.DonDr = false;
						}
					}
				});

				// A leading "(*)" marker is removed from the description before output.
				String dscr = e.Descr.StartsWith("(*)") ? e.Descr.Substring(3) : e.Descr;

				// The single slot carries no numeric value, only a pipe-joined text. For example,
				// Sob 25, description X, duration 60, info1 1, event2 -1 and info "1" give
				// "25|X|60|1|-1|1".
				fgi.Val = new SVal[]
					{
						new SVal()
						{
							DataPresent = false,
							StrVal = e.Sob + "|" + dscr + "|" + e.Duration + "|" + e.Info1 + "|" + e.Event2 + "|" + e.Info
						}
					};

				return fgi;
			}).ToList();
		}

		#endregion

		#region SCRIPT RESULTS

		/// <summary>
		/// Получение результатов скриптов
		/// </summary>
		/// <param name="task">Задача</param>
		/// <param name="date">Дата</param>
		/// <param name="codes">Коды результатов выполнения скрипта</param>
		/// <param name="priority">Приоритет результатов скриптов</param>
		/// <param name="addParams">Список дополнительных параметров</param>
		/// <returns>Список фидеров с результатами их скрипта</returns>
		public List<FiderGrInfo> GetScriptResults(MailTaskRecord task, DateTime date, int shiftDays, List<int> codes, List<int> priority, List<string> addParams)
		{
			if (task.TaskId == 0)
			{
				return null;
			}

			// An empty priority list is treated as priorities 0, 1 and 2.
			if (priority.Count == 0)
			{
				priority = new List<Int32>() { 0, 1, 2 };
			}

			// Fiders are loaded once per day from minDate through date, so shiftDays 2 means three
			// lookups.
			DateTime minDate = date.Date.AddDays(-shiftDays);
			Dictionary<DateTime, FiderInfo[]> fiders = new Dictionary<DateTime, FiderInfo[]>();
			for (DateTime d = minDate; d <= date; d = d.AddDays(1))
			{
				fiders.Add(d, this.GetFidersInfoByTask(task.TaskId, d));
			}

			// The fider list is the distinct union over all days. -1 is placed before the priority
			// and code lists so that an empty list still gives a valid IN clause, such as "in
			// (-1)". Union also drops duplicates. Only meters with no end date are joined.
			string query = String.Format(""
				+ "SELECT r.fider_ref, sc.s_name, r.dt, r.res, {0}fgetscripterr(r.s_ref, r.res) as descr, {0}fgetscriptpriority(r.s_ref, r.res) as priority"
				+ "\r\nFROM t_script_result r, t_fiders f, t_schet s, sp_typeschet t, t_script sc"
				+ "\r\nWHERE r.fider_ref = f.idfiders AND r.s_ref = sc.s_id AND f.idfiders = s.idfiders and s.dt_end is null AND s.idtypeschet = t.idtypeschet"
				+ "\r\n\tAND r.fider_ref in ({1}) AND r.dt >= {2} AND r.dt < {3} AND {0}fgetscriptpriority(r.s_ref, r.res) in ({4}) AND r.res in ({5})"
				, MainVar.FuncPrefix
				, String.Join(", ", fiders.Values.SelectMany(v => from f in v select f.FiderId.ToString()).Distinct())
				, MainVar.DateToDateFormat(date.Date.AddDays(-shiftDays))
				, MainVar.DateToDateFormat(date.AddDays(1))
				, String.Join(", ", from p in new List<Int32>() { -1 }.Union(priority) select p)
				, String.Join(", ", from c in new List<Int32>() { -1 }.Union(codes) select c));

			DataTable dt = dm.ExecQryNE(query);

			return dt.Rows.Cast<DataRow>().Select(r =>
			{				
				DateTime dtr = Convert.ToDateTime(r["dt"]);
				// The fider set of the result's own day is used, with the first loaded day as a
				// fallback.
				var fi = (fiders.ContainsKey(dtr.Date) ? fiders[dtr.Date] : fiders.Values.FirstOrDefault());
				FiderInfo fider = fi.FirstOrDefault(f => f.FiderId == Convert.ToInt32(r["fider_ref"]));
				// Script results are always marked as complete data with DataOk.
				FiderGrInfo fgi = new FiderGrInfo(0, 50)
				{
					CodeInMaket = fider.CodeInMaket,
					Dr = Convert.ToInt32(r["res"]),
					EICCode = fider.EICcode,
					FiderName = fider.FiderName,
					FiderType = fider.FiderType,
					FiderTypeCalc = fider.FiderTypeCalc,
					FiderId = fider.FiderId,
					Object = task.ObjectId,
					SerialNumber = fider.Serial,
					SerialBilNumber = fider.SerialBil,
					SortNum = fider.sortNum,
					Koef = fider.Koef,
					DataIntegrity = new SMaketProcessingResult()
					{
						DataPercentage = 100,
						ReturnCode = eMaketReturnCode.DataOk
					}
				};

				// The slot's number is the script priority. Its text is the script name and the
				// error description on two lines.
				fgi.Val = new SVal[]
					{
						new SVal()
						{
							DataPresent = true,
							Val = Convert.ToDouble(r["priority"]),
							StrVal = r["s_name"] + Environment.NewLine + r["descr"]
						}
					};

				// Unlike events, Dt hashes the result's own timestamp, and FiderType is added as
				// an extra grouping key.
				fgi.Grouping = new Dictionary<string, int>(fider.Grouping)
				{
					{ "Dr", fgi.Dr }, { "body", 0 }, { "Dt", dtr.GetHashCode() }, { "EIC", fgi.EICCode.GetHashCode() }, { "FiderType", (int)fgi.FiderType }
				};

				fgi.AddParams = GetAddFiderParams(fider.Grouping.Keys, addParams, fgi.Grouping.Where(g => !NotGetGroupings.Contains(g.Key)).Select(g => g.Value), dtr, fider.Grouping.TryGetValue("POSTACH", out Int32 numPostach)
					? numPostach
					: 0);
				   			   
				return fgi;
			}).ToList();
		}

		#endregion

		#region ROUNDING AND DATA FIELD

		/// <summary>
		/// Функция начала округления в запросе
		/// </summary>
		/// <param name="TmpRoundtype">Тип округления</param>
		/// <returns>Имя функции округления</returns>
		public static string StartRounding(ERoundType TmpRoundtype)
		{
			// trunc is emitted only for TRUNC on PG. Every other case uses round, and
			// FinishRounding decides truncation elsewhere.
			if (TmpRoundtype == ERoundType.TRUNC && ARM.Config.Instance.DB_TYPE == "PG")
			{
				return "trunc";
			}

			return "round";
		}

		/// <summary>
		/// Параметры завершения округления в запросе
		/// </summary>
		/// <param name="TmpRoundtype">Тип округления</param>
		/// <param name="TmpRoundPlace">Количество знаков</param>
		/// <returns>Параметры функции округления</returns>
		public static string FinishRounding(ERoundType TmpRoundtype, int TmpRoundPlace)
		{
			// Returns the arguments that follow the value inside the rounding call.
			switch (TmpRoundtype)
			{
				case ERoundType.NOTHING:
					// With no rounding, the value is rounded to the configured maximum precision.
					return ARM.Config.Instance.MaxDecimalPrecision.ToString();
				case ERoundType.MATH:
					return TmpRoundPlace.ToString();
				case ERoundType.TRUNC:
					if (ARM.Config.Instance.DB_TYPE == "PG")
					{
						return TmpRoundPlace.ToString();
					}
					// Outside PG, TRUNC is done with round(value, places, 1). In SQL Server a
					// non-zero third argument truncates instead of rounding.
					return TmpRoundPlace.ToString() + ", 1";
				default:
					// Tailed and other types keep maximum precision in SQL. Their rounding is then
					// done by RoundProcessing in GetFiderDataTech.
					return ARM.Config.Instance.MaxDecimalPrecision.ToString();
			}
		}

		/// <summary>
		/// Get data field expression for query
		/// </summary>
		/// <param name="inUseLoss">Use losses</param>
		/// <param name="inLossOnly">Losses only</param>
		/// <param name="inUseKoef">Use koef</param>
		/// <param name="inAlias">Table alias with dot</param>
		/// <param name="isPokaz">Meter readings</param>
		/// <param name="isForecast">Forecast values</param>
		/// <returns>Data field expression</returns>
		public static string GetDataField(bool inUseLoss, bool inLossOnly, bool inUseKoef, string inAlias, bool isPokaz, bool isForecast)
		{
			string field;
			// The alias prefixes both arguments. For alias "d." and an empty prefix this gives
			// fgetfiderkoef(d.idfiders, d.dt).
			string koefFunc = String.Format("{0}fgetfiderkoef({1}idfiders, {1}dt)", ARM.MainVar.FuncPrefix, inAlias);

			// With losses and no coefficient, real_val is divided by the coefficient. For example,
			// "d." gives d.real_val/fgetfiderkoef(d.idfiders, d.dt).
			if (inUseLoss)
			{
				if (inUseKoef)
				{
					field = inAlias + "real_val";
				}
				else
				{
					field = inAlias + "real_val/" + koefFunc;
				}
			}
			else if (inUseKoef)
			{
				field = inAlias + "real_val2";
			}
			else
			{
				field = inAlias + "val";
			}

			// Loss-only replaces the field chosen above with the absolute difference between the
			// loss-inclusive and plain values.
			if (inLossOnly)
			{
				if (inUseKoef)
				{
					field = "abs(" + inAlias + "real_val - " + inAlias + "real_val2)";
				}
				else
				{
					field = "abs((" + inAlias + "real_val/" + koefFunc + ") - " + inAlias + "val)";
				}
			}

			// Meter readings override every earlier choice, then forecast does, so these flags
			// take precedence over the loss and coefficient flags.
			if (isPokaz)
			{
				field = inAlias + "val_pokaz";
			}
			else if (isForecast)
			{
				field = inAlias + "pr_val";
			}

			return field;
		}

		#endregion
	}
	#endregion
}

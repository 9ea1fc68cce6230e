/*
 * Builds every DataElem a parsed template needs by scanning the tags of all working parts and, for
 * each kind of tag present, requesting data per fider and date through GetFiderData (or, in one
 * grid case, GetFidersData for all fiders at once). The sections run in a fixed order and share
 * state: the parameters drs, useKoef, hideH25 and fiders are reassigned by earlier sections and
 * read by later ones, so reordering sections changes what later ones request. The date lists are
 * built once at the start: one date per day of the range (widened when an endpoint has a time of
 * day), two month starts, and one month of days from dtBegin. Unbalance tags are instead computed
 * here from configuration-tree queries and UnbalanceCalc. At the end the results may be trimmed to
 * the half-open range from dtBegin to dtEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ARM;

namespace Common {
	public partial class TemplateParser {
		/// <summary>
		/// Returns the concatenation of all section results in section order. Each section appends
		/// to res and never removes from it. Elements are removed only by the grid early return
		/// path, which skips later sections, and by the final range trim. Empty fiders make most
		/// sections add nothing.
		/// </summary>
		public static List<DataElem> GetFullData(List<TemplateWorkingPart> workArr, List<int> fiders, List<int> drs,
			DateTime dtBegin, DateTime dtEnd, bool hideH25, bool useLoss, bool lossOnly, bool useKoef,
			ERoundType roundType, int roundPlace, EnergyUnits units, int idRP = 0, bool eicToCodeInMaket = false,
			int idFirmaNode = 0)
		{
			#region val
			List<DataElem> res = new List<DataElem>();
			// All tags of all parts, flattened; every later presence test and option lookup scans
			// this one list, so a tag in any part affects the whole result.
			var ti = workArr.SelectMany(w => w.ArgList).ToList();

			List<DateTime> dtDayArr;
			List<DateTime> dtMonthArr;
			List<DateTime> dtMonthTimeArr;
			string[] arrTags;
			DateTime dtMax = dtEnd;
			
			// A time of day on either endpoint widens the day list by two days so partial days are
			// fully fetched; the extra data is trimmed at the end only when a value tag sets a
			// positive integration.
			if (dtBegin.Hour > 0 || dtEnd.Hour > 0 || dtEnd.Minute > 0 || dtBegin.Minute > 0)
				dtMax = dtMax.AddDays(2);

			int iStart = 0;
			// TimeSpan.Days truncates, so from midnight on the 1st to midnight on the 3rd gives
			// the 1st and 2nd, while an end at 12:00 on the 3rd becomes 12:00 on the 5th and gives
			// four days, the 1st through the 4th.
			dtDayArr = Enumerable.Range(iStart, (dtMax - dtBegin).Days).Select(d => dtBegin.AddDays(d)).ToList();
			// Only element 0 is used by the diff and saldo sections; the monthly autoread loop
			// iterates both entries.
			dtMonthArr = new List<DateTime> { dtBegin, dtBegin.AddMonths(1) };
			iStart = 0;
			// One date per day from dtBegin to the same day a month later, independent of dtEnd;
			// for a 28-day month starting on the 1st this yields 28 dates.
			dtMonthTimeArr = Enumerable.Range(iStart, (dtBegin.AddMonths(1) - dtBegin).Days).Select(d => dtBegin.AddDays(d)).ToList();
			#endregion
			arrTags = new[] { ARM.MainVar.Node_Inform, ARM.MainVar.Node_Param };
			// Options of the Node_Inform and Node_Param tags supply extra parameter names and node
			// denominations that are passed into every data request below.
			var options = ti.Where(t => arrTags.Contains(t.Key)).SelectMany(t => t.Options).ToList();
			var addParams = options.Where(o => o.Key == "paramname").Select(o => o.Value).Distinct().ToList();
			var nodeDenoms = options.Where(o => o.Key == "nodedenom").Select(o => o.Value).Distinct().ToList();
			// Group parts whose grouping type is outside DefaultGroupingList also count as node
			// denominations; these are appended after the Distinct above, so a value can appear
			// twice.
			nodeDenoms.AddRange(workArr.Where(w => w.TemplateType == WPTemplateType.C_Group && !DefaultGroupingList.Contains(w.GroupingType))
				.Select(w => w.GroupingType).Distinct());
			arrTags = new[] { "GRVal", "SumGR", "SumGR125", "MinGR", "MaxGR", "AvgGR", "MaxVal", "MinVal", "AvgVal", "SumVal", "SumVal0", "SumVal1", "Saldo" };
			if (ti.Where(t => arrTags.Contains(t.Key)).SelectMany(t => t.Options).Any(o => o.Key == "channel")) {

				#region AddDrFromTags
				// When any value tag names a channel, the caller's drs list is replaced entirely
				// by the distinct channel numbers, and every later section that passes drs uses
				// these; a non-numeric channel makes Convert.ToInt32 throw.
				drs = ti.Where(t => arrTags.Contains(t.Key)).SelectMany(t => t.Options).Where(o => o.Key == "channel").Select(o => Convert.ToInt32(o.Value)).Distinct().ToList();
				#endregion

			}
			// The sort field of each group part is requested as an extra parameter unless it is
			// already in the list, so the data can be ordered by it.
			addParams.AddRange(workArr.Where(w => w.TemplateType == WPTemplateType.C_Group && !string.IsNullOrEmpty(w.Sort) && !addParams.Contains(w.Sort)).Select(w => w.Sort).Distinct());

			if (ti.Any(t => t.Key == "EC_CustomerIDL" || t.Key == "EC_CustomerIDP"))
			{
				// Customer ID tags need the CustomerID parameter fetched alongside the values.
				addParams.Add("CustomerID");
			}

			#region Autoread

			if (ti.Any(t => Autoread_Tags.Contains(t.Key)))
			{
				var autoreadTags = ti.Where(t => Autoread_Tags.Contains(t.Key)).ToList();

				var tTemp = autoreadTags.FirstOrDefault(t => t.Options.ContainsKey("shift_days"));
				// The code treats an empty Key from FirstOrDefault as no matching tag; options
				// come from the first autoread tag that carries each one, so conflicting values on
				// later tags are ignored.
				var shift = !string.IsNullOrEmpty(tTemp.Key) ? Convert.ToInt32(tTemp.Options["shift_days"]) : 0;

				tTemp = autoreadTags.FirstOrDefault(t => t.Options.ContainsKey("filter_rcode"));
				List<int> rcodes = null;
				string sCodes;
				if (!string.IsNullOrEmpty(tTemp.Key) && tTemp.Options.Get("filter_rcode", out sCodes)) {
					// Lenient parse: entries that are not integers become -1 and are filtered out,
					// so "1, x,3" gives [1, 3]; rcodes stays null when no tag has the option.
					rcodes = sCodes.SplitRemoveEmpty(',').Select(c => { int res2; return int.TryParse(c.Trim(), out res2) ? res2 : -1; }).Where(c => c >= 0).ToList();
				}

				tTemp = autoreadTags.FirstOrDefault(t => t.Options.ContainsKey("func"));
				// An empty function name selects the day list below; only "month" switches to the
				// two month starts.
				var autoreadFunc = !string.IsNullOrEmpty(tTemp.Key) ? tTemp.Options["func"] : string.Empty;

				tTemp = autoreadTags.FirstOrDefault(t => t.Options.ContainsKey("current"));
				var autoreadCurrent = false;
				if (!string.IsNullOrEmpty(tTemp.Key))
				{
					// An unparsable value leaves autoreadCurrent false.
					bool.TryParse(tTemp.Options["current"], out autoreadCurrent);
				}

				// GRAutoreadCurDay is requested when the first autoread tag with a current option sets it to true.
				bool isCurrent = autoreadCurrent;

				// Autoread requests run once per date and fider, dates in the outer loop, so res
				// is grouped by date first.
				var dtArr = autoreadFunc == "month" ? dtMonthArr : dtDayArr;
				foreach (DateTime dt in dtArr)
				{
					foreach (int fider in fiders)
					{
						res.AddRange(GetFiderData(fider, drs, dt, isCurrent ? ElemType.GRAutoreadCurDay : ElemType.GRAutoreadDay,
						                          1, hideH25, useLoss, lossOnly, useKoef,
						                          roundType, roundPlace, units, addParams, shift, autoreadFunc, nodeDenoms, false, idRP, eicToCodeInMaket, rcodes));
					}
				}
			}

			if (ti.Any(t => t.Key == "Autoread_diff"))
			{
				var autoreadTags = ti.Where(t => t.Key == "Autoread_diff").ToList();
				// Overwrites the caller's useKoef for this and every later section; it becomes
				// true only if some diff tag sets usekoef, otherwise false even if the caller
				// passed true.
				useKoef = autoreadTags.Any(t => t.Key == "Autoread_diff" && t.Options.Get("usekoef", false));
				DateTime dtTemp = dtMonthArr[0];
				foreach (int fider in fiders) {
					res.AddRange(GetFiderData(fider, drs, dtTemp, ElemType.AutoreadDiff,
											  1, hideH25, useLoss, lossOnly, useKoef,
											  roundType, roundPlace, units, addParams, 0, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket, null));
				}
			}

			#endregion

			#region Saldo

			arrTags = new[] { "Saldo" };
			if (ti.Any(t => arrTags.Contains(t.Key)))
			{
				var autoreadTags = ti.Where(t => t.Key == "Saldo").ToList();
				// Like the diff section, this reassigns useKoef from the Saldo tags and the value
				// carries into the forecast and later sections.
				useKoef = autoreadTags.Any(t => t.Key == "Saldo" && t.Options.Get("usekoef", false));
				var dtTemp = dtMonthArr[0];
				foreach (int fider in fiders)
				{
					res.AddRange(GetFiderData(fider, drs, dtTemp, ElemType.Saldo,
											  1, hideH25, useLoss, lossOnly, useKoef,
											  roundType, roundPlace, units, addParams, 0, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket, null));
				}
			}

			#endregion

			#region Forecast

			arrTags = new[] { "Val60All", "SumGRAll", "SumGR", "MaxGR", "MinGR", "AvgGR", "SumGR125", "GR1_25", "MaxGR125" };
			// Only value tags explicitly marked isforecast trigger forecast requests; non-forecast
			// uses of the same tags fall through to the sections below.
			if (ti.Any(t => (arrTags.Contains(t.Key) || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("isforecast", false)))
			{
				#region Val1_25

				var forecastTags = ti.Where(t => (t.Key == "Val60All" || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("isforecast", false)).ToList();
				// Integration comes from the first Val60All tag that sets it; 0 means unset, in
				// which case 60 is chosen when any hourly-style tag or Gr60 grouping is present,
				// else 30.
				var forecastType = ti.FirstOrDefault(t => t.Key == "Val60All" && t.Options.Get("integration", out int type)).Options.Get("integration", 0);
				if (forecastType == 0)
				{
					arrTags = new[] { "SumGR125", "GR1_25", "Val60All", "MaxGR125", "SumGRAll" };
					forecastType = ti.Any(t =>
						                      arrTags.Contains(t.Key) ||
						                      (string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Gr60") ||
						                      t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 ||
						                      t.Key?.StartsWith("GRVal" + "_60") == true)
						                  ? 60
						                  : 30;
				}

				// The largest indshift among GRVal tags, 0 when none set it, is passed as the
				// shift for every forecast request.
				int i = ti.Max(t => t.Key == "GRVal" && t.Options.Get("indshift", out int val) ? val : 0);
				// Take(1) makes the day and fider loop run once even when several forecast tags
				// exist, so forecasts are not duplicated.
				foreach (TagInfo info in forecastTags.Take(1))
				{
					foreach (DateTime dt in dtDayArr)
					{
						foreach (int fider in fiders)
						{
							res.AddRange(GetFiderData(fider, drs, dt, ElemType.GrForecast,
													  forecastType, hideH25, useLoss, lossOnly, useKoef,
													  roundType, roundPlace, units, addParams, i, string.Empty, nodeDenoms, true, idRP, eicToCodeInMaket, null));
						}
					}
				}

				#endregion
			}

			#endregion

			#region Gr
            // по тегам формируем не учет потерь, а учет первого параметра потерь
			arrTags = new[] { "Val60All", "SumGRAll", "SumGR", "MaxGR", "MinGR", "AvgGR", "SumGR125", "GR1_25", "MaxGR125" };
			// The gate only checks that a useloss option exists, whatever its value, on any listed
			// tag, but the loop below handles only Val60All, SumGR and GRVal_ tags, so a MaxGR tag
			// with useloss alone produces nothing.
			if (ti.Any(t => (arrTags.Contains(t.Key) || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("useloss", out object val)))
			{
				#region GrLoss

				var lossTags = ti.Where(t => (t.Key == "Val60All" || t.Key == "SumGR" || t.Key?.StartsWith("GRVal" + "_") == true) && t.Options.Get("useloss", out object val)).ToList();

				int lossArhType = ti.FirstOrDefault(t => t.Key == "Val60All" && t.Options.Get("integration", out int arhType)).Options.Get("integration", 0);
				if (lossArhType == 0)
				{
					arrTags = new[] { "SumGR125", "GR1_25", "Val60All", "MaxGR125", "SumGRAll" };
					lossArhType = ti.Any(t =>
						                     arrTags.Contains(t.Key) ||
						                     (string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Gr60") ||
						                     t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 ||
						                     t.Key?.StartsWith("GRVal" + "_60") == true)
						                 ? 60
						                 : 30;
				}

				int i = ti.Max(t => t.Key == "GRVal" && t.Options.Get("indshift", out int val) ? val : 0);
				foreach (TagInfo info in lossTags)
				{
					ElemType lossType = ElemType.Gr30;
					// useloss 2 selects GrLoss; 1, 0 or any other value selects GrLoss1, so the
					// initial Gr30 is always replaced.
					switch (info.Options.Get("useloss", 0))
					{
						case 2:
							lossType = ElemType.GrLoss;
							break;
						case 1:
						default:
							lossType = ElemType.GrLoss1;
							break;
					}

					// Loss data is requested over a full month of days from dtBegin, not the
					// report range, once per loss tag, so two loss tags yield two sets of
					// elements; lossOnly is forced true for these calls.
					foreach (DateTime dt in dtMonthTimeArr)
					{
						foreach (int fider in fiders)
						{
							res.AddRange(GetFiderData(fider, drs, dt, lossType,
													  lossArhType, hideH25, useLoss, true, useKoef,
													  roundType, roundPlace, units, addParams, i, string.Empty, nodeDenoms, true, idRP, eicToCodeInMaket, null, false, 0));
						}
					}
				}

				#endregion
			}

			#endregion

			#region Drs

			arrTags = new[] { "SumGR", "SumGR125", "MinGR", "MaxGR", "AvgGR", "GR1_50", "GR1_25", "GRVal", "Val60All", "MaxGR125", "Bill_Inform", "SumGRAll", "DataAnalysis", "Act_Inform" };
			if (ti.Any(t =>
				           arrTags.Contains(t.Key) ||
				           (string.IsNullOrEmpty(t.Key) && (t.Grouping?.GroupingType == "Gr30" || t.Grouping?.GroupingType == "Gr60")) ||
				           t.Key?.StartsWith("GRVal" + "_") == true))
			{
				#region GR 30 мин

				bool argKoef;
				arrTags = new[] { ARM.MainVar.ReadingVal };
				// Any ReadingVal tag forces hour 25 to be shown, and this reassignment also
				// applies to the Readings and later sections.
				hideH25 = ti.Any(t => t.Key == ARM.MainVar.ReadingVal) ? false : hideH25;

				arrTags = new[] { "Val60All", "SumGR", "MaxGR", "MinGR", "AvgGR" };
				// Same fallback rule as above, except the fallback never picks 60 when a
				// DataAnalysis tag is present.
				var integration = ti.FirstOrDefault(t => arrTags.Contains(t.Key) && t.Options.Get("integration", out int tmp)).Options.Get("integration", 0);
				if (integration == 0)
				{
					arrTags = new[] { "SumGR125", "GR1_25", "Val60All", "MaxGR125", "SumGRAll" };
					integration = ti.Any(t =>
					                     {
						                     if (arrTags.Contains(t.Key) || (string.IsNullOrEmpty(t.Key) && (t.Grouping?.GroupingType == "Gr60")) ||
						                         t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 || t.Key?.StartsWith("GRVal" + "_60") == true)
						                     {
							                     return true;
						                     }

						                     return false;
					                     }) && !ti.Any(t => t.Key == "DataAnalysis")
					                 ? 60
					                 : 30;
				}
				// Shift chosen as in the forecast section: the maximum indshift over GRVal tags.
				int i = ti.Max(t => t.Key == "GRVal" && t.Options.Get("indshift", out int val) ? val : 0);
				foreach (DateTime dt in dtDayArr)
				{
					foreach (int fider in fiders)
					{
						// A Val60All tag not marked as forecast selects FiderHalfHour regardless
						// of integration; otherwise integration 30 maps to Gr30 and 60 to Gr60.
						// The value depends only on the tags, not on dt or fider.
						var forecastType = ti.Any(t => t.Key == "Val60All" && !t.Options.Get("isforecast", false)) ? 2 : integration == 30 ? 0 : 1;
						// usekoef on a SumGRAll tag turns coefficients on for these requests
						// without changing useKoef for later sections.
						argKoef = ti.Any(t => t.Key == "SumGRAll" && t.Options.Get("usekoef", false)) || useKoef;

						res.AddRange(GetFiderData(fider, drs, dt, forecastType == 2 ? ElemType.FiderHalfHour : integration == 30 ? ElemType.Gr30 : ElemType.Gr60,
						                          integration, hideH25, useLoss, lossOnly, argKoef,
						                          roundType, roundPlace, units, addParams, i, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket, null, false, idFirmaNode));
					}
				}

				#endregion
			}

			#endregion

			#region Readings

			int gr30type;
			if (ti.Any(t => t.Key == ARM.MainVar.Readings25 || t.Key == ARM.MainVar.Readings50 || t.Key == ARM.MainVar.ReadingVal || string.IsNullOrEmpty(t.Key) && (t.Grouping?.GroupingType == "Read30" || t.Grouping?.GroupingType == "Read60")))
			{
				// Hourly readings are chosen when Readings25, a Read60 grouping, or a GRVal or
				// ReadingVal tag with integration 60 is present; otherwise half-hour readings.
				gr30type = ti.Any(t =>
					                  t.Key == ARM.MainVar.Readings25 ||
					                  (string.IsNullOrEmpty(t.Key) && t.Grouping?.GroupingType == "Read60") || 
					                  t.Key == "GRVal" && t.Options.Get("integration", 30) == 60 ||
					                  t.Key == ARM.MainVar.ReadingVal && t.Options.Get("integration", 30) == 60)
				               ? 60
				               : 30;
				hideH25 = ti.Any(t => t.Key == ARM.MainVar.ReadingVal) ? false : hideH25;
				foreach (DateTime dt in dtDayArr)
				{
					foreach (int fider in fiders)
					{
						res.AddRange(GetFiderData(fider, drs, dt, gr30type == 30 ? ElemType.Read30 : ElemType.Read60,
						                          gr30type, hideH25, useLoss, lossOnly, useKoef,
						                          roundType, roundPlace, units, addParams, 0, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket));
					}
				}
			}

			#endregion

			#region Fullness

			if (ti.Any(t => t.Key == ARM.MainVar.DataFullness))
			{
				// Fullness uses 60-minute slots only when some DataFullness tag sets integration
				// 60.
				gr30type = ti.Any(t => t.Key == ARM.MainVar.DataFullness && t.Options.Get("integration", 30) == 60) ? 60 : 30;
				foreach (DateTime dt in dtDayArr)
				{
					foreach (int fider in fiders)
					{
						res.AddRange(GetFiderData(fider, drs, dt, gr30type == 30 ? ElemType.Fullness30 : ElemType.Fullness60,
						                          gr30type, hideH25, useLoss, lossOnly, useKoef,
						                          roundType, roundPlace, units, addParams, 0, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket));
					}
				}
			}

			#endregion

			#region FidersList

			if (ti.Any(t => t.Key == ARM.MainVar.ListFidersUnread))
			{
				// shift_days comes from the first unread-list tag that sets it, 0 otherwise;
				// losses, lossOnly and coefficients are always off for this list.
				int shiftDays = ti.FirstOrDefault(t => t.Key == ARM.MainVar.ListFidersUnread && t.Options.Get("shift_days", out int res2)).Options.Get("shift_days", 0);
				foreach (DateTime dt in dtDayArr)
				{
					foreach (int fider in fiders)
					{
						res.AddRange(GetFiderData(fider, drs, dt, ElemType.FidersList, 30, hideH25, false, false, false,
						                          roundType, roundPlace, units, addParams, shiftDays, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket));
					}
				}
			}

			#endregion

			#region Unbalance

			if (ti.Any(t => t.Key == ARM.MainVar.DataUnbalance))
			{
				// The node option names the tree node type to climb to; the section does nothing
				// when no tag supplies it.
				string node = ti.FirstOrDefault(t => t.Key == ARM.MainVar.DataUnbalance && t.Options.Get("node", out string idNode)).Options.Get("node", string.Empty);
				if (node != "")
				{
					DataSet dsArh = new DataSet();
					DataTable dtFiders = new DataTable();
					DataTable dtUnb = new DataTable();
					List<ViewTreeNode> treeNodes = new List<ViewTreeNode>();
					bool isAll = true;
					object value = DBNull.Value;
					object buf = DBNull.Value;
					object buf2 = DBNull.Value;
					List<CalcDataTreeNode> calcDataNodes = new List<CalcDataTreeNode>();
					string parsFid = string.Join(",", fiders.Select(x => x.ToString()));
					string qryTemp = $"\r\nselect distinct objref\r\nfrom t_conftree\r\nwhere parentref in (select distinct parentref from t_conftree where objref in ({parsFid}) and typedenom in ('FIDER', 'CALCDATA')) ";
					// Replaces fiders with every object that shares a parent with the given
					// fiders, and this wider list is also used by every later section of this
					// method.
					fiders = ARM.MainVar.localDM.ExecQryNE(qryTemp, new object[0]).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["objref"])).ToList();
					parsFid = string.Join(",", fiders.Select(x => x.ToString()));
					// Fetches the non-fider, non-meter parents of those objects; if the query
					// throws, dtFiders stays an empty table and no tree nodes are built.
					qryTemp = $"\r\nselect idnode, nodename, typedenom, parentref, objref\r\nfrom t_conftree\r\nwhere typedenom not in ('FIDER', 'METER', 'CALCDATA')  \r\n\tand idnode in (select distinct parentref from t_conftree where objref in ({parsFid}) and typedenom in ('FIDER', 'CALCDATA'))";
					try
					{
						dtFiders = ARM.MainVar.localDM.ExecQryNE(qryTemp, new object[0]);
					}
					catch (Exception)
					{
					}

					string type, idDenom;
					foreach (DataRow row in dtFiders.Rows)
					{
						type = row["typedenom"].ToString();
						int parentRef = Int32.Parse(row["parentref"].ToString());
						idDenom = row["idnode"].ToString();
						// Walks up parentref one row at a time until a node of the requested type
						// is reached; a failed lookup sets type to empty, which ends the loop
						// without a match.
						while (type != node && type != "")
						{
							qryTemp =
								$"\r\nselect idnode, nodename, typedenom, parentref, objref\r\nfrom t_conftree\r\nwhere typedenom not in ('FIDER', 'METER', 'FIRMA', 'CALCDATA') and idnode = {parentRef}";
							try
							{
								DataRow rowTemp = null;
								rowTemp = ARM.MainVar.localDM.ExecQryNE(qryTemp, new object[0]).Rows[0];
								type = rowTemp["typedenom"].ToString();
								idDenom = rowTemp["idnode"].ToString();
								parentRef = Int32.Parse(rowTemp["parentref"].ToString());
							}
							catch (Exception)
							{
								type = "";
								idDenom = "";
								parentRef = 0;
							}
						}

						// isAll is overwritten for each row, so the value passed to GetUnbalance
						// reflects only the last parent processed.
						if (type == node)
						{
							isAll = true;
						}
						else
						{
							isAll = false;
							// A parent with no ancestor of the requested type adds a calc-data
							// node built from the whole fider list string.
							calcDataNodes.Add(new CalcDataTreeNode(parsFid, parsFid, ARM.MainVar.ilConfTree.Images.IndexOfKey("CALCDATA"), false)
							                  {
								                  Tag = parsFid
							                  });
						}

						ViewTreeNode node2 = new ViewTreeNode();
						node2.TypeDenom = type;
						node2.EType = 0;
						node2.IdReal = 0;
						node2.Name = idDenom;
						// Nodes are deduplicated by name (the node id as text), so fiders sharing
						// an ancestor produce one entry; an unresolved ancestor contributes a
						// single node with an empty name.
						if (!treeNodes.Exists(x => x.Name == idDenom))
						{
							treeNodes.Add(node2);
						}
					}

					// GetUnbalance fills dtUnb through the ref parameter; its rows drive the
					// elements built below.
					UnbalanceCalc.GetUnbalance(treeNodes, null, parsFid, calcDataNodes, "0", isAll, false, false,
					                           roundPlace, false, dtBegin, dtEnd, dsArh, ref dtUnb, null, TreeSortOrder.None,
					                           false);

					var typeEl = ElemType.DataUB;
					int index2 = 1;
					foreach (DataRow rowUnb in dtUnb.Rows)
					{
						// One element per result row, stamped with the current time rather than a
						// report date and numbered from 1 in row order.
						DataElem el2 = new DataElem(typeEl, string.Empty,
						                           Convert.ToInt32(rowUnb["idnode"].ToString()), 1, DateTime.Now,
						                           rowUnb["nodename"].ToString(), 0, index2, string.Empty, string.Empty,
						                           string.Empty);
						if (rowUnb != null)
						{
							double? valUb = null;
							buf2 = DBNull.Value;
							buf = DBNull.Value;
							value = DBNull.Value;
							// Unbalance percent is (sum of cons1 minus sum of cons2) divided by
							// sum of cons1, times 100, over all rows of the same node; cons1 200
							// and cons2 190 give 5.00 after rounding to two places.
							value = dtUnb.Compute("SUM(cons1)", $"idnode = {Convert.ToInt32(rowUnb["idnode"].ToString())}");
							buf = dtUnb.Compute("SUM(cons2)", $"idnode = {Convert.ToInt32(rowUnb["idnode"].ToString())}");
							if (value != DBNull.Value && buf != DBNull.Value)
							{
								buf2 = Convert.ToDouble(value) - Convert.ToDouble(buf);
								valUb = Convert.ToDouble(buf2) / Convert.ToDouble(value) * 100;
							}

							if (valUb.HasValue)
							{
								el2.Val.Val = el2.Val.RealVal = Math.Round(valUb.Value, 2);
							}

							// DataPresent is set even when either sum is DBNull and no value was
							// assigned.
							el2.Val.DataPresent = true;
							el2.Val.RCode = 0;
						}

						el2.SetAddParams(null);
						res.Add(el2);
						index2++;
					}
				}
			}

			#endregion

			#region Qual_Param

			if (ti.Any(t => t.Key == "Qual_Param"))
			{
				// Reassigns useKoef to true only if some Qual_Param tag sets usekoef; later
				// sections see this value.
				useKoef = ti.FirstOrDefault(t => t.Key == "Qual_Param" && t.Options.Get("usekoef", false)).Options.Get("usekoef", false);
				// Parameter ids come from idparam options, keeping only positive distinct values,
				// and take the place of drs in the requests.
				List<int> qualParams = ti.Where(t => t.Key == "Qual_Param").Select(t => t.Options.Get("idparam", -1)).Where(id => id > 0).Distinct().ToList();
				foreach (DateTime dt in dtDayArr)
				{
					foreach (int fider in fiders)
					{
						res.AddRange(GetFiderData(fider, qualParams, dt, ElemType.QualityParam, 60, hideH25, false, false, useKoef,
						                          roundType, roundPlace, units, addParams, 0, string.Empty, null, false, idRP, eicToCodeInMaket));
					}
				}
			}

			#endregion

			#region Journal
			if (ti.Any(t => t.Key == "Journal"))
			{
				// idevent is a comma-separated id list; unlike the lenient parsers above, a
				// non-numeric entry makes Convert.ToInt32 throw.
				List<int> idEventList = ti.Where(t => t.Key == "Journal" && t.Options.Get("idevent", out string tmp)).SelectMany(t => t.Options["idevent"].SplitRemoveEmpty(',').Select(id => Convert.ToInt32(id.Trim()))).Distinct().ToList();
				foreach (int fider in fiders)
				{
					// Journal data is requested once per fider for the whole range: start is the
					// first day and the end, passed as a formatted string, is the day after the
					// last.
					res.AddRange(GetFiderData(fider, idEventList, dtDayArr.First(), ElemType.Journal, 60, hideH25, false, false, false, roundType, roundPlace, units, addParams, 0, dtDayArr.Last().AddDays(1).ToString(MainVar.cDT), null, false, idRP, eicToCodeInMaket, null));
				}
			}
			#endregion


			#region Calculated daily
			if (ti.Any(t => t.Key == "ScriptResult"))
			{
				var scriptDailyTags = ti.Where(t => t.Key == "ScriptResult").ToList();
				// Error codes and priorities are merged from all ScriptResult tags; entries that
				// are not non-negative integers are dropped.
				var errorCodesList = scriptDailyTags.SelectMany(t => t.Options.ContainsKey("error_codes") ? t.Options["error_codes"].SplitRemoveEmpty(',').Select(code => { int result; return int.TryParse(code.Trim(), out result) ? result : -1; }).Where(r => r >= 0) : new List<int>()).ToList();
				var priorities = scriptDailyTags.SelectMany(t => t.Options.ContainsKey("priority") ? t.Options["priority"].SplitRemoveEmpty(',').Select(pr => { int result; return int.TryParse(pr.Trim(), out result) ? result : -1; }).Where(p => p >= 0) : new List<int>()).ToList();
				// int.TryParse on a missing option gets null and leaves shiftDays 0.
				int.TryParse(scriptDailyTags.Where(t => t.Options.ContainsKey("shift_days")).Select(t => t.Options["shift_days"]).FirstOrDefault(), out int shiftDays);

				foreach (int fider in fiders)
				{
					res.AddRange(GetFiderData(fider, errorCodesList, dtDayArr.First(), ElemType.CalcedDaily, 1, hideH25, false, false, false, roundType, roundPlace, units, addParams, shiftDays, dtDayArr.Last().AddDays(1).ToString(MainVar.cDT), null, false, idRP, eicToCodeInMaket, priorities));
				}
			}
			#endregion

			#region GridValues
			arrTags = new[] { "ReportDataTime", "ReportDateTime", "CurrentDateTime", "ReportDataTimeUnctrl", "ReportDateTimeUnctrl", "DataDateTime", "ObjectID", "CRLF", "FiderGroupID", "Fider_Name", "EIC", "Koef", "Firma_Name", "UTCoffset", "FiderType", MainVar.Node_Param };
			// gr30 is true when every ungrouped tag is a header or meta tag from this list, and
			// also when there are no ungrouped tags at all, since All is true on an empty
			// sequence.
			var gr30 = ti.Where(t => t.Grouping == null).All(t => arrTags.Contains(t.Key));
			var gridValueTags = ti.Where(t => t.Key == MainVar.MaxVal || t.Key == MainVar.MinVal || t.Key == MainVar.AvgVal || t.Key == MainVar.SumVal || t.Key == MainVar.SumVal0 || t.Key == MainVar.SumVal1).ToList();
			if (gridValueTags.Count > 0 | gr30)
			{
				// Integration defaults to 30 and type to empty, taken from the first grid tag that
				// sets each; an empty type falls to the default branch below.
				int gridValuesIntegration = gridValueTags.FirstOrDefault(t => t.Options.Get("integration", out int val)).Options.Get("integration", 30);
				string gridValuesType = gridValueTags.FirstOrDefault(t => t.Options.Get("type", out string val)).Options.Get("type", string.Empty);
				var additionalTagsForArray = new List<ElemType>();
				if (gridValueTags.Any(t => t.Key == MainVar.MaxVal) | gr30) { additionalTagsForArray.Add(ElemType.MaxVal); }
				if (gridValueTags.Any(t => t.Key == MainVar.MinVal)) { additionalTagsForArray.Add(ElemType.MinVal); }
				if (gridValueTags.Any(t => t.Key == MainVar.AvgVal)) { additionalTagsForArray.Add(ElemType.AvgVal); }
				if (gridValueTags.Any(t => t.Key == MainVar.SumVal0)) { additionalTagsForArray.Add(ElemType.SumVal0); }
				if (gridValueTags.Any(t => t.Key == MainVar.SumVal1)) { additionalTagsForArray.Add(ElemType.SumVal1); }
				if (gridValueTags.Any(t => t.Key == MainVar.SumVal)) { additionalTagsForArray.Add(ElemType.SumVal); }
				// Combines the period type and the exclusive end date into one string such as
				// "day|" followed by the formatted day after the last date.
				string dataDateTime = gridValuesType + "|" + dtDayArr.Last().AddDays(1).ToString(MainVar.cDT);
				// When gr30 is the only reason MaxVal was added, one bulk request covers all
				// fiders and the method returns at once, skipping the Node_Inform section and the
				// final range trim.
				if (gr30 && additionalTagsForArray.Count == 1 && additionalTagsForArray[0] == ElemType.MaxVal)
				{
					res.AddRange(GetFidersData(fiders, drs, dtDayArr.First(), additionalTagsForArray[0], gridValuesIntegration, hideH25, false, false, useKoef,
											roundType, roundPlace, units, addParams, 0, dataDateTime, nodeDenoms, false, idRP, eicToCodeInMaket, null, gr30));
					return res;
				}

				foreach (ElemType type in additionalTagsForArray)
				{
					foreach (int fider in fiders)
					{
						// Reset per type and fider, then set from the usekoef option of the tag
						// matching this type; the empty if body exists only for the assignment
						// done by bool.TryParse.
						useKoef = false;
						if (gridValueTags.Any(r => r.Key == (type == ElemType.MaxVal ? MainVar.MaxVal :
							                                    type == ElemType.MinVal ? MainVar.MinVal :
							                                    type == ElemType.AvgVal ? MainVar.AvgVal :
							                                    type == ElemType.SumVal ? MainVar.SumVal :
							                                    type == ElemType.SumVal0 ? MainVar.SumVal0 :
							                                    type == ElemType.SumVal1 ? MainVar.SumVal1 :
							                                    MainVar.Saldo) && r.Options.ContainsKey("usekoef") && bool.TryParse(r.Options["usekoef"], out useKoef)))
						{
						}
						// isOnlySumVal0 is false only for SumVal0 and isOnlySumVal true only for
						// SumVal; they are passed in the positions of useLoss and lossOnly.
						bool isOnlySumVal0 = type == ElemType.SumVal0 ? false : true;
						bool isOnlySumVal = type == ElemType.SumVal ? true : false;
						switch (gridValuesType)
						{
							case "day":
								foreach (DateTime dt in dtDayArr)
								{
									res.AddRange(GetFiderData(fider, drs, dt, type, gridValuesIntegration, hideH25, isOnlySumVal0, isOnlySumVal, useKoef,
									                          roundType, roundPlace, units, addParams, 0, dataDateTime, nodeDenoms, false, idRP, eicToCodeInMaket, null , gr30));
								}

								break;
							case "month":
								DateTime dtTempMonth = dtDayArr.First();
								while (dtTempMonth <= dtDayArr.Last())
								{
									res.AddRange(GetFiderData(fider, drs, dtTempMonth, type, gridValuesIntegration, hideH25, isOnlySumVal0, isOnlySumVal, useKoef,
									                          roundType, roundPlace, units, addParams, 0, dataDateTime, nodeDenoms, false, idRP, eicToCodeInMaket, null , gr30));
									// After the first call a mid-month start snaps to the first of
									// its month before advancing, so a range from the 15th to the
									// 20th two months later requests the 15th and then the 1st of
									// each of the next two months.
									dtTempMonth = (dtTempMonth.Day > 1) ? new DateTime(dtDayArr.First().Year, dtDayArr.First().Month, 1) : dtTempMonth;
									dtTempMonth = dtTempMonth.AddMonths(1);
								}

								break;
							case "year":
								DateTime dtTempYear = dtDayArr.First();
								while (dtTempYear < dtDayArr.Last())
								{
									res.AddRange(GetFiderData(fider, drs, dtTempYear, type, gridValuesIntegration, hideH25, isOnlySumVal0, isOnlySumVal, useKoef,
									                          roundType, roundPlace, units, addParams, 0, dataDateTime, nodeDenoms, false, idRP, eicToCodeInMaket, null , gr30));
									// Same snapping by year with a strict bound: a start after
									// January 1 is followed by the first of January of each later
									// year that is still before the last day.
									dtTempYear = (dtTempYear.Month > 1 || dtTempYear.Day > 1) ? new DateTime(dtDayArr.First().Year, 1, 1) : dtTempYear;
									dtTempYear = dtTempYear.AddYears(1);
								}

								break;
							default:
								// An unknown or empty type makes one request per fider from the
								// first day, with the loss flags forced false.
								res.AddRange(GetFiderData(fider, drs, dtDayArr.First(), type, gridValuesIntegration, hideH25, false, false, useKoef,
								                          roundType, roundPlace, units, addParams, 0, dataDateTime, nodeDenoms, false, idRP, eicToCodeInMaket, null , gr30));
								break;
						}
					}
				}
			}

			#endregion

			arrTags = new[] { ARM.MainVar.Node_Inform };
			// Templates containing only Node_Inform tags still get one Gr30 request, for the first
			// fider and channel 1, so node information has a row to attach to; with no fiders the
			// id is 0.
			if (ti.All(t => arrTags.Contains(t.Key)))
			{
				res.AddRange(GetFiderData(fiders.FirstOrDefault(), new List<int>() { 1 }, dtDayArr.FirstOrDefault(), ElemType.Gr30, 30, hideH25, useLoss, lossOnly, useKoef,
                                      roundType, roundPlace, units, addParams, 0, string.Empty, nodeDenoms, false, idRP, eicToCodeInMaket, null, false, idFirmaNode));
			}

			#region TagsFromSettings

			try
			{
				arrTags = new[] { "Val60All", "SumGR", "MaxGR", "MinGR", "AvgGR" };
				// The first Val60All, SumGR, MaxGR, MinGR or AvgGR tag that sets an integration
				// option decides whether results are trimmed.
				var ds = ti.FirstOrDefault(t => arrTags.Contains(t.Key) && t.Options.ContainsKey("integration")).Options;
				if ((ds?.Get("integration", 0) ?? 0) > 0)
				{
					// Drops everything outside the range from dtBegin to dtEnd, end exclusive,
					// which removes the extra days added when the endpoints had a time of day; any
					// exception here leaves res unchanged.
					res.RemoveAll(e => e.Dt < dtBegin || e.Dt >= dtEnd);
				}
			}
			catch (Exception)
			{
			}

			#endregion

			return res;
		}
	}
}

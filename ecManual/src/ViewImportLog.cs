/*
 * Imports meter readings from a spreadsheet into d_autoread and logs each step, with timestamps,
 * into a list box while a progress bar advances. When the form is shown, WorkImport calls
 * GetImportValsFromFile to turn rows into ImportVal items, then SaveAuto, which uses FindFiders to
 * match each value to an accounting point and IsSameMeter to compare neighbouring days. The
 * progress bar is set to 10 after parsing, 20 after matching, and then grows towards 100 as values
 * are saved. The close button stays disabled until CloseRecord runs at the end of every path
 * through WorkImport.
 */
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Office;

namespace ARM
{
	public partial class ViewImportLog : KryptonForm
	{
		/// <summary>
		/// Settings passed in by the caller and fixed for the form's lifetime; eType is used only
		/// to format direction names and strDr only inside a recalculation error message.
		/// </summary>
		private readonly DM _dm;
		private readonly int eType;
		private readonly string sFileName;
		private readonly bool chbFixData;
		private readonly bool cbAutoFill;
		private readonly string strDr;

		/// <summary>
		/// Maps the find-type label read from the sheet's start row to a lookup mode; matching is
		/// exact string equality, and an unmatched label falls back to BySerial.
		/// </summary>
		public readonly List<Tuple<string, MainVar.FindFiderType>> findFiderTypeList = new List<Tuple<string, MainVar.FindFiderType>>
		{
			new Tuple<string, MainVar.FindFiderType>("Серійний номер", MainVar.FindFiderType.BySerial),
			new Tuple<string, MainVar.FindFiderType>("Серийный номер", MainVar.FindFiderType.BySerial),
			new Tuple<string, MainVar.FindFiderType>("Serial number", MainVar.FindFiderType.BySerial),
			new Tuple<string, MainVar.FindFiderType>("EIC-код", MainVar.FindFiderType.ByEIC),
			new Tuple<string, MainVar.FindFiderType>("EIC-код", MainVar.FindFiderType.ByEIC),
			new Tuple<string, MainVar.FindFiderType>("EIC-code", MainVar.FindFiderType.ByEIC),
			new Tuple<string, MainVar.FindFiderType>("Серійний для білінгу", MainVar.FindFiderType.BySerialBill),
			new Tuple<string, MainVar.FindFiderType>("Серийный для биллинга", MainVar.FindFiderType.BySerialBill),
			new Tuple<string, MainVar.FindFiderType>("Serial for billing", MainVar.FindFiderType.BySerialBill),
		};

		/// <summary>
		/// Maps the second label of the start row to a filter that decides which matches FindFiders
		/// keeps and which come first; an unmatched label falls back to CalcDataFirst.
		/// </summary>
		public readonly List<Tuple<string, MainVar.FindFiderFilter>> findFiderFilterList = new List<Tuple<string, MainVar.FindFiderFilter>>
		{
			new Tuple<string, MainVar.FindFiderFilter>("Спочатку Розрахункові параметри", MainVar.FindFiderFilter.CalcDataFirst),
			new Tuple<string, MainVar.FindFiderFilter>("Сначала Расчетные параметры", MainVar.FindFiderFilter.CalcDataFirst),
			new Tuple<string, MainVar.FindFiderFilter>("Calculated parameters first", MainVar.FindFiderFilter.CalcDataFirst),
			new Tuple<string, MainVar.FindFiderFilter>("Спочатку Точки обліку", MainVar.FindFiderFilter.FidersFirst),
			new Tuple<string, MainVar.FindFiderFilter>("Сначала Точки учета", MainVar.FindFiderFilter.FidersFirst),
			new Tuple<string, MainVar.FindFiderFilter>("Accounting points first", MainVar.FindFiderFilter.FidersFirst),
			new Tuple<string, MainVar.FindFiderFilter>("Тільки Розрахункові параметри", MainVar.FindFiderFilter.CalcDataOnly),
			new Tuple<string, MainVar.FindFiderFilter>("Только Расчетные параметры", MainVar.FindFiderFilter.CalcDataOnly),
			new Tuple<string, MainVar.FindFiderFilter>("Calculated parameters only", MainVar.FindFiderFilter.CalcDataOnly),
			new Tuple<string, MainVar.FindFiderFilter>("Тільки Точки обліку", MainVar.FindFiderFilter.FidersOnly),
			new Tuple<string, MainVar.FindFiderFilter>("Только Точки учета", MainVar.FindFiderFilter.FidersOnly),
			new Tuple<string, MainVar.FindFiderFilter>("Accounting points only", MainVar.FindFiderFilter.FidersOnly),
		};

		public ViewImportLog(DM _dm, int eType, string sFileName, bool chbFixData, string strDr, bool cbAutoFill)
		{
			// The constructor only stores settings; the import itself starts from the Shown
			// handler, so log lines appear in a form that is already visible.
			InitializeComponent();

			LogList.Items.Clear();
			this.eType = eType;
			this.sFileName = sFileName;
			this.chbFixData = chbFixData;
			this.strDr = strDr;
			this.cbAutoFill = cbAutoFill;
			this._dm = _dm;
		}

		public void AddLogRecord(string val)
		{
			// Prefixes the current time, for example "12:05:30 - text".
			LogList.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " - " + val);
		}

		public void CloseRecord()
		{
			// Called on every exit path of WorkImport, so the user can close the form only after
			// work ends; the bar is reset to 0 rather than left full.
			btnClose.Enabled = true;
			prBr.Value = 0;
		}

		public void WorkImport()
		{
			// Passing true selects the auto template layout: AutoTemplateStartCell, columns 3 to 5
			// and a one-day period.
			var vals = GetImportValsFromFile(this.sFileName, true, out var findType, out var findFilter, out var errors);
			prBr.Value = 10;
			// A null list means the table editor could not be obtained, and errors then holds that
			// single message.
			if (vals == null)
			{
				AddLogRecord(CommonResource.cError + errors.FirstOrDefault());
				CloseRecord();
				return;
			}
			// Row-level parse errors are logged but do not stop the import of rows that parsed.
			foreach (var err in errors)
				AddLogRecord(CommonResource.cError + err);
			if (vals.Count == 0)
			{
				AddLogRecord(CommonResource.mAttention + CommonResource.cImportAutoNoData);
				CloseRecord();
				return;
			}

			// With fillType 0, SaveAuto takes its branch that searches for a start reading and
			// calls FillMeterData when auto-fill is on.
			var fillType = 0;
			var fillParam = -1;
			errors.AddRange(SaveAuto(vals, chbFixData, findType, findFilter, fillType, fillParam));
			// Success is logged only when neither parsing nor saving added an error; save failures
			// that are only logged do not count here.
			if (errors.Count == 0)
				AddLogRecord(CommonResource.cImportAutoSuccess);

			CloseRecord();
		}

		private List<ImportVal> GetImportValsFromFile(string excelFile, bool isAuto, out MainVar.FindFiderType findType, out MainVar.FindFiderFilter findFilter, out List<string> errors)
		{
			errors = new List<string>();
			findType = MainVar.FindFiderType.BySerial;
			findFilter = MainVar.FindFiderFilter.CalcDataFirst;

			ATableDocument tableDoc = ATableDocument.GetInstance();
			if (tableDoc == null)
			{
				errors.Add(CommonResource.mTableEditorErr);
				return null;
			}
			AddLogRecord("Старт розбору файлу: " + excelFile);
			tableDoc.Create(excelFile, 1);

			// The start cell is "row;column", for example "3;1"; fewer than two parts or a
			// non-integer part falls back to row 3, column 1.
			var item = isAuto ? Config.Instance.AutoTemplateStartCell : Config.Instance.ConsumptionTemplateStartCell;
			var items = item.SplitRemoveEmpty(";");
			int currentRow;
			if (items.Length < 2 || !int.TryParse(items[0], out currentRow) || !int.TryParse(items[1], out var currentCol))
			{
				currentRow = 3;
				currentCol = 1;
			}

			var retVal = new List<ImportVal>();
			var countEmpty = 0;
			var valRow = currentRow - 1;
			// The loops below read lastUsedCell[1] as the last row to scan.
			var lastUsedCell = tableDoc.GetLastUsedCellXY();

			//AMR Data
			if (!string.IsNullOrEmpty(tableDoc.GetRangeValues(15, 1, 15, 2)[1, 1]?.ToString()))
			{
				// These constants are sheet column numbers; the row is read from column 10 to 20,
				// so index = column - 9, e.g. the serial in column 16 sits at index 7.
				var cSerialNum = 16;
				var cMode = 15;
				var cDate1 = 13;
				var cActive = 19;
				var directions = new Dictionary<string, int>
				{
					{ "Активна", 1 },
					{ "Активна генерація", 2 },
					{ "Реактивна", 3 },
					{ "Реактивна генерація", 4 },
				};
				// Rows are scanned from 2 onward because valRow is incremented before each read.
				valRow = 1;

				currentCol = 2;
				currentRow = 10;
				findType = MainVar.FindFiderType.BySerial;
				do
				{
					valRow++;
					var lineData = tableDoc.GetRangeValues(currentRow, valRow, currentRow + 10, valRow);
					// A row with any non-empty cell is parsed; a fully empty row only increases
					// countEmpty.
					if (!Enumerable.Range(1, lineData.GetLength(1)).ToList().All(i => lineData[1, i] == null || string.IsNullOrEmpty(lineData[1, i]?.ToString())))
					{
						var sSerial = lineData[1, cSerialNum - 9]?.ToString();
						if (string.IsNullOrEmpty(sSerial))
						{
							// A missing serial is logged and the row skipped.
							errors.Add(String.Format(CommonResource.cImportAutoSerialError, valRow, sSerial));
							continue;
						}

						var serial = sSerial;

						var sDate = lineData[1, cDate1 - 9]?.ToString();
						if (sDate == null)
						{
							continue;
						}

						// The first date must be exactly dd.MM.yyyy; the second date in the next
						// column may fail and still leave the first reading usable.
						if (!DateTime.TryParseExact(sDate, @"dd.MM.yyyy", null, DateTimeStyles.None, out var date1))
						{
							errors.Add(String.Format(CommonResource.cImportAutoDateError, valRow, lineData[1, 2]));
							continue;
						}

						sDate = lineData[1, cDate1 - 9 + 1]?.ToString();
						var date2 = DateTime.MinValue;
						if (!DateTime.TryParseExact(sDate, @"dd.MM.yyyy", null, DateTimeStyles.None, out date2))
						{
							errors.Add(String.Format(CommonResource.cImportAutoDateError, valRow, lineData[1, 3]));
						}

						// The mode text comes from column 15; text shorter than six characters or
						// not one of the four direction names skips the row silently.
						sSerial = lineData[1, cMode - 9]?.ToString();
						var idMode = 0;
						if (string.IsNullOrEmpty(sSerial) || sSerial.Length < 6)
						{
							continue;
						}

						idMode = directions.ContainsKey(sSerial) ? directions[sSerial] : 0;
						if (idMode == 0)
						{
							continue;
						}

						// Column 19 holds the reading for date1 and column 20 the one for date2;
						// each becomes a separate ImportVal with equal begin and end dates.
						var val = lineData[1, cActive - 9]?.ToString();
						double? val1 = null;
						if (val is double || val is int || val is string)
						{
							if (double.TryParse(val.ToString().Trim().ReplaceDecSeparator(""), out var num))
								val1 = num;
						}

						val = lineData[1, cActive - 9 + 1]?.ToString();
						double? val2 = null;
						if (val is double || val is int || val is string)
						{
							if (double.TryParse(val.ToString().Trim().ReplaceDecSeparator(""), out var num))
								val2 = num;
							else
								errors.Add(String.Format(CommonResource.cImportAutoValError, valRow, lineData[1, 3]));
						}
						else
							errors.Add(String.Format(CommonResource.cImportAutoValError, valRow, lineData[1, 3]));

						if (val1 != null)
						{
							var result1 = Convert.ToDouble(val1);
							retVal.Add(new ImportVal(serial, date1, date1, idMode, result1));
						}
						// countEmpty is reset only when the second reading is added.
						if (val2 != null && date2 != DateTime.MinValue)
						{
							var result2 = Convert.ToDouble(val2);
							retVal.Add(new ImportVal(serial, date2, date2, idMode, result2));
							countEmpty = 0;
						}
					}
					else
						countEmpty++;
				} while (valRow <= lastUsedCell[1] && countEmpty < 5);
			}
			else
			{
				var directions = new Dictionary<string, int>
				{
					{ "A+", 1 },
					{ "A-", 2 },
					{ "R+", 3 },
					{ "R-", 4 },
				};

				// The consumption layout has an extra end-date column at index 3, so direction,
				// value and header columns shift right by one.
				var cDr = isAuto ? 3 : 4;
				var cAddParam = isAuto ? 4 : 5;
				var cValue = isAuto ? 5 : 6;
				
				// Получения типа поиска Id
				var valFindFider = tableDoc.GetRangeValues(cValue, currentRow, cValue + 1, currentRow);
				// Reads two cells of the start row: [1, 1] holds the find-type label and [1, 2]
				// the filter label.
				findType = findFiderTypeList.FirstOrDefault(f => valFindFider != null && f.Item1 == valFindFider[1, 1]?.ToString())?.Item2 ?? MainVar.FindFiderType.BySerial;
				findFilter = findFiderFilterList.FirstOrDefault(f => valFindFider != null && f.Item1 == valFindFider[1, 2]?.ToString())?.Item2 ?? MainVar.FindFiderFilter.CalcDataFirst;

				do
				{
					valRow++;

					// Reads five cells of row valRow from currentCol onward, addressed as [1, 1]
					// to [1, 5].
					var values = tableDoc.GetRangeValues(currentCol, valRow, currentCol + 4, valRow);

					if (Enumerable.Range(1, values.GetLength(1)).ToList().All(i => values[1, i] == null || string.IsNullOrEmpty(values[1, i]?.ToString())))
					{
						countEmpty++;
						continue;
					}
					// A row must be a single row with at least four cells.
					if (values.GetLength(0) != 1 || values.GetLength(1) < 4)
					{
						errors.Add(String.Format(CommonResource.cImportAutoRowError, valRow, string.Join(" ", values)));
						continue;
					}

					var findValue = values[1, 1]?.ToString();
					// && binds tighter than ||, so each find type has its own test: BySerial needs
					// an integer that parses as long, ByEIC a non-empty value of at most 16
					// characters, BySerialBill any non-empty value.
					if (findType == MainVar.FindFiderType.BySerial && !long.TryParse(findValue, out var _) || findType == MainVar.FindFiderType.ByEIC && (string.IsNullOrEmpty(findValue) || findValue.Length > 16) || findType == MainVar.FindFiderType.BySerialBill && string.IsNullOrEmpty(findValue))
					{
						errors.Add(String.Format(findType == MainVar.FindFiderType.BySerial ? CommonResource.cImportAutoSerialError : findType == MainVar.FindFiderType.ByEIC ? CommonResource.cImportAutoEICError : CommonResource.cImportAutoSerialBillError, valRow, findValue));
						continue;
					}

					var dt = values[1, 2]?.ToString();
					if (!DateTime.TryParseExact(dt, MainVar.cDT, null, DateTimeStyles.None, out var dtBegin))
					{
						errors.Add(String.Format(CommonResource.cImportAutoDateError, valRow, values[1, 2]));
						continue;
					}

					// An auto reading covers one day, e.g. 01.03 to 02.03; the consumption layout
					// reads its own end date instead.
					var dtEnd = dtBegin.AddDays(1);
					if (!isAuto)
					{
						string dtSrt = values[1, 3]?.ToString();
						if (!DateTime.TryParseExact(dtSrt, MainVar.cDT, null, DateTimeStyles.None, out dtEnd))
						{
							errors.Add(String.Format(CommonResource.cImportAutoDateError, valRow, values[1, 3]));
							continue;
						}
					}

					var directionItem = values[1, cDr]?.ToString();
					// Direction must be exactly A+, A-, R+ or R-, giving 1 to 4; anything else is
					// logged and skipped.
					var mode = directionItem != null && directions.ContainsKey(directionItem) ? directions[directionItem] : 0;
					if (mode == 0)
					{
						errors.Add(String.Format(CommonResource.cImportAutoDrError, valRow, values[1, cDr]?.ToString()));
						continue;
					}

					// Spaces are removed before parsing, so "1 234" becomes "1234".
					var valStr = (values[1, cAddParam]?.ToString())?.Replace(" ", string.Empty).ReplaceDecSeparator("");
					double val;
					if (!double.TryParse(valStr, out val))
					{
						errors.Add(String.Format(isAuto ? CommonResource.cImportAutoValError : CommonResource.cImportConsumptionValError, valRow, values[1, cAddParam]?.ToString()));
						continue;
					}

					retVal.Add(new ImportVal(findValue, dtBegin, dtEnd, directions[directionItem], val));
					// Five consecutive empty rows, or passing the last used row, end the scan.
					countEmpty = 0;
				} while (valRow <= lastUsedCell[1] && countEmpty < 5);
			}
			// The table document is closed only after both branches finish.
			tableDoc.Close();
			tableDoc.Release();

			return retVal;
		}

		/// <summary>
		/// Builds one lookup query for all values, runs it and returns FiderInfo rows, or null when
		/// the query yields no table.
		/// </summary>
		private List<FiderInfo> FindFiders(bool isAuto, List<ImportVal> vals, MainVar.FindFiderType findType, MainVar.FindFiderFilter filter)
		{
			string sqlFind = null;
			switch (findType)
			{
				case MainVar.FindFiderType.BySerial:
					// One SELECT per value joined with UNION ALL, so each serial is checked
					// against meters whose dt_end, or 2099-12-31 when empty, is after that value's
					// begin date.
					var uni = vals.Select(v => $@"
SELECT s.idfiders, s.serial as find_value, -1 as fill_type, f.idtypefider
FROM t_schet s join t_fiders f on s.idfiders=f.idfiders
WHERE coalesce(dt_end, {new DateTime(2099, 12, 31).DateToDateFormat()}) > {v.DtBegin.DateToDateFormat()} AND s.serial = {v.FindValue.Qt()}");
					sqlFind = String.Join(Environment.NewLine + "UNION ALL", uni);
					break;
				case MainVar.FindFiderType.ByEIC:
					// EIC and billing-serial lookups ignore dates and use a single IN list.
					sqlFind = $@"SELECT idfiders, eiccode as find_value, -1 as fill_type, idtypefider FROM t_fiders WHERE eiccode in ({String.Join(", ", vals.Select(v => v.FindValue.Qt()))})";
					break;
				case MainVar.FindFiderType.BySerialBill:
					sqlFind = $@"SELECT s.idfiders, p.val as find_value, -1 as fill_type, f.idtypefider
FROM t_fiders f, t_schet s
LEFT JOIN t_schetparam p ON p.idschet = s.idschet AND paramname = 'BILLING_SERIAL'
WHERE s.idfiders = f.idfiders AND p.val in ({String.Join(", ", vals.Select(v => v.FindValue.Qt()))})";
					break;
			}

			// SaveAuto passes true, so this wrapper with the active fill type is skipped and
			// fill_type stays -1.
			if (!isAuto)
			{
				sqlFind = $@"
SELECT DISTINCT f.idfiders, f.find_value, coalesce(fill.typefill, -1) as fill_type, f.idtypefider
FROM
(
{sqlFind}
) f
LEFT JOIN (SELECT idfill, idfiders FROM t_fillfider) ff ON ff.idfiders = f.idfiders
LEFT JOIN (SELECT idfill, typefill, isactive FROM t_fill WHERE isactive = 1) fill ON fill.idfill = ff.idfill";
			}

			var dt = _dm.ExecQryNE(sqlFind);

			if (dt == null) return null;

			// OrderBy sorts false before true and is stable: CalcDataFirst orders by !IsCalcData,
			// FidersFirst by IsCalcData, and the other filters keep the query order.
			return dt.Rows.OfType<DataRow>().Select(r => new FiderInfo(r)).Where(f => filter == MainVar.FindFiderFilter.CalcDataOnly ? f.IsCalcData : (filter == MainVar.FindFiderFilter.FidersOnly ? !f.IsCalcData : true)).OrderBy(f => filter == MainVar.FindFiderFilter.CalcDataFirst ? !f.IsCalcData : (filter == MainVar.FindFiderFilter.FidersFirst ? f.IsCalcData : true)).ToList();
		}

		//ставит автопоказ и данные вычитывает из базы
		private List<string> SaveAuto(List<ImportVal> vals, bool fixData, MainVar.FindFiderType findType, MainVar.FindFiderFilter findFilter, int fillType = -1, int fillParam = 0)
		{
			AddLogRecord("Пошук співпадінь номерів");
			// Matching runs once for all values; each value later takes the first FiderInfo with
			// an equal FindValue, so the filter's order decides which point wins on duplicates.
			var fids = FindFiders(true, vals, findType, findFilter);
			if (fids == null || fids.Count == 0)
			{
				return new List<string> { CommonResource.cImportAutoNoFidersFound };
			}

			prBr.Value = 20;
			AddLogRecord("Знайдено: " + fids.Count + " записів");

			var retVal = new List<string>();
			var dtStartRecalc = DateTime.MinValue;
			var idSchet = -1;

			var curRec = 0;
			// idSchet and dtStartRecalc are declared outside the loop, so a value set while
			// handling one reading is still present for the next.
			foreach (var val in vals)
			{
				curRec++;
				var fiderId = fids?.FirstOrDefault(f => f.FindValue == val.FindValue)?.FiderId;
				if (fiderId == null)
				{
					AddLogRecord(String.Format(findType == MainVar.FindFiderType.ByEIC ? CommonResource.cImportAutoFiderIECNotFound : CommonResource.cImportAutoFiderNotFound, val.FindValue, val.DtBegin.ToString(MainVar.cDT)));
					continue;
				}
				// An existing AutoData or NotFull record for that point, day and direction leaves
				// the value untouched.
				var rcode = (MainVar.Rcode)_dm.GetNumberNE("SELECT rcode FROM d_autoread WHERE rcode is not null AND idfiders = {0} AND dt = {1} AND dr = {2}", fiderId, val.DtBegin.DateToDateFormat(), val.Dr);
				switch (rcode)
				{
					case MainVar.Rcode.AutoData:
						continue;
					case MainVar.Rcode.NotFull:
						continue;
					default:
						// A NoData record, or a direction code in this list, also skips the value.
						if (rcode == MainVar.Rcode.NoData || new[] { 8500, 8501, 8502, 8510 }.Contains(val.Dr))
							continue;
						bool ch;
						double zn;
						ch = IsSameMeter(val.DtBegin, -1, fiderId);
						zn = (double)_dm.GetDoubleNE("SELECT zn1 FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr = {2}", fiderId, val.DtBegin.AddDays(-1).DateToDateFormat(), val.Dr);
						// If the previous day on the same meter has a higher reading than the new
						// one, the error is logged and break leaves the switch, moving to the next
						// value without saving.
						if (ch && zn > val.Val)
						{
							AddLogRecord(String.Format("({0}) - {1}", val, CommonResource.cErrReading));
							break;
						}
						
						ch = IsSameMeter(val.DtBegin, 1, fiderId);
						zn = zn = (double)_dm.GetDoubleNE("SELECT zn1 FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr = {2}", fiderId, val.DtBegin.AddDays(1).DateToDateFormat(), val.Dr);
						// A next-day reading on the same meter that is positive and lower than the
						// new value blocks the save.
						if (ch && zn > 0 && val.Val > zn)
							AddLogRecord(String.Format("({0}) - {1}", val, CommonResource.cErrReading1));
						else
						{
							// The old row is deleted first so AddToData can insert the new one;
							// unless AllowMeterDataEdit is set, only NoData rows are deleted.
							var sql = $"DELETE FROM d_autoread WHERE idfiders = {fiderId} AND dt = {val.DtBegin.DateToDateFormat()} AND dr = {val.Dr}{(Config.Instance.AllowMeterDataEdit ? string.Empty : $" AND rcode = {(int)MainVar.Rcode.NoData}")}";
							if (!_dm.ExecCommand(sql))
								AddLogRecord(String.Format("({0}) - {1}", val, CommonResource.cErrDelOldData));
							// The argument list for AddToData; the value uses invariant culture so
							// a decimal point is written, and rcode is AutoData when fixData is
							// set, otherwise NoData.
							sql = fiderId + ", '" + val.DtBegin.ToString(MainVar.cDT) + "', " + val.Val.ToString(CultureInfo.InvariantCulture) + ", 1, 1, " + val.Dr + ", 8, 0, 255, " + (fixData ? (int)MainVar.Rcode.AutoData : (int)MainVar.Rcode.NoData) + ", 0";
							if (!_dm.ExecCommand(MainVar.MakeExecSQL("AddToData", sql)))
								AddLogRecord(String.Format("({0}) - Error AddToData", val));
							if (cbAutoFill)
							{
								try
								{
									AddLogRecord($"Точка обліку:<{val.FindValue}>(idFiders={fiderId.ToString()}) Початок розрахунків графіку");
									if (fillType > -1)
									{
										var s1 = CommonResource.cErrAutoLoad;
										var s2 = String.Format(CommonResource.cErrNoDataRecalc, val.FindValue, val.DtBegin.ToString(MainVar.cDT), strDr);

										// The start reading is the last midnight record before the
										// new date; without one the value is skipped after the
										// reading is already saved.
										if (!DateTime.TryParse(_dm.GetObject("SELECT max(dt) FROM d_autoread WHERE idfiders = {0} AND dr = {1} AND " + MainVar.DbDateToDbTimeStr("dt") + " = '00:00:00' AND dt < {2}", fiderId, val.Dr, val.DtBegin.DateToDateFormat())?.ToString(), out dtStartRecalc))
										{
											AddLogRecord(String.Format("({0}) - {1}", val, CommonResource.cErrStartReadingNotFound));
											continue;
										}
										AddLogRecord("Початкова дата для розрахунків: " + dtStartRecalc.ToString());
										zn = (double)_dm.GetDoubleNE("SELECT zn1 FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr = {2}", fiderId, dtStartRecalc.DateToDateFormat(), val.Dr);
										// Example: a start reading of 1200 on day 1 and a new 1260
										// on day 5 compare meters 4 days back and pass 60 as the
										// amount to distribute.
										ch = IsSameMeter(val.DtBegin, -((val.DtBegin - dtStartRecalc).Days), fiderId);
										if (zn < 0 || val.Val < zn || !ch)
										{
											AddLogRecord(String.Format("({0}) - {1}", val, CommonResource.cErrReadingAutoCalc));
											continue;
										}

										DateTime fixedDate = new DateTime(2000, 1, 1);
										var sFixedDay = _dm.GetStringNE("SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = 'FIXED_DAY'", fiderId);
										if (!string.IsNullOrEmpty(sFixedDay))
											DateTime.TryParse(sFixedDay, out fixedDate);
										idSchet = _dm.GetNumber("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, fiderId, val.DtBegin.DateToDateTimeFormatNoZone(), MainVar.OraDual);
										if (idSchet != -1)
										{
											AddLogRecord("Запуск функції Recalc для серійного : " + val.FindValue + $" (idSchet={idSchet})");
											var obj = Recalc.FillMeterData(
												_dm,
												fiderId.Value,
												idSchet,
												val.Dr,
												fillType,
												fillParam.ToString(),
												dtStartRecalc,
												val.DtBegin,
												val.Val - zn,
												fixData ? MainVar.Rcode.AutoData : MainVar.Rcode.NoData,
												true,
												Config.Instance.AllowMeterDataEdit);
											// FillMeterData reports failure by returning a string;
											// otherwise its ArrayList of SQL statements is joined
											// with ";" and run as one block.
											if (obj is string)
											{
												AddLogRecord(String.Format("({0}) - {1} : {2}", val, CommonResource.cErrLoadConsum, obj.ToString()));
												continue;
											}
											_dm.ExecCommand(MainVar.OraBegin + string.Join(";", ((System.Collections.ArrayList)obj).Cast<string>().ToList()) + MainVar.OraEnd);
										}
									}

									if (fillType == -1 || dtStartRecalc != DateTime.MinValue)
									{
										// Inside this block cbAutoFill is true, so the
										// recalculation date is dtStartRecalc.
										var dt = cbAutoFill
											? dtStartRecalc
											: val.DtBegin;
										if (idSchet == -1)
											idSchet = _dm.GetNumber("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, fiderId, dt.DateToDateTimeFormatNoZone(), MainVar.OraDual);
										if (idSchet != -1)
										{
											Recalc.RecalcArchiveData(_dm, idSchet, fiderId.Value, val.Dr, dt, fixData ? (int)MainVar.Rcode.AutoData : (int)MainVar.Rcode.NoData);
											try
											{
												Recalc.RecalcPakazGr(
													false,
													_dm,
													idSchet,
													fiderId.Value,
													dt);
											}
											catch (Exception e)
											{
												// RecalcPakazGr failures go into the returned list,
												// so WorkImport suppresses its success message;
												// other failures here are only logged.
												retVal.Add(String.Format("({0}) - Error RecalcPakazGr: {1}", val, e.Message));
											}
										}
										AddLogRecord("Перенесення 30хв графіку");
										_dm.CopyGrToGr30(fiderId.Value, dt);
									}
								}
								catch (Exception ex)
								{
									AddLogRecord(String.Format("({0}) - {1} : {2}", val, CommonResource.cErrLoadConsum, ex));
								}
							}

							// Every saved value, whether auto-fill ran or not, gets an entry in
							// the user log in the database.
							string fiderName = _dm.GetStringNE("SELECT namefider FROM t_fiders WHERE idfiders = {0}", fiderId);
							string directionString = val.Dr.DirectionToStr(eType);

							string logInfo = string.Format(CommonResource.logManualSave, CommonResource.tabBeg, fiderName, directionString, val.DtBegin.ToShortDateString());
							MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, logInfo);

							// Integer arithmetic: the third of four values gives 20 + 240 / 4 =
							// 80; the bar moves only when a value reaches this point.
							prBr.Value = 20 + curRec * 80 / vals.Count;
						}
					break;
				}
			}

			return retVal;
		}

		private void ViewImportLog_Shown(object sender, EventArgs e)
		{
			WorkImport();
		}

		private bool IsSameMeter(DateTime day, int dir, int? fiderId)
		{
			// True when the database function gives equal results for day and for day shifted by
			// dir days, so dir -1 checks the previous day and dir 1 the next.
			var count = _dm.GetNumber("SELECT {0}fgetidschet({1}, {2}) - {0}fgetidschet({1}, {3}){4}", MainVar.FuncPrefix, fiderId, day.DateToDateFormat(), day.AddDays(dir).DateToDateFormat(), MainVar.OraDual);
			return count == 0;
		}
	}
}

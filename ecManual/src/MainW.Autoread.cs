/*
 * Handles manual meter-reading entry in the autoread grid and reading import from spreadsheet
 * files. Small static helpers turn grid cells into numbers, with 0 for anything unparsable.
 * btPostAutoread_Click first calls CheckUpdates. For each row marked with Tag 1 it checks the
 * value against the neighbouring days, replaces that day's d_autoread records, may fill the gap
 * back to the last midnight reading, recalculates archive data and writes a log entry.
 * GetImportValsFromFile reads a workbook through ATableDocument, detects one of two layouts and
 * returns ImportVal records plus per-row error messages. Cell Tags carry status between methods: 1
 * selects a cell for saving, 2 marks an error, 107 is set after writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElgamaDC;
using ComponentFactory.Krypton.Toolkit;
using System.Globalization;
using Office;
using Newtonsoft.Json;
using System.Collections;

namespace ARM
{
  public partial class MainW : Form
  {
    /// <summary>
    /// Commas become dots before parsing with the current culture. Null, empty or unparsable input
    /// gives 0, so a blank cell counts as zero.
    /// </summary>
    private static double ObjToDouble(object obj)
    {
      return double.TryParse(obj?.ToString().Replace(',', '.'), out double val) ? val : 0;
    }

    /// <summary>
    /// Null or non-integer text such as "2.0" gives 0. Tag checks rely on this, so an unset Tag
    /// never equals 1 or 2.
    /// </summary>
    private static int ObjToInt(object obj)
    {
      return int.TryParse(obj?.ToString(), out int val) ? val : 0;
    }

    /// <summary>
    /// True for null and for any value whose string form is empty.
    /// </summary>
    private static bool CellEmpty(object obj)
    {
      return string.IsNullOrEmpty(obj?.ToString());
    }

    /// <summary>
    /// Column 1 of gridGr gets the sum of columns 2 to 26 (25 values) of the row, rounded to 5
    /// decimals. Blank or non-numeric cells add 0.
    /// </summary>
    private void RefreshPotr(int rowNum)
    {
      gridGr[1, rowNum].Value = Math.Round(Enumerable.Sum(Enumerable.Range(1, 25), i => ObjToDouble(gridGr[i + 1, rowNum].Value)), 5);
    }

    /// <summary>
    /// Same as RefreshPotr, but for gridGr30 with 50 values in columns 2 to 51.
    /// </summary>
    private void RefreshPotr30(int rowNum)
    {
      gridGr30[1, rowNum].Value = Math.Round(Enumerable.Sum(Enumerable.Range(1, 50), i => ObjToDouble(gridGr30[i + 1, rowNum].Value)), 5);
    }

    /// <summary>
    /// Only in zone mode: a row whose main value (column 2) is empty while any zone column 3–5 is
    /// filled gets Tag 2 on column 2. With zone mode off the result is always true. Tags set by
    /// earlier calls are not reset here.
    /// </summary>
    private bool CheckUpdates()
    {
      int ErrCount = 0;
      foreach (DataGridViewRow row in gridAuto.Rows)
      {
        if (cbUseZone.Checked)
        {
          if (CellEmpty(row.Cells[2].Value))
          {
            if (!CellEmpty(row.Cells[3].Value) || !CellEmpty(row.Cells[4].Value) || !CellEmpty(row.Cells[5].Value))
            {
              gridAuto[2, row.Index].Tag = 2;//Ошибка - не заполнен ОСНОВНОЙ тариф!
              ErrCount++;
            }
          }
        }
      }
      return (ErrCount == 0);
    }

    /// <summary>
    /// Callers compare the result with the literal "null", so null and empty input are treated
    /// alike. Other input comes back with commas replaced by dots.
    /// </summary>
    public string CheckNull(object obj)
    {
      if (!String.IsNullOrEmpty(obj?.ToString()))
        return obj.ToString().Replace(',', '.');
      return "null";
    }

    /// <summary>
    /// Rows are skipped when the main value is empty, when the rcode is a stop or start code, or
    /// when no cell in columns 2–5 has Tag 1. Validation failures return at once, leaving later
    /// rows unsaved and skipping RefreshGridData for rows already written.
    /// </summary>
    private void btPostAutoread_Click(object sender, EventArgs e)
    {
      if (CheckUpdates())
      {
        int idFiders;
        foreach (DataGridViewRow row in gridAuto.Rows)
        {
          if (CheckNull(row.Cells[2].Value) == "null")
            continue;
          bool fl = true;
          // If column 8 cannot be converted, the exception is swallowed and rCode stays 100, which
          // is not a stop or start code, so the row goes on.
          int rCode = 100;
          try
          {
            rCode = Convert.ToInt32(gridAuto[8, row.Index].Value);
          }
          catch { }
          if (rCode == ((int)MainVar.Rcode.StopMeterData) || rCode == (int)MainVar.Rcode.StopMeterData || rCode == (int)MainVar.Rcode.StartMeterData)
            continue;

          if (ObjToInt(gridAuto[2, row.Index].Tag) == 1
            || ObjToInt(gridAuto[3, row.Index].Tag) == 1
            || ObjToInt(gridAuto[4, row.Index].Tag) == 1
            || ObjToInt(gridAuto[5, row.Index].Tag) == 1)
          {
            // The direction is column 7 plus the selected source-type offset, but only while that
            // group box is visible. Otherwise column 7 is used as is.
            idFiders = Convert.ToInt32(row.Cells[6].Value);
            int drVal = Convert.ToInt32(row.Cells[7].Value) + (grbSourceTypePokaz.Visible ? Convert.ToInt32(cbbSourceTypePokaz.SelectedValue) : 0);
            // Input-transit, UK, GEC and show directions skip the neighbouring-day checks and go
            // straight to saving.
            if (drVal != (int)MainVar.Direction.drInputPowerTransit &&
                drVal != (int)MainVar.Direction.drInputPowerUK &&
                drVal != (int)MainVar.Direction.drInputPowerGEC &&
                drVal != (int)MainVar.Direction.drShow &&
                drVal != (int)MainVar.Direction.drShowLost)
            {
              //----Режим Выдачи -----
              //Контроль выдачи может производиться только в последний суточный коэффициент
              bool noToday = dm.GetNumber("SELECT {0}fgetidschet({1}, {2}) - {0}fgetidschet({1}, {3}){4}",
                MainVar.FuncPrefix, idFiders, MainVar.DateToDateFormat(dtAuto.Value), MainVar.DateToDateFormat(dtAuto.Value.AddDays(-1)), MainVar.OraDual) == 0;
              // noToday is true when fgetidschet returns the same id for the entered day and the
              // day before, so the comparison below runs only within one id.
              double prevVal = 0;
              // A missing previous-day record or a failed query leaves prevVal at 0, so the
              // decrease check cannot trigger.
              try
              {
                prevVal = dm.GetDouble("select zn1 from d_autoread where idfiders={0} and dt={1} and dr={2}", idFiders, MainVar.DateToDateFormat(dtAuto.Value.AddDays(-1)), drVal);
              }
              catch { }
              // For eType other than 10 and 15, a value below yesterday's is rejected outright
              // when yesterday's rcode is StopMeterData or ManualFixed. Otherwise the user is
              // asked, and answering No also rejects it. Example: yesterday 120 with rcode Manual,
              // entry 100 → prompt.
              if ((eType != 10 && eType != 15) && noToday && prevVal > ObjToDouble(row.Cells[2].Value))
              {
                //Выдано показание меньше предыдущего
                int rcode = dm.GetNumber("select rcode from d_autoread where idfiders={0} and dt={1} and dr={2}", idFiders, MainVar.DateToDateFormat(dtAuto.Value.AddDays(-1)), drVal);
                fl = rcode == (int)MainVar.Rcode.StopMeterData || rcode == (int)MainVar.Rcode.ManualFixed;
                if (!fl && MessageBox.Show(this, Properties.CommonResource.mesInputRVPokaz, Properties.CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                  fl = true;
                if (fl)
                {
                  ErrorStr = Properties.CommonResource.cErrReading;
                  Err.ShowError(Properties.CommonResource.cError, ErrorStr);
                  // Tag 2 marks the offending cell. The button is disabled, so the user must edit
                  // again before the next save.
                  row.Cells[2].Tag = 2;
                  btPostAutoread.Enabled = false;
                  return;
                }
              }

              //Показание за день вводимых данных больше предыдущего
              noToday = dm.GetNumber("SELECT {0}fgetidschet({1}, {2}) - {0}fgetidschet({1}, {3}){4}",
                MainVar.FuncPrefix, idFiders, MainVar.DateToDateFormat(dtAuto.Value), MainVar.DateToDateFormat(dtAuto.Value.AddDays(1)), MainVar.OraDual) == 0;
              // Same check against the next day, with noToday recomputed for tomorrow. nextVal
              // must be above 0, so a missing next-day record never blocks the save.
              double nextVal = 0;
              try
              {
                nextVal = dm.GetDouble("select zn1 from d_autoread where idfiders={0} and dt={1} and dr={2}", idFiders, MainVar.DateToDateFormat(dtAuto.Value.AddDays(1)), drVal);
              }
              catch { }
              if ((eType != 10 && eType != 15) && noToday && nextVal > 0 && ObjToDouble(row.Cells[2].Value) > nextVal)
              {
                //Выдано показание больше следующего
                int rcode = dm.GetNumber("select rcode from d_autoread where idfiders={0} and dt={1} and dr={2}", idFiders, MainVar.DateToDateFormat(dtAuto.Value.AddDays(1)), drVal);
                fl = rcode == (int)MainVar.Rcode.StopMeterData || rcode == (int)MainVar.Rcode.ManualFixed;
                if (!fl && MessageBox.Show(this, Properties.CommonResource.mesInputDVPokaz, Properties.CommonResource.cWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                  fl = true;
                if (fl)
                {
                  row.Cells[2].Tag = 2;
                  gridAuto.Refresh();
                  ErrorStr = Properties.CommonResource.cErrReading1;
                  Err.ShowError(Properties.CommonResource.cError, ErrorStr);
                  btPostAutoread.Enabled = false;
                  return;
                }
              }
            }
            //----Режим Выдачи end -----

            string idFider = long.TryParse(row.Cells["edIdFider"].Value?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long idF)
              ? idF.ToString(CultureInfo.InvariantCulture) : "null";

            //Удаляем старые данные
            if (Config.Instance.AllowMeterDataEdit)
            {
              // The delete uses idFider from the edIdFider column, while the checks above used
              // column 6. With AllowMeterDataEdit every record for the day and direction is
              // removed; otherwise only records with Manual rcode go. A failed delete breaks the
              // loop, but the grid is still refreshed.
              if (!dm.ExecCommand("delete from d_autoread where idfiders={0} and dt={1} and dr={2}", idFider,
              MainVar.DateToDateFormat(dtAuto.Value), drVal))
              {
                ErrorStr = Properties.CommonResource.cErrDelOldData;
                Err.ShowError(Properties.CommonResource.cError, ErrorStr);
                break;
              }
            }
            else
            {
              if (!dm.ExecCommand("delete from d_autoread where idfiders={0} and dt={1} and dr={2} and rcode={3}", idFider,
              MainVar.DateToDateFormat(dtAuto.Value), drVal, (int)MainVar.Rcode.Manual))
              {
                ErrorStr = Properties.CommonResource.cErrDelOldData;
                Err.ShowError(Properties.CommonResource.cError, ErrorStr);
                break;
              }
            }

            //Записываем основную зону
            double val = ObjToDouble(row.Cells[2].Value);
            // The main value is written with zone argument 0, and zones 1–3 below come from
            // columns 3–5. The rcode is ManualFixed when chbFixData is checked, else Manual.
            dm.ExecCommand(MainVar.MakeExecSQL("AddToData", idFider +
              ", '" + dtAuto.Value.ToString(MainVar.cDT) + "', " + val + ", 1, 1, " + drVal + ", 8, 0, 255," + ((int)(chbFixData.Checked ? MainVar.Rcode.ManualFixed : MainVar.Rcode.Manual)) + ",0")
              );

            // Zone values are written only in zone mode, and each empty zone column is skipped on
            // its own.
            if (cbUseZone.Checked)
            {
              if (CheckNull(row.Cells[3].Value) != "null")
              {
                val = ObjToDouble(row.Cells[3].Value);
                dm.ExecCommand(MainVar.MakeExecSQL("AddToData", idFider +
                  ", '" + dtAuto.Value.ToString(MainVar.cDT) + "', " + val + ", 1, 1, " + drVal + ", 8, 1, 255," + ((int)(chbFixData.Checked ? MainVar.Rcode.ManualFixed : MainVar.Rcode.Manual)) + ",0")
                );
              }
              if (CheckNull(row.Cells[4].Value) != "null")
              {
                val = ObjToDouble(row.Cells[4].Value);
                dm.ExecCommand(MainVar.MakeExecSQL("AddToData", idFider +
                  ", '" + dtAuto.Value.ToString(MainVar.cDT) + "', " + val + ", 1, 1, " + drVal + ", 8, 2, 255," + ((int)(chbFixData.Checked ? MainVar.Rcode.ManualFixed : MainVar.Rcode.Manual)) + ",0")
                );
              }
              if (CheckNull(row.Cells[5].Value) != "null")
              {
                val = ObjToDouble(row.Cells[5].Value);
                dm.ExecCommand(MainVar.MakeExecSQL("AddToData", idFider +
                  ", '" + dtAuto.Value.ToString(MainVar.cDT) + "', " + val + ", 1, 1, " + drVal + ", 8, 3, 255," + ((int)(chbFixData.Checked ? MainVar.Rcode.ManualFixed : MainVar.Rcode.Manual)) + ",0")
                );
              }
            }

            // After writing, Tag 107 replaces Tag 1, so a later click skips this row until a cell
            // is marked again.
            gridAuto[2, row.Index].Tag = 107;
            gridAuto[3, row.Index].Tag = 107;
            gridAuto[4, row.Index].Tag = 107;
            gridAuto[5, row.Index].Tag = 107;

            //Пересчитываем архивные данные
            DateTime dt = dtAuto.Value.Date;
            // dt starts as the entered date. Auto-fill moves it back to the last earlier midnight
            // reading, and the recalculation below starts from dt.
            string sDirection = MainVar.DirectionToStr(drVal, eType);
            int idSchet = -1;
            // fl is false here only when the user confirmed an out-of-order value. In that case
            // auto-fill is skipped and only the recalculation runs.
            if (cbAutoFill.Checked && fl)
            {
              string cCaption = Properties.CommonResource.cErrAutoLoad;
              string cText = string.Format(Properties.CommonResource.cErrNoDataRecalc, row.Cells[0].Value, dtAuto.Value.Date.ToString(MainVar.cDT), sDirection);
              // Looks for the latest earlier date with a 00:00:00 reading for this id and
              // direction. If none exists, auto-fill cannot start and the method returns.
              object obj = dm.GetObject("SELECT max(dt) FROM d_autoread WHERE idfiders = {0} AND dr = {1} AND {3} = '00:00:00' AND dt < {2}",
                idFiders, drVal, MainVar.DateToDateFormat(dtAuto.Value.Date), MainVar.DbDateToDbTimeStr("dt"));
              if (obj != null && !String.IsNullOrEmpty(obj.ToString()))
                dt = DateTime.Parse(obj.ToString());
              else
              {
                ErrorStr = Properties.CommonResource.cErrStartReadingNotFound;
                Err.ShowError(cCaption, ErrorStr, cText);
                return;
              }
              // The -1 default makes a missing base reading fail the check below.
              double prevDay = -1;
              try
              {
                prevDay = dm.GetDouble("SELECT zn1 FROM d_autoread WHERE idfiders = {0} AND dt = {1} AND dr = {2}",
                  idFiders, MainVar.DateToDateFormat(dt), drVal);
              }
              catch { }
              // The difference curDay − prevDay is the amount passed to FillMeterData for dt to
              // the entered date. Example: base 120, entry 150 → 30.
              double curDay = Convert.ToDouble(row.Cells[2].Value);
              // For eType other than 10 and 15, a missing base reading or one above the entered
              // value aborts the whole save.
              if (eType != 10 && eType != 15)
                if (prevDay < 0 || curDay < prevDay)
                {
                  ErrorStr = Properties.CommonResource.cErrReadingAutoCalc;
                  Err.ShowError(cCaption, ErrorStr, cText);
                  return;
                }

              DateTime zoneFixedDay = new DateTime(2000, 1, 1);
              string fixedD = dm.GetStringNE("select val from t_fidersParam where idFiders={0} and paramName='FIXED_DAY'", idFiders);
              if (!String.IsNullOrEmpty(fixedD))
                DateTime.TryParse(fixedD, out zoneFixedDay);

              // idSchet is looked up at the base date, and the recalculation below reuses it.
              idSchet = dm.GetNumber("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, idFiders, MainVar.StrToDateTimeFormatNoZone(dt.ToString()), MainVar.OraDual);

              // The last list item or a hidden combo gives -1. Index 4 maps to 5, and other
              // indexes pass through. Example: index 4 of 6 items → 5, index 5 of 6 → -1.
              int fillType = (cbbFillType.SelectedIndex == cbbFillType.Items.Count - 1) ? -1 : (cbbFillType.Visible ? (cbbFillType.SelectedIndex == 4 ? 5 : cbbFillType.SelectedIndex) : -1);
              string fillParam = cbbFillParam.Visible ? cbbFillParam.SelectedValue?.ToString() ?? "-1" : "-1";
              int denominator = 0;
              // Only fill type 5 takes a denominator, parsed with int.Parse from the selected
              // parameter. Non-integer text throws here.
              if (fillType == 5 && cbbFillParam.Visible)
                denominator = int.Parse(cbbFillParam.SelectedValue.ToString());
              // A string result is an error message. Otherwise it is an ArrayList of statements,
              // joined with ";" and run as one block between OraBegin and OraEnd.
              object result = Recalc.FillMeterData(dm, Convert.ToInt32(idFiders), idSchet, drVal, fillType, fillParam, dt,
                dtAuto.Value.Date, curDay - prevDay, (chbFixData.Checked ? MainVar.Rcode.ManualFixed : MainVar.Rcode.Manual), true, Config.Instance.AllowMeterDataEdit, Convert.ToInt32(uDigitsPokaz.Value), denominator);
              if (result is string)
              {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.cErrLoadConsum, result.ToString());
                return;
              }
              else
                dm.ExecCommand(MainVar.OraBegin + string.Join(";", ((ArrayList)result).Cast<string>().ToArray()) + MainVar.OraEnd);
            }
            // tCalc is the base date when auto-fill ran and the entered date otherwise. An idSchet
            // of -1 skips archive recalculation, but the copy to the 30-minute data still runs.
            if (!cbAutoFill.Checked || dt != DateTime.MinValue)
            {
              DateTime tCalc = cbAutoFill.Checked ? dt : dtAuto.Value.Date;
              if (idSchet == -1)
                idSchet = dm.GetNumber("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, idFiders, MainVar.StrToDateTimeFormatNoZone(tCalc.ToString()), MainVar.OraDual);
              if (idSchet != -1)
              {
                Recalc.RecalcArchiveData(dm, idSchet, idFiders, drVal, tCalc, (chbFixData.Checked ? (int)MainVar.Rcode.ManualFixed : (int)MainVar.Rcode.Manual));
                Recalc.RecalcPakazGr(true, dm, idSchet, idFiders, tCalc);
              }
              dm.CopyGrToGr30(idFiders, tCalc);
            }

            // The log entry names the row, direction and entered date, and is written once per
            // saved row.
            string sName = dm.GetStringNE("select namefider from t_fiders where idFiders={0}", idFiders);
            string sDir = MainVar.DirectionToStr(drVal, eType);
            ErrorStr = string.Format(Properties.CommonResource.logManualSave, Properties.CommonResource.tabBeg, sName, sDir, dtAuto.Value.Date.ToShortDateString());

            MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, ErrorStr);
          }
        }
        // Reached after all rows or after a failed delete, and reloads the grid from the database.
        RefreshGridData();
      }
      else
        gridAuto.Refresh();
      // The button stays disabled until it is enabled again elsewhere.
      btPostAutoread.Enabled = false;
    }

    /// <summary>
    /// Returns null only when no table document can be created, with the message in errors;
    /// otherwise it returns the parsed list. DenomName is reset first and set only for denomination
    /// lookup. The out values default to BySerial and CalcDataFirst, and the old layout forces
    /// ByEIC.
    /// </summary>
    private List<ImportVal> GetImportValsFromFile(string excelFile, bool isAuto, out MainVar.FindFiderType findType, out MainVar.FindFiderFilter findFilter, out List<string> errors)
    {
      errors = new List<string>();
      findType = MainVar.FindFiderType.BySerial;
      findFilter = MainVar.FindFiderFilter.CalcDataFirst;
      DenomName = "";
      ATableDocument td = ATableDocument.GetInstance();
      if (td == null)
      {
        errors.Add(Properties.CommonResource.mTableEditorErr);
        return null;
      }
      td.Create(excelFile, 1);
      // The start cell comes from config as "row;col". Fewer than two parts or non-integer text
      // falls back to row 3, column 1.
      string[] arrCellXY1 = (isAuto ? Config.Instance.AutoTemplateStartCell : Config.Instance.ConsumptionTemplateStartCell).SplitRemoveEmpty(";");
      if (!(arrCellXY1.Length >= 2 && int.TryParse(arrCellXY1[0], out int firstRow) && int.TryParse(arrCellXY1[1], out int firstCol)))
      {
        firstRow = 3;
        firstCol = 1;
      }
      List<ImportVal> result = new List<ImportVal>();
      int emptyCounter = 0;
      // One row before firstRow, because each loop pass increments first. Range arrays returned by
      // td are indexed from 1.
      int rowNum = firstRow - 1;
      // xyRange[1] is used as the last used row and bounds both loops.
      int[] xyRange = td.GetLastUsedCellXY();
      object[,] valOldType = td.GetRangeValues(15, 1, 15, 2);
      // A non-empty first cell in the range read at (15, 1) selects the old layout.
      if (!string.IsNullOrEmpty(valOldType[1, 1]?.ToString())) // Старый формат
      {
        Dictionary<string, int> drList = new Dictionary<string, int>
        {
          { "Активна", (int)MainVar.Direction.drInput },
          { "Активна генерація", (int)MainVar.Direction.drOutput },
          { "Реактивна", (int)MainVar.Direction.drInput2 },
          { "Реактивна генерація", (int)MainVar.Direction.drOutput2 }
        };
        //старый формат
        rowNum = 1;
        // The old layout starts reading at column 10 and row 2 and identifies rows by EIC.
        firstRow = 2;
        firstCol = 10;
        findType = MainVar.FindFiderType.ByEIC;
        do
        {
          rowNum++;
          // Reads 11 cells per row. A fully empty row adds to emptyCounter, which is reset only
          // when a second-date value is stored. Five such rows, or passing the last used row, end
          // the loop.
          object[,] valIter = td.GetRangeValues(firstCol, rowNum, firstCol + 10, rowNum);
          if (Enumerable.Range(1, valIter.GetLength(1)).ToList().All(i => valIter[1, i] == null || string.IsNullOrEmpty(valIter[1, i]?.ToString())))
            emptyCounter++;
          else
          {
            // An EIC that is empty or longer than 16 characters logs an error, but the row goes on
            // with an empty serial.
            string valEIC = valIter[1, 1]?.ToString();
            string serial = "";
            if (string.IsNullOrEmpty(valEIC) || valEIC.Length > 16)
              errors.Add(string.Format(Properties.CommonResource.cImportAutoEICError, rowNum, valEIC));
            else
              serial = valEIC;
            valEIC = valIter[1, 2]?.ToString();
            // Both dates use dd.MM.yyyy. A bad start date skips the row; a bad end date only logs
            // an error and leaves date2 at MinValue.
            if (!DateTime.TryParseExact(valEIC, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out DateTime date1))
              errors.Add(string.Format(Properties.CommonResource.cImportAutoDateError, rowNum, valIter[1, 2]));
            else
            {
              valEIC = valIter[1, 3]?.ToString();
              DateTime date2 = DateTime.MinValue;
              if (!DateTime.TryParseExact(valEIC, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out date2))
                errors.Add(string.Format(Properties.CommonResource.cImportAutoDateError, rowNum, valIter[1, 3]));
              valEIC = valIter[1, 5]?.ToString();
              // Direction names shorter than 6 characters or missing from drList give dr 0, and
              // the row is dropped without an error.
              if (!string.IsNullOrEmpty(valEIC) && valEIC.Length >= 6)
              {
                drList.TryGetValue(valEIC, out int dr);
                if (dr != 0)
                {
                  // ToString makes valVal a string or null, so the type test only screens out
                  // null. Cell 9 becomes the start-date value, cell 10 the end-date value, and
                  // each is stored as its own record with equal start and end dates.
                  object valVal = valIter[1, 9]?.ToString();
                  double? val = null;
                  if ((valVal is double || valVal is int || valVal is string) && double.TryParse(valVal.ToString().Trim().ReplaceDecSeparator(), out double dVal))
                    val = dVal;
                  valVal = valIter[1, 10]?.ToString();
                  double? val2 = null;
                  if (!((valVal is double || valVal is int || valVal is string) && double.TryParse(valVal.ToString().Trim().ReplaceDecSeparator(), out dVal)))
                    errors.Add(string.Format(Properties.CommonResource.cImportAutoValError, rowNum, valIter[1, 10]));
                  else
                    val2 = dVal;
                  if (val != null)
                    result.Add(new ImportVal(serial, date1, date1, dr, Convert.ToDouble(val)));
                  if (val2 != null && date2 != DateTime.MinValue)
                  {
                    result.Add(new ImportVal(serial, date2, date2, dr, Convert.ToDouble(val2)));
                    emptyCounter = 0;
                  }
                }
              }
            }
          }
          // Stops once past the last used row, even before five empty rows.
          if (rowNum > xyRange[1])
            break;
        } while (emptyCounter < 5);
      }
      else //Новый формат
      {
        Dictionary<string, int> drList = new Dictionary<string, int>
        {
          { "A+", (int)MainVar.Direction.drInput },
          { "A-", (int)MainVar.Direction.drOutput },
          { "R+", (int)MainVar.Direction.drInput2 },
          { "R-", (int)MainVar.Direction.drOutput2 }
        };
        // Consumption files carry an extra end-date column, so the direction cell moves from 3 to
        // 4 and the value from 4 to 5. The lookup settings sit one column further right.
        int offset = isAuto ? 3 : 4;
        int xVal = isAuto ? 4 : 5;
        int xVal2 = isAuto ? 5 : 6;
        // Cells xVal2 and xVal2+1 of the first row name the lookup type and filter. Text not found
        // in the lists keeps the defaults.
        object[,] valFindFider = td.GetRangeValues(xVal2, firstRow, xVal2+1, firstRow);
        findType = MainVar.findFiderTypeList.FirstOrDefault(f => (valFindFider!=null) && (f.Item1 == valFindFider[1, 1]?.ToString()))?.Item2 ?? MainVar.FindFiderType.BySerial;
        findFilter = MainVar.findFiderFilterList.FirstOrDefault(f => (valFindFider != null) && (f.Item1 == valFindFider[1, 2]?.ToString()))?.Item2 ?? MainVar.FindFiderFilter.CalcDataFirst;
        // Denomination lookup reads its name from the cell below. An empty name adds an error but
        // reading continues.
        if(findType == MainVar.FindFiderType.ByDenom)
        {
          string denomName = td.GetRangeValues(xVal2, firstRow+1, xVal2 + 1, firstRow+1)[1, 1]?.ToString();
          if (string.IsNullOrEmpty(denomName))
            errors.Add(string.Format(Properties.CommonResource.cImportAutoEICError, rowNum, denomName));
          else
            DenomName = denomName;
        }
        do
        {
          rowNum++;
          // Reads five cells per row, starting at firstCol.
          object[,] valIter = td.GetRangeValues(firstCol, rowNum, firstCol + 4, rowNum);
          if (Enumerable.Range(1, valIter.GetLength(1)).ToList().All(i => valIter[1, i] == null || string.IsNullOrEmpty(valIter[1, i]?.ToString())))
            emptyCounter++;
          else if (valIter.GetLength(0) != 1 || valIter.GetLength(1) < 4)
            errors.Add(string.Format(Properties.CommonResource.cImportAutoRowError, rowNum, string.Join(" ", valIter)));
          else
          {
            string serial = valIter[1, 1]?.ToString();

            // The key rule depends on the lookup type: BySerial needs an integer, ByEIC needs 1 to
            // 16 characters, and the other types need any non-empty text.
            if (((findType == MainVar.FindFiderType.BySerial && !long.TryParse(serial, out long id1)) || 
                  (findType == MainVar.FindFiderType.ByEIC && (string.IsNullOrEmpty(serial) || serial.Length > 16)) ||
                  (findType == MainVar.FindFiderType.BySerialBill && string.IsNullOrEmpty(serial)) ||
                  (findType == MainVar.FindFiderType.ByDenom && string.IsNullOrEmpty(serial))))
            {
              string errMes = "";
              switch(findType)
              {
                case MainVar.FindFiderType.BySerial:
                  errMes = Properties.CommonResource.cImportAutoSerialError;
                  break;
                case MainVar.FindFiderType.ByEIC:
                  errMes = Properties.CommonResource.cImportAutoEICError;
                  break;
                case MainVar.FindFiderType.BySerialBill:
                case MainVar.FindFiderType.ByDenom:
                  errMes = Properties.CommonResource.cImportAutoSerialBillError;
                  break;
              }

              errors.Add(string.Format(errMes, rowNum, serial));
            }
            else if (!DateTime.TryParseExact(valIter[1, 2]?.ToString(), MainVar.cDT, null, System.Globalization.DateTimeStyles.None, out DateTime date1))
              errors.Add(string.Format(Properties.CommonResource.cImportAutoDateError, rowNum, valIter[1, 2]));
            else
            {
              // Auto files set the end date to the start date plus one day. Consumption files read
              // it from cell 3, and on failure continue jumps to the loop condition, so the bounds
              // and empty count are still checked.
              DateTime date2 = date1.AddDays(1);
              if(!isAuto)
              {
                if (!DateTime.TryParseExact(valIter[1, 3]?.ToString(), MainVar.cDT, null, System.Globalization.DateTimeStyles.None, out date2))
                {
                  errors.Add(string.Format(Properties.CommonResource.cImportAutoDateError, rowNum, valIter[1, 3]));
                  continue;
                }
              }

              // The direction code must be one of the four keys. Spaces are removed from the value
              // before parsing, so "1 234" reads as 1234.
              if (!drList.ContainsKey(valIter[1, offset]?.ToString() ?? ""))
                errors.Add(string.Format(Properties.CommonResource.cImportAutoDrError, rowNum, valIter[1, offset]?.ToString()));
              else if (!double.TryParse((valIter[1, xVal])?.ToString().Replace(" ", string.Empty).ReplaceDecSeparator(), out double val))
                errors.Add(string.Format((isAuto?Properties.CommonResource.cImportAutoValError:Properties.CommonResource.cImportConsumptionValError), rowNum, valIter[1, xVal]?.ToString()));
              else
              {
                // Only a stored record resets emptyCounter, so rows with errors do not restart the
                // empty-row count.
                result.Add(new ImportVal(serial, date1, date2, drList[valIter[1, offset]?.ToString()], val));
                emptyCounter = 0;
              }
            }
          }
        } while (rowNum <= xyRange[1] && emptyCounter < 5);

      }

      // The document is closed and released after either layout, and only on this path.
      td.Close();
      td.Release();

      return result;
    }
  }
}

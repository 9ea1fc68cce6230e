/*
 * Reads and writes metering data in the database for tasks that import data received by mail. A
 * single private-constructed instance sets up two dedicated DM connections, for task status and
 * for UPP processing state, and records once which optional tables and columns the schema has. The
 * static dm property hands out connections from a lazily grown round-robin pool, and the query
 * helpers wrap DM calls so that errors are logged or turned into false or null. The data methods
 * map a code from the received maket to a fider id through ms_mailfiders and apply task options
 * read from ms_tasks.combine_bitmap. They reshape interval arrays where needed and return SQL text
 * (addtodata, AddToData and addtoquality calls, or d_gr30 INSERT/UPDATE statements), which the
 * caller runs later, for example through UseRequest.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ARM;
using MailServer.Parser;
using System.Linq;
using Microsoft.Win32;
using Npgsql;
using Properties = ARM.Properties;

namespace Common
{
  partial class dbManager
  {
    #region Singleton implementation
    static DM dmStatus;  //предназначен для записи в базу статуса выполнения задачи
    static DM dmUPPD;  //предназначен для записи состояния задачи на обработку УПП в базу
    public bool IsSignTrFields;  //true - если ms_transport имеет тестовые поля web_usesign, web_key_path и т.д.
    public bool IsEPPlusLib;  //true - если в папке бинарников есть EPPlus.dll
    private static dbManager instance;
    /// <summary>
    /// A field initializer, so it runs before the constructor body; true only when MainVar.DB_VERS
    /// compares strictly greater than 4.0.5.
    /// </summary>
    public bool IsSecureOptions = MainVar.CompareVersion(MainVar.DB_VERS, "4.0.5") > 0;  //настройки типа пароль точки учета
    public bool IsArchiveRows = false;  //true - если таблица ms_archiverows существует
    public bool IsNewFields = false;  //true - если у ms_tasks есть новые поля
    public bool IsDisablePokazIsSQLFields = false;  //true - если у ms_tasks есть поле для отключения перерасчета показаний по sql "disable_pokaz_recalc"
    public bool IsTasksParamDateVal = false;  //true - если у ms_tasksparam есть поле "dateval"
    public bool IsSPListValAttach = false;
    private readonly int[] Drs1_4 = new int[] { 1, 2, 3, 4 };
    /// <summary>
    /// Колекція об'єктів DM з'єднань до бази даних. Вирішує питання з потокобезпечністю при паралельному виконанні запитів.
    /// </summary>
    static public DM dm
    {
      // Steps round-robin through up to maxConnectionCnt DM objects and returns the first slot
      // that is new or whose monitor no other thread holds. For example, with maxConnectionCnt 3
      // and dmIdx 2, the next call wraps to slot 0. If every slot is busy after maxConnectionCnt
      // probes, it returns the last slot probed anyway.
      get
      {
        // LockObj serializes index advancement and list growth across threads; the DM returned is
        // not locked for the caller.
        lock (LockObj)
        {
          if (_dmList == null)
          {
            _dmList = new List<DM>();
          }
          var whileCounter = 0;
          do
          {
            dmIdx++;
            if (dmIdx >= maxConnectionCnt)
            {
              dmIdx = 0;
            }
            bool closed = true;
            // The pool grows lazily; a DM created here is returned at once without the busy probe.
            if (_dmList.Count <= dmIdx)
            {
              _dmList.Add(new DM());
              closed = false;
            }
            if (_dmList[dmIdx] == null)
            {
              _dmList[dmIdx] = new DM();
              closed = false;
            }

            if ( ! closed) break;

            // Zero timeout means the probe never waits. The monitor is released in the finally
            // block before the caller gets the object, so this only tests whether another thread
            // holds it and reserves nothing.
            if (System.Threading.Monitor.TryEnter(_dmList[dmIdx], 0))
            {
              try
              {
                return _dmList[dmIdx];
              }
              finally
              {
                System.Threading.Monitor.Exit(_dmList[dmIdx]);
              }
            }
            whileCounter++;
          } while (whileCounter < maxConnectionCnt);
          return _dmList[dmIdx];
        }
      }
    }
    private bool? _useMSArchive;

    #region Query pattern

    /// <summary>
    /// string.Format pattern with seven placeholders; only {1} is quoted, so the other values must
    /// already be valid SQL literals.
    /// </summary>
    public readonly string DataArchReq =
      "insert into ms_archivedata (idarc_ref, row_code, data_code, data_val, rcode, fidersid, dr) values ({0},'{1}',{2},{3},{4},{5},{6});";

    // чтение при запросе показаний
    readonly public string[] NotGetGroupings = new string[] { "Dr", "Gr", "body", "Dt", "EIC", "POSTACH", "CompanyInfo", "OSR", "DATAHUB_TIME_SERIES_ALL" };

    #endregion

    /// <summary>
    /// The order matters: the dedicated connections are created, a pool connection must connect (or
    /// a logged exception is thrown), the dedicated ones connect, and only then is the schema
    /// probed. Any failure is rethrown with the connection string appended.
    /// </summary>
    private dbManager()
    {
      try
      {
        dmStatus = new DM();
        dmUPPD = new DM();
        string str2;
        // Reads dm through the pooled getter, so the first use creates a pool slot.
        if (!dm.ConnectWithoutMessage(out str2))
        {
          WWErrors.ToConsole(1, 0, Properties.CommonResource.logNotConnectBD + " " + str2);
          throw new Exception(Properties.CommonResource.logNotConnectBD);
        }
        dmStatus.Connect(null);
        dmUPPD.Connect(null);

        // CurrentCulture can be read-only, so it is cloned before the separator is changed. The
        // dot separator then affects numbers formatted by culture-aware calls on this thread only.
        var CI = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
        CI.NumberFormat.NumberDecimalSeparator = ".";
        System.Threading.Thread.CurrentThread.CurrentCulture = CI;

        // Schema and file probes run once here; the flags are used later to choose queries that
        // match the installed database.
        IsSignTrFields = IsTableFieldExists("ms_transport", "web_usesign");
        IsEPPlusLib = File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "EPPlus.dll"));
        IsArchiveRows = IsTableFieldExists("ms_archiverows");
        IsNewFields = IsTableFieldExists("ms_tasks", "convert_to_pdf");
        IsDisablePokazIsSQLFields = IsTableFieldExists("ms_tasks", "disable_pokaz_recalc");
        IsTasksParamDateVal = IsTableFieldExists("ms_tasksparam", "dateval");
        IsSPListValAttach = IsTableFieldExists("sp_list", "val_attach");
      }
      catch (Exception ex)
      {
        // Password and Pwd keys are removed so the rethrown message carries the connection target
        // without credentials.
        var csb = new System.Data.Common.DbConnectionStringBuilder();
        csb.ConnectionString = dm.DBCon.ConnectionString;
        csb.Remove("Password");
        csb.Remove("Pwd");
        throw new Exception(ex.Message + "\r\n" + csb.ConnectionString);
      }
    }

    /// <summary>
    /// Uses the pooled connection; the two instance variants below go through their own dedicated
    /// connections instead.
    /// </summary>
    static public bool dmExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
    {
      return CommonExecQry(dm, DS, Alias, SqlStr, args);
    }

    public bool dmStatusExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
    {
      return CommonExecQry(dmStatus, DS, Alias, SqlStr, args);
    }

    public bool dmUPPDExecQry(DataSet DS, string Alias, string SqlStr, params object[] args)
    {
      return CommonExecQry(dmUPPD, DS, Alias, SqlStr, args);
    }

    /// <summary>
    /// ThrowException mode makes ExecQryCommon throw, so every failure ends up here. The SQL text
    /// and exception are logged and false is returned; callers see no exception.
    /// </summary>
    public static bool CommonExecQry(DM inDM, DataSet DS, string Alias, string SqlStr, params object[] args)
    {
      var flag = false;
      try
      {
        flag = inDM.ExecQryCommon(DS, Alias, SqlStr, false, DM.ExceptionAction.ThrowException, args);
      }
      catch (Exception ex)
      {
        WWErrors.ToConsole(1, 0, "Error in sql: " + SqlStr + " Error: " + ex);
      }
      return flag;
    }

    /// <summary>
    /// Returns null both when the query reports failure and when it throws, so null gives no
    /// reason.
    /// </summary>
    public DataTable dmExecQryNE(string query, params object[] args)
    {
      try
      {
        return ExecQryException(query, args);
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Exceptions propagate. The result table is named after the current tick count in a fresh
    /// DataSet; null is returned when ExecQryCommon reports false.
    /// </summary>
    public DataTable ExecQryException(string query, params object[] args)
    {
      string str;
      DataSet DS;
      lock (this)
      {
        str = System.DateTime.Now.Ticks.ToString();
        DS = new DataSet();
      }
      return !dm.ExecQryCommon(DS, str, query, false, DM.ExceptionAction.ThrowException, args) ? null : DS.Tables[str];
    }
    #endregion

    #region Misc
    // Idcontract
    public int ContractId
    {
      // Queries on every read; nothing is cached.
      get { return dm.GetNumberNE("SELECT contractid FROM sp_descfirma"); }
    }

    // экранирование текста для вставки в запрос
    static string SqlText(string value)
    {
      // Doubles single quotes so the value can sit inside '...' in SQL text, e.g. ab'c becomes
      // ab''c; null stays null.
      return value == null ? null : value.Replace("'", "''");
    }

    string GetFiderNameFromTask(int taskId, int fiderId, bool isFider)
    {
      // 'F' selects fider mappings and 'G' group mappings of the task.
      var retVal = dm.GetStringNE("SELECT codeinmaket FROM ms_mailfiders WHERE idtask = {0} AND subelement_id = {1} AND subelement_type = '{2}'", taskId, fiderId, isFider ? 'F' : 'G');
      return retVal;
    }

    // id Фидера по Фидеру РДУ и ID задачи
    int GetFiderIDFromTaskByFiderByCodeinmaket(int taskId, string codeInMaket, bool isFider, bool isHeat)
    {
      // With isHeat, the meter is looked up by serial in t_schet and only {1} is used, so taskId
      // and the type are ignored. Every caller in this file passes false.
      var retVal = dm.GetNumberNE(isHeat ? "SELECT idfiders FROM t_schet WHERE serial = '{1}'" : "SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND codeinmaket = '{1}' AND subelement_type = '{2}'", taskId, SqlText(codeInMaket), isFider ? 'F' : 'G');
      return retVal;
    }

    // Влияние isexit на знаки активной и реактивной энергии
    bool GetRevertDr(int taskId)
    {
      // Returns false for any task, so the direction-swap switches in this file leave dr
      // unchanged.
      return false;
    }

    // Влияние коэффициента трансформации на знания активной и реактивной энергии
    bool GetUseKoef(int taskId)
    {
      // Each call reads combine_bitmap afresh and passes it with the UseKoef mask to GetCBValue.
      return GetCBValue(dm.GetNumberNE("SELECT combine_bitmap FROM ms_tasks WHERE idtask = {0}", taskId), (int)TaskCombineMasks.UseKoef);
    }
    // Влияние идет ли расчет по параметрам контракта энергию Фидера
    bool GetUseLoss(int taskId)
    {
      return GetCBValue(dm.GetNumberNE("SELECT combine_bitmap FROM ms_tasks WHERE idtask = {0}", taskId), (int)TaskCombineMasks.UseLoss);
    }

    // Получить коеффициент трансформации
    public double GetKoef(int fiderId, DateTime dt)
    {
      // Falls back to 1.0 only when the lookup throws; callers also treat a returned 0 as 1.
      try
      {
        var retval = dm.GetDoubleNE("SELECT {0}fgetfiderkoef(idfiders, {1}) FROM t_fiders WHERE idfiders = {2}", MainVar.FuncPrefix, MainVar.DateToDateTimeFormatNoZone(dt), fiderId);
        return retval;
      }
      catch
      {
        return 1.0;
      }
    }

    // Получить потери по фидеру
    double GetLoss(int fiderId, double val, DateTime dt, int dr)
    {
      // Zero short-circuits without a query. If the database returns 0 for a positive value, or
      // the call throws, the input value itself is returned. For example, val 10 with result 0
      // gives 10, and with result 9.5 gives 9.5.
      if (val == 0) return 0;
      try
      {
        // dr мы тут не будем инвертировать из-за того, что при создании первичных записей в d_gr... потери мы прибавляем независимо от направления
        var retval = dm.GetDoubleNE(
          "SELECT {0}fgetLoss({1}, {2}, {3}, {4}){5}",
          MainVar.FuncPrefix, fiderId, val, MainVar.DateToDateTimeFormat(dt), dr, MainVar.OraDual);
        return val > 0 && retval == 0 ? val : retval;
      }
      catch
      {
        return val;
      }
    }

    #endregion
    #region Query execution

    /// <summary>
    /// Builds a batch of addtodata calls for one day of interval data of a fider or group. The data
    /// is resampled to the meter's own interval when the two differ, each present slot is placed on
    /// its clock time, and the loss, ratio and rounding rules are applied. realFiderId receives the
    /// resolved id, and an empty string means the code was not found.
    /// </summary>
    public string AddToD_GR(int taskId, string codeInMaket, IPMaket.AcceptibleValues[] data, int dr, DateTime date,
      int integrationPeriod, ref int realFiderId, int rCode)
    {
      int realIdFider;
      var tran = GetTransportByTaskId(taskId);
      var dtStart = date;
      
      // Tries a fider mapping first, then a group mapping with the same code.
      if ((realIdFider = GetFiderIDFromTaskByFiderByCodeinmaket(taskId, codeInMaket, true, false)) == 0)
        realIdFider = GetFiderIDFromTaskByFiderByCodeinmaket(taskId, codeInMaket, false, false);

      if (realIdFider == 0)
      {
        WWErrors.ToConsole(1, tran, Properties.CommonResource.errDataMaket, codeInMaket, dr);
        return "";
      }
      // первоначальный расчет интервала интеграции
      var integration = 1440/integrationPeriod;

      // Despite its name, this holds the sp_grcom value of the meter valid on the date, which is
      // compared below with the minutes per slot.
      var idSchet = dm.GetNumberNE("SELECT g.value FROM t_schet s, sp_grcom g WHERE idschet = {0}fgetidschet({1}, {2}) AND s.idgrcom = g.idgrcom", MainVar.FuncPrefix, realIdFider, MainVar.DateToDateFormat(date));
      if (MainVar.SummerToWinter(date))
        switch (integration)
        {
          case 28: integration = 30; break; // 26 + 2
          case 57: integration = 60; break; //56 + 2
        }
      // A zero or negative result means no meter value was found, and the data is kept as
      // received.
      if (idSchet > 0 && idSchet != integration)
      {
        var fder = dm.GetStringNE("select {0}fgetfiderpath(idfiders, 1) from t_fiders where idfiders = {1}", MainVar.FuncPrefix, realIdFider);
        WWErrors.ToConsole(1, tran, Properties.CommonResource.logIncomingMaketDataIntegration, integration, fder, idSchet);
        // The 1500 is an upper bound that leaves room for extra clock-change intervals. For
        // example, 1500/48 gives 31 slots.
        var newData = new IPMaket.AcceptibleValues[1500 / idSchet];
        // The meter interval is longer, so consecutive slots are summed. For example, idSchet 60
        // and integration 30 give testIntegration 2 and 25 output slots, where slot i is data[2i]
        // plus data[2i+1] and is present if either part is.
        if (idSchet > integration)
        {
          for (var i = 0; i < newData.Length; i++)
          {
            var testIntegration = idSchet / integration;
            var sum = 0.0;
            bool eq = false;
            for (var j = i * testIntegration; j < (i + 1) * testIntegration && j < data.Length; j++)
            {
              sum += data[j].Val;
              eq = eq || data[j].IsDataPresent;
            }
            newData[i].Val = sum;
            newData[i].IsDataPresent = eq;
          }
        }
        else
        {
          // The meter interval is shorter, so each slot is split evenly. For example, idSchet 15
          // and integration 30 give testIntegration 2, and each value is halved into two of the
          // 100 output slots.
          for (var i = 0; i < data.Length; i++)
          {
            var testIntegration = integration / idSchet;
            var value = data[i].Val / testIntegration;
            for (var j = i * testIntegration; j < (i + 1) * testIntegration && j < newData.Length; j++)
            {
              newData[j].Val = value;
              newData[j].IsDataPresent = data[i].IsDataPresent;
            }
            // Puts the floating-point remainder into the last sub-slot so the parts add back
            // exactly to the source value; 10 split in 3 gives 3.333… twice and 10 minus 6.666…
            // last.
            if (data[i].Val != value * testIntegration && (i + 1) * testIntegration - 1 < newData.Length)
              newData[(i + 1) * testIntegration - 1].Val = data[i].Val - value * (testIntegration - 1);
          }
        }
        // From here on, integration holds the meter's value, which sets the time step of the loop
        // below.
        integration = idSchet;
        data = newData;
      }
      realFiderId = realIdFider;
      // Losses apply only to the Delivered direction, and only when the task has the UseLoss bit.
      var useLoss = dr == (int)DrOptions.Dr.Delivered && GetUseLoss(taskId);

      // начало вычислений 
      var iValue = 1;  // Значение для внутренней нумерации записей в корзину

      var drSend = dr; // Значение направления для отсылки в БД
      if (GetRevertDr(taskId)) // Если необходимо перевернуть направление
      {
        switch (dr)
        {
          case (int)DrOptions.Dr.Received: drSend = (int)DrOptions.Dr.Delivered; break;
          case (int)DrOptions.Dr.Delivered: drSend = (int)DrOptions.Dr.Received; break;
          case (int)DrOptions.DrRp.Received: drSend = (int)DrOptions.DrRp.Delivered; break;
          case (int)DrOptions.DrRp.Delivered: drSend = (int)DrOptions.DrRp.Received; break;
        }
      }
      // 102 is the default code when none, or a non-positive one, is given.
      var valuerCode = rCode <= 0 ? 102 : rCode;
      var sb = new StringBuilder();
      var count = 0;
      var backc = 0;
      var useKoef = GetUseKoef(taskId);
      // The ratio is read once, at the start of the day, and used for every slot; a zero ratio is
      // replaced by 1 so the division below stays finite.
      var koef = useKoef ? GetKoef(realIdFider, dtStart) : 1;
      if (koef == 0) koef = 1;
      foreach (var val in data)
      {
        DateTime dtChange;
        // A slot past midnight belongs to the repeated hour of a summer-to-winter day. It is
        // dropped unless it has data and the date really is such a day.
        if (dtStart.Date > date.Date)
        {
          if ( ! val.IsDataPresent || ! MainVar.SummerToWinter(date))
          {
            iValue++;
            dtStart = dtStart.AddMinutes(integration);
            continue;
          }
          // backc picks the slot position of the repeated hour. For 30 minutes the first extra
          // slot gets 7 and later ones 8, so dtChange is 03:00, then 03:30. For 15 minutes they
          // get 13, 14 and so on, starting at 03:00. For 60 minutes they get 4, which is 03:00.
          switch (integration)
          {
            case 30:
              backc = count != 0 ? 8 : 7; // time of overtime - 30:00
              break;
            case 15:
              backc = (count != 0 ? backc + 1 : 13); // time of overtime - 30:00
              break;
            case 60:
              backc = 4; // time of overtime - 60:00
              break;
          }
          dtChange = date.Date.AddMinutes((backc - 1) * integration);
          count = 1;
        }
        else
        {
          // Ordinary slot: count 0, its own time, and backc as the 1-based slot number.
          count = 0;
          dtChange = dtStart;
          backc = iValue;
        }
        if (val.IsDataPresent)
        {
          // With UseDST on the winter-to-summer day, slots whose time falls in hour 3 are skipped,
          // but they still advance position and time.
          if (MainVar.UseDST && MainVar.WinterToSummer(dtChange) && dtChange.Hour == 3)
          {
            iValue++;
            dtStart = dtStart.AddMinutes(integration);
            continue;
          }

          var val2 = val.Val;
          if (useLoss)
          {
            var loss = GetLoss(realIdFider, val2, dtStart, dr);
            // The stored value is val2 plus (val2 minus loss); with val2 10 and loss 9.5 this
            // gives 10.5.
            val2 = val2 + (val2 - loss);
          }

          var val3 = val2 / koef;
          var valStr = System.Math.Round(val3, Config.Instance.MaxDecimalPrecision, MidpointRounding.AwayFromZero);

          // Warns when the divided value has any non-zero digit from the sixth decimal onward, or
          // text there that does not parse. For example, 1.2345678 leaves "78" and is logged.
          if (useKoef && Config.Instance.PrecisionLimitCheck)
          {
            var divS = val3.ToString();
            var i = divS.IndexOf('.');
            if (i == -1)
              i = divS.IndexOf(',');
            if (i >= 0 && i + 6 < divS.Length)
            {
              var lastPart = divS.Substring(i + 6);
              int lper;
              if ( ! int.TryParse(lastPart, out lper) || lper != 0)
                WWErrors.ToConsole(2, tran, Properties.CommonResource.errDataMaket2, codeInMaket, dr, val2, koef);
            }
          }
          sb.Append(MainVar.MakeExecSQL("addtodata", string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}",
                                                                  realIdFider, dtChange.ToString(MainVar.cDTime),
                                                                  valStr, drSend, count, valuerCode,
                                                                  backc)) + ";");
        }
        // Position and time advance for absent slots too, so later slots keep their place in the
        // day.
        iValue++;
        dtStart = dtStart.AddMinutes(integration);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Writes forecast values into d_gr30.pr_val for a fider or group, one half-hour slot per
    /// value. A slot that already has a row for the same time, direction and h25 flag gets an
    /// UPDATE; any other slot gets an INSERT. The statements are returned as text, one per line.
    /// </summary>
    public string AddForecast(int taskId, string fiderCode, IPMaket.AcceptibleValues[] data, int dr, DateTime date, int integration, ref int realFiderId, int rCode)
    {
      var tran = GetTransportByTaskId(taskId);
      WWErrors.ToConsole(3, tran, "AddForecast Start (date: {0})", date);

      if (GetRevertDr(taskId)) // Если необходимо перевернуть направление
      {
        switch (dr)
        {
          case (int)DrOptions.Dr.Received: dr = (int)DrOptions.Dr.Delivered; break;
          case (int)DrOptions.Dr.Delivered: dr = (int)DrOptions.Dr.Received; break;
          case (int)DrOptions.DrRp.Received: dr = (int)DrOptions.DrRp.Delivered; break;
          case (int)DrOptions.DrRp.Delivered: dr = (int)DrOptions.DrRp.Received; break;
        }
      }

      int idFider;
      if ((idFider = GetFiderIDFromTaskByFiderByCodeinmaket(taskId, fiderCode, true, false)) == 0)
        idFider = GetFiderIDFromTaskByFiderByCodeinmaket(taskId, fiderCode, false, false);
      
      if (idFider == 0)
      {
        WWErrors.ToConsole(1, tran, Properties.CommonResource.errDataMaket, fiderCode, dr);
        return string.Empty;
      }

      realFiderId = idFider;
      var sb = new StringBuilder();
      var count = 1;
      rCode = rCode <= 0 ? 102 : rCode;
      var koef = GetUseKoef(taskId) ? GetKoef(idFider, date) : 1;
      if (koef == 0) koef = 1;

      // Existing rows are loaded once for the day, in [date, date+1). Each slot is then matched on
      // dt, dr and h25 to decide between UPDATE and INSERT.
      var exists = dm.ExecQryNE("SELECT dt, dr, h25 FROM d_gr30 WHERE idfiders = {0} AND dt >= {1} AND dt < {2}",
                                        idFider, MainVar.DateToDateFormat(date),
                                        MainVar.DateToDateFormat(date.AddDays(1))).Rows.Cast<DataRow>().Select(
                                          row => new { Dt = Convert.ToDateTime(row["dt"]), Dr = Convert.ToInt32(row["dr"]), H25 = Convert.ToInt16(row["h25"]) }).ToList();

      // Here integration is a slot count. 24 hourly values are split into 48 half-hour halves; a
      // 25th value fills slots 49 and 50.
      if (integration == 24)
      {
        WWErrors.ToConsole(3, tran, "AddForecast convert to 30 min integration");

        var newData = new IPMaket.AcceptibleValues[50];
        for (var i = 0; i < data.Length; i++)
        {
          var value = data[i].Val / 2;
          newData[i * 2].Val = value;
          newData[i * 2].IsDataPresent = data[i].IsDataPresent;
          newData[i * 2 + 1].Val = value;
          newData[i * 2 + 1].IsDataPresent = data[i].IsDataPresent;
        }
        data = newData;
      }

      foreach (var val in data)
      {
        if (val.IsDataPresent)
        {
          var normalizedVal = System.Math.Round(val.Val / koef, Config.Instance.MaxDecimalPrecision, MidpointRounding.AwayFromZero);
          // Slots after the 48th are the repeated hour (h25 = 1) and are kept only on a
          // summer-to-winter day.
          var h25 = count > 48 ? 1 : 0;
          if (h25 == 1 && !MainVar.SummerToWinter(date)) // пропускам вторые часы, где нет переключения дата-время
          {
            count++;
            continue;
          }
          if (MainVar.WinterToSummer(date))
          {
            // On the winter-to-summer day, slots 7 and 8, at 03:00 and 03:30, are skipped.
            if (count == 7 || count == 8)
            {
              count++;
              continue;
            }
          }

          // Ordinary slots are placed at 30 × (count − 1) minutes after date; h25 slots 49 and 50
          // land at 03:01 and 03:02.
          var time = h25 == 0 ? date.AddMinutes(30 * (count - 1)) : date.AddMinutes(180 + (count == 49 ? 1 : 2));

          // The UPDATE touches only pr_val. The INSERT leaves the measured columns null and stores
          // count as ind and 100 as integrity.
          if (exists.Any(r => r.Dt == time && r.Dr == dr && r.H25 == h25))
            sb.AppendFormat("UPDATE d_gr30 SET pr_val = {0} WHERE idfiders = {1} AND dt = {2} AND dr = {3} AND h25 = {4};", normalizedVal, idFider, MainVar.DateToDateTimeFormat(time), dr, h25);
          else
            sb.AppendFormat("INSERT INTO d_gr30 (val, real_val, real_val2, val_pokaz, rcode, idfiders, dt, ind, dr, h25, integrity, pr_val) VALUES (null, null, null, null, {0}, {1}, {2}, {3}, {4}, {5}, 100, {6});",
                            rCode, idFider, MainVar.DateToDateTimeFormat(time), count, dr, h25, normalizedVal);
          sb.AppendLine();
        }
        count++;
      }

      WWErrors.ToConsole(3, tran, "AddForecast End");

      return sb.ToString();
    }

    /// <summary>
    /// Returns one addtoquality call for a single value at date, or an empty string if the value is
    /// absent or the serial has no fider mapping. A group mapping is not tried here.
    /// </summary>
    public string AddHeat(int taskId, string serial, IPMaket.AcceptibleValues data, int dr, DateTime date, int rCode)
    {
      var tran = GetTransportByTaskId(taskId);
      WWErrors.ToConsole(3, tran, "AddHeat Start (date: {0})", date);
      
      int realIdFider;
      if ((realIdFider = GetFiderIDFromTaskByFiderByCodeinmaket(taskId, serial, true, false)) == 0)
      {
        WWErrors.ToConsole(1, tran, Properties.CommonResource.errDataMaket, serial, dr);
        return string.Empty;
      }

      if (rCode <= 0)
        rCode = 102;

      if (!data.IsDataPresent)
        return string.Empty;

      return MainVar.MakeExecSQL("addtoquality", string.Format("{0}, '{1}', {2}, {3}", realIdFider, date.ToString(MainVar.cDTime), dr, data.Val)) + "; ";
    }

    // подготовка запросов к исполнению
    public void UseRequest(string inReq)
    {
      // Runs the SQL text built by the methods above as one command on a pooled connection.
      dm.ExecCommandNE(inReq);
    }

    /// <summary>
    /// Turns the four day totals in data[0] to data[3] into AddToData calls stamped at midnight of
    /// the following day, passing index 0 to 3 for each. data needs at least four entries. outData
    /// is filled even when none of the values is present.
    /// </summary>
    public string addFidersData(int inIDTask, string fiderName, DateTime inDate, IPMaket.AcceptibleValues[] data, int dr, int inRCode, ref IPMaket.sReFillMeterData outData)
    {
      var tran = GetTransportByTaskId(inIDTask);

      int realIdFider;  // Код Фидера

      if ((realIdFider = GetFiderIDFromTaskByFiderByCodeinmaket(inIDTask, fiderName, true, false)) == 0)
        realIdFider = GetFiderIDFromTaskByFiderByCodeinmaket(inIDTask, fiderName, false, false);

      if (realIdFider == 0)
      {
        WWErrors.ToConsole(1, tran, Properties.CommonResource.errProcessGetData + Properties.CommonResource.errFiderNotExist, fiderName);
        return "";
      }

      int valuerCode = inRCode <= 0 ? 102 : inRCode;
      var drSend = dr; // Значение направления для отсылки в БД
      if (GetRevertDr(inIDTask)) // Если необходимо перевернуть направление
      {
        switch (dr)
        {
          case (int)DrOptions.Dr.Received: drSend = (int)DrOptions.Dr.Delivered; break;
          case (int)DrOptions.Dr.Delivered: drSend = (int)DrOptions.Dr.Received; break;
          case (int)DrOptions.DrRp.Received: drSend = (int)DrOptions.DrRp.Delivered; break;
          case (int)DrOptions.DrRp.Delivered: drSend = (int)DrOptions.DrRp.Received; break;
        }
      }

      // Дата/время
      var dt = inDate.AddDays(1).Date.ToString(MainVar.cDT);

      // Формирование запроса
      var res = "";

      if (data[0].IsDataPresent)
        res += MainVar.MakeExecSQL("AddToData", realIdFider + ", '" + dt + "', " + data[0].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 0, 255, " + valuerCode + " , 0") + ";";
      if (data[1].IsDataPresent)
        res += MainVar.MakeExecSQL("AddToData", realIdFider + ", '" + dt + "', " + data[1].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 1, 255, " + valuerCode + " , 0") + ";";
      if (data[2].IsDataPresent)
        res += MainVar.MakeExecSQL("AddToData", realIdFider + ", '" + dt + "', " + data[2].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 2, 255, " + valuerCode + " , 0") + ";";
      if (data[3].IsDataPresent)
        res += MainVar.MakeExecSQL("AddToData", realIdFider + ", '" + dt + "', " + data[3].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 3, 255, " + valuerCode + " , 0") + ";";

      outData.IdFider = realIdFider;
      // Placeholders are out of order: {2} is the function prefix, {0} the date and {1} the fider
      // id.
      outData.IdMeter = dm.GetNumberNE("select {2}fGetidSchet(idfiders, {0}) from t_fiders where idfiders = {1}", MainVar.StrToDateFormat(dt), realIdFider, MainVar.FuncPrefix);

      outData.Dr = drSend;
      outData.dtVal = inDate.AddDays(1).Date;
      return res;
    }

    /// <summary>
    /// Добавление архивных данных в формате Paradox в даннае базы
    /// </summary>
    /// <param name="inIDTask">ID задачи</param>
    /// <param name="SerialNum">Серийный номер счетчика</param>
    /// <param name="date">Дата добавления</param>
    /// <param name="data">Массив данных</param>
    /// <param name="dr">направление меряемой энергии</param>
    /// <param name="outStartDate">Дата с которой нужно начинать расчитывать показания</param>
    /// <param name="outRealIDFider">ID счетчика</param>
    /// <returns></returns>
    public string addParadoxData(int inIDTask, string SerialNum, DateTime date, IPMaket.AcceptibleValues[] data, int dr, ref DateTime outStartDate, ref int outRealIDFider)
    {
      // Resolves only a fider ('F') mapping, without the group fallback used above.
      int realIdFider; // id фидера
      realIdFider = dm.GetNumberNE("SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = 'F' AND codeinmaket = '{1}'", inIDTask, SqlText(SerialNum));

      outRealIDFider = realIdFider;

      int drSend = dr; // Значение направления для отсылки в БД
      if (GetRevertDr(inIDTask)) // Если необходимо перевернуть направление
      {
        switch (dr)
        {
          case (int)DrOptions.Dr.Received: drSend = (int)DrOptions.Dr.Delivered; break;
          case (int)DrOptions.Dr.Delivered: drSend = (int)DrOptions.Dr.Received; break;
          case (int)DrOptions.DrRp.Received: drSend = (int)DrOptions.DrRp.Delivered; break;
          case (int)DrOptions.DrRp.Delivered: drSend = (int)DrOptions.DrRp.Received; break;
        }
      }

      string outQry;
      string strTrandDate = "'" + date.AddDays(1).Date.ToString(MainVar.cDT) + "'";
      outQry = string.Empty;
      int valueRCode = 102;
      // The first four entries are day totals written at the next day's midnight; the code here is
      // fixed at 102 and there is no code parameter.
      if (data[0].IsDataPresent)
        outQry += MainVar.MakeExecSQL("AddToData", realIdFider + ", " + strTrandDate + ", " + data[0].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 0, 255, " + valueRCode + " , 0 ") + ";";
      if (data[1].IsDataPresent)
        outQry += MainVar.MakeExecSQL("AddToData", realIdFider + ", " + strTrandDate + ", " + data[1].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 1, 255, " + valueRCode + " , 0 ") + ";";
      if (data[2].IsDataPresent)
        outQry += MainVar.MakeExecSQL("AddToData", realIdFider + ", " + strTrandDate + ", " + data[2].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 2, 255, " + valueRCode + " , 0 ") + ";";
      if (data[3].IsDataPresent)
        outQry += MainVar.MakeExecSQL("AddToData", realIdFider + ", " + strTrandDate + ", " + data[3].Val.ToString("F" + Config.Instance.MaxDecimalPrecision) + ", 1, 1, " + drSend + ", 8, 3, 255, " + valueRCode + " , 0 ") + ";";

      // Here integration is the 1-based index of the half-hour slot, passed as the last argument
      // of AddToData.
      int integration = 1;
      DateTime dtStart = date;
      bool useLoss = false;
      if (dr == (int)DrOptions.Dr.Delivered && GetUseLoss(inIDTask))
        useLoss = true;

      // dtParams - дата с которой нужно начинать расчитывать показания
      DateTime dtParams = dm.GetDateTimeNE("select max(dt) from d_gr30 where idfiders = {0} and dr = {1}", realIdFider, drSend);
      if (date < dtParams)
        dtParams = date;

      var i = 0;
      foreach (var val in data)
      {
        // Skips the four totals already handled above; entry 4 onward are half-hour slots starting
        // at date.
        if (i++ < 4) continue;
        var koef = 1.0;
        // The ratio is re-read for each slot at that slot's time, which costs two queries per
        // slot.
        if (GetUseKoef(inIDTask))
        {
          koef = GetKoef(realIdFider, dtStart);
          if (koef == 0) koef = 1;
        }
        if (val.IsDataPresent)
        {
          var val2 = val.Val;

          if (useLoss)
          {
            var loss = GetLoss(realIdFider, val2, dtStart, dr);
            val2 += val2 - loss;
          }

          outQry +=
            MainVar.MakeExecSQL("AddToData",
              realIdFider + ", '" + dtStart.ToString(MainVar.cDTime) + "', " + System.Math.Round(val2 / koef, Config.Instance.MaxDecimalPrecision, MidpointRounding.AwayFromZero) +
              ", 1, 1," + drSend + ", 29,  0 , 255, " + 102 + " , " + integration) + ";";
        }
        integration++;
        // Index and time advance for absent slots as well.
        dtStart = dtStart.AddMinutes(30);
      }

      outStartDate = dtParams;
      return outQry;
    }

    /// <summary>
    /// Finds the fider by its t_fiders name among the task's fider mappings. It returns the meter
    /// active on date, or -1 when the lookup gives a negative id or the fider has no t_schet row.
    /// </summary>
    public int GetIdSchetByFiderName(int taskId, string fiderName, DateTime date)
    {
      var idFider = dm.GetNumberNE(@"
SELECT subelement_id
FROM ms_mailfiders mf
LEFT JOIN (SELECT idfiders, namefider FROM t_fiders) f ON f.idfiders = mf.subelement_id
WHERE mf.idtask = {0} AND mf.subelement_type = 'F' AND f.namefider = '{1}'", taskId, SqlText(fiderName));

      if (idFider < 0) return -1;
      if (dm.Exists("SELECT 1 FROM t_schet WHERE idfiders={0}", idFider))
        return dm.GetNumberNE("SELECT {0}fgetidschet({1}, {2}){3}",
          MainVar.FuncPrefix, idFider, MainVar.DateToDateFormat(date), MainVar.OraDual);
      return -1;
    }

    /// <summary>
    /// Heat lookups match t_schet by serial. Other lookups first require the mapped fider to have a
    /// t_schet row with no dt_end. Both then pick the meter whose period covers date, with an open
    /// end treated as 2099-12-31 and the latest dt_start first. -1 means no open meter was found.
    /// </summary>
    public int GetIdSchetByCodeinmaket(int taskId, string codeInMaket, DateTime date, bool isHeat)
    {
      if (isHeat)
      {
        return dm.GetNumberNE(
          "SELECT idschet FROM t_schet WHERE serial = '{0}' AND dt_start <= {1} AND coalesce(dt_end, {2}) > {1} ORDER BY dt_start DESC",
          SqlText(codeInMaket), MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(new DateTime(2099, 12, 31)));
      }
      var res = dm.GetNumberNE(
        @"SELECT idfiders FROM t_schet
WHERE idfiders = (SELECT subelement_id FROM ms_mailfiders WHERE idtask = {0} AND subelement_type = 'F' AND codeinmaket = '{1}') AND dt_end is null",
        taskId, SqlText(codeInMaket));
      if (res > 0)
        return dm.GetNumberNE(
          "SELECT idschet FROM t_schet s WHERE idfiders = {0} AND dt_start <= {1} AND coalesce(dt_end, {2}) > {1} ORDER BY dt_start DESC",
          res, MainVar.DateToDateFormat(date), MainVar.DateToDateFormat(new DateTime(2099, 12, 31)));
      return -1;
    }
    /// <summary>
    /// Returns the fider type for a task code. A positive serial adds a filter that compares it
    /// with the BILLING_SERIAL parameter when that is set and not empty, and otherwise with
    /// fgetschetserial on date; serial 0 adds no filter.
    /// </summary>
    public int GetIdTypeFiderByCodeinmaket(int taskId, string codeInMaket, DateTime date, long serial = 0)
    {
      return dm.GetNumberNE(@"
SELECT idtypefider
FROM ms_mailfiders mf
LEFT JOIN (SELECT idfiders, idtypefider, {0}fgetschetserial(idfiders, {1}) as serial FROM t_fiders) f ON f.idfiders = mf.subelement_id
LEFT JOIN (SELECT idschet, val FROM t_schetparam WHERE paramname = 'BILLING_SERIAL') bs ON bs.idschet = {0}fgetidschet(mf.subelement_id, {1})
WHERE idtask = {2} AND codeinmaket = '{3}' AND subelement_type = 'F'{4}",
        MainVar.FuncPrefix, MainVar.DateToDateFormat(date), taskId, SqlText(codeInMaket), serial > 0 ? " AND CASE WHEN bs.val is not null AND bs.val <> '' THEN cast(bs.val as bigint) ELSE f.serial END = " + serial : string.Empty);
    }
    #endregion

    
  }
}

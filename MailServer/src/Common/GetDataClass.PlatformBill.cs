/*
 * Computes and stores platform bills for one node and billing period, plus a helper that refreshes
 * metered monthly volumes. GetBillP removes any bill of the same node, type and period, takes max
 * id plus one as the new id, inserts a header and then writes named rows to ibs_bill_sub: first
 * per feeder, then for the whole bill. The bill type picks the branch: declared volumes with
 * tariff add-ons and advance splits for "0" to "5" and the К types, a declared volume share priced
 * per class for the Р types, and metered volumes for "1РП" and "1П". The two metered branches call
 * loadVolumeP before they read vol_fact, so that column is refreshed first. The SUM, SUMNDS and
 * SUMALL rows with priz 0 written for each feeder hold running totals kept in shared locals across
 * feeders.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Common
{
  public static partial class GetDataClass
  {
    /// <summary>
    /// Builds or rebuilds one bill for a node and period. It returns -1 when a volume-based type
    /// has no positive declared volume for the month. It returns 0 when numbering, id allocation,
    /// deleting the old bill or inserting the new header threw, or when a line item failed to
    /// insert (that bill is removed). Otherwise it returns the new bill id. Line items go to
    /// ibs_bill_sub keyed by bill id, par, priz and, for per-feeder rows, idfiders.
    /// </summary>
    public static int GetBillP(DM dm, string nodeId, DateTime dtBegB, DateTime dtEndB, string sTypeBill, string sTypeNode)
    {
      // Set to 1 by flagged failures. It selects the early return after the header insert and, at
      // the end, the removal of the bill and a result of 0.
      byte errorFlag = 0;
      string query;
      string sql;
      // Round-tripping through int makes the node id spliced into every query below a plain
      // integer, for example " 042" becomes "42"; non-numeric text throws here before any database
      // work.
      nodeId = Convert.ToInt32(nodeId).ToString();
      string typebill = sTypeBill;
      // Single quotes are doubled so the type and node-type text can sit inside quoted SQL
      // literals.
      string typebillText = (sTypeBill ?? "").Replace("'", "''");
      string typenode = (sTypeNode ?? "").Replace("'", "''");
      string dtBegFormat = MainVar.DateToDateFormat(dtBegB);
      string dtEndFormat = MainVar.DateToDateFormat(dtEndB);
      // End date plus one day, used as the upper bound of the payment window and of the fallback
      // share lookup in the Р branch.
      string dtPlusOneEndFormat = MainVar.DateToDateFormat(dtEndB.AddDays(1d));
      string dtPlusOneEndTimeFormat = MainVar.DateToDateTimeFormat(dtEndB.AddDays(1d));
      string b_num = "0";
      double tariff = 0.0;
      double lineSum = 0.0;
      double sumTotal = 0.0;
      double sumNds = 0.0;
      double sumAll = 0.0;
      double sumAllTotal = 0.0;
      double payCur = 0.0;
      double balCur = 0.0;
      double allPay = 0.0;
      double allPayNds = 0.0;
      double ndsRate = 0.0;
      double overpayment = 0.0;
      double volume = 0.0;
      string paramName;
      List<string> avansDates = new List<string>();
      List<double> avansVolumes = new List<double>();
      string fiderId = "0";
      // Two-digit month, for example 3 gives "03", so the string below parses with the dd.MM.yyyy
      // pattern.
      string monthText = dtBegB.Month >= 10 ? dtBegB.Month.ToString() : "0" + dtBegB.Month.ToString();
      // dtVol is the first day of the period's month, the key of the monthly ibs_volumes rows; a
      // period starting on the 17th of March gives the 1st of March.
      string dtVol = MainVar.DateToDateTimeFormat(DateTime.ParseExact("01." + monthText + "." + dtBegB.Year.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture));
      // Only these types require a declared volume; the К types, "1П" and "1РП" skip the check.
      if (new string[12]
      {
        "0",
        "1",
        "2",
        "3",
        "4",
        "5",
        "0",
        "1Р",
        "2Р",
        "3Р",
        "4Р",
        "5Р"
      }.Contains(sTypeBill))
      {
        // Sums vol_decl over every feeder of the node for the month; if the sum is zero or
        // negative, the method returns -1 before anything is deleted or written.
        sql = string.Format("select sum(vol_decl) from ibs_volumes where noderef={0} and dt_period = {1}", nodeId, dtVol);
        volume = dm.GetDoubleNE(sql);
        if (volume <= 0.0)
          return -1;
      }
      // Reset so the total read for the check does not carry into the branches below.
      volume = 0.0;
      try
      {
        // The bill number comes from a database function whose name gets MainVar.FuncPrefix in
        // front. A failure only raises the flag, so id allocation and deletion of the old bill
        // still run before the return of 0.
        b_num = dm.GetStringNE("select {4}fgetnumbillstr({0}, '{1}', '{2}', '{3}')", nodeId, typebillText, typenode, dtBegB, MainVar.FuncPrefix);
      }
      catch (Exception)
      {
        errorFlag = (byte) 1;
      }
      int billId = 0;
      try
      {
        // The new id is the current maximum plus one; an empty table gives 0 + 1 = 1.
        billId = dm.GetNumber("select coalesce(max(id),0) +1 from ibs_bill ");
      }
      catch (Exception)
      {
        errorFlag = (byte) 1;
      }
      // If the query threw, billId is still 0 and is forced to 1, but errorFlag is already 1, so
      // the method returns 0 anyway.
      if (billId == 0)
        billId = 1;
      // Finds an existing bill with the same node, type, start and end, so rebuilding a period
      // replaces it.
      query = string.Format("select id from ibs_bill where noderef={0} and b_type='{1}' AND b_d1 = {2} AND b_d2 = {3}  ", nodeId, typebillText, dtBegFormat, dtEndFormat);
      int oldBillId = dm.GetNumberNE(query);
      // Only the header row is deleted here, by the id found above. This step runs even when
      // numbering or id allocation already failed.
      query = string.Format("delete from ibs_bill where id = {0}", oldBillId);
      try
      {
        dm.ExecCommand(query);
      }
      catch (Exception)
      {
        errorFlag = (byte) 1;
      }
      // Days until payment is due; stays 5 when the NUM_DAYS parameter is missing or is not an
      // integer, because that exception is swallowed.
      int numDays = 5;
      try
      {
        query = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NUM_DAYS'");
        numDays = Convert.ToInt32(query);
      }
      catch (Exception)
      {
      }
      // One timestamp serves as both b_date and dateedit of the header.
      string timeFormat = MainVar.DateToDateTimeFormat(DateTime.Now);
      DateTime dateTime = DateTime.Now;
      dateTime = dateTime.Date;
      // The due date starts from today's midnight plus numDays, and three hours on it is set to
      // 15:00; with numDays 5 it is 15:00 five days from today.
      dateTime = dateTime.AddDays((double) numDays);
      string dayPayTimeFormat = MainVar.DateToDateTimeFormat(dateTime.AddHours(15.0));
      // Placeholder {7} is used twice, so b_date and dateedit get the same value; {6} is the new
      // id.
      query = string.Format("insert into ibs_bill (id, noderef, b_d1, b_d2, b_type, b_num, b_date, b_user, d_pay, dateedit) \r\n                                           values({6}, {0},{1},{2},'{3}', '{4}', {7}, {5}, {8}, {7} )", nodeId, dtBegFormat, dtEndFormat, typebillText, (b_num ?? "").Replace("'", "''"), MainVar.UserInfo.userId, billId, timeFormat, dayPayTimeFormat);
      try
      {
        dm.ExecCommand(query);
      }
      catch (Exception)
      {
        errorFlag = (byte) 1;
      }
      // Any failure so far stops the method before line items are written.
      if (errorFlag == 1)
        return 0;
      // NDS is stored as an integer percent, so "20" gives a rate of 0.2. This read is not inside
      // a try block, so a missing or non-integer value throws out of the method.
      sql = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");
      ndsRate = (double) Convert.ToInt32(sql) / 100.0;
      string nowTimeFormat = MainVar.DateToDateTimeFormat(DateTime.Now);
      // Operator as of now: the latest non-empty IBS_OPERATOR value dated on or before now, and
      // failing that the latest non-empty value at any date.
      string operatorid = dm.GetStringNE("select paramval from t_nodeparam \r\nwhere idnode = {0} and paramdenom = 'IBS_OPERATOR'  and dateVal = COALESCE(  \r\n(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_OPERATOR' AND nph.idnode = {0} AND paramval <> '' AND dateval <= {1}),  \r\n (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_OPERATOR'  AND paramval <> '' AND nph.idnode = {0}))  ", nodeId, nowTimeFormat);
      string opername = dm.GetStringNE("select namecomp from ibs_company where idcomp = {0} ", operatorid);
      // Bill-level rows carry priz 0 and no idfiders; per-feeder rows below add idfiders.
      query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'OPERATORNAME',{1},'{2}')", billId, 0, (opername ?? "").Replace("'", "''"));
      try
      {
        // This pattern repeats for every row insert: a false result raises the flag that later
        // removes the bill, while a thrown exception is swallowed without raising it.
        if (!dm.ExecCommand(query))
          errorFlag = (byte) 1;
      }
      catch (Exception)
      {
      }
      // Types not listed in any case write no further rows.
      switch (typebill)
      {
        case "0":
        case "1":
        case "2":
        case "3":
        case "4":
        case "5":
        case "1К":
        case "2К":
        case "3К":
        case "4К":
        case "5К":
        {
          // Rewrites decimal commas to dots in the node's stored IBS_TARIF_BILL values. This
          // changes stored data as a side effect of billing.
          sql = string.Format("update t_nodeparam set paramval = replace(paramval, ',', '.') where idnode={0} and paramdenom ='IBS_TARIF_BILL'", nodeId);
          dm.ExecCommand(false, sql);
          // The area is taken as of the period start, with the same latest-on-or-before and then
          // latest-overall fallback as the operator lookup.
          string area = dm.GetStringNE("select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_AREA' \r\nand dateVal = COALESCE(  \r\n(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AREA' AND nph.idnode = {0} AND paramval <> '' AND dateval <= {1}),  \r\n (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AREA'  AND paramval <> '' AND nph.idnode = {0})) ", nodeId, dtBegFormat);
          // Area "1" selects tariff type 11, and any other value, empty included, selects 12. The
          // base tariff row must have dt exactly equal to the period start.
          sql = string.Format("select val from ibs_tarif where comp_ref= 0 and class_ref= 0 and typetarif = {1} AND dt = {0} order by dt", dtBegFormat, area == "1" ? 11 : 12);
          double baseTariff = dm.GetDoubleNE(sql);
          fiderId = "0";
          // Reset before the feeder loop because it is assigned after each feeder.
          sumAllTotal = 0.0;
          // Each distinct feeder of the node that is still open at the period start, meaning d2 is
          // empty or later than the start, is billed once.
          sql = string.Format(" select distinct idfiders  from ibs_platform  where  (d2 is null or d2 > {1}) and noderef ={0} ", nodeId, dtBegFormat);
          foreach (DataRow row in dm.ExecQryNE(sql).Rows)
          {
            // The advance lists are rebuilt for each feeder, so they describe only the current
            // one.
            avansDates.Clear();
            avansVolumes.Clear();
            fiderId = row["idfiders"].ToString();
            // The feeder's surcharge comes from its latest month, up to the period start, whose
            // tar_bill is positive.
            sql = string.Format(" select tar_bill from ibs_volumes where noderef = {0} and idfiders = {1} \r\nand dt_period = (SELECT MAX(dt_period) FROM ibs_volumes  where noderef = {0} and idfiders = {1} and tar_bill > 0 and dt_period <= {2}) ", nodeId, fiderId, dtBegFormat);
            tariff = dm.GetDoubleNE(sql);
            // The feeder tariff is base plus surcharge, for example 3.5 + 0.25 = 3.75.
            tariff = baseTariff + tariff;
            // The three volume columns of this feeder's month row are each clamped at zero.
            sql = string.Format("select vol_decl from ibs_volumes where noderef={0} and idfiders = {1} and dt_period = {2}", nodeId, fiderId, dtVol);
            volume = dm.GetDoubleNE(sql);
            if (volume < 0.0)
              volume = 0.0;
            // Keeps the declared volume, because the type branches below overwrite volume.
            double volDecl = volume;
            sql = string.Format("select vol_corr_cur from ibs_volumes where noderef={0} and idfiders = {1} and dt_period = {2}", nodeId, fiderId, dtVol);
            double volCorrCur = dm.GetDoubleNE(sql);
            if (volCorrCur < 0.0)
              volCorrCur = 0.0;
            sql = string.Format("select vol_corr_prev from ibs_volumes where noderef={0} and idfiders = {1} and dt_period = {2}", nodeId, fiderId, dtVol);
            double volCorrPrev = dm.GetDoubleNE(sql);
            if (volCorrPrev < 0.0)
              volCorrPrev = 0.0;
            int percent = 0;
            // "1К" bills the current correction above the declared volume: declared 800 and
            // corrected 1000 give 200, while corrected 700 gives 0.
            if (typebill == "1К")
            {
              volume = volCorrCur - volDecl;
              if (volume < 0.0)
                volume = 0.0;
            }
            else if (typebill == "2К" || typebill == "3К" || typebill == "4К" || typebill == "5К")
            {
              // The other К types bill the growth of the current correction over the previous one,
              // clamped at zero.
              volume = volCorrCur - volCorrPrev;
              if (volume < 0.0)
                volume = 0.0;
            }
            else if (typebill == "0")
            {
              // Advance slots are built only when the first advance date is set. Otherwise the
              // lists stay empty, no advance rows are written, and type "0" bills the full
              // declared volume.
              if (dm.GetStringNE("select paramval from t_nodeparam where idnode={0} and paramdenom ='IBS_AVANSDT1' AND \r\n(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AVANSDT1' AND nph.idnode = {0}) OR dateVal is null) ", nodeId) != "")
              {
                double avansVolume = 0.0;
                string avansDate = "";
                string dayValue = "";
                string day = "";
                string month = "";
                string year = "";
                // Five slots, matched to the parameters IBS_AVANSDT1 to IBS_AVANSDT5 and
                // IBS_AVANS1 to IBS_AVANS5.
                for (int index = 1; index < 6; ++index)
                {
                  avansVolume = 0.0;
                  string avansDateParam = "IBS_AVANSDT" + index.ToString();
                  // Takes the latest dated value or an undated row; dtVol is passed to the format
                  // but the text has no placeholder for it.
                  sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND \r\n(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, avansDateParam, dtVol);
                  dayValue = dm.GetStringNE(sql);
                  // Spaces are removed, so "15 - 1" reads as "15-1".
                  dayValue = dayValue.Replace(" ", "");
                  if (dayValue != "")
                  {
                    // '-' is looked for first, then '+'. With neither present, sign '0' means the
                    // same month as the period.
                    char sign = '-';
                    int signPos = dayValue.IndexOf(sign);
                    if (signPos < 0)
                    {
                      sign = '+';
                      signPos = dayValue.IndexOf(sign);
                      if (signPos < 0)
                        sign = '0';
                    }
                    // The text before the sign is the day and the number after it is the month
                    // shift: "15-1" gives day "15" and shift 1, and "20" gives day "20" and shift
                    // 0. Non-numeric parts throw.
                    day = signPos < 0 ? dayValue : dayValue.Substring(0, signPos);
                    int shift = signPos < 0 ? 0 : Convert.ToInt32(dayValue.Substring(signPos + 1));
                    // Days below 10 get a leading zero, so "5" becomes "05"; months are not
                    // padded.
                    day = Convert.ToInt32(day) < 10 ? "0" + day : day;
                    int shiftedMonth = 0;
                    switch (sign)
                    {
                      case '-':
                        // A March period with shift 1 gives month "2" in the same year. A January
                        // period takes the other branch: 1 + (12 - 1) = 12 in the previous year.
                        shiftedMonth = dtBegB.Month - shift;
                        shiftedMonth = shiftedMonth < 0 ? shiftedMonth + 12 : shiftedMonth;
                        month = dtBegB.Month != 1 ? shiftedMonth.ToString() : (dtBegB.Month + (12 - shift)).ToString();
                        year = dtBegB.Month != 1 ? dtBegB.Year.ToString() : (dtBegB.Year - 1).ToString();
                        break;
                      case '+':
                        // A June period with shift 1 gives month "7" in the same year. A December
                        // period takes the other branch: 12 - (12 - 1) = 1 in the following year.
                        shiftedMonth = dtBegB.Month + shift;
                        shiftedMonth = shiftedMonth > 12 ? shiftedMonth - 12 : shiftedMonth;
                        month = dtBegB.Month != 12 ? shiftedMonth.ToString() : (dtBegB.Month - (12 - shift)).ToString();
                        year = dtBegB.Month != 12 ? dtBegB.Year.ToString() : (dtBegB.Year + 1).ToString();
                        break;
                      case '0':
                        month = dtBegB.Month.ToString();
                        year = dtBegB.Year.ToString();
                        break;
                    }
                    // The result is day.month.year text, for example "15.2." followed by the year;
                    // it is stored as is in DATEDTn.
                    avansDate = day + "." + month + "." + year;
                    avansDates.Add(avansDate);
                    paramName = "IBS_AVANS" + index.ToString();
                    sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND \r\n(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, paramName, dtVol);
                    // The slot's percentage of the clamped declared volume, not rounded here: 1000
                    // at 30 percent gives 300.
                    percent = dm.GetNumberNE(sql);
                    avansVolume = volume * (double) percent / 100.0;
                    avansVolumes.Add(avansVolume);
                  }
                  else
                  {
                    // Empty slots still add entries, so index n - 1 always matches slot n in both
                    // lists.
                    avansDate = "";
                    avansVolume = 0.0;
                    avansDates.Add(avansDate);
                    avansVolumes.Add(avansVolume);
                  }
                }
              }
            }
            else
            {
              // Types "1" to "5" bill a percentage of the declared volume, set by IBS_AVANS plus
              // the type digit: 1000 at 40 percent gives 400.
              paramName = "IBS_AVANS" + typebill.ToString();
              sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND \r\n(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, paramName, dtVol);
              percent = dm.GetNumberNE(sql);
              volume = volume * (double) percent / 100.0;
            }
            // The tariff is rounded to 5 places and the volume to whole units before multiplying.
            // For example, 4.123456 becomes 4.12346, and 300.5 becomes 301 because midpoints round
            // away from zero.
            tariff = (double) Math.Round((decimal) tariff, 5, MidpointRounding.AwayFromZero);
            volume = (double) Math.Round((decimal) volume, 0, MidpointRounding.AwayFromZero);
            // The line sum is rounded to cents: 4.12346 × 301 = 1241.16146 gives 1241.16.
            lineSum = tariff * volume;
            lineSum = (double) Math.Round((decimal) lineSum, 2, MidpointRounding.AwayFromZero);
            // The totals are running totals over feeders, and NDS is recomputed on the whole
            // running total each time: 1241.16 × 0.2 = 248.232 gives 248.23, and sumAll is
            // 1489.39.
            sumTotal += lineSum;
            sumNds = ndsRate * sumTotal;
            sumNds = (double) Math.Round((decimal) sumNds, 2, MidpointRounding.AwayFromZero);
            sumAll = sumTotal + sumNds;
            // Advance rows are written only when five slots exist, which happens only for type "0"
            // with the first date set.
            if (typebill == "0" && avansVolumes.Count >= 5)
            {
              for (int index = 1; index < 6; ++index)
              {
                // Each advance is priced at the rounded feeder tariff: 300 × 3.75 = 1125.00, NDS
                // 225.00, gross 1350.00.
                double avansSum = avansVolumes[index - 1] * tariff;
                avansSum = (double) Math.Round((decimal) avansSum, 2, MidpointRounding.AwayFromZero);
                double avansNds = ndsRate * avansSum;
                avansNds = (double) Math.Round((decimal) avansNds, 2, MidpointRounding.AwayFromZero);
                double avansAll = avansSum + avansNds;
                string parName = "DATEDT" + index.ToString();
                // DATEDTn stores the date text quoted, while the VALDTn, SUMDTn and SUMNDSDTn
                // values go in unquoted as numbers.
                query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'{3}',{1},'{2}',{4})", billId, 0, avansDates[index - 1].ToString(), parName, fiderId);
                try
                {
                  if (!dm.ExecCommand(query))
                    errorFlag = (byte) 1;
                }
                catch (Exception)
                {
                }
                parName = "VALDT" + index.ToString();
                query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'{3}',{1},{2},{4})", billId, 0, avansVolumes[index - 1].ToString(), parName, fiderId);
                try
                {
                  if (!dm.ExecCommand(query))
                    errorFlag = (byte) 1;
                }
                catch (Exception)
                {
                }
                parName = "SUMDT" + index.ToString();
                // SUMDTn holds the advance gross including NDS, and SUMNDSDTn holds only its NDS.
                query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'{3}',{1},{2},{4})", billId, 0, avansAll.ToString(), parName, fiderId);
                try
                {
                  if (!dm.ExecCommand(query))
                    errorFlag = (byte) 1;
                }
                catch (Exception)
                {
                }
                parName = "SUMNDSDT" + index.ToString();
                query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'{3}',{1},{2},{4})", billId, 0, avansNds.ToString(), parName, fiderId);
                try
                {
                  if (!dm.ExecCommand(query))
                    errorFlag = (byte) 1;
                }
                catch (Exception)
                {
                }
              }
            }
            // VAL is this feeder's rounded volume alone, not a running total.
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'VAL',{1},{2},{3})", billId, 0, volume.ToString(), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            // The tariff text uses Config.Instance.PrecisionTAR decimal places, so with 2 places
            // 3.75 stays 3.75 and 4.12346 becomes 4.12.
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'COST',{1},{2},{3})", billId, 0, tariff.ToString("F" + Config.Instance.PrecisionTAR.ToString()), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            // SUM, SUMNDS and SUMALL use the running totals, so the second feeder's rows include
            // the first feeder's amounts.
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUM',0,{1},{2})", billId, sumTotal.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUMNDS',0,{1},{2})", billId, sumNds.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUMALL',0,{1},{2})", billId, sumAll.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            // sumAllTotal takes the running sumAll, which already includes every feeder so far.
            sumAllTotal = sumAll;
          }
          // This branch counts no payments or overpayment, so the balance is minus the bill total
          // and the amount due equals that total.
          payCur = 0.0;
          overpayment = 0.0;
          balCur = overpayment - sumAllTotal;
          balCur = (double) Math.Round((decimal) balCur, 2, MidpointRounding.AwayFromZero);
          allPay = balCur >= 0.0 ? 0.0 : balCur * -1.0;
          // Takes the NDS share out of a gross amount: 1200 at a rate of 0.2 gives 1200 × 0.2 /
          // 1.2 = 200.
          allPayNds = allPay * ndsRate / (1.0 + ndsRate);
          allPayNds = (double) Math.Round((decimal) allPayNds, 2, MidpointRounding.AwayFromZero);
          // The closing bill-level rows carry no idfiders, which sets them apart from the feeder
          // rows.
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", billId, 0, overpayment.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", billId, 0, payCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", billId, 0, balCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", billId, 0, allPay.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", billId, 0, allPayNds.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          break;
        }
        case "1Р":
        case "2Р":
        case "3Р":
        case "4Р":
        case "5Р":
        {
          // typebill[0] is the leading digit, so "3Р" reads the parameter IBS_RASPRED3.
          paramName = "IBS_RASPRED" + typebill[0].ToString();
          // The share is a whole percentage, taken from the latest dated row or an undated one.
          sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND\r\n    (dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, paramName, dtVol);
          int share = dm.GetNumberNE(sql);
          // When the first read gives a negative number, the share is read again using the latest
          // value dated on or before the day after the period end, and failing that the latest
          // value at any date.
          if (share < 0)
          {
            sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND \r\n    (dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2}), \r\n                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))\r\n                    OR dateVal is null) ", nodeId, paramName, dtPlusOneEndTimeFormat);
            share = dm.GetNumberNE(sql);
          }
          fiderId = "0";
          // Same feeder selection as the declared-volume branch.
          sql = string.Format(" select distinct idfiders  from ibs_platform  where  (d2 is null or d2 > {1}) and noderef ={0} ", nodeId, dtBegFormat);
          foreach (DataRow row in dm.ExecQryNE(sql).Rows)
          {
            fiderId = row["idfiders"].ToString();
            // Classes 1 and 2 each get their own tariff row, but both bill the same share volume.
            for (int classRef = 1; classRef < 3; ++classRef)
            {
              volume = 0.0;
              paramName = "IBS_OPERATOR";
              nowTimeFormat = MainVar.DateToDateTimeFormat(DateTime.Now);
              // The operator as of now prefers the latest dated value on or before now whose
              // paramval casts to a positive float.
              sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND \r\n(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as float) > 0), \r\n                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))\r\n                    OR dateVal is null) ", nodeId, paramName, nowTimeFormat);
              string companyId = dm.GetStringNE(sql);
              // The company tariff for this class and month is divided by 1000, so 4500 gives 4.5.
              sql = string.Format("select val from ibs_tarif where comp_ref={0} and class_ref={1} and dt = {2}", companyId, classRef, dtVol);
              tariff = dm.GetDoubleNE(sql);
              tariff /= 1000.0;
              // The feeder's declared volume times the share: 1000 at 40 percent gives 400 for
              // each of the two classes.
              sql = string.Format("select vol_decl from ibs_volumes where noderef={0} and dt_period = {1} and idfiders = {2} ", nodeId, dtVol, fiderId);
              volume = dm.GetDoubleNE(sql);
              volume = volume * (double) share / 100.0;
              if (volume < 0.0)
                volume = 0.0;
              tariff = (double) Math.Round((decimal) tariff, 5, MidpointRounding.AwayFromZero);
              volume = (double) Math.Round((decimal) volume, 0, MidpointRounding.AwayFromZero);
              lineSum = tariff * volume;
              lineSum = (double) Math.Round((decimal) lineSum, 2, MidpointRounding.AwayFromZero);
              // Running totals accumulate over both classes and all feeders.
              sumTotal += lineSum;
              sumNds = ndsRate * sumTotal;
              sumNds = (double) Math.Round((decimal) sumNds, 2, MidpointRounding.AwayFromZero);
              sumAll = sumTotal + sumNds;
              // priz carries the class number, so the class rows differ from the feeder totals
              // written with priz 0.
              query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'VAL',{1},{2},{3})", billId, classRef, volume.ToString(), fiderId);
              try
              {
                if (!dm.ExecCommand(query))
                  errorFlag = (byte) 1;
              }
              catch (Exception)
              {
              }
              query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'COST',{1},{2},{3})", billId, classRef, tariff.ToString("F" + Config.Instance.PrecisionTAR.ToString()), fiderId);
              try
              {
                if (!dm.ExecCommand(query))
                  errorFlag = (byte) 1;
              }
              catch (Exception)
              {
              }
              // The per-class SUM here is the line sum, unlike the SUM rows with priz 0, which
              // hold running totals.
              query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUM',{1},{2},{3})", billId, classRef, lineSum.ToString("F2"), fiderId);
              try
              {
                if (!dm.ExecCommand(query))
                  errorFlag = (byte) 1;
              }
              catch (Exception)
              {
              }
            }
            // The feeder-level totals with priz 0 hold the running totals, including earlier
            // feeders.
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUM',0,{1},{2})", billId, sumTotal.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUMNDS',0,{1},{2})", billId, sumNds.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUMALL',0,{1},{2})", billId, sumAll.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
          }
          // Picks, among the node's other Р and "1РП" bills, the one with the latest b_date, and
          // the highest id on ties, then reads its BALCUR row.
          sql = string.Format("select val from ibs_bill_sub where par = 'BALCUR' and id = (\r\n  select id from ibs_bill where noderef = {0} and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} \r\nand b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') ) and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') and id <> {1} order by id desc limit 1 )", nodeId, billId);
          balCur = dm.GetDoubleNE(sql);
          balCur = (double) Math.Round((decimal) balCur, 2, MidpointRounding.AwayFromZero);
          payCur = 0.0;
          overpayment = 0.0;
          // No payments or overpayment are counted here, so the balance is minus the running gross
          // total.
          balCur = overpayment - sumAll;
          balCur = (double) Math.Round((decimal) balCur, 2, MidpointRounding.AwayFromZero);
          // For balCur at or below zero, the amount due is its absolute value, for example
          // -1489.39 gives 1489.39.
          allPay = balCur > 0.0 ? 0.0 : balCur * -1.0;
          allPayNds = allPay * ndsRate / (1.0 + ndsRate);
          allPayNds = (double) Math.Round((decimal) allPayNds, 2, MidpointRounding.AwayFromZero);
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", billId, 0, overpayment.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", billId, 0, payCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", billId, 0, balCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", billId, 0, allPay.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", billId, 0, allPayNds.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          break;
        }
        // "1РП" prices metered volumes per class and then nets the payments and the earlier
        // balance.
        case "1РП":
        {
          fiderId = "0";
          sql = string.Format(" select distinct idfiders  from ibs_platform  where  (d2 is null or d2 > {1}) and noderef ={0} ", nodeId, dtBegFormat);
          foreach (DataRow row in dm.ExecQryNE(sql).Rows)
          {
            fiderId = row["idfiders"].ToString();
            for (int classRef = 1; classRef < 3; ++classRef)
            {
              volume = 0.0;
              paramName = "IBS_OPERATOR";
              nowTimeFormat = MainVar.DateToDateTimeFormat(DateTime.Now);
              // This lookup is the same as in the Р branch except that paramval is cast to int.
              sql = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND \r\n(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as int) > 0), \r\n                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))\r\n                    OR dateVal is null) ", nodeId, paramName, nowTimeFormat);
              string companyId = dm.GetStringNE(sql);
              sql = string.Format("select val from ibs_tarif where comp_ref={0} and class_ref={1} and dt = {2}", companyId, classRef, dtVol);
              tariff = dm.GetDoubleNE(sql);
              tariff /= 1000.0;
              List<string> nodeList = new List<string>();
              nodeList.Add(nodeId.ToString());
              // Refreshes vol_fact for this node before reading it. The call sits inside the class
              // loop, so it runs once per feeder per class.
              loadVolumeP(dm, nodeList, dtBegB);
              // The metered volume is clamped at zero but not rounded to whole units here, unlike
              // the declared branches.
              sql = string.Format("select vol_fact from ibs_volumes where noderef={0} and dt_period = {1} and idfiders = {2}", nodeId, dtVol, fiderId);
              volume = dm.GetDoubleNE(sql);
              if (volume < 0.0)
                volume = 0.0;
              tariff = (double) Math.Round((decimal) tariff, 5, MidpointRounding.AwayFromZero);
              lineSum = tariff * volume;
              lineSum = (double) Math.Round((decimal) lineSum, 2, MidpointRounding.AwayFromZero);
              sumTotal += lineSum;
              // The NDS rate is read again for each class row and multiplied by the running total,
              // as in the other branches.
              sql = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");
              sumNds = (double) Convert.ToInt32(sql) / 100.0;
              sumNds *= sumTotal;
              sumNds = (double) Math.Round((decimal) sumNds, 2, MidpointRounding.AwayFromZero);
              sumAll = sumTotal + sumNds;
              query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'VAL',{1},{2},{3})", billId, classRef, volume.ToString(), fiderId);
              try
              {
                if (!dm.ExecCommand(query))
                  errorFlag = (byte) 1;
              }
              catch (Exception)
              {
              }
              query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'COST',{1},{2},{3})", billId, classRef, tariff.ToString("F" + Config.Instance.PrecisionTAR.ToString()), fiderId);
              try
              {
                if (!dm.ExecCommand(query))
                  errorFlag = (byte) 1;
              }
              catch (Exception)
              {
              }
              query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUM',{1},{2},{3})", billId, classRef, lineSum.ToString("F2"), fiderId);
              try
              {
                if (!dm.ExecCommand(query))
                  errorFlag = (byte) 1;
              }
              catch (Exception)
              {
              }
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUM',0,{1},{2})", billId, sumTotal.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUMNDS',0,{1},{2})", billId, sumNds.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val, idfiders) values({0},'SUMALL',0,{1},{2})", billId, sumAll.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
          }
          // The payment window starts one month before the period start, for example on the 1st of
          // February for a period starting on the 1st of March.
          string prevMonthBegFormat = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
          string format = "dd.MM.yyyy";
          CultureInfo invariantCulture = CultureInfo.InvariantCulture;
          // The contract start is the latest IBS_DBEG_DOG value. Empty or "0" falls back to the
          // period start, and any other text must match dd.MM.yyyy or parsing throws.
          string contractBeginText = dm.GetStringNE("select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    \r\nand dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})", nodeId);
          DateTime contractBegin = contractBeginText == "" || contractBeginText == "0" ? dtBegB : DateTime.ParseExact(contractBeginText, format, (IFormatProvider) invariantCulture);
          // The balance window ends the day before the period. If the contract began on or after
          // that day, for example on the period start itself, the window runs to dtEndB instead.
          DateTime periodEnd = dtBegB.AddDays(-1.0);
          if (periodEnd <= contractBegin)
            periodEnd = dtEndB;
          // The second element of the balance list for that window becomes the overpayment only
          // when positive; otherwise it stays 0.
          double debetByInvoice = ((List<double>) getBalansAlternativeItog(dm, Convert.ToInt32(nodeId), contractBegin, periodEnd, billId))[1];
          if (debetByInvoice > 0.0)
            overpayment = debetByInvoice;
          // The month tags for Р payments: March gives '03-1Р' through '03-5Р'.
          string monthIndex = dtBegB.Month < 10 ? "0" + dtBegB.Month.ToString() : dtBegB.Month.ToString();
          string monthList = "'" + monthIndex + "-1Р', '" + monthIndex + "-2Р', '" + monthIndex + "-3Р', '" + monthIndex + "-4Р', '" + monthIndex + "-5Р'";
          // Payments match when the part of month_index after '/' is one of those tags. The window
          // ends on the day after the period, or at nowTimeFormat once now is past that day;
          // nowTimeFormat is the value last set in the loop, or the one from before the switch if
          // there were no feeders.
          query = string.Format(" select sum(suma) sp  from ibs_pay \r\nwhere noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  ", nodeId, prevMonthBegFormat, DateTime.Now > dtEndB.AddDays(1.0) ? nowTimeFormat : dtPlusOneEndFormat, monthList);
          payCur = dm.GetDoubleNE(query);
          payCur = (double) Math.Round((decimal) payCur, 2, MidpointRounding.AwayFromZero);
          overpayment = (double) Math.Round((decimal) overpayment, 2, MidpointRounding.AwayFromZero);
          // Payments plus overpayment minus the gross total: 1000 + 200 - 1489.39 gives -289.39,
          // so 289.39 is due.
          balCur = payCur + overpayment - sumAll;
          balCur = (double) Math.Round((decimal) balCur, 2, MidpointRounding.AwayFromZero);
          allPay = balCur >= 0.0 ? 0.0 : balCur * -1.0;
          // The NDS part of the amount due: 289.39 × 0.2 / 1.2 = 48.2317 gives 48.23.
          allPayNds = allPay * ndsRate / (1.0 + ndsRate);
          allPayNds = (double) Math.Round((decimal) allPayNds, 2, MidpointRounding.AwayFromZero);
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", billId, 0, payCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", billId, 0, balCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", billId, 0, allPay.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", billId, 0, allPayNds.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", billId, 0, overpayment.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          break;
        }
        // "1П" bills metered volumes at each feeder's own tariff, then nets payments and credit.
        case "1П":
        {
          List<string> stringList1 = new List<string>();
          stringList1.Add(nodeId.ToString());
          // Refreshes vol_fact once for the node before the feeder loop reads it.
          loadVolumeP(dm, stringList1, dtBegB);
          sql = string.Format("update t_nodeparam set paramval = replace(paramval, ',', '.') where idnode={0} and paramdenom ='IBS_TARIF_BILL'", nodeId);
          dm.ExecCommand(false, sql);
          fiderId = "0";
          sumAllTotal = 0.0;
          sql = string.Format(" select distinct idfiders  from ibs_platform  where  (d2 is null or d2 > {1}) and noderef ={0} ", nodeId, dtBegFormat);
          foreach (DataRow row in dm.ExecQryNE(sql).Rows)
          {
            fiderId = row["idfiders"].ToString();
            // The metered volume is summed over the feeder's rows for the month and clamped at
            // zero.
            sql = string.Format("select sum(vol_fact) from ibs_volumes where noderef={0} and dt_period = {1} and idfiders = {2}", nodeId, dtVol, fiderId);
            volume = dm.GetDoubleNE(sql);
            if (volume < 0.0)
              volume = 0.0;
            // Only the feeder tariff applies in this branch, with no base tariff added, and
            // neither tariff nor volume is rounded before multiplying.
            sql = string.Format(" select tar_bill from ibs_volumes where noderef = {0} and idfiders = {1} \r\nand dt_period = (SELECT MAX(dt_period) FROM ibs_volumes  where noderef = {0} and idfiders = {1} and tar_bill > 0 and dt_period <= {2}) ", nodeId, fiderId, dtBegFormat);
            tariff = dm.GetDoubleNE(sql);
            lineSum = tariff * volume;
            lineSum = (double) Math.Round((decimal) lineSum, 2, MidpointRounding.AwayFromZero);
            sumTotal += lineSum;
            sumNds = ndsRate * sumTotal;
            sumNds = (double) Math.Round((decimal) sumNds, 2, MidpointRounding.AwayFromZero);
            sumAll = sumTotal + sumNds;
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'VAL',{1},{2},{3})", billId, 0, volume.ToString(), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'COST',{1},{2},{3})", billId, 0, tariff.ToString("F" + Config.Instance.PrecisionTAR.ToString()), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            // The SUM row holds the running total, as in the declared-volume branch.
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUM',0,{1},{2})", billId, sumTotal.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUMNDS',0,{1},{2})", billId, sumNds.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            query = string.Format("insert into ibs_bill_sub (id, par, priz, val,idfiders) values({0},'SUMALL',0,{1},{2})", billId, sumAll.ToString("F2"), fiderId);
            try
            {
              if (!dm.ExecCommand(query))
                errorFlag = (byte) 1;
            }
            catch (Exception)
            {
            }
            // Holds the running gross total after each feeder, so the balance below uses the total
            // over all feeders.
            sumAllTotal = sumAll;
          }
          string format1 = "dd.MM.yyyy";
          CultureInfo invariantCulture2 = CultureInfo.InvariantCulture;
          string contractBeginText = dm.GetStringNE("select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    \r\nand dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})", nodeId);
          // Same contract-start rules as the "1РП" branch: empty or "0" means the period start,
          // and other text must be dd.MM.yyyy.
          DateTime contractBegin = contractBeginText == "" || contractBeginText == "0" ? dtBegB : DateTime.ParseExact(contractBeginText, format1, (IFormatProvider) invariantCulture2);
          DateTime periodEnd = dtBegB.AddDays(-1.0);
          if (periodEnd <= contractBegin)
            periodEnd = dtEndB;
          // Here the first element of the balance list is used, taken as overpayment only when
          // positive.
          double creditByInvo = ((List<double>) getBalansAlternativeItog(dm, Convert.ToInt32(nodeId), contractBegin, periodEnd, billId))[0];
          if (creditByInvo > 0.0)
            overpayment = creditByInvo;
          string monthIndex = dtBegB.Month < 10 ? "0" + dtBegB.Month.ToString() : dtBegB.Month.ToString();
          // The month tags cover types "1" to "5", "0" and "1К" to "5К": March gives '03-1'
          // through '03-5', '03-0' and '03-1К' through '03-5К'.
          string monthList = "'" + monthIndex + "-1', '" + monthIndex + "-2', '" + monthIndex + "-3', '" + monthIndex + "-4', '" + monthIndex + "-5', '" + monthIndex + "-0', '" + monthIndex + "-1К', '" + monthIndex + "-2К', '" + monthIndex + "-3К', '" + monthIndex + "-4К', '" + monthIndex + "-5К'";
          string fromDateFormat1 = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
          // The payment window is the same as in "1РП": from the previous month's start to the day
          // after the period end, or to now once that day has passed.
          query = string.Format(" select sum(suma) sp  from ibs_pay \r\nwhere noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  ", nodeId, fromDateFormat1, DateTime.Now > dtEndB.AddDays(1.0) ? nowTimeFormat : dtPlusOneEndFormat, monthList);
          payCur = dm.GetDoubleNE(query);
          payCur = (double) Math.Round((decimal) payCur, 2, MidpointRounding.AwayFromZero);
          overpayment = (double) Math.Round((decimal) overpayment, 2, MidpointRounding.AwayFromZero);
          // Payments plus credit minus the total over all feeders.
          balCur = payCur + overpayment - sumAllTotal;
          balCur = (double) Math.Round((decimal) balCur, 2, MidpointRounding.AwayFromZero);
          allPay = balCur >= 0.0 ? 0.0 : balCur * -1.0;
          // The amount due is rounded to cents before its NDS part is taken out.
          allPay = (double) Math.Round((decimal) allPay, 2, MidpointRounding.AwayFromZero);
          allPayNds = allPay * ndsRate / (1.0 + ndsRate);
          allPayNds = (double) Math.Round((decimal) allPayNds, 2, MidpointRounding.AwayFromZero);
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", billId, 0, payCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", billId, 0, balCur.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", billId, 0, allPay.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", billId, 0, allPayNds.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          query = string.Format("insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", billId, 0, overpayment.ToString("F2"));
          try
          {
            if (!dm.ExecCommand(query))
              errorFlag = (byte) 1;
          }
          catch (Exception)
          {
          }
          break;
        }
      }
      // A line item that failed to insert leaves the bill incomplete, so it is removed and 0
      // returned. A type not matched by the switch still returns the new id, leaving a bill that
      // holds only the operator name row.
      if (errorFlag == 1)
        dm.ExecCommand("delete from ibs_bill_sub where id = {0}; delete from ibs_bill where id = {0}", billId);
      // Returns 0 after a flagged insert failure; otherwise it returns the new bill id.
      return errorFlag == 1 ? 0 : billId;
    }

    /// <summary>
    /// Writes ibs_volumes.vol_fact of dtBeg's month for each node's points in ibs_platform that
    /// are open at the month start: the point's metered volume over the month. A missing row is
    /// added as the tariff code adds it, an existing one gets the new volume.
    /// </summary>
    public static void loadVolumeP(DM dm, List<string> nodeRefs, DateTime dtBeg)
    {
      // The month's first day is used whatever day dtBeg falls on, so any date in March refreshes
      // March.
      DateTime monthBeg = new DateTime(dtBeg.Year, dtBeg.Month, 1);
      string monthBegFormat = MainVar.DateToDateFormat(monthBeg);
      // One timestamp is shared by every row written in this call.
      string nowFormat = MainVar.DateToDateTimeFormat(DateTime.Now);
      foreach (string nodeRef in nodeRefs)
      {
        // Node references must be integer text; other text throws before that node's feeders are
        // read.
        int nodeId = Convert.ToInt32(nodeRef);
        // Feeders still open at the month start, the same selection as the bill branches, so each
        // billed feeder gets a refreshed row.
        foreach (DataRow row in dm.ExecQryNE(" select distinct idfiders  from ibs_platform  where  (d2 is null or d2 > {1}) and noderef ={0} ", nodeId, monthBegFormat).Rows)
        {
          int fiderId = Convert.ToInt32(row["idfiders"]);
          // Invariant culture keeps a dot as the decimal separator in the SQL text, for example
          // 1234.5.
          string volume = FiderMonthVolume(dm, nodeId, fiderId.ToString(), monthBeg).ToString(CultureInfo.InvariantCulture);
          // A new row starts with zero declared and corrected volumes and id_zn 1001. An update
          // changes only vol_fact and the edit stamp, so the declared and correction figures stay
          // as they were.
          if (dm.GetNumberNE("select count (*) from ibs_volumes  where noderef={0} and idfiders = {1} AND dt_period = {2} ", nodeId, fiderId, monthBegFormat) < 1)
            dm.ExecCommandNE("insert into ibs_volumes (noderef, idfiders, dt_period, vol_decl, vol_corr_prev, vol_corr_cur, vol_fact, edit_user, dateedit, id_zn) values({0},{1},{2},0,0,0,{3},{4},{5}, 1001) ", nodeId, fiderId, monthBegFormat, volume, MainVar.UserInfo.userId, nowFormat);
          else
            dm.ExecCommandNE("update ibs_volumes set vol_fact = {3}, edit_user = {4}, dateedit = {5} where noderef = {0} and idfiders = {1} and dt_period = {2} ", nodeId, fiderId, monthBegFormat, volume, MainVar.UserInfo.userId, nowFormat);
        }
      }
    }
  }
}

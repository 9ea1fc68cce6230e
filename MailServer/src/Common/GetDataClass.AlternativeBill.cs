/*
 * Builds one bill for a node and a period. GetBillAlternative writes a header row to ibs_bill,
 * then writes named rows to ibs_bill_sub under the same id (VAL, COST, SUM, SUMNDS, SUMALL and the
 * balance rows), and picks the formula from the bill type string. It reads dated node parameters
 * from t_nodeparam, tariffs from ibs_tarif, system parameters from t_sysparam and payments from
 * ibs_pay, all through ARM.DM with SQL text built by string.Format. For the types 1РП and 1П, fact
 * volumes that are not yet stored are first computed by loadVolume, which sums half-hour data per
 * child point through FiderMonthVolume. The method returns the new bill id, -1 when a
 * volume-checked type has no positive volume, or 0 when building the header failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using ARM;

namespace Common
{
    public static partial class GetDataClass
    {
        public static int GetBillAlternative(ARM.DM dm, string nodeId, DateTime dtBegB, DateTime dtEndB, string sTypeBill, string sTypeNode)
        {
            // Parsing as a long and printing it back makes nodeId plain integer text before it is
            // placed unquoted into every query, so " 42 " becomes "42" and "007" becomes "7". Text
            // that is not an integer throws here, before any query runs.
            nodeId = long.Parse(nodeId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            byte fl = 0;
            string query, AName, AName2, AName3, AName4;
            // Single quotes are doubled because both values are placed inside quoted SQL literals
            // in the header lookup, the header insert and the number function call.
            string sTypeBillRasp = sTypeBill == null ? null : sTypeBill.Replace("'", "''");
            string sTypeNodeRasp = sTypeNode == null ? null : sTypeNode.Replace("'", "''");
            string dtBegBStr = MainVar.DateToDateFormat(dtBegB);
            string dtEndBStr = MainVar.DateToDateFormat(dtEndB);
            // dtEndDBStr is the day after dtEndB as a date and is one upper bound for payments.
            // dtEndTimeStr is the same day as a datetime and is used only by the fallback lookup
            // of the distribution percent.
            string dtEndDBStr = MainVar.DateToDateFormat(dtEndB.AddDays(1));
            string dtEndTimeStr = MainVar.DateToDateTimeFormat(dtEndB.AddDays(1));
            string NumBill = "0";
            // In the charge steps, p1 is the tariff, p2 the line sum, p3 the VAT, p4 the total
            // with VAT and p5 the VAT rate as a fraction. The balance steps at the end of each
            // case reuse the same variables for payments, balance, amount due and its VAT share.
            double p1 = 0, p2 = 0, p3 = 0, p4 = 0, p5;
            double x = 0, zv = 0, zn = 0;
            // Dts and Pram are filled only for type "0", with one entry per installment slot 1..5
            // (a date string and a volume), and are read back by index when the installment rows
            // are written.
            List<string> Dts = new List<string>();
            List<double> Pram = new List<double>();
            
            string NowDateStr, NowDateTimeStr;
            string sValG, sm;
            int avansPr = 0, avansPrz, Num, NumDays;
            // zero is the running net sum of the bill. The per-class loops of the Р and 1РП types
            // add one class line to it on each pass.
            double zero = 0;
            // ss[0] and ss[1] hold the start and end of the period passed to
            // getBalansAlternativeItog in the 1РП and 1П cases.
            DateTime[] ss = new DateTime[3];

            double mPrz = 0d;
            string sVal1 = @"01.";
            string sm1;
            string dateTime2String;
            int bill_Num;
            // Bill types in this list must have a positive volume for the month before a bill is
            // created; all other types skip that check.
            var valsSum = new string[] { "0", "1", "2", "3", "4", "5", "0", "1Р", "2Р", "3Р", "4Р", "5Р" };

            // Builds the text "01.MM.yyyy" for the first day of dtBegB's month, parses it with the
            // current culture and formats it as a datetime literal. Monthly volume parameters are
            // stored at that date, so for month 3 every volume lookup matches dateval on the first
            // of March.
            dateTime2String = MainVar.DateToDateTimeFormat(Convert.ToDateTime(sVal1 + (dtBegB.Month >= 10 ? dtBegB.Month.ToString() : "0" + dtBegB.Month) + "." + dtBegB.Year));

            // For checked types, IBS_VOLUME_Z1A, Z1B, Z2A and Z2B are summed for the month. A
            // total of zero or less returns -1 before any row is deleted or written.
            if (valsSum.Contains(sTypeBill))
            {
                string IBSVOLUMEZ = "IBS_VOLUME_Z";
                for (int IBSVOLUMEZZA = 1; IBSVOLUMEZZA <= 2; IBSVOLUMEZZA++)
                    for (int IBSVOLUMEZZB = 1; IBSVOLUMEZZB <= 2; IBSVOLUMEZZB++)
                    {
                        string IBSVOLUMEZTimeAB = IBSVOLUMEZZB == 1 ? "A" : "B";
                        AName = IBSVOLUMEZ + IBSVOLUMEZZA.ToString() + IBSVOLUMEZTimeAB;
                        query = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                        mPrz += dm.GetDoubleNE(query);
                    }
                if (mPrz <= 0)
                    return -1;
            } 
            
            // The check above leaves its total in mPrz, and the cases below add into mPrz, so it
            // is cleared here.
            mPrz = 0d;
            try
            {
                // The bill number text comes from a database function named with
                // MainVar.FuncPrefix. If the call throws, NumBill stays "0" and fl marks the
                // failure.
                NumBill = dm.GetStringNE("select {4}fgetnumbillstr({0}, '{1}', '{2}', '{3}')", nodeId, sTypeBillRasp, sTypeNodeRasp, dtBegB, MainVar.FuncPrefix);
            }
            catch (Exception ex)
            {
                fl = 1;
            }
            bill_Num = 0;
            try
            {
                // The next header id is the largest existing id plus one. coalesce makes an empty
                // ibs_bill give 1, and the check below also turns a failed lookup (still 0) into
                // 1.
                bill_Num = dm.GetNumber("select coalesce(max(id),0) +1 from ibs_bill ");
            }
            catch (Exception ex)
            {
                fl = 1;
            }
            //Проверка на bill_Num
            if (bill_Num == 0) bill_Num = 1;

            //Проверка на уже созданный счет
            query = string.Format(@"select id from ibs_bill where noderef={0} and b_type='{1}' AND b_d1 = {2} AND b_d2 = {3}  ", nodeId, sTypeBillRasp, dtBegBStr, dtEndBStr);
            // Finds an earlier header for the same node, type and exact period, so that the delete
            // below lets a rerun replace that header before the new one is inserted.
            Num = dm.GetNumberNE(query);

            // Удаляем ранее созданный счет и создаем новый
            query = string.Format(@"delete from ibs_bill where id = {0}", Num);
            try
            {
                dm.ExecCommand(query);
            }
            catch (Exception ex)
            {
                fl = 1;
            }

            // The payment term defaults to 5 days. A missing or non-integer NUM_DAYS value throws
            // inside the try and leaves the default in place.
            NumDays = 5;
            try
            {
                query = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NUM_DAYS'");
                NumDays = Convert.ToInt32(query);
            }
            catch
            {
            }

            NowDateTimeStr = MainVar.DateToDateTimeFormat(DateTime.Now);
            // The due date is today plus NumDays at 15:00; with NumDays 5 it is five days from now
            // in the afternoon.
            NowDateStr = MainVar.DateToDateTimeFormat(DateTime.Now.Date.AddDays(NumDays).AddHours(15));
            // Placeholders: {6} is the new id, {7} (the current time) fills both b_date and
            // dateedit, {5} is the current user and {8} is the due date.
            query = string.Format(@"insert into ibs_bill (id, noderef, b_d1, b_d2, b_type, b_num, b_date, b_user, d_pay, dateedit) 
                                           values({6}, {0},{1},{2},'{3}', '{4}', {7}, {5}, {8}, {7} )",
                                   nodeId, dtBegBStr, dtEndBStr, sTypeBillRasp, NumBill, MainVar.UserInfo.userId, bill_Num, NowDateTimeStr, NowDateStr);
            try
            {
                dm.ExecCommand(query);
            }
            catch (Exception ex)
            {
                fl = 1;
            }
            //Вставляем значение в таблицу счетов

            if(fl == 1)
                return 0;

            sm = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");
            // The VAT percent must be an integer string: "20" gives 0.2, while a value such as
            // "20.5" makes Convert.ToInt32 throw out of the method.
            p5 = Convert.ToInt32(sm)/100.0d;
            // dates captures the current time once. The operator lookup below uses it, and the 1П
            // case also uses it as the upper bound for payments.
            string dates = MainVar.DateToDateTimeFormat(DateTime.Now);
            
            // Takes the operator id from the latest non-empty IBS_OPERATOR value dated on or
            // before now, and falls back to the latest non-empty value at any date.
            sm = dm.GetStringNE(@"select paramval from t_nodeparam 
where idnode = {0} and paramdenom = 'IBS_OPERATOR'  and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_OPERATOR' AND nph.idnode = {0} AND paramval <> '' AND dateval <= {1}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_OPERATOR'  AND paramval <> '' AND nph.idnode = {0}))  ", nodeId, dates);
            // IdLiteral turns a non-numeric operator value into SQL null, which matches no company
            // row. The name can then come back empty, and the ?? "" in the insert below covers a
            // null result.
            sm = dm.GetStringNE(@"select namecomp from ibs_company where idcomp = {0} ", IdLiteral(sm));
            query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OPERATORNAME',{1},'{2}')", bill_Num, 0, (sm ?? "").Replace("'", "''"));
            try
            {
                dm.ExecCommand(query);
            }
            catch (Exception ex)
            {
            }
            //Формируем счета
            if (sTypeBill == null)
                return bill_Num;

            //Формирование счетов по типу счета
            switch (sTypeBill)
            {
                // Advance and correction types: a node tariff times a volume that depends on the
                // type. All lines are written with priz 0.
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

                    #region Тариф ГВС Прож
                    //тариф
                    AName = "IBS_TARIF_BILL";
                    // Stored tariffs may use a decimal comma. Turning it into a dot lets
                    // cast(paramval as float) in the next query read values such as "1,25".
                    query = string.Format("update t_nodeparam set paramval = replace(paramval, ',', '.') where idnode={0} and paramdenom ='IBS_TARIF_BILL'", nodeId);
                    dm.ExecCommand(false, query);
                    // Takes the node tariff from the latest positive value dated on or before
                    // dtBegB, and falls back to the latest positive value at any date. Rows with a
                    // null dateVal also match.
                    query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND cast(paramval as float) > 0  AND dateval <= {2}), 
                (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND paramval<>'0.00' AND cast(paramval as float) > 0  AND nph.idnode = {0}))
                OR dateVal is null) ", nodeId, AName, MainVar.DateToDateFormat(dtBegB));
                    p1 = dm.GetDoubleNE(query);

                    // IBS_AREA is read as of dtBegB with the same latest-non-empty rule. Only the
                    // value "1" is tested: it selects tariff type 11, and any other value,
                    // including empty, selects 12.
                    AName = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_AREA' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AREA' AND nph.idnode = {0} AND paramval <> '' AND dateval <= {1}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AREA'  AND paramval <> '' AND nph.idnode = {0})) ", nodeId, dtBegBStr);
                    // Adds the general tariff of that type, stored under comp_ref 0 and class_ref
                    // 0 for the exact date dtBegB, to the node tariff. A node tariff of 1.2 plus a
                    // general 0.3 gives p1 = 1.5.
                    query = string.Format(@"select val from ibs_tarif where comp_ref= 0 and class_ref= 0 and typetarif = {1} AND dt = {0} order by dt",
                        dtBegBStr, AName == "1" ? 11 : 12);
                    p1 += dm.GetDoubleNE(query);
                    x = zv = zn = 0;

                    //Объем
                    for (int IBSVOLUMEZZA = 1; IBSVOLUMEZZA <= 2; IBSVOLUMEZZA++)
                        for (int IBSVOLUMEZZB = 1; IBSVOLUMEZZB <= 2; IBSVOLUMEZZB++)
                        {
                            // Sums IBS_VOLUME_Z1A, Z1B, Z2A and Z2B for the month into mPrz. A
                            // negative total is clamped to 0, and x keeps this base volume for the
                            // correction types.
                            string IBSVOLUMEZTimeAB = IBSVOLUMEZZB == 1 ? "A" : "B";
                            AName = "IBS_VOLUME_Z" + IBSVOLUMEZZA.ToString() + IBSVOLUMEZTimeAB;
                            query = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                            mPrz += dm.GetDoubleNE(query);
                        }
                    
                    if (mPrz < 0)
                        mPrz = 0;
                    x = mPrz;

                    //Уменьшенная начисленная площадь
                    for (int IBSVOLUMEZZA = 1; IBSVOLUMEZZA <= 2; IBSVOLUMEZZA++)
                        for (int IBSVOLUMEZZB = 1; IBSVOLUMEZZB <= 2; IBSVOLUMEZZB++)
                        {
                            string IBSVOLUMEZTimeAB = IBSVOLUMEZZB == 1 ? "A" : "B";
                            // The same four-slot sum for the IBS_VOLUME_1K parameters goes into
                            // zv, clamped at 0.
                            AName = "IBS_VOLUME_1K" + IBSVOLUMEZZA.ToString() + IBSVOLUMEZTimeAB;
                            query = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                            zv += dm.GetDoubleNE(query);
                        }
                    if (zv < 0)
                        zv = 0;

                    //Соц. норма
                    for (int IBSVOLUMEZZA = 1; IBSVOLUMEZZA <= 2; IBSVOLUMEZZA++)
                        for (int IBSVOLUMEZZB = 1; IBSVOLUMEZZB <= 2; IBSVOLUMEZZB++)
                        {
                            string IBSVOLUMEZTimeAB = IBSVOLUMEZZB == 1 ? "A" : "B";
                            // The same four-slot sum for the IBS_VOLUME_2K parameters goes into
                            // zn, clamped at 0.
                            AName = "IBS_VOLUME_2K" + IBSVOLUMEZZA.ToString() + IBSVOLUMEZTimeAB;
                            query = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                            zn += dm.GetDoubleNE(query);
                        }
                    if (zn < 0)
                        zn = 0;

                    avansPrz = 0;
                    //Аванс
                    if (sTypeBill == "1К")
                    {
                        // For 1К the billed volume is zv minus the base volume, floored at 0: zv
                        // 120 and x 100 give 20, while zv 80 gives 0.
                        mPrz = zv - x;
                        if (mPrz < 0)
                            mPrz = 0;
                    }
                    else if (sTypeBill == "2К" || sTypeBill == "3К" || sTypeBill == "4К" || sTypeBill == "5К")
                    {
                        // For 2К to 5К the billed volume is zv minus zn, floored at 0: 150 and 110
                        // give 40.
                        mPrz = zv - zn;
                        if (mPrz < 0)
                            mPrz = 0;
                    }
                    else if (sTypeBill == "0")
                    {
                        //Авансовые суммы должны быть фиксированными
                        query = dm.GetStringNE(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='IBS_AVANSDT1' AND 
(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AVANSDT1' AND nph.idnode = {0}) OR dateVal is null) ", nodeId);
                        if (query != "")
                        {
                            double Avans = 0d;
                            string Dt = "", valDT = "", GrDt = "", month = "", year = "";
                            // Each slot i from 1 to 5 adds exactly one date and one volume, with
                            // an empty date and 0 for unset slots, so Dts and Pram end with five
                            // entries each.
                            for (int i = 1; i < 6; i++)
                            {
                                Avans = 0d;
                                AName4 = "IBS_AVANSDT" + i.ToString();
                                query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, AName4, dateTime2String);
                                valDT = dm.GetStringNE(query);
                                // Spaces are removed before the date spec is parsed, so "10 - 1"
                                // reads the same as "10-1".
                                valDT = valDT.Replace(" ", "");
                                if (valDT != "")
                                {
                                    // {Чаще всего число указывается со знаком - сместить на 1 месяц назад,
                                    // но может указываться и просто число - в этом случае берется текущий}
                                    int ind = 0;
                                    char zn1 = '-';
                                    // A minus sign is looked for first, then a plus. With neither,
                                    // zn1 becomes '0' and the whole value is the day.
                                    ind = valDT.IndexOf(zn1);
                                    if (ind < 0)
                                    {
                                        zn1 = '+';
                                        ind = valDT.IndexOf(zn1);
                                        if (ind < 0)
                                            zn1 = '0';
                                    }

                                    // Dt is the day part and v the month offset: "10-1" gives day
                                    // "10" and offset 1, "25" gives day "25" and offset 0. A
                                    // non-integer part throws FormatException out of the method.
                                    Dt = ind < 0 ? valDT : valDT.Substring(0, ind);
                                    int v = ind < 0 ? 0 : Convert.ToInt32(valDT.Substring(ind + 1));

                                    if (Convert.ToInt32(Dt) < 10)
                                        Dt = "0" + Dt;

                                    int zazn = 0;
                                    switch (zn1)
                                    {
                                        case '-':
                                            // For a minus offset in any month but January, the
                                            // month is the current month minus v, wrapped by 12.
                                            // January instead gives 1 + (12 - v) in the previous
                                            // year. Month 3 with "10-1" gives "10.2." plus the
                                            // same year.
                                            zazn = dtBegB.Month - v;
                                            zazn = zazn < 0 ? zazn + 12 : zazn;
                                            month = dtBegB.Month != 1 ? zazn.ToString() : (dtBegB.Month + (12 - v)).ToString();
                                            year = dtBegB.Month != 1 ? (dtBegB.Year).ToString() : (dtBegB.Year - 1).ToString();
                                            break;
                                        case '+':
                                            // For a plus offset in any month but December, the
                                            // month is the current month plus v, wrapped by 12.
                                            // December instead gives v in the next year. Month 5
                                            // with "25+1" gives "25.6." plus the same year.
                                            zazn = dtBegB.Month + v;
                                            zazn = zazn > 12 ? zazn - 12 : zazn;
                                            month = dtBegB.Month != 12 ? zazn.ToString() : (dtBegB.Month - (12 - v)).ToString();
                                            year = dtBegB.Month != 12 ? (dtBegB.Year).ToString() : (dtBegB.Year + 1).ToString();
                                            break;
                                        case '0':
                                            month = dtBegB.Month.ToString();
                                            year = dtBegB.Year.ToString();
                                            break;
                                    }
                                    // The month is not zero-padded, so the stored text looks like
                                    // "05.2." followed by the year.
                                    Dt = Dt + "." + month + "." + year;

                                    GrDt = Dt;
                                    Dts.Add(GrDt);

                                    AName = "IBS_AVANS" + i.ToString();

                                    query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, AName, dateTime2String);
                                    // Each installment volume is the base volume times that slot's
                                    // IBS_AVANS percent: 1000 and 40 give 400. mPrz itself stays
                                    // the full base volume for the VAL row.
                                    avansPrz = dm.GetNumberNE(query);
                                    Avans = mPrz * avansPrz / 100d;
                                    Pram.Add(Avans);
                                }
                                else
                                {
                                    Dt = "";
                                    Avans = 0d;
                                    Dts.Add(Dt);
                                    Pram.Add(Avans);
                                }

                            }
                        }
                    }
                    else
                    {
                        // Types "1" to "5" bill the base volume times the percent in
                        // IBS_AVANS1..IBS_AVANS5. A base volume of 1000 and a percent of 30 give
                        // 300.
                        AName = "IBS_AVANS" + sTypeBill.ToString();
                        query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, AName, dateTime2String);
                        avansPrz = dm.GetNumberNE(query);
                        mPrz = mPrz * avansPrz / 100d;
                    }
                    // Rounding order: tariff to 5 places, volume to whole units, sum to 2 places,
                    // then VAT to 2 places, all away from zero through decimal. Tariff 1.234567
                    // and volume 1000.5 give 1.23457 × 1001 = 1235.80, VAT at 0.2 is 247.16 and
                    // the total is 1482.96.
                    p1 = (double)Math.Round((decimal)p1, 5, MidpointRounding.AwayFromZero);
                    
                    mPrz = (double)Math.Round((decimal)mPrz, 0, MidpointRounding.AwayFromZero);

                    p2 = p1 * mPrz;
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);

                    zero += p2;
                    p3 = p5 * zero;
                    p3 = (double)Math.Round((decimal)p3, 2, MidpointRounding.AwayFromZero);
                    p4 = zero + p3;

                    //Авансовые суммы должны быть фиксированными
                    if (sTypeBill == "0" && Pram.Count > 0)
                    {
                        double valSUMDT, valSUMNDSDT, valSUMALLDT;
                        string arg;
                        for (int i = 1; i < 6; i++)
                        {
                            valSUMDT = 0;
                            valSUMNDSDT = 0;
                            valSUMALLDT = 0;
                            // Each installment is costed on its own: volume 400 at tariff 1.5
                            // gives 600.00, VAT 120.00 and a total of 720.00.
                            valSUMDT = Pram[i - 1] * p1;
                            valSUMDT = (double)Math.Round((decimal)valSUMDT, 2, MidpointRounding.AwayFromZero);
                            valSUMNDSDT = p5 * valSUMDT;
                            valSUMNDSDT = (double)Math.Round((decimal)valSUMNDSDT, 2, MidpointRounding.AwayFromZero);
                            valSUMALLDT = valSUMDT + valSUMNDSDT;
                            arg = "DATEDT" + i.ToString();
                            // Format arguments are in the order id, priz, value, name, so {3} is
                            // the parameter name. Only the date value is quoted; the numeric
                            // values are placed unquoted.
                            query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'{3}',{1},'{2}')", bill_Num, 0, Dts[i - 1].ToString(), arg);
                            try
                            {
                                dm.ExecCommand(query);
                            }
                            catch (Exception ex)
                            {
                            }
                            arg = "VALDT" + i.ToString();
                            query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'{3}',{1},{2})", bill_Num, 0, Pram[i - 1].ToString(), arg);
                            try
                            {
                                dm.ExecCommand(query);
                            }
                            catch (Exception ex)
                            {
                            }
                            arg = "SUMDT" + i.ToString();
                            query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'{3}',{1},{2})", bill_Num, 0, valSUMALLDT.ToString(), arg);
                            try
                            {
                                dm.ExecCommand(query);
                            }
                            catch (Exception ex)
                            {
                            }
                            arg = "SUMNDSDT" + i.ToString();
                            query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'{3}',{1},{2})", bill_Num, 0, valSUMNDSDT.ToString(), arg);
                            try
                            {
                                dm.ExecCommand(query);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }

                    // Rows with priz 0 carry the bill totals. COST is printed with
                    // Config.Instance.PrecisionTAR decimal places.
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})", bill_Num, 0, mPrz.ToString());
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    // SUM uses zero and not p2; in this case the two are equal, because zero
                    // started at 0 and had only this line added.
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})", bill_Num, 0, p1.ToString("F" + Config.Instance.PrecisionTAR));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})", bill_Num, zero.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})", bill_Num, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})", bill_Num, p4.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    // These types take no payment or earlier balance into account: PAYCUR and
                    // OVERPAYMENT are 0 and BALCUR is the negated total.
                    p1 = 0;
                    x = 0;
                    p2 = x - p4;
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);
                    // ALLPAY is the amount due, written only when the balance is negative.
                    // ALLPAYNDS is the VAT contained in it, p3 × rate / (1 + rate): 1482.96 at 0.2
                    // gives 247.16. p5 no longer holds the rate after this line.
                    p3 = p2 >= 0 ? 0 : p2 * -1;
                    p5 = p3 * p5 / (1 + p5);
                    p5 = (double)Math.Round((decimal)p5, 2, MidpointRounding.AwayFromZero);

                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", bill_Num, 0, x.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", bill_Num, 0, p1.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", bill_Num, 0, p2.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", bill_Num, 0, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", bill_Num, 0, p5.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    break;

                    #endregion

                // Distribution types: two class lines, one per class ii = 1 and 2, priced with the
                // operator's tariff and scaled by a distribution percent.
                case "1Р":
                case "2Р":
                case "3Р":
                case "4Р":
                case "5Р":
                    #region Тариф ГВС ОДПУ
                    // The percent parameter is named from the first character of the type, so "3Р"
                    // reads IBS_RASPRED3. The value is read as an integer.
                    AName = "IBS_RASPRED" + sTypeBill[0];
                    query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND
    (dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) ", nodeId, AName, dateTime2String);
                    avansPr = dm.GetNumberNE(query);
                    // A negative result triggers a second lookup that takes the value dated up to
                    // the day after dtEndB, falling back to the latest date at any time.
                    if (avansPr < 0)
                    {
                        query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
    (dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2}), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) ", nodeId, AName, dtEndTimeStr);
                        avansPr = dm.GetNumberNE(query);
                    }

                    for (int ii = 1; ii < 3; ii++)
                    {
                        mPrz = 0;
                        AName = "IBS_OPERATOR";
                        dates = MainVar.DateToDateTimeFormat(DateTime.Now);
                        // Takes the operator as the latest positive IBS_OPERATOR value dated up to
                        // now, or failing that the latest one at any date. Tariffs are then looked
                        // up for that company and class at the month start.
                        query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as float) > 0), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) ", nodeId, AName, dates);
                        AName = dm.GetStringNE(query);

                        query = string.Format(@"select val from ibs_tarif where comp_ref={0} and class_ref={1} and dt = {2}", IdLiteral(AName), ii, dateTime2String);
                        // A stored tariff of 45000 becomes 45 after the division below.
                        p1 = dm.GetDoubleNE(query);
                        p1 = p1 / 1000;    //необходимо для перевода из кубов в литры
                        AName2 = "IBS_VOLUME_Z";
                        for (int j = 1; j < 3; j++)
                        {
                            AName3 = j == 1 ? "A" : "B";
                            // The first class pass reads IBS_VOLUME_Z1A and Z1B and the second
                            // reads Z2A and Z2B.
                            AName = AName2 + ii.ToString() + AName3;
                            query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                            mPrz += dm.GetDoubleNE(query);
                        }
                        mPrz = mPrz * avansPr / 100; //Пересчет по истопленной площади
                        if (mPrz < 0)
                            mPrz = 0;

                        // Worked example: volume 300 + 200 at percent 50 gives 250, and at tariff
                        // 45 the class sum is 11250.00. zero collects both classes, so p3 and p4
                        // after the second pass cover the whole bill.
                        p1 = (double)Math.Round((decimal)p1, 5, MidpointRounding.AwayFromZero);

                        mPrz = (double)Math.Round((decimal)mPrz, 0, MidpointRounding.AwayFromZero);

                        p2 = p1 * mPrz;
                        p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);

                        zero += p2;
                        p3 = p5 * zero;
                        p3 = (double)Math.Round((decimal)p3, 2, MidpointRounding.AwayFromZero);
                        p4 = zero + p3;

                        // The class lines use priz 1 or 2. The totals written after the loop use
                        // priz 0.
                        query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})", bill_Num, ii, mPrz.ToString());
                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception ex)
                        {
                        }
                        query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})", bill_Num, ii, p1.ToString("F" + Config.Instance.PrecisionTAR));
                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception ex)
                        {
                        }
                        query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',{1},{2})", bill_Num, ii, p2.ToString("F2"));
                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})", bill_Num, zero.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})", bill_Num, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})", bill_Num, p4.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    query = string.Format(@"select val from ibs_bill_sub where par = 'BALCUR' and id = (
  select id from ibs_bill where noderef = {0} and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} 
and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') ) and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') and id <> {1} order by id desc limit 1 )", nodeId, bill_Num);
                    p2 = dm.GetDoubleNE(query);
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);
                    p1 = 0;
                    x = 0;
                    p2 = x - p4;
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);
                    p3 = p2 > 0 ? 0 : p2 * -1;
                    p5 = p3 * p5 / (1 + p5);
                    p5 = (double)Math.Round((decimal)p5, 2, MidpointRounding.AwayFromZero);

                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", bill_Num, 0, x.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", bill_Num, 0, p1.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", bill_Num, 0, p2.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", bill_Num, 0, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", bill_Num, 0, p5.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
                    #endregion

                // Consumption type: two class lines, as in the distribution types, but on fact
                // volumes, followed by a balance that counts payments and any earlier overpayment.
                case "1РП":
                    #region Тариф ГВС Потребление
                    for (int ii = 1; ii < 3; ii++)
                    {
                        mPrz = 0;
                        AName = "IBS_OPERATOR";
                        dates = MainVar.DateToDateTimeFormat(DateTime.Now);
                        // Same operator rule as the distribution types, except that the value is
                        // cast as int when it is tested for being positive.
                        query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as int) > 0), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) ", nodeId, AName, dates);
                        AName = dm.GetStringNE(query);
                        query = string.Format(@"select val from ibs_tarif where comp_ref={0} and class_ref={1} and dt = {2}", IdLiteral(AName), ii, dateTime2String);
                        p1 = dm.GetDoubleNE(query);
                        p1 = p1 / 1000; //необходимо для перевода из кубов в литры

                        query = string.Format(@" select count (paramdenom)  from t_nodeparam  where paramdenom in ('IBS_VOLUME_F1A', 'IBS_VOLUME_F2A', 'IBS_VOLUME_F1B', 'IBS_VOLUME_F2B') and idnode = {0} AND dateval = {1} ", nodeId, dateTime2String);
                        // When none of the four IBS_VOLUME_F parameters exists for the month,
                        // loadVolume computes and stores all four first. The second class pass
                        // then finds them and does not reload.
                        int kolvoElDate = dm.GetNumberNE(query);
                        if (kolvoElDate == 0)
                        {
                            List<String> nodeRefs = new List<string>();
                            nodeRefs.Add(nodeId.ToString());
                            loadVolume(dm, nodeRefs, dtBegB);
                        }
                        for (int j = 1; j < 3; j++)
                        {
                            AName3 = j == 1 ? "A" : "B";
                            AName = "IBS_VOLUME_F" + ii + AName3;
                            query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                            // The clamp runs after each addition, so a negative A value is reset
                            // to 0 before B is added. Unlike the other types, the volume here is
                            // not rounded to whole units.
                            mPrz += dm.GetDoubleNE(query);
                            if (mPrz < 0)
                                mPrz = 0;
                        }


                        p1 = (double)Math.Round((decimal)p1, 5, MidpointRounding.AwayFromZero);

                        p2 = p1 * mPrz;
                        p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);

                        zero += p2;
                        // The VAT rate is read again on each pass. It must still be integer text,
                        // as at the start of the method.
                        sm = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");
                        p5 = Convert.ToInt32(sm) / 100.0d;
                        p3 = p5 * zero;
                        p3 = (double)Math.Round((decimal)p3, 2, MidpointRounding.AwayFromZero);
                        p4 = zero + p3;

                        query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})", bill_Num, ii, mPrz.ToString());
                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception ex)
                        {
                        }
                        query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})", bill_Num, ii, p1.ToString("F" + Config.Instance.PrecisionTAR));
                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception ex)
                        {
                        }
                        query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',{1},{2})", bill_Num, ii, p2.ToString("F2"));
                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})", bill_Num, zero.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})", bill_Num, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})", bill_Num, p4.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    //Баланс
                    sm = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
                    query = string.Format("select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    \r\nand dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})", nodeId);
                    AName = dm.GetStringNE(query);

                    sValG = "dd.MM.yyyy";
                    System.Globalization.CultureInfo provider1 = System.Globalization.CultureInfo.InvariantCulture;

                    // The balance period starts at the contract start date, which must be in
                    // dd.MM.yyyy form or ParseExact throws. An empty or "0" value uses dtBegB
                    // instead.
                    if (AName == "" || AName == "0")
                    {
                        ss[0] = dtBegB;
                    }
                    else
                    {
                        ss[0] = DateTime.ParseExact(AName, sValG, provider1);
                    }
                    // The period normally ends the day before dtBegB. When that is not after the
                    // start, for example when the contract starts on dtBegB itself, the end moves
                    // to dtEndB.
                    ss[1] = dtBegB.AddDays(-1);
                    if (ss[1] <= ss[0])
                        // {Первый период - смотреть период начисления по текущий, не включая последний день}
                        // {Остальные - по прошлый месяц, включая последний день}
                        ss[1] = dtEndB;

                    // Index 1 of the returned list is used here (the 1П case uses index 0). Only a
                    // positive value becomes the overpayment x; otherwise x stays 0.
                    List<double> liss0 = (List<double>)getBalansAlternativeItog(dm, Convert.ToInt32(nodeId), ss[0], ss[1], bill_Num);
                    if (liss0[1] > 0)
                        x = liss0[1];

                    if (dtBegB.Month < 10)
                    {
                        sm1 = @"0" + dtBegB.Month;
                    }
                    else
                    {
                        sm1 = dtBegB.Month.ToString();
                    }
                    // dateTime2String is reused here as an IN list of month suffixes. Month 3
                    // gives '03-1Р' through '03-5Р', and the variable no longer holds the
                    // month-start date.
                    dateTime2String = @"'" + sm1 + @"-1Р', '" + sm1 + @"-2Р', '" + sm1 + @"-3Р', '" + sm1 + @"-4Р', '" + sm1 + @"-5Р'";

                    //Оплата текущего месяца
                    query = string.Format(@" select sum(suma) sp  from ibs_pay 
where noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  ",
                nodeId, sm, DateTime.Now > dtEndB.AddDays(1) ? dates : dtEndDBStr, dateTime2String);
                    p1 = dm.GetDoubleNE(query);
                    p1 = (double)Math.Round((decimal)p1, 2, MidpointRounding.AwayFromZero);
                    x = (double)Math.Round((decimal)x, 2, MidpointRounding.AwayFromZero);
                    // Balance = payments + overpayment − total. A payment of 1000, an overpayment
                    // of 200 and a total of 1482.96 give -282.96, so ALLPAY is 282.96 and
                    // ALLPAYNDS at 0.2 is 47.16.
                    p2 = p1 + x - p4;
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);
                    p3 = p2 >= 0 ? 0 : p2 * -1;
                    p5 = p3 * p5 / (1 + p5);
                    p5 = (double)Math.Round((decimal)p5, 2, MidpointRounding.AwayFromZero);
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", bill_Num, 0, p1.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", bill_Num, 0, p2.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", bill_Num, 0, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", bill_Num, 0, p5.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", bill_Num, 0, x.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    break;
                    #endregion

                // Water-disposal type: one line, with the summed fact volume of both classes and
                // groups times the node tariff alone, followed by the same kind of payment
                // balance.
                case "1П":
                    #region Тариф ВО
                    query = string.Format(@" select count (paramdenom)  from t_nodeparam  where paramdenom in ('IBS_VOLUME_F1A', 'IBS_VOLUME_F2A', 'IBS_VOLUME_F1B', 'IBS_VOLUME_F2B') and idnode = {0} AND dateval = {1} ", nodeId, dateTime2String);
                    // The same load-if-missing step as in 1РП, so the four fact volumes exist
                    // before they are read.
                    if (dm.GetNumberNE(query) == 0)
                    {
                        List<String> nodeRefs = new List<string>();
                        nodeRefs.Add(nodeId.ToString());
                        loadVolume(dm, nodeRefs, dtBegB);
                    }
                         
                    for (int i = 1; i < 3; i++)
                        for (int j = 1; j < 3; j++)
                        {
                            AName3 = j == 1 ? "A" : "B";
                            AName = "IBS_VOLUME_F" + i + AName3;
                            query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, AName, dateTime2String);
                            // All four IBS_VOLUME_F values are summed before the single clamp at
                            // 0, so a negative slot can offset the others.
                            mPrz += dm.GetDoubleNE(query);
                        }
                    if (mPrz < 0)
                        mPrz = 0;

                    AName = "IBS_TARIF_BILL";
                    query = string.Format("update t_nodeparam set paramval = replace(paramval, ',', '.') where idnode={0} and paramdenom ='IBS_TARIF_BILL'", nodeId);
                    dm.ExecCommand(false, query);
                    query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND cast(paramval as float) > 0  AND dateval <= {2}), 
                (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND paramval<>'0.00' AND cast(paramval as float) > 0  AND nph.idnode = {0}))
                OR dateVal is null) ", nodeId, AName, MainVar.DateToDateFormat(dtBegB));
                    // Only the node's IBS_TARIF_BILL is used here; nothing is added from
                    // ibs_tarif, and neither the tariff nor the volume is rounded before
                    // multiplying.
                    p1 = dm.GetDoubleNE(query);

                    p2 = p1 * mPrz;
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);

                    zero += p2;
                    p3 = p5 * zero;
                    p3 = (double)Math.Round((decimal)p3, 2, MidpointRounding.AwayFromZero);
                    p4 = zero + p3;

                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})", bill_Num, 0, mPrz.ToString());
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})", bill_Num, 0, p1.ToString("F" + Config.Instance.PrecisionTAR));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})", bill_Num, zero.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})", bill_Num, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})", bill_Num, p4.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }

                    //Баланс
                    query = string.Format("select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    \r\nand dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})", nodeId);
                    AName = dm.GetStringNE(query);

                    sValG = "dd.MM.yyyy";
                    System.Globalization.CultureInfo provider12 = System.Globalization.CultureInfo.InvariantCulture;

                    if (AName == "" || AName == "0")
                    {
                        ss[0] = dtBegB;
                    }
                    else
                    {
                        ss[0] = DateTime.ParseExact(AName, sValG, provider12);
                    }
                    ss[1] = dtBegB.AddDays(-1);
                    if (ss[1] <= ss[0])
                        // {Первый период - смотреть период начисления по текущий, не включая последний день}
                        // {Остальные - по прошлый месяц, включая последний день}
                        ss[1] = dtEndB;

                    // Index 0 of the balance list feeds the overpayment for this type; only a
                    // positive value is used.
                    List<double> liss = (List<double>)getBalansAlternativeItog(dm, Convert.ToInt32(nodeId), ss[0], ss[1], bill_Num);
                    if (liss[0] > 0)
                        x = liss[0];

                    if (dtBegB.Month < 10)
                    {
                        sm1 = @"0" + dtBegB.Month;
                    }
                    else
                    {
                        sm1 = dtBegB.Month.ToString();
                    }
                    // The suffix list covers the plain and К types for the month, for example
                    // '03-1' to '03-5', '03-0' and '03-1К' to '03-5К' for month 3.
                    dateTime2String = @"'" + sm1 + @"-1', '" + sm1 + @"-2', '" + sm1 + @"-3', '" + sm1 + @"-4', '" + sm1 + @"-5', '" + sm1 + @"-0', '" + sm1 + @"-1К', '" + sm1 + @"-2К', '" + sm1 + @"-3К', '" + sm1 + @"-4К', '" + sm1 + @"-5К'";
                    //Оплата текущего месяца
                    sm = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
                    query = string.Format(@" select sum(suma) sp  from ibs_pay 
where noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  ",
                nodeId, sm, DateTime.Now > dtEndB.AddDays(1) ? dates : dtEndDBStr, dateTime2String);
                    p1 = dm.GetDoubleNE(query);
                    p1 = (double)Math.Round((decimal)p1, 2, MidpointRounding.AwayFromZero);
                    x = (double)Math.Round((decimal)x, 2, MidpointRounding.AwayFromZero);
                    p2 = p1 + x - p4;
                    p2 = (double)Math.Round((decimal)p2, 2, MidpointRounding.AwayFromZero);
                    p3 = p2 >= 0 ? 0 : p2 * -1;
                    // p3 is rounded again before the VAT share is taken; with the same inputs the
                    // result matches the 1РП computation.
                    p3 = (double)Math.Round((decimal)p3, 2, MidpointRounding.AwayFromZero);
                    p5 = p3 * p5 / (1 + p5);
                    p5 = (double)Math.Round((decimal)p5, 2, MidpointRounding.AwayFromZero);
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})", bill_Num, 0, p1.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})", bill_Num, 0, p2.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})", bill_Num, 0, p3.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})", bill_Num, 0, p5.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    query = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})", bill_Num, 0, x.ToString("F2"));
                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
                    #endregion
            }
            // A type that matches no case, such as "6", still returns the id of a bill that holds
            // only the header and the OPERATORNAME row.
            return bill_Num;
        }

        /// <summary>
        /// Gives an integer in invariant form, or the word null, ready to place unquoted in SQL.
        /// "0012" gives "12", while "abc" or "" gives "null", which matches no row in an equality
        /// test.
        /// </summary>
        private static string IdLiteral(string value)
        {
            long id;
            return long.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out id)
                ? id.ToString(System.Globalization.CultureInfo.InvariantCulture)
                : "null";
        }

        /// <summary>
        /// Writes the fact volumes of dtBeg's month for each node: the half-hour data of the points
        /// under the node over the month, summed by voltage class (VOLTAGE_CLASS, 2 when not set)
        /// and meter group (METER_GROUP 1 = A, 2 = B, 1 when not set) into IBS_VOLUME_F1A .. F2B,
        /// dated the first of the month. The points and their class and group are those that
        /// TransferFiderToPlatform moves to ibs_platform.
        /// </summary>
        public static void loadVolume(DM dm, List<string> nodeRefs, DateTime dtBeg)
        {
            // Volumes are always written at the first of dtBeg's month, whatever day dtBeg falls
            // on, which matches the month-start date used by the bill lookups.
            DateTime monthBeg = new DateTime(dtBeg.Year, dtBeg.Month, 1);
            string monthBegFormat = MainVar.DateToDateFormat(monthBeg);
            foreach (string nodeRef in nodeRefs)
            {
                // Each node reference must be integer text; otherwise Convert.ToInt32 throws and
                // the remaining nodes are not processed.
                int nodeId = Convert.ToInt32(nodeRef);
                // volumes is indexed by [class − 1, group − 1], so class 2, group 1 adds into the
                // cell stored as IBS_VOLUME_F2A.
                double[,] volumes = new double[2, 2];
                DataTable fiders = dm.ExecQryNE(@"select t.objref, coalesce(p3.paramval, '2') as idClass, coalesce(p4.paramval, '1') as idGroup
from t_conftree t
left join t_nodeparam p3 on p3.idnode = t.idnode and p3.paramdenom = 'VOLTAGE_CLASS' and p3.dateval=(select max(dateval) from t_nodeparam pp where pp.idnode = p3.idnode and pp.paramdenom = p3.paramdenom)
left join t_nodeparam p4 on p4.idnode = t.idnode and p4.paramdenom = 'METER_GROUP' and p4.dateval=(select max(dateval) from t_nodeparam pp where pp.idnode = p4.idnode and pp.paramdenom = p4.paramdenom)
where t.parentref = {0} and (t.typedenom = 'FIDER' OR t.typedenom = 'LINK')", nodeId);
                foreach (DataRow row in fiders.Rows)
                {
                    int numClass, numGroup;
                    // Rows whose class or group is not the integer 1 or 2 add nothing; a class of
                    // "3" or a group of "x" is skipped.
                    if (!int.TryParse(row["idClass"].ToString(), out numClass) || !int.TryParse(row["idGroup"].ToString(), out numGroup)
                        || numClass < 1 || numClass > 2 || numGroup < 1 || numGroup > 2)
                        continue;
                    volumes[numClass - 1, numGroup - 1] += FiderMonthVolume(dm, nodeId, row["objref"].ToString(), monthBeg);
                }
                for (int i = 1; i < 3; i++)
                {
                    for (int j = 1; j < 3; j++)
                    {
                        string denom = "IBS_VOLUME_F" + i.ToString() + (j == 1 ? "A" : "B");
                        // The old value is deleted and then inserted again, so reruns replace it.
                        // All four slots are written even when zero, which makes the count checks
                        // in the 1РП and 1П cases find them afterwards.
                        dm.ExecCommandNE("delete from t_nodeparam where idnode = {0} and paramdenom = '{1}' and dateval = {2}", nodeId, denom, monthBegFormat);
                        // The volume is written with invariant culture, so the decimal separator
                        // is a dot whatever the machine's culture.
                        dm.ExecCommandNE("insert into t_nodeparam (idnode, paramdenom, paramval, dateval, iduser) values ({0}, '{1}', '{2}', {3}, {4})",
                            nodeId, denom, volumes[i - 1, j - 1].ToString(System.Globalization.CultureInfo.InvariantCulture), monthBegFormat, MainVar.UserInfo.userId);
                    }
                }
            }
        }

        /// <summary>
        /// Metered volume of one point over the month that starts at monthBeg, as getTarifP takes
        /// a platform point's volume: its half-hour data summed by GetHourGraphForNode.
        /// </summary>
        private static double FiderMonthVolume(DM dm, int nodeId, string idFider, DateTime monthBeg)
        {
            // The range runs from the month start to one second before the next month starts. For
            // month 2 of a leap year that covers all 29 days.
            DataTable hours = GetHourGraphForNode(dm, nodeId, monthBeg, monthBeg.AddMonths(1).AddSeconds(-1), idFider);
            double volume = 0;
            // A null table gives a volume of 0, and rows with a DBNull val are skipped instead of
            // being counted as zero.
            if (hours != null)
                foreach (DataRow row in hours.Rows)
                    if (row["val"] != DBNull.Value)
                        volume += Convert.ToDouble(row["val"]);
            return volume;
        }
    }
}

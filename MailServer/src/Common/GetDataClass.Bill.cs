/*
 * Builds one bill for a node and a billing period and returns the new bill id. It reads tariffs,
 * volumes and earlier balances from t_nodeparam, ibs_tarif, ibs_bill, ibs_bill_sub and ibs_pay,
 * writes one header row into ibs_bill, and writes the figures into ibs_bill_sub as one (par, priz,
 * val) row per value. A system parameter can first hand the whole job to GetBillP or
 * GetBillAlternative. Otherwise the code deletes any earlier bill with the same node, type and
 * period, inserts the new header, and branches on the bill type. Each of the families 1–5/1К–5К,
 * 1Р–5Р, 1РП and 1П computes its own volume, cost and balance. The 1РП and 1П branches sum rows
 * that earlier bills of the same period already stored, so the order in which a node's bill types
 * are generated changes their totals.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common
{
    public static partial class GetDataClass 

    {
        /// <summary>
        /// Returns -1 when a type in the volume check has a non-positive summed volume, 0 when
        /// creating the bill header failed, and otherwise the id of the new ibs_bill row. When
        /// TYPE_BAL is 1, it returns whatever the delegated method returns. sTypeBill is both the
        /// stored b_type and the key that picks the calculation branch. sTypeNode is used only to
        /// build the bill number.
        /// </summary>
        public static int GetBill(DM dm, string nodeId, DateTime dtBegB, DateTime dtEndB, string sTypeBill, string sTypeNode)
        {
            // Round-trips nodeId through Int64 so that every later query gets a plain
            // invariant-culture integer, so "007" becomes "7". A non-numeric id throws here,
            // before anything is written.
            nodeId = Convert.ToInt64(nodeId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            // When the TYPE_BAL system parameter (paramtype 17) equals 1, none of the code below
            // runs and the bill is built by one of two other methods.
            if (dm.GetNumberNE(@"SELECT val FROM t_sysparam WHERE paramname = 'TYPE_BAL' and paramtype = 17") == 1)
            {
                // Chooses between the two delegates by the idfiders value of the first
                // ibs_platform row: a positive value selects GetBillP, and anything else selects
                // GetBillAlternative.
                if (dm.GetNumberNE(@"select idfiders from ibs_platform limit 1") > 0) {
                    return GetBillP(dm, nodeId, dtBegB, dtEndB, sTypeBill, sTypeNode);
                }
                else {
                    return GetBillAlternative(dm, nodeId, dtBegB, dtEndB, sTypeBill, sTypeNode);
                }
            }
            // Set to 1 by any failure while numbering, deleting or inserting the header. Only the
            // check after the header insert reads it.
            byte retCode = 0;

            string sQuery;

            // Copies of the two type arguments. The saldo copy is used for b_type, for the branch
            // switch and in all lookups; the node copy is used only for the bill number.
            string sBillTypeSaldo = sTypeBill;
            string sBillTypeNode = sTypeNode;


            // sD1 and sD2 are the period bounds stored as b_d1 and b_d2 and used to find
            // same-period bills. SD3 is the day after the period end as a date, and SD4 is the
            // same day in date-time form.
            string sD1 = MainVar.DateToDateFormat(dtBegB);
            string sD2 = MainVar.DateToDateFormat(dtEndB);
            string SD3 = MainVar.DateToDateFormat(dtEndB.AddDays(1));
            string SD4 = MainVar.DateToDateTimeFormat(dtEndB.AddDays(1));

            // Keeps "0" if the bill-number function fails. In the 1Р, 1РП and 1П branches, the
            // variable is reused afterwards to hold volume parameter names.
            string sNumberAcc = "0";

            // In the calculation branches, costOld carries the unit price, volM the billed volume,
            // and the summa fields the amount, its VAT share and their total.
            double costOld = 0;

            double volM = 0;

            double summa = 0;
            double summaSum = 0;
            double summaNds = 0;
            double summaAll = 0;

            // In the calculation branches these hold the balance chain stored as OVERPAYMENT,
            // PAYCUR, BALCUR, ALLPAY and ALLPAYNDS. The Cur variants are used by 1РП for
            // overpayment and debt.
            double balanceOld = 0;
            double overpaymentOld = 0;
            double payCurOld = 0;
            double fallOld = 0;
            double fallAllPayOld = 0;

            double overpaymentCur = 0;
            double fallCur = 0;
            double fallAllPayCur = 0;

            // The VAT fraction, read from the NDS system parameter once the header exists.
            double nds = 0;

            string d1;

            string sAvv = "";

            List<double> balanceTrans = new List<double>();

            // Builds the first day of dtBegB's month as "01.MM.YYYY" with a zero-padded month. For
            // example, month 3 gives "01.03.YYYY". Convert.ToDateTime parses it with the current
            // culture, which must accept a day-first dotted date.
            string beginPeriod = "01.";
            string p;
            if (dtBegB.Month >= 10)
                p = dtBegB.Month.ToString();
            else
                p = "0" + dtBegB.Month.ToString();
            string d = ".";
            DateTime dateBalans = Convert.ToDateTime(beginPeriod + p + d + dtBegB.Year);
            // d1 is the month-start date-time. Every volume lookup and the 1Р/1РП tariff lookup
            // match rows dated exactly at this value.
            d1 = MainVar.DateToDateTimeFormat(dateBalans);

            string vlz;
            // если волем нулевой ошибка
            if ((new string[] { "1", "2", "3", "4", "5", "1Р", "2Р", "3Р", "4Р", "5Р" }).Contains(sTypeBill))
            {
                vlz = "IBS_VOLUME_Z";
                // Sums the four parameters IBS_VOLUME_Z1A, Z1B, Z2A and Z2B dated exactly at d1
                // for this node.
                for (int j = 1; j < 3; j++)
                {
                    for (int ii = 1; ii < 3; ii++)
                    {
                        string z = ii == 1 ? "A" : "B";
                        string sParamName = vlz + j.ToString() + z;

                        sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, sParamName, d1);
                        volM += dm.GetDoubleNE(sQuery);
                    }
                }
                // Returns -1 before any row is deleted or inserted, so an existing bill for the
                // period stays untouched when the volume is zero or negative.
                if (volM <= 0)
                {
                    return -1;
                }
            }
            // Reset here because the branches below add into volM from zero. Without the reset,
            // the check's sum would be counted twice.
            volM = 0;
            //закончили волем    

            try
            {
                // Gets the bill number from a database function whose name has MainVar.FuncPrefix
                // in front. Quotes in the two type strings are doubled so they stay inside their
                // SQL literals.
                sNumberAcc = dm.GetStringNE("select {4}fgetnumbillstr({0}, '{1}', '{2}', '{3}')", nodeId, (sBillTypeSaldo ?? "").Replace("'", "''"), (sBillTypeNode ?? "").Replace("'", "''"), dtBegB, MainVar.FuncPrefix);
            }
            catch (Exception)
            {
                retCode = 1;
            }


            int idNewDoc = 0;
            try
            {
                // Next id is the highest ibs_bill id plus one, or 1 on an empty table. It is taken
                // before the old bill is deleted, so if the old bill held the top id 40, the new
                // bill gets 41 rather than reusing 40.
                idNewDoc = dm.GetNumber(@"select COALESCE(max(id),0) + 1 from ibs_bill");
            }
            catch (Exception)
            {
                retCode = 1;
            }
            // Applies only after a failed read. retCode is then already 1, so the method still
            // returns 0 after the header insert.
            if (idNewDoc == 0)
                idNewDoc = 1;

            // Finds the bill this run replaces: same node, same b_type and exactly the same b_d1
            // and b_d2.
            sQuery = string.Format(@"select id from ibs_bill where noderef={0} and b_type='{1}' AND b_d1 = {2} AND b_d2 = {3}  "
                                                     , nodeId, (sBillTypeSaldo ?? "").Replace("'", "''"), sD1, sD2);
            int idOldDoc = dm.GetNumberNE(sQuery);

            // Deletes only the ibs_bill row with the matched id. A failure marks retCode but does
            // not stop the header insert below.
            sQuery = string.Format(@"delete from ibs_bill where id = {0}", idOldDoc);
            try
            {
                dm.ExecCommand(sQuery);
            }
            catch (Exception)
            {
                retCode = 1;
            }

            // Days until payment is due. It defaults to 5 when the NUM_DAYS parameter is missing
            // or not an integer, because the empty catch keeps the default.
            int numDays = 5;

            try
            {
                sQuery = dm.GetString(@"select val from t_sysparam where paramtype = 17 and paramname = 'NUM_DAYS'");
                numDays = Convert.ToInt32(sQuery);
            }
            catch (Exception) { }

            // d3 is the creation moment. It is stored as both b_date and dateedit, and 1П later
            // uses it as the upper bound for recent payments.
            string d3 = MainVar.DateToDateTimeFormat(DateTime.Now);

            // The due date is today plus numDays at 15:00. With the default of 5, a bill made on
            // any day gets d_pay five days later at 15:00.
            DateTime timePay = DateTime.Now.Date;
            timePay = timePay.AddDays(numDays);
            string d4 = MainVar.DateToDateTimeFormat(timePay.AddHours(15));

            // Placeholders {7} (creation time) and {8} (due date) are formatted date-time values,
            // while b_type and b_num are quoted strings with doubled quotes.
            sQuery = string.Format(@"insert into ibs_bill (id, noderef, b_d1, b_d2, b_type, b_num, b_date, b_user, d_pay, dateedit) 
                                           values({6}, {0},{1},{2},'{3}', '{4}', {7}, {5}, {8}, {7} )"
                                                    , nodeId, sD1, sD2, (sBillTypeSaldo ?? "").Replace("'", "''"), (sNumberAcc ?? "").Replace("'", "''"), MainVar.UserInfo.userId, idNewDoc, d3, d4);
            try
            {
                dm.ExecCommand(sQuery);
            }
            catch (Exception)
            {
                retCode = 1;
            }


            // Any failure in numbering, deleting or inserting the header ends the method with 0,
            // before any ibs_bill_sub row is written.
            if (retCode == 1)
                return 0;

            // NDS must be an integer percentage string. For example, 20 becomes nds = 0.2, and a
            // fractional value such as "20.5" makes Convert.ToInt32 throw.
            sQuery = dm.GetString(@"select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");
            nds = Convert.ToInt32(sQuery) / 100.0;
            string dateN = MainVar.DateToDateTimeFormat(DateTime.Now);
            // Finds the node's IBS_OPERATOR value: the latest non-empty one dated up to now, or,
            // if none is that old, the latest non-empty one at any date.
            sAvv = dm.GetStringNE(@"select paramval from t_nodeparam 
where idnode = {0} and paramdenom = 'IBS_OPERATOR'  and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_OPERATOR' AND nph.idnode = {0} AND paramval <> '' AND dateval <= {1}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_OPERATOR'  AND paramval <> '' AND nph.idnode = {0}))  "
                , nodeId, dateN);
            // Turns the operator code into its company name. The name is written as OPERATORNAME
            // with priz 0, and an insert failure is ignored.
            sAvv = dm.GetStringNE(@"select namecomp from ibs_company where idcomp = '{0}' ", (sAvv ?? "").Replace("'", "''"));
            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OPERATORNAME',{1},'{2}')"
                                    , idNewDoc, 0, (sAvv ?? "").Replace("'", "''"));
            try
            {
                dm.ExecCommand(sQuery);
            }
            catch (Exception)
            { }

            // Any bill type not listed in these cases leaves only the header and the OPERATORNAME
            // row, and the method still returns the new id.
            switch (sBillTypeSaldo)
            {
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
                        #region
                        // Tariff branch for types 1–5 and 1К–5К.
                        vlz = "IBS_TARIF_BILL";

                        // Rewrites decimal commas in the node's IBS_TARIF_BILL values to dots, so
                        // that the cast(paramval as float) in the next query can read them.
                        sQuery = string.Format("update t_nodeparam set paramval = replace(paramval, ',', '.') where idnode={0} and paramdenom ='IBS_TARIF_BILL'", nodeId);
                        dm.ExecCommand(false, sQuery);

                        // Node tariff: the latest positive value dated up to the first day of the
                        // previous month, or else the latest positive value at any date. An
                        // undated row of the node's tariff also matches.
                        sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND cast(paramval as float) > 0  AND dateval <= {2}), 
                (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND paramval<>'0.00' AND cast(paramval as float) > 0  AND nph.idnode = {0}))
                OR dateVal is null) "
                            , nodeId, vlz, MainVar.DateToDateFormat(dtBegB.AddMonths(-1)));


                        costOld = dm.GetDoubleNE(sQuery);

                        // IBS_AREA for the node: the latest non-empty value dated up to the period
                        // start, or else the latest non-empty value at any date.
                        var AREA_TB_NEW = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_AREA' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AREA' AND nph.idnode = {0} AND paramval <> '' AND dateval <= {1}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_AREA'  AND paramval <> '' AND nph.idnode = {0})) ", nodeId, sD1);

                        // Adds a common tariff from ibs_tarif (comp_ref 0, class_ref 0, dated
                        // exactly at the period start) to the node tariff. typetarif is 11 when
                        // the area value is "1" and 12 for anything else. For example, a node
                        // tariff of 2.5 plus a common tariff of 1.1 gives costOld = 3.6.
                        sQuery = string.Format(@"select val from ibs_tarif where comp_ref= 0 and class_ref= 0 and typetarif = {1} AND dt = {0} order by dt", sD1, AREA_TB_NEW == "1" ? "11" : "12");
                        costOld = dm.GetDoubleNE(sQuery) + costOld;

                        double volFact = 0;
                        double volCrossRf = 0;
                        double vol1K = 0;


                        // volFact is the sum of the four IBS_VOLUME_Z values at d1, clamped at 0.
                        for (int jj = 1; jj < 3; jj++)
                        {
                            for (int ij = 1; ij < 3; ij++)
                            {
                                string z1j = ij == 1 ? "A" : "B";
                                vlz = "IBS_VOLUME_Z" + jj.ToString() + z1j;
                                sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, vlz, d1);
                                volM += dm.GetDoubleNE(sQuery);
                            }
                        }
                        if (volM < 0) volM = 0;
                        volFact = volM;
                        // vol1K is the sum of the four IBS_VOLUME_1K values, and volCrossRf below
                        // is the sum of the four IBS_VOLUME_2K values. Each is clamped at 0 on its
                        // own.
                        for (int jj = 1; jj < 3; jj++)
                        {
                            for (int ij = 1; ij < 3; ij++)
                            {
                                string z1j = ij == 1 ? "A" : "B";
                                vlz = "IBS_VOLUME_1K" + jj.ToString() + z1j;
                                sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, vlz, d1);
                                vol1K += dm.GetDoubleNE(sQuery);
                            }
                        }
                        if (vol1K < 0) vol1K = 0;
                        for (int jj = 1; jj < 3; jj++)
                        {
                            for (int ij = 1; ij < 3; ij++)
                            {
                                string z1j = ij == 1 ? "A" : "B";
                                vlz = "IBS_VOLUME_2K" + jj.ToString() + z1j;
                                sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, vlz, d1);
                                volCrossRf += dm.GetDoubleNE(sQuery);
                            }
                        }
                        if (volCrossRf < 0) volCrossRf = 0;
                        // 1К bills the part of vol1K above the Z volume. For example, 100 − 80 =
                        // 20, and if the Z volume is 120 the result is 0 rather than negative.
                        if (sBillTypeSaldo == "1К")
                        {
                            volM = vol1K - volFact;
                            if (volM < 0)
                                volM = 0;
                        }
                        else if (sBillTypeSaldo == "2К" || sBillTypeSaldo == "3К" || sBillTypeSaldo == "4К" || sBillTypeSaldo == "5К")
                        {
                            volM = vol1K - volCrossRf;
                            if (volM < 0)
                                volM = 0;
                        }
                        else
                        {
                            // Plain types 1–5 bill a percentage of the Z volume. IBS_AVANS plus
                            // the type (for example IBS_AVANS3) is read from the node's latest
                            // dated row or an undated row. A volume of 200 with 40 gives 80.
                            vlz = "IBS_AVANS" + sBillTypeSaldo.ToString();
                            sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) "
                                , nodeId, vlz, d1);
                            int p2 = dm.GetNumberNE(sQuery);
                            volM = volM * p2 / 100;

                        }

                        // Price is rounded to 5 decimals and volume to a whole number, both away
                        // from zero, so 12.5 becomes 13. summa is then rounded to kopecks: 1.23457
                        // × 13 = 16.04941 gives 16.05.
                        costOld = (double)Math.Round((decimal)costOld, 5, MidpointRounding.AwayFromZero);
                        volM = (double)Math.Round((decimal)volM, 0, MidpointRounding.AwayFromZero);
                        summa = costOld * volM;
                        summa = (double)Math.Round((decimal)summa, 2, MidpointRounding.AwayFromZero);

                        // VAT is added on the rounded sum. With nds 0.2: 0.2 × 16.05 = 3.21, and
                        // SUMALL is 19.26.
                        summaNds = nds * summa;
                        summaNds = (double)Math.Round((decimal)summaNds, 2, MidpointRounding.AwayFromZero);
                        summaAll = summa + summaNds;
                        // This and the following inserts write priz 0 rows. Each failure is
                        // swallowed, so one missing row does not stop the later ones.
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})",
                                idNewDoc, 0, volM);
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        // COST is written with Config.Instance.PrecisionTAR decimal places, while
                        // the money values use F2.
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})",
                                 idNewDoc, 0, costOld.ToString("F" + Config.Instance.PrecisionTAR));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})",
                                 idNewDoc, summa.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };


                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})",
                           idNewDoc, summaNds.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };


                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})",
                                 idNewDoc, summaAll.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        //баланс
                        sQuery = string.Format(@"select val from ibs_bill_sub where par = 'BALCUR' and id = (
  select id from ibs_bill where noderef = {0} and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} 
and b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К','1П') ) and b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К','1П') and id <> {1} order by id desc limit 1 )", nodeId, idNewDoc);
                        // Reads BALCUR from this node's latest earlier bill in the 1–5/1К–5К/1П
                        // family, excluding the new id. At equal b_date the highest id wins.
                        balanceOld = dm.GetDoubleNE(sQuery);
                        //ДолгЗаПредыдущий периоты
                        payCurOld = 0;
                        overpaymentOld = 0;
                        // Only a positive previous balance is carried forward as overpayment. A
                        // previous debt such as −3.00 becomes 0 and does not increase this bill.
                        if (balanceOld > 0)
                            overpaymentOld = balanceOld;
                        overpaymentOld = (double)Math.Round((decimal)overpaymentOld, 2, MidpointRounding.AwayFromZero);
                        // With a carried overpayment of 5.00 and SUMALL 19.26, BALCUR is −14.26,
                        // ALLPAY is 14.26, and ALLPAYNDS is 14.26 × 0.2 / 1.2 = 2.3767, which
                        // rounds to 2.38.
                        balanceOld = overpaymentOld - summaAll;
                        balanceOld = (double)Math.Round((decimal)balanceOld, 2, MidpointRounding.AwayFromZero);

                        fallOld = balanceOld >= 0 ? 0 : balanceOld * -1;
                        fallAllPayOld = fallOld * nds / (1 + nds);
                        fallAllPayOld = (double)Math.Round((decimal)fallAllPayOld, 2, MidpointRounding.AwayFromZero);
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})",
                                 idNewDoc, 0, overpaymentOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        // PAYCUR is written as 0.00 in this branch, because payments are not read
                        // here.
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})",
                              idNewDoc, 0, payCurOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})",
                                idNewDoc, 0, balanceOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})",
                                 idNewDoc, 0, fallOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})",
                                idNewDoc, 0, fallAllPayOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };
                        #endregion
                    }
                    break;

                case "1Р":
                case "2Р":
                case "3Р":
                case "4Р":
                case "5Р":
                    {
                        #region
                        // The percentage parameter is IBS_RASPRED followed by the type's first
                        // character, so "3Р" reads IBS_RASPRED3.
                        vlz = "IBS_RASPRED" + sBillTypeSaldo[0];

                        sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND
    (dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}) OR dateVal is null) "
                        , nodeId, vlz, d1);
                        // Takes the node's latest dated or undated IBS_RASPRED row. Only a
                        // negative result triggers the second lookup.
                        int percent = dm.GetNumberNE(sQuery);
                        if (percent < 0)
                        {

                            // The second lookup prefers the latest row dated up to SD4, the day
                            // after the period end, and otherwise falls back to the latest row at
                            // any date.
                            sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
    (dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2}), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) "
                                                       , nodeId, vlz, SD4);
                            percent = dm.GetNumberNE(sQuery);
                        }

                        // Runs twice, with j = 1 and j = 2. Each pass pairs tariff class_ref j
                        // with volumes IBS_VOLUME_Zj A and B, and writes its own VAL, COST and SUM
                        // rows under priz j.
                        for (int j = 1; j < 3; j++)
                        {
                            volM = 0;
                            var p1 = "IBS_OPERATOR";
                            dateN = MainVar.DateToDateTimeFormat(DateTime.Now);
                            // The operator is looked up as of now, preferring the latest row whose
                            // value casts to a positive float. Undated rows also match.
                            sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as float) > 0), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) "
                                , nodeId, p1, dateN);
                            var IBS_OPERATOR = dm.GetStringNE(sQuery);

                            // The tariff for this operator and class must be dated exactly at d1.
                            // It is divided by 1000, so 4500 becomes 4.5.
                            sQuery = string.Format(@"select val from ibs_tarif where comp_ref='{0}' and class_ref={1} and dt = {2}", (IBS_OPERATOR ?? "").Replace("'", "''"), j, d1);
                            costOld = dm.GetDoubleNE(sQuery);
                            costOld /= 1000;
                            string vlz1 = "IBS_VOLUME_Z";

                            for (int jj = 1; jj < 3; jj++)
                            {
                                string z1j = jj == 1 ? "A" : "B";

                                sNumberAcc = vlz1 + j.ToString() + z1j;

                                sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, sNumberAcc, d1);
                                volM += dm.GetDoubleNE(sQuery);

                            }

                            // Applies the distribution percentage to the class volume before
                            // clamping and rounding. For example, 300 + 100 at 25 gives 100.
                            volM = volM * percent / 100;

                            if (volM < 0) volM = 0;
                            costOld = (double)Math.Round((decimal)costOld, 5, MidpointRounding.AwayFromZero);
                            volM = (double)Math.Round((decimal)volM, 0, MidpointRounding.AwayFromZero);
                            summa = costOld * volM;
                            summa = (double)Math.Round((decimal)summa, 2, MidpointRounding.AwayFromZero);

                            // summaSum accumulates both classes. VAT is recomputed from the
                            // running total on each pass, so after the second pass SUMNDS and
                            // SUMALL cover both classes.
                            summaSum += summa;
                            summaNds = nds * summaSum;
                            summaNds = (double)Math.Round((decimal)summaNds, 2, MidpointRounding.AwayFromZero);
                            summaAll = summaSum + summaNds;
                            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})",
                                    idNewDoc, j, volM);
                            try
                            {
                                dm.ExecCommand(sQuery);
                            }
                            catch (Exception)
                            { };

                            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})",
                                     idNewDoc, j, costOld.ToString("F" + Config.Instance.PrecisionTAR));
                            try
                            {
                                dm.ExecCommand(sQuery);
                            }
                            catch (Exception)
                            { };

                            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',{1},{2})",
                                     idNewDoc, j, summa.ToString(("F2")));
                            try
                            {
                                dm.ExecCommand(sQuery);
                            }
                            catch (Exception)
                            { };
                        }
                        // The priz 0 rows hold the two-class totals, next to the per-class rows
                        // written in the loop.
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})",
                                idNewDoc, summaSum.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})",
                           idNewDoc, summaNds.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };


                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})",
                                 idNewDoc, summaAll.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        //баланс
                        sQuery = string.Format(@"select val from ibs_bill_sub where par = 'BALCUR' and id = (
  select id from ibs_bill where noderef = {0} and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} 
and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') ) and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') and id <> {1} order by id desc limit 1 )", nodeId, idNewDoc);
                        // Previous BALCUR is taken from the latest earlier bill in the 1Р–5Р/1РП
                        // family, so balances of the two families are kept apart.
                        balanceOld = dm.GetDoubleNE(sQuery);
                        balanceOld = (double)Math.Round((decimal)balanceOld, 2, MidpointRounding.AwayFromZero);
                        //ДолгЗаПредыдущий периоты
                        payCurOld = 0;
                        overpaymentOld = 0;
                        // The carry-forward follows the same rule as the 1–5 branch: a positive
                        // balance becomes overpayment, a debt becomes 0, and PAYCUR is written as
                        // 0.00.
                        if (balanceOld > 0)
                            overpaymentOld = balanceOld;
                        overpaymentOld = (double)Math.Round((decimal)overpaymentOld, 2, MidpointRounding.AwayFromZero);
                        balanceOld = overpaymentOld - summaAll;
                        balanceOld = (double)Math.Round((decimal)balanceOld, 2, MidpointRounding.AwayFromZero);
                        fallOld = balanceOld > 0 ? 0 : balanceOld * -1;
                        fallAllPayOld = fallOld * nds / (1 + nds);
                        fallAllPayOld = (double)Math.Round((decimal)fallAllPayOld, 2, MidpointRounding.AwayFromZero);

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})",
                                 idNewDoc, 0, overpaymentOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})",
                              idNewDoc, 0, payCurOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})",
                                idNewDoc, 0, balanceOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})",
                                 idNewDoc, 0, fallOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})",
                                idNewDoc, 0, fallAllPayOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        #endregion
                    }
                    break;

                case "1РП":
                    {
                        // Per-class loop for 1РП. The volume comes from IBS_VOLUME_Fj A and B, and
                        // volM is not rounded to a whole number here, unlike the Р types.
                        for (int j = 1; j < 3; j++)
                        {
                            volM = 0;
                            var p1 = "IBS_OPERATOR";
                            dateN = MainVar.DateToDateTimeFormat(DateTime.Now);
                            // Unlike the 1Р branch, this operator lookup casts paramval as int.
                            sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as int) > 0), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) "
                                , nodeId, p1, dateN);
                            var IBS_OPERATOR = dm.GetStringNE(sQuery);

                            sQuery = string.Format(@"select val from ibs_tarif where comp_ref='{0}' and class_ref={1} and dt = {2}", (IBS_OPERATOR ?? "").Replace("'", "''"), j, d1);
                            costOld = dm.GetDoubleNE(sQuery);
                            costOld /= 1000;
                            string vlz1 = "'IBS_VOLUME_F1A', 'IBS_VOLUME_F2A', 'IBS_VOLUME_F1B', 'IBS_VOLUME_F2B'";

                            // When none of the four F volume parameters exist for this node at d1,
                            // loadVolume is called for this node and period before the volumes are
                            // read.
                            sQuery = string.Format(@" select count (paramdenom)  from t_nodeparam  where paramdenom in ({0}) and idnode = {1} AND dateval = {2} ", vlz1, nodeId, d1);
                            if (dm.GetNumberNE(sQuery) == 0)
                            {
                                List<string> nodes = new List<string>();
                                nodes.Add(nodeId.ToString());
                                loadVolume(dm, nodes, dtBegB);
                            }
                            for (int jj = 1; jj < 3; jj++)
                            {
                                string z1j = jj == 1 ? "A" : "B";
                                sNumberAcc = "IBS_VOLUME_F" + j.ToString() + z1j;

                                sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, sNumberAcc, d1);
                                volM += dm.GetDoubleNE(sQuery);

                                // The clamp runs after each addition, so a negative A value is
                                // zeroed before the B value is added.
                                if (volM < 0) volM = 0;
                            }
                            costOld = (double)Math.Round((decimal)costOld, 5, MidpointRounding.AwayFromZero);
                            summa = costOld * volM;
                            summa = (double)Math.Round((decimal)summa, 2, MidpointRounding.AwayFromZero);

                            summaSum += summa;
                            // NDS is read again on each pass instead of using nds. A non-integer
                            // value throws here as well.
                            sQuery = dm.GetString(@"select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");

                            summaNds = Convert.ToInt32(sQuery) / 100.0;
                            summaNds *= summaSum;
                            summaNds = (double)Math.Round((decimal)summaNds, 2, MidpointRounding.AwayFromZero);
                            summaAll = summaSum + summaNds;
                            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})",
                                    idNewDoc, j, volM);
                            try
                            {
                                dm.ExecCommand(sQuery);
                            }
                            catch (Exception)
                            { };

                            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})",
                                     idNewDoc, j, costOld.ToString("F" + Config.Instance.PrecisionTAR));
                            try
                            {
                                dm.ExecCommand(sQuery);
                            }
                            catch (Exception)
                            { };

                            sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',{1},{2})",
                                     idNewDoc, j, summa.ToString(("F2")));
                            try
                            {
                                dm.ExecCommand(sQuery);
                            }
                            catch (Exception)
                            { };
                        }
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})",
                                idNewDoc, summaSum.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})",
                           idNewDoc, summaNds.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };


                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})",
                                 idNewDoc, summaAll.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        //расчет сумм
                        var datat5 = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
                        sQuery = string.Format(@"select val from ibs_bill_sub where par = 'BALCUR' and id = (
  select id from ibs_bill where noderef = {0} and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} 
and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') ) and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') and id <> {1} order by id desc limit 1 )", nodeId, idNewDoc);
                        // balOld1 is the BALCUR of the latest earlier bill in the Р family,
                        // including 1РП bills.
                        var balOld1 = dm.GetDoubleNE(sQuery);

                        // sumP and fallP add up SUMALL and ALLPAY of this period's 1Р–5Р bills.
                        // The bill types generated earlier for the same period therefore decide
                        // these values.
                        sQuery = string.Format(@"select sum(cast (val AS numeric)) from ibs_bill_sub where par = 'SUMALL' and id in (
  select id from ibs_bill where noderef = {0} and b_d1={1}  and b_d2={2} and b_type in ('1Р','2Р','3Р','4Р','5Р') )", nodeId, sD1, sD2);
                        double sumP = dm.GetDoubleNE(sQuery);

                        sQuery = string.Format(@"select sum(cast (val AS numeric)) from ibs_bill_sub where par = 'ALLPAY' and id in (
  select id from ibs_bill where noderef = {0} and b_d1={1}  and b_d2={2} and b_type in ('1Р','2Р','3Р','4Р','5Р') )", nodeId, sD1, sD2);
                        double fallP = dm.GetDoubleNE(sQuery);



                        // date1–date2 is the period shifted back one month, and date3–date4 is the
                        // period shifted forward one month. Both are matched against b_d1.
                        var date1 = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
                        var date2 = MainVar.DateToDateFormat(dtEndB.AddMonths(-1));
                        var date3 = MainVar.DateToDateFormat(dtBegB.AddMonths(1));
                        var date4 = MainVar.DateToDateFormat(dtEndB.AddMonths(1));

                        // balOldPP1 sums BALCUR of 1РП bills whose start falls in the previous
                        // month's window.
                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'BALCUR' and b_d1>={1}  and b_d1 <={2}  and b1.b_type = '1РП' ", nodeId, date1, date2);
                        double balOldPP1 = dm.GetDoubleNE(sQuery);

                        // overPay sums OVERPAYMENT of Р bills starting in this period or in the
                        // next month's window. It is only tested for zero.
                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'OVERPAYMENT' and b_d1>={1}  and b_d1 <={2}  
                    and b1.b_type in ('1Р','2Р','3Р','4Р','5Р')", nodeId, sD1, sD2);
                        double overPay = dm.GetDoubleNE(sQuery);

                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'OVERPAYMENT' and b_d1>={1}  and b_d1 <={2}  
                    and b1.b_type in ('1Р','2Р','3Р','4Р','5Р')", nodeId, date3, date4);
                        double overPayPP1 = dm.GetDoubleNE(sQuery);
                        overPay = overPay + overPayPP1;


                        // Example: balOld1 10, sumP 50, fallP 30 gives 30. When there is no
                        // positive previous balance, a positive previous 1РП balance is used only
                        // when overPay is exactly 0. Otherwise the result is sumP − fallP.
                        if (balOld1 > 0)
                        {
                            overpaymentCur = balOld1 + sumP - fallP;
                        }
                        else if (overPay == 0 && balOldPP1 > 0)
                        {
                            overpaymentCur = balOldPP1;
                        }
                        else
                        {
                            overpaymentCur = sumP - fallP;
                        }
                        overpaymentCur = (double)Math.Round((decimal)overpaymentCur, 2, MidpointRounding.AwayFromZero);

                        if (dtBegB.Month < 10)
                        {
                            p = "0" + dtBegB.Month.ToString();
                        }
                        else
                        {
                            p = dtBegB.Month.ToString();
                        }
                        var p2 = p;

                        string periodOplataPP = "";

                        // Builds the quoted payment-period list for the current month, for example
                        // "'03-1Р', '03-2Р', …, '03-5Р'", matched against the part of month_index
                        // after '/'.
                        periodOplataPP = "'" + p2 + "-1Р', '" + p2 + "-2Р', '" + p2 + "-3Р', '" + p2 + "-4Р', '" + p2 + "-5Р'";

                        // Payments count from the first of the previous month up to now, or up to
                        // the day after the period end if that day has not yet passed.
                        sQuery = string.Format(@" select sum(suma) sp  from ibs_pay 
where noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  "
                                , nodeId, datat5, DateTime.Now > dtEndB.AddDays(1) ? dateN : SD3, periodOplataPP);

                        payCurOld = dm.GetDoubleNE(sQuery);
                        payCurOld = (double)Math.Round((decimal)payCurOld, 2, MidpointRounding.AwayFromZero);

                        // BALCUR = payments + overpayment − SUMALL, rounded. A negative balance
                        // becomes ALLPAY, and ALLPAYNDS holds its VAT share.
                        balanceOld = payCurOld + overpaymentCur - summaAll;
                        balanceOld = (double)Math.Round((decimal)balanceOld, 2, MidpointRounding.AwayFromZero);

                        fallCur = balanceOld >= 0 ? 0 : balanceOld * -1;
                        fallAllPayCur = fallCur * nds / (1 + nds);
                        fallAllPayCur = (double)Math.Round((decimal)fallAllPayCur, 2, MidpointRounding.AwayFromZero);

                        // This branch writes OVERPAYMENT last, after PAYCUR, BALCUR, ALLPAY and
                        // ALLPAYNDS.
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})",
                              idNewDoc, 0, payCurOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})",
                                idNewDoc, 0, balanceOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})",
                                 idNewDoc, 0, fallCur.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})",
                                idNewDoc, 0, fallAllPayCur.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})",
                                 idNewDoc, 0, overpaymentCur.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };
                    }
                    break;

                case "1П":
                    {
                        // 1П bills one combined volume, the sum of all four F parameters. Missing
                        // parameters are first loaded through loadVolume, as in 1РП.
                        vlz = "'IBS_VOLUME_F1A', 'IBS_VOLUME_F2A', 'IBS_VOLUME_F1B', 'IBS_VOLUME_F2B'";

                        sQuery = string.Format(@" select count (paramdenom)  from t_nodeparam  where paramdenom in ({0}) and idnode = {1} AND dateval = {2} ", vlz, nodeId, d1);
                        if (dm.GetNumberNE(sQuery) == 0)
                        {
                            List<string> nodes = new List<string>();
                            nodes.Add(nodeId.ToString());
                            loadVolume(dm, nodes, dtBegB);
                        }

                        for (int j = 1; j < 3; j++)
                        {
                            for (int ij = 1; ij < 3; ij++)
                            {
                                string z1j = ij == 1 ? "A" : "B";
                                sNumberAcc = "IBS_VOLUME_F" + j.ToString() + z1j;

                                sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeId, sNumberAcc, d1);
                                volM += dm.GetDoubleNE(sQuery);
                            }

                        }


                        if (volM < 0) volM = 0;
                        // Normalises decimal commas in the tariff, as the 1–5 branch does, so that
                        // the float cast below works.
                        sQuery = string.Format(@"update t_nodeparam set paramval = replace(paramval, ',', '.') where idnode={0} and paramdenom ='IBS_TARIF_BILL'", nodeId);
                        dm.ExecCommand(false, sQuery);
                        vlz = "IBS_TARIF_BILL";


                        // Unlike the 1–5 branch, the tariff is taken as of the period start, not a
                        // month earlier. No common tariff is added, and neither cost nor volume is
                        // rounded before multiplying.
                        sQuery = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND cast(paramval as float) > 0  AND dateval <= {2}), 
                (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND paramval<>'0.00' AND cast(paramval as float) > 0  AND nph.idnode = {0}))
                OR dateVal is null) "
                            , nodeId, vlz, MainVar.DateToDateFormat(dtBegB));
                        costOld = dm.GetDoubleNE(sQuery);

                        summa = costOld * volM;
                        summa = (double)Math.Round((decimal)summa, 2, MidpointRounding.AwayFromZero);


                        summaNds = nds * summa;
                        summaNds = (double)Math.Round((decimal)summaNds, 2, MidpointRounding.AwayFromZero);
                        summaAll = summa + summaNds;
                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'VAL',{1},{2})",
                                idNewDoc, 0, volM);
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'COST',{1},{2})",
                                 idNewDoc, 0, costOld.ToString("F" + Config.Instance.PrecisionTAR));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };


                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUM',0,{1})",
                                idNewDoc, summa.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMNDS',0,{1})",
                           idNewDoc, summaNds.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };


                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'SUMALL',0,{1})",
                                 idNewDoc, summaAll.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        //расчет сумм
                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'BALCUR' 
and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} and b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К','1П'))  
and b1.b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К','1П') ", nodeId, idNewDoc);
                        // balOld sums every priz 0 BALCUR row of bills in the 1–5/1К–5К/1П family
                        // at the latest earlier b_date, so several bills sharing that date are
                        // added together.
                        double balOld = dm.GetDoubleNE(sQuery);

                        var date1 = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
                        var date2 = MainVar.DateToDateFormat(dtEndB.AddMonths(-1));
                        var date3 = MainVar.DateToDateFormat(dtBegB.AddMonths(1));
                        var date4 = MainVar.DateToDateFormat(dtEndB.AddMonths(1));


                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'BALCUR' and b_d1>={1}  and b_d1 <={2}  and b1.b_type = '1П' ", nodeId, date1, date2);
                        // balOldPP sums BALCUR of 1П bills whose start falls in the previous
                        // month's window.
                        double balOldPP = dm.GetDoubleNE(sQuery);

                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'SUMALL' and b_d1>={1}  and b_d1 <={2}  
                    and b1.b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К')", nodeId, sD1, sD2);
                        // sum, overPayment and fill total SUMALL, OVERPAYMENT and ALLPAY of this
                        // period's 1–5 and 1К–5К bills, so those bills must already exist for the
                        // period. overPayment also adds the next month's window.
                        double sum = dm.GetDoubleNE(sQuery);

                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'OVERPAYMENT' and b_d1>={1}  and b_d1 <={2}  
                    and b1.b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К')", nodeId, sD1, sD2);
                        double overPayment = dm.GetDoubleNE(sQuery);

                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'OVERPAYMENT' and b_d1>={1}  and b_d1 <={2}  
                    and b1.b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К')", nodeId, date3, date4);
                        double overPaymentPP = dm.GetDoubleNE(sQuery);
                        overPayment = overPayment + overPaymentPP;


                        sQuery = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
                    where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'ALLPAY' and b_d1>={1}  and b_d1 <={2}  
                    and b1.b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К')", nodeId, sD1, sD2);
                        double fill = dm.GetDoubleNE(sQuery);


                        // Chooses the starting overpayment the same way as 1РП: previous positive
                        // balance plus sums minus debts, or else the previous 1П balance when
                        // overPayment is 0, or else sum − fill.
                        if (balOld > 0)
                        {
                            overpaymentCur = balOld + sum - fill;
                        }
                        else if (overPayment == 0 && balOldPP > 0)
                        {
                            overpaymentCur = balOldPP;
                        }
                        else
                        {
                            overpaymentCur = sum - fill;
                        }

                        overpaymentCur = (double)Math.Round((decimal)overpaymentCur, 2, MidpointRounding.AwayFromZero);

                        sQuery = string.Format(@"select b_date from ibs_bill where noderef = {0} and b_date = (select max(b_date) from ibs_bill where noderef = {0} and id <> {1} 
and b_type in ('1','2','3','4','5','1К','2К','3К','4К','5К','1П') )", nodeId, idNewDoc);
                        // Date of the latest earlier bill in the family. It is the lower bound for
                        // the payment count below.
                        DateTime DateBegin = dm.GetDateTimeNE(sQuery);

                        var date5 = MainVar.DateToDateFormat(DateBegin);
                        var date6 = d3;

                        var p20 = "";

                        // Two-digit number of the month before the period, for example "02" for a
                        // period starting in month 3. It is compared with the two characters after
                        // '/' in month_index.
                        p20 = dtBegB.AddMonths(-1).Month < 10 ? "0" + dtBegB.AddMonths(-1).Month.ToString() : dtBegB.AddMonths(-1).Month.ToString();

                        // Counts payments made after that earlier bill and before this bill's
                        // creation time that are marked for the previous month.
                        sQuery = string.Format(@" select count(*)  from ibs_pay where noderef= {0} and dt>{1}  and dt < {3} 
and substring( (substring(month_index from (position('/' in month_index)) +1)) for 2)  = '{2}'  ", nodeId, date5, p20, date6);
                        if (dm.GetNumberNE(sQuery) > 0)
                        {
                            // When such payments exist, a positive first value from getBalansRP
                            // for the previous month (its first day to the day before this period)
                            // is added to the overpayment.
                            balanceTrans = (List<double>)getBalansRP(dm, Convert.ToInt32(nodeId), dtBegB.AddMonths(-1), (dtBegB.AddDays(-1)));
                            if (balanceTrans[0] > 0)
                            {
                                overpaymentCur = overpaymentCur + balanceTrans[0];
                            }
                        }

                        overpaymentCur = (double)Math.Round((decimal)overpaymentCur, 2, MidpointRounding.AwayFromZero);


                        if (dtBegB.Month < 10)
                        {
                            p = "0" + dtBegB.Month.ToString();
                        }
                        else
                        {
                            p = dtBegB.Month.ToString();
                        }
                        var p1 = p;

                        string periodOplata = "";

                        // Payment periods for 1П are the current month with each suffix 1–5 and
                        // 1К–5К, for example "'03-1', …, '03-5К'".
                        periodOplata = "'" + p1 + "-1', '" + p1 + "-2', '" + p1 + "-3', '" + p1 + "-4', '" + p1 + "-5', '" + p1 + "-1К', '" + p1 + "-2К', '" + p1 + "-3К', '" + p1 + "-4К', '" + p1 + "-5К'";

                        var datat13 = MainVar.DateToDateFormat(dtBegB.AddMonths(-1));
                        // Reads payments over the same date window as 1РП: from the first of the
                        // previous month up to now, or up to the day after the period end.
                        sQuery = string.Format(@" select sum(suma) sp  from ibs_pay 
where noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  "
                                , nodeId, datat13, DateTime.Now > dtEndB.AddDays(1) ? dateN : SD3, periodOplata);

                        payCurOld = dm.GetDoubleNE(sQuery);

                        payCurOld = (double)Math.Round((decimal)payCurOld, 2, MidpointRounding.AwayFromZero);

                        // Same balance rule as 1РП. Example: payments 20 + overpayment 5 − SUMALL
                        // 30 gives BALCUR −5.00, ALLPAY 5.00, and with nds 0.2, ALLPAYNDS 0.83.
                        balanceOld = payCurOld + overpaymentCur - summaAll;
                        balanceOld = (double)Math.Round((decimal)balanceOld, 2, MidpointRounding.AwayFromZero);

                        fallOld = balanceOld >= 0 ? 0 : balanceOld * -1;
                        fallOld = (double)Math.Round((decimal)fallOld, 2, MidpointRounding.AwayFromZero);
                        fallAllPayOld = fallOld * nds / (1 + nds);
                        fallAllPayOld = (double)Math.Round((decimal)fallAllPayOld, 2, MidpointRounding.AwayFromZero);

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'PAYCUR',{1},{2})",
                              idNewDoc, 0, payCurOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'BALCUR',{1},{2})",
                                idNewDoc, 0, balanceOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAY',{1},{2})",
                                 idNewDoc, 0, fallOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'ALLPAYNDS',{1},{2})",
                                idNewDoc, 0, fallAllPayOld.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };

                        sQuery = string.Format(@"insert into ibs_bill_sub (id, par, priz, val) values({0},'OVERPAYMENT',{1},{2})",
                                 idNewDoc, 0, overpaymentCur.ToString(("F2")));
                        try
                        {
                            dm.ExecCommand(sQuery);
                        }
                        catch (Exception)
                        { };
                    }
                    break;

            }
            // Reached by every bill type once the header insert succeeded, including types no case
            // handles.
            return idNewDoc;

        }
    }
}

/*
 * Computes a node's balances from bills (ibs_bill, with per-bill values in ibs_bill_sub) and
 * payments (ibs_pay), and stores the resulting debt in t_nodeparam. getBalans first builds a
 * per-month map by calling getBalansRP for every month of the contract. It then combines that map
 * with the carried balance of the latest bill and related payments, once for bill types 0–5 with
 * their 1П/К variants and once for the Р types. Each branch also yields a second figure that
 * subtracts negative balances of bills whose d_pay is still in the future. After the list is
 * built, the negative parts are written back as the IBS_DOLG and IBS_DOLG_REAL node parameters.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

using ARM;
namespace Common
{
public static partial class GetDataClass
{

/// <summary>
/// Returns a List&lt;double&gt; boxed as object, in this order: [0] balance for the 0–5/1П/К types,
/// [1] balance for the Р/1РП types, [2] and [3] those balances after the future-due adjustments. It
/// returns an empty list when sD1 has no date, and whatever getBalansAlternative returns when
/// TYPE_BAL is 1.
/// </summary>
public static object getBalans(ARM.DM dm,int nodeid, DateTime sD1, DateTime sD2)
	{
		string qry = "", pVal = "";
        double BalsP = 0, BalUP = 0, pSum= 0,pSum1=0, pSum2 =0, pSum3 = 0;
        DateTime per1, per2,dmCB,dmCE, dDogBeg, dDogStart,dDogStartR,dDogEnd;
        string strD1, strD2, arYYY, sT1;
        List<Double> sm = new List<double>();

        if (sD1.Date == DateTime.MinValue) return sm;
        if(dm.GetNumberNE(@"SELECT val FROM t_sysparam WHERE paramname = 'TYPE_BAL' and paramtype = 17",new object[] { }) == 1)
        {
            sm=(List<Double>)getBalansAlternative(dm, nodeid, sD1, sD2);
            return sm;
        }
        strD1 = MainVar.DateToDateFormat(sD1);
        strD2 = MainVar.DateToDateFormat(sD2);
        // arYYY is computed here but not read again in this method.
        arYYY = MainVar.DateToDateFormat(sD1.AddDays(-30));
        // sT1 is the upper payment-date bound used for 1П/1РП payment lookups: six months past the
        // end of the period.
        sT1 = MainVar.DateToDateFormat(sD2.AddMonths(6));
        DateTime mmDate1 = new DateTime(DateTime.Now.Year, 1, 1);
        // Uses sD1 when it lies less than 12 months before January of the current year, or after
        // it. If sD1 is March of last year, (1)*12 + 1 - 3 = 10, so sD1 is used; if sD1 is January
        // of last year the result is 12, so January 1 of this year is kept.
        if ((mmDate1.Year - sD1.Year) * 12 + mmDate1.Month - sD1.Month < 12) mmDate1 = sD1;
        string dBPalP = MainVar.DateToDateFormat(mmDate1);
        // dBPalR anchors the six-month payment window used in the future-due adjustments further
        // down.
        string dBPalR = MainVar.DateToDateFormat(DateTime.Now.AddMonths(-6));

        string sDtfMask = "dd.MM.yyyy";
        var provider = CultureInfo.InvariantCulture;
        //начальная дата договора
        string strVal = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})", nodeid);

        // An empty or "0" value falls back to sD1; any other value must match dd.MM.yyyy exactly,
        // or ParseExact throws and the whole call fails.
        if (strVal == "" || strVal=="0") dDogBeg = sD1;
            else dDogBeg = DateTime.ParseExact(strVal, sDtfMask, provider);
        //конечная дата договора
        strVal = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DEND_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DEND_DOG' AND nph.idnode = {0})", nodeid);
        // With no end date stored, the contract is treated as ending one month after sD2, so the
        // monthly map still covers the requested period.
        if (strVal == "" || strVal=="0") dDogEnd = sD2.AddMonths(1);
            else dDogEnd = DateTime.ParseExact(strVal, sDtfMask, provider);


        // Picks the newest main-type bill starting on or after dBPalP; max(id) breaks ties when
        // several bills share that latest b_d1.
        qry =string.Format( @" select max(id) from ibs_bill where noderef = {0}  and b_type in ('0','1','2','3','4','5','1П','1К','2К','3К','4К','5К') 
                and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('0','1','2','3','4','5','1П','1К','2К','3К','4К','5К') 
and b_d1 >= {1} )   "  
                        ,nodeid,dBPalP);
        int mx = dm.GetNumberNE(qry, new object[] { });
        // A negative id is treated as "nothing found", and the search window is widened by one
        // year before giving up.
        if (mx < 0)
        {
            dBPalP = MainVar.DateToDateFormat(mmDate1.AddYears(-1));
            qry = string.Format(@" select max(id) from ibs_bill where noderef = {0}  and b_type in ('0','1','2','3','4','5','1П','1К','2К','3К','4К','5К') 
                and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('0','1','2','3','4','5','1П','1К','2К','3К','4К','5К') 
and b_d1 >= {1} )   "
                            , nodeid, dBPalP);
            mx = dm.GetNumberNE(qry, new object[] { });
        }
        bool IsType1P = false;
        qry = string.Format(@" select b_type from ibs_bill where id = {0}  ",mx);
        // IsType1P decides which of the two carried-balance paths is taken below; it compares the
        // exact type text, so extra spaces in b_type make it false.
        IsType1P = dm.GetStringNE(qry, new object[] { }) == "1П";



        Dictionary<DateTime, List<double>> mm = new Dictionary<DateTime, List<double>>();
        // Months are keyed by their first day, so every key in mm is a month start.
        DateTime mStart = new DateTime(dDogBeg.Year, dDogBeg.Month, 1);
        DateTime mEnd;
        // An open contract is mapped up to the last day of next month. AddMonths(2), cut back to
        // day 1 and then moved back one day, gives the month end one month ahead; for a date in
        // May, that is July 1 minus one day, which is June 30.
        if (dDogEnd > DateTime.Now)
        {
            mEnd = DateTime.Now.AddMonths(2);
            mEnd = new DateTime(mEnd.Year, mEnd.Month, 1).AddDays(-1);
        }
        else mEnd = dDogEnd;
        // mEnd doubles as the "no negative month yet" marker for dDogStart and dDogStartR; if no
        // month is negative they stay at mEnd and the arrears sums below only reach months at or
        // after it.
        dDogStart = mEnd;
        dDogStartR = mEnd;
        // The bound mEnd.AddDays(1) makes the month containing mEnd inclusive. Each iteration
        // issues several queries through getBalansRP, so long contracts cost one call per month.
        for (DateTime curM = mStart; curM < mEnd.AddDays(1); curM = curM.AddMonths(1))
        {
            List<double> bal = (List<double>)getBalansRP(dm, nodeid, curM, curM.AddMonths(1).AddDays(-1));
            mm.Add(curM, bal);
            // Only the first negative month is recorded, because the check requires the marker to
            // be unchanged.
            if (bal[0] < 0 && dDogStart == mEnd) dDogStart = curM;
            if (bal[1] < 0 && dDogStartR == mEnd) dDogStartR = curM;
        }

        // int.MinValue is the value this branch treats as "no bill"; in that case only a zero
        // balance is added.
        if (mx != int.MinValue)
        {
            qry=string.Format(@" select b_d1 from ibs_bill where id = {0}",mx);

            per1 = dm.GetDateTimeNE(qry, new object[] { });
            qry=string.Format(@" select b_d2 from ibs_bill where id = {0}",mx);
            per2 = dm.GetDateTimeNE(qry, new object[] { });
            DateTime per1P = per1;

            int idDolg = 0;
            // For non-1П bills the period is capped at the current month, and the latest 1П bill
            // supplies the reference date per1P instead of the bill itself.
            if (!IsType1P)
            {
                DateTime dmCur = DateTime.Now;
                dmCB = new DateTime(dmCur.Year, dmCur.Month, 1);
                dmCE = DateTime.Now.AddMonths(1);
                dmCE = new DateTime(dmCE.Year, dmCE.Month, 1).AddDays(-1);
                // per2 is clamped here but is not read afterwards in this branch.
                per1 = per1 < dmCB ? per1 : dmCB;
                per2 = per2 < dmCE ? per2 : dmCE;

                qry = string.Format(@"select id from ibs_bill
where noderef = {0}  and b_type in ('1П') and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1П')) ", nodeid);
                idDolg = dm.GetNumberNE(qry, new object[] { });
                // Without a 1П bill, per1P stays equal to the bill's own b_d1, so the carry-over
                // test below is false and BalsP starts at zero.
                if (idDolg >= 0)
                {
                    qry = string.Format(@" select b_d1 from ibs_bill where id = {0}", idDolg);
                    per1P = dm.GetDateTimeNE(qry, new object[] { });
                }
            }

            //calculation
            //Prepayment
            if (IsType1P)
            {
                // For a 1П bill the carried balance is its own BALCUR row with priz 0.
                qry = string.Format(@" select (cast (val as float)) sb from ibs_bill_sub where id = {0} and priz=0 and par = 'BALCUR' ", mx);
                BalsP = dm.GetDoubleNE(qry, new object[] { });
                BalsP = (double)Math.Round((decimal)BalsP, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                // A carried 1П balance is only used when that bill starts before the current
                // period, and only a credit is kept: negative values are clamped to 0 because
                // arrears are added separately below.
                if (per1P < per1)
                {
                    qry = string.Format(@" select (cast (val as float)) sb from ibs_bill_sub where id = {0} and priz=0 and par = 'BALCUR' ", idDolg);
                    BalsP = dm.GetDoubleNE(qry, new object[] { });
                    BalsP = (double)Math.Round((decimal)BalsP, 2, MidpointRounding.AwayFromZero);
                    if (BalsP < 0) BalsP = 0;
                }
            }
            double sumc = 0;
            // Adds each month's net value from the month after per1P up to the contract end. With
            // per1P in January, the sum starts at the February key.
            sumc = mm.Where(b => b.Key >= per1P.AddMonths(1) && b.Key < dDogEnd.AddDays(1)).Sum(b => b.Value.First());
            BalsP += sumc;

            List<double> mm1;
            //preset arrears with paid arrears
   
            sumc = 0;
            // Adds negative months from the first negative month up to per1P. For 1П the month of
            // per1P itself is excluded, because its BALCUR already covers it; otherwise it is
            // included.
            if (IsType1P)
                sumc = mm.Where(b => b.Key >= dDogStart && b.Key < per1P && b.Value.First() < 0).Sum(b => b.Value.First());
            else
                sumc = mm.Where(b => b.Key >= dDogStart && b.Key <= per1P && b.Value.First() < 0).Sum(b => b.Value.First());
            if (sumc < 0) BalsP += sumc;
            if (IsType1P)
            {
                // Payments are matched to the bill by its trimmed b_num, and single quotes are
                // doubled so the value stays a valid SQL literal.
                qry = string.Format(@" select b_num from ibs_bill where id = {0} ",mx);
                pVal = dm.GetStringNE(qry, new object[] { });
                pVal = pVal.Trim();
                // The payment window runs from six months before the bill period to six months
                // after sD2.
                string fpd=MainVar.DateToDateFormat(per1.AddMonths(-6));
                qry = string.Format(@" select sum(suma) sp  from ibs_pay where noderef= {0} and dt>={1}  and dt <={2} 
and trim(month_index) = '{3}' ", nodeid, fpd, sT1, pVal.Replace("'", "''"));
                pSum = dm.GetDoubleNE(qry, new object[] { });
                BalsP += pSum;
            }

            // Sums negative BALCUR values of bills that start before sD2, have a d_pay still in
            // the future, and have no payment in the dBPalR–sD2 window. These are subtracted to
            // give the second figure.
            qry = string.Format(@" select sum((cast (val as float))) 
from ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id
where bs.par = 'BALCUR'  and cast(bs.val as float)< 0 and  b_d1< {2} 
and bs.id in (select id from ibs_bill where noderef = {0} and d_pay > CURRENT_TIMESTAMP and b_type in ('0','1', '2', '3', '4', '5', '1П','1К','2К','3К','4К','5К') )
and b_num not in (select month_index from ibs_pay where noderef = {0} and dt >= {1}  and dt <= {2} )", nodeid
                   , dBPalR, strD2);

            pSum = dm.GetDoubleNE(qry, new object[] { });
            // pSum2 is taken before the final rounding of BalsP, and it stays 0 when no main bill
            // was found.
            pSum2 = BalsP - pSum;

            // Then subtracts, for future-due negative bills that do have matching payments, BALCUR
            // plus the payment amount. The join yields one row per payment, so a bill with several
            // payments adds its BALCUR once per payment.
            qry = string.Format(@" select sum((cast(val as float)) + suma) as sumPay
from(ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id)
   inner join ibs_pay p on b.noderef = p.noderef and b.b_num = p.month_index
where b.noderef = {0} and dt >= {1}  and dt <= {2}  and  b_d1< {2} 
and bs.par = 'BALCUR'  and cast(bs.val as float)< 0
and d_pay > CURRENT_TIMESTAMP and b_type in ('0','1', '2', '3', '4', '5', '1П','1К','2К','3К','4К','5К')", nodeid, dBPalR, strD2);
            pSum = dm.GetDoubleNE(qry, new object[] { });
            pSum2 -= pSum;  //sum
            // Rounding goes through decimal with AwayFromZero, so 10.125 becomes 10.13 rather than
            // the banker's 10.12.
            BalsP = (double)Math.Round((decimal)BalsP, 2, MidpointRounding.AwayFromZero);
            sm.Add(BalsP);
        }

        else
        {
            BalsP = (double)Math.Round((decimal)BalsP, 2, MidpointRounding.AwayFromZero);
            sm.Add(BalsP);
        }
//rent
        BalUP = 0;
        // The rent branch repeats the main-branch steps for the Р types, with 1РП in the role of
        // 1П and dDogStartR as its first negative month.
        qry =string.Format( @" select max(id) from ibs_bill where noderef = {0}  and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') 
                and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1Р','2Р','3Р','4Р','5Р','1РП') 
and b_d1 >= {1}  )   "  
                        ,nodeid,dBPalP);
        int idRP = dm.GetNumberNE(qry, new object[] { });
        bool IsType1PR = false;
        qry = string.Format(@" select b_type from ibs_bill where id = {0}  ", idRP);
        IsType1PR = dm.GetStringNE(qry, new object[] { }) == "1РП";

        // When no rent bill exists, BalUP and pSum3 remain 0.
        if (idRP != int.MinValue)
        {
            qry = string.Format(@" select b_d1 from ibs_bill where id = {0}", idRP);
            per1 = dm.GetDateTimeNE(qry, new object[] { });
            qry = string.Format(@" select b_d2 from ibs_bill where id = {0}", idRP);
            per2 = dm.GetDateTimeNE(qry, new object[] { });
            DateTime per1P = per1;

            int idDolg = 0;
            if (!IsType1PR)
            {
                DateTime dmCur = DateTime.Now;
                dmCB = new DateTime(dmCur.Year, dmCur.Month, 1);
                dmCE = DateTime.Now.AddMonths(1);
                dmCE = new DateTime(dmCE.Year, dmCE.Month, 1).AddDays(-1);
                per1 = per1 < dmCB ? per1 : dmCB;
                per2 = per2 < dmCE ? per2 : dmCE;

                qry = string.Format(@"select id from ibs_bill
where noderef = {0}  and b_type in ('1РП') and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1РП')) ", nodeid);
                idDolg = dm.GetNumberNE(qry, new object[] { });
                if (idDolg >= 0)
                {
                    qry = string.Format(@" select b_d1 from ibs_bill where id = {0}", idDolg);
                    per1P = dm.GetDateTimeNE(qry, new object[] { });
                }
            }

            //calculation
            //Prepayment
            if (IsType1PR)
            {
                qry = string.Format(@" select (cast (val as float)) sb from ibs_bill_sub where id = {0} and priz=0 and par = 'BALCUR' ", idRP);
                BalUP = dm.GetDoubleNE(qry, new object[] { });
                BalUP = (double)Math.Round((decimal)BalUP, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                if (per1P < per1)
                {
                    qry = string.Format(@" select (cast (val as float)) sb from ibs_bill_sub where id = {0} and priz=0 and par = 'BALCUR' ", idDolg);
                    BalUP = dm.GetDoubleNE(qry, new object[] { });
                    BalUP = (double)Math.Round((decimal)BalUP, 2, MidpointRounding.AwayFromZero);
                    if (BalUP < 0) BalUP = 0;
                }

            }
            double sumc = 0; 
            // Uses index 1 of each monthly list, which holds the rent value computed by
            // getBalansRP.
            sumc = mm.Where(b => b.Key >= per1P.AddMonths(1) && b.Key < dDogEnd.AddDays(1)).Sum(b => b.Value[1]);
            BalUP += sumc;

            List<double> mm1;
            //preset arrears
            sumc = 0;
            // For a 1РП bill, per1 was never clamped, so it equals per1P and the bound matches the
            // main branch.
            if (IsType1PR)
                sumc = mm.Where(b => b.Key >= dDogStartR && b.Key < per1 && b.Value[1] < 0).Sum(b => b.Value[1]);
            else
                sumc = mm.Where(b => b.Key >= dDogStartR && b.Key <= per1P && b.Value[1] < 0).Sum(b => b.Value[1]);
            if (sumc < 0) BalUP += sumc;
            if (IsType1PR)
            {
                qry = string.Format(@" select b_num from ibs_bill where id = {0} ", idRP);
                pVal = dm.GetStringNE(qry, new object[] { });
                pVal = pVal.Trim();
                string fpd = MainVar.DateToDateFormat(per1.AddMonths(-6));
                qry = string.Format(@" select sum(suma) sp  from ibs_pay where noderef= {0} and dt>={1}  and dt <={2} 
and trim(month_index) = '{3}' ", nodeid, fpd, sT1, pVal.Replace("'", "''"));
                pSum = dm.GetDoubleNE(qry, new object[] { });
                BalUP += pSum;
            }
            qry = string.Format(@" select sum((cast (val as float))) 
from ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id
where bs.par = 'BALCUR'  and cast(bs.val as float)< 0  and  b_d1< {2}
and bs.id in (select id from ibs_bill where noderef = {0} and d_pay > CURRENT_TIMESTAMP and b_type in ('1Р', '2Р', '3Р', '4Р', '5Р', '1РП') )
and b_num not in (select month_index from ibs_pay where noderef = {0} and dt >= {1}  and dt <= {2} )", nodeid
            , dBPalR, strD2);
            pSum1 = dm.GetDoubleNE(qry, new object[] { });
            // pSum3 mirrors pSum2 for the rent types and is also taken before BalUP's final
            // rounding.
            pSum3 = BalUP - pSum1;

            qry = string.Format(@" select sum((cast(val as float)) + suma) as sumPay
from(ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id)
   inner join ibs_pay p on b.noderef = p.noderef and b.b_num = p.month_index
where b.noderef = {0} and dt >= {1}  and dt <= {2}  and  b_d1< {2}
and bs.par = 'BALCUR'  and cast(bs.val as float)< 0
and d_pay > CURRENT_TIMESTAMP and b_type in ('1Р', '2Р', '3Р', '4Р', '5Р', '1РП')", nodeid, dBPalR, strD2);
            pSum1 = dm.GetDoubleNE(qry, new object[] { });
            pSum3 -= pSum1;  //sum
            BalUP = (double)Math.Round((decimal)BalUP, 2, MidpointRounding.AwayFromZero);
            sm.Add(BalUP);
        }
        else
        {
            BalUP = (double)Math.Round((decimal)BalUP, 2, MidpointRounding.AwayFromZero);
            sm.Add(BalUP);
        }

        // The adjustment figures are appended after the two balances, so callers depend on this
        // index order.
        pSum2 = (double)Math.Round((decimal)pSum2, 2, MidpointRounding.AwayFromZero);
        sm.Add(pSum2);//BalsPCur
        pSum3 = (double)Math.Round((decimal)pSum3, 2, MidpointRounding.AwayFromZero);
        sm.Add(pSum3);//BalsPRealCur
        // Only negative balances count as debt: balances of -120.50 and 40 store -120.50, and two
        // positive balances store 0.00.
        try
        {
            double dlg = 0;
            if (sm[0] < 0) dlg += sm[0];
            if (sm[1] < 0) dlg += sm[1];
            // Delete-then-insert keeps a single IBS_DOLG row per node, dated now. Any failure is
            // swallowed, so the balances are still returned.
            qry=string.Format( @"delete from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DOLG' ", nodeid);
            dm.ExecCommandNE(qry, new object[] { });
            // F2 with the invariant culture always writes a dot as the decimal separator, whatever
            // the server culture.
            qry = string.Format(@"insert into t_nodeparam values ({0},'IBS_DOLG', {1}, {2}) ", nodeid, dlg.ToString("F2", CultureInfo.InvariantCulture),
                MainVar.DateToDateTimeFormat(DateTime.Now));
            dm.ExecCommandNE(qry, new object[] { });

        }
        catch (Exception ex){ }
        // Same bookkeeping for the adjusted figures [2] and [3] under IBS_DOLG_REAL.
        try
        {
            double dlg = 0;
            if (sm[2] < 0) dlg += sm[2];
            if (sm[3] < 0) dlg += sm[3];
            qry = string.Format(@"delete from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DOLG_REAL' ", nodeid);
            dm.ExecCommandNE(qry, new object[] { });
            qry = string.Format(@"insert into t_nodeparam values ({0},'IBS_DOLG_REAL', {1}, {2}) ", nodeid,
                dlg.ToString("F2", CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(DateTime.Now));
            dm.ExecCommandNE(qry, new object[] { });

        }
        catch (Exception ex) { }
        return sm;
    }

    /// <summary>
    /// Returns two values for one month starting at sD1: index 0 for the 0–5/1П/К types, index 1
    /// for the Р/1РП types. getBalans calls it once per contract month with sD1 on day 1 and sD2 on
    /// the last day.
    /// </summary>
    public static object getBalansRP(ARM.DM dm, int nodeid, DateTime sD1, DateTime sD2)
    {
        string qry = "";
        double BalsP = 0, pSum = 0, BalsP1 = 0,pSum1=0;
        string strD1, strD2, arYYY, mm;
        List<Double> sm = new List<double>();
        bool dolg = false;

        // mm is the zero-padded month number compared with the month parsed from payment indexes,
        // so March gives "03".
        mm = sD1.Month < 10 ? "0" + sD1.Month.ToString() : sD1.Month.ToString();
        // Charges are taken from bills starting after one month before sD1 and up to sD1; payments
        // are accepted up to eleven months after sD2.
        strD1 = MainVar.DateToDateFormat(sD1.AddMonths(-1));
        strD2 = MainVar.DateToDateFormat(sD1);
        arYYY = MainVar.DateToDateFormat(sD2);
        string strTo = MainVar.DateToDateFormat(sD2.AddMonths(11));
        qry=string.Format(@"SELECT count(id) from ibs_bill where b_type = '1П'  and b_d1={1}  and b_d2={2}  and noderef= {0}"
        ,nodeid,strD2, arYYY);
        // dolg is true when a 1П bill spans exactly this month, and that changes how the month's
        // value is computed below.
        dolg = dm.GetNumber(qry, new object[] { }) != 0;

        // Splits each payment's month_index into mm, the two characters after the first '/', and
        // tt, the text after the last '-'. So "12/05-2К" yields mm "05" and tt "2К".
        qry = string.Format(@" select suma,   substring( (substring(month_index from (position('/' in month_index)) +1)) for 2) as mm,
reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) as tt
from ibs_pay  
where noderef= {0} and month_index <> '' and dt>{1}  and dt <{2}    "
     , nodeid ,strD1, strTo);
        dm.ExecQry(ds, "tblData", qry, new object[] { });


        try
        {
            // Payments for this month with main-type suffixes; a non-numeric suma makes Convert
            // throw, and the catch then treats the total as 0.
            BalsP = ds.Tables["tblData"].Rows.Cast<DataRow>().Where(
                r => r["mm"].ToString() == mm && (r["tt"].ToString() == "0" || r["tt"].ToString() == "1" || r["tt"].ToString() == "2" ||
                r["tt"].ToString() == "3" || r["tt"].ToString() == "4" || r["tt"].ToString() == "5" || r["tt"].ToString() == "1К" ||
                r["tt"].ToString() == "2К" || r["tt"].ToString() == "3К" || r["tt"].ToString() == "4К" || r["tt"].ToString() == "5К") ).Sum(r=> Convert.ToDouble(r["suma"]));
            BalsP = (double)Math.Round((decimal)BalsP, 2, MidpointRounding.AwayFromZero);
        }
        catch (Exception ){ BalsP = 0;}
        try
        {
            // Payments for this month whose suffix is 1П, used only when a 1П bill exists for the
            // month.
            pSum1 = ds.Tables["tblData"].Rows.Cast<DataRow>().Where(
               r => r["mm"].ToString() == mm && r["tt"].ToString() == "1П" ).Sum(r => Convert.ToDouble(r["suma"]));
            pSum1 = (double)Math.Round((decimal)pSum1, 2, MidpointRounding.AwayFromZero);
        }
        catch (Exception ) { pSum1 = 0; }

         // orenda is the month's ALLPAY charge for the main types; for sD1 on day 1 the window
         // covers bills starting after the previous month's first day up to this month's first
         // day.
         qry = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'ALLPAY' and b_d1>{1}  and b_d1 <={2}  and b_type in ('0','1','2','3','4','5','1К','2К','3К','4К','5К')"
            , nodeid, strD1, strD2);
        double orenda = dm.GetDoubleNE(qry, new object[] { });

        orenda = (double)Math.Round((decimal)orenda, 2, MidpointRounding.AwayFromZero);

         qry = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'ALLPAY' and b_d1>{1}  and b_d1 <={2}  and b_type in ('1П')", nodeid, strD1, strD2);
        double pOrenda = dm.GetDoubleNE(qry, new object[] { });
        
        pOrenda = (double)Math.Round((decimal)pOrenda, 2, MidpointRounding.AwayFromZero);

         // BalUP here is the BALCUR of the 1П bill that spans exactly sD1 to sD2.
         qry = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'BALCUR' and b_d1={1}  and b_d2={2}  and b_type in ('1П')", nodeid
   , strD2, arYYY);
        double BalUP = dm.GetDoubleNE(qry, new object[] { });
        BalUP = (double)Math.Round((decimal)BalUP, 2, MidpointRounding.AwayFromZero);

        // With a 1П bill, the month value is its balance plus 1П payments; otherwise it is
        // payments minus charges. Payments of 500 against charges of 650 give -150.
        if (dolg) BalsP1 =BalUP+pSum1;
        
        if (!dolg) BalsP1 =BalsP - orenda;
        
        BalsP1 = (double)Math.Round((decimal)BalsP1, 2, MidpointRounding.AwayFromZero);
        sm.Add(BalsP1);

        //-----------------rent

         qry = string.Format(@"SELECT count(id) from ibs_bill where b_type = '1РП'  and b_d1={1}  and b_d2={2}  and noderef= {0}"
          ,nodeid,strD2, arYYY);
        // dolg is reused for the rent half: it now tests for a 1РП bill spanning exactly this
        // month.
        dolg = dm.GetNumber(qry, new object[] { }) != 0;

        // The rent half repeats the same steps with the Р suffixes, and 1РП in place of 1П.
        BalsP = ds.Tables["tblData"].Rows.Cast<DataRow>().Where(
                r => r["mm"].ToString() == mm && (r["tt"].ToString() == "1Р" || r["tt"].ToString() == "2Р" || r["tt"].ToString() == "3Р" ||
                r["tt"].ToString() == "4Р" || r["tt"].ToString() == "5Р")).Sum(r => Convert.ToDouble(r["suma"]));
        try
        {
            BalsP = (double)Math.Round((decimal)BalsP, 2, MidpointRounding.AwayFromZero);
        }
        catch (Exception ) { BalsP = 0; }
        try
        {
            pSum = ds.Tables["tblData"].Rows.Cast<DataRow>().Where(
               r => r["mm"].ToString() == mm && r["tt"].ToString() == "1РП").Sum(r => Convert.ToDouble(r["suma"]));
        }
        catch (Exception ) { pSum = 0; }
        pSum = (double)Math.Round((decimal)pSum, 2, MidpointRounding.AwayFromZero);

         qry = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'ALLPAY' and b_d1>{1}  and b_d1 <={2}  and b_type in ('1Р','2Р','3Р','4Р','5Р')"
            , nodeid, strD1, strD2);
        double sum1 = dm.GetDoubleNE(qry, new object[] { });

        sum1 = (double)Math.Round((decimal)sum1, 2, MidpointRounding.AwayFromZero);

         qry = string.Format(@" select sum(cast (b2.val as float)) sb from ibs_bill b1, ibs_bill_sub b2 
where b1.id = b2.id and b1.noderef= {0} and priz=0 and par = 'BALCUR' and b_d1={1}  and b_d2={2}  and b_type in ('1РП')", nodeid
   , strD2, arYYY);
        double sl1 = dm.GetDoubleNE(qry, new object[] { });
        sl1 = (double)Math.Round((decimal)sl1, 2, MidpointRounding.AwayFromZero);

        // As in the main half, a 1РП bill gives balance plus 1РП payments, and otherwise the value
        // is payments minus ALLPAY charges.
        if (dolg) BalsP1 = sl1+pSum;
        if (!dolg) BalsP1 =BalsP - sum1;
        
        BalsP1 = (double)Math.Round((decimal)BalsP1, 2, MidpointRounding.AwayFromZero);
        sm.Add(BalsP1);

        return sm;

    }

}
}

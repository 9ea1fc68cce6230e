/*
 * Computes a node's balances from bill and payment tables over its contract period and returns
 * them as a list of four doubles. Both methods first resolve the period from the newest
 * IBS_DBEG_DOG and IBS_DEND_DOG node parameters, falling back to the passed dates, and read the
 * licence string from IBS_NLIC. They then run one calculation twice: once for the '0'–'5', 'К' and
 * '1П' bill types, and once for the 'Р' types and '1РП'. Each run sums charges, sums payments
 * whose month_index carries the licence and a matching type suffix, and takes payments minus
 * charges, so a negative result means more was charged than paid. getBalansAlternative also
 * corrects for balances not yet due and stores the debts as node parameters;
 * getBalansAlternativeItog excludes one bill, limits payments by month and writes nothing.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    public static partial class GetDataClass
    {
        /// <summary>
        /// Returns a List&lt;double&gt; in the order [0] first-group balance, [1] second-group
        /// balance, [2] first group corrected for not-yet-due bills, [3] second group corrected
        /// likewise. As a side effect it replaces the node's IBS_DOLG and IBS_DOLG_REAL parameters.
        /// </summary>
        public static object getBalansAlternative(DM dm, int nodeid, DateTime sD1, DateTime sD2)
        {
            string zQ = "";
            double Dolg = 0;
            double sbPost = 0;
            double sbPre = 0;
            double sbPreRab = 0;
            double sumPay = 0;
            double sbPost1 = 0;
            double dbPost = 0;
            double dbPostRab = 0;
            double dolgold = 0;
            DateTime dt;
            string dat = "";
            List<double> rez = new List<double>();

            // When sD1 has no date, this returns a boxed 0.0 instead of the list, so callers of
            // the object result must handle both shapes.
            if (sD1.Date ==  DateTime.MinValue  )
                return dbPostRab;



            string format = "dd.MM.yyyy";
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
            // Takes the value from the row with the greatest dateVal. Empty or "0" falls back to
            // sD1; anything else must match dd.MM.yyyy exactly, or ParseExact throws, and nothing
            // here catches it.
            string sD = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})", nodeid);
            DateTime sD11;
            if (sD == "" || sD == "0")
                sD11 = sD1;
            else
                sD11 = DateTime.ParseExact(sD, format, provider);
            // With no stored end date, the end becomes one month after sD2.
            sD = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DEND_DOG'   
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DEND_DOG' AND nph.idnode = {0})", nodeid);
            DateTime sD22;
            if (sD == "" || sD == "0")
                sD22 = sD2.AddMonths(1);
            else
                sD22 = DateTime.ParseExact(sD, format, provider);
            // Four window bounds: sdstr2 is the start and sdstr3 the end, while sdstr0 and sdstr1
            // widen the window by one month on each side. AddMonths clamps the day, so a start on
            // day 31 gives a lower bound on the last day of a shorter previous month.
            string sdstr2 = MainVar.DateToDateFormat(sD11);
            string sdstr3 = MainVar.DateToDateFormat(sD22);
            string sdstr0 = MainVar.DateToDateFormat(sD11.AddMonths(-1));
            string sdstr1 = MainVar.DateToDateFormat(sD22.AddMonths(1));
            string lic = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_NLIC' and   
dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_NLIC' AND nph.idnode = {0}) ",nodeid);
            // Quotes are doubled because lic is placed inside a quoted SQL literal ('{3}') in the
            // payment queries.
            lic = (lic ?? "").Replace("'", "''");

            // Total SUMALL amount of '1П' bills in the widened window. Rounding away from zero
            // keeps exact halves symmetric: 0.125 becomes 0.13 and -0.125 becomes -0.13.
            zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type = '1П' and b2.par = 'SUMALL' and b_d1 >= {1}  and b_d1<= {2} ", nodeid, sdstr0, sdstr3);
            sbPost = dm.GetDoubleNE(zQ);
            sbPost = Math.Round(sbPost, 2, MidpointRounding.AwayFromZero);



            // Finds the '1П' bill with the latest b_d1 on or after the contract start; its b_d1
            // becomes the cut-off for the next sum.
            zQ = string.Format(@"select id from ibs_bill
where noderef = {0}  and b_type in ('1П') and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1П') and b_d1 >= {1}) ", nodeid, sdstr2);

            int id = dm.GetNumberNE(zQ);
            sbPreRab = 0;
            if (id > 0)
            {

                zQ = string.Format(@" select b_date from ibs_bill where id = {0}", id);
                dt = dm.GetDateTimeNE(zQ);
                dat = MainVar.DateToDateTimeFormat(dt);

                zQ = string.Format(@" select b_d1 from ibs_bill where id = {0}", id);
                dt = dm.GetDateTimeNE(zQ);
                string month1 = "";

                if (dt.Month < 10)
                    month1 = "0" + dt.Month.ToString();
                else
                    month1 = dt.Month.ToString();
                string sdstr32 = MainVar.DateToDateFormat(dt);
                // Adds ALLPAY amounts of the listed types dated strictly after that bill's b_d1
                // and up to the end. The strict comparison leaves out bills sharing the selected
                // bill's b_d1.
                zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type in ('0','1','2','3','4','5','1К','2К','3К','4К','5К') 
and b2.par = 'ALLPAY'   and b_d1<= {2}  and  b_d1 > {4}
 ", nodeid, dat, sdstr3, month1, sdstr32);
                sbPreRab = dm.GetDoubleNE(zQ);
                sbPreRab = Math.Round(sbPreRab, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                // Without such a bill, sbPost is replaced by the ALLPAY total of all first-group
                // types, '1П' included, over the widened window, and sbPreRab stays 0.
                zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type in ('0','1','2','3','4','5','1К','2К','3К','4К','5К','1П') and b2.par = 'ALLPAY' and b_d1 >= {1}  and b_d1<= {2}  ", nodeid, sdstr0, sdstr3);
                sbPost = dm.GetDoubleNE(zQ);
                sbPost = Math.Round(sbPost, 2, MidpointRounding.AwayFromZero);
            }
            // Total charged for the first group.
            Dolg = sbPost + sbPreRab;

            // Sums payments since sdstr0 whose month_index text before the first '/' equals the
            // licence and whose text after the last '-' is a first-group type. For "A/03-2" the
            // prefix is "A" and the suffix is "2". The empty-index filter keeps the position
            // arithmetic from working on strings that lack these separators.
            zQ = string.Format(@" select sum(suma) sp  from ibs_pay  
            where noderef= {0}  and dt>={1} and  month_index <> '' 
            and substring(month_index for (position('/' in month_index )-1)) = '{3}' 
and  reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) in ('0','1','2','3','4','5','1К','2К','3К','4К','5К','1П')", nodeid, sdstr0, sdstr1, lic);



            sumPay = dm.GetDoubleNE(zQ);
            sumPay = Math.Round(sumPay, 2, MidpointRounding.AwayFromZero);


            // Payments minus charges: 1200 paid against 1500 charged gives -300, a debt of 300.
            Dolg = sumPay - Dolg;




            // Second group, same pattern: SUMALL of '1РП' bills, then ALLPAY of the 'Р' types
            // after the latest '1РП' bill.
            zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type = '1РП' and b2.par = 'SUMALL' and b_d1 >= {1}  and b_d1<= {2} ", nodeid, sdstr0, sdstr3);
            sbPost1 = dm.GetDoubleNE(zQ);
            sbPost1 = Math.Round(sbPost1, 2, MidpointRounding.AwayFromZero);

            zQ = string.Format(@" select id from ibs_bill where noderef = {0}  and b_type in ('1РП') 
                and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1РП') and b_d1 >= {1})   ", nodeid, sdstr2);

            id = dm.GetNumberNE(zQ);
            sbPre = 0;
            if (id > 0)
            {

                zQ = string.Format(@" select b_date from ibs_bill where id = {0}", id);
                dt = dm.GetDateTimeNE(zQ);
                dat = MainVar.DateToDateFormat(dt);

                zQ = string.Format(@" select b_d1 from ibs_bill where id = {0}", id);
                dt = dm.GetDateTimeNE(zQ);
                string month1 = "";

                if (dt.Month < 10)
                    month1 = "0" + dt.Month.ToString();
                else
                    month1 = dt.Month.ToString();
                string sdstr32 = MainVar.DateToDateFormat(dt);
                // Mirrors the first group's tail sum, restricted to the five 'Р' types.
                zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type in ('1Р','2Р','3Р','4Р','5Р') 
and b2.par = 'ALLPAY' and b_d1<= {2}  and b_d1 > {4}
", nodeid, dat, sdstr3, month1, sdstr32);
                sbPre = dm.GetDoubleNE(zQ);
                sbPre = Math.Round(sbPre, 2, MidpointRounding.AwayFromZero);
            }
            else
            {


                // With no '1РП' bill found, sbPost1 is replaced by the 'Р' ALLPAY total over the
                // widened window.
                zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type in ('1Р','2Р','3Р','4Р','5Р') and b2.par = 'ALLPAY' and b_d1 >= {1}  and b_d1<= {2}", nodeid, sdstr0, sdstr3);
                sbPost1 = dm.GetDoubleNE(zQ);
                sbPost1 = Math.Round(sbPost1, 2, MidpointRounding.AwayFromZero);
            }
            dbPost = sbPost1 + sbPre;
            sumPay = 0;


            // Same licence and suffix parsing as the first payment query, matching 'Р' suffixes
            // and '1РП'.
            zQ = string.Format(@" select sum(suma) sp  from ibs_pay  
where noderef= {0} and dt>={1}  and  month_index <> '' 
and  substring(month_index for (position('/' in month_index )-1)) = '{3}'    
and  reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) in ('1Р','2Р','3Р','4Р','5Р','1РП')", nodeid, sdstr0, sdstr1, lic);


            sumPay = dm.GetDoubleNE(zQ);
            sumPay = Math.Round(sumPay, 2, MidpointRounding.AwayFromZero);

            // Second-group balance as payments minus charges; negative means debt.
            dbPost = sumPay - dbPost;


            // Sums negative BALCUR values of first-group bills whose d_pay is still in the future
            // and whose b_num has no payment since sdstr0. Subtracting this negative sum raises
            // the balance: -300 minus -100 gives -200, so balances not yet due stop counting as
            // debt.
            zQ = string.Format(@" select sum((cast (val as float))) 
from ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id
where bs.par = 'BALCUR'  and cast(bs.val as float)< 0
and bs.id in (select id from ibs_bill where noderef = {0} and d_pay > CURRENT_TIMESTAMP and b_type in ('0','1', '2', '3', '4', '5', '1П','1К','2К','3К','4К','5К') )
and b_num not in (select month_index from ibs_pay where noderef = {0} and dt >= {1} and  month_index <> '' )", nodeid, sdstr0);
            double sbalcur = dm.GetDoubleNE(zQ);
            dolgold = Dolg - sbalcur;


            // For future-due bills that do have a matching payment (b_num equal to month_index),
            // each BALCUR plus its payment is removed from the corrected balance as well.
            zQ = string.Format(@" select sum((cast(val as float)) + suma) as sumPay
from(ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id)
   inner join ibs_pay p on b.noderef = p.noderef and b.b_num = p.month_index
where b.noderef = {0} and dt >= {1}  and  p.month_index <> '' 
and bs.par = 'BALCUR'  and cast(bs.val as float)< 0
and d_pay > CURRENT_TIMESTAMP and b_type in ('0','1', '2', '3', '4', '5', '1П','1К','2К','3К','4К','5К')", nodeid, sdstr0);
            sbalcur = dm.GetDoubleNE(zQ);
            dolgold -= sbalcur;


            // Dolg is rounded only after dolgold has been derived from its unrounded value.
            Dolg = Math.Round(Dolg, 2, MidpointRounding.AwayFromZero);
            rez.Add(Dolg);









            // Same not-yet-due correction for the second group, applied to dbPost to produce
            // dbPostRab.
            zQ = string.Format(@" select sum((cast (val as float))) 
from ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id
where bs.par = 'BALCUR'  and cast(bs.val as float)< 0
and bs.id in (select id from ibs_bill where noderef = {0} and d_pay > CURRENT_TIMESTAMP and b_type in ('1Р', '2Р', '3Р', '4Р', '5Р', '1РП') )
and b_num not in (select month_index from ibs_pay where noderef = {0} and dt >= {1} and  month_index <> '' )", nodeid, sdstr0);
            sbalcur = dm.GetDoubleNE(zQ);

            dbPostRab = dbPost - sbalcur;


            // Second-group counterpart of the paid-but-not-yet-due adjustment.
            zQ = string.Format(@" select sum((cast(val as float)) + suma) as sumPay
from(ibs_bill b inner join ibs_bill_sub bs  on b.id = bs.id)
   inner join ibs_pay p on b.noderef = p.noderef and b.b_num = p.month_index
where b.noderef = {0} and dt >= {1} and bs.par = 'BALCUR'  and  p.month_index <> '' and cast(bs.val as float)< 0
and d_pay > CURRENT_TIMESTAMP and b_type in ('1Р', '2Р', '3Р', '4Р', '5Р', '1РП')", nodeid, sdstr0);
            sbalcur = dm.GetDoubleNE(zQ);

            dbPostRab -= sbalcur;


            dbPost = Math.Round(dbPost, 2, MidpointRounding.AwayFromZero);
            rez.Add(dbPost);
            dolgold = Math.Round(dolgold, 2, MidpointRounding.AwayFromZero);
            dbPostRab = Math.Round(dbPostRab, 2, MidpointRounding.AwayFromZero);
            rez.Add(dolgold);
            rez.Add(dbPostRab);

            // A failure while storing the parameter is caught and ignored, so the computed list is
            // still returned.
            try
            {
                double RealDolg = 0;
                // Only negative balances count as debt. Balances of -300 and 50 store -300.00,
                // because the overpayment in the other group does not offset it.
                if (rez[0] < 0)
                    RealDolg = RealDolg + rez[0];
                if (rez[1] < 0)
                    RealDolg = RealDolg + rez[1];

                // Delete followed by insert leaves at most one IBS_DOLG row per node. The insert
                // fills columns by table position: node, name, value, timestamp.
                zQ = string.Format(@"delete from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DOLG' ", nodeid);
                dm.ExecCommandNE(zQ);
                // The F2 format with the invariant culture always writes a dot as the decimal
                // separator, with two decimals.
                zQ = string.Format(@"insert into t_nodeparam values ({0},'IBS_DOLG', {1}, {2}) ", nodeid, RealDolg.ToString("F2", System.Globalization.CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(DateTime.Now));
                dm.ExecCommandNE(zQ);
            }
            catch (Exception)
            {
            }

            // Same store for the corrected balances [2] and [3], under IBS_DOLG_REAL.
            try
            {
                double RealDolg = 0;
                if (rez[2] < 0)
                    RealDolg = RealDolg + rez[2];
                if (rez[3] < 0)
                    RealDolg = RealDolg + rez[3];

                zQ = string.Format(@"delete from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DOLG_REAL' ", nodeid);
                dm.ExecCommandNE(zQ);
                zQ = string.Format(@"insert into t_nodeparam values ({0},'IBS_DOLG_REAL', {1}, {2}) ", nodeid, RealDolg.ToString("F2", System.Globalization.CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(DateTime.Now));
                dm.ExecCommandNE(zQ);
            }
            catch (Exception)
            {
            }

            // The list always holds four values in the order described for this method.
            return rez;
        }
    
        /// <summary>
        /// Same two-group balance, computed without bill idBillItog. Payments are limited to months
        /// before that bill's period, and payments tagged with its own month are deducted. Entries
        /// [2] and [3] of the result are always 0.
        /// </summary>
        public static object getBalansAlternativeItog(DM dm, int nodeid, DateTime sD1, DateTime sD2, int idBillItog)
        {
            string zQ = "";
            double Dolg = 0;
            double sbPost = 0;
            double sbPre = 0;
            double dolgold = 0;
            double sbPreRab = 0;
            double sumPay = 0;
            double sumPayRab = 0;
            double sbPost1 = 0;
            double dbPost = 0;
            double dbPostRab = 0;
            DateTime dt;
            string dat = "";
            List<double> rez = new List<double>();

            // As in getBalansAlternative, an empty sD1 returns a boxed 0.0 rather than a list.
            if (sD1.Date == DateTime.MinValue)
                return dbPostRab;



            string format = "dd.MM.yyyy";
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
            string sD = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})",nodeid);
            DateTime sD11;
            if (sD == "" || sD == "0")
                sD11 = sD1;
            else
                sD11 = DateTime.ParseExact(sD, format, provider);
            sD = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DEND_DOG'   
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DEND_DOG' AND nph.idnode = {0})", nodeid);
            DateTime sD22;
            if (sD == "" || sD == "0")
                sD22 = sD2.AddMonths(1);
            else
                sD22 = DateTime.ParseExact(sD, format, provider);
            string sdstr2 = MainVar.DateToDateFormat(sD11);
            string sdstr3 = MainVar.DateToDateFormat(sD22);
            string sdstr0 = MainVar.DateToDateFormat(sD11.AddMonths(-1));
            string sdstr1 = MainVar.DateToDateFormat(sD22.AddMonths(1));
            string lic = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_NLIC' and   
dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_NLIC' AND nph.idnode = {0}) ", nodeid);
            lic = (lic ?? "").Replace("'", "''");

            // Charges exclude idBillItog, both here and in the latest-bill lookup below.
            zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type = '1П' and b2.par = 'SUMALL' and b_d1 >= {1}  and b_d1<= {2} and b1.id <> {3} ", nodeid, sdstr0, sdstr3, idBillItog);
            sbPost = dm.GetDoubleNE(zQ);
            sbPost = Math.Round(sbPost, 2, MidpointRounding.AwayFromZero);



            // The excluded bill cannot be chosen as the latest, but the later steps use
            // idBillItog's own b_d1 as the cut-off, not the found id's date.
            zQ = string.Format(@"select id from ibs_bill
where noderef = {0}  and b_type in ('1П') 
and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1П') and b_d1 >= {1} and id <> {2}) ", nodeid, sdstr2, idBillItog);
           
            int id = dm.GetNumberNE(zQ);
            sbPreRab = 0;
            if (id > 0)
            {

                zQ = string.Format(@" select b_d1 from ibs_bill where id = {0}", idBillItog);
                dt = dm.GetDateTimeNE(zQ);
                dat = MainVar.DateToDateTimeFormat(dt);

                sbPreRab = 0;
                List<string> L_m = new List<string>();
                string monthPre = "";

                // Collects quoted two-digit months from the contract start up to, but not
                // including, the itog bill's month. A start in November and a bill in February
                // give '11','12','01'. Contains drops repeats when the span exceeds a year.
                for (DateTime i = sD11; i < dt; i = i.AddMonths(1))
                {
                    string month1   = i.Month < 10 ? "'0" + i.Month.ToString() + "'" : "'" + i.Month.ToString() + "'";
                    if (!L_m.Contains(month1))
                        L_m.Add(month1);
                }

                monthPre = string.Join(",", L_m.ToArray());





                // Payments with the licence and a first-group suffix, dated before sdstr1. The two
                // characters after '/' must be one of the collected months, and the payment must
                // either have bill_ref 0 or refer to a node bill with b_d1 between sdstr0 and the
                // itog bill's date. For "A/03-2" those two characters are "03".
                zQ = string.Format(@" select sum(suma) sp  from ibs_pay  
            where noderef= {0}  and dt>={1} and  month_index <> '' 
            and substring(month_index for (position('/' in month_index )-1)) = '{3}' 
and  reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) in ('0','1','2','3','4','5','1К','2К','3К','4К','5К','1П')
and (dt < {2} and substring( (substring(month_index from (position('/' in month_index)) +1)) for 2) in ({4}) )
and (bill_ref = 0 or bill_ref in (select id from ibs_bill where noderef = {0}  and b_d1 >= {1}  and b_d1<= {5})
)
", nodeid, sdstr0, sdstr1, lic, monthPre, dat);
                sumPay = dm.GetDoubleNE(zQ);
                sumPay = Math.Round(sumPay, 2, MidpointRounding.AwayFromZero);

                string dtMonthPre = "";



                // Builds exact month_index tails such as '02-1' and '02-1К' for the itog bill's
                // month; '1П' is not among them.
                dtMonthPre = dt.Month >= 10 ? dt.Month.ToString() : "0" + dt.Month.ToString();
                string monthPayPre = "";
                monthPayPre = "'" + dtMonthPre + "-1', '" + dtMonthPre + "-2', '" + dtMonthPre + "-3', '" + dtMonthPre + "-4', '" + dtMonthPre + "-5', '" + dtMonthPre + "-0', '" + dtMonthPre + "-1К', '" + dtMonthPre + "-2К', '" + dtMonthPre + "-3К', '" + dtMonthPre + "-4К', '" + dtMonthPre + "-5К'";

                string sdPreBegin = MainVar.DateToDateFormat(sD1.AddMonths(-1));
                string sdPreNow = MainVar.DateToDateTimeFormat(DateTime.Now);
                string sdPreEnd = MainVar.DateToDateFormat(sD2.AddDays(1));





                // Sums payments with those tails, without the licence filter, from one month
                // before sD1. The upper bound is now if more than a month has passed since the
                // bill's b_d1, otherwise sD2 plus one day.
                zQ = string.Format(@" select sum(suma) sp  from ibs_pay 
where noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  ",nodeid, sdPreBegin, DateTime.Now > dt.AddMonths(1) ? sdPreNow : sdPreEnd, monthPayPre);


                sumPayRab = dm.GetDoubleNE(zQ);
                sumPayRab = Math.Round(sumPayRab, 2, MidpointRounding.AwayFromZero);
                // Payments already tagged with the itog bill's month are removed from the earlier
                // payment total.
                sumPay = sumPay - sumPayRab;

            }
            else
            {
                // Without a prior '1П' bill, charges are zeroed; sumPay is still 0, so the first
                // balance comes out as 0.
                sbPost = 0;
                sbPreRab = 0;
            }
            Dolg = sbPost + sbPreRab;
            // sbPreRab is always 0 in this method, so the balance is adjusted payments minus the
            // SUMALL total.
            Dolg = sumPay - Dolg;


            sumPay = 0;
            sumPayRab = 0;

            zQ = string.Format(@"select sum( (cast (val as float)) ) sb 
from ibs_bill b1 inner join ibs_bill_sub b2 on b1.id = b2.id 
where noderef = {0} and b1.b_type = '1РП' and b2.par = 'SUMALL' and b_d1 >= {1}  and b_d1<= {2}   and b1.id <> {3}", nodeid, sdstr0, sdstr3, idBillItog);
            sbPost1 = dm.GetDoubleNE(zQ);
            sbPost1 = Math.Round(sbPost1, 2, MidpointRounding.AwayFromZero);

            zQ = string.Format(@" select id from ibs_bill where noderef = {0}  and b_type in ('1РП') 
                and b_d1 = (select max(b_d1) from ibs_bill where noderef = {0}  and b_type in ('1РП') and b_d1 >= {1}  and id <> {2})   ", nodeid, sdstr2, idBillItog);

             id = dm.GetNumberNE(zQ);
            sbPre = 0;
            if (id > 0)
            {

                // As in the first group, the cut-off is idBillItog's b_d1.
                zQ = string.Format(@" select b_d1 from ibs_bill where id = {0}", idBillItog);
                dt = dm.GetDateTimeNE(zQ);
                dat = MainVar.DateToDateTimeFormat(dt);

                sbPre = 0;
                List<string> L_m = new List<string>();
                string monthPre = "";

                for (DateTime i = sD11; i < dt; i = i.AddMonths(1))
                {
                    string month1 = i.Month < 10 ? "'0" + i.Month.ToString() + "'" : "'" + i.Month.ToString() + "'";
                    if (!L_m.Contains(month1))
                        L_m.Add(month1);
                }

                monthPre = string.Join(",", L_m.ToArray());


                // Second-group version of the month-limited payment sum, matching 'Р' suffixes and
                // '1РП'.
                zQ = string.Format(@" select sum(suma) sp  from ibs_pay  
            where noderef= {0}  and dt>={1} and  month_index <> '' 
            and substring(month_index for (position('/' in month_index )-1)) = '{3}' 
and  reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) in ('1Р','2Р','3Р','4Р','5Р','1РП')
and (dt < {2} and substring( (substring(month_index from (position('/' in month_index)) +1)) for 2) in ({4}) )
and (bill_ref = 0 or bill_ref in (select id from ibs_bill where noderef = {0}  and b_d1 >= {1}  and b_d1<= {5})
)
", nodeid, sdstr0, sdstr1, lic, monthPre, dat);
                sumPay = 0;
                sumPay = dm.GetDoubleNE(zQ);
                sumPay = Math.Round(sumPay, 2, MidpointRounding.AwayFromZero);


                string dtMonthPre = "";



                dtMonthPre = dt.Month >= 10 ? dt.Month.ToString() : "0" + dt.Month.ToString();
                string monthPayPre = "";
                // Tails here cover only '1Р' to '5Р'; '1РП' payments for the bill's month are not
                // deducted.
                monthPayPre = "'" + dtMonthPre + "-1Р', '" + dtMonthPre + "-2Р', '" + dtMonthPre + "-3Р', '" + dtMonthPre + "-4Р', '" + dtMonthPre + "-5Р'";

                string sdPreBegin = MainVar.DateToDateFormat(sD1.AddMonths(-1));
                string sdPreNow = MainVar.DateToDateTimeFormat(DateTime.Now);
                string sdPreEnd = MainVar.DateToDateFormat(sD2.AddDays(1));





                // Same date bounds as the first-group deduction.
                zQ = string.Format(@" select sum(suma) sp  from ibs_pay 
where noderef= {0} and dt>={1}  and dt <={2} and substring(month_index from (position('/' in month_index)+1 ))  in ({3})  ", nodeid, sdPreBegin, DateTime.Now > dt.AddMonths(1) ? sdPreNow : sdPreEnd, monthPayPre);


                sumPayRab = dm.GetDoubleNE(zQ);
                sumPayRab = Math.Round(sumPayRab, 2, MidpointRounding.AwayFromZero);
                sumPay = sumPay - sumPayRab;


            }
            else
            {
                // With no earlier '1РП' bill, the second balance becomes 0.
                sbPost1 = 0;
                sbPre = 0;
            }
            dbPost = sbPost1 + sbPre;
            dbPost = sumPay - dbPost;

            Dolg = Math.Round(Dolg, 2, MidpointRounding.AwayFromZero);
            rez.Add(Dolg);
            dbPost = Math.Round(dbPost, 2, MidpointRounding.AwayFromZero);
            rez.Add(dbPost);

            // The corrected entries are always 0, which keeps the list the same four-item shape as
            // getBalansAlternative.
            dolgold = 0;
            dbPostRab = 0;
            rez.Add(dolgold);
            rez.Add(dbPostRab);


            return rez;
        }



    }
}

/*
 * Builds and runs SQL through the passed ARM.DM object to return hourly totals of half-hourly
 * readings, and to compute a node's balance of payments against monthly charges plus tax.
 * GetHourGraphForNode either sums a node's own feeders with signs taken from their parameters or
 * sums an explicit feeder list unsigned. getBalansCurrent loops month by month, multiplying summed
 * volumes by a tariff and adding tax on the running total, then subtracts that total from the
 * payments in the same period. The isR flag selects the tariff parameter, its scaling and the set
 * of payment codes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace Common
{
    public static partial class GetDataClass
    {
        //получение данных по графикам 30 минутки в первичку
        public static DataTable GetHourGraphForNode(ARM.DM dm, int nodeId, DateTime startDt, DateTime endDt, string fiders)
        {
            string qry = "";
            // Only an exact empty string selects the node's feeders; null goes to the
            // explicit-list branch but skips the filtering step.
            if (fiders == "")
            {
                // Each half-hour value is rounded to 5 decimals and multiplied by -1 for feeder
                // type 30 or a CALC_DR_OUT parameter, otherwise +1. Rows join where g.dr equals
                // the parameter value, and only types 10 and 30 with a nonzero value count. The
                // end time is exclusive.
                qry = string.Format(@"
           select date_trunc('hour', dt) as dt, sum(round(real_val,5)*znak) as val
            from d_gr30 g join
                 (select f.idfiders, val::integer as dr, case when idtypefider=30 then -1 when paramname='CALC_DR_OUT' then -1 else +1 end as znak
                   from t_fiders f join t_fidersparam fp on f.idfiders = fp.idfiders
                    where f.idfiders in (select {0}fgetnodefidersid({3})) and (paramname='CALC_DR_IN' or paramname='CALC_DR_OUT')
                          and idtypefider in (10,30) and val <> '0') ff
                 on g.idfiders=ff.idfiders and g.dr=ff.dr
             where g.idfiders in (select {0}fgetnodefidersid({3})) and g.dt>={1}::timestamp without time zone and g.dt<{2}::timestamp without time zone
              group by date_trunc('hour', dt)
               order by date_trunc('hour', dt)", ARM.MainVar.FuncPrefix, ARM.MainVar.DateToDateTimeFormat(startDt), ARM.MainVar.DateToDateTimeFormat(endDt), nodeId);
            }
            else
            {
                if (fiders != null)
                {
                    // Keeps only trimmed entries that are whole integers with an optional minus,
                    // so " 12, x, -3" becomes "12,-3".
                    fiders = string.Join(",", fiders.Split(',').Select(s => s.Trim()).Where(s => Regex.IsMatch(s, @"^-?\d+$")));
                }
                // In the explicit list, values are summed without any sign.
                qry = string.Format(@"
           select date_trunc('hour', dt) as dt, sum(round(real_val,5)) as val
            from d_gr30 g 
             where g.idfiders in ({0}) and g.dt>={1}::timestamp without time zone and g.dt<{2}::timestamp without time zone
              group by date_trunc('hour', dt)
               order by date_trunc('hour', dt)", fiders, ARM.MainVar.DateToDateTimeFormat(startDt), ARM.MainVar.DateToDateTimeFormat(endDt));
            }

            return dm.ExecQryNE(qry);
        }

        /// <summary>
        /// Returns payments minus charges with tax for the months from sD1 to sD2; a negative
        /// result means charges exceed payments.
        /// </summary>
        public static double getBalansCurrent(ARM.DM dm, int nodeid, DateTime sD1, DateTime sD2, bool isR)
        {
            double v1 = 0, v2 = 0, v3 = 0, v4 = 0, v5 = 0;
            double pay = 0;
            double NDS;
            string qry = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");
            // The tax is stored as a whole percentage, so "20" gives 0.2; Convert.ToInt32 throws
            // on text that is not an integer.
            NDS = Convert.ToInt32(qry) / 100D;
            if (!isR)
            {

                // Runs once per month with both ends included; if sD1 is after sD2 the loop is
                // skipped and the charges stay 0.
                for (DateTime pd = sD1; pd <= sD2; pd = pd.AddMonths(1))
                {
                    v1 = 0;
                    // Reduces pd to the first day of its month, so day 15 of month 3 becomes 01.03
                    // of the same year.
                    string a = ARM.MainVar.DateToDateFormat(Convert.ToDateTime("01." + (pd.Month < 10 ? ("0" + pd.Month.ToString()) : pd.Month.ToString()) + "." + pd.Year.ToString()));
                    // Sums the four volume parameters F1A, F1B, F2A and F2B for that month.
                    for (int i = 1; i < 3; i++)
                    {
                        for (int j = 1; j < 3; j++)
                        {
                            string k = (j == 1) ? "A" : "B";
                            string denom = "IBS_VOLUME_F" + i.ToString() + k;
                            qry = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeid, denom, a);
                            v1 += dm.GetDoubleNE(qry);
                        }
                    }
                    // A negative volume total is clamped to zero so it cannot reduce the charges.
                    if (v1 < 0)
                    {
                        v1 = 0;
                    }

                    string tarif_bill = "IBS_TARIF_BILL";
                    // The tariff used is the one at the latest date on or before the month with a
                    // positive value, or failing that the latest positive one overall; rows with a
                    // null dateVal also match.
                    qry = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND cast(paramval as float) > 0  AND dateval <= {2}), 
                (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND paramval<>'0.00' AND cast(paramval as float) > 0  AND nph.idnode = {0}))
                OR dateVal is null) ", nodeid, tarif_bill, a);

                    v2 = dm.GetDoubleNE(qry) * v1;
                    // Rounding goes through decimal and away from zero, so 10.005 becomes 10.01.
                    v2 = (double)Math.Round((decimal)v2, 2, MidpointRounding.AwayFromZero);
                    v3 += v2;
                    // Tax is recomputed on the running total v3, so after the last month v5 holds
                    // all months' charges plus tax.
                    v4 = NDS * v3;
                    v4 = (double)Math.Round((decimal)v4, 2, MidpointRounding.AwayFromZero);
                    v5 = v3 + v4;
                }
                string ddt1 = ARM.MainVar.DateToDateFormat(sD1);
                string ddt2 = ARM.MainVar.DateToDateFormat(sD2);
                // Payments are taken after sD1 and up to sD2 inclusive, and only those whose
                // month_index text after its last hyphen is one of the listed codes.
                qry = string.Format(@" select sum(suma) sp  from ibs_pay where noderef= {0} and dt>{1}  and dt <={2}
and  reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) in ('1','2','3','4','5','1К','2К','3К','4К','5К', '1П')", nodeid, ddt1, ddt2);
                pay = dm.GetDoubleNE(qry);
                pay = (double)Math.Round((decimal)pay, 2, MidpointRounding.AwayFromZero);

            }
            else
            {
                for (DateTime pd = sD1; pd <= sD2; pd = pd.AddMonths(1))
                {
                    v1 = 0;
                    string a = ARM.MainVar.DateToDateFormat(Convert.ToDateTime("01." + (pd.Month < 10 ? ("0" + pd.Month.ToString()) : pd.Month.ToString()) + "." + pd.Year.ToString()));
                    for (int i = 1; i < 3; i++)
                    {
                        for (int j = 1; j < 3; j++)
                        {
                            string k = (j == 1) ? "A" : "B";
                            string denom = "IBS_VOLUME_F" + i.ToString() + k;
                            qry = string.Format("select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateval = {2}", nodeid, denom, a);
                            v1 += dm.GetDoubleNE(qry);
                        }
                    }
                    if (v1 < 0)
                    {
                        v1 = 0;
                    }

                    // This branch uses the IBS_OPERATOR parameter and picks its date relative to
                    // the current time rather than to the month being processed.
                    string tarif_bill = "IBS_OPERATOR";

                    string dt = ARM.MainVar.DateToDateTimeFormat(DateTime.Now);
                    qry = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND 
(dateVal = COALESCE((SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0} AND dateval <= {2} AND cast(paramval as int) > 0), 
                    (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{1}' AND nph.idnode = {0}))
                    OR dateVal is null) ", nodeid, tarif_bill, dt);
                    dm.GetStringNE(qry);

                    // The value is divided by 1000, so a value of 2500 with volume 40 gives 2500 /
                    // 1000 * 40 = 100.
                    v2 = dm.GetDoubleNE(qry) /1000 * v1;

                    v2 = (double)Math.Round((decimal)v2, 2, MidpointRounding.AwayFromZero);
                    v3 += v2;
                    v4 = NDS * v3;
                    v4 = (double)Math.Round((decimal)v4, 2, MidpointRounding.AwayFromZero);
                    v5 = v3 + v4;
                }
                string ddt1 = ARM.MainVar.DateToDateFormat(sD1);
                string ddt2 = ARM.MainVar.DateToDateFormat(sD2);
                // The same payment sum, restricted to a different set of month_index codes.
                qry = string.Format(@" select sum(suma) sp  from ibs_pay where noderef= {0} and dt>{1}  and dt <={2}
and  reverse(substring(reverse(month_index) for (position('-' in reverse(month_index) )-1))) in ('1Р','2Р','3Р','4Р','5Р','1РП')", nodeid, ddt1, ddt2);
                pay = dm.GetDoubleNE(qry);
                pay = (double)Math.Round((decimal)pay, 2, MidpointRounding.AwayFromZero);

            }

            return pay - v5;
        }



    }

}

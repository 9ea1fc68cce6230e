/*
 * Calculates monthly tariff figures for network nodes and feeders from database parameters and
 * hourly meter data. getTarifCalc builds a price list: an energy price plus margin and a transfer
 * tariff, each without and with VAT, followed by their totals. getTarif and getTarifP weight a
 * tariff feeder's hourly values by a node's hourly consumption graph. getTarif stores the weighted
 * price as node parameters, and getTarifP writes it per feeder into ibs_volumes. getTarifBal
 * divides an imbalance cost by a balancing volume and stores the result as IBS_TARIF_BAL. getTarif
 * reads IBS_TARIF_BAL and getTarifBal reads IBS_TARIF_WITHOUTBAL, so the stored IBS_TARIF_BILL for
 * a month depends on which of the two runs last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ARM;
using Npgsql;
namespace Common
{
    public static partial class GetDataClass
    {
        /// <summary>
        /// Returns a List&lt;double&gt; of six values: [0] energy price without VAT, [1] with VAT,
        /// [2] transfer tariff without VAT, [3] with VAT, [4] = [0] + [2] and [5] = [1] + [3]. The
        /// isWeb flag picks exactly one of three energy-price paths, and each path adds two values.
        /// That keeps the transfer and total steps below at fixed positions.
        /// </summary>
        public static object getTarifCalc(DM dm, DateTime sD1, string osr, string grp, string uclass, string tp, double valMarg, double volCons, Dictionary<DateTime, double> graph24, bool isWeb)
        {
            List<double> lstRes = new List<double>();

            double volsum = 0;
            double co_bal = 0;
            double cost = 0;
            double hourCost = 0;
            double prevCost = 0;
            double sngl2 = 0;
            double NDSVal = 0;
            string time1 = "";
            string time2 = "";
            string sDT = "";
            string query = "";

            // The VAT parameter is converted with Convert.ToInt32, so it must be a whole
            // percentage. For example, "20" gives NDSVal 0.2, and a value such as "20.5" throws.
            string NDS = dm.GetString("select val from t_sysparam where paramtype = 17 and paramname = 'NDS'");

            NDSVal = Convert.ToInt32(NDS) / 100d;

            sDT = MainVar.DateToDateFormat(sD1);

            if (!isWeb)
            {
                if (grp == "2") //прочие
                {
                    // For group "2", the price is the single typetarif 10 value for company tp on
                    // date sD1. The margin is added before any rounding. For example, 3.5 + 0.4 =
                    // 3.9 without VAT, and 3.9 * 1.2 = 4.68 with VAT at 20%.
                    query = string.Format("select val from ibs_tarif where comp_ref={0}  and dt = {1} and typetarif = 10", SqlNumber(tp), sDT);
                    cost = dm.GetDoubleNE(query);
                    cost = cost + valMarg;

                    lstRes.Add(cost); //первая цена

                    cost = cost * (1 + NDSVal);
                    cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);
                    lstRes.Add(cost); //вторая цена
                }
                else
                {
                    // Volume-weighted average price over the hours in graph24. For each hour, the
                    // half-hour values of feeder tp inside [hour, hour + 1) are summed and used as
                    // that hour's price. The price is then multiplied by the hour's volume and
                    // added to co_bal, while volsum collects the volumes.
                    foreach (KeyValuePair<DateTime, double> entry in graph24)
                    {
                        sngl2 = entry.Value;
                        volsum = volsum + sngl2;
                        time1 = MainVar.DateToDateTimeFormat(entry.Key);
                        time2 = MainVar.DateToDateTimeFormat(entry.Key.AddHours(1));

                        query = string.Format(@"select date_trunc('hour', dt) as dt,sum(val) sv from d_gr30 where  dt>= {0} and dt < {1} 
and idfiders = {2} 
group by date_trunc('hour', dt)     
order by date_trunc('hour', dt)", time1, time2, SqlNumber(tp));

                        DataTable dtVol = dm.ExecQryNE(query);

                        // When the query returns no rows, hourCost is not reset and keeps the
                        // value from the previous hour.
                        if (dtVol != null && dtVol.Rows.Count > 0)
                        {
                            try
                            {
                                hourCost = Convert.ToDouble(dtVol.Rows[0]["sv"].ToString());

                            }
                            catch (Exception)
                            {
                                hourCost = 0;
                            }
                        }

                        // A zero price is replaced by the last non-zero price. For example, hourly
                        // prices 5, 0, 6 with volumes 1, 2, 1 become 5, 5, 6. That gives co_bal =
                        // 5 + 10 + 6 = 21, volsum = 4 and cost = 5.25.
                        if (hourCost != 0)
                        {
                            prevCost = hourCost;
                        }
                        else
                        {
                            hourCost = prevCost;
                        }

                        co_bal = co_bal + (sngl2 * hourCost);

                    }

                    // With zero total volume the average is 0. The margin is still added
                    // afterwards, so the first price then equals valMarg.
                    if (volsum != 0)
                    {
                        cost = co_bal / volsum;
                    }
                    else
                    {
                        cost = 0;
                    }
                    // In this path the average is rounded before the margin is added, whereas the
                    // group "2" path adds the margin to the unrounded price.
                    cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);
                    cost = cost + valMarg;
                    lstRes.Add(cost); //первая цена

                    cost = cost * (1 + NDSVal);
                    cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);
                    lstRes.Add(cost); //вторая цена 
                }
            }
            // The web path ignores the passed valMarg whenever a margin range in sp_list matches
            // volCons. When no range matches, the passed value is kept.
            if (isWeb)
            {
                DataTable dt = dm.ExecQryNE("select val, name_param from sp_list where denom = 'IBS_MARGIN'");
                foreach (DataRow dr in dt.Rows)
                {

                    // name_param is expected as "begin-end". For example, "100-500" gives begin
                    // 100 and end 500, so volCons 100 matches and 500 does not. A value without
                    // '-' makes Substring throw.
                    query = dr["name_param"].ToString();
                    int index = query.IndexOf('-');
                    int begin = Convert.ToInt32(query.Substring(0, index));
                    int end = Convert.ToInt32(query.Substring(index + 1).Trim());
                    // Ranges are checked in row order. If several ranges contain volCons, the last
                    // matching row sets the margin.
                    if (volCons >= begin && volCons < end)
                    {
                        valMarg = Convert.ToDouble(dr["val"].ToString().ReplaceDecSeparator(""));
                    }

                }

                query = string.Format("select val from ibs_tarif where comp_ref={0}  and dt = {1} and typetarif = 10", SqlNumber(tp), sDT);
                cost = dm.GetDoubleNE(query);

                cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);

                cost = cost + valMarg;

                lstRes.Add(cost); //первая цена

                cost = cost * (1 + NDSVal);
                cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);
                lstRes.Add(cost); //вторая цена
            }

            cost = 0;

            // 2 - тариф на передачу

            query = string.Format("select val from ibs_tarif where comp_ref={0} and class_ref={1} and dt = {2} and typetarif = 2", SqlNumber(osr), SqlNumber(uclass), sDT);
            // Transfer tariff for company osr and class uclass, typetarif 2, scaled down by 1000
            // before rounding. For example, 850 becomes 0.85.
            cost = dm.GetDoubleNE(query);

            cost = cost / 1000;

            cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);

            lstRes.Add(cost); //первая цена

            cost = cost * (1 + NDSVal);
            cost = Math.Round(cost, Config.Instance.PrecisionTAR, MidpointRounding.AwayFromZero);
            lstRes.Add(cost); //вторая цена

            // The totals index the list by position, so the order of the Add calls above must not
            // change.
            cost = lstRes[0] + lstRes[2];
            lstRes.Add(cost); //первая цена

            cost = lstRes[1] + lstRes[3];
            lstRes.Add(cost); //вторая цена


            return lstRes;
        }

        /// <summary>
        /// Computes a node's weighted price for the month. It reads the contract start and the
        /// child feeders, loads the node's hourly graph, and reads the tariff feeder's hourly
        /// values. It then multiplies the two hour by hour and divides the sum by the total volume.
        /// Returns [total volume, sum of volume * price, weighted price]. A positive price is also
        /// stored as IBS_TARIF_WITHOUTBAL and, combined with IBS_TARIF_BAL, as IBS_TARIF_BILL.
        /// </summary>
        public static object getTarif(DM dm, int nodeid, int uclass, DateTime sD1, DateTime sD2, string bType)
        {
            DataTable dt;
            DataTable dttarbalchilds;

            string strTarif;
            double balsum = 0, volsum = 0, COBAL = 0;
            string time1 = "";
            string time2 = "";
            string sDT = "";

            string qDBeg = "";
            string query;
            DateTime dBeg;
            string sFmt = "dd.MM.yyyy";
            CultureInfo provider = CultureInfo.InvariantCulture;

            // Takes the IBS_DBEG_DOG value with the latest dateval for the node. It must parse as
            // "dd.MM.yyyy", and the later of that date and sD1 becomes the start of the data
            // range.
            string DBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})"
                                  , nodeid);

            try
            {
                dBeg = DateTime.ParseExact(DBeg, sFmt, provider);
                //больший из двух: начало действия договора и начало месяца
                dBeg = dBeg > sD1 ? dBeg : sD1;
            }
            catch (Exception)
            {
                // A missing or unparsable contract date returns three zeros before anything is
                // queried or written.
                return new List<double> { 0, 0, 0 }; //если нет даты начала действия договора, 
                //то цена на сбыт = 0
            }

            sDT = MainVar.DateToDateFormat(sD1);
            int beg, end;

            // uclass picks the feeder filter and the tariff parameter name. 0 takes all feeders of
            // the node with IBS_TARIF. 1 keeps feeders whose fgetfiderkoefuh value is in [35000,
            // 99999). Any other value keeps [0, 35000). For classes other than 0 the name gets the
            // class appended, e.g. uclass 2 gives "IBS_TARIF2".
            switch (uclass)
            {
                case 0:

                    query = string.Format(@" select idd from (select idd from ( select {1}fgetnodefidersid({0}) idd)  p1 ) p2  ", nodeid, MainVar.FuncPrefix);

                    strTarif = "IBS_TARIF";
                    break;
                case 1: //потребитель услуги 2
                    beg = 35000;
                    end = 99999;

                    query = string.Format(@" select idd from (select idd, {4}fgetfiderkoefuh(idd, {3}) UH from ( select {4}fgetnodefidersid({0}) idd)  p1 ) p2  where UH >={1} and UH < {2} ", nodeid, beg, end, sDT, MainVar.FuncPrefix);

                    strTarif = "IBS_TARIF" + uclass;
                    break;

                default:

                    beg = 0;
                    end = 35000;

                    query = string.Format(@" select idd from (select idd, {4}fgetfiderkoefuh(idd, {3}) UH from ( select {4}fgetnodefidersid({0}) idd)  p1 ) p2  where UH >={1} and UH < {2} ", nodeid, beg, end, sDT, MainVar.FuncPrefix);

                    strTarif = "IBS_TARIF" + uclass;
                    break;
            }

            List<int> lstIDBYTTP = new List<int>();
            bool isURoot = false;
            string str = "";

            // Reads the latest value of each of the four IBS_GZ* parameters for this node.
            string tarBalChildsQuery = $@"select t.idnode, t.paramdenom, last_val.paramval
            from(
            select idnode, paramdenom, max(dateval) last_date
            from t_nodeparam
            group by idnode, paramdenom
            ) t
            left join t_nodeparam last_val on last_val.idnode = t.idnode and last_val.paramdenom = t.paramdenom  and last_val.dateval = last_date
            where t.paramdenom in ('IBS_GZA1', 'IBS_GZA2', 'IBS_GZB1', 'IBS_GZB2')
            and t.idnode in ({nodeid})
            order by idnode, paramdenom ";


            dm.ExecQry(ds, "tblParams", tarBalChildsQuery);

            foreach (var item in ds.Tables["tblParams"].Rows)
            {
                str = ((DataRow)item)["paramval"].ToString();
                // The node counts as a root when any of those values is not "", "0" or "-1".
                // isURoot is OR-ed across rows, so one such value is enough.
                isURoot = (str != "" && str != "0" && str != "-1") || isURoot;
            }

            string idsList = "";
            if (isURoot)
            {
                foreach (var item in ds.Tables["tblParams"].Rows)
                {
                    str = ((DataRow)item)["paramval"].ToString();
                    if (str != "" && str != "0" && str != "-1")
                    {
                        lstIDBYTTP.Add(Convert.ToInt32(str));
                    }
                }
                // Only in the root branch does idsList hold the ids. In the query branch it stays
                // empty, and lstIDBYTTP only decides whether the graph is loaded at all.
                idsList = string.Join(",", lstIDBYTTP);
            }
            else
            {
                // Runs the feeder query on ARM.MainVar.localDM rather than on the passed dm.
                lstIDBYTTP = ARM.MainVar.localDM.ExecQryNE(query).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idd"])).ToList();
            }



            if (lstIDBYTTP.Count > 0)
            {
                // The graph runs from the contract-adjusted start to one second before sD2.
                // Without any feeder ids, dttarbalchilds stays null and volsum stays 0.
                dttarbalchilds = GetHourGraphForNode(dm, nodeid, dBeg, sD2.AddSeconds(-1), idsList);
            }
            else
            {
                dttarbalchilds = null;
            }

            string tO = MainVar.DateToDateTimeFormat(System.DateTime.Now);

            // Looks up the tariff feeder id: the non-empty strTarif value dated at or before now,
            // or else the latest non-empty value of any date.
            qDBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {1} and paramdenom = '{0}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}' AND nph.idnode = {1} AND paramval <> '' AND dateval <= {2}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}'  AND paramval <> '' AND nph.idnode = {1})) "
                                  , strTarif, nodeid, tO);

            if (qDBeg == "")
            { //вернуть 0, если не проинициализирован фидер
                qDBeg = "-9991";
            }

            time1 = MainVar.DateToDateTimeFormat(dBeg);
            time2 = MainVar.DateToDateTimeFormat(sD2.AddSeconds(-1));

            // Hourly sums of the tariff feeder's half-hour values over the same range as the
            // graph, ordered by hour.
            query = string.Format(@"select date_trunc('hour', dt) as dt,sum(val) sv from d_gr30 where  dt>= {0} and dt < {1} 
and idfiders = {2} 
group by date_trunc('hour', dt)     
order by date_trunc('hour', dt)", time1, time2, qDBeg);

            dt = dm.ExecQryNE(query);

            // The arrays are sized to the hours in sD1's month, e.g. 744 for a 31-day month and
            // 672 for a 28-day month. Graph and price rows are paired by row index, not by
            // timestamp. Both must therefore start at the same hour and have no gaps.
            int res = 24 * DateTime.DaysInMonth(sD1.Date.Year, sD1.Date.Month);
            double[] Vtbc = new double[res];
            double[] Vf = new double[res];
            double[] valres = new double[res];

            if (dttarbalchilds != null)
            {
                for (int i = 0; i < dttarbalchilds.Rows.Count; i++)
                {
                    try
                    {
                        Vtbc[i] = double.Parse(dttarbalchilds.Rows[i]["val"].ToString());
                    }
                    catch (Exception)
                    {
                        Vtbc[i] = 0;
                    }
                }
                // A graph value that does not parse is stored as 0, so it adds nothing to volsum.
                volsum = Vtbc.Sum();
            }

            if (volsum != 0 && dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        Vf[i] = double.Parse(dt.Rows[i]["sv"].ToString());
                    }
                    catch (Exception)
                    {
                        Vf[i] = 0;
                    }

                    // balsum only serves as a non-zero check on the prices here. It is overwritten
                    // with the weighted price further down.
                    balsum = Vf.Sum();
                }
            }

            if (volsum != 0 && balsum != 0)
            {
                for (int i = 0; i < valres.Length; i++)
                {
                    try
                    {
                        valres[i] = Vtbc[i] * Vf[i];
                    }
                    catch (Exception)
                    {
                        valres[i] = 0;
                    }
                }
                // COBAL is the sum of volume * price. Hours missing from either array contribute
                // 0.
                COBAL = valres.Sum();
            }

            List<double> lResult = new List<double>();
            lResult.Add(volsum);
            lResult.Add(COBAL);

            if (volsum != 0)
            {
                // Example: volumes 10 and 20 with prices 3 and 4 give COBAL = 110 and volsum = 30.
                // The price is then 3.666666…, rounded to 3.66667 at five decimals.
                balsum = COBAL / volsum;
            }
            else
            {
                balsum = 0;
            }

            balsum = Math.Round(balsum, 5, MidpointRounding.AwayFromZero);

            lResult.Add(balsum);

            // Each stored parameter is deleted for sD1 and then inserted again, so the node keeps
            // a single value per date. Database errors are swallowed, so a failed delete can leave
            // a duplicate and a failed insert leaves no value.
            if (balsum > 0) //пишем в параметры узла
            {
                string param = "IBS_TARIF_WITHOUTBAL";
                query = string.Format("delete from t_nodeparam where idnode = {0} and paramdenom = '{1}' and dateval = {2} "
                    , nodeid, param, MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

                // The value is written with PrecisionTAR decimals in the invariant culture, so the
                // SQL literal always uses a dot.
                query = string.Format("insert into t_nodeparam values ({0},'{1}', {2}, {3}) "
                    , nodeid, param, balsum.ToString("F" + Config.Instance.PrecisionTAR.ToString(), CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

                param = "IBS_TARIF_BAL";
                query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateVal = {2}  "
                    , nodeid, param, MainVar.DateToDateTimeFormat(sD1));

                // The bill adds this month's IBS_TARIF_BAL when it is positive. For example,
                // 3.66667 + 0.5 = 4.16667 is stored as IBS_TARIF_BILL, while IBS_TARIF_WITHOUTBAL
                // keeps 3.66667.
                double tariWithoutBalance = dm.GetDoubleNE(query);
                if (tariWithoutBalance > 0) //если это не узел верхнего уровня
                {
                    balsum = balsum + tariWithoutBalance;
                }



                param = "IBS_TARIF_BILL";
                query = string.Format("delete from t_nodeparam where idnode = {0} and paramdenom = '{1}' and dateval = {2} "
                    , nodeid, param, MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

                query = string.Format("insert into t_nodeparam values ({0},'{1}', {2}, {3}) "
                    , nodeid, param, balsum.ToString("F" + Config.Instance.PrecisionTAR.ToString(), CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

            }

            return lResult;
        }

        /// <summary>
        /// Does the same weighted-price calculation as getTarif, but once per active feeder of the
        /// node in ibs_platform (rows with d2 null). The results go into ibs_volumes instead of
        /// node parameters. The returned list grows by [volume, volume * price, price] for each
        /// feeder, e.g. two feeders give six values. A node with no feeders gives an empty list.
        /// </summary>
        public static object getTarifP(DM dm, int nodeid, int uclass, DateTime sD1, DateTime sD2, string bType)
        {
            DataTable dt;
            DataTable dttarbalchilds;

            string strTarif;
            double balsum = 0, volsum = 0, COBAL = 0;
            string time1 = "";
            string time2 = "";
            string sDT = "";

            string qDBeg = "";
            string query;
            DateTime dBeg;
            string sFmt = "dd.MM.yyyy";
            CultureInfo provider = CultureInfo.InvariantCulture;

            List<double> resLst = new List<double>();

            string DBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})"
                                  , nodeid);

            try
            {
                dBeg = DateTime.ParseExact(DBeg, sFmt, provider);
                //больший из двух: начало действия договора и начало месяца
                dBeg = dBeg > sD1 ? dBeg : sD1;
            }
            catch (Exception)
            {
                return new List<double> { 0, 0, 0 }; //если нет даты начала действия договора, 
                //то цена на сбыт = 0
            }            

            sDT = MainVar.DateToDateFormat(sD1);
            int beg, end;

            switch (uclass)
            {
                case 0:

                    query = string.Format(@" select idd from (select idd from ( select {1}fgetnodefidersid({0}) idd)  p1 ) p2  ", nodeid, MainVar.FuncPrefix);

                    strTarif = "IBS_TARIF";
                    break;
                case 1: //потребитель услуги 2
                    beg = 35000;
                    end = 99999;

                    query = string.Format(@" select idd from (select idd, {4}fgetfiderkoefuh(idd, {3}) UH from ( select {4}fgetnodefidersid({0}) idd)  p1 ) p2  where UH >={1} and UH < {2} ", nodeid, beg, end, sDT, MainVar.FuncPrefix);

                    strTarif = "IBS_TARIF" + uclass;
                    break;

                default:

                    beg = 0;
                    end = 35000;

                    query = string.Format(@" select idd from (select idd, {4}fgetfiderkoefuh(idd, {3}) UH from ( select {4}fgetnodefidersid({0}) idd)  p1 ) p2  where UH >={1} and UH < {2} ", nodeid, beg, end, sDT, MainVar.FuncPrefix);

                    strTarif = "IBS_TARIF" + uclass;
                    break;
            }

            string str = "";

            // Only rows with d2 null are taken, so feeders with an end date are left out.
            string tarBalChildsQuery = $@"SELECT idfiders from ibs_platform where noderef = {nodeid} and d2 is null ";


            dm.ExecQry(ds, "tblFiders", tarBalChildsQuery);

            foreach (var item in ds.Tables["tblFiders"].Rows)
            {
                str = ((DataRow)item)["idfiders"].ToString();
                volsum = 0; balsum = 0; COBAL = 0;

                // Each feeder's own id is passed as the id list, so every iteration loads that
                // feeder's graph.
                dttarbalchilds = GetHourGraphForNode(dm, nodeid, dBeg, sD2.AddSeconds(-1), str);

                string tO = MainVar.DateToDateTimeFormat(System.DateTime.Now);

                // The tariff feeder depends only on nodeid and strTarif, so every feeder in the
                // loop is weighted against the same hourly prices.
                qDBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {1} and paramdenom = '{0}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}' AND nph.idnode = {1} AND paramval <> '' AND dateval <= {2}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}'  AND paramval <> '' AND nph.idnode = {1})) "
                                      , strTarif, nodeid, tO);

                if (qDBeg == "")
                { //вернуть 0, если не проинициализирован фидер
                    qDBeg = "-9991";
                }

                time1 = MainVar.DateToDateTimeFormat(dBeg);
                time2 = MainVar.DateToDateTimeFormat(sD2.AddSeconds(-1));

                query = string.Format(@"select date_trunc('hour', dt) as dt,sum(val) sv from d_gr30 where  dt>= {0} and dt < {1} 
and idfiders = {2} 
group by date_trunc('hour', dt)     
order by date_trunc('hour', dt)", time1, time2, qDBeg);

                dt = dm.ExecQryNE(query);

                // Same hour-count sizing and row-index pairing as in getTarif.
                int res = 24 * DateTime.DaysInMonth(sD1.Date.Year, sD1.Date.Month);
                double[] Vtbc = new double[res];
                double[] Vf = new double[res];
                double[] valres = new double[res];

                if (dttarbalchilds != null)
                {
                    for (int i = 0; i < dttarbalchilds.Rows.Count; i++)
                    {
                        try
                        {
                            Vtbc[i] = double.Parse(dttarbalchilds.Rows[i]["val"].ToString());
                        }
                        catch (Exception)
                        {
                            Vtbc[i] = 0;
                        }
                    }
                    // volsum, balsum and COBAL are declared outside the loop and are reset for
                    // each feeder, so a feeder with no data reports zeros.
                    volsum = Vtbc.Sum();
                }

                if (volsum != 0 && dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        try
                        {
                            Vf[i] = double.Parse(dt.Rows[i]["sv"].ToString());
                        }
                        catch (Exception)
                        {
                            Vf[i] = 0;
                        }

                        balsum = Vf.Sum();
                    }
                }

                if (volsum != 0 && balsum != 0)
                {
                    for (int i = 0; i < valres.Length; i++)
                    {
                        try
                        {
                            valres[i] = Vtbc[i] * Vf[i];
                        }
                        catch (Exception)
                        {
                            valres[i] = 0;
                        }
                    }
                    COBAL = valres.Sum();
                }

                resLst.Add(volsum);
                resLst.Add(COBAL);

                if (volsum != 0)
                {
                    balsum = COBAL / volsum;
                }
                else
                {
                    balsum = 0;
                }

                balsum = Math.Round(balsum, 5, MidpointRounding.AwayFromZero);

                resLst.Add(balsum);

                if (balsum > 0) //пишем в расчет
                {                    
                    string dat = MainVar.DateToDateFormat(sD1);
                    string dateChange = MainVar.DateToDateTimeFormat(DateTime.Now);

                    // Makes sure an ibs_volumes row exists for node, feeder and period, so the
                    // update below has a row to change. A new row starts with zero volumes and
                    // id_zn 1001.
                    if (dm.GetNumberNE($@"select count (*) from ibs_volumes  where noderef={nodeid} and idfiders = {str} AND dt_period = {dat} ") < 1)
                    {
                        query = $@"insert into ibs_volumes (noderef, idfiders, dt_period, vol_decl, vol_corr_prev, vol_corr_cur, vol_fact, edit_user, dateedit, id_zn)
                        values({nodeid},{str},{dat},0,0,0,0,{MainVar.UserInfo.userId},{dateChange}, 1001) ";

                        try
                        {
                            dm.ExecCommand(query);
                        }
                        catch (Exception)
                        {

                        }
                    }

                    string tariWithoutBalance = balsum.ToString("F" + Config.Instance.PrecisionTAR.ToString(), CultureInfo.InvariantCulture);


                    // tar_bill becomes the stored tar_bal plus the computed price. tar_withoutbal
                    // keeps the price alone. If no tar_bal is stored, the bill equals the price.
                    double TarBal = dm.GetDoubleNE("select tar_bal from ibs_volumes where noderef = {0} and idfiders = {1} and dt_period = {2} "
                        ,nodeid, str, dat);

                    TarBal = TarBal + balsum;

                    string tariFac = TarBal.ToString("F" + Config.Instance.PrecisionTAR.ToString(), CultureInfo.InvariantCulture);

                    query = $@"update ibs_volumes set tar_bill = {tariFac}, tar_withoutbal={tariWithoutBalance}, edit_user = {MainVar.UserInfo.userId}, dateedit = {dateChange}, id_zn = 1001 where noderef = {nodeid} and idfiders = {str} and dt_period = {dat} ";

                    try
                    {
                        dm.ExecCommand(query);
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            return resLst;
        }

        /// <summary>
        /// Computes the imbalance cost per unit of volume for the month and returns [volume, cost
        /// per unit, cost]. Note that this order differs from getTarif. A positive per-unit cost is
        /// stored as IBS_TARIF_BAL, and IBS_TARIF_BILL becomes that cost plus the month's
        /// IBS_TARIF_WITHOUTBAL.
        /// </summary>
        public static object getTarifBal(DM dm, int nodeid, DateTime sD1, DateTime sD2)
        {
            double volsum = 0;
            double balsum = 0;
            double bal = 0;
            string param;
            string query;
            int uClass = 0;

            int bType = dm.GetNumberNE("select etype from t_conftree where idnode = {0}", nodeid);

            string sFmt = "dd.MM.yyyy";
            CultureInfo provider = CultureInfo.InvariantCulture;

            string DBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {0} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {0})"
                                  , nodeid);

            DateTime dBeg;
            try
            {
                // Unlike getTarif, a missing or unparsable contract date falls back to sD1 instead
                // of returning early.
                dBeg = DateTime.ParseExact(DBeg, sFmt, provider);
            }
            catch (Exception)
            {
                dBeg = sD1;
            }

            dBeg = dBeg > sD1 ? dBeg : sD1;

            string sDBeg = MainVar.DateToDateTimeFormat(dBeg);
            string sD1d = MainVar.DateToDateTimeFormat(sD1);
            string sD2d = MainVar.DateToDateTimeFormat(sD2);

            param = "IBS_LIABILITY";
            string tO = MainVar.DateToDateTimeFormat(DateTime.Now);

            string qDBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {1} and paramdenom = '{0}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}' AND nph.idnode = {1} AND paramval <> '' AND dateval <= {2}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}'  AND paramval <> '' AND nph.idnode = {1})) "
                                    , param, nodeid, tO);

            // IBS_LIABILITY "2" uses the node's own volumes and cost. Any other value uses the
            // volumes of the child nodes in the same area and a system-wide cost feeder.
            if (qDBeg == "2") //самосбытовой гарантирующий покупатель
            {
                string balanceVol =
                    "'IBS_VOLUME_F1A', 'IBS_VOLUME_F2A', 'IBS_VOLUME_F1B', 'IBS_VOLUME_F2B'";

                query = $@" select count (paramdenom)  from t_nodeparam  where paramdenom in ({balanceVol}) and idnode = {nodeid}  
AND dateval >= {sD1d} AND dateval < {sD2d} ";

                // The count of the four IBS_VOLUME_* parameters inside [sD1, sD2) decides whether
                // the volumes must be loaded first.
                int cnt = dm.GetNumberNE(query);


                query = $@" select sum(cast(paramval as float) ) 
from t_nodeparam  where paramdenom in ({balanceVol}) and idnode = {nodeid}  
AND dateval >= {sD1d} AND dateval < {sD2d} ";




                if (cnt == 0)
                {
                    List<string> nodeIds=new List<string> { nodeid.ToString() };
                    // When no volumes are stored for the month, loadVolume runs for this node
                    // before the sum is read again.
                    loadVolume(dm,nodeIds,sD1);
                    volsum = dm.GetDoubleNE(query);
                }
                else
                {
                    volsum = dm.GetDoubleNE(query);
                }

                query = string.Format(@" select idd from (select idd from ( select {1}fgetnodefidersid({0}) idd)  p1 ) p2  ", nodeid, MainVar.FuncPrefix);

                // Runs on ARM.MainVar.localDM. The cost is read only when the node has at least
                // one feeder; otherwise bal stays 0.
                var lstIDBYPTP = ARM.MainVar.localDM.ExecQryNE(query).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idd"])).ToList();
                if (lstIDBYPTP.Count > 0) //узел с расчетным коммерческим учетом
                {

                    param = "IBS_COSTBAL";

                    tO = MainVar.DateToDateTimeFormat(System.DateTime.Now);
                    // The IBS_COSTBAL feeder id is picked like the tariff feeder in getTarif: the
                    // value dated at or before now, or else the latest non-empty value.
                    string dparam = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {1} and paramdenom = '{0}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}' AND nph.idnode = {1} AND paramval <> '' AND dateval <= {2}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}'  AND paramval <> '' AND nph.idnode = {1})) "
                        , param, nodeid, tO);

                    if (dparam == "")
                    { //вернуть 0, так как не проинициализирован фидер для стоимости небаланса
                        dparam = "-9991";
                    }

                    // Sum of the cost feeder's half-hour values from the contract-adjusted start
                    // up to sD2.
                    query = string.Format("select sum(val) sv from d_gr30 where  dt>= {0} and dt < {1} and idfiders = {2} ", sDBeg, sD2d, dparam);



                    bal = dm.GetDoubleNE(query);
                }

                // Example: bal 1200 and volsum 4000 give 0.3. With zero volume the per-unit cost
                // is 0, and nothing is stored.
                if (volsum != 0)
                {
                    balsum = bal / volsum;
                }
                else
                {
                    balsum = 0;
                }

            }
            else
            {
                bal = 0;

                param = "IBS_AREA";
                tO = MainVar.DateToDateTimeFormat(System.DateTime.Now);

                // qDBeg is reused here and now holds the node's IBS_AREA value.
                qDBeg = dm.GetStringNE(@"select paramval from t_nodeparam where idnode = {1} and paramdenom = '{0}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}' AND nph.idnode = {1} AND paramval <> '' AND dateval <= {2}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{0}'  AND paramval <> '' AND nph.idnode = {1})) "
                                      , param, nodeid, tO);


                // Selects the nodes whose latest IBS_AREA equals this node's area and whose latest
                // IBS_LIABILITY is "1".
                string qChildNodes = $@"select t.idnode from(
select idnode, paramdenom, max(dateval) last_date
from t_nodeparam
group by idnode, paramdenom ) t
left join t_nodeparam last_val on last_val.idnode = t.idnode and last_val.paramdenom = t.paramdenom  and last_val.dateval = last_date  
where t.paramdenom = 'IBS_AREA' and last_val.paramval = '{qDBeg}'
and t.idnode in ( 
select t.idnode from(
select idnode, paramdenom, max(dateval) last_date
from t_nodeparam
group by idnode, paramdenom ) t
left join t_nodeparam last_val on last_val.idnode = t.idnode and last_val.paramdenom = t.paramdenom  and last_val.dateval = last_date  
where t.paramdenom = 'IBS_LIABILITY' and last_val.paramval = '1' )";

                DataTable dtBal = dm.ExecQryNE(qChildNodes);

                // Builds the comma-separated node list used in the volume query below.
                string nodesBal = string.Join(",", dtBal.Rows.Cast<DataRow>().Select(x => x["idnode"].ToString()).ToArray());

                // qDBeg holds the IBS_AREA value at this point, so COST_OES is chosen when the
                // area value is "1" and COST_BO otherwise.
                param = qDBeg == "1" ? "COST_OES" : "COST_BO"; //если САМОСБЫТАЕТ ОАО ЭС то стоимость по ОЭС, если СКПГ то через границу

                // The system parameter holds a feeder id. uClass receives it, and only a positive
                // id leads to the cost being read; otherwise bal stays 0.
                if ((uClass = dm.GetNumberNE(@"select Val from t_SysParam where paramtype = 17 and ParamName = '{0}' ", param)) > 0)
                {
                    //стоймость за небаланс на границе или по ОЭС
                    query = string.Format("select sum(val) sv from d_gr30 where  dt>= {0} and dt < {1} and idfiders = {2} ", sDBeg, sD2d, uClass);
                    bal = dm.GetDoubleNE(query);
                }

                string balanceVol =
                    "'IBS_VOLUME_F1A', 'IBS_VOLUME_F2A', 'IBS_VOLUME_F1B', 'IBS_VOLUME_F2B'";

                query = $@" select sum(cast(paramval as float) ) 
from t_nodeparam  where paramdenom in ({balanceVol}) and idnode in ({nodesBal})  
AND dateval >= {sD1d} AND dateval < {sD2d} ";

              
                // Total of the four IBS_VOLUME_* parameters over the selected child nodes for
                // [sD1, sD2).
                volsum = dm.GetDoubleNE(query);

                // balsum is already 0, so zero volume leaves the per-unit cost at 0.
                if (volsum != 0)
                {
                    balsum = bal / volsum;
                }

            }

            List<double> lRes = new List<double>();

            lRes.Add(volsum);
            lRes.Add(balsum);
            lRes.Add(bal);

            // Each parameter is stored with the same delete-then-insert pattern as in getTarif,
            // and errors are ignored.
            if (balsum > 0) //пишем в расчет
            {
                param = "IBS_TARIF_BAL";
                query = string.Format("delete from t_nodeparam where idnode = {0} and paramdenom = '{1}' and dateval = {2} "
                    , nodeid, param, MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

                query = string.Format("insert into t_nodeparam values ({0},'{1}', {2}, {3}) "
                    , nodeid, param, balsum.ToString("F" + Config.Instance.PrecisionTAR.ToString(), CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

                param = "IBS_TARIF_WITHOUTBAL";
                query = string.Format(@"select paramval from t_nodeparam where idnode={0} and paramdenom ='{1}' AND dateVal = {2}  "
                    , nodeid, param, MainVar.DateToDateTimeFormat(sD1));

                // Adds this month's IBS_TARIF_WITHOUTBAL when it is positive. For example, 0.3 +
                // 3.66667 is stored as IBS_TARIF_BILL 3.96667 at five decimals.
                double tariWithoutBalance = dm.GetDoubleNE(query);
                if(tariWithoutBalance>0) //если это не узел верхнего уровня
                {
                    balsum = balsum + tariWithoutBalance;
                }


                param = "IBS_TARIF_BILL";
                query = string.Format("delete from t_nodeparam where idnode = {0} and paramdenom = '{1}' and dateval = {2} "
                    , nodeid, param, MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

                query = string.Format("insert into t_nodeparam values ({0},'{1}', {2}, {3}) "
                    , nodeid, param, balsum.ToString("F" + Config.Instance.PrecisionTAR.ToString(), CultureInfo.InvariantCulture), MainVar.DateToDateTimeFormat(sD1));

                try
                {
                    dm.ExecCommand(query);
                }
                catch (Exception)
                {

                }

            }

            return lRes;
        }

        /// <summary>
        /// Turns a string into an integer SQL literal, or "NULL" when it does not parse as a long.
        /// NumberStyles.Integer allows a sign and surrounding spaces, so " +42 " gives "42", while
        /// "4a" or "3.5" gives "NULL". A "NULL" id then matches no ibs_tarif row in the comparisons
        /// above.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }
    }
}

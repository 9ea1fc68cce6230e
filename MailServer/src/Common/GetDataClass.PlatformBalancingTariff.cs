/*
 * Computes a balancing tariff for one node over the period sD1 to sD2 and writes it into
 * ibs_volumes for each platform feeder row with no end date. The contract start date, liability
 * mode, cost-balance feeder and area come from the node's dated parameters in t_nodeparam. When
 * liability mode is "2", cost is summed from d_gr30 for the feeder named by IBS_COSTBAL, and
 * volumes are loaded first if none are stored. Otherwise cost comes from the system feeder
 * COST_OES or COST_BO, chosen by area. The tariff is cost divided by the period's fact volume, and
 * a positive tariff is saved as tar_bal, with tar_bill set to tar_withoutbal plus that tariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace Common
{
    public static partial class GetDataClass
    {
        /// <summary>
        /// Returns a List&lt;double&gt; of volume, tariff and cost as they stand after the last
        /// feeder row; if the node has no such rows, all three are zero.
        /// </summary>
        public static object getTarifBalP(ARM.DM dm, int nodeid, DateTime sD1, DateTime sD2)
        {
            // These values live outside the feeder loop, so a later row can read values left by an
            // earlier one.
            double vol_fact = 0, tar = 0, cost = 0;
            string denom, paramVal, sqry;
            bool IBS_LIABILITY = false;
            int idfiders_5U = 0;

            dm.GetNumberNE($"select etype from t_conftree where idnode = {nodeid}");
          
            string dateformat = "dd.MM.yyyy";
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
            // Takes the value at the latest date for IBS_DBEG_DOG; unlike the lookups below, empty
            // values are not filtered out.
            string dateOpen = dm.GetStringNE($@"select paramval from t_nodeparam where idnode = {nodeid} and paramdenom = 'IBS_DBEG_DOG'    
and dateVal = (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_DBEG_DOG' AND nph.idnode = {nodeid})");
            DateTime IBS_DBEG_DOG;
            try
            {
                // The value must match dd.MM.yyyy exactly; any parse failure, including a null or
                // empty value, falls back to sD1.
                IBS_DBEG_DOG = DateTime.ParseExact(dateOpen, dateformat, provider);
            }
            catch (Exception)
            {
                IBS_DBEG_DOG = sD1;
            }
            // Cost is summed from the later of contract start and sD1. If the contract began
            // before sD1, sD1 is used.
            IBS_DBEG_DOG = IBS_DBEG_DOG > sD1 ? IBS_DBEG_DOG : sD1;

            string IBS_DBEG_DOGs = ARM.MainVar.DateToDateTimeFormat(IBS_DBEG_DOG);
            string DtSD1 = ARM.MainVar.DateToDateTimeFormat(sD1);
            string DtSD2 = ARM.MainVar.DateToDateTimeFormat(sD2);

            denom = "IBS_LIABILITY";
            string szl = ARM.MainVar.DateToDateTimeFormat(DateTime.Now);
            // Picks the latest non-empty value dated no later than now; if there is none, COALESCE
            // falls back to the latest non-empty value of any date.
            paramVal = dm.GetStringNE($@"select paramval from t_nodeparam where idnode = {nodeid} and paramdenom = '{denom}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{denom}' AND nph.idnode = {nodeid} AND paramval <> '' AND dateval <= {szl}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{denom}'  AND paramval <> '' AND nph.idnode = {nodeid})) ");

            // Only the exact string "2" turns on liability mode; "1", empty or missing values all
            // take the area branch.
            IBS_LIABILITY = paramVal == "2" ? true : false;

            string rx = "";
            #region Get  volumes and balancing costs
            sqry = $"SELECT idfiders from ibs_platform where noderef = {nodeid} and d2 is null ";                        
            dm.ExecQry(ds, "tblFiders", sqry);

            foreach (DataRow r in ds.Tables["tblFiders"].Rows)
            {
                if (IBS_LIABILITY)  // оплата відповідальності споживача
                {
                    rx = r["idfiders"].ToString();
                    // This volume query covers dt_period in the half-open range from sD1 up to,
                    // but not including, sD2.
                    sqry = $" select vol_fact  from ibs_volumes  where noderef = {nodeid} and  idfiders = {rx} AND dt_period >= {DtSD1} AND dt_period < {DtSD2} ";

                    if (dm.GetDoubleNE(sqry) <= 0)  // порожній об*єм - запит минулих даних до 1 року
                    {
                        // get necesssary volumes                        
                        List<string> list = new List<string>();
                        list.Add(nodeid.ToString());
                        // loadVolumeP is given a one-element list holding this node. The same
                        // query is then run again to read the volume it loaded.
                        loadVolumeP(dm, list, sD1);
                        vol_fact = dm.GetDoubleNE(sqry);
                    }
                    else
                    {
                        vol_fact = dm.GetDoubleNE(sqry);
                    }

                    // The function runs on ARM.MainVar.localDM, not on dm. Only whether it returns
                    // any row matters here: with no rows, cost is not recalculated for this
                    // feeder.
                    sqry = $" select idd from (select idd from ( select {ARM.MainVar.FuncPrefix}fgetnodefidersid({nodeid}) idd)  p1 ) p2  ";
                    var idddd = (from DataRow r1 in ARM.MainVar.localDM.ExecQryNE(sqry).Rows
                                 select Convert.ToInt32(r1["idd"])).ToList();

                    if (idddd.Count>0 )
                    {
                        denom = "IBS_COSTBAL";
                        szl = ARM.MainVar.DateToDateTimeFormat(DateTime.Now);
                        paramVal = dm.GetStringNE($@"select paramval from t_nodeparam where idnode = {nodeid} and paramdenom = '{denom}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{denom}' AND nph.idnode = {nodeid} AND paramval <> '' AND dateval <= {szl}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{denom}'  AND paramval <> '' AND nph.idnode = {nodeid})) ");

                        int costBalId;
                        // A value that is not an integer is replaced with -9991, so the
                        // interpolated query still gets a number where it expects a feeder id.
                        if (!int.TryParse(paramVal, out costBalId)) paramVal = "-9991";
                        sqry = $"select sum(val) sv from d_gr30 where  dt>= {IBS_DBEG_DOGs} and dt < {DtSD2} and idfiders = {paramVal} ";
                        cost = dm.GetDoubleNE(sqry);
                    }
                    // For example, a cost of 1200 over a volume of 400 gives a tariff of 3; a zero
                    // volume gives 0 instead of dividing.
                    tar = vol_fact != 0 ? cost / vol_fact : 0;
                }

                else
                {
                    rx = r["idfiders"].ToString();
                    // Cost is reset here so this branch starts from zero for each feeder.
                    cost = 0;
                    denom = "IBS_AREA";
                    szl = ARM.MainVar.DateToDateTimeFormat(DateTime.Now);
                    paramVal = dm.GetStringNE($@"select paramval from t_nodeparam where idnode = {nodeid} and paramdenom = '{denom}' 
and dateVal = COALESCE(  
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{denom}' AND nph.idnode = {nodeid} AND paramval <> '' AND dateval <= {szl}),  
 (SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = '{denom}'  AND paramval <> '' AND nph.idnode = {nodeid})) ");

                    // отримати список вільних фідерів тієї ж зони
                    string areaVal = (paramVal ?? "").Replace("'", "''");
                    // Selects nodes whose most recent IBS_AREA equals this node's area and whose
                    // most recent IBS_LIABILITY is '1'. Each parameter is taken at its own latest
                    // date, and blank values are not skipped.
                    string qry = $@"select t.idnode from(
select idnode, paramdenom, max(dateval) last_date
from t_nodeparam
group by idnode, paramdenom ) t
left join t_nodeparam last_val on last_val.idnode = t.idnode and last_val.paramdenom = t.paramdenom  and last_val.dateval = last_date  
where t.paramdenom = 'IBS_AREA' and last_val.paramval = '{areaVal}'
and t.idnode in ( 
select t.idnode from(
select idnode, paramdenom, max(dateval) last_date
from t_nodeparam
group by idnode, paramdenom ) t
left join t_nodeparam last_val on last_val.idnode = t.idnode and last_val.paramdenom = t.paramdenom  and last_val.dateval = last_date  
where t.paramdenom = 'IBS_LIABILITY' and last_val.paramval = '1' )";


                    DataTable dd = dm.ExecQryNE(qry);

                    var idnodes = 
                  string.Join(",", (from DataRow r1 in dd.Rows
                                 select (r1["idnode"].ToString())).ToArray());

                    // get COST_OES or COST_BO

                    denom = paramVal == "1" ? "COST_OES" : "COST_BO";
                    // The feeder id is read from t_SysParam type 17. A result of zero or less
                    // leaves cost at 0, so the tariff computed below is 0 or positive only if cost
                    // was found.
                    idfiders_5U =dm.GetNumberNE($@"select Val from t_SysParam where paramtype = 17 and ParamName = '{denom}' ");

                    if (idfiders_5U > 0)
                    {
                        sqry = $"select sum(val) sv from d_gr30 where  dt>= {IBS_DBEG_DOGs} and dt < {DtSD2} and idfiders = {idfiders_5U} ";
                        cost = dm.GetDoubleNE(sqry);
                    }

                    // This volume query filters by noderef and idfiders, as in the liability
                    // branch.
                    sqry = $" select vol_fact  from ibs_volumes  where noderef = {nodeid} and  idfiders = {rx} AND dt_period >= {DtSD1} AND dt_period < {DtSD2} ";
                    vol_fact = dm.GetDoubleNE(sqry);

                    // When the volume is zero, tar is not assigned in this branch.
                    if (vol_fact != 0)
                    {
                        tar = cost / vol_fact;
                    }
                }

                if (tar > 0)
                {
                    // The tariff row is keyed on sD1 as a date, while volumes were selected over
                    // the whole period.
                    string dd1 = ARM.MainVar.DateToDateFormat(sD1); // сама початкова дата 

                    // If no row exists for this node, feeder and date, a zeroed row is inserted
                    // first so the update below has a target.
                    string szl_now = ARM.MainVar.DateToDateTimeFormat(DateTime.Now);

                    // спершу перевірити чи є такий запис у ibs_volumes
                    if (dm.GetNumberNE($@"select count (*) from ibs_volumes  where noderef={nodeid} and idfiders = {rx} AND dt_period = {dd1} ") < 1)
                    {
                        // запис пустий треба добавити дату аби вставити тариф
                        sqry =
                            $@"insert into ibs_volumes (noderef, idfiders, dt_period, vol_decl, vol_corr_prev, vol_corr_cur, vol_fact, edit_user, dateedit, id_zn)
                        values({nodeid},{rx},{dd1},0,0,0,0,{ARM.MainVar.UserInfo.userId},{szl_now}, 1001) ";

                        // An insert rejected by the database, for example by the trigger noted
                        // below, is swallowed and the loop carries on.
                        try
                        {
                            dm.ExecCommand(sqry); // якщо це не вільний фідер тоді помилка закохання буде і все 
                                                  // триггер не дає добвати запис про тариф якщо це не вільний фідер
                        }
                        catch (Exception) { }
                    }

                    // Formatting with the invariant culture keeps '.' as the decimal separator in
                    // the SQL text. PrecisionTAR sets the number of decimal places.
                    string tar_cost = tar.ToString("F" + ARM.Config.Instance.PrecisionTAR.ToString(), provider);

                    double tar_bill_old = dm.GetDoubleNE($"select tar_withoutbal from ibs_volumes where noderef = {nodeid} and idfiders = {rx} and dt_period = {dd1} ");

                    // tar_bill is the stored tariff without balancing plus the new balancing
                    // tariff. For example, 2.5 + 3 = 5.5, written as "5.5000" when PrecisionTAR is
                    // 4.
                    tar_bill_old += tar;

                    string tar_bill = tar_bill_old.ToString("F" + ARM.Config.Instance.PrecisionTAR.ToString(), provider);

                    sqry =
                        $"update ibs_volumes set tar_bill = {tar_bill}, tar_bal={tar_cost}, edit_user = {ARM.MainVar.UserInfo.userId}, dateedit = {szl_now}, id_zn = 1001 where noderef = {nodeid} and idfiders = {rx} and dt_period = {dd1} ";
                    try
                    {
                        // If no row exists, the update changes nothing. Any error it raises is
                        // swallowed, like the insert above.
                        dm.ExecCommand(sqry); // якщо це не вільний фідер тоді помилка закохання буде і все 
                                              // триггер не дає добвати запис про тариф якщо це не вільний фідер
                    }
                    catch (Exception) { }

                }
            }
            #endregion
            // Boxed as object; callers must cast the result back to List<double>.
            return new List<double> { vol_fact, tar, cost };
        }
    }
}

/*
 * Builds the balance grid grdBalance as a tree of feeders, walking formula members recursively
 * from a given feeder. doGrd and doGrdNotFull each read the feeder's direction code and name
 * through dm, sum real and forecast values from the tblResult table in ds, and add a row. Each
 * then visits the formula members listed in listIdF, recursing into members that have their own
 * formula and writing the others as leaf rows. Both share form fields: lastLevel and maxLastLevel
 * track depth, nLev limits it, rowL1 holds the highlighted level-one row, and dicDR and dicDRforGR
 * collect feeder/direction pairs through addToDicDR. The last two methods return grdBalance as the
 * current grid and as the Excel export source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data;
using System.Data.Common;
using ZedGraph;
using System.Drawing;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

using ARM.Properties;


namespace ARM
{
    public partial class fViewBalanceRP : fBaseViewForm
    {
        /// <summary>
        /// Рекурсивное заполнение грида (баланса)
        /// </summary>
        /// <param name="fidID">Ид фидера</param>
        /// <param name="level">Уровень итерации</param>
        /// <param name="listIdF">Список фидеров, для которых нужно строить баланс</param>
        /// <param name="skod">Смещение (для ПРЭС(Sidx+100) или Итого по(Sidx+300) )</param>
        /// <param name="prR">Строка (индекс) родительского узла</param>
        /// <param name="prC">Колонка (индекс) родительского узла</param>
        private void doGrd(int fidID,  int level, List<string> listIdF, int skod, int prR = 0, int prC = 0)
        {
            string sql = "";
            Color cl = Color.Empty;
            bool exs;

            int r;
            int c = 0;

            // r and c start as the parent's highlight cell. They move to this row's name cell only
            // when this feeder has an open calculation at a level above 1, so children mark the
            // nearest such ancestor.
            r = prR;
            c = prC;

            // lv0 takes the form's depth limit nLev. When the children's level would pass it, the
            // method stops before adding any child rows.
            int lv0 = nLev;
            // lastLevel and maxLastLevel are form fields, not locals, so every nested call reads
            // and updates the same values. maxLastLevel ends up holding the deepest level reached
            // across the whole recursion.
            maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
            lastLevel = level;

            // A level-one call resets rowL1 to 0 before this row is added, so the field does not
            // carry a row index from an earlier root.
            if (level == 1) { rowL1 = 0; }
            // The stored direction code is shifted by skod. With skod 100, a stored 1 becomes 101.
            // Children's codes get the same shift below, so every tblResult lookup in the tree
            // uses shifted codes.
            int dr = dm.GetNumberNE("select calcdatadr from t_fiders where idfiders =" + fidID.ToString());
            dr = dr + skod;
            string name = dm.GetStringNE("select namefider from t_fiders where idfiders = " + fidID.ToString());
            // The feeder/direction pair goes into dicDR here. Each listed child's pair is added
            // again before the child is processed.
            addToDicDR(dicDR, fidID, dr);
           
            string rc = "0";
            string val="";
            try
            {
                // Compute sums real_val over all tblResult rows for this feeder and direction,
                // across every day. With no matching rows the sum is DBNull, which prints as an
                // empty string, and any error leaves val empty.
                val = ds.Tables["tblResult"].Compute("sum(real_val)", string.Format("idfiders = {0} and dr = {1} ", fidID, dr)).ToString();
            }
            catch (Exception) { }
            string valp = "";
            // Forecast sums are read only when cbUsePred is checked, which is also the only case
            // in which valp cells are filled.
            if (cbUsePred.Checked)
            {
                try
                {
                    valp = ds.Tables["tblResult"].Compute("sum(pr_val)", string.Format("idfiders = {0} and dr = {1} ", fidID, dr)).ToString();
                }
                catch (Exception) { }
            }

            addToDicDR(dicDRforGR, fidID, dr);

            DateTime dt1 = dtPotrBeg.Value.Date;
            DateTime dt2 = dtPotrEnd.Value.Date;

            // Cells[0].Tag holds the id of the feeder being expanded. Leaf rows added below also
            // get this parent id there, not their own.
            int ri = grdBalance.Rows.Add();
            grdBalance.Rows[ri].Cells[0].Tag = fidID;
            // The name goes into the column for the current depth (col1 for level 1, col2 for
            // level 2), so depth shows as a column offset.
            grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;

            exs = dm.Exists("select 1 from t_calc where idfiders={0} and dtend is null", fidID);
            // An open t_calc record (dtend null) marks the feeder. At level 1 its cell turns
            // Tomato and rowL1 points at it. Deeper, its own cell turns Yellow, the caller's cell
            // at (r, c) turns Tomato, and r and c move to this cell for the children.
            if (exs && level == 1){ grdBalance.Rows[ri].Cells["col" + level.ToString()].Style.BackColor = Color.Tomato; rowL1 = ri; }
            else if (exs && level > 1){ grdBalance.Rows[ri].Cells["col" + level.ToString()].Style.BackColor = Color.Yellow;  grdBalance.Rows[r].Cells[c].Style.BackColor = Color.Tomato; r = ri; c = grdBalance.Columns["col" + level.ToString()].Index; }

            // signd is the text for direction dr. signf is the sign read from a formula member row
            // of this feeder's formula, excluding the feeder itself. The direction cell shows
            // "(sign) direction" when a sign exists and plain direction text otherwise.
            string signd = MainVar.DirectionToStr(dr, 1, isCheckSource); string signf = dm.GetStringNE("select sign from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID);;
            grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? signd : "(" + signf + ") " + signd;
            grdBalance.Rows[ri].Cells["val"].Value = val;
            // Value-cell Tag layout: feeder id, status code, direction code, period start, period
            // end and a forecast flag. Totals use status 0 and the whole period. Per-day cells use
            // the same day as both bounds.
            grdBalance.Rows[ri].Cells["val"].Tag = new object[] { fidID, 0, dr, dt1, dt2, false };

            if (cbUsePred.Checked){
                grdBalance.Rows[ri].Cells["valp"].Value = valp;
                grdBalance.Rows[ri].Cells["valp"].Style.BackColor = Color.Linen;
                grdBalance.Rows[ri].Cells["valp"].Tag = new object[] { fidID, 0, dr, dt1, dt2, true };
            }

            // The col1 Tag extends the layout with the index of the column holding the name and
            // the level. Leaf rows put -1 in that seventh slot and have no level entry.
            grdBalance.Rows[ri].Cells["col1"].Tag = new object[] { fidID, 0, dr, dt1, dt2, false, grdBalance.Columns["col" + level.ToString()].Index, level };


            // sRcode keeps the last day whose status is 110 or 201. After the loop it recolors the
            // period total, so one such day is enough to change the total's color.
            string sRcode = string.Empty;
            if (cbUseDt.Checked)
            {
                string st = "";
                // Each calendar day from dtPotrBeg to dtPotrEnd inclusive fills the columns named
                // by the date in MainVar.cDT format plus "_val" or "_valp". A three-day period
                // fills three val cells and, with forecasts on, three valp cells.
                for (DateTime dt = dtPotrBeg.Value.Date; dt <= dtPotrEnd.Value.Date; dt = dt.AddDays(1))
                {
                     // rc is reset for each day, so a day without a matching row gets code 0.
                     rc = "0";
                     // Select returns the rows for feeder, direction and day. When none match,
                     // indexing [0] throws and the catch leaves rc at 0, as it does for val and
                     // valp below.
                     try{ rc = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", fidID, dr, dt.ToString(MainVar.cDT)))[0]["rcode"].ToString();
                            if (Convert.ToInt32(rc) == 110 || Convert.ToInt32(rc) == 201) sRcode = rc;
                     }catch (Exception) { }

                    val = "";
                    try { val = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", fidID, dr, dt.ToString(MainVar.cDT)))[0]["real_val"].ToString(); }
                    catch (Exception) { }

                    st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "val");
                    grdBalance.Rows[ri].Cells[st].Value = val;
                    grdBalance.Rows[ri].Cells[st].Tag = new object[] { fidID, int.Parse(rc), dr, dt, dt, false };

                    // Rcode2Color maps the status to a color. Color.Empty means there is no
                    // mapping, so the cell keeps its existing back color.
                    cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rc));
                    if (cl == Color.Empty) { cl = grdBalance.Rows[ri].Cells[st].Style.BackColor; }
                    grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;

                    valp = "";
                    if (cbUsePred.Checked)
                    {
                        try{ valp = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", fidID, dr, dt.ToString(MainVar.cDT)))[0]["pr_val"].ToString();}
                        catch (Exception) { }

                        st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT),"valp");
                        grdBalance.Rows[ri].Cells[st].Value = valp;
                        grdBalance.Rows[ri].Cells[st].Tag = new object[] { fidID, int.Parse(rc), dr, dt, dt, true };

                        // Forecast day cells are always Linen, whatever their status.
                        cl = Color.Linen;
                        grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;
                    }

                }
                // The total takes the color of the recorded day status, falling back to its
                // current color when that status maps to Color.Empty.
                if (sRcode != string.Empty)
                {
                    cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(sRcode));
                    if (cl == Color.Empty) cl = grdBalance.Rows[ri].Cells["val"].Style.BackColor;
                    grdBalance.Rows[ri].Cells["val"].Style.BackColor = cl;
                }
            }


            // The children are the members of this feeder's formula, excluding the feeder itself.
            // Each member row gives the child id, the child's own direction code and its sign.
            sql =
                string.Format(@"select idfiders, dr, sign from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID);
            DataTable dt2children = dm.ExecQryNE(sql);

            // A feeder with children shows reception or out instead of its own direction text.
            // Codes 1 and 3 mean reception even after a shift (101 % 100 = 1, 303 % 100 = 3).
            // Other codes such as 2 or 302 mean out.
            if (dt2children.Rows.Count>0)
            {
                signd = (dr == 1 || dr == 3 || dr % 100 == 1 || dr % 100 == 3) ? CommonResource.cReception : CommonResource.cOut;
                grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? signd : "(" + signf + ") " + signd;
                // level is a parameter, so raising it affects only this call. Recursive calls
                // receive the deeper value, and the caller's level is unchanged after they return.
                level++;
                lastLevel = level;
                maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
                foreach (DataRow r2 in dt2children.Rows)
                {
                    string idChild = r2["idfiders"].ToString();
                    string drChild = r2["dr"].ToString();
                    signf = r2["sign"].ToString();
                    // The child's direction code gets the same skod shift as the parent's, e.g.
                    // member dr 2 with skod 300 gives 302.
                    drChild = (int.Parse(r2["dr"].ToString()) + skod).ToString();

                    // Members not in listIdF are skipped entirely: no row, no dicDR entry and no
                    // recursion.
                    if (listIdF.Contains(idChild))
                    {
                        // sRcode is cleared for each listed child, so a leaf's total color depends
                        // only on that leaf's own days.
                        sRcode = string.Empty;
                        // If the children's level exceeds nLev, the method steps back one level
                        // and rewrites the name and direction text on the row ri points to. It
                        // then returns, leaving the remaining members unprocessed.
                        if (level > lv0)
                        {
                           level--;
                           lastLevel = level;
                           maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
                           grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;
                           grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? signd : "(" + signf + ") " + signd;
                           return;
                        }
                       
                        addToDicDR(dicDR, int.Parse(idChild), int.Parse(drChild));

                        sql = string.Format("select idformula from t_fiders where idfiders = {0}", idChild);
                        // A child whose own idformula is positive is itself a sum of members, so
                        // it is expanded recursively with the current highlight cell (r, c).
                        // Otherwise it is written here as a leaf row.
                        if (dm.GetNumberNE(sql) > 0)
                        {
                            doGrd(int.Parse(idChild), level, listIdF, skod, r, c);
                        }
                        else
                        {
                            // name is reused for the leaf, so after this point it no longer holds
                            // the expanded feeder's name.
                            name = dm.GetStringNE("select namefider from t_fiders where idfiders = " + idChild);

                            // Leaf totals always carry status 0. Their color is the one
                            // Rcode2Color gives for 0, or the existing color if that is
                            // Color.Empty.
                            rc = "0";
                            val = "";

                            try
                            {
                                val = ds.Tables["tblResult"].Compute("sum(real_val)", string.Format("idfiders = {0} and dr = {1}  ", idChild, drChild)).ToString();
                            }
                            catch (Exception) { }
                            valp = "";
                            if (cbUsePred.Checked)
                            {
                                try
                                {
                                    valp = ds.Tables["tblResult"].Compute("sum(pr_val)", string.Format("idfiders = {0} and dr = {1} ", idChild, drChild)).ToString();
                                }
                                catch (Exception) { }
                            }

                            // Leaf pairs go into dicDRforGR as each leaf row is added, matching
                            // the parent's entry above.
                            addToDicDR(dicDRforGR, int.Parse(idChild), int.Parse(drChild));

                            ri = grdBalance.Rows.Add();
                            grdBalance.Rows[ri].Cells[0].Tag = fidID;
                            grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;
                            grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? MainVar.DirectionToStr(Convert.ToInt32(drChild), 1, isCheckSource) : "(" + signf + ") " + MainVar.DirectionToStr(Convert.ToInt32(drChild), 1, isCheckSource);
                            grdBalance.Rows[ri].Cells["val"].Value = val;
                            // Leaf Tags store -1 in the seventh slot where formula rows store the
                            // name column index.
                            grdBalance.Rows[ri].Cells["col1"].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt1, dt2, false, -1 };
                            grdBalance.Rows[ri].Cells["val"].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt1, dt2, false, -1 };

                            cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rc));
                            if (cl == Color.Empty) cl = grdBalance.Rows[ri].Cells["val"].Style.BackColor;
                            grdBalance.Rows[ri].Cells["val"].Style.BackColor = cl;

                            if (cbUsePred.Checked)
                            {
                                grdBalance.Rows[ri].Cells["valp"].Value = valp;
                                grdBalance.Rows[ri].Cells["valp"].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt1, dt2, true };
                                grdBalance.Rows[ri].Cells["valp"].Style.BackColor = Color.Linen;
                            }

                            // The per-day filling mirrors the feeder's own loop, using the child
                            // id and shifted child direction in every filter.
                            if (cbUseDt.Checked)
                            {
                                string st = "";
                                for (DateTime dt = dtPotrBeg.Value.Date; dt <= dtPotrEnd.Value.Date; dt = dt.AddDays(1))
                                {
                                    rc = "0";
                                    try
                                    {
                                        // This status lookup is filtered by day, so each day
                                        // column of the leaf gets its own day's status.
                                        rc = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", idChild, drChild, dt.ToString(MainVar.cDT)))[0]["rcode"].ToString();
                                        // Statuses 110 and 201 found on any day of this leaf are
                                        // kept for recoloring the leaf's total after the loop.
                                        if (Convert.ToInt32(rc) == 110 || Convert.ToInt32(rc) == 201) sRcode = rc;
                                    }
                                    catch (Exception) { }

                                    val = "";
                                    try { val = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", idChild, drChild, dt.ToString(MainVar.cDT)))[0]["real_val"].ToString(); }
                                    catch (Exception) { }

                                    st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "val");
                                    grdBalance.Rows[ri].Cells[st].Value = val;
                                    grdBalance.Rows[ri].Cells[st].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt, dt, false };

                                    cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rc));
                                    if (cl == Color.Empty) { cl = grdBalance.Rows[ri].Cells[st].Style.BackColor; }
                                    grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;

                                    valp = "";
                                    if (cbUsePred.Checked)
                                    {
                                        try
                                        {
                                            valp = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", idChild, drChild, dt.ToString(MainVar.cDT)))[0]["pr_val"].ToString();
                                        }
                                        catch (Exception) { }

                                        st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "valp");
                                        grdBalance.Rows[ri].Cells[st].Value = valp;
                                        grdBalance.Rows[ri].Cells[st].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt, dt, true };

                                        cl = Color.Linen;
                                        grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;
                                    }
                                }
                            }
                            // A recorded status recolors this leaf's total cell, again keeping its
                            // color when the mapping is Color.Empty.
                            if (sRcode != string.Empty)
                            {
                                cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(sRcode));
                                if (cl == Color.Empty) cl = grdBalance.Rows[ri].Cells["val"].Style.BackColor;
                                grdBalance.Rows[ri].Cells["val"].Style.BackColor = cl;
                            }
                        }

                        
                    }
                }
              

            }
        }

        /// <summary>
        /// Рекурсивное заполнение грида (баланса) - для фидеров и/или форм, у котоорых не заполнен расчетномер
        /// </summary>
        /// <param name="fidID">Ид фидера</param>
        /// <param name="level">Уровень итерации</param>
        /// <param name="listIdF">Список фидеров, для которых нужно строить баланс</param>
        /// <param name="skod">Смещение (для ПРЭС(Sidx+100) или Итого по(Sidx+300) )</param>
        /// <param name="prR">Строка (индекс) родительского узла</param>
        /// <param name="prC">Колонка (индекс) родительского узла</param>
        private void doGrdNotFull(int fidID, int level, List<string> listIdF, int skod, int prR = 0, int prC = 0)
        {
            // Works like doGrd, but feeders without a name, or whose status row has rcode_type 48
            // or 50, get no row. Day statuses never recolor totals, and an open calculation below
            // level 1 highlights the level-one row.
            bool exs = false;

            string sql = "";
            Color cl = Color.Empty;

            int r;
            int c = 0;

            r = prR;
            c = prC;

            // lv0, lastLevel and maxLastLevel play the same roles as in doGrd and are shared with
            // it through the form's fields.
            int lv0 = nLev;
            maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
            lastLevel = level;

            if (level == 1) { rowL1 = 0; }
            int dr = dm.GetNumberNE("select calcdatadr from t_fiders where idfiders =" + fidID.ToString());
            // The same skod shift as in doGrd applies to this feeder and, below, to every child
            // direction.
            dr = dr + skod;
            string signf = dm.GetStringNE("select sign from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID); ;
            string signd = MainVar.DirectionToStr(dr, 1, isCheckSource); 
            
            string name = dm.GetStringNE("select namefider from t_fiders where idfiders = " + fidID.ToString());
            // dicDR gets the pair even when the feeder turns out to be skipped. dicDRforGR is
            // filled only for rows actually added.
            addToDicDR(dicDR, fidID, dr);

            string rc = "0";
            string val = "";
            try
            {
                val = ds.Tables["tblResult"].Compute("sum(real_val)", string.Format("idfiders = {0} and dr = {1} ", fidID, dr)).ToString();
            }
            catch (Exception) { }
            string valp = "";
            if (cbUsePred.Checked)
            {
                try
                {
                    valp = ds.Tables["tblResult"].Compute("sum(pr_val)", string.Format("idfiders = {0} and dr = {1} ", fidID, dr)).ToString();
                }
                catch (Exception) { }
            }

            string type = "0";
            int devConst = 1;
            // type comes from the first tblResult row for this feeder and direction whose rcode is
            // not 110, 201 or 202. If no such row exists, type stays 0 and the feeder is kept.
            try { type = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} and rcode not in (110, 201, 202) ", fidID, dr))[0]["rcode_type"].ToString(); }
            catch (Exception) { }

            devConst = 1;

            // devConst is 1, so the division leaves type unchanged and the test is plain equality
            // with 48 or 50. For example, type 48 skips the row, while 0 or 480 keeps it.
            bool isErrType = int.Parse(type) / devConst == 48 || int.Parse(type) / devConst == 50;

            DateTime dt1 = dtPotrBeg.Value.Date;
            DateTime dt2 = dtPotrEnd.Value.Date;

            // ri stays 0 when the feeder is skipped, so later writes that use ri target the grid's
            // first row.
            int ri = 0;
            if (isErrType == false && name!="")
            {
                addToDicDR(dicDRforGR, fidID, dr);
                ri = grdBalance.Rows.Add();
                grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;
        
                    // At level 1 this matches doGrd. Deeper, it colors rowL1's col1 cell Yellow
                    // and the caller's (r, c) cell Tomato. The highlight then moves to rowL1's row
                    // at this level's column, not this row.
                    exs = dm.Exists("select 1 from t_calc where idfiders={0} and dtend is null", fidID);
                    if (exs && level == 1) { grdBalance.Rows[ri].Cells["col" + level.ToString()].Style.BackColor = Color.Tomato; rowL1 = ri; }
                    else if (exs && level > 1) { grdBalance.Rows[rowL1].Cells["col1"].Style.BackColor = Color.Yellow; grdBalance.Rows[r].Cells[c].Style.BackColor = Color.Tomato; r = rowL1; c = grdBalance.Columns["col" + level.ToString()].Index; }
            

                grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? signd : "(" + signf + ") " + signd;
                grdBalance.Rows[ri].Cells["val"].Value = val;
                // rc is still "0" here, because only the per-day loop changes it, so total Tags
                // and colors carry status 0.
                grdBalance.Rows[ri].Cells["val"].Tag = new object[] { fidID, int.Parse(rc), dr, dt1, dt2, false };

                if (cbUsePred.Checked)
                {
                    grdBalance.Rows[ri].Cells["valp"].Value = valp;
                    grdBalance.Rows[ri].Cells["valp"].Style.BackColor = Color.Linen;
                    grdBalance.Rows[ri].Cells["valp"].Tag = new object[] { fidID, int.Parse(rc), dr, dt1, dt2, true };
                }

                grdBalance.Rows[ri].Cells["col1"].Tag = new object[] { fidID, int.Parse(rc), dr, dt1, dt2, false, grdBalance.Columns["col" + level.ToString()].Index, level };

                // Day statuses color only the day cells here. Nothing is recorded for the total,
                // so unlike doGrd the total keeps its color.
                if (cbUseDt.Checked)
                {
                    string st = "";
                    for (DateTime dt = dtPotrBeg.Value.Date; dt <= dtPotrEnd.Value.Date; dt = dt.AddDays(1))
                    {
                        // The status in this loop is filtered by day; a day without a matching
                        // row gets code 0.
                        rc = "0";
                        try { rc = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", fidID, dr, dt.ToString(MainVar.cDT)))[0]["rcode"].ToString(); }
                        catch (Exception) { }

                        val = "";
                        try { val = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", fidID, dr, dt.ToString(MainVar.cDT)))[0]["real_val"].ToString(); }
                        catch (Exception) { }

                        st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "val");
                        grdBalance.Rows[ri].Cells[st].Value = val;
                        grdBalance.Rows[ri].Cells[st].Tag = new object[] { fidID, int.Parse(rc), dr, dt, dt, false };

                        cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rc));
                        if (cl == Color.Empty) { cl = grdBalance.Rows[ri].Cells[st].Style.BackColor; }
                        grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;

                        valp = "";
                        if (cbUsePred.Checked)
                        {
                            try { valp = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", fidID, dr, dt.ToString(MainVar.cDT)))[0]["pr_val"].ToString(); }
                            catch (Exception) { }

                            st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "valp");
                            grdBalance.Rows[ri].Cells[st].Value = valp;
                            grdBalance.Rows[ri].Cells[st].Tag = new object[] { fidID, int.Parse(rc), dr, dt, dt, true };

                            cl = Color.Linen;
                            grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;
                        }
                    }
                }
            }

            sql =
                string.Format(@"select idfiders, dr, sign from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID);
            DataTable dt2children = dm.ExecQryNE(sql);

            if (dt2children.Rows.Count > 0)
            {
                // The try guards the write to row ri. When this feeder was skipped and the grid
                // has no rows yet, that write would otherwise throw.
                try
                {
                    signd = (dr == 1 || dr == 3 || dr % 100 == 1 || dr % 100 == 3) ? CommonResource.cReception : CommonResource.cOut;
                    grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? signd : "(" + signf + ") " + signd;
                }
                catch (Exception) { }
                // Children are one level deeper. As in doGrd, this changes only the local level
                // and the shared lastLevel and maxLastLevel fields.
                level++;
                lastLevel = level;
                maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
                foreach (DataRow r2 in dt2children.Rows)
                {
                    string idChild = r2["idfiders"].ToString();
                    string drChild = r2["dr"].ToString();
                    signf = r2["sign"].ToString();
                    drChild = (int.Parse(r2["dr"].ToString()) + skod).ToString();

                    if (listIdF.Contains(idChild))
                    {
                       // Past nLev the method steps back a level, rewrites the name and direction
                       // on row ri and returns without visiting the remaining members.
                       if (level > lv0)
                        {
                            level--;
                            lastLevel = level;
                            maxLastLevel = maxLastLevel > lastLevel ? maxLastLevel : lastLevel;
                            grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;
                            grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? signd : "(" + signf + ") " + signd;
                            return;
                        }

                        // The child's pair goes into dicDR before the skip test below, so skipped
                        // leaves still appear there.
                        addToDicDR(dicDR, int.Parse(idChild), int.Parse(drChild));

                        sql = string.Format("select idformula from t_fiders where idfiders = {0}", idChild);
                        // Children with their own formula recurse through doGrdNotFull, so the
                        // name and type filters apply at every depth.
                        if (dm.GetNumberNE(sql) > 0)
                        {
                            doGrdNotFull(int.Parse(idChild), level, listIdF, skod, r, c);
                        }
                        else
                        {
                            name = dm.GetStringNE("select namefider from t_fiders where idfiders = " + idChild);

                            rc = "0";
                            val = "";

                            // An empty or failed sum leaves val empty, and the cell then shows
                            // nothing.
                            try { val = ds.Tables["tblResult"].Compute("sum(real_val)", string.Format("idfiders = {0} and dr = {1} ", idChild, drChild)).ToString(); val = (val == "") ? "" : val; }
                            catch (Exception) { val = ""; }

                            if (cbUsePred.Checked)
                            {
                                try { valp = ds.Tables["tblResult"].Compute("sum(pr_val)", string.Format("idfiders = {0} and dr = {1} ", idChild, drChild)).ToString(); }
                                catch (Exception) { valp = ""; }
                            }

                            type = "0";
                            // The leaf's type is read the same way as the feeder's, ignoring rows
                            // with rcode 110, 201 or 202. A missing row gives 0, which keeps the
                            // leaf.
                            try { type = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} and rcode not in (110, 201, 202)", idChild, drChild))[0]["rcode_type"].ToString(); }
                            catch (Exception) { type = "0"; }

                            // A leaf with type 48 or 50 or an empty name gets no row and no
                            // dicDRforGR entry.
                            if (!(int.Parse(type) / devConst == 48 || int.Parse(type) / devConst == 50) && name!="")
                            {

                                addToDicDR(dicDRforGR, int.Parse(idChild), int.Parse(drChild));

                                ri = grdBalance.Rows.Add();
                                grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;
                                grdBalance.Rows[ri].Cells["dr"].Value = signf == "" ? MainVar.DirectionToStr(Convert.ToInt32(drChild), 1, isCheckSource) : "(" + signf + ") " + MainVar.DirectionToStr(Convert.ToInt32(drChild), 1, isCheckSource);
                                grdBalance.Rows[ri].Cells["val"].Value = val;
                                // Leaf Tags use status 0 and -1 in the seventh slot, the same
                                // layout as doGrd's leaves. Cells[0].Tag is not set for rows built
                                // here.
                                grdBalance.Rows[ri].Cells["col1"].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt1, dt2, false, -1 };
                                grdBalance.Rows[ri].Cells["val"].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt1, dt2, false, -1 };

                                cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rc));
                                 if (cl == Color.Empty) { cl = grdBalance.Rows[ri].Cells["val"].Style.BackColor; }
                                grdBalance.Rows[ri].Cells["val"].Style.BackColor = cl;

                                if (cbUsePred.Checked)
                                {
                                    grdBalance.Rows[ri].Cells["valp"].Value = valp;
                                    grdBalance.Rows[ri].Cells["valp"].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt1, dt2, true };
                                    grdBalance.Rows[ri].Cells["valp"].Style.BackColor = Color.Linen;
                                }
                                grdBalance.Rows[ri].Cells["col" + level.ToString()].Value = name;

                                // Day cells follow the same column naming and coloring as the
                                // feeder rows. The leaf total keeps the color set from status 0.
                                if (cbUseDt.Checked)
                                {
                                    string st = "";
                                   for (DateTime dt = dtPotrBeg.Value.Date; dt <= dtPotrEnd.Value.Date; dt = dt.AddDays(1))
                                    {
                                        rc = "0";
                                        // In this leaf loop, the status, value and forecast
                                        // lookups are filtered by day.
                                        try { rc = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", idChild, drChild, dt.ToString(MainVar.cDT)))[0]["rcode"].ToString(); }
                                        catch (Exception) { }

                                        val = "";
                                        try { val = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", idChild, drChild, dt.ToString(MainVar.cDT)))[0]["real_val"].ToString(); }
                                        catch (Exception) { }

                                        st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "val");
                                        grdBalance.Rows[ri].Cells[st].Value = val;
                                        grdBalance.Rows[ri].Cells[st].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt, dt, false };

                                        cl = MainVar.Rcode2Color((MainVar.Rcode)Convert.ToInt32(rc));
                                        if (cl == Color.Empty) { cl = grdBalance.Rows[ri].Cells[st].Style.BackColor; }
                                        grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;

                                        valp = "";
                                        if (cbUsePred.Checked)
                                        {
                                            try { valp = ds.Tables["tblResult"].Select(string.Format("idfiders = {0} and dr = {1} AND dts = '{2}' ", idChild, drChild, dt.ToString(MainVar.cDT)))[0]["pr_val"].ToString(); }
                                            catch (Exception) { }

                                            st = string.Format("{0}_{1}", dt.ToString(MainVar.cDT), "valp");
                                            grdBalance.Rows[ri].Cells[st].Value = valp;
                                            grdBalance.Rows[ri].Cells[st].Tag = new object[] { Convert.ToInt32(idChild), int.Parse(rc), Convert.ToInt32(drChild), dt, dt, true };

                                            cl = Color.Linen;
                                            grdBalance.Rows[ri].Cells[st].Style.BackColor = cl;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }
        }
        
        /// <summary>
        /// Возвращает текщую таблицу грида (DataGridView)
        /// </summary>
        protected override DataGridView GetCurrentGrid()
        {
            // Always returns grdBalance, whatever options were used to build it.
            return grdBalance;
        }

        public override void GetDataToExcel(out DataGridView dataView, out List<string> reportNames, out bool useFixedColumn)
        {
           // Export takes grdBalance as it stands, with no report names and without a fixed
           // column.
           reportNames = null;
            dataView = grdBalance;
            useFixedColumn = false;
        }
    }
}

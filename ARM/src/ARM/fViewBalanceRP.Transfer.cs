/*
 * Implements two actions of the balance view: copying a feeder's stored readings from one data
 * type to another over the selected date range, and recalculating that feeder for the range. The
 * copy can also include the other feeders of the same formula. Both actions read the feeder id
 * from the Tag of the first grid row, and both first check the user's rights for a control. The
 * copy collects feeder ids with their base offsets and checks the target type for existing rows.
 * It asks whether to overwrite them, then runs one script of deletes followed by inserts.
 * Auto-refresh is paused during the copy and afterwards restored from the auto checkbox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text;

namespace ARM
{
    public partial class fViewBalanceRP : fBaseViewForm
    {
        /// <summary>
        /// Перенос данных
        /// </summary>
        private void btTransfer_Click(object sender, EventArgs e)
        {
            // The rights and type checks run before the timer is touched, so returning here leaves
            // auto-refresh as it was.
            try
            {
                if (!MainVar.UserInfo.isAllowedFunctionsByControl(btTransfer))
                {
                    MessageBox.Show(this, "Нема прав!!!", Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Copying needs two different types and a selected target; a target value of 0
                // counts as none selected.
                if (Convert.ToInt32(cbSTypeFrom.SelectedValue) == Convert.ToInt32(cbSTypeTo.SelectedValue) || Convert.ToInt32(cbSTypeTo.SelectedValue) == 0)
                {
                    MessageBox.Show(this, Properties.CommonResource.msgCannotTransferData, Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception) { }

            // Stops auto-refresh so the grid is not reloaded while the copy runs; every exit after
            // this point sets the timer back from the auto checkbox.
            RefreshTimer.Enabled = false;

            // Maps a feeder id to the base dr offsets to copy for it. A row's dr is such an offset
            // plus the type value, so offset 10 with source type 1 and target type 3 reads dr 11
            // and writes dr 13.
            Dictionary<int, List<int>> ffr = new Dictionary<int, List<int>>();
            int dsFrom = Convert.ToInt32(cbSTypeFrom.SelectedValue);
            int dsTo = Convert.ToInt32(cbSTypeTo.SelectedValue);
            string qry = "";
            string msg = "";
            StringBuilder sbQry = new StringBuilder();
            ffr.Clear();

            if (MessageBox.Show(this, Properties.CommonResource.msgDoCopy, Properties.CommonResource.mAttention,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                RefreshTimer.Enabled = cbAuto.Checked;
                return;
            }


            List<int> models = new List<int>();
            Cursor oCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The first grid row's Tag holds the feeder id at index 0 and its base offset at
                // index 2.
                object[] data = grdBalance.Rows[0].Cells[0].Tag as object[];
                int idfider0 = Convert.ToInt32(data[0]);
                int idfiderx0 = Convert.ToInt32(data[2]);
                List<int> idfiderx0l = new List<int>();
                idfiderx0l.Add(idfiderx0);
                // Union merges a new offset with any already listed for the feeder and drops
                // duplicates, so each offset is copied once.
                if (ffr.ContainsKey(idfider0))
                {
                    models = ffr[idfider0];
                    models = ffr[idfider0].Union(idfiderx0l).ToList();
                    ffr[idfider0] = models;
                }
                else
                    ffr.Add(idfider0, idfiderx0l);

                // With the checkbox on, every other member of the selected feeder's formula is
                // added with its own dr offset from the formula member table.
                if (cbRP.Checked)
                {
                    string qfrp = string.Format(@"select idfiders, dr from t_formula_member m  where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", idfider0);
                    var ffrp = dm.ExecQryNE(qfrp);
                    foreach (DataRow rp in ffrp.Rows)
                    {
                        int idfider = int.Parse(rp["idfiders"].ToString());
                        int idfiderx = int.Parse(rp["dr"].ToString());
                        List<int> idfiderxl = new List<int>();
                        idfiderxl.Add(idfiderx);
                        if (ffr.ContainsKey(idfider))
                        {
                            models = ffr[idfider];
                            models = ffr[idfider].Union(idfiderxl).ToList();
                            ffr[idfider] = models;
                        }
                        else
                            ffr.Add(idfider, idfiderxl);
                    }
                }
                if (ffr.Count == 0)
                {
                    Cursor.Current = oCursor;
                    return;
                }

                // The query starts from a false 1=0 condition so each feeder can be appended as an
                // "or" clause; the result lists feeders that already have rows in the target type.
                qry = @"select distinct d.idfiders, namefider  from d_gr30 d inner join t_fiders f on d.idfiders = f.idfiders where 1=0 ";
                sbQry.AppendLine(qry);
                models = new List<int>();
                string all_models = "";
                foreach (var ff in ffr)
                {
                    models = ff.Value;
                    // Target dr values are the offsets shifted by the target type, e.g. offsets 10
                    // and 20 with target 3 give "13,23".
                    models = models.Select(x => x + dsTo).ToList();
                    all_models = string.Join(",", models);
                    // The upper bound is one day after the second date and exclusive, so the whole
                    // last day is included: dates 1st to 3rd select dt from the 1st up to, but not
                    // including, the 4th.
                    qry = string.Format(@" or (d.idfiders = {0} and dr in ({1}) AND dt >= {2} AND dt < {3} )  ", ff.Key, all_models, MainVar.DateToDateFormat(dt1.Value), MainVar.DateToDateFormat(dt2.Value.AddDays(1)));
                    sbQry.AppendLine(qry);
                }
                //Выборка фидеров в домене куда копируем, где есть данные на указанный период
                var dtStopSave = dm.ExecQryNE(sbQry.ToString());
                if (dtStopSave.Rows.Count > 0)
                {
                    //Если есть то показываем фидера и просим остановить процесс либо продолжить его с затиранием
                    string afeeders = ",";
                    foreach (DataRow r in dtStopSave.Rows)
                    {
                        afeeders += ", " + r[1].ToString() + "(" + r[0].ToString()+")";
                    }
                    afeeders = afeeders.Replace(",,", " ");
                    
                    string so = string.Format(Properties.CommonResource.msgStopCopy, "'"+cbSTypeTo.Text+ "'", afeeders);
                    
                    // Yes in this dialog stops the copy and logs that; No continues and overwrites
                    // the existing target rows.
                    if (MessageBox.Show(this, so, Properties.CommonResource.mAttention,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, Properties.CommonResource.msgStopTransfer);

                    Cursor.Current = oCursor;
                    return;
                    }
                    else
                    {
                        MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, Properties.CommonResource.msgStartTransfer);
                    }
                }

                // models holds only the shifted list built in the loop above, so clearing it
                // leaves the lists in ffr unchanged.
                models.Clear();
                sbQry.Clear();
                all_models = "";
                foreach (var ff in ffr)
                {
                    models = ff.Value;
                    models = models.Select(x => x + dsTo).ToList();
                    all_models = string.Join(",", models);
                    // For each feeder, both tables are first cleared for the target dr values over
                    // the period, so the inserts that follow do not add rows beside old ones.
                    qry = string.Format(@" 
delete from d_gr30 where idfiders = {0} and dr in ({1}) AND dt >= {2} AND dt < {3} ;  ", ff.Key, all_models, MainVar.DateToDateFormat(dt1.Value), MainVar.DateToDateFormat(dt2.Value.AddDays(1)));
                    sbQry.AppendLine(qry);
                    qry = string.Format(@" 
delete from d_gr where idfiders = {0} and dr in ({1}) AND dt >= {2} AND dt < {3} ;  ", ff.Key, all_models, MainVar.DateToDateFormat(dt1.Value), MainVar.DateToDateFormat(dt2.Value.AddDays(1)));
                    sbQry.AppendLine(qry);
                    // Inserts loop over the unshifted offsets. Each copies the source rows at
                    // offset plus source type and writes them with dr set to offset plus target
                    // type, other columns unchanged.
                    foreach (int i in ff.Value)
                    {
                        int iFrom = i + dsFrom;
                        int iTo = i + dsTo;
                        qry = string.Format(@" 
INSERT INTO d_gr30  SELECT val, real_val, real_val2, val_pokaz, rcode, idfiders, dt, ind, {2}, h25, integrity, pr_val
FROM d_gr30 WHERE idfiders = {0} and dr = {1}  AND dt >= {3} AND dt < {4};  ", ff.Key, iFrom, iTo, MainVar.DateToDateFormat(dt1.Value), MainVar.DateToDateFormat(dt2.Value.AddDays(1)));
                        sbQry.AppendLine(qry);
                        qry = string.Format(@" 
INSERT INTO d_gr  SELECT idfiders, dt, ind, val, rcode, val_pokaz, {2}, h25, rounded
FROM d_gr WHERE idfiders = {0} and dr = {1}  AND dt >= {3} AND dt < {4};  ", ff.Key, iFrom, iTo, MainVar.DateToDateFormat(dt1.Value), MainVar.DateToDateFormat(dt2.Value.AddDays(1)));
                        sbQry.AppendLine(qry);
                    }
                }

                try
                {
                    // All deletes and inserts are sent together as one script; the grid is
                    // reloaded only after it succeeds.
                    dm.ExecCommand(sbQry.ToString());
                    MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, Properties.CommonResource.msgSuccess);
                    MessageBox.Show(this, Properties.CommonResource.msgSuccess, Properties.CommonResource.cSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    RefreshData();
                }
                catch (Exception ez)
                {
                    // A failure is written to the database log and shown to the user; the finally
                    // block still restores the cursor and timer.
                    msg = Properties.CommonResource.cErrExecSQL + ": " + ez.Message;
                    MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, msg);
                    MessageBox.Show(this, msg, Properties.CommonResource.cError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Cursor.Current = oCursor;
                    return;
                }
            }
            finally
            {
                // Runs on every path out of the try, including the early returns.
                Cursor.Current = oCursor;
                RefreshTimer.Enabled = cbAuto.Checked;
            }
        }

        private void cbSTypeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void kryptonButton2_Click(object sender, EventArgs e)
        {
            // Rights are checked against the recalculate button control.
            if (!MainVar.UserInfo.isAllowedFunctionsByControl(btnRecalculate))
            {
                MessageBox.Show(this, "Нема прав!!!", Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (grdBalance.CurrentRow == null)
                return;
            // As in the copy action, the feeder id comes from the first grid row's Tag, not from
            // the current row.
            object[] data = grdBalance.Rows[0].Cells[0].Tag as object[];
            int idFider = Convert.ToInt32(data[0]);
            //Проверка на фиксир. день
            string si = string.Format(@"SELECT val FROM t_fidersparam
WHERE paramname = 'FIXED_DAY' AND idfiders = {0} AND (SELECT val FROM t_fidersparam WHERE paramname = 'IS_FIXED' AND idfiders = {0}) = '1'", idFider);
            DateTime fixDay = dm.GetDateTimeNE(si);
            // Recalculation is refused when the start date lies before the fixed day.
            if (fixDay > dt1.Value)
            {
                MessageBox.Show(this, string.Format(ARM.Properties.CommonResource.mCantRecalculateCalcData, fixDay.ToString(ARM.MainVar.cDT)), ARM.Properties.CommonResource.cInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string idArchive = grdBalance.SelectedCells[0].ToString();
            // Recalculates the feeder over the selected range in manual mode; the text view is
            // refreshed only when this reports success.
            if (Recalc.RecalcFider(dm, idFider, dt1.Value, dt2.Value, Recalc.RecalcFormulaMode.Manual, Program.Logger, idArchive))
            {
                MessageBox.Show(this, ARM.Properties.CommonResource.cCalcOk, ARM.Properties.CommonResource.cCalc, MessageBoxButtons.OK, MessageBoxIcon.Information);
                RefreshTextData();
            }
        }

        /// <summary>
        /// Disposes the designer component container when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Resolves imported identifiers to feeder records, and handles the hourly-schedule tabs of the
 * main form: importing files, saving manually edited hours, cell colouring and reading a monthly
 * hour grid from a spreadsheet. Cell Tag values tie the handlers together: edit handlers set tag
 * 1, btPostGr_Click writes only hours tagged 1 and then sets 107, and gridAuto_CellFormatting
 * turns tags into background colours. TCData_SelectedIndexChanged sets the shared channel string
 * strDr from the active tab, and the import dialog receives it. Saving clears and rewrites the
 * d_gr and d_gr30 tables through dm, then runs the archive, saldo and 30-minute recalculations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Office;
using ComponentFactory.Krypton.Toolkit;
using ARM.Properties;
using System.IO;
using System.Linq;
using System.Globalization;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;

namespace ARM
{
    public partial class MainW : Form
    {
        #region Прочие функции

        /// <summary>
        /// Builds one SQL text according to findType and runs it through dm.ExecQryNE. Every branch
        /// returns the same five columns (idfiders, find_value, fill_type, idtypefider,
        /// calcdatadr), so FiderInfo can read rows from any branch. The rows are then narrowed and
        /// ordered by findFilter.
        /// </summary>
        private List<FiderInfo> FindFiders(bool isAuto, List<ImportVal> vals,
            MainVar.FindFiderType findType,
            MainVar.FindFiderFilter findFilter
            )
        {
            string sql = null;
            switch (findType)
            {
                case MainVar.FindFiderType.BySerial:
                    // Each value gets its own SELECT because each carries its own DtBegin. A meter
                    // row with a null dt_end is treated as open until 2099-12-31, so it matches
                    // any start date. The selects are joined with UNION ALL, and calcdatadr is
                    // fixed to 1.
                    var serialSelects = vals.Select(v => $@"
SELECT s.idfiders, s.serial as find_value, -1 as fill_type, f.idtypefider, 1 as calcdatadr
FROM t_schet s join t_fiders f on s.idfiders=f.idfiders
WHERE coalesce(dt_end, {MainVar.DateToDateFormat(new DateTime(2099, 12, 31))}) > {MainVar.DateToDateFormat(v.DtBegin)} AND s.serial = {v.FindValue.Qt()}");
                    sql = string.Join(Environment.NewLine + "UNION ALL", serialSelects);
                    break;
                case MainVar.FindFiderType.ByEIC:
                    // All EIC codes go into one IN list, and calcdatadr comes from t_fiders
                    // itself.
                    sql = $"SELECT idfiders, eiccode as find_value, -1 as fill_type, idtypefider, calcdatadr as calcdatadr" +
                          $" FROM t_fiders WHERE eiccode in ({string.Join(", ", vals.Select(v => v.FindValue.Qt()))})";
                    break;
                case MainVar.FindFiderType.BySerialBill:
                    // Matches the meter's BILLING_SERIAL parameter value, which is returned as
                    // find_value.
                    sql = $@"SELECT s.idfiders, p.val as find_value, -1 as fill_type, f.idtypefider, 1 as calcdatadr
FROM t_fiders f, t_schet s
LEFT JOIN t_schetparam p ON p.idschet = s.idschet AND paramname = 'BILLING_SERIAL'
WHERE s.idfiders = f.idfiders AND p.val in ({string.Join(", ", vals.Select(v => v.FindValue.Qt()))})";
                    break;
                case MainVar.FindFiderType.ByDenom:
                    // Looks up the node parameter named by DenomName on FIDER and CALCDATA tree
                    // nodes, and maps objref back to the feeder.
                    sql = $@"select objref as idfiders, paramval as find_value, -1 as fill_type, f.idtypefider, f.calcdatadr as calcdatadr from t_conftree t
 join t_nodeparam p on t.idnode=p.idnode and typedenom in ('FIDER', 'CALCDATA') and paramdenom='{DenomName}'
 join t_fiders f on t.objref = f.idfiders
 where paramval in ({string.Join(", ",vals.Select(v=>v.FindValue.Qt()))})";
                    break;
            }
            // In manual mode the query becomes a DISTINCT subquery, LEFT JOINed to the active
            // fills of each feeder. A feeder without an active fill gets -1 through coalesce, the
            // same constant the automatic queries return.
            if (!isAuto)
                sql = $@"
SELECT DISTINCT f.idfiders, f.find_value, coalesce(fill.typefill, -1) as fill_type, f.idtypefider, f.calcdatadr
FROM
(
{sql}
) f
LEFT JOIN (SELECT idfill, idfiders FROM t_fillfider) ff ON ff.idfiders = f.idfiders
LEFT JOIN (SELECT idfill, typefill, isactive FROM t_fill WHERE isactive = 1) fill ON fill.idfill = ff.idfill";

            var dt = dm.ExecQryNE(sql);
            // A null table gives a null result, not an empty list. CalcDataOnly keeps only
            // calc-data rows, FidersOnly keeps only the others, and every other filter keeps all
            // rows. OrderBy on a bool puts false first. So with CalcDataFirst the key !IsCalcData
            // brings calc-data rows forward, while FidersFirst does the reverse. Other filters use
            // a constant key, and the stable sort keeps the query order.
            if (dt == null)
                return null;
            else
                return dt.Rows.OfType<DataRow>().Select(r => new FiderInfo(r))
                    .Where(f => findFilter == MainVar.FindFiderFilter.CalcDataOnly ? f.IsCalcData
                        : findFilter == MainVar.FindFiderFilter.FidersOnly ? !f.IsCalcData : true)
                    .OrderBy(f => findFilter == MainVar.FindFiderFilter.CalcDataFirst
                            ? !f.IsCalcData
                            : findFilter == MainVar.FindFiderFilter.FidersFirst ? f.IsCalcData : true)
                    .ToList();
        }
        #endregion
        #region Events
        /// <summary>
        /// Opens the import log dialog for an existing chosen file. It passes the current channel
        /// string strDr, which the tab switch handler sets, together with the fix-data and
        /// auto-fill flags.
        /// </summary>
        private void btnImportAutoread_Click(object sender, EventArgs e)
        {
            if (ofdData.ShowDialog(this) != DialogResult.OK)
                return;

            if (string.IsNullOrEmpty(ofdData.FileName) || !File.Exists(ofdData.FileName))
                return;

            var frm = new ViewImportLog(dm, eType, ofdData.FileName, chbFixData.Checked, strDr, cbAutoFill.Checked);
            frm.ShowDialog();
        }

        private void btnDownloadTemplateAuto_Click(object sender, EventArgs e)
        {
            // Starts from xlsx and keeps it if asking for the default extension throws. An xls
            // answer is also replaced by xlsx, so the template is never looked up as
            // TemplateAuto.xls.
            var fileExt = "xlsx";
            try
            {
                fileExt = ATableDocument.GetInstance().GetDefaultDocumentExt();
            }
            catch
            {
            }
            if (fileExt == "xls")
                fileExt = "xlsx";
            var templateName = "TemplateAuto." + fileExt;
            // The save dialog is given the bare file name before templateName is turned into a
            // full path.
            sfdTemplate.FileName = templateName;
            // Templates are expected in Reports\Templates under the parent folder of the
            // application's startup folder.
            templateName = Path.Combine(Directory.GetParent(Application.StartupPath).FullName,
               "Reports\\Templates", templateName);
            if (!File.Exists(templateName))
            {
                Err.ShowError(CommonResource.cError, CommonResource.cFileImpNotFound + templateName);
                return;
            }
            if (sfdTemplate.ShowDialog(this) != DialogResult.OK)
                return;

            if (string.IsNullOrEmpty(sfdTemplate.FileName))
                return;

            var destFile = sfdTemplate.FileName;
            // If the user typed a name without an extension, the template's extension is added so
            // the copy keeps its file type.
            if (string.IsNullOrEmpty(Path.GetExtension(destFile)))
            {
                destFile = Path.ChangeExtension(destFile, fileExt);
            }
            try
            {
                File.Copy(templateName, destFile, true);
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Enables posting and tags the edited cell 1, which colours it magenta. It also sets
        /// column 8 of the same row to 107.
        /// </summary>
        private void gridAuto_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            btPostAutoread.Enabled = true;
            gridAuto[e.ColumnIndex, e.RowIndex].Tag = 1;
            gridAuto[8, e.RowIndex].Value = 107;
        }

        /// <summary>
        /// Tag 1 is the mark btPostGr_Click looks for: only hour cells tagged this way are cleared
        /// and rewritten on save.
        /// </summary>
        private void gridGr_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            btPostGr.Enabled = true;
            gridGr[e.ColumnIndex, e.RowIndex].Tag = 1;
        }

        /// <summary>
        /// After the visibility changes, the selection handler is re-run for the consumption and
        /// auto-fill combos so that state depending on them stays in step.
        /// </summary>
        private void ShowFillTypeCbb()
        {
            cbPotrFillType.Visible = (!cbPotrPrognosis.Checked);
            cbbFillType.Visible = (cbAutoFill.Checked);
            cbPrognosisFillType.Visible = (cbPotrPrognosis.Checked);

            CbbFillType_SelectedIndexChanged(cbPotrFillType, null);
            CbbFillType_SelectedIndexChanged(cbbFillType, null);
        }

        private void ShowMonthGr()
        {
            Int32 tmp_i;
            // Each monthly panel is shown only when the selected-feeder string parses as a
            // positive integer and the channel control of that panel has exactly one channel.
            panMonthGr.Visible = Int32.TryParse(GetSelectedFiders(), out tmp_i) && tmp_i > 0 && clcDr.GetChannelsList.Count == 1;
            panMonthGr30.Visible = Int32.TryParse(GetSelectedFiders(), out tmp_i) && tmp_i > 0 && clcDr30.GetChannelsList.Count == 1;
            // Hiding the hourly monthly panel also clears the forecast option and hides the
            // correction panel. Hiding the 30-minute panel does not do this.
            if (!panMonthGr.Visible)
            {
                chbMonthGrForecast.Checked = false;
                panFCorrect.Visible = false;
            }


        }

        /// <summary>
        /// Tab 0 is the auto-read grid and tabs 1 to 4 each own a channel control. For each of tabs
        /// 1 to 4, the select handler is detached while the saved channel string is restored from
        /// Config, so the restore does not fire it. Then strDr and strDr_old both take the
        /// control's resulting string before the grid is refreshed.
        /// </summary>
        private void TCData_SelectedIndexChanged(object sender, EventArgs e)
        {
            pLegend.Visible = TCData.SelectedPage != tabFix;
            Refresh();
            int eI = TCData.SelectedIndex;
            switch (eI)
            {
                case 0:
                    btFCopy.Visible = MainVar.UseSourceTypes ;
                    // The column 2 setting is turned off only when both dontShowGeneral and zone
                    // use are on.
                    if (Config.Instance.dontShowGeneral && cbUseZone.Checked)
                    {
                        gridAuto.Columns[2].Visible = false;
                    }
                    else
                    {
                        gridAuto.Columns[2].Visible = true;
                    }
                    break;
                case 1:
                    clcDr.ChannelsSelect -= clcDr_SelectChanged;
                    clcDr.SetChannelsStr = Config.Instance.clcDr;
                    clcDr.ChannelsSelect += clcDr_SelectChanged;
                    strDr = strDr_old = clcDr.GetChannelsStr;
                    break;
                case 2:
                    clcDr30.ChannelsSelect -= clcDr30_SelectChanged;
                    clcDr30.SetChannelsStr = Config.Instance.clcDr30;
                    clcDr30.ChannelsSelect += clcDr30_SelectChanged;
                    strDr = strDr_old = clcDr30.GetChannelsStr;
                    break;
                case 3:
                    clcDrPotr.ChannelsSelect -= clcDrPotr_SelectChanged;
                    clcDrPotr.SetChannelsStr = Config.Instance.clcDrPotr;
                    clcDrPotr.ChannelsSelect += clcDrPotr_SelectChanged;
                    strDr = strDr_old = clcDrPotr.GetChannelsStr;
                    break;
                case 4:
                    clcDrTn.ChannelsSelect -= clcDrTn_SelectChanged;
                    clcDrTn.SetChannelsStr = Config.Instance.clcDrTn;
                    clcDrTn.ChannelsSelect += clcDrTn_SelectChanged;
                    strDr = strDr_old = clcDrTn.GetChannelsStr;
                    break;
            }
            RefreshGridData();
        }

        /// <summary>
        /// The 25-hour option is enabled only on an October Sunday from day 25 to 31, which is
        /// always the month's last Sunday.
        /// </summary>
        private void dt_ValueChanged(object sender, EventArgs e)
        {
            int day = dtGr.Value.Day;
            int month = dtGr.Value.Month;
            int wday = (int)dtGr.Value.DayOfWeek;
            cb25h.Enabled = month == 10 && day > 24 && wday == (int)DayOfWeek.Sunday;
            RefreshGridData();
        }

        /// <summary>
        /// A missing or non-numeric Tag throws inside the try and leaves tag at 0, so the cell
        /// keeps its default style. Tag 1 gives magenta, 2 red, 100, 201 and 202 yellow-green, and
        /// 107 yellow.
        /// </summary>
        private void gridAuto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int tag = 0;
            try { tag = int.Parse(((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Tag.ToString()); }
            catch { }
            if (tag == 0)
                return;
            switch (tag)
            {
                case 1:
                    ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Magenta;
                    break;
                case 2:
                    ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Red;
                    break;
                case 3:
                    // With dontShowGeneral set, a tag 3 cell copies the back colour of column 0 in
                    // its row instead of turning orange.
                    if (!Config.Instance.dontShowGeneral)
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Orange;
                    else
                        ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = ((DataGridView)(KryptonDataGridView)sender)[0, e.RowIndex].Style.BackColor;
                    break;
                case 100:
                case 201:
                case 202:
                    ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.YellowGreen;
                    break;
                case 107:
                    ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Yellow;
                    break;
            }
        }

        static bool checkUpdatesGr()
        {
            bool needUpdate = true;
            return needUpdate;
        }
        /// <summary>
        /// For each row it looks at hour columns 1 to 25, found at grid column i+1. For each hour
        /// tagged 1 it clears that hour for channel GrDr, and optionally for the main-source
        /// channel, then writes the new value split into the contract's metering intervals. After
        /// the hours, every row, edited or not, gets its archive, saldo and 30-minute data
        /// recalculated.
        /// </summary>
        private void btPostGr_Click(object sender, EventArgs e)
        {
            int tmp_dr = 0;
            if (checkUpdatesGr())
            {
                // цикл по строкам
                foreach (DataGridViewRow row in gridGr.Rows)
                {
                    if (cbCopyMain.Checked)
                    {
                        try
                        {
                            // Reads the feeder's MAINSOURCE parameter. It takes the newest dated
                            // value not in the future, or the newest one overall if all are in the
                            // future, or an undated value. Any failure to read or parse gives 0.
                            tmp_dr = int.Parse(dm.GetStringNE(@"
select paramval
FROM t_conftree ct, t_nodeparam np
WHERE  ct.idnode = np.idnode and ct.typedenom = 'FIDER' and ct.objref = {0} and np.paramdenom = 'MAINSOURCE' 
AND( np.dateVal = COALESCE( 
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'MAINSOURCE' AND nph.idnode = np.idnode AND dateval <= CURRENT_TIMESTAMP), 
(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'MAINSOURCE' AND nph.idnode = np.idnode))
OR np.dateVal is null
)
", CheckNull(row.Cells[FID_IDX].Value)));
                        }
                        catch { tmp_dr = 0; }
                        // The stored value is offset by the first selected channel. For example, 2
                        // with channel 1 gives 3, and a negative value gives 0.
                        tmp_dr = tmp_dr >= 0
                             ? tmp_dr + clcDr.GetChannelsList.First()
                             : 0;
                    }
                    bool bCopyMain = (cbCopyMain.Checked);
                    bool isIEKGr = false;
                    // цикл по часам
                    for (int i = 1; i <= 25; i++)
                    {
                        int tmpDr = GrDr;
                        int h = i;
                        int h25 = 0;
                        // The 25th column is skipped while ed25 is hidden. When shown, it is
                        // stored as hour 4 (03:00 to 04:00) with h25 = 1, so its deletes add "and
                        // h25=1".
                        if (i == 25 && !gridGr.Columns["ed25"].Visible)
                            continue;
                        if (i == 25)
                        {
                            h = 4;
                            h25 = 1;
                        }

                        // If the Tag cannot be read, _tag stays 100 and the hour is skipped,
                        // because only tag 1 is processed.
                        int _tag = 100;
                        try { _tag = ObjToInt(gridGr[i + 1, row.Index].Tag); } catch { }
                        if (_tag == 1)
                        {
                            // Marks that this row had at least one hour saved, which later adds a
                            // user log entry. Clearing then starts: d_gr rows for the one-hour
                            // window and channel GrDr are deleted first.
                            isIEKGr = true;
                            // сначала почистить
                            dm.ExecCommand(@"delete from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}", CheckNull(row.Cells[FID_IDX].Value)
                                , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes((h - 1) * 60))
                                , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes(h * 60))
                                , GrDr, h25 == 1 ? "and h25=1" : "");
                            // In d_gr30 only rows with a null pr_val are deleted. The next
                            // statement keeps the remaining rows in the window but nulls their
                            // values and sets rcode 202.
                            dm.ExecCommand(@"delete from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and pr_val is null {4}", CheckNull(row.Cells[FID_IDX].Value)
                                , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes((h - 1) * 60))
                                , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes(h * 60))
                                , GrDr, h25 == 1 ? "and h25=1" : "");
                            dm.ExecCommand(@"update d_gr30 set val=null, real_val=null, real_val2=null, rcode=202 where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}", CheckNull(row.Cells[FID_IDX].Value)
                                , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes((h - 1) * 60))
                                , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes(h * 60))
                                , GrDr, h25 == 1 ? "and h25=1" : "");
                            // сейчас в основном
                            if (bCopyMain && tmp_dr != GrDr)
                            {
                                // When copying to a main source that differs from GrDr, the same
                                // three clearing steps run for tmp_dr. Setting tmpDr makes the
                                // interval loop write there as well.
                                tmpDr = tmp_dr;
                                dm.ExecCommand(@"delete from d_gr where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}", CheckNull(row.Cells[FID_IDX].Value)
                                    , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes((h - 1) * 60))
                                    , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes(h * 60))
                                    , tmp_dr, h25 == 1 ? "and h25=1" : "");
                                dm.ExecCommand(@"delete from d_gr30 where idfiders={0} and dt>={1} and dt<{2} and dr={3} and pr_val is null {4}", CheckNull(row.Cells[FID_IDX].Value)
                                    , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes((h - 1) * 60))
                                    , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes(h * 60))
                                    , tmp_dr, h25 == 1 ? "and h25=1" : "");
                                dm.ExecCommand(@"update d_gr30 set val=null, real_val=null, real_val2=null, rcode=202 where idfiders={0} and dt>={1} and dt<{2} and dr={3} {4}", CheckNull(row.Cells[FID_IDX].Value)
                                    , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes((h - 1) * 60))
                                    , MainVar.DateToDateTimeFormat(dtGr.Value.Date.AddMinutes(h * 60))
                                    , tmp_dr, h25 == 1 ? "and h25=1" : "");
                            }
                            DateTime Dt = dtGr.Value.Date.AddMinutes((h - 1) * 60);
                            // An empty cell leaves the hour cleared with nothing written, and its
                            // tag stays 1.
                            if (CheckNull(row.Cells[i + 1].Value) != "null")
                            {
                                // получить длительность периода учёта по договору
                                object o = dm.GetObjectEx(@"select s.value from t_schet t, sp_grcom s where idfiders={0} and dt_end is null and t.idgrcom=s.idgrcom",
                                    row.Cells[FID_IDX].Value);
                                // per is the metering interval in minutes from the open meter's
                                // sp_grcom value, with 30 when no row is found. count is the
                                // number of intervals in an hour: 30 gives 2, 15 gives 4.
                                int per = 30;
                                if (o != null)
                                    int.TryParse(o.ToString(), out per);
                                int count = 60 / per;


                                // A comma is replaced by a dot before parsing. The value may then
                                // be divided by the row's koef60 and is split evenly across the
                                // intervals. For example, 12 with per 15 writes 3 to each of four
                                // intervals.
                                double x = double.Parse(row.Cells[i + 1].Value.ToString().Replace(',', '.'));
                                if (cb60Koef.Checked)
                                    x /= double.Parse(row.Cells["koef60"].Value.ToString());
                                x /= count;



                                DateTime dtCur = Dt;
                                // nn is the 1-based interval number within the day. For hour 10
                                // (09:00) with per 30 it starts at 540 / 30 + 1 = 19, then becomes
                                // 20.
                                int nn = (int)((dtCur - dtCur.Date).TotalMinutes / per) + 1;
                                for (int j = 0; j < count; j++)
                                {
                                    // One addtodata call is made per interval for GrDr. The
                                    // fix-data checkbox chooses 108 instead of 107 in the call.
                                    dm.ExecCommand(MainVar.MakeExecSQL("addtodata"
                                        , string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}"
                                        , CheckNull(row.Cells[FID_IDX].Value)
                                        , dtCur.ToString(MainVar.cDTime)
                                        , x.ToString("F16")
                                        , GrDr, h25
                                        , chbFixDataGr.Checked ? 108 : 107
                                        , nn
                                    )));
                                    if (bCopyMain && tmpDr != GrDr)
                                        dm.ExecCommand(MainVar.MakeExecSQL("addtodata", string.Format("{0}, '{1}', {2}, 1, 1, {3}, 29, {4}, 255, {5}, {6}", CheckNull(row.Cells[FID_IDX].Value), dtCur.ToString(MainVar.cDTime), x.ToString("F16"), tmp_dr, h25, chbFixDataGr.Checked ? 108 : 107, nn)));
                                    dtCur = dtCur.AddMinutes(per);
                                    nn++;
                                }
                                // Tag 107 stops the cell from being posted again and colours it
                                // yellow.
                                gridGr[i + 1, row.Index].Tag = 107;
                            }
                        }
                    }
                    int fider;
                    // fgetidschet finds the account for the feeder on the chosen date, and -1
                    // means none. The archive is recalculated for GrDr and, when copied, for the
                    // main source, and then RecalcPakazGr runs.
                    if (int.TryParse(row.Cells[FID_IDX].Value.ToString(), out fider))
                    {
                        int idSchet = dm.GetNumber("select " + MainVar.FuncPrefix + "fgetidschet({0}, {1}){2}", fider, MainVar.StrToDateTimeFormatNoZone(dtGr.Value.Date.ToString()), MainVar.OraDual);
                        if (idSchet != -1)
                        {
                            Recalc.RecalcArchiveData(dm, idSchet, fider, GrDr, dtGr.Value.Date, chbFixDataGr.Checked ? 108 : 107);
                            if (bCopyMain && tmp_dr != GrDr)
                                Recalc.RecalcArchiveData(dm, idSchet, fider, tmp_dr, dtGr.Value.Date, chbFixDataGr.Checked ? 108 : 107);
                            Recalc.RecalcPakazGr(true, dm, idSchet, fider, dtGr.Value.Date);
                        }
                        // idgrp is the selected source type only while that combo is visible, and
                        // 0 otherwise. Saldo is recalculated only when GrDr - idgrp is below 3.
                        int idgrp = cbbSourceType.Visible ? Convert.ToInt32(cbbSourceType.SelectedValue) : 0;
                        // если нужно, то пересчитать сальдо
                        if (GrDr - idgrp < 3)
                        {
                            // SALDO_SOURCE defaults to 0, which skips the step. CalcSaldo covers
                            // the one chosen day and returns either an error string, which is
                            // logged, or a list of SQL statements, which are then executed.
                            int iSaldoDr = dm.GetNumberNE(@"select coalesce(paramval, '0') from t_conftree t left join t_nodeparam p on t.idnode=p.idnode and paramdenom='SALDO_SOURCE' where(typedenom = 'FIDER' or typedenom = 'CALCDATA') and objref = {0}", fider);
                            if (iSaldoDr > 0)
                            {
                                DateTime dtLast = DateTime.MinValue;
                                object oExec = Recalc.CalcSaldo(dm, fider, iSaldoDr, idgrp, dtGr.Value.Date, dtGr.Value.Date.AddDays(1), ref dtLast, 0);
                                if (oExec is string)
                                {
                                    Program.Logger.ToLog(oExec.ToString(), MsgType.ERROR);
                                }
                                else
                                {
                                    ArrayList steList = oExec as ArrayList;
                                    if (steList != null && steList != null && steList.Count > 0)
                                        dm.ExecSQL((string[])steList.ToArray(typeof(string)));
                                }
                            }
                        }
                        // The 30-minute table is refreshed from the hourly data starting three
                        // days before the edited date.
                        dm.CopyGrToGr30(fider, dtGr.Value.Date.AddDays(-3));
                        if (isIEKGr)
                        {
                            // A user log entry is written only for rows where some hour was saved.
                            // It names the feeder, the first channel with the source type when
                            // that box is shown, and the date.
                            string fiderName = dm.GetStringNE("select namefider from t_fiders where idFiders={0}", fider);
                            string channelsStr = (grbSourceTypeGr.Visible)
                                ? string.Format("{0} ({1})", MainVar.DirectionToStr(clcDr.GetChannelsList.First(), this.eType), cbbSourceType.SelectedText)
                                : (MainVar.DirectionToStr(clcDr.GetChannelsList.First(), this.eType));
                            ErrorStr = string.Format(CommonResource.logManualSave, CommonResource.tabGr, fiderName, channelsStr, dtGr.Value.Date.ToShortDateString());
                            MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, ErrorStr);
                        }
                    }
                }
                // The grid is reloaded once after all rows, and posting is disabled on both paths.
                RefreshGridData();
            }
            else
                gridGr.Refresh();
            btPostGr.Enabled = false;
        }

        #region Import
        
        /// <summary>
        /// Opens the spreadsheet, reads a month header and a block of day-by-hour values, and
        /// releases the document before building the list. A missing editor or an unreadable header
        /// gives null with one error. A bad cell adds an error and a null value but does not stop
        /// the import.
        /// </summary>
        private List<Hour> GetHoursFromFile(string excelFile, out List<string> errors)
        {

            Program.Logger.ToLog("Loading data to list", MsgType.TRACE);
            errors = new List<string>();

            ATableDocument tableDocument = ATableDocument.GetInstance();
            if (tableDocument == null)
            {
                errors.Add(CommonResource.mTableEditorErr);
                return null;
            }

            tableDocument.Create(excelFile, 1);

            // The start cell comes from config as two numbers separated by ";". If there are fewer
            // than two or either fails to parse, 6 and 3 are used.
            string[] startCell = Config.Instance.MonthGrTemplateStartCell.SplitRemoveEmpty(";");

            int y, m;
            if (startCell.Length < 2
                || !int.TryParse(startCell[0], out y)
                || !int.TryParse(startCell[1], out m))
            {
                y = 6;
                m = 3;
            }
            var _head = tableDocument.GetRangeValues(m - 1, y - 2, m - 1, y - 1);
            DateTime currentMonth;
            // The header range is taken just before the start cell. Its element [1,1] must parse
            // as a month with MainVar.cMonth, and otherwise the document is closed and released
            // and null is returned.
            if (_head.GetLength(0) == 0 || _head.GetLength(1) == 0 || !DateTime.TryParseExact(_head[1, 1].ToString(), MainVar.cMonth, null, DateTimeStyles.None, out currentMonth))
            {
                errors.Add(CommonResource.cImportMonthGrDateError);
                tableDocument.Close();
                tableDocument.Release();
                return null;
            }

            // The range is read with 1-based indices, so values[d, h] is day d and hour h. It has
            // 25 hour columns so the extra hour can be present.
            var values = tableDocument.GetRangeValues(m, y, m + 24, y + 31);
            tableDocument.Close();
            tableDocument.Release();

            var progs = new List<Hour>();

            // Day 1 of the parsed month is the base for every row.
            currentMonth = new DateTime(currentMonth.Year, currentMonth.Month, 1);
            for (int d = 1; d <= DateTime.DaysInMonth(currentMonth.Year, currentMonth.Month); d++)
            {
                DateTime curDt = currentMonth.AddDays(d - 1);
                // Days for which SummerToWinter is true read 25 hour columns, and other days read
                // 24.
                for (int h = 1; h <= (MainVar.SummerToWinter(curDt) ? 25 : 24); h++)
                {
                    DateTime dtCur = curDt.AddHours(h - 1);
                    var val = values[d, h];
                    double? dv;
                    // Only double, int or string cells are parsed, after trimming and
                    // decimal-separator replacement. Blank cells, which come back as null, and
                    // text that fails to parse each add an error naming the day and hour.
                    if (val is double || val is int || val is string)
                    {
                        double xd;
                        if (double.TryParse(val.ToString().Trim().ReplaceDecSeparator(""), out xd))
                            dv = xd;
                        else
                        {
                            errors.Add(string.Format(CommonResource.cImportMonthGrCellError, d, h, val));
                            dv = null;
                        }
                    }
                    else
                    {
                        errors.Add(string.Format(CommonResource.cImportMonthGrCellError, d, h, val));
                        dv = null;
                    }
                    // Hours 1 to 24 start at midnight plus h-1. The 25th is stamped 03:00 with the
                    // extra-hour flag, matching how btPostGr_Click stores its 25th column.
                    if (h <= 24)
                        progs.Add(new Hour(dtCur, false, dv));
                    else
                        progs.Add(new Hour(curDt.AddHours(3), true, dv));
                }
            }
            return progs;
        }
        #endregion
        #endregion

    }
}

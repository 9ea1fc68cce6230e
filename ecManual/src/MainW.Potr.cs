using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using Office;

namespace ARM
{
    public partial class MainW : Form
    {
        #region Показания на начало

        private void cbUseZone_CheckedChanged(object sender, EventArgs e)
        {
            // The zone columns follow the box, as on load; the general column is hidden the same
            // way as when the tab is opened.
            edPik.Visible = cbUseZone.Checked;
            edPoluPik.Visible = cbUseZone.Checked;
            edNight.Visible = cbUseZone.Checked;
            gridAuto.Columns[2].Visible = !(Config.Instance.dontShowGeneral && cbUseZone.Checked);
        }

        private void cbAutoFill_CheckedChanged(object sender, EventArgs e)
        {
            ShowFillTypeCbb();
        }

        #endregion

        #region Получасовой график

        private void gridGr30_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            btPostGr30.Enabled = true;
            gridGr30[e.ColumnIndex, e.RowIndex].Tag = 1;
        }

        private void gridGr30_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            RefreshPotr30(e.RowIndex);
        }

        /// <summary>
        /// Writes zero half-hours for one year from the shown day for the selected point, through
        /// the same save as the monthly import.
        /// </summary>
        private void btGenerateGr30_Click(object sender, EventArgs e)
        {
            int fider;
            if (!int.TryParse(GetSelectedFiders(), out fider))
                return;
            var hours = new List<Hour>();
            for (DateTime dt = dtGr30.Value.Date; dt < dtGr30.Value.Date.AddYears(1); dt = dt.AddMinutes(30))
                hours.Add(new Hour(dt, false, 0));
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool ok = SaveHalfHours(hours, false, false, chbFixDataGr30.Checked, fider, GrDr30);
            Cursor.Current = cursor;
            MessageBox.Show(this, ok ? CommonResource.cImportMonthGrSuccess : CommonResource.cImportMonthGrErrors,
                ok ? CommonResource.cInformation : CommonResource.cError);
            if (ok)
                RefreshGridData();
        }

        #endregion

        #region Потребление

        private void gridPotr_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            btPostPotr.Enabled = true;
            gridPotr[e.ColumnIndex, e.RowIndex].Tag = 1;
        }

        /// <summary>
        /// Saves every entered new consumption of the grid for the period dtPotrB..dtPotrE on the
        /// selected channel, then recalculates each saved point. With undercount the entered value
        /// is added to what the point already has between the set times.
        /// </summary>
        private void btPostPotr_Click(object sender, EventArgs e)
        {
            var lastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            var errors = new List<string>();
            try
            {
                gridPotr.EndEdit();
                DateTime dtBegin = dtPotrB.Value.Date;
                DateTime dtEnd = dtPotrE.Value.Date.AddDays(1);
                if (chkNedoOblik.Checked)
                {
                    dtBegin = dtBegin.AddHours((double)uBH.Value).AddMinutes((double)uBM.Value);
                    dtEnd = dtPotrE.Value.Date.AddHours((double)uEH.Value).AddMinutes((double)uEM.Value);
                }
                int fillType;
                string fillParam;
                if (cbPotrPrognosis.Checked)
                {
                    fillType = cbPrognosisFillType.SelectedIndex;
                    fillParam = "-1";
                }
                else
                {
                    // The same choice as the import: the last item takes the point's own fill.
                    fillType = cbPotrFillType.SelectedIndex == cbPotrFillType.Items.Count - 1 ? -1 : (cbPotrFillType.SelectedIndex == 4 ? 5 : cbPotrFillType.SelectedIndex);
                    fillParam = cbbPotrFillParam.Visible ? (cbbPotrFillParam.SelectedValue?.ToString() ?? "-1") : "-1";
                }
                int source = GrDrCons;
                int baseSource = grbSourceTypeCons.Visible ? Convert.ToInt32(cbbSourceTypeCons.SelectedValue) : 0;

                foreach (DataGridViewRow row in gridPotr.Rows)
                {
                    if (CellEmpty(row.Cells[2].Value) || ObjToInt(row.Cells[2].Tag) != 1)
                        continue;
                    int fiderId = ObjToInt(row.Cells[3].Value);
                    double val = ObjToDouble(row.Cells[2].Value);
                    if (chkNedoOblik.Checked)
                        val += dm.GetDoubleNE("select sum(val) from d_gr30 where idfiders={0} and dr={1} and dt>={2} and dt<{3}",
                            fiderId, source, MainVar.DateToDateTimeFormat(dtBegin), MainVar.DateToDateTimeFormat(dtEnd)) * (cbPotrKoef.Checked ? dm.GetDoubleNE("SELECT {0}fgetfiderkoef({1}, null){2}", MainVar.FuncPrefix, fiderId, MainVar.OraDual) : 1);
                    var errMsg = SaveConsumption(dm, dtBegin, dtEnd, fiderId, source, fillType, fillParam, val, cbPotrPrognosis.Checked, cbPotrKoef.Checked);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        errors.Add(string.Format("{0}: {1}", row.Cells[0].Value, errMsg));
                        continue;
                    }
                    FinalCalcAfterSavePotr(dm, fiderId, dtBegin, dtEnd, baseSource, false);
                    ErrorStr = string.Format(CommonResource.logManualSave, CommonResource.tabConsumption, row.Cells[0].Value, MainVar.DirectionToStr(source, eType),
                        dtBegin.ToShortDateString() + " - " + dtPotrE.Value.Date.ToShortDateString());
                    MainVar.ToDbLog(MainVar.DbLogMessageType.UserLogMessage, MainVar.UserInfo.userId, ErrorStr);
                }
            }
            finally
            {
                Cursor.Current = lastCursor;
            }
            if (errors.Count > 0)
                Err.ShowError(CommonResource.cError, CommonResource.cErrLoadConsum, string.Join(Environment.NewLine, errors));
            btPostPotr.Enabled = false;
            RefreshGridData();
        }

        /// <summary>
        /// Spreads the consumption val of one point over [dtBegin, dtEnd) on channel source: by
        /// the fill type into the graph, or, for a forecast, into its forecast values (fill type
        /// 0 by the profile of the weeks before, 1 by the data already there). With useKoef val is
        /// taken with the point's ratio. It shows nothing, so import threads can call it; the
        /// error text comes back, empty when saved.
        /// </summary>
        private string SaveConsumption(DM dm, DateTime dtBegin, DateTime dtEnd, int fiderId, int source, int fillType, string fillParam, double val, bool isPrognosis, bool useKoef)
        {
            try
            {
                if (useKoef)
                    val /= dm.GetDoubleNE("SELECT {0}fgetfiderkoef({1}, null){2}", MainVar.FuncPrefix, fiderId, MainVar.OraDual);
                object result;
                if (isPrognosis)
                    result = fillType == 1
                        ? Recalc.FillMeterExistPrognosisDr(dm, fiderId, source, dtBegin, dtEnd, val, false, true)
                        : Recalc.FillMeterIntelligencePrognosisDr(dm, fiderId, source, dtBegin, dtEnd, val, false, true);
                else
                {
                    int idSchet = dm.GetNumberNE("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, fiderId, MainVar.DateToDateTimeFormatNoZone(dtBegin), MainVar.OraDual);
                    if (idSchet == int.MinValue || idSchet == -1)
                        return CommonResource.cErrLoadConsum;
                    result = Recalc.FillMeterData(dm, fiderId, idSchet, source, fillType, fillParam, dtBegin, dtEnd, val,
                        chbFixDataPotr.Checked ? MainVar.Rcode.ManualFixed : MainVar.Rcode.Manual, false, Config.Instance.AllowMeterDataEdit);
                }
                if (result is string)
                    return result.ToString();
                var sqls = result as ArrayList;
                if (sqls != null && sqls.Count > 0)
                    dm.ExecCommand(false, MainVar.OraBegin + string.Join(";", sqls.Cast<string>().ToArray()) + MainVar.OraEnd);
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// After the consumption of a point is saved: readings and the 30-minute profile are
        /// rebuilt from the graph, then the point's formulas and scripts are recalculated.
        /// baseSource 0 is the main data, whose readings are rebuilt; useLogger writes the steps
        /// to the program log.
        /// </summary>
        private void FinalCalcAfterSavePotr(DM dm, int fiderId, DateTime dtBegin, DateTime dtEnd, int baseSource, bool useLogger)
        {
            ecLogger logger = useLogger ? Program.Logger : null;
            int idSchet = dm.GetNumberNE("SELECT {0}fgetidschet({1}, {2}){3}", MainVar.FuncPrefix, fiderId, MainVar.DateToDateTimeFormatNoZone(dtBegin), MainVar.OraDual);
            if (baseSource == 0 && idSchet != int.MinValue && idSchet != -1 && Config.Instance.NeedRecalcData)
            {
                if (logger != null) logger.ToLog("Start recalc autoread profile", MsgType.TRACE);
                Recalc.RecalcPakazGr(!useLogger, dm, idSchet, fiderId, dtBegin);
            }
            if (logger != null) logger.ToLog("Start of the formation of a 30-minute profile", MsgType.TRACE);
            dm.CopyGrToGr30(fiderId, dtBegin.Date, dtEnd, !useLogger);
            if (Config.Instance.NeedRecalcData)
                Recalc.RecalcFider_NE(dm, fiderId, dtBegin.Date, dtEnd, Recalc.RecalcFormulaMode.Manual, logger);
        }

        private void btnDownloadTemplateConsumption_Click(object sender, EventArgs e)
        {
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
            var templateName = "TemplateConsumption." + fileExt;
            sfdTemplate.FileName = templateName;
            templateName = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "Reports\\Templates", templateName);
            if (!File.Exists(templateName))
            {
                Err.ShowError(CommonResource.cError, CommonResource.cFileImpNotFound + templateName);
                return;
            }
            if (sfdTemplate.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(sfdTemplate.FileName))
                return;
            var destFile = sfdTemplate.FileName;
            if (string.IsNullOrEmpty(Path.GetExtension(destFile)))
                destFile = Path.ChangeExtension(destFile, fileExt);
            try
            {
                File.Copy(templateName, destFile, true);
            }
            catch
            {
            }
        }

        #endregion

        #region Технический небаланс

        private void dtB_ValueChanged(object sender, EventArgs e)
        {
            // The search period keeps its start before its end: the other date follows the one
            // changed.
            if (dtE.Value.Date < dtB.Value.Date)
            {
                if (sender == dtB)
                    dtE.Value = dtB.Value;
                else
                    dtB.Value = dtE.Value;
            }
        }

        #endregion
    }
}

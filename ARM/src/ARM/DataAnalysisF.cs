/*
 * Exports the data-analysis form's grids to a spreadsheet and handles most of the form's control
 * events. Each export goes through Office.ATableDocument in the same order: create the document,
 * write the header from visible columns in row 1, bulk-write the body from row 2, show it, then
 * release it. The events tab is exported by selecting each tagged event cell in turn, so that
 * GrdDetail is refilled before its rows are collected. Drilling into a formula's member feeders
 * pushes the current feeder list onto listFidersHistory and fills listFiderDR, which later menu
 * actions read. Logs open either in a filtered LogForm or, asynchronously, from a DB manager's
 * requester log file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Linq;
using ComponentFactory.Krypton.Navigator;
using Office;
using ARM.ViewForms;
using System.ComponentModel;

namespace ARM
{
    public partial class DataAnalysis : Form
    {
        #region Export to Excell
        /// <summary>
        /// Sends the active tab to a spreadsheet. The events tab needs its own routine because its
        /// rows are spread over the cell Tags of GrdEvent; any other tab makes no export.
        /// </summary>
        private void ToExcel()
        {
            switch (GetTabIndex)
            {
                case TabType.Gr:
                    ExportToExcell(GrdGr); break;
                case TabType.Gr30:
                    ExportToExcell(GrdGr30);
                    break;
                case TabType.Autoread:
                    ExportToExcell(GrdAutoread); break;
                case TabType.LastAutoread:
                    ExportToExcell(GrdLastAutoread); break;
                case TabType.Event:
                    EventsToExcell();
                    break;
                default: return;
            }
        }

        /// <summary>
        /// Collects the detail rows of every tagged event cell into one sheet, using GrdDetail's
        /// visible columns as the header. The filters are reset first so that every detail row is
        /// read, and they are put back in the finally block, which also runs on the early return
        /// when no spreadsheet editor is available.
        /// </summary>
        private void EventsToExcell()
        {
            if (GrdEvent.Columns.Count == 0) return;
            bool isChecked = cbCritical.Checked;
            bool isChecked2 = cbDelDuplicates.Checked;
            // These assignments run while the handlers are still wired, so the detail view is
            // refreshed with no filter. cbFilter is set to index 0 and is not put back afterwards.
            cbCritical.Checked = false;
            cbDelDuplicates.Checked = false;
            cbFilter.SelectedIndex = 0;
            // Detaching the handlers and clearing needFilterRefresh keeps the later restore of the
            // checkboxes from triggering further refreshes.
            cbCritical.CheckedChanged -= cbCritical_CheckedChanged;
            cbScript.CheckedChanged -= cbScript_CheckedChanged;
            needFilterRefresh = false;
            Office.ATableDocument office = Office.ATableDocument.GetInstance();
            try
            {
                if (office == null)
                {
                    Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mTableEditorErr);
                    return;
                }
                office.Create();
                // The header and the column count both come from GrdDetail, because its visible
                // columns are the ones the collected row arrays match.
                int cnt = GrdDetail.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
                int coll = 1;
                foreach (DataGridViewColumn c in GrdDetail.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                {
                    office.SetCellValue(1, coll++, c.HeaderText);
                }
                List<object[]> alst = new List<object[]>();
                foreach(DataGridViewRow r in GrdEvent.Rows)
                    foreach (DataGridViewCell cell in r.Cells.Cast<DataGridViewCell>().Where(c=>c.Tag!=null))
                    {
                        // Each tagged event cell is made current, and the selection handler is run
                        // to refill GrdDetail from that cell's Tag before the detail rows are read
                        // below.
                        GrdEvent.CurrentCell = cell;
                        GrdEvent_SelectionChanged(GrdEvent, EventArgs.Empty);
                        if(GrdDetail.Rows.Count>0)
                            foreach (DataGridViewRow dr in GrdDetail.Rows)
                            {
                                // DateTime values are written as text in the pattern dd.MM.yyyy
                                // HH:mm, with each part zero-padded, so day 5 becomes "05". All
                                // other values pass through unchanged.
                                alst.Add(dr.Cells.Cast<DataGridViewCell>().Where(c => c.Visible).Select(
                                    c => (c.Value is DateTime) ?
                                    (Convert.ToDateTime(c.Value).Day.ToString("D2") + "." + Convert.ToDateTime(c.Value).Month.ToString("D2") + "." + Convert.ToDateTime(c.Value).Year.ToString("D4")
                                    + " " + Convert.ToDateTime(c.Value).Hour.ToString("D2") + ":" + Convert.ToDateTime(c.Value).Minute.ToString("D2"))
                                    : c.Value).ToArray());
                            }
                    }
                // Copies the jagged list into a rectangular array so it can be written in one
                // range call. This assumes every collected row has at least cnt entries.
                object[,] valsEx = new object[alst.Count, cnt];
                for (int x = 0; x < alst.Count; x++)
                {
                    for (int y = 0; y < cnt; y++)
                    {
                        valsEx[x, y] = alst[x][y];
                    }
                }
                // The body starts in row 2, under the header. With 3 collected rows and 4 columns,
                // the range is rows 2–4 and columns 1–4.
                office.SetRangeValue(2, 1, alst.Count + 1, cnt, valsEx);
                office.Show();
                office.Release();
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.CommonResource.cError + ": " + ex.Message, Properties.CommonResource.cError);
            }
            finally
            {
                // These are restored while the critical handler is still detached and
                // needFilterRefresh is still false, so restoring them fires no refresh.
                cbCritical.Checked = isChecked;
                cbDelDuplicates.Checked = isChecked2;
                cbCritical.CheckedChanged += cbCritical_CheckedChanged;
                cbScript.CheckedChanged += cbScript_CheckedChanged;
                needFilterRefresh = true;
            }
        }

        /// <summary>
        /// Writes the visible rows and visible columns of a grid to a new spreadsheet. rowShift and
        /// column count only the rows and columns that are shown, so hidden ones leave no gaps in
        /// the array.
        /// </summary>
        private void ExportToExcell(ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd)
        {
            if (grd.Columns.Count == 0) return;
            Office.ATableDocument office = Office.ATableDocument.GetInstance();
            try
            {
                if (office == null)
                {
                    Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mTableEditorErr);
                    return;
                }
                office.Create();
                int cnt = grd.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
                int coll = 1;
                foreach (DataGridViewColumn c in grd.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible))
                {
                    office.SetCellValue(1, coll, c.HeaderText);
                    coll++;
                }
                // The array has one row per visible grid row. valsEx[rowShift, column] maps to
                // sheet cell (2 + rowShift, 1 + column).
                object[,] valsEx = new object[grd.Rows.GetRowCount(DataGridViewElementStates.Visible), cnt];
                int rowShift = 0;
                for (int row = 0; row < grd.RowCount; row++)
                {
                    if (grd.Rows[row].Visible)
                    {
                        int column = 0;
                        for (int col = 0; col < grd.Columns.Count; col++)
                        {
                            if (!grd.Columns[col].Visible) continue;
                            object val = grd.Rows[row].Cells[col].Value;
                            // A null cell is left null in the array, but column still advances so
                            // that the later values stay under their headers.
                            if (val == null)
                            {
                                column++;
                                continue;
                            }
                            if (val is int)
                            {
                                if (val != DBNull.Value)
                                    valsEx[rowShift, column] = Convert.ToInt32(grd[col, row].Value);
                                // For ints, 1 + column turns the zero-based array index into the
                                // 1-based column argument. The format is applied cell by cell,
                                // before the bulk write.
                                office.SetCellNumberFormat(2 + rowShift, 1 + column, 0);
                            }
                            // Doubles are rounded to 5 decimals, so 1.234567 becomes 1.23457, and
                            // the cell gets number format 5.
                            if (val is double)
                            {
                                if (val != DBNull.Value)
                                    valsEx[rowShift, column] = Math.Round(Convert.ToDouble(val), 5);
                                office.SetCellNumberFormat(2 + rowShift, 1 + column, 5);
                            }
                            else if (val is DateTime)
                            {
                                // Dates are written as the same zero-padded dd.MM.yyyy HH:mm text
                                // that the events export uses.
                                DateTime CDt = Convert.ToDateTime(val);
                                valsEx[rowShift, column] = ((CDt.Day).ToString("D2") + "." + (CDt.Month).ToString("D2") + "." + (CDt.Year).ToString("D4")
                                    + " " + (CDt.Hour).ToString("D2") + ":" + (CDt.Minute).ToString("D2"));
                            }
                            else
                                valsEx[rowShift, column] = val;
                            // When the default template extension is "ots", any slot that is still
                            // null is written as an empty string instead.
                            if (office.GetDefaultTemplateExt() == "ots" && valsEx[rowShift, column] == null)
                            {
                                valsEx[rowShift, column] = string.Empty;
                            }
                            column++;
                        }
                        rowShift++;
                    }
                }
                // With 10 visible rows and 4 visible columns, this writes rows 2–11 and columns
                // 1–4.
                office.SetRangeValue(2, 1, 2 + grd.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1, 1 + cnt - 1, valsEx);
                office.Show();
                office.Release();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.CommonResource.cError + ": " + ex.Message, Properties.CommonResource.cError);
            }
        }
        #endregion Export to Excell
        #region Control handlers...

        /// <summary>
        /// Moves the calendar's today marker to the current clock time whenever the picker gets
        /// focus.
        /// </summary>
        private void EdDtStart_Enter(object sender, EventArgs e)
        {
            ((ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        private void EdDtEnd_Enter(object sender, EventArgs e)
        {
            ((ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        /// <summary>
        /// In monthly mode, the start date snaps to the first day of its month. Setting Value
        /// raises this handler again, but the day is then 1, so the handler does not loop.
        /// </summary>
        private void EdDtStart_ValueChanged(object sender, EventArgs e)
        {
            if (Config.Instance.DataAnalysisMonthly)
            {
                if (EdDtStart.Value.Day != 1)
                    EdDtStart.Value = new DateTime(EdDtStart.Value.Year, EdDtStart.Value.Month, 1);
            }
        }

        /// <summary>
        /// In monthly mode, the end date snaps to the last day of its month; in April, for example,
        /// the 12th becomes the 30th.
        /// </summary>
        private void EdDtEnd_ValueChanged(object sender, EventArgs e)
        {
            if (Config.Instance.DataAnalysisMonthly)
            {
                if (EdDtEnd.Value.Day != DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month))
                    EdDtEnd.Value = new DateTime(EdDtEnd.Value.Year, EdDtEnd.Value.Month,
                        DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month));
            }
        }

        /// <summary>
        /// Rebuilds GrdDetail from the current event cell. Its Tag is an object[] whose elements
        /// are string[], and each one becomes a detail row. ShowEventDetRows then applies the
        /// filters. EventsToExcell calls this directly for each cell.
        /// </summary>
        private void GrdEvent_SelectionChanged(object sender, EventArgs e)
        {
            GrdDetail.Rows.Clear();
            if ((GrdEvent.CurrentCell != null) && (GrdEvent.CurrentCell.Tag != null))
                foreach (string[] s in (object[])GrdEvent.CurrentCell.Tag)
                    GrdDetail.Rows.Add(s);
            ShowEventDetRows();
        }

        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the panel for the newly selected tab and hides the text panel.
            PreparePanel();
            panText.Visible = false;
        }

        /// <summary>
        /// Unlike the other filter handlers, this one does not check needFilterRefresh;
        /// EventsToExcell detaches it instead.
        /// </summary>
        private void cbCritical_CheckedChanged(object sender, EventArgs e)
        {
            ShowEventDetRows();
        }

        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (needFilterRefresh)
                ShowEventDetRows();
        }

        private void cbDelDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            if (needFilterRefresh)
                ShowEventDetRows();
        }

        /// <summary>
        /// Legends open modeless and are owned by this form, so they stay above it and close with
        /// it.
        /// </summary>
        private void btLegend_Click(object sender, EventArgs e)
        {
            ColorLegend f = new ColorLegend();
            f.Owner = this;
            f.Show();
        }

        private void btnLegendMain_Click(object sender, EventArgs e)
        {
            AnalysisColorLegend f = new AnalysisColorLegend(new Image[] { pictureBox1.Image });
            f.Owner = this;
            f.Show();
        }

        /// <summary>
        /// Lets the user edit the listed Config properties. Each dictionary key names a property,
        /// mapped to its label resource.
        /// </summary>
        private void btnConf_Click(object sender, EventArgs e)
        {
            Config cnf = Config.Instance;
            var options = new Dictionary<string, object[]>();
            options.Add("DataAnalysisCbGridChecked", new object[] { Properties.CommonResource.cShowVal });
            options.Add("DataAnalysisMonthly", new object[] { Properties.CommonResource.chbMonthly });
            options.Add("DataAnalysisRecalcScripts", new object[] { Properties.CommonResource.cbRecalcScripts});
            options.Add("DataAnalysisRcodes", new object[] { Properties.CommonResource.cbRcodesInAnalysis });
            options.Add("DataAnalysisRcodesAu", new object[] { Properties.CommonResource.cbRcodesInAnalysisAu });
            ConfigEditor f = new ConfigEditor(cnf, options);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // After the dialog is confirmed, the monthly snapping and the visibility of panL2
                // are applied again, because the edited settings control both.
                if (Config.Instance.DataAnalysisMonthly)
                {
                    EdDtStart.Value = new DateTime(EdDtStart.Value.Year, EdDtStart.Value.Month, 1);
                    EdDtEnd.Value = new DateTime(EdDtEnd.Value.Year, EdDtEnd.Value.Month, DateTime.DaysInMonth(EdDtEnd.Value.Year, EdDtEnd.Value.Month));
                }
                // panL2 shows only on the Gr30 tab with DataAnalysisRcodes set, or on the Autoread
                // tab with DataAnalysisRcodesAu set.
                panL2.Visible = ((GetTabIndex == TabType.Gr30) && Config.Instance.DataAnalysisRcodes)
                    || ((GetTabIndex == TabType.Autoread) && Config.Instance.DataAnalysisRcodesAu);
            }
        }

        private void GrdGr30_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header-row clicks have RowIndex -1 and row-header clicks have ColumnIndex -1; both are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // The cell Tag holds the id in obj[0], the day in obj[1] (used as both start and end)
            // and a number in obj[2].
            DataGridViewCell c = GrdGr30.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (c.Tag is object[])
            {
                object[] obj = c.Tag as object[];
                string dr = "1,2,3,4";
                dr = obj[2].ToString();
                int dr0 = Convert.ToInt32(obj[2]);
                // Values below 10 or above 10000 get the next three values appended, so 5 gives
                // "5,6,7,8" and 20000 gives "20000,20001,20002,20003". Values from 10 to 10000
                // stay single.
                if ((dr0 < 10) || (dr0 > 10000))
                    dr += "," + (dr0 + 1).ToString() + "," + (dr0 + 2).ToString() + "," + (dr0 + 3).ToString();
                var frm = new ViewDailyGr_Lite(dm, Convert.ToInt32(obj[0]), (DateTime)obj[1], (DateTime)obj[1], dr, useDataSources);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens LogForm for the current row's day, from midnight of obj[1] to one day later. Any
        /// failure, such as a missing serial or idports column, is swallowed and nothing is shown.
        /// </summary>
        private void ShowLog(ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd)
        {
            DataGridViewCell c = grd.CurrentCell;
            if ((c != null) && (c.Tag is object[]))
                try
                {
                    object[] obj = c.Tag as object[];
                    string serial = grd.CurrentRow.Cells["serial"].Value.ToString();
                    String idports = grd.CurrentRow.Cells["idports"].Value.ToString();
                    String ida = "";
                    // The idapp condition is added only when the row has a port id.
                    if (idports != "")
                        ida = string.Format("and l.idapp={0} ", 103);
                    //serial насколько странное условие, но надо так
                    string filter = string.Format(" DT>={0} and DT<={1} and l.Mes like '%{2}%' {3}", MainVar.DateToDateTimeFormat((DateTime)obj[1])
                , MainVar.DateToDateTimeFormat(((DateTime)obj[1]).AddDays(1)), serial.Replace("'", "''"), ida);
                    // filter0 adds a by-port query for the same day; it stays empty when the row
                    // has no port id.
                    string filter0 = idports == "" ? "" : string.Format(" DT>={0} and DT<={1} and l.idports={2}", MainVar.DateToDateTimeFormat((DateTime)obj[1])
                    , MainVar.DateToDateTimeFormat(((DateTime)obj[1]).AddDays(1)), idports);
                    var frm = new LogForm(dm, filter, filter0);
                    // The dialog is disposed even if showing it throws.
                    try { frm.ShowDialog(this); } finally { frm.Dispose(); }
                }
                catch { }
        }

        /// <summary>
        /// Decides which Gr30 context-menu items to show, or cancels the menu. A row counts as the
        /// special kind (isOb) when its idTypeFider is "-2". When that column is missing or null,
        /// the exception is swallowed and isOb stays false.
        /// </summary>
        private void pmnGr30Cell_Opening(object sender, CancelEventArgs e)
        {
            DataGridViewCell c = GrdGr30.CurrentCell;
            if(c==null)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
            bool isOb = false;
            try
            {
                isOb = GrdGr30.Rows[c.RowIndex].Cells["idTypeFider"].Value.ToString() == "-2";
            }
            catch (System.Exception)
            {
            }
            pmnGr30ShowSostav.Visible = isOb;
           pmnGr30ShowData.Visible = c.Tag is object[];
           pmnGr30ShowLog.Visible = c.Tag is object[] && !isOb;
           pmnGr30ShowLog2.Visible = c.Tag is object[] && !isOb;
           pmnGr30EditMeter.Visible = c.Tag is object[] && !isOb;
            pmnGr30EditRequestPoint.Visible = c.Tag is object[] && !isOb;
            // An isOb row always gets a menu, for ShowSostav; any other row opens one only when
            // its cell Tag is an object[].
            if (!isOb) e.Cancel = !(c.Tag is object[]);
        }

        private void pmnGr30ShowData_Click(object sender, EventArgs e)
        {
            DataGridViewCell c = GrdGr30.CurrentCell;
            if ((c != null) && (c.Tag is object[]))
            {
                object[] obj = c.Tag as object[];
                string drLst = "1,2,3,4";// в загулушку
                try
                {
                    // Uses the dr values stored by pmnGr30ShowSostav_Click for this feeder. If the
                    // key is absent, the exception is swallowed and "1,2,3,4" remains.
                    drLst = string.Join(",", listFiderDR[obj[0].ToString()].ToArray());
                }
                catch (System.Exception) { }
                var frm = new ViewDailyGr_Lite(dm, Convert.ToInt32(obj[0]), (DateTime)obj[1], (DateTime)obj[1], drLst, useDataSources);
                frm.ShowDialog(this);
            }
        }

        private void pmnGr30ShowLog_Click(object sender, EventArgs e)
        {
            ShowLog(GrdGr30);
        }

        private void pmnAutoreadCell_Opening(object sender, CancelEventArgs e)
        {
            // The Autoread menu opens only for cells whose Tag is an object[].
            DataGridViewCell c = GrdAutoread.CurrentCell;
            if ((c == null) || (!(c.Tag is object[])))
                e.Cancel = true;
        }

        private void pmnAutoreadShowLog_Click(object sender, EventArgs e)
        {
            ShowLog(GrdAutoread);
        }

        #endregion Control handlers...

        private void chbOnlyActive_CheckedChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            LoadTree();
        }

        /// <summary>
        /// The panel is prepared before the tree is loaded for the new node type.
        /// </summary>
        private void nodeTypeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            PreparePanel();
            LoadTree();
        }

        /// <summary>
        /// Switching tree tabs hides the remote-request panel and reloads the tree.
        /// </summary>
        private void TCTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            panRemoteReq.Visible = false;
            showBt = true;
            LoadTree();
        }

        private void ShowPortForm(string idPorts)
        {
        }

        private void ShowRegisterForm(string idPorts)
        {
        }

        private void pmnGr30Edit_Click(object sender, EventArgs e)
        {
        }

        private void pmnGr30EditMeter_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Drills into the members of the selected feeder's formula, leaving out the feeder itself.
        /// The two collections are cleared before the query, so they stay empty if the query finds
        /// no members.
        /// </summary>
        private void pmnGr30ShowSostav_Click(object sender, EventArgs e)
        {
            DataGridViewCell c = GrdGr30.CurrentCell;
            if (c == null)
                return;
            listFiderDR.Clear();
            lstFider.Clear();

            String idFiders = GrdGr30.Rows[c.RowIndex].Cells["idFiders"].Value.ToString();
            DataTable dt = dm.ExecQry("select idfiders, dr from t_formula_member where idformula = (select idformula from t_fiders where idFiders = {0}) and idfiders != {0}", new object[] { idFiders });
            // Builds a comma list of distinct member ids; rows (7,1), (7,1), (7,2), (9,1) give
            // "7,9".
            String lstF = string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["idfiders"].ToString()).ToArray().Distinct().ToArray());
            if (lstF == "")
                return;

            // Groups the distinct dr values by feeder id; for the rows above, the result is 7 →
            // [1,2] and 9 → [1].
            foreach (DataRow row in dt.Rows)
            {
                List<string> lst = new List<string>();
                if (!listFiderDR.ContainsKey(row["idfiders"].ToString()))
                {
                    lst.Add(row["dr"].ToString());
                    listFiderDR.Add(row["idfiders"].ToString(), lst);
                }
                else
                {
                    lst = listFiderDR[row["idfiders"].ToString()];
                    if(!lst.Contains(row["dr"].ToString()))
                        lst.Add(row["dr"].ToString());
                }
            }
            // The current feeder list is pushed before listFiders is replaced, so btBack_Click can
            // return to it.
            listFidersHistory.Add(GetFiders());
            panBack.Visible = true;
            panRemoteReq.Visible = true;
            showBt = true;
            listFiders = lstF;
            RefreshData();
        }

        /// <summary>
        /// Selecting a tree node drops any drill-down state. CALCDATA and CDDIR nodes set showBt to
        /// false.
        /// </summary>
        private void TreeFiders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            listFiders = "";
            listFidersHistory.Clear();
            panBack.Visible = false;
            panRemoteReq.Visible = false;
            if ((((ViewTreeNode)e.Node).TypeDenom == "CALCDATA")||(((ViewTreeNode)e.Node).TypeDenom == "CDDIR"))
            {
                showBt = false;
                return;
            }
            showBt = true;
        }

        /// <summary>
        /// Pops the last feeder list that was pushed. After two drill-downs, one Back leaves one
        /// entry and keeps the panels visible; a second Back empties the history and hides them.
        /// </summary>
        private void btBack_Click(object sender, EventArgs e)
        {
            if(listFidersHistory.Count == 0)
                return;
            listFiders = listFidersHistory[listFidersHistory.Count - 1];
            listFidersHistory.RemoveAt(listFidersHistory.Count - 1);
            panBack.Visible = listFidersHistory.Count > 0;
            panRemoteReq.Visible = panBack.Visible;
            showBt = false;
            RefreshData();
        }

        private void cbScript_CheckedChanged(object sender, EventArgs e)
        {
            if (needFilterRefresh)
                ShowEventDetRows();
        }

        /// <summary>
        /// Opens a remote requester for one of three port/feeder list pairs, chosen by cbFlt. Any
        /// other index leaves both lists empty. The form opens as an MDI child tagged "RR", and
        /// nothing opens when there is no main form.
        /// </summary>
        private void btRemoteReq_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainVar.mainForm == null)
                    return;
                List<int> lstPrt = new List<int>();
                List<int> lstFi = new List<int>();
                switch (cbFlt.SelectedIndex)
                {
                    case 0:
                        lstPrt = lstPort;
                        lstFi = lstFider;
                        break;
                    case 1:
                        lstPrt = lstPort1;
                        lstFi = lstFider1;
                        break;
                    case 2:
                        lstPrt = lstPort2;
                        lstFi = lstFider2;
                        break;
                }

                RemoteRequester f = new RemoteRequester(lstPrt, lstFi)
                {
                    MdiParent = MainVar.mainForm,
                    Tag = "RR"
                };
                f.Show();
            }
            catch (Exception exp)
            {
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mErrRemoteReqInit, exp.ToString());
            }
        }

        private void TreePorts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            panRemoteReq.Visible = false;
        }

        /// <summary>
        /// Fills selSource with the chosen data sources. It holds just 0 when data sources are off
        /// or none are chosen, and the full list when -1 is among the choices.
        /// </summary>
        public void getListSource()
        {
            selSource.Clear();
            if (!useDataSources)
            {
                selSource.Add(0);
                return;
            }
            selSource = cbListS.DataSourcesList;
            if (selSource.Count == 0)
                selSource.Add(0);
            if (selSource.Contains(-1))
            {
                selSource.Clear();
                selSource = cbListS.AllDataSourcesList;
            }
        }

        /// <summary>
        /// The server log is fetched only while the Gr30 page is selected.
        /// </summary>
        private void pmnGr30ShowLog2_Click(object sender, EventArgs e)
        {
            if (TC.SelectedPage == tabGr30)
                GetAndShowLogFile(GrdGr30);
        }

        /// <summary>
        /// Returns null unless useDBManager is set and dm exists; otherwise it picks a manager of
        /// the Requester type, optionally for a given sector.
        /// </summary>
        ecDBCommanModule getDBManager(bool autosel = true, int? sector = null)
        {
            if (useDBManager && dm != null)
                return SelectDbManagerF.SelectDBManager(dm, eCmdModuleType.Requester, autosel, sector);
            return null;
        }

        /// <summary>
        /// Fetches a requester log file for the current row's port and day from a DB manager and
        /// shows it. Errors inside are reported in message boxes, and anything outside the inner
        /// try is swallowed.
        /// </summary>
        private async void GetAndShowLogFile(ComponentFactory.Krypton.Toolkit.KryptonDataGridView grd)
        {
            DataGridViewCell c = grd.CurrentCell;
            if ((c != null) && (c.Tag is object[]))
                try
                {
                    object[] obj = c.Tag as object[];
                    String idports = grd.CurrentRow.Cells["idports"].Value.ToString();
                    // For port id "-1", the lowest port of the row's master feeders is looked up.
                    // The query yields -1 when there is none, and an empty result is also turned
                    // into "-1".
                    if (idports == "-1")
                    {
                        try
                        {//если ид портов -1, то узнаем реальные порты опроса
                            String idFider = grd.CurrentRow.Cells["idfiders"].Value.ToString();
                            idports = dm.GetString("select coalesce(min(idports),-1) from t_portdescr d,t_fiderlink l where d.idfiders=l.idmaster and l.idslave={0}", new object[] { idFider });
                            if (string.IsNullOrEmpty(idports))
                                idports = "-1";
                        }
                        catch { }
                    }


                    DateTime d = (DateTime)obj[1];

                    try
                    {
                        // The sector is looked up only for a known port; otherwise null is passed
                        // to the manager selection.
                        int? sector = null;
                        if (idports != "-1")
                            sector = dm.GetNumber("select idsector from t_ports where idports={0}", new object[] { idports });
                        var dbManag = getDBManager(Config.Instance.AutoSelectDBManager, sector);
                        if (dbManag != null)
                        {
                            int fromByte = -1;
                            int endByte = -1;

                            string error;
                            // The parameters are passed as key=value pairs joined by ';'. fromByte
                            // and endByte are both -1.
                            var ret = await DBCommandManager.ExecuteCommand(dm, dbManag.ModId, eCmdManager.GetRequesterLog,
                                $"{ecServicesManager.ServicesFunc.cPORTID}={idports};{ecServicesManager.ServicesFunc.cDATE}={ d.ToString(MainVar.cDT)};{ecServicesManager.ServicesFunc.cFROMB}={fromByte};{ecServicesManager.ServicesFunc.cFROME}={endByte}",
                                out error, 10);
                            // A string result is shown in a dialog titled with the manager's name.
                            // A null result with an error text shows that text plus the manager.
                            // Any other result falls through without a message.
                            if ((ret != null) && (ret is string))
                            {
                                using (var f = new ShowLogF(null, ret.ToString()))
                                {
                                    f.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Лог-файл з серверу ", "Log from server ",
                                        "Лог-файл з сервера ") + dbManag.ModName;
                                    await ecServicesManager.DialogExt.ShowDialogAsync(f);
                                }
                                return;
                            }
                            else if ((ret == null) && (!string.IsNullOrEmpty(error)))
                            {
                                error += dbManag.ToString() + "\r\n";
                                MessageBox.Show(this, error, "DBManager error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else
                        {
                            // With no manager found, the exception's message depends on whether
                            // auto-selection was on; the catch below shows it.
                            if (Config.Instance.AutoSelectDBManager)
                                throw new Exception($"БД менеджер на секторі={sector} не знайдено!");
                            throw new Exception("Схоже опитувач не запущено!");
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(this, e.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch { }
        }

        /// <summary>
        /// Applies the chosen scheme's SQL filter to the feeder tree. "0" means no filter. The tree
        /// reloads only after the form has loaded and only while the first tree tab is selected.
        /// </summary>
        private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            String a = MainVar.GetFilterSQL(schemeSelect.SelectedValue, dm);
            TreeFiders.Param.sqlFiders = a == "0" ? "" : a;
            if (loaded && TCTree.SelectedIndex == 0) LoadTree();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

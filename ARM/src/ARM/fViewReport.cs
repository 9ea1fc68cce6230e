/*
 * Lists the stored text reports in table d_report for the selected fiders, report type and date
 * range, and shows the selected report's text. The date-type combo (day, month, period, last
 * value) sets how dtBeg and dtEnd relate, and any change to it or to either date calls the
 * inherited RefreshData. RefreshTextData fills lbReports with ReportListItem keys, and selecting
 * one loads its repdata text through RefreshContent. The text can be saved to a file or printed
 * through a page setup and preview dialog. Both combo selections are written to Config on close
 * and restored on load when saveWins is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace ARM
{
	public partial class fViewReport : fBaseViewForm
    {
        /// <summary>
        /// Key of one d_report row (fider id, date, report type); ToString supplies both the list
        /// box text and the base of the suggested file name.
        /// </summary>
        private class ReportListItem
        {
            public int IdFider { get; private set; }
            public DateTime Date { get; private set; }
            public MainVar.RepType Type { get; private set; }

            public ReportListItem (int idfider, DateTime date, MainVar.RepType type)
            {
                IdFider = idfider;
                Date = date;
                Type = type;
            }

            public override string ToString ()
            {
                return Date.ToString ();
            }
        }

        /// <summary>
        /// Last item whose text was loaded; RefreshContent skips the query while the selection is
        /// still this item.
        /// </summary>
        private ReportListItem _RefreshDataFlag = null;

        #region Base

        /// <summary>
        /// fiders is pasted into the IN clause as given; callers pass cbReportType.SelectedIndex as
        /// the reptype number. With no matching rows max() yields DBNull and the current time is
        /// returned instead.
        /// </summary>
        private DateTime Base_GetLastDataDate (string fiders, int type)
        {
            object lastDate = mx.GetObject ("select max(dt) from d_report where idfiders in ({0}) and reptype = {1}", fiders, type);
            if (lastDate is DBNull)
                return DateTime.Now;
            else
                return (DateTime)lastDate;
        }

        private DataTable Base_GetReportList (DateTime dateBeg, DateTime dateEnd, string fiders, int type)
        {
            // Both bounds are inclusive; RefreshTextData passes the end date plus one day.
            string qry = "select * from d_report where idfiders in ({0}) and dt >= {1} and dt <= {2} and reptype = {3}";
            qry = string.Format (qry, fiders, MainVar.DateToDateTimeFormat (dateBeg), MainVar.DateToDateTimeFormat (dateEnd), type);
            mx.ExecQry (ds, "report_list", qry);
            return ds.Tables["report_list"];
        }

        private string Base_GetReportData (ReportListItem item)
        {
            // A null item yields empty text, which clears the text box.
            if (item == null)
                return string.Empty;

            return mx.GetString ("select repdata from d_report where idfiders = {0} and dt = {1} and reptype = {2}",
                item.IdFider, 
                MainVar.DateToDateTimeFormat (item.Date), 
                (int)item.Type);
        }
        #endregion
        #region Constructors
        public fViewReport (DM _dm, object _mainW, object _viewF)
            : base (_dm, _mainW, _viewF)
        {
            this.InitializeComponent ();
        }

        public fViewReport ()
        {
            this.InitializeComponent ();
        }

        /// <summary>
        /// Replaces designer texts with resource strings; cbTypeDt items 0 to 3 must stay in the
        /// order the switch in cbTypeDt_SelectedIndexChanged expects.
        /// </summary>
        public void SetLang()
        {
            kryptonLabel14.Text = Properties.CommonResource.lblDateType;
            label1.Text = Properties.CommonResource.lblRepType;

            cbTypeDt.Items[0] = Properties.CommonResource.cbDay;
            cbTypeDt.Items[1] = Properties.CommonResource.cbMonth;
            cbTypeDt.Items[2] = Properties.CommonResource.cbPeriod;
            cbTypeDt.Items[3] = Properties.CommonResource.cbLastValue;

            btSaveTxt.Text = Properties.CommonResource.btSave;
        }
        #endregion

        #region Events
        
        void fViewReport_Load (object sender, EventArgs e)
        {
            SetLang();

            // Dates are set before any combo index, so the refresh fired by the index change
            // already sees today's range.
            dtBeg.Value = DateTime.Today;
            dtEnd.Value = DateTime.Today.AddDays (1);
            dtBeg.CalendarTodayDate = DateTime.Today;
            dtEnd.CalendarTodayDate = DateTime.Today;
            
            // The designer items are replaced by the enum names, with Unknown skipped, so list
            // positions follow enum order.
            cbReportType.Items.Clear ();
            foreach (MainVar.RepType t in Enum.GetValues (typeof (MainVar.RepType)))
                if (t != MainVar.RepType.Unknown)
                    cbReportType.Items.Add (MainVar.RepType2String (t));
            
            // Setting SelectedIndex in code raises SelectedIndexChanged for cbTypeDt, but not
            // SelectionChangeCommitted for cbReportType.
            if (Config.Instance.saveWins) {
                cbTypeDt.SelectedIndex = Config.Instance.ReportCbTypeDtSelIndex;
                cbReportType.SelectedIndex = Config.Instance.ReportCbReportTypeSelIndex;
            }
            else {
                cbTypeDt.SelectedIndex = 0;
                cbReportType.SelectedIndex = 0;
            }
        }

        void cbTypeDt_SelectedIndexChanged (object sender, EventArgs e)
        {
            // Indexes: 0 day, 1 month, 2 period (default branch), 3 last value.
            switch (cbTypeDt.SelectedIndex) {
                case 0: {
                        dtEnd.Visible = false;
                        labdtSut2.Visible = false;
                        labdtSut1.Text = Properties.CommonResource.lblToDate;

                        //если по дню, то назначаем дату начала и конца одинаковыми
                        dtBeg_ValueChanged (null, null);

                        break;
                    }

                case 1: {
                        // если по месяцу - назначашем первую дату с первым числом, вторую - последней
                        dtEnd.Visible = true;
                        dtEnd.Enabled = false;
                        labdtSut2.Visible = true;
                        labdtSut1.Text = Properties.CommonResource.lblMonthStart;
                        labdtSut2.Text = Properties.CommonResource.lblMonthEnd;

                        // Snaps the range to the whole month of dtBeg.
                        dtBeg_ValueChanged (null, null);

                        break;
                    }
                // Last value returns early, so the shared Enabled updates and RefreshData below
                // are skipped; the refresh then comes from the dtBeg.Value change, which raises
                // dtBeg_ValueChanged only when the date actually differs.
                case 3: {
                        dtEnd.Visible = false;
                        labdtSut2.Visible = false;
                        labdtSut1.Text = Properties.CommonResource.lblToDate;

                        btDelMonthE.Visible = dtEnd.Visible;
                        btDelDayE.Visible = dtEnd.Visible;
                        btAddDayE.Visible = dtEnd.Visible;
                        btAddMonthE.Visible = dtEnd.Visible;

                        dtBeg.Value = Base_GetLastDataDate (selFiders, cbReportType.SelectedIndex);
                        dtEnd.Value = dtBeg.Value;
                        
                        return;
                    }
                default: {
                        dtEnd.Visible = true;
                        dtEnd.Enabled = true;
                        labdtSut2.Visible = true;
                        labdtSut1.Text = Properties.CommonResource.lblPeriodStart;
                        labdtSut2.Text = Properties.CommonResource.lblPeriodEnd;

                        break;
                    }
            }
            // The end-date step buttons always mirror dtEnd's visibility and enabled state.
            btDelMonthE.Visible = dtEnd.Visible;
            btDelDayE.Visible = dtEnd.Visible;
            btAddDayE.Visible = dtEnd.Visible;
            btAddMonthE.Visible = dtEnd.Visible;

            btDelMonthE.Enabled = dtEnd.Enabled;
            btDelDayE.Enabled = dtEnd.Enabled;
            btAddDayE.Enabled = dtEnd.Enabled;
            btAddMonthE.Enabled = dtEnd.Enabled;

            RefreshData ();
        }

        void dtBeg_ValueChanged (object sender, EventArgs e)
        {
            // In day and last-value modes the range is one day.
            if (cbTypeDt.SelectedIndex == 0 || cbTypeDt.SelectedIndex == 3) {
                dtEnd.Value = dtBeg.Value;
            }
            else if (cbTypeDt.SelectedIndex == 1) {
                // Example: 15 Mar 2024 becomes 1 Mar to 31 Mar. Assigning dtBeg here re-enters
                // this handler once; the second pass already has day 1 and leaves the value
                // unchanged.
                dtBeg.Value = new DateTime (dtBeg.Value.Year, dtBeg.Value.Month, 1);
                dtEnd.Value = dtBeg.Value.AddMonths (1).AddDays (-1);
            }
            
            RefreshData ();
        }

        void dtEnd_ValueChanged (object sender, EventArgs e)
        {
            RefreshData ();
        }
        
        /// <summary>
        /// Attached to all four begin-date step buttons, so any manual step leaves last-value mode
        /// for day mode.
        /// </summary>
        private void btDelMonthB_Click (object sender, EventArgs e)
        {
            // если тип данных был последнего зн.
            if (cbTypeDt.SelectedIndex == 3)
                cbTypeDt.SelectedIndex = 0;
        }

        /// <summary>
        /// Raised only by user selection, so programmatic index changes do not come through here.
        /// </summary>
        private void cbReportType_SelectionChangeCommitted (object sender, EventArgs e)
        {
            // если тип данных был последнего зн.
            if (cbTypeDt.SelectedIndex == 3)
                dtBeg.Value = Base_GetLastDataDate(selFiders, cbReportType.SelectedIndex);

            // если же был не последнего зн., то в любом случае нужно обновить данные
            RefreshData();
        }

        private void lbReports_SelectedIndexChanged (object sender, EventArgs e)
        {
            RefreshContent();
            // Saving is allowed only when there is report text.
            btSaveTxt.Enabled = tbReportContent.Text.Length > 0;
        }
        #endregion

        #region Public Methods
        public override void TCTreeChanged ()
        {
        }        

        // Отображаемые данные для высвеченного отчета
        public void RefreshContent()
        {
            // The as-cast gives null when nothing is selected.
            ReportListItem item = lbReports.SelectedItem as ReportListItem;
            // Reference comparison: reselecting the same item does not query again.
            if (_RefreshDataFlag != item) {
                tbReportContent.Text = Base_GetReportData (item);
            }
            _RefreshDataFlag = item;
        }
        
        // Перевыборка данных за новую дату
        public override void RefreshTextData ()
        {
            // Adding a day makes the inclusive upper bound cover the whole end day; for day mode
            // on 10 Mar with midnight values, dt runs from 10 Mar 00:00 to 11 Mar 00:00.
            DataTable report_list = Base_GetReportList (dtBeg.Value, dtEnd.Value.AddDays (1), selFiders, cbReportType.SelectedIndex);
            lbReports.Items.Clear ();
            tbReportContent.Clear ();
            btSaveTxt.Enabled = false;
            // Columns are parsed through their string form; reptype is cast to the enum without a
            // range check.
            if (report_list != null)
                foreach (DataRow r in report_list.Rows) {
                    int idF = int.Parse (r["idfiders"].ToString ());
                    DateTime dt = (DateTime)r["dt"];
                    MainVar.RepType repType = (MainVar.RepType)int.Parse (r["reptype"].ToString ());
                    ReportListItem item = new ReportListItem (idF, dt, repType);
                    lbReports.Items.Add (item);
                }
            // Selecting the first entry raises SelectedValueChanged, which loads its text.
            if (lbReports.Items.Count > 0)
                lbReports.SelectedIndex = 0;
        }
        
        // Кнопка с панели инструментов "Печать".
        public override void doPrint_Grid ()
        {
            if (string.IsNullOrEmpty (tbReportContent.Text)) {
                Err.ShowError (Properties.CommonResource.mPrintError, Properties.CommonResource.mEmtyDocument, string.Empty);
            }
            else {
                // The rich text box stores line breaks as bare \n; they become \r\n before the
                // text goes to the print document.
                printDocument.Text = tbReportContent.Text.Replace ("\n", "\r\n");
                PageSetupDialog psd = new PageSetupDialog ();
                psd.Document = printDocument;
                // The preview opens only if the page setup dialog is confirmed.
                if (psd.ShowDialog () == DialogResult.OK) /* вывод окна предпросмотра */ {
                    PrintPreviewDialog PreviewDlg = new PrintPreviewDialog ();
                    PreviewDlg.WindowState = FormWindowState.Maximized;
                    PreviewDlg.PrintPreviewControl.Zoom = 1.5;
                    PreviewDlg.Document = printDocument;
                    PreviewDlg.ShowDialog ();
                }
             }
        }

        public override void AdjustDt ()
        {
            // When TimeRefreshChecked is set, every date control is locked; the next line
            // overrides dtEnd again so it also stays disabled in month mode, where its value is
            // derived.
            cbTypeDt.Enabled = dtBeg.Enabled = dtEnd.Enabled = btDelMonthB.Enabled = btDelDayB.Enabled = btAddDayB.Enabled = btAddMonthB.Enabled = !TimeRefreshChecked;
            dtEnd.Enabled = btDelMonthE.Enabled = btDelDayE.Enabled = btAddDayE.Enabled = btAddMonthE.Enabled = (this.cbTypeDt.SelectedIndex != 1) && !TimeRefreshChecked;

            // Dates are pinned to the current day only when the controls are locked.
            if (cbTypeDt.Enabled)
                return;

            switch (cbTypeDt.SelectedIndex) {
                case 0: {
                        dtBeg.Value = DateTime.Now.Date;
                        break;
                    }
                case 1: {
                        dtBeg.Value = new DateTime (DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                        dtEnd.Value = new DateTime (DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth (DateTime.Now.Year, DateTime.Now.Month)).Date;
                        break;
                    }
                case 2: {
                        dtEnd.Value = DateTime.Now.Date;
                        break;
                    }
                // Last value is switched to day mode, which raises the combo handler before dtBeg
                // is set to today.
                case 3: {
                        cbTypeDt.SelectedIndex = 0;
                        dtBeg.Value = DateTime.Now.Date;
                        break;
                    }
            }
        }
        
        #endregion

        private void fViewReport_FormClosed (object sender, FormClosedEventArgs e)
        {
            // Stored on every close and read back in Load only when saveWins is set.
            Config.Instance.ReportCbTypeDtSelIndex = cbTypeDt.SelectedIndex;
            Config.Instance.ReportCbReportTypeSelIndex = cbReportType.SelectedIndex;
            Config.Instance.Save ();
        }

        private void btSaveTxt_Click (object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dlg = new SaveFileDialog ())
                {
                    dlg.Title = Properties.CommonResource.cFilePath;
                    dlg.Filter = string.Format ("Txt {0} (*.txt)|*.txt|{1} (*.*)|*.*", Properties.CommonResource.colFile, Properties.CommonResource.cAllFiles);
                    dlg.DefaultExt = "txt";
                    dlg.OverwritePrompt = true;
                    dlg.CheckFileExists = false;

                    // Example: an item shown as "10.03.2024 14:30:00" gives "10032024_143000",
                    // followed by a space and the report type name.
                    string fn = lbReports.Items[lbReports.SelectedIndex].ToString ().Replace (".", "").Replace (":", "").Replace (' ', '_');
                   
                    dlg.FileName = fn + " " + cbReportType.Text;

                    if (dlg.ShowDialog () != DialogResult.OK)
                        return;

                    // Overwrites the chosen file; OverwritePrompt has already asked the user.
                    File.WriteAllText (dlg.FileName, tbReportContent.Text);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one while building the name or writing the file, is shown
                // as a message instead of being thrown.
                MessageBox.Show (this, ex.Message, Properties.CommonResource.cError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	}
}

/*
 * Shows, for the object id in selFiders, how long a device worked in a date range, its downtime
 * and the range's length. The designer wires both date pickers and the checkbox to
 * dtUTstart_ValueChanged, and RefreshGraphData calls it too, so every change recomputes the three
 * labels. The checkbox state is read from Config on load and written back on close.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public partial class fViewUpTime : fBaseViewForm
    {
        public fViewUpTime(DM _dm, object _mainW, Object _viewF)
            : base(_dm, _mainW, _viewF)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the resource texts replace the designer's fixed
            // captions.
            SetLang();
        }

        public void SetLang()
        {
            kryptonLabel5.Text = Properties.CommonResource.lblDateFrom;
            kryptonLabel6.Text = Properties.CommonResource.lblTo;
            cbUTbegin.Text = Properties.CommonResource.cbFromDate;
            kryptonLabel17.Text = Properties.CommonResource.lblWorkPeriod;
            kryptonLabel19.Text = Properties.CommonResource.lblDowntime;
            kryptonLabel18.Text = Properties.CommonResource.lblTotalTimePeriod;

        }


        public override bool isTxtMode()
        {
            return false;
        }

        /// <summary>
        /// The handler ignores its arguments, so passing nulls is enough to recompute.
        /// </summary>
        public override void RefreshGraphData()
        {
            dtUTstart_ValueChanged(null, null);
        }

        public override void TCTreeChanged()
        {

        }

        public override void AdjustDt()
        {
            // When the main window's time-refresh item is checked, all date pickers and shift
            // buttons are locked.
            if (((MainW)((ViewForm)ParentForm).MdiParent).mnTimeRefresh.Checked)
            {
                dtUTBeg.Enabled = dtUTEnd.Enabled =
                    btDelMonthB_UT.Enabled = btDelDayB_UT.Enabled = btAddDayB_UT.Enabled = dateChangeBooton1.Enabled =
                    btDelMonthE_UT.Enabled = btDelDayE_UT.Enabled = btAddDayE_UT.Enabled = btAddMonthE_UT.Enabled = false;
            }
            // If the begin picker is locked, the end date is pinned to today. The query's end
            // bound is exclusive (dt < end), so today's own records are left out.
            if (dtUTBeg.Enabled) return;
            dtUTEnd.Value = DateTime.Now.Date;
        }

        private void dtUTstart_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan ts;
            try
            {
                // Minutes each counted record stands for. It stays 30 unless the install-date path
                // reads a value from sp_grcom.
                Int32 mi = 30;
                String mymetrsStr = this.selFiders;
                try
                {
                    // Only checks that the id is one integer. A comma-separated list fails here,
                    // and the labels show dashes.
                    int.Parse(mymetrsStr);
                }
                catch
                {
                    lUpTime.Text = "-";
                    lTimeDelay.Text = "-";
                    return;
                }

                Object oo;
                if (cbUTbegin.Checked)
                {
                    // With the checkbox on, the begin date comes from the open record (dt_end is
                    // null) in t_schet.
                    oo = mx.GetObject("select dt_start from t_schet where idfiders={0:G} and dt_end is null", mymetrsStr);
                    if (oo == null)
                    {
                        lUpTime.Text = Properties.CommonResource.mMeterNotBound;
                        lTimeDelay.Text = "-";
                        return;
                    }
                    DateTime dt = (DateTime)oo;
                    dtUTBeg.Value = dt;
                    oo = mx.GetObject("select s.value from t_schet m,sp_grcom s where idfiders={0:G} and dt_end is null and m.idGrCom=s.idgrcom",
                        mymetrsStr);

                    if (oo == null)
                    {
                        lUpTime.Text = Properties.CommonResource.mIntervalNotSet;
                        lTimeDelay.Text = "-";
                        return;
                    }

                    mi = (Int32)oo;
                }
                // Finds the dr values in the range. The value returned here is then used as the dr
                // filter for the count below.
                oo = mx.GetObject("select distinct dr from d_gr where idfiders in ({0:G}) and dt>={1:G} and dt<{2:G} order by dr",
                    mymetrsStr, MainVar.DateToDateFormat(dtUTBeg.Value.Date), MainVar.DateToDateFormat(dtUTEnd.Value.Date));
                if (oo == null)
                {
                    lUpTime.Text = Properties.CommonResource.cNoData;
                    lTimeDelay.Text = "-";
                    return;
                }
                // Example: 100 rows with val<>0 at mi = 30 give 3000 minutes. That is 50 h 0 min,
                // and TimeSpan accepts hours above 23.
                int minutes = mx.GetNumber("select count(*) from d_gr where idfiders in ({0:G}) and dt>={1:G} and dt<{2:G} and dr={3:G} and val<>0",
                    mymetrsStr, MainVar.DateToDateFormat(dtUTBeg.Value.Date), MainVar.DateToDateFormat(dtUTEnd.Value.Date), oo.ToString())
                    * mi;
                int hr = minutes / 60;
                minutes -= hr * 60;
                ts = new TimeSpan(hr, minutes, 0);
                lUpTime.Text = TimeSpanToStr(ts);

                // Downtime is the whole range (end date minus begin date) less the uptime just
                // shown.
                ts = dtUTEnd.Value.Date - dtUTBeg.Value.Date - ts;
                lTimeDelay.Text = TimeSpanToStr(ts);

                return;
            }
            catch
            {
                lUpTime.Text = "- " + Properties.CommonResource.cError + " -";
                lTimeDelay.Text = "-";
                return;
            }
            finally
            {
                // The finally block runs on every return, early exits included, so the period
                // length is always refreshed.
                ts = dtUTEnd.Value.Date - dtUTBeg.Value.Date;
                lTimeInPeriod.Text = TimeSpanToStr(ts); ;
            }

        }


        private void fViewUpTime_Load(object sender, EventArgs e)
        {
            dtUTBeg.CalendarTodayDate = DateTime.Today;
            dtUTEnd.CalendarTodayDate = DateTime.Today;
            // If this changes the box, its CheckedChanged handler recomputes the labels.
            cbUTbegin.Checked = Config.Instance.UpTimeCbUTBegin;

        }

        private void fViewUpTime_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saved so the next opening of the form starts with the same choice.
            Config.Instance.UpTimeCbUTBegin = cbUTbegin.Checked;
            Config.Instance.Save();
        }
    }
}

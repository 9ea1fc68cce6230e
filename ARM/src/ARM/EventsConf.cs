/*
 * Dialog for editing event-monitoring settings kept in Config.Instance. The constructor builds the
 * controls and then swaps their designer captions for CommonResource strings. Load copies the
 * stored check depth, refresh period, sort order and per-priority acknowledgement flags into the
 * controls. OK writes them back and saves; Cancel writes nothing.
 */
using ARM.Properties;
using System;
using System.Windows.Forms;

namespace ARM
{
    public partial class EventsConf : Form
    {
        public EventsConf()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the labels and check boxes it retitles are
            // only created there.
            SetLang();
        }

        /// <summary>
        /// Установка языковых ресурсов
        /// </summary>
        private void SetLang()
        {
            Text = CommonResource.cScriptsAnalysisConf;
            lblDeep.Text = CommonResource.lblEventsDeep;
            lblDays.Text = CommonResource.cDays;
            lblPeriod.Text = CommonResource.lblEventsPeriod;
            lblSec.Text = CommonResource.lblSeconds;
            lblAck.Text = CommonResource.lblAckPriorities;
            chbSortByDateFirst.Text = CommonResource.cScriptErrorSortByDateFirst;
            chbHighPr.Text = CommonResource.cScriptErrorPriorityHigh;
            chbMiddlePr.Text = CommonResource.cScriptErrorPriorityMiddle;
            chbLowPr.Text = CommonResource.cScriptErrorPriorityLow;
            btnOK.Text = CommonResource.btSave;
            btnCancel.Text = CommonResource.btCancel;
        }

        private void EventsConf_Load(object sender, EventArgs e)
        {
            // Setting a Value outside the control's Minimum–Maximum (1–15 here) throws, so a
            // stored 20 falls back to 3.
            try
            {
                nudDeep.Value = Config.Instance.ScriptsAnalysisEventDeep;
            }
            catch
            {
                nudDeep.Value = 3;
            }

            try
            {
                // The same guard applies with a 5–60 range, so a stored 2 becomes 7.
                nudPeriod.Value = Config.Instance.ScriptsAnalysisEventsInterval;
            }
            catch
            {
                nudPeriod.Value = 7;
            }

            chbSortByDateFirst.Checked = Config.Instance.ScriptAnalysisSortByDateFirst;
            chbHighPr.Checked = Config.Instance.ScriptsAnalysisAckHighPr;
            chbMiddlePr.Checked = Config.Instance.ScriptsAnalysisAckMiddlePr;
            chbLowPr.Checked = Config.Instance.ScriptsAnalysisAckLowPr;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            Config.Instance.ScriptsAnalysisEventDeep = (int)nudDeep.Value;
            Config.Instance.ScriptsAnalysisEventsInterval = (int)nudPeriod.Value;
            Config.Instance.ScriptAnalysisSortByDateFirst = chbSortByDateFirst.Checked;

            Config.Instance.ScriptsAnalysisAckHighPr = chbHighPr.Checked;
            Config.Instance.ScriptsAnalysisAckMiddlePr = chbMiddlePr.Checked;
            Config.Instance.ScriptsAnalysisAckLowPr = chbLowPr.Checked;

            // Save comes after every field is assigned, so one call persists all six settings.
            Config.Instance.Save();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching Config, so edits made in the dialog are discarded.
            Close();
        }
    }
}

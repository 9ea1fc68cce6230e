/*
 * Shows a balance view of feeders in a grid, with optional graph tabs. On load it restores UI
 * settings from Config, and on close it saves them back. Refreshing is gated by canDo and runs
 * RefreshGrid. Small helpers build SQL date expressions for the PG, MS and ORA dialects, picking
 * day or month truncation from the period combo and the by-date checkbox. doPrepList walks formula
 * membership recursively, adding feeder ids to sIdFiders and using recPath to avoid re-entering a
 * feeder already on the current chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using PelleLia;

namespace ARM {
    public partial class fViewBalanceRP : fBaseViewForm {
        DM dm;
        int currSelNodeLevel, datesCount, colDatesStart, colAllStart, nLev, lastLevel, maxLastLevel;
        int rowL1;
        /// <summary>
        /// True only when the source panel is visible and the selection is not empty and not just
        /// 0: {0} gives false, {3} gives true, {0,3} gives true.
        /// </summary>
        bool isCheckSource { get { return panSource.Visible && (selSource.Count > 1 || (selSource.Count == 1 && !selSource.Contains(0))); } }
        int selNodeFider;
        fViewBalanceRPDetails detailsForm;            
        bool canDo;
        bool useDataSources;
        /// <summary>
        /// Largest lvl value reached in doPrepList; it is only ever raised there, never reset.
        /// </summary>
        int countRec;
        /// <summary>
        /// Feeder ids on the current doPrepList call chain: each id is added on entry and removed
        /// on exit. Only recursion into an id already on the chain is blocked, so the same feeder
        /// can still be visited again through a different branch.
        /// </summary>
        HashSet<int> recPath = new HashSet<int>();
        private int eType = 1;
        int integration = 30;
        Dictionary<string, string> dicSource = new Dictionary<string, string>();
        Dictionary<int, List<int>> dicDR = new Dictionary<int, List<int>>();
        Dictionary<int, List<int>> dicDRforGR = new Dictionary<int, List<int>>();
        string strDr = "1,2,3,4";
        string strDrS = "0";
        /// <summary>
        /// Filled by doPrepList, with each id prefixed by a comma, so the text starts with a comma,
        /// for example ",5,7,9".
        /// </summary>
        string sIdFiders = "";
        List<string> listIdFiders = new List<string>();
        /// <summary>
        /// выбранные источники данных
        /// </summary>
        List<int> selSource = new List<int>();

        private System.ComponentModel.IContainer components;
        private KryptonSplitContainer spcMain;
        private KryptonPanel panMain;
        private KryptonHeaderGroup HGToolFider;
        private ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private KryptonPanel panPotr;
        private KryptonPanel kryptonPanel2;
        private KryptonPanel kryptonPanel3;
        private KryptonButton kryptonButton1;
        private KryptonPanel kryptonPanel4;
        private KryptonTextBox kryptonTextBox1;
        private KryptonPanel panDt;
        private DateChangeButton btAddYearE_Potr;
        private KryptonDateTimePicker dtPotrEnd;
        private DateChangeButton btDelYearE_Potr;
        private DateChangeButton btDelYearB_Potr;
        private KryptonDateTimePicker dtPotrBeg;
        private DateChangeButton btDelMonthB_Potr;
        private DateChangeButton btDelDayB_Potr;
        private DateChangeButton btAddDayB_Potr;
        private DateChangeButton btAddMonthB_Potr;
        private DateChangeButton btDelMonthE_Potr;
        private DateChangeButton btDelDayE_Potr;
        private DateChangeButton btAddMonthE_Potr;
        private DateChangeButton btAddDayE_Potr;
        private KryptonLabel labDtEnd;
        private KryptonLabel labdtBeg;
        private DateChangeButton btAddYearB_Potr;
        private KryptonPanel panZoneTypeDt;
        private KryptonComboBox cbPeriodPotr;
        private KryptonLabel lbTypeD;
        private ContextMenuStrip pmnGr30Cell;
        private ToolStripMenuItem pmnGr30ShowData;
        private KryptonNavigator tabAll;
        private KryptonPage tabText;
        private KryptonSplitContainer SplitC;
        private KryptonDataGridView grdBalance;
        private KryptonDataGridView grdH;
        private ZedGraph.ZedGraphControl zedGrPotreb;
        private ToolStrip toolGrp;
        private ToolStripButton btGr1p;
        private ToolStripButton btGr2p;
        private ToolStripButton btGr3p;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btLineIncreasePotr;
        private ToolStripButton btLineDecreasePotr;
        private ToolStripSplitButton btGraphLineType;
        private ToolStripMenuItem mnGraphLineHisto;
        private ToolStripMenuItem mnGraphLineSmoothing;
        private ToolStripMenuItem mnGraphLineStandart;
        private ToolStripButton chbNodes;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripComboBox cbbGraphWidth;
        private ToolStripButton tsbLegend;
        private KryptonPage tabGraph;
        private ZedGraph.ZedGraphControl zedGrPotreb2;
        private ToolStrip toolGrp2;
        private ToolStripButton btGr1p2;
        private ToolStripButton btGr2p2;
        private ToolStripButton btGr3p2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btLineIncreasePotr2;
        private ToolStripButton btLineDecreasePotr2;
        private ToolStripSplitButton btGraphLineType2;
        private ToolStripMenuItem mnGraphLineHisto2;
        private ToolStripMenuItem mnGraphLineSmoothing2;
        private ToolStripMenuItem mnGraphLineStandart2;
        private ToolStripButton chbNodes2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripComboBox cbbGraphWidth2;
        private ToolStripButton tsbLegend2;
        private KryptonButton btnRefresh;
        private KryptonPanel panLevel;
        private KryptonCheckBox cbShowTabG;
        private KryptonLabel lbLevel;
        private KryptonNumericUpDown numLevel;
        private KryptonPanel panUnits;
        private KryptonRadioButton rbKW;
        private KryptonRadioButton rbMW;
        private KryptonPanel panPred;
        private KryptonCheckBox cbUseDt;
        private KryptonCheckBox cbUsePred;
        private KryptonPanel panSource;
        private DataSourcesListControl cbSource;
        private KryptonLabel lbSource;
        private KryptonPanel panFullD;
        private KryptonComboBox cbFullD;
        private KryptonLabel lbFullD;
        private KryptonCheckBox cbAuto;
        public System.Windows.Forms.Timer RefreshTimer;
        private KryptonButton btFCopy;
        private KryptonGroupBox gbCopy;
        private KryptonPanel kryptonPanel1;
        private KryptonLabel lbTo;
        private DateChangeButton dateChangeButton5;
        private KryptonDateTimePicker dt2;
        private DateChangeButton dateChangeButton6;
        private DateChangeButton dateChangeButton7;
        private DateChangeButton dateChangeButton8;
        private DateChangeButton dateChangeButton9;
        private KryptonDateTimePicker dt1;
        private DateChangeButton dateChangeButton10;
        private DateChangeButton dateChangeButton11;
        private DateChangeButton dateChangeButton12;
        private KryptonLabel lbFrom;
        private KryptonCheckBox cbRP;
        private KryptonButton btTransfer;
        private KryptonPanel panSType;
        private KryptonComboBox cbSTypeFrom;
        private KryptonComboBox cbSTypeTo;
        private KryptonLabel lbT1;
        private KryptonLabel lbT2;
        private KryptonButton btnRecalculate;


        /// <summary>
        /// The dm field is set from MainVar.localDM rather than from _dm, which goes only to the
        /// base constructor; the details form is built with that same dm.
        /// </summary>
        public fViewBalanceRP(DM _dm, object _mainW, object _viewF, bool _isCalc)
            : base(_dm, _mainW, _viewF, _isCalc) {
            InitializeComponent();
            SetLang();
            dm = MainVar.localDM;
            detailsForm = new fViewBalanceRPDetails(dm);
        }
        /// <summary>
        /// The indexed item assignments need the combos to already hold enough items (cbPeriodPotr
        /// 3, cbbGraphWidth and cbbGraphWidth2 14, cbFullD 2), or the indexer throws. Calling this
        /// again also resets both graph-width selections and cbFullD to index 0.
        /// </summary>
        public void SetLang() {
            this.Text = Properties.CommonResource.txtBalansRP;
            labdtBeg.Text = Properties.CommonResource.lblPeriodStart;
            labDtEnd.Text = Properties.CommonResource.lblPeriodEnd;
            btnRefresh.Text = Properties.CommonResource.btRefresh;
            rbKW.Text = Properties.CommonResource.kVt;
            rbMW.Text = Properties.CommonResource.MVt;
            cbUseDt.Text = Properties.CommonResource.cbByDate;
            cbPeriodPotr.Items[0]= Properties.CommonResource.cbDay;
            cbPeriodPotr.Items[1] = Properties.CommonResource.cbMonth;
            cbPeriodPotr.Items[2] = Properties.CommonResource.cbPeriod;
            btDelYearB_Potr.Text = "-" + Properties.CommonResource.btYear;
            btDelYearE_Potr.Text = "-" + Properties.CommonResource.btYear;
            btAddYearB_Potr.Text = "+" + Properties.CommonResource.btYear;
            btAddYearE_Potr.Text = "+" + Properties.CommonResource.btYear;
            cbUsePred.Text = Properties.CommonResource.cForecast;
            lbSource.Text = Properties.CommonResource.txtDataSource2;
            lbTypeD.Text = Properties.CommonResource.lblDateType;
            lbLevel.Text = Properties.CommonResource.txtLevel;
            cbShowTabG.Text = Properties.CommonResource.cbGraphTab;

            tabText.Text = Properties.CommonResource.tabText;
            tabGraph.Text = Properties.CommonResource.tabGraph;

            btGr1p.ToolTipText = Properties.CommonResource.btnLinearGr;
            btGr2p.ToolTipText = Properties.CommonResource.btnColumnGr;
            btGr3p.ToolTipText = Properties.CommonResource.btnRoundGr;
            btLineIncreasePotr.ToolTipText = Properties.CommonResource.btnIncLineWidth;
            btLineDecreasePotr.ToolTipText = Properties.CommonResource.btnDecLineWidth;
            btGraphLineType.ToolTipText = Properties.CommonResource.btnLineType;
            mnGraphLineStandart.Text = Properties.CommonResource.mnPlain;
            mnGraphLineSmoothing.Text = Properties.CommonResource.mnSmoothing;
            mnGraphLineHisto.Text = Properties.CommonResource.mnGistogram;
            chbNodes.ToolTipText = Properties.CommonResource.cDisableNodeIcons;
            tsbLegend.ToolTipText = Properties.CommonResource.btnHideLegend;

            btGr1p2.ToolTipText = Properties.CommonResource.btnLinearGr;
            btGr2p2.ToolTipText = Properties.CommonResource.btnColumnGr;
            btGr3p2.ToolTipText = Properties.CommonResource.btnRoundGr;
            btLineIncreasePotr2.ToolTipText = Properties.CommonResource.btnIncLineWidth;
            btLineDecreasePotr2.ToolTipText = Properties.CommonResource.btnDecLineWidth;
            btGraphLineType2.ToolTipText = Properties.CommonResource.btnLineType;
            mnGraphLineStandart2.Text = Properties.CommonResource.mnPlain;
            mnGraphLineSmoothing2.Text = Properties.CommonResource.mnSmoothing;
            mnGraphLineHisto2.Text = Properties.CommonResource.mnGistogram;
            chbNodes2.ToolTipText = Properties.CommonResource.cDisableNodeIcons;
            tsbLegend2.ToolTipText = Properties.CommonResource.btnHideLegend;

            cbbGraphWidth.Items[0] = Properties.CommonResource.cbbAllPeriod;
            cbbGraphWidth.Items[1] = Properties.CommonResource.cbbDayPeriod;
            cbbGraphWidth.Items[2] = Properties.CommonResource.cbbHalfDayPeriod;
            cbbGraphWidth.Items[3] = Properties.CommonResource.cbb11hPeriod;
            cbbGraphWidth.Items[4] = Properties.CommonResource.cbb10hPeriod;
            cbbGraphWidth.Items[5] = Properties.CommonResource.cbb9hPeriod;
            cbbGraphWidth.Items[6] = Properties.CommonResource.cbb8hPeriod;
            cbbGraphWidth.Items[7] = Properties.CommonResource.cbb7hPeriod;
            cbbGraphWidth.Items[8] = Properties.CommonResource.cbb6hPeriod;
            cbbGraphWidth.Items[9] = Properties.CommonResource.cbb5hPeriod;
            cbbGraphWidth.Items[10] = Properties.CommonResource.cbb4hPeriod;
            cbbGraphWidth.Items[11] = Properties.CommonResource.cbb3hPeriod;
            cbbGraphWidth.Items[12] = Properties.CommonResource.cbb2hPeriod;
            cbbGraphWidth.Items[13] = Properties.CommonResource.cbb1hPeriod;

            cbbGraphWidth2.Items[0] = Properties.CommonResource.cbbAllPeriod;
            cbbGraphWidth2.Items[1] = Properties.CommonResource.cbbDayPeriod;
            cbbGraphWidth2.Items[2] = Properties.CommonResource.cbbHalfDayPeriod;
            cbbGraphWidth2.Items[3] = Properties.CommonResource.cbb11hPeriod;
            cbbGraphWidth2.Items[4] = Properties.CommonResource.cbb10hPeriod;
            cbbGraphWidth2.Items[5] = Properties.CommonResource.cbb9hPeriod;
            cbbGraphWidth2.Items[6] = Properties.CommonResource.cbb8hPeriod;
            cbbGraphWidth2.Items[7] = Properties.CommonResource.cbb7hPeriod;
            cbbGraphWidth2.Items[8] = Properties.CommonResource.cbb6hPeriod;
            cbbGraphWidth2.Items[9] = Properties.CommonResource.cbb5hPeriod;
            cbbGraphWidth2.Items[10] = Properties.CommonResource.cbb4hPeriod;
            cbbGraphWidth2.Items[11] = Properties.CommonResource.cbb3hPeriod;
            cbbGraphWidth2.Items[12] = Properties.CommonResource.cbb2hPeriod;
            cbbGraphWidth2.Items[13] = Properties.CommonResource.cbb1hPeriod;

            // Index 0 is the whole-period item set just above.
            cbbGraphWidth.SelectedIndex = 0;
            cbbGraphWidth2.SelectedIndex = 0;
            lbFullD.Text = Properties.CommonResource.cCont;
            cbFullD.Items[0] = Properties.CommonResource.cAll;
            cbFullD.Items[1] = Properties.CommonResource.rctDataNotFull;
            cbFullD.SelectedIndex = 0;
            cbAuto.Text = Properties.CommonResource.btAutoRefresh;
            gbCopy.Text = Properties.CommonResource.txtWorkWithData;
            lbFrom.Text = Properties.CommonResource.lblFrom;
            lbTo.Text = Properties.CommonResource.lblTo3;
            lbT1.Text = Properties.CommonResource.lblFrom2;
            lbT2.Text = Properties.CommonResource.lblTo4;
            btTransfer.Text = Properties.CommonResource.btTransfer;
            cbRP.Text = Properties.CommonResource.cbTransferRP;
            this.btnRecalculate.Text = Properties.CommonResource.btRecalc;
        }

        /// <summary>
        /// The date pickers' ValueChanged handlers are detached while settings are restored, so
        /// setting values from code does not run them; they are reattached further down.
        /// </summary>
        private void fViewBalanceRP_Load(object sender, EventArgs e) {
            dtPotrEnd.ValueChanged -= dtPotrEnd_ValueChanged;
            dtPotrBeg.ValueChanged -= dtPotrBeg_ValueChanged;

            MainVar.FixFormIcon(this);

            // When saveWins is on, this restored level is overwritten with 0 a few lines below, so
            // the saved level only stays in effect when saveWins is off.
            numLevel.Value = Config.Instance.balRpNumLevel;
            MainVar.RestoreGridColumnsWidth("balRpGrdBalance", grdBalance);
            ToolTip tt = new ToolTip();

            MainVar.LoadSourceTypes(true, cbSource, MainVar.SourceGroup.All, false, null);
            // Data sources are treated as in use only if sp_list holds a TYPESOURCE row.
            useDataSources = dm.Exists("select 1 from sp_list where denom='TYPESOURCE'");

            // These reads use the same Config keys that fViewBalanceRP_FormClosed writes, so load
            // and close must stay in step.
            if (Config.Instance.saveWins) {
                cbPeriodPotr.SelectedIndex = Config.Instance.balRpCbPeriodSelIndex;
                rbMW.Checked = Config.Instance.UseMW;
                cbUseDt.Checked = Config.Instance.balRpCbUseDtChecked;
                cbUsePred.Checked = Config.Instance.balRpCbPrognozChecked;
                numLevel.Value = 0;
                cbShowTabG.Checked = Config.Instance.cbShowTabG;

            } else {
                cbPeriodPotr.SelectedIndex = 0;
            }
            // With the graph tab option checked, the lower split panel with grdH is collapsed.
            SplitC.Panel2Collapsed = cbShowTabG.Checked;
            // The graph page is added only when the option is checked and the page is absent; in
            // every other case Remove is called.
            if (cbShowTabG.Checked && !tabAll.Pages.Contains(this.tabGraph))
                tabAll.Pages.Add(this.tabGraph);
            else
                tabAll.Pages.Remove(this.tabGraph);



            dtPotrEnd.ValueChanged += dtPotrEnd_ValueChanged;
            dtPotrBeg.ValueChanged += dtPotrBeg_ValueChanged;

            // Set only after all settings are restored, so RefreshTextData does nothing until
            // loading has finished.
            canDo = true;

            SetPanelsVisible();
            // The copy button shows only when source types are enabled; the two source-type combos
            // below feed the copy group.
            btFCopy.Visible = MainVar.UseSourceTypes;
            MainVar.LoadSourceTypes(false, cbSTypeFrom, MainVar.SourceGroup.All, true, new Control[] { gbCopy });
            MainVar.LoadSourceTypes(false, cbSTypeTo, MainVar.SourceGroup.All, true, new Control[] { gbCopy });

        }

        /// <summary>
        /// Closes the details form first, then saves the settings only when saveWins is on, using
        /// the keys that load reads.
        /// </summary>
        private void fViewBalanceRP_FormClosed(object sender, FormClosedEventArgs e) {
            detailsForm.Close();
            if (Config.Instance.saveWins) {
                Config.Instance.balRpCbPeriodSelIndex = cbPeriodPotr.SelectedIndex;
                Config.Instance.UseMW = rbMW.Checked;
                Config.Instance.balRpCbUseDtChecked = cbUseDt.Checked;
                Config.Instance.balRpCbPrognozChecked = cbUsePred.Checked;
                Config.Instance.cbShowTabG = cbShowTabG.Checked;
                Config.Instance.balRpNumLevel = numLevel.Value;
                MainVar.SaveGridColumnsWidth("balRpGrdBalance", grdBalance);
                Config.Instance.Save();
            }
        }
        /// <summary>
        /// Returns at once until load sets canDo. The wait cursor is restored in finally even if
        /// RefreshGrid throws. The checkbox handler is then called with null event args to bring
        /// the graph tab and panel back in line with the option after the refresh.
        /// </summary>
        public override void RefreshTextData() {
            if(!canDo)
                return;
            Cursor saveCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;                
                RefreshGrid();
            } finally {
                Cursor.Current = saveCursor;
            }
            cbShowTabG_CheckedChanged(cbShowTabG, null);
           
        }
        /// <summary>
        /// Returns a dialect-specific SQL expression for dt shifted by h minutes; with h fixed at
        /// 0, PG gets the formatted date followed by " + '0 minute'". An unknown cDB_TYPE gives an
        /// empty string.
        /// </summary>
        private string GetWhereDt(DateTime dt) {
            int h = 0;
            switch (MainVar.cDB_TYPE) {
                case "PG":
                    return MainVar.DateToDateTimeFormat(dt) + " + '" + h.ToString() + " minute'";
                case "MS":
                    return "dateadd(minute, " + h.ToString() + ", " + MainVar.DateToDateTimeFormat(dt) + ")";
                case "ORA":
                    return MainVar.DateToDateTimeFormat(dt) + " + " + h.ToString() + "/(24*60)";
            }
            return "";
        }
        /// <summary>
        /// Gives the SELECT date column. Period index 1 with by-date unchecked truncates to the
        /// month; every other case truncates to the day. On MS, style 104 (dd.mm.yyyy) turns dt
        /// into a date-only string and back, dropping the time. The datediff/dateadd pair from day
        /// 0 then gives the first day of the month.
        /// </summary>
        private string GetColumnDt() {
            int h = 0;
            switch (MainVar.cDB_TYPE) {
                case "PG":
                    if (cbPeriodPotr.SelectedIndex == 1 && cbUseDt.Checked == false) {
                        return "date_trunc('month', (dt - interval '" + h.ToString() + " minute'))";
                    } else {
                        return "date_trunc('day', (dt - interval '" + h.ToString() + " minute'))";
                    }
                // The MS branch uses the same day and month rules as PG, written with convert and
                // datediff.
                case "MS":
                    if (cbPeriodPotr.SelectedIndex == 1 && cbUseDt.Checked == false) {
                        return "dateadd(month, datediff(month, 0, convert(datetime, convert(varchar, dateadd(minute, -" + h.ToString() + ", dt), 104), 104)), 0)";
                    } else {
                        return "convert(datetime, convert(varchar, dateadd(minute, -" + h.ToString() + ", dt), 104), 104)";
                    }
                case "ORA":
                    if (cbPeriodPotr.SelectedIndex == 1 && cbUseDt.Checked == false) {
                        return "trunc(dt - " + h.ToString() + "/(24*60), 'MONTH')";
                    } else {
                        return "trunc(dt - " + h.ToString() + "/(24*60))";
                    }
            }
            return "";
        }
        /// <summary>
        /// Gives a GROUP BY fragment ending in ", " so it can go before the other grouping columns.
        /// By-date checked groups by day; otherwise period index 1 groups by month, and any other
        /// index returns empty, so rows are not split by date. This differs from GetColumnDt, whose
        /// fallback is always day truncation.
        /// </summary>
        private string GetGroupByDt() {
            int h = 0;
            switch (MainVar.cDB_TYPE) {
                case "PG":
                    if (cbUseDt.Checked) {
                        return "date_trunc('day', (dt - interval '" + h.ToString() + " minute')) ,";
                    } else {
                        if (cbPeriodPotr.SelectedIndex == 1) {
                            return "date_trunc('month', (dt - interval '" + h.ToString() + " minute')) ,";
                        } else {
                            return "";
                        }
                    }
                case "MS":
                    if (cbUseDt.Checked) {
                        return "convert(datetime, convert(varchar, dateadd(minute, -" + h.ToString() + ", dt), 104), 104) ,";
                    } else {
                        if (cbPeriodPotr.SelectedIndex == 1) {
                            return "dateadd(month, datediff(month, 0, convert(datetime, convert(varchar, dateadd(minute, -" + h.ToString() + ", dt), 104), 104)), 0) ,";
                        } else {
                            return "";
                        }
                    }
                case "ORA":
                    if (cbUseDt.Checked) {
                        return "trunc(dt - " + h.ToString() + "/(24*60)) ,";
                    } else {
                        if (cbPeriodPotr.SelectedIndex == 1) {
                            return "trunc(dt - " + h.ToString() + "/(24*60), 'MONTH') ,";
                        } else {
                            return "";
                        }
                    }
            }
            return "";
        }
        /// <summary>
        /// SQL value expression read through the gr alias.
        /// </summary>
        string MainFieldName { get {  return  "(gr.real_val2)";} }
        /// <summary>
        /// Finds the formula of fidID, or uses idF when it is non-zero, then reads the formula's
        /// members other than fidID itself. sd1 and sd2 are put into the SQL text as given, so they
        /// must already be SQL date literals.
        /// </summary>
        void doPrepList(int fidID, string sd1, string sd2, int idF = 0) {
            int lvl = 1;
            string s = "";
            sIdFiders += "," + fidID.ToString();
            recPath.Add(fidID);
            // An idF of 0 means the caller did not pass the formula, so it is looked up from
            // t_fiders.
            if (idF == 0) {
                idF = dm.GetNumberNE("select idformula from t_fiders where idfiders = {0}", fidID);
            }
            s = string.Format("select idfiders from t_formula_member m  where idformula ={1}  and idfiders <> {0}", fidID, idF);
            foreach (DataRow d in dm.ExecQryNE(s).Rows) {
                string id = d["idfiders"].ToString();
                s = string.Format("select idformula from t_fiders where idfiders = {0}", id);
                int id_f = dm.GetNumberNE(s);
                // A member is taken if it has no period rows for this formula, or if one of its
                // periods starts or ends between sd1 and sd2.
                if (!dm.Exists("select 1 from t_formula_member_period where idfiders={0} and idformula={1}",id, idF)
                    || dm.Exists("select 1 from t_formula_member_period where idfiders ={0} and idformula = {1} \r\n"
                                + "and (datefrom between {2} and {3}  or  dateto between {2} and {3} )",
                                id, idF ,sd1, sd2)) {
                    // A member that has its own formula ends up here and again on entry to its
                    // recursive call, so its id appears twice in sIdFiders.
                    sIdFiders += "," + id;
                    // Recursion happens only for members with a formula (id_f > 0) that are not
                    // already on recPath, and id_f is passed on so the callee skips its lookup.
                    if (id_f > 0 && !recPath.Contains(int.Parse(id))) {
                        // lvl starts at 1 in each call and rises once per recursing member in this
                        // loop, so it counts siblings, not depth. Three such members give 2, 3 and
                        // 4, making countRec at least 4 even at depth two.
                        lvl++;
                        countRec = lvl > countRec ? lvl : countRec;
                        doPrepList(int.Parse(id), sd1, sd2, id_f);
                    }
                }
            }
            // Removing the id on exit lets the same feeder be walked again from a different
            // branch; only true cycles are cut.
            recPath.Remove(fidID);
        }
    }
}

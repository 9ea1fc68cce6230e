/*
 * A consumption view form whose settings select which channels, table and value column a
 * consumption query reads for the chosen tree node. The radio buttons drive MainFieldName and
 * TableName, which give the value expression and table. The two channel selectors write their
 * choice back into Config.Instance and then call RefreshData. FillCheckChannels and
 * clcDr_SelectChanged use the same routing by eType and IsCalcData, so a stored selection comes
 * back the next time the form loads. The rest of the code localizes captions, looks up meter
 * identifiers by fider id, and positions or shows option panels according to node type and mode.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using System.Collections.Generic;

using ZedGraph;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using PelleLia;

namespace ARM
{
    public partial class fViewConsumption : fBaseViewForm
    {
        readonly List<DataGridViewRow> grdRows = new List<DataGridViewRow>();
        /// <summary>
        /// strDr starts as eight channel codes, four positive and four negative, and
        /// clcDr_SelectChanged replaces it. strDr2_old keeps the previous second-selector value so
        /// clcDr_SelectChanged2 can remove it from a new selection.
        /// </summary>
        private string strDr = "1,2,3,4,-1,-2,-3,-4", strDr2 = "0", strDr2_old = "0";
        private string strDrAR = "1,2", consumptionByAutoread = string.Empty, dtsFormat = string.Empty;
        /// <summary>
        /// Both heights are set once in the constructor from the designer layout: one with the
        /// stmTime strip and one without it.
        /// </summary>
        readonly private int panPotrHeight;
        readonly private int panPotrHeightTime;
        
        private readonly int drId;
        private readonly List<DataRow> zonesL = new List<DataRow>();
        private bool isErr;
        /// <summary>
        /// SetPanelsVisible places cbUsePred at h1 + 5 = 3 when type selection is shown.
        /// </summary>
        private readonly int h1 = -2;
        private readonly int h2 = 15;
        /// <summary>
        /// Read from Config.Instance.ConsumpProc once, when the form is constructed.
        /// </summary>
        private int procAllDr = Config.Instance.ConsumpProc;
        private string selFidersAll = "", selNodesDop = "";
        private List<int> selSource = new List<int>();
        /// <summary>
        /// Отображение детализации для каждой записи расчетных данных
        /// </summary>
        private ConsumptionDetails detNewForm;
        /// <summary>
        /// Пользователь работал с формой. Можно выполнять расчеты при сделующем нажатии кнопки "ОК".
        /// </summary>
        private bool canDo;
        private int PathLevelVisible;
        // отображать ли выбор источников данных?
        private bool useDataSources;
        /// <summary>
        /// The default is used only until the constructor reads the DIV_FOR_PATH parameter.
        /// </summary>
        private string fgetfiderpathSlash = "/";
        /// <summary>
        /// Gives the SQL value expression over alias gr. Tech data multiplies gr.val by
        /// fgetfiderkoef (with MainVar.FuncPrefix). With loss uses real_val, without loss uses
        /// real_val2, and when none of these is checked it returns their difference, the loss
        /// itself.
        /// </summary>
        private string MainFieldName
        {
            get
            {
                if (rbtTech.Checked)
                    return $"gr.val * {MainVar.FuncPrefix}fgetfiderkoef(gr.idfiders, gr.dt)";
                else if (rbWithLoss.Checked)
                    return "gr.real_val";
                else if (rbWithoutLoss.Checked)
                    return "gr.real_val2";
                else
                    return "(gr.real_val - gr.real_val2)";
            }
        }
        /// <summary>
        /// Pairs with MainFieldName: only tech mode reads d_gr, where gr.val is used. Every other
        /// mode reads d_gr30, whose real_val columns the other expressions use.
        /// </summary>
        private string TableName
        {
            get
            {
                if (rbtTech.Checked)
                    return "d_gr";
                else
                    return "d_gr30";
            }
        }
        /// <summary>
        /// Выводить ли данные по каждому источнику выбранного узла дерева?
        /// </summary>
        private bool isCheckSource
        {
            get
            {   // True - если набор панелей (ComboBox-ы) отображаются и ((выбрано несколько источников) или (выбран 1 источник и это НЕ "НЕТ ДАННЫХ"))
                // Example: selSource {0} gives false, {5} gives true and {0, 5} gives true because
                // the count exceeds one. When panDS is hidden the result is always false.
                return panDS.Visible
                    && (selSource.Count > 1
                    || (selSource.Count == 1 && !selSource.Contains(0)));
            }
        }
        private bool needSaveColWidth = true;


        /// <summary>
        /// InitializeComponent must run first: SetLang writes into combo items by index, and the
        /// panel heights are measured from the designer sizes.
        /// </summary>
        public fViewConsumption(DM _dm, object _mainW, object _viewF)
            : base(_dm, _mainW, _viewF)
        {
            InitializeComponent();
            SetLang();

            this.panPotrHeightTime = this.panPotr.Height;
            // Example: panPotr 200 high and stmTime 30 high give panPotrHeight 170.
            this.panPotrHeight = this.panPotrHeightTime - this.stmTime.Height;

            this.SetDTValue();
            zedGrPotreb.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(zedGr_MouseDownEvent);
            zedGrPotreb.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(zedGr_ZoomEvent);
            gridPotr.SortCompare += new DataGridViewSortCompareEventHandler(gridPotr_SortCompare);
            // Selects the first of the two calculation types that SetLang labelled.
            cbTypeGr.SelectedIndex = 0;
            this.detNewForm = new ConsumptionDetails(_dm);
            this.canDo = true;
            // Falls back to "/" when the DIV_FOR_PATH parameter is not set.
            this.fgetfiderpathSlash = MainVar.GetParamStrV2("DIV_FOR_PATH", "/");
        }

        /// <summary>
        /// Items are assigned by index, so cbPeriodPotr needs at least 7 items, cbbGraphWidth 14
        /// and cbTypeGr 2; otherwise the assignment throws.
        /// </summary>
        public void SetLang()
        {
            rbTypeA.Text = Properties.CommonResource.lblConsumptionDifkvt;
            rbTypeP.Text = Properties.CommonResource.lblConsumptionDif;
            lblDr.Text = Properties.CommonResource.lblCanals;
            lblDr2.Text = Properties.CommonResource.lblCanal;
            kryptonLabel2.Text = Properties.CommonResource.mnZoneSut;
            kryptonLabel1.Text = Properties.CommonResource.lblDateType;
            labdtBeg.Text = Properties.CommonResource.lblPeriodStart;
            labDtEnd.Text = Properties.CommonResource.lblPeriodEnd;
            ltm1.Text = Properties.CommonResource.lShift;
            rbtRegular.Text = Properties.CommonResource.rbRegular;
            rbtTech.Text = Properties.CommonResource.rbTech;
            rbKW.Text = Properties.CommonResource.kVt;
            rbMW.Text = Properties.CommonResource.MVt;
            cbUseDt.Text = Properties.CommonResource.cbByDate;
            tabPotrGr.Text = Properties.CommonResource.tabGraph;
            tabPotrTxt.Text = Properties.CommonResource.tabText;
            btGr1p.ToolTipText = Properties.CommonResource.btnLinearGr;
            btGr2p.ToolTipText = Properties.CommonResource.btnColumnGr;
            btGr3p.ToolTipText = Properties.CommonResource.btnRoundGr;
            btLineIncreasePotr.ToolTipText = Properties.CommonResource.btnIncLineWidth;
            btLineDecreasePotr.ToolTipText = Properties.CommonResource.btnDecLineWidth;
            btGraphLineType.ToolTipText = Properties.CommonResource.btnLineType;
            mnGraphLineHisto.Text = Properties.CommonResource.mnGistogram;
            mnGraphLineSmoothing.Text = Properties.CommonResource.mnSmoothing;
            mnGraphLineStandart.Text = Properties.CommonResource.mnPlain;
            tsbLegend.ToolTipText = Properties.CommonResource.btnHideLegend;
            this.cbPeriodPotr.Items[0] = Properties.CommonResource.cbDay;
            this.cbPeriodPotr.Items[1] = Properties.CommonResource.cbMonth;
            this.cbPeriodPotr.Items[2] = Properties.CommonResource.cbPeriod;
            this.cbPeriodPotr.Items[3] = Properties.CommonResource.cbLastValue;
            this.cbPeriodPotr.Items[4] = Properties.CommonResource.cbPerShift;
            this.cbPeriodPotr.Items[5] = Properties.CommonResource.cbSutShift;
            this.cbPeriodPotr.Items[6] = Properties.CommonResource.cYear;
            chbNodes.ToolTipText = Properties.CommonResource.cDisableNodeIcons;
            this.cbbGraphWidth.Items[0] = Properties.CommonResource.cbbAllPeriod;
            this.cbbGraphWidth.Items[1] = Properties.CommonResource.cbbDayPeriod;
            this.cbbGraphWidth.Items[2] = Properties.CommonResource.cbbHalfDayPeriod;
            this.cbbGraphWidth.Items[3] = Properties.CommonResource.cbb11hPeriod;
            this.cbbGraphWidth.Items[4] = Properties.CommonResource.cbb10hPeriod;
            this.cbbGraphWidth.Items[5] = Properties.CommonResource.cbb9hPeriod;
            this.cbbGraphWidth.Items[6] = Properties.CommonResource.cbb8hPeriod;
            this.cbbGraphWidth.Items[7] = Properties.CommonResource.cbb7hPeriod;
            this.cbbGraphWidth.Items[8] = Properties.CommonResource.cbb6hPeriod;
            this.cbbGraphWidth.Items[9] = Properties.CommonResource.cbb5hPeriod;
            this.cbbGraphWidth.Items[10] = Properties.CommonResource.cbb4hPeriod;
            this.cbbGraphWidth.Items[11] = Properties.CommonResource.cbb3hPeriod;
            this.cbbGraphWidth.Items[12] = Properties.CommonResource.cbb2hPeriod;
            this.cbbGraphWidth.Items[13] = Properties.CommonResource.cbb1hPeriod;
            rbWithoutLoss.Text = Properties.CommonResource.lblWithoutLoss;
            rbWithLoss.Text = Properties.CommonResource.lblWithLoss;
            rbLoss.Text = Properties.CommonResource.tsLoss;
            cbUseAutoread.Text = Properties.CommonResource.lblUseAutoread;
            cbUseCalcDate.Text = Properties.CommonResource.lbUseControlDate;
            // The four year-shift buttons share one caption, prefixed with the sign of the shift.
            btDelYearB_Potr.Text = "-" + Properties.CommonResource.btYear;
            btDelYearE_Potr.Text = "-" + Properties.CommonResource.btYear;
            btAddYearB_Potr.Text = "+" + Properties.CommonResource.btYear;
            btAddYearE_Potr.Text = "+" + Properties.CommonResource.btYear;
            cbTypeGr.Items[0] = Properties.CommonResource.cbTypeGrCalc1;
            cbTypeGr.Items[1] = Properties.CommonResource.cbTypeGrCalc2;
            lblTypeGr.Text = Properties.CommonResource.lblCalc;
            cbUsePred.Text = Properties.CommonResource.cForecast;
            lbSource.Text = Properties.CommonResource.txtDataSource;
            btFromZero.ToolTipText = Properties.CommonResource.btFromZero;
            grbPrognosisAnalysis.Text = ARM.Properties.CommonResource.cConsumptionAnalysis;
            cbShowPrognosisAnalysis.Text = ARM.Properties.CommonResource.ShowPrognosisAnalysis;
            cbPrognosisAnalysisOnlyDiff.Text = ARM.Properties.CommonResource.cbOnlyDiff;
            tsmLevel.Text = ARM.Properties.CommonResource.cntpathlevel;
            tsmpathAll.Text = ARM.Properties.CommonResource.cntfullpath;
        }

        /// <summary>
        /// Any page other than the graph tab counts as text mode.
        /// </summary>
        public override bool isTxtMode()
        {
            return this.TCPotr.SelectedPage != this.tabPotrGr;
        }

        /// <summary>
        /// The handler is detached while SetChannelsStr is assigned, so the programmatic change
        /// neither writes back to Config nor triggers RefreshData. The source is drDailyDR when
        /// eType is outside chViewConsumpParams or its entry is null. Otherwise it is
        /// drCalcDataPotr for calculated data or the per-type entry.
        /// </summary>
        public void FillCheckChannels(bool isloadch)
        {
            clcDr.ChannelsSelect -= clcDr_SelectChanged;
            if (isloadch)
            {
                // Reloads the channel list only on request; TCTreeChanged passes false and only
                // restores the selection.
                clcDr.LoadChannels(mx, viewF.EType, false);
            }
            if (eType >= Config.Instance.chViewConsumpParams.Length)
            {
                clcDr.SetChannelsStr = Config.Instance.drDailyDR;
            }
            else
            {
                if (Config.Instance.chViewConsumpParams[eType] != null)
                {
                    clcDr.SetChannelsStr = viewF.IsCalcData ? Config.Instance.drCalcDataPotr : Config.Instance.chViewConsumpParams[eType];
                }
                else
                {
                    clcDr.SetChannelsStr = Config.Instance.drDailyDR;
                }
            }
            clcDr.ChannelsSelect += clcDr_SelectChanged;
        }
    
        public override void TCTreeChanged()
        {
            FillCheckChannels(false);
            // Reruns the period handler with null event args so the view is rebuilt for the new
            // tree node.
            cbPeriod_SelectedIndexChanged(cbPeriodPotr, null);
        }

        /// <summary>
        /// Saves the selection along the same routes FillCheckChannels reads from, except that an
        /// out-of-range eType saves into drDataPotr.
        /// </summary>
        private void clcDr_SelectChanged(object sender, EventArgs e)
        {
            strDr = GetChannels(clcDr);
            strDrAR = GetChannelsAR(clcDr);
            if (viewF.IsCalcData)
            {
                Config.Instance.drCalcDataPotr = clcDr.GetChannelsStr;
            }
            else
            {
                if (eType >= Config.Instance.chViewConsumpParams.Length)
                {
                    Config.Instance.drDataPotr = clcDr.GetChannelsStr;
                }
                else
                {
                    Config.Instance.chViewConsumpParams[eType] = clcDr.GetChannelsStr;
                }
            }
            RefreshData();
        }

        /// <summary>
        /// Keeps one channel selected. Example: with old "0", checking "3" yields "0,3"; "0" is
        /// filtered out and "3" remains. The handler is detached while the result is written back
        /// to avoid re-entry, and strDr2_old is updated for the next change.
        /// </summary>
        private void clcDr_SelectChanged2(object sender, EventArgs e)
        {
            strDr2 = clcDr2.GetChannelsStr;
            if (strDr2 != strDr2_old)
            {
                strDr2 = string.Join(",", strDr2.Split(',').Where(c => c.Trim() != strDr2_old));
                // Removes the separators, so a single remaining code becomes the whole string.
                strDr2 = strDr2.Replace(",", "");
            }
            Config.Instance.drGraphPotr2 = strDr2;
            clcDr2.ChannelsSelect -= clcDr_SelectChanged2;
            clcDr2.SetChannelsStr = strDr2;
            strDr2_old = strDr2;
            clcDr2.ChannelsSelect += clcDr_SelectChanged2;
            RefreshData();
        }

        /// <summary>
        /// Placeholders: {0} is the fider id, {1} is the function prefix for fgetidschet, and {2}
        /// is the cast type. The cast type is varchar2(20) when cDB_TYPE starts with "ORA" and
        /// varchar otherwise.
        /// </summary>
        public string GetSchetSerial(int fiderId)
        {
            return mx.GetStringNE(
                "SELECT cast(serial as {2}) FROM t_schet WHERE idschet = {1}fgetidschet({0},null)",
                fiderId, MainVar.FuncPrefix, MainVar.cDB_TYPE.StartsWith("ORA") ? "varchar2(20)" : "varchar");
        }
        /// <summary>
        /// Reads the BILLING_SERIAL parameter of the meter linked to the fider.
        /// </summary>
        public string GetSchetSerialBilling(int fiderId)
        {
            return mx.GetStringNE("select val from t_schetparam p inner join t_schet s on p.idschet=s.idschet where paramname='BILLING_SERIAL' and idfiders={0}", fiderId);
        }
        private string GetEIC(int fiderId)
        {
            return mx.GetString("SELECT eiccode FROM t_fiders WHERE idfiders={0}", fiderId);
        }

        /// <summary>
        /// Stacks the option checkboxes vertically by their visibility. When autoread is hidden but
        /// calc date is visible, no case matches and the positions stay unchanged.
        /// </summary>
        private void setCbTop()
        {
            if (cbUseAutoread.Visible && cbUseCalcDate.Visible)
            {
                cbUseDt.Top = 0;
                cbUseAutoread.Top = 17;
                cbUseCalcDate.Top = 33;
            }
            else if (cbUseAutoread.Visible && !cbUseCalcDate.Visible)
            {
                cbUseDt.Top = 6;
                cbUseAutoread.Top = 25;
            }
            else if (!cbUseAutoread.Visible && !cbUseCalcDate.Visible)
            {
                cbUseDt.Top = 17;
            }
        }

        private void SetPanelsVisible()
        {
            // Calculation type selection is hidden for FIDER and LINK nodes; without it cbUsePred
            // moves up to the label's place.
            bool isVisible = viewF.selNodeType != "FIDER" && viewF.selNodeType != "LINK";
            if (isVisible)
            {
                cbUsePred.Top = h1+5;
            }
            else
            {
                cbUsePred.Top = lblTypeGr.Top;
            }
            lblTypeGr.Visible = cbTypeGr.Visible = isVisible;
            // The forecast panel is hidden only in tech mode on a FIDER or LINK node.
            panPred.Visible = !rbtTech.Checked | isVisible;
            // чтобы не отображать в рег.данных прогноз | ![FID,LN]
            cbUsePred.Visible = !rbtTech.Checked;
            // далее отключ.прогноза | !tech
            if (rbtTech.Checked)
                cbUsePred.Checked = false;

            // отображать блок дополнительных ДС только если он включен в конфиге, а также НЕ расчетные данные в второй вкладке ПОТРЕБЛЕНИЕ
            panDS.Visible = this.useDataSources && cbZonePotr.SelectedIndex == 0;

            // перезап.размеров (!иногда не перер.при изменении из скрытого состояния в видимое!)
            panPotr?.Refresh();
            panOptions?.Refresh();
        }
    }
}

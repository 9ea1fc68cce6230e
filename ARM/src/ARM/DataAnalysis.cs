/*
 * Drives a data-analysis window that shows grids on up to five tabs (Gr, Gr30, Autoread, Event,
 * LastAutoread), picked from a feeder tree and a port tree. The constructors set the DM and can
 * preset a feeder list, a date range and a single tab. DataAnalysis_Load then wires both trees,
 * restores layout and filters from Config.Instance, checks sp_list for data sources and lays out
 * the filter panel. It either builds the tree or starts a refresh at once if feeders were preset.
 * PreparePanel sets control visibility from the current tab and config, and closing writes layout
 * and filter choices back to Config.Instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing;
using ARM.Common;
using Npgsql;
using ComponentFactory.Krypton.Navigator;

namespace ARM
{
    /// <summary>
    /// Анализ данных
    /// </summary>
    public partial class DataAnalysis : Form
    {
        #region Fields

        /// <summary>
        /// Data access object given to both constructors; Load uses it for the sp_list check and
        /// hands it to both trees as TreeDM.
        /// </summary>
        private readonly DM dm;

        private bool isRefresh; // нужно ли обновлять данные при переходе на новую вкладку — false-если уже обновили в процессе
        private bool showBt = true;
        /// <summary>
        /// Stays false until DataAnalysis_Load queries sp_list for TYPESOURCE; PreparePanel reads
        /// it to decide whether cbListS shows on the Gr, Gr30 and Autoread tabs, so the query has
        /// to run before PreparePanel.
        /// </summary>
        private bool useDataSources = false;

        const int colWidth = 51;
        const int colWidthSmall = 5;

        private bool isB = false; // будет ли записываться значение статуса

        //Индексы столбцов гридов линий, зафиксированных в гриде, после которых выводятся данные
        private int ik = 4;

        #region Переменные для анализа шаблонов
        private int kolAll = 0;  // кол-во схем линий всего
        private int kolPart = 0; // кол-во схем линий - есть данные путем суммирования с первой
        private int kolEmpty = 0; // кол-во схем линий - нет данных
        private int kolAllA = 0;  // кол-во схем линий всего (по А)
        private int kolPartA = 0; // кол-во схем линий - есть данные (по А) путем суммирования с первой
        private int kolEmptyA = 0; // кол-во схем линий - нет данных (по А)
        private int kolAllB = 0;  // кол-во схем линий всего  (по B)
        private int kolPartB = 0; // кол-во схем линий - есть данные (по B) путем суммирования с первой
        private int kolEmptyB = 0; // кол-во схем линий - нет данных (по B)
        private int kolFull = 0; // кол-во  линий без отрицательных значений
        private int kolFullA = 0; // кол-во линий без отрицательных значений (по А)
        private int kolFullB = 0; // кол-во линий без отрицательных значений (по B)
        private int kolColumns = 0; // кол-во выбранных колонок

        private double procFull = 0; // Процент для очищенных от ошибок Пара
        private double procFullA = 0; // Процент для очищенных от ошибок Аа
        private double procFullB = 0; // Процент для очищенных от ошибок Аb
        #endregion

        /// <summary>
        /// Both constructors set this to true, so SetLang adds the script item to the event filter
        /// and PreparePanel shows cbScript on the Event tab.
        /// </summary>
        private readonly bool useScript;

        /// <summary>
        /// Becomes true only at the very end of DataAnalysis_Load, after the tree load or the first
        /// refresh.
        /// </summary>
        private bool loaded = false;

        List<int> lstPort = new List<int>();  // составные листы портов
        List<int> lstPort1 = new List<int>();
        List<int> lstPort2 = new List<int>();
        List<int> lstFider = new List<int>();  // составные листы фидеров
        List<int> lstFider1 = new List<int>();
        List<int> lstFider2 = new List<int>();
        readonly int[] CodeArr = new int[] { -100, 1, 2, 10, 11, 12, 13, 14, 15, 16, 17, 103, 109, 110, 111, 112, 113, 114, 116, 117, 118, 119, 120, 121 };

        //Переменные для механизма определения связи между фиерами в гридах 30 мин.8 30 мин.(патч)
        private string listFiders = "";
        private bool notFullFiderList; // используется как флаг перехода через всю строку интервалов
        readonly List<string> listFidersHistory = new List<string>(); //Список фидеров
        readonly Dictionary<string, string> fiderDR = new Dictionary<string, string>(); //список соответствий фидеров (1 - в список сравнения, 2 -обработанный список)
        readonly Dictionary<string, List<string>> listFiderDR = new Dictionary<string, List<string>>(); // список соответствий фидеров (1 - в список сравнения, 2 -обработанный список)

        /// <summary>
        /// Read by isCheckSource, where a list holding only 0 counts as the default source.
        /// </summary>
        private List<int> selSource = new List<int>();
        private bool needFilterRefresh = true;

        #endregion

        #region Элементы формы

        private System.ComponentModel.IContainer components;
        private KryptonDataGridView GrdGr;
        private KryptonPanel kryptonPanel1;
        private KryptonButton BtRefresh;
        private KryptonLabel lTo;
        private KryptonLabel lFrom;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private KryptonDateTimePicker EdDtStart;
        private KryptonDateTimePicker EdDtEnd;
        private KryptonButton btToExcel;
        private StatusStrip stsGr;
        private ToolStripProgressBar pbGr;
        private KryptonSplitContainer sc;
        private KryptonNavigator TCTree;
        private KryptonPage tabTreeFider;
        private KryptonPage tabTreePort;
        private KryptonNavigator TC;
        private KryptonPage tabGr;
        private KryptonPage tabGr30;
        private KryptonPage tabAutoread;
        private KryptonDataGridView GrdGr30;
        private StatusStrip stsGr30;
        private ToolStripStatusLabel lbCountGr30;
        private ToolStripProgressBar pbGr30;
        private KryptonDataGridView GrdAutoread;
        private StatusStrip stsAutoread;
        private ToolStripStatusLabel lbCountAutoread;
        private ToolStripProgressBar pbAutoread;
        private ToolStripStatusLabel lbCountGr;
        private KryptonComboBox cbFlt;
        private KryptonPage tabEvent;
        private KryptonDataGridView GrdEvent;
        private StatusStrip stsEvent;
        private ToolStripStatusLabel lbCountEvent;
        private ToolStripProgressBar pbEvent;
        private KryptonSplitContainer scEvent;
        private KryptonDataGridView GrdDetail;
        private KryptonComboBox cbFltEvent;
        private KryptonPanel kryptonPanel6;
        private KryptonCheckBox cbCritical;
        private KryptonLabel lbDevice;
        private KryptonComboBox cbFilter;
        private KryptonLabel lFilter;
        private KryptonCheckBox cbDelDuplicates;
        private PictureBox pictureBox1;
        private KryptonButton btLegend;
        private KryptonButton btLegendMain;
        private KryptonButton btnConf;
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private ContextMenuStrip pmnGr30;
        private ToolStripMenuItem pmnGr30ShowData;
        private ToolStripMenuItem pmnGr30ShowLog;
        private ContextMenuStrip pmnAutoreadCell;
        private ToolStripMenuItem pmnAutoreadShowLog;
        private DataGridViewTextBoxColumn colDt;
        private DataGridViewTextBoxColumn colObjPath;
        private DataGridViewTextBoxColumn colPoint;
        private DataGridViewTextBoxColumn colDescr;
        private DataGridViewTextBoxColumn colGostCode;
        private KryptonHeaderGroup hgrFiders;
        private TreeFinder trfFiders;
        private SortButton sortBtnFiders;
        private NodeTypeSelect nodeTypeSelect;
        private TreeControl TreeFiders;
        private KryptonHeaderGroup hgrPorts;
        private TreeFinder trfPorts;
        private SortButton sortButtonPorts;
        private TreeControl TreePorts;
        private KryptonPage tabLastAutoread;
        private KryptonDataGridView GrdLastAutoread;
        private StatusStrip stsAutoreadLast;
        private ToolStripStatusLabel lbCountAutoreadLast;
        private ToolStripProgressBar pbAutoreadLast;
        private ContextMenuStrip mnAccPoint;
        private ToolStripMenuItem pmnEditAccPoint;
        private ToolStripMenuItem pmnGr30EditRequestPoint;
        private ToolStripMenuItem pmnAutoreadEdit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private ToolStripMenuItem pmnGr30EditMeter;
        private ToolStripMenuItem pmnGr30ShowSostav;
        private KryptonButton btBack;
        private KryptonCheckBox cbScript;
        private KryptonButton btRemoteReq;
        private DataSourcesListControl cbListS;
        private KryptonPanel panL2;
        private KryptonPanel panL1;
        private KryptonPanel panDt;
        private KryptonPanel panRemoteReq;
        private KryptonPanel panBack;
        private KryptonPanel panDS;
        private KryptonPanel panAct;
        private KryptonCheckBox chbOnlyActive;
        private KryptonCheckBox chbCurrent;
        private KryptonPanel panText;
        private KryptonLabel textKol3;
        private KryptonLabel textKol2;
        private KryptonLabel textKol;
        private ToolStripMenuItem pmnGr30ShowLog2;
        private SchemeSelect schemeSelect;
        private KryptonCheckBox chbFullView;

        #endregion

        /// <summary>
        /// Opens the form with no preset feeders: listFiders stays empty, so Load fills the tree
        /// through LoadTree, and every tab from the designer stays in TC (Gr may still be removed
        /// by config).
        /// </summary>
        public DataAnalysis(DM dm_)
        {
            InitializeComponent();
            dm = dm_;
            useScript = true;
            SetLang();
        }

        /// <summary>
        /// Opens the form for a given feeder list, date range and tab; DataAnalysis_Load sees the
        /// non-empty listFiders and calls BtRefresh_Click straight away instead of LoadTree.
        /// </summary>
        public DataAnalysis(DM dm_, string fiders, DateTime dtStart, DateTime dtEnd, int tabIndex)
        {
            InitializeComponent();
            dm = dm_;
            listFiders = fiders;
            useScript = true;
            SetLang();

            // Clearing the pages and adding back one limits the navigator to the requested tab; a
            // tabIndex outside 0 to 4 matches no case and leaves TC with no pages.
            TC.Pages.Clear();

            // 0 to 4 map to Gr, Gr30, Autoread, Event and LastAutoread. Only Event (3) swaps cbFlt
            // for cbFltEvent; PreparePanel in Load later resets these visibility flags for the
            // chosen tab.
            switch (tabIndex)
            {
                case 0:
                    TC.Pages.Add(tabGr);
                    panDS.Visible = true;
                    cbFlt.Visible = true;
                    cbFltEvent.Visible = false;
                    break;
                case 1:
                    TC.Pages.Add(tabGr30);
                    panDS.Visible = true;
                    cbFlt.Visible = true;
                    cbFltEvent.Visible = false;
                    break;
                case 2:
                    TC.Pages.Add(tabAutoread);
                    panDS.Visible = true;
                    cbFlt.Visible = true;
                    cbFltEvent.Visible = false;
                    break;
                case 3:
                    TC.Pages.Add(tabEvent);
                    panDS.Visible = true;
                    cbFlt.Visible = false;
                    cbFltEvent.Visible = true;
                    break;
                case 4:
                    TC.Pages.Add(tabLastAutoread);
                    panDS.Visible = true;
                    cbFlt.Visible = true;
                    cbFltEvent.Visible = false;
                    break;
            }

            // LoadFormParam changes only CalendarTodayDate, and only when listFiders is empty, so
            // these Values stay as given.
            EdDtStart.Value = dtStart;
            EdDtEnd.Value = dtEnd;

            // Hides the tree side of the split container, which isTreeHide then reports as true;
            // feeders come from listFiders, and Load skips LoadTree in this case.
            sc.Panel1Collapsed = true; //слева - дерево
        }

        #region Запуск

        /// <summary>
        /// Язык
        /// </summary>
        public void SetLang()
        {
            // The combo texts below replace existing items by index, so the designer must have
            // already put at least three items in both cbFlt and cbFltEvent, or the indexer
            // assignment throws.
            Text = CommonResource.mnDataAnalysis;

            tabTreePort.Text = CommonResource.tabTreePort;
            tabTreeFider.Text = CommonResource.tabTreeFider;
            nodeTypeSelect.HeaderText = CommonResource.cTypeGroup;

            lFrom.Text = CommonResource.lblFrom;
            lTo.Text = CommonResource.lblTo;
            BtRefresh.Text = CommonResource.btRefresh;
            cbFltEvent.Items[0] = CommonResource.cAllPoints;
            cbFltEvent.Items[1] = CommonResource.cbCriticEv;
            cbFltEvent.Items[2] = CommonResource.cbAllEv;
            // Appended rather than assigned by index, so a fourth event filter entry exists only
            // when useScript is set.
            if (useScript)
                cbFltEvent.Items.Add(CommonResource.cbScriptEv);
            cbFlt.Items[0] = CommonResource.cAll;
            cbFlt.Items[1] = CommonResource.cbWithoutData;
            cbFlt.Items[2] = CommonResource.cbNotAll;
            tabGr.Text = CommonResource.tabTGr;
            tabGr30.Text = CommonResource.tab30Gr;
            tabAutoread.Text = CommonResource.cAutoread;
            tabLastAutoread.Text = CommonResource.tabAutoreadLast;
            tabEvent.Text = CommonResource.tabEv;
            lbDevice.Text = CommonResource.lblDescrEv;
            cbCritical.Text = CommonResource.cbShowOnlyCritical;
            cbDelDuplicates.Text = CommonResource.cbDelDuplicates;
            cbScript.Text = CommonResource.cbShowOnlyScript;
            lFilter.Text = CommonResource.cFilter + ":";

            // A single ToolTip instance holds the hints for all six buttons and the data source
            // list.
            ToolTip t = new ToolTip();
            t.SetToolTip(btnConf, CommonResource.btAnalysisOptions);
            t.SetToolTip(btLegendMain, CommonResource.btAnalysisColors);
            t.SetToolTip(btLegend, CommonResource.btAnalysisColorsExt);
            t.SetToolTip(btBack, CommonResource.cBack);
            t.SetToolTip(btRemoteReq, CommonResource.cRequest);
            t.SetToolTip(btToExcel, CommonResource.mnExcelExport);

            t.SetToolTip(cbListS, CommonResource.txtDataSource);

            colDt.HeaderText = CommonResource.cDateTime;
            colObjPath.HeaderText = CommonResource.cObjPath;
            colPoint.HeaderText = CommonResource.cPoint;
            colDescr.HeaderText = CommonResource.cEvScript;

            chbFullView.Text = CommonResource.cFullView;
            chbOnlyActive.Text = CommonResource.cActivOnly;
            chbCurrent.Text = CommonResource.chbCurrent;
            
            // Both ShowLog items get the pmnShowJournal text, while pmnGr30ShowLog2 gets the
            // separate pmnShowLog text.
            pmnGr30EditRequestPoint.Text = CommonResource.pmnEditRequestPoint;
            pmnGr30EditMeter.Text = CommonResource.pmnEditMeter;
            pmnGr30ShowData.Text = CommonResource.pmnShowData;
            pmnGr30ShowLog.Text = CommonResource.pmnShowJournal;
            pmnGr30ShowLog2.Text = CommonResource.pmnShowLog;
            pmnAutoreadShowLog.Text = CommonResource.pmnShowJournal;
            pmnAutoreadEdit.Text = CommonResource.pmnEditRequestPoint;
            pmnGr30ShowSostav.Text = CommonResource.pmnShowSostav;
        }

        // Загружаем расположение формы из конфига
        public void LoadFormParam()
        {
            // Size and Location are restored only if the saved state is not Maximized, matching
            // SaveFormParam, which records them only for non-maximized windows. A zero width or
            // height, or a point such as (-5, 100), is ignored and the designer value is kept.
            if (Config.Instance.DataAnalysisFormState != FormWindowState.Maximized)
            {
                if (Config.Instance.DataAnalysisSize.Width > 0 && Config.Instance.DataAnalysisSize.Height > 0)
                    Size = Config.Instance.DataAnalysisSize;

                if (Config.Instance.DataAnalysisPoint.X >= 0 && Config.Instance.DataAnalysisPoint.Y >= 0)
                    Location = Config.Instance.DataAnalysisPoint;
            }
            // The state is applied after size and location, so a maximized form still keeps a
            // sensible normal size when restored down.
            WindowState = Config.Instance.DataAnalysisFormState;

            // The config value goes straight to the splitter with no range check.
            sc.SplitterDistance = Config.Instance.DataAnalysisSpliterDist;

            // Only a form opened without preset feeders gets today's date marked in both
            // calendars.
            if (string.IsNullOrEmpty(listFiders))
            {
                EdDtStart.CalendarTodayDate = DateTime.Now;
                EdDtEnd.CalendarTodayDate =  DateTime.Now;
            }

            // The handler is detached while the saved value is applied so that loading does not
            // raise chbOnlyActive_CheckedChanged, then reattached.
            chbOnlyActive.CheckedChanged -= chbOnlyActive_CheckedChanged;
            chbOnlyActive.Checked = Config.Instance.DataAnalysisOnlyActive;
            chbOnlyActive.CheckedChanged += chbOnlyActive_CheckedChanged;
        }

        // Сохраняем расположение формы в конфиг
        public void SaveFormParam()
        {
            // Size and location are skipped while maximized, so the last normal-window geometry in
            // the config is kept.
            if (WindowState != FormWindowState.Maximized)
            {
                Config.Instance.DataAnalysisSize = Size;
                Config.Instance.DataAnalysisPoint = Location;
            }
            Config.Instance.DataAnalysisFormState = WindowState;

            Config.Instance.DataAnalysisSpliterDist = sc.SplitterDistance;

            Config.Instance.DataAnalysisOnlyActive = chbOnlyActive.Checked;

            // Writes the collected window settings and the OnlyActive flag to the config store.
            Config.Instance.Save();
        }

        // Загрузка выбранных в последний раз фильтров на плашке выборки данных
        private void LoadFilters()
        {
            // Each control is restored with its handler detached, so applying a saved value does
            // not run the filter logic during Load.
            cbFlt.SelectedIndexChanged -= cbFlt_SelectedIndexChanged;
            cbFlt.SelectedIndex = Config.Instance.DataAnalysisCbFltIndex;
            cbFlt.SelectedIndexChanged += cbFlt_SelectedIndexChanged;
            // cbFltEvent shares cbFlt_SelectedIndexChanged, so that is the handler detached and
            // reattached here.
            cbFltEvent.SelectedIndexChanged -= cbFlt_SelectedIndexChanged;
            cbFltEvent.SelectedIndex = Config.Instance.DataAnalysisCbFltEventIndex;
            cbFltEvent.SelectedIndexChanged += cbFlt_SelectedIndexChanged;
            // The Critical and Script check states are read from config here, but SaveFilters
            // writes back only the two combo indexes.
            cbCritical.CheckedChanged -= cbCritical_CheckedChanged;
            cbCritical.Checked = Config.Instance.DataAnalysisCbCriticalChecked;
            cbCritical.CheckedChanged += cbCritical_CheckedChanged;
            cbScript.CheckedChanged -= cbScript_CheckedChanged;
            cbScript.Checked = Config.Instance.DataAnalysisCbScriptChecked;
            cbScript.CheckedChanged += cbScript_CheckedChanged;
        }

        // Сохранение выбранных в последний раз фильтров на плашке выборки данных
        private void SaveFilters()
        {
            // Stores only the two combo indexes in Config.Instance.
            Config.Instance.DataAnalysisCbFltIndex = cbFlt.SelectedIndex;
            Config.Instance.DataAnalysisCbFltEventIndex = cbFltEvent.SelectedIndex;
        }

        // Выбраны ли источники данных, отличные от источника по умолчанию
        private bool isCheckSource
        {
            get
            {
                // True only when the source list is visible and the selection differs from the
                // single default source 0: {} and {0} give false, {3} and {0, 3} give true.
                return cbListS.Visible && (selSource.Count > 1 || (selSource.Count == 1 && !selSource.Contains(0)));
            }
        }

        // Скрыто ли дерево
        private bool isTreeHide
        {
            get
            {
                // Reflects the collapse set by the preset constructor or by the user.
                return sc.Panel1Collapsed;
            }
        }

        private void PreparePanel()
        {
            // The tab is read once for the switch; the expressions after the switch call
            // GetTabIndex again.
            TabType Tab = GetTabIndex;

            // Each branch sets the controls for one kind of tab, then recomputes panDS from
            // whichever of cbListS, cbFltEvent and cbFlt is visible.
            switch (Tab)
            {
                case TabType.Gr:
                case TabType.Gr30:
                case TabType.Autoread:
                    panDS.Visible = true;
                    // Of the three tabs in this branch, only Autoread shows chbCurrent.
                    chbCurrent.Visible = GetTabIndex == DataAnalysis.TabType.Autoread;
                    cbFlt.Visible = true;
                    cbFltEvent.Visible = false;
                    panL1.Visible = panL2.Visible = true;
                    btnConf.Visible = true;
                    lFrom.Visible = true;
                    lTo.Visible = true;
                    EdDtStart.Visible = true;
                    EdDtEnd.Visible = true;
                    cbListS.Visible = useDataSources;
                    // cbFlt has just been shown, so panDS is true in this branch whatever cbListS
                    // does.
                    panDS.Visible = cbListS.Visible || cbFltEvent.Visible || cbFlt.Visible;
                    break;
                // All three filter controls are hidden, so panDS ends up false; the date pickers
                // and their labels keep whatever visibility they already had.
                case TabType.LastAutoread:
                    chbCurrent.Visible = false;
                    cbFlt.Visible = false;
                    cbFltEvent.Visible = false;
                    panL1.Visible = panL2.Visible = false;
                    btnConf.Visible = false;
                    pbAutoreadLast.Visible = false;
                    cbListS.Visible = false;
                    panDS.Visible = cbListS.Visible || cbFltEvent.Visible || cbFlt.Visible;
                    break;
                // The event filter replaces cbFlt and the source list is always hidden, so panDS
                // is true.
                case TabType.Event:
                    panDS.Visible = true;
                    chbCurrent.Visible = false;
                    cbFlt.Visible = false;
                    cbFltEvent.Visible = true;
                    panL1.Visible = panL2.Visible = false;
                    btnConf.Visible = true;
                    lFrom.Visible = true;
                    lTo.Visible = true;
                    EdDtStart.Visible = true;
                    EdDtEnd.Visible = true;
                    cbScript.Visible = useScript;
                    cbListS.Visible = false;
                    panDS.Visible = cbListS.Visible || cbFltEvent.Visible || cbFlt.Visible;
                    break;
            }

            // Overrides the panL2 value set in the switch: it shows only on Gr30 with
            // DataAnalysisRcodes set, or on Autoread with DataAnalysisRcodesAu set, and is hidden
            // on Gr, Event and LastAutoread.
            panL2.Visible = (GetTabIndex != TabType.LastAutoread && GetTabIndex == TabType.Gr30 && Config.Instance.DataAnalysisRcodes) ||
                            (GetTabIndex == TabType.Autoread && Config.Instance.DataAnalysisRcodesAu);

            // The remote request panel shows only when the active grid of Gr, Gr30, Autoread or
            // Event has at least one visible row; for example, a Gr30 grid whose rows are all
            // hidden by a filter hides it. It never shows on LastAutoread.
            panRemoteReq.Visible = (GetTabIndex == TabType.Gr && GrdGr.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Count() > 0) ||
                                  (GetTabIndex == TabType.Gr30 && GrdGr30.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Count() > 0) ||
                                  (GetTabIndex == TabType.Autoread && GrdAutoread.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Count() > 0) ||
                                  (GetTabIndex == TabType.Event && GrdEvent.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Count() > 0);
        }

        // Обновляем список схем в комбобоксе вкладки "Схемы"
        private void RefreshSchemesList(bool chooseValue)
        {
            // The selection is reset to value 0 after every reload.
            schemeSelect.LoadSchemes(1);
            schemeSelect.SelectedValue = 0;
        }

        // Наполняем дерево
        private void DataAnalysis_Load(object sender, EventArgs e)
        {
            //Заполнение деревьев фидеров
            TreeFiders.SchemeTree.ImageList = MainVar.ilConfTree;
            // The feeder tree is an ARMTree that includes linked and calculated-data nodes;
            // multi-select is turned on both in Param and through UseMultiSelect.
            TreeFiders.Type = TreeControl.eTreeType.ARMTree;
            TreeFiders.TreeDM = dm;
            TreeFiders.Param.useLink = true;
            TreeFiders.Param.useCalcData = true;

            TreeFiders.Param.multiSelect = true;

            // Hands the tree its search header panel, finder and sort button.
            TreeFiders.OldFinderPanel = hgrFiders;
            TreeFiders.OldTreeFinder = trfFiders;
            TreeFiders.OldSortBtn = sortBtnFiders;

            TreeFiders.ShowFilter = MainVar.UseFilterTree;
            TreeFiders.UseMultiSelect = true;

            // The finder searches the inner SchemeTree, not the wrapper control.
            trfFiders.Tree = TreeFiders.SchemeTree;

            // Заполнение деревьев портов

            TreePorts.SchemeTree.ImageList = MainVar.ilConfTree;
            // The port tree lists request points with their meters shown and shares the same image
            // list and DM.
            TreePorts.Type = TreeControl.eTreeType.ReqPoint;
            TreePorts.TreeDM = dm;
            TreePorts.Param.showMeters = true;

            TreePorts.OldFinderPanel = hgrPorts;
            TreePorts.OldTreeFinder = trfPorts;
            TreePorts.OldSortBtn = sortButtonPorts;

            TreePorts.ShowFilter = MainVar.UseFilterTree;

            trfPorts.Tree = TreePorts.SchemeTree;

            // Schemes are loaded before the config is restored.
            RefreshSchemesList(false);

            //Загружаем положение и размеры формы из конфига
            LoadFormParam();
            // Filters are restored after the layout, with their handlers detached so no refresh
            // starts yet.
            LoadFilters();
            // Fills the data source list cbListS.
            MainVar.LoadSourceTypes(true, cbListS, MainVar.SourceGroup.All, true);

            //Прогресс бар скрываем
            pbGr30.Visible = pbAutoread.Visible = pbGr.Visible = pbEvent.Visible = false;

            //Скрываем некоторые панели
            panText.Visible = false;

            // The Gr tab is dropped unless config allows it; if the preset constructor left only
            // tabGr, the navigator is left with no pages.
            if (!Config.Instance.ShowGrInAnalysis && TC.Pages.Contains(tabGr))
                TC.Pages.Remove(tabGr);

            // Access is evaluated once here; a later change to MainVar.ConfReadOnly is not picked
            // up by this form.
            SetAccess();

            // Must run before PreparePanel, which reads useDataSources to decide whether cbListS
            // is shown.
            useDataSources = dm.Exists("select 1 from sp_list where denom='TYPESOURCE'");
            PreparePanel();

            // Set to true here, so the second log menu item is always visible.
            useDBManager = true;
            pmnGr30ShowLog2.Visible = useDBManager;

            // With no preset feeders the user picks from the tree; with a list from the preset
            // constructor the data are fetched right away, while the tree panel stays collapsed.
            if (string.IsNullOrEmpty(listFiders))
            {
                LoadTree();
            }
            else
            {
                BtRefresh_Click(null, null);
            }

            // Set last, after the tree load or the first refresh has run.
            loaded = true;
        }

        private void SetAccess()
        {
            // Disables the whole context menu, so every item in it is unavailable in read-only
            // configuration mode.
            mnAccPoint.Enabled = !MainVar.ConfReadOnly; //отвечает за редактирование тех точек
        }

        //Сохраняем положение и размеры формы в конфиг
        private void DataAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window layout is saved and persisted first; SaveFilters then only sets the two
            // combo indexes on Config.Instance.
            SaveFormParam();
            SaveFilters();
        }

        // Множественный выбор в дереве фидеров допускается только для фидеров и расчётных данных
        private void TreeFiders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Nodes in this tree are expected to be ViewTreeNode; any other node type makes this
            // cast throw.
            ViewTreeNode node = (ViewTreeNode)e.Node;
            // Choosing a node that is not a feeder or calculated data resets the selection to that
            // node alone; the event is not cancelled.
            if (node.TypeDenom != "FIDER" && node.TypeDenom != "CALCDATA")
            {
                TreeFiders.ClearSelNodes();
                TreeFiders.SelectNode(e.Node, false);
                return;
            }

            // When a feeder or calculated-data node is chosen, this loop removes any nodes of
            // other types already in the selection.
            if (TreeFiders.SelNodes != null)
            {
                int count = TreeFiders.SelNodes.Count;
                // Each inner pass removes at most one node and then breaks, because changing
                // SelNodes while enumerating it would break the enumerator; the outer loop repeats
                // once per selected node. Example: three nodes with two of other types take two
                // passes to remove them, and the third pass finds none.
                for (int i = 0; i < count; i++)
                {
                    foreach (MWControls.MWTreeNodeWrapper wrapper in TreeFiders.SelNodes.Values)
                    {
                        ViewTreeNode selNode = (ViewTreeNode)wrapper.Node;
                        if (selNode.TypeDenom != "FIDER" && selNode.TypeDenom != "CALCDATA")
                        {
                            MWControls.MWTreeNodeWrapper.Deselect(wrapper);
                            TreeFiders.LowlightNode(wrapper.Node);
                            // SelNodes is keyed by the node's hash code, so the same key is used
                            // to remove it.
                            TreeFiders.SelNodes.Remove(wrapper.Node.GetHashCode());
                            break;
                        }
                    }
                }
            }
        }
    }

    #endregion
}

/*
 * Hosts the scheme window: a left navigator with a metering-point tree and a group tree, and a
 * right navigator whose pages each embed a child fBaseViewForm, created on first use by CreateTab
 * and kept in the page's Tag. The resource selector sets EType. A change of EType reloads the
 * scheme list and the tree through RefreshFiderTree and calls OnETypeChange on every view created
 * so far. Child views read the current selection through GetSelectedFiders, GetSelectedGroup and
 * GetSelectedGroupFiders, which cache comma-separated id strings until tree events raise
 * selFiderNodesChanged or selGroupNodesChanged. ViewF_Load restores state from Config.Instance and
 * ViewF_FormClosed writes it back, skipping some parts when scrInfoView is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ARM.Common;
using ARM.Properties;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using MWControls;
using Npgsql;
using NpgsqlTypes;
using ZedGraph;

namespace ARM
{
    public partial class ViewForm : Form
    {
        /// <summary>
        /// Both constructors assign this from MainVar.localDM. It is handed on to the tree control,
        /// to every view built in CreateTab and to each dialog opened from this form.
        /// </summary>
        public readonly DM dm;
        public bool btRefrClick;
        /// <summary>
        /// Dirty flag for the cached curSelFiders string. It starts true so the first
        /// GetSelectedFiders call builds the string, and it is cleared once the string has been
        /// rebuilt. Selection events, tree reloads and filter changes set it again.
        /// </summary>
        public bool selFiderNodesChanged = true;
        /// <summary>
        /// Dirty flag for curSelGroups and curSelGroupFiders. Group-tree selection events and
        /// RefreshGroupTree set it, and GetSelectedGroup clears it after rebuilding both strings.
        /// </summary>
        public bool selGroupNodesChanged = true;
        private readonly string TitleStr = "";
        /// <summary>
        /// Holds the comma-separated fider ids of the selected scheme-tree nodes, or "-1" when none
        /// are found, so the value can go straight into an IN (...) list. RemoteReq reads it
        /// directly.
        /// </summary>
        private string curSelFiders = "-1";
        /// <summary>
        /// Cache filled by GetSelectedGroup: the selected group ids, or the parent group's name
        /// when fiders are selected. It is "-1" when nothing applies.
        /// </summary>
        private string curSelGroups = "-1";
        /// <summary>
        /// Accumulator used by GetSelectedFiderLinkNodes. TreeFider_AfterSelNodeChanged resets it
        /// to "-1" on every scheme-tree selection change.
        /// </summary>
        private string curSelNodes = "-1";
        /// <summary>
        /// GetSelectedGroup fills this together with curSelGroups, and GetSelectedGroupFiders
        /// returns it.
        /// </summary>
        private string curSelGroupFiders = "-1"; // для вообще всех групп
        /// <summary>
        /// Current resource type taken from resSelect. Types 3, 4 and 5 add the reports page, type
        /// 4 also adds the heat statement page, and types 2 and 7 relabel the first page as
        /// production.
        /// </summary>
        public byte EType = 1;
        /// <summary>
        /// Maps each tree node that matches the chosen node type to its fider id string.
        /// GetNeedNodes fills it, and it is cleared whenever the tree reloads or the node type
        /// changes.
        /// </summary>
        public Dictionary<TreeNode, string> nodeFiders = new Dictionary<TreeNode, string>();
        private List<ViewTreeNode> delNodes = new List<ViewTreeNode>();
        /// <summary>
        /// Read from the GLOBAL_COUNT parameter in ViewF_Load. A zero, negative or unparsable value
        /// is replaced by Int32.MaxValue.
        /// </summary>
        public int globalC = 2000;
        /// <summary>
        /// Comma-separated tab ids from the chosen user template list, or empty for no restriction.
        /// tabListSelect_CbbChangeIndexEvent sets it and passes it to LoadReportFromDB.
        /// </summary>
        private string selTabList = "";
        /// <summary>
        /// Makes RefreshFiderTree return at once. It stays true while ViewF_Load restores the saved
        /// resource, so that step does not load the tree before the saved scheme has been selected.
        /// </summary>
        private bool noRefreshTree = true;
        private DataSet ds;
        /// <summary>
        /// Snapshot of the unfiltered scheme tree, taken before the first filter is applied. Later
        /// filters start again from this copy and btDelFilter restores it. RefreshFiderTree sets it
        /// back to null so that a fresh snapshot is taken after every reload.
        /// </summary>
        private TreeView copyTree;
        /// <summary>
        /// Stays false until ViewF_Load finishes. schemeSelect_CbbChangeIndexEvent ignores changes
        /// while it is false.
        /// </summary>
        private bool formloaded;
        /// <summary>
        /// Set to true near the end of ViewF_Load. While it is false, LoadReportFromDB and
        /// CreateTab skip t_report_tabs and use rep_report instead.
        /// </summary>
        private bool isReportTabs;
        /// <summary>
        /// SelectNodes sets this when a saved id is found. ShowFF reloads the tree and tries again
        /// when it is still false.
        /// </summary>
        public bool isFoundNode;
        /// <summary>
        /// Fixed-period fields for both ends of the range: type, day, month, year, hour and minute.
        /// They are restored from Config when fixDT is on, pinned to scrDt's day when the form is
        /// opened for a specific fider, and written back on close unless scrInfoView is set.
        /// </summary>
        public int fixType;
        public int fixD1;
        public int fixD2;
        public int fixM1;
        public int fixM2;
        public int fixY1;
        public int fixY2;
        public int fixH1;
        public int fixMM1;
        public int fixH2;
        public int fixMM2;
        /// <summary>
        /// Resource type forced on the form when it is opened for a specific fider. ViewF_Load and
        /// ShowFF apply it to resSelect.
        /// </summary>
        public byte fixEt;
        /// <summary>
        /// A fider id, not a tree node id. It is translated into a t_conftree node id by the FIDER
        /// lookup before the node is selected.
        /// </summary>
        public int scrFid;
        public int scrNumTab;
        public DateTime scrDt;
        /// <summary>
        /// When true, ViewF_Load ignores the saved fixed period and ViewF_FormClosed does not
        /// overwrite the saved resource, main page and fider selection.
        /// </summary>
        public bool scrInfoView;
        private int currSelNodeLevel;

        /// <summary>
        /// Форма схемы.
        /// </summary>
        public ViewForm()
        {
            InitializeComponent();
            // SetLang runs before the caption is captured, so TitleStr holds the localized title
            // that schemeSelect_CbbChangeIndexEvent later extends with the scheme name.
            SetLang();
            if (Text != null)
                TitleStr = Text;
            // CreateTab treats a non-null Tag as an existing view. The designer's values (false on
            // two pages and an empty string on another) are therefore cleared here.
            for (int i = 0; i < TC.Pages.Count; i++)
                TC.Pages[i].Tag = null;
            dm = MainVar.localDM;
            // With the initial EType of 1 this changes no pages; it only matters once EType is 4
            // in heat-only mode.
            TabsForKE();
        }

        /// <summary>
        /// Форма схемы.
        /// </summary>
        /// <param name="et"></param>
        /// <param name="idfider"></param>
        /// <param name="dt"></param>
        /// <param name="NumTab"></param>
        public ViewForm(byte et, int idfider, DateTime dt, int NumTab)
        {
            InitializeComponent();
            SetLang();
            if (Text != null)
                TitleStr = Text;
            scrInfoView = true; // не сохранять никаких параметров на этой форме
            dm = MainVar.localDM;
            fixEt = et; //постоянный тип энергии, чтобы работало fix дат, эти параметры аналогичны
            scrFid = idfider; //точка учетра, для открытия
            scrNumTab = NumTab; //вкладка на схеме для открытия
            scrDt = dt; //период для заполнения
            for (int i = 0; i < TC.Pages.Count; i++)
                TC.Pages[i].Tag = null;
            TabsForKE();
        }

        /// <summary>
        /// Replaces the designer captions with localized resource strings. The heat page receives
        /// the statement caption instead of its designer text.
        /// </summary>
        public void SetLang()
        {
            Text = CommonResource.cScheme;
            tabConsumption.Text = CommonResource.tabConsumption;
            tabDailyGr.Text = CommonResource.tabDayGraph;
            tabEventJournal.Text = CommonResource.tabEventJournal;
            tabMeterage.Text = CommonResource.tabMetrages;
            tabQuality.Text = CommonResource.tabQualityParams;
            tabQuality_heat.Text = CommonResource.tabVedomost;
            tabReports.Text = CommonResource.tabReports;
            tabTreeFider.Text = CommonResource.tabTreeFider;
            tabTreeGroup.Text = CommonResource.tabTreeGroup;
            tabUpTime.Text = CommonResource.tabUpworkTime;
            HGFilter.ValuesPrimary.Heading = CommonResource.cFilter;
            tsmiAddToScheme.Text = CommonResource.cAddToScheme;
            tsmiEdit.Text = CommonResource.mnProp;
            tsmRR.Text = CommonResource.mnRemoteReq;
            mnRefresh.Text = CommonResource.btRefresh;
        }

        private void ViewF_Load(object sender, EventArgs e)
        {
            try
            {
                // The finally block sets formloaded to true and noRefreshTree to false however
                // this method ends, so the form is still usable after the error dialog.
                formloaded = false;
                noRefreshTree = true;
                SuspendLayout();
                MainVar.FixFormIcon(this);
                if (!dm.Exists("select 1 from gr_descr")) //если таблицы нет, то закрываем её
                {
                    TCTree.Pages.Remove(tabTreeGroup);
                    // Only one left page remains after removing the group page, and Panel mode
                    // shows it without a tab bar.
                    TCTree.NavigatorMode = NavigatorMode.Panel;
                }
                #region основное дерево
                // Switches the control to the ARM tree with multi-selection and gives it the
                // shared image list and context menu. Param carries the same settings into
                // LoadArmTree2.LoadTree when RefreshFiderTree runs.
                Tree.Type = TreeControl.eTreeType.ARMTree;
                Tree.UseMultiSelect = true;
                Tree.SchemeTree.ImageList = MainVar.ilConfTree;
                Tree.SchemeTree.ContextMenuStrip = mnNode;
                Tree.TreeDM = dm;

                // Param is the settings object that every later tree load reads, including the
                // resource type and scheme filter that RefreshFiderTree fills in.
                Tree.Param.dm = dm;
                Tree.Param.treeView = Tree.SchemeTree;
                Tree.Param.ilTree = MainVar.ilConfTree;
                Tree.Param.multiSelect = true;
                Tree.Param.showMeters = false;
                Tree.Param.useSerial = Config.Instance.ShowSerial;
                Tree.Param.useEIC = Config.Instance.ShowEIC;
                Tree.Param.useBillingNum = Config.Instance.ShowBillingNum;
                Tree.Param.useLink = true;
                Tree.Param.useCalcData = true;
                Tree.Param.pMenu = mnNode;
                
                Tree.OldFinderPanel = null; //этот пока не используем
                // The old finder and the standalone sort button are attached to the control.
                // tsOrder elsewhere reads whichever sort button is active.
                Tree.OldTreeFinder = trfFiders;
                Tree.OldSortBtn = sortBtn;
                Tree.ShowFilter = MainVar.UseFilterTree;
                // The finder searches the same inner tree that the control renders.
                trfFiders.Tree = Tree.SchemeTree;

                // The handlers are attached to the inner MWTreeView. Single and multi-selection
                // changes share one handler that marks the fider cache stale.
                Tree.MWSchemeTree.AfterSelNodeChanged += TreeFider_AfterSelNodeChanged;
                Tree.MWSchemeTree.AfterSelNodesChanged += TreeFider_AfterSelNodeChanged;
                Tree.MWSchemeTree.BeforeSelect += TreeFider_BeforeSelect;
                // The key and mouse handlers together drive the Alt-hover fider hint.
                Tree.MWSchemeTree.KeyDown += TreeFider_KeyDown;
                Tree.MWSchemeTree.KeyUp += TreeFider_KeyUp;
                Tree.MWSchemeTree.MouseMove += TreeFider_MouseMove;
                
                #endregion
                //загрузка наименований тарифов
                TarifName.LoadTarifName(dm);
                ds = new DataSet();
                // Temporarily mirrors the selector's visibility; the saved value from Config
                // replaces it further down.
                BtRes.Checked = resSelect.Visible;
                sortBtn.SortOrder = (Common.TreeSortOrder)Config.Instance.ViewFormTreeSortOrder;

                // восстановление конфигурации
                if (Config.Instance.saveWins)
                {
                    // Calling the change method directly updates EType and the page set. Its
                    // RefreshSchemesList(false) call selects scheme 0, but its tree reload is
                    // blocked because noRefreshTree is still true.
                    resSelect.SelectedValue = Config.Instance.cbResValue;
                    resSelect_CbbChangeIndexMethod();
                    // The saved fixed period is restored only for a normal opening; in
                    // fider-driven mode the block below replaces it.
                    if (Config.Instance.fixDT && !scrInfoView)
                    {
                        fixType = Config.Instance.fixPeriod;
                        fixM1 = Config.Instance.fixM1;
                        fixM2 = Config.Instance.fixM2;
                        fixD1 = Config.Instance.fixD1;
                        fixD2 = Config.Instance.fixD2;
                        fixY1 = Config.Instance.fixY1;
                        fixY2 = Config.Instance.fixY2;
                        fixH1 = Config.Instance.fixTimeH1;
                        fixH2 = Config.Instance.fixTimeH2;
                        fixMM1 = Config.Instance.fixTimeM1;
                        fixMM2 = Config.Instance.fixTimeM2;
                    }
                }

                // Pins the period to the single day of scrDt: both ends get the same day, month
                // and year, and hours and minutes are zero.
                if (scrInfoView)
                {
                    fixType = 0;
                    fixM1 = scrDt.Month;
                    fixM2 = scrDt.Month;
                    fixD1 = scrDt.Day;
                    fixD2 = scrDt.Day;
                    fixY1 = scrDt.Year;
                    fixY2 = scrDt.Year;
                    fixH1 = 0;
                    fixH2 = 0;
                    fixMM1 = 0;
                    fixMM2 = 0;
                }
                // The reload is allowed again. RefreshSchemesList(true) reselects the saved scheme
                // before loading, so this is the first tree load that this method lets through.
                noRefreshTree = false;
                RefreshSchemesList(true);
                // Removing and then inserting keeps the reports page last and present only for
                // EType 3, 4 or 5. The heat page follows the same pattern for EType 4.
                if (TC.Pages.Contains(tabReports))
                    TC.Pages.Remove(tabReports);
                if (EType == 3 || EType == 4 || EType == 5)
                    TC.Pages.Insert(TC.Pages.Count, tabReports);
                if (TC.Pages.Contains(tabQuality_heat))
                    TC.Pages.Remove(tabQuality_heat);
                // TabsForKE runs only when EType is 4. In heat-only mode it has already replaced
                // all pages with the heat page and returns true, so nothing is appended.
                if (EType == 4 && !TabsForKE())
                    TC.Pages.Insert(TC.Pages.Count, tabQuality_heat);
                
                BtRes.Checked = Config.Instance.ViewFBtResChecked;
                BtTree.Checked = Config.Instance.ViewFBtTreeChecked;
                // The old finder works only when MainVar.UseOldTreeFinder is set. The handler is
                // called explicitly because setting Checked to the value it already has may raise
                // no change event.
                BtFinde.Enabled = MainVar.UseOldTreeFinder;
                BtFinde.Checked = MainVar.UseOldTreeFinder && Config.Instance.ViewFBtFindeChecked;
                BtFinde_CheckedChanged(BtFinde, null);
                BtFilter.Checked = Config.Instance.ViewFBtFilterChecked;
                BtShowGroupFinde.Checked = Config.Instance.ViewFBtShowGroupFindeChecked;
                btnSelectLeaf.Checked = Config.Instance.ViewFBtnSelectLeafChecked;
                btnSelTabList.Checked = Config.Instance.ViewFbtnSelTabListfChecked;

                // When the control shows its own filter panel, the old finder and filter header
                // are hidden and the filter button is unchecked and disabled.
                if (Tree.ShowFilter)
                {
                    trfFiders.Visible = false;
                    BtFilter.Enabled = false;
                    BtFilter.Checked = false;
                    HGFilter.Visible = false;
                }

                // tsOrder takes its order from the control's sort button when the filter panel is
                // shown, otherwise from sortBtn. ViewF_FormClosed saves it.
                tsOrder = TreeControl.ToTreeSort(Tree.ShowFilter ? Tree.sortBtn.SortOrder : sortBtn.SortOrder);
                var tip = new ToolTip();
                tip.SetToolTip(BtRes, CommonResource.lblResTypes);
                tip.SetToolTip(BtTree, CommonResource.mnSchemes);
                tip.SetToolTip(BtFinde, CommonResource.cFind);
                tip.SetToolTip(BtFilter, CommonResource.cFilter);
                tip.SetToolTip(btnSelectLeaf, CommonResource.cNodeType);
                tip.SetToolTip(btAddFilter, CommonResource.lblSetFilter);
                tip.SetToolTip(btEditFilter, CommonResource.lblEditFilter);
                tip.SetToolTip(btDelFilter, CommonResource.lblDelFilter);
                tip.SetToolTip(BtShowGroupFinde, CommonResource.cFind);
                tip.SetToolTip(btnSelTabList, CommonResource.txtListTab);

                #region Создание начальной вкладки
                // Creates and refreshes the view for whichever page is selected at this point.
                CreateTab(GetTabIndex(), TC);
                #endregion

                // The group tree is loaded here; the saved group selection below needs its nodes.
                RefreshGroupTree();
                if (Config.Instance.saveWins)
                {
                    try
                    {
                        // Assigning TC.SelectedIndex raises TC_SelectedIndexChanged, which creates
                        // that page's view if it does not exist yet. The saved node names are then
                        // selected in each tree.
                        TCTree.SelectedIndex = 0;
                        TC.SelectedIndex = Config.Instance.ViewFTCMainSelectedIndex;
                        if (!string.IsNullOrEmpty(Config.Instance.ViewFTCSelectedFiders))
                            SetSelectedNodes(Tree.MWSchemeTree, Config.Instance.ViewFTCSelectedFiders);
                        if (!string.IsNullOrEmpty(Config.Instance.ViewFTCSelectedGroups))
                            SetSelectedNodes(TreeGroup, Config.Instance.ViewFTCSelectedGroups);
                        (TCTree.SelectedIndex == 0 ? Tree.MWSchemeTree : (MWTreeView)TreeGroup).Focus();
                        // The saved node type is applied to both the selector and selNodeType.
                        nodeType.SelectedValue = Config.Instance.ViewFSelectLeafValue;
                        selNodeType = Config.Instance.ViewFSelectLeafValue;
                        // An empty saved type falls back to FIDER. With FIDER, IsLeafNode accepts
                        // every node and RefreshFiderTree skips GetNeedNodes. The handler is
                        // invoked so the choice is stored and applied.
                        if (string.IsNullOrEmpty(selNodeType))
                        {
                            nodeType.SelectedValue = "FIDER";
                            selNodeType = "FIDER";
                            nodeType_CbbChangeIndexEvent(nodeType, null);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // The uptime page is dropped when configuration turns it off.
                if (!Config.Instance.ShowUpTime && TC.Pages.Contains(tabUpTime))
                    TC.Pages.Remove(tabUpTime);

                isReportTabs = true;

                // The template-list button appears only when more than one USERS_TEMPL_LIST entry
                // exists. Otherwise the list is set to 0, which tabListSelect_CbbChangeIndexEvent
                // turns into an empty tab filter.
                btnSelTabList.Visible = dm.GetNumberNE("select count(*) from sp_list where denom='USERS_TEMPL_LIST'") > 1;
                btnSelTabList.Checked = Config.Instance.ViewFbtnSelTabListfChecked;
                tabListSelect.Visible = btnSelTabList.Visible && btnSelTabList.Checked;
                selTabList = "";
                if (!btnSelTabList.Visible)
                {
                    tabListSelect.SelectedValue = 0;
                }
                else
                {
                    tabListSelect.SelectedValue = Config.Instance.cbTabValue;
                }
                // In heat-only mode the tab list is not applied, so LoadReportFromDB does not run
                // from here.
                if (!Config.Instance.isHEATtabOnly)
                    tabListSelect_CbbChangeIndexEvent(tabListSelect, null);

                // Now that the page set is final, the active view is told the tree state.
                if (TC.SelectedPage.Tag != null && TC.SelectedPage.Tag is fBaseViewForm)
                    ((fBaseViewForm) TC.SelectedPage.Tag).TCTreeChanged();
                RefreshMenu(false);
                AdjustDt();
                // The node-type selector is offered only on the consumption page; on other pages
                // the type is reset to FIDER and applied.
                btnSelectLeaf.Visible = TC.SelectedPage == tabConsumption;
                btnSelectLeaf.Checked = Config.Instance.ViewFBtnSelectLeafChecked;
                nodeType.Visible = btnSelectLeaf.Visible && btnSelectLeaf.Checked;
                if (!btnSelectLeaf.Visible)
                {
                    nodeType.SelectedValue = "FIDER";
                    selNodeType = "FIDER";
                    nodeType_CbbChangeIndexEvent(nodeType, null);
                }


                #region установка параметров при открытии формы из окна просмотра журнала событий
                try
                {
                    globalC = Int32.Parse(MainVar.GetParamStr("GLOBAL_COUNT"));
                    globalC = globalC > 0 ? globalC : Int32.MaxValue;
                }
                catch (Exception)
                {
                    globalC = Int32.MaxValue;
                }

                // Runs after the saved state has been applied, so in fider-driven mode the
                // requested resource, page and fider take precedence over the saved ones.
                if (scrInfoView)
                {
                    resSelect.SelectedValue = fixEt;
                    resSelect_CbbChangeIndexMethod();
                    TC.SelectedIndex = scrNumTab;
                    // Tree nodes are named by t_conftree node ids, so the fider id is looked up as
                    // a FIDER node first.
                    var idfid = dm.GetNumberNE("select idnode from t_conftree where objref={0} and typedenom='FIDER' ", scrFid);
                    Tree.MWSchemeTree.ClearSelNodes();
                    SetSelectedNodes(Tree.MWSchemeTree, idfid.ToString());
                }
                #endregion

                // Saved position and size are applied only outside auto-load mode and only when
                // coordinates are non-negative and the size is at least 120 by 40.
                if (!MainW.isAutoLoadMode)
                {
                    if (Config.Instance.vfPoint.X >= 0 && Config.Instance.vfPoint.Y >= 0)
                        Location = Config.Instance.vfPoint;
                    if (Config.Instance.vfSize.Height >= 40 && Config.Instance.vfSize.Width >= 120)
                        Size = Config.Instance.vfSize;
                }
                if (WindowState != Config.Instance.vfFormState)
                    WindowState = Config.Instance.vfFormState;
            }
            catch (Exception ex)
            {
                // Any failure is reported in a dialog; the finally block still marks the form
                // loaded and resumes layout.
                Err.ShowError(CommonResource.cError, CommonResource.mFormInitError, ex.ToString());
            }
            finally
            {
                formloaded = true;
                noRefreshTree = false;
                ResumeLayout();
            }
        }

        /// <summary>
        /// Retargets an already open form to another resource, page, fider and day. It does at
        /// runtime what the four-argument constructor and ViewF_Load do when the form opens.
        /// </summary>
        public void ShowFF(byte et, int idfider, DateTime dt, int NumTab)
        {
            scrInfoView = true; // не сохранять никаких параметров на этой форме
            fixEt = et; //постоянный тип энергии, чтобы работало fix дат, эти параметры аналогичны
            scrFid = idfider; //точка учетра, для открытия
            scrNumTab = NumTab; //вкладка на схеме для открытия
            scrDt = dt; //период для заполнения
            resSelect.SelectedValue = fixEt;
            resSelect_CbbChangeIndexMethod();
            TC.SelectedIndex = scrNumTab;
            var idfid = dm.GetNumberNE("select idnode from t_conftree where objref={0} and typedenom='FIDER' ", scrFid);
            // Only the tree's current node is deselected here, whereas ViewF_Load clears the whole
            // selection before selecting.
            Tree.MWSchemeTree.DeselectNode(Tree.MWSchemeTree.SelectedNode);
            isFoundNode = false;
            SetSelectedNodes(Tree.MWSchemeTree, idfid.ToString());
            // If the fider is not in the loaded tree, the tree is reloaded once and the selection
            // is attempted again; no further retry follows.
            if (!isFoundNode)
            {
                RefreshFiderTree();
                SetSelectedNodes(Tree.MWSchemeTree, idfid.ToString());
            }
            fixType = 0;
            fixM1 = scrDt.Month;
            fixM2 = scrDt.Month;
            fixD1 = scrDt.Day;
            fixD2 = scrDt.Day;
            fixY1 = scrDt.Year;
            fixY2 = scrDt.Year;
            fixH1 = 0;
            fixH2 = 0;
            fixMM1 = 0;
            fixMM2 = 0;
            // Updates control enablement and calls the active view's AdjustDt after the period
            // fields have changed.
            AdjustDt();
        }

        /// <summary>
        /// Saved splitter widths of 25 or less are ignored, and the designer width stays in place.
        /// </summary>
        private void ViewForm_Shown(object sender, EventArgs e)
        {
            if (Config.Instance.vfTreeWidth > 25)
                split1.SplitterDistance = Config.Instance.vfTreeWidth;
        }

        /// <summary>
        /// Saves window geometry, selector and button states, selections, sort order and the fixed
        /// period to Config.Instance. It then closes every embedded view and updates the main
        /// window's menu.
        /// </summary>
        private void ViewF_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.Instance.useMW = MainVar.useMW;
            Config.Instance.vfTreeWidth = split1.SplitterDistance;
            // When the form is maximized or minimized, RestoreBounds holds its normal-state
            // bounds, so those are stored instead of the current size.
            if (WindowState != FormWindowState.Normal)
            {
                Config.Instance.vfSize = RestoreBounds.Size;
                Config.Instance.vfPoint = RestoreBounds.Location;
            }
            else
            {
                Config.Instance.vfSize = Size;
                Config.Instance.vfPoint = Location;
            }
            Config.Instance.vfFormState = WindowState;
            // In fider-driven mode the forced resource is not saved, so the user's own choice
            // survives.
            if (!scrInfoView)
                Config.Instance.cbResValue = resSelect.SelectedValue;
            // An int.MinValue scheme value is not stored, which keeps the previously saved scheme.
            if (schemeSelect.SelectedValue != int.MinValue)
                Config.Instance.cbTreeValue = schemeSelect.SelectedValue;
            Config.Instance.ViewFBtResChecked = BtRes.Checked;
            Config.Instance.ViewFBtTreeChecked = BtTree.Checked;
            Config.Instance.ViewFBtFindeChecked = BtFinde.Checked;
            Config.Instance.ViewFBtFilterChecked = BtFilter.Checked;
            Config.Instance.ViewFBtShowGroupFindeChecked = BtShowGroupFinde.Checked;
            Config.Instance.ViewFBtnSelectLeafChecked = btnSelectLeaf.Checked;
            Config.Instance.ViewFTCTreeSelectedIndex = TCTree.SelectedIndex;
            // In fider-driven mode the main page and fider selection are not saved; the group
            // selection below is saved in every case.
            if (!scrInfoView)
            {
                Config.Instance.ViewFTCMainSelectedIndex = TC.SelectedIndex;
                Config.Instance.ViewFTCSelectedFiders = GetSelectedNodes(Tree.MWSchemeTree);
            }
            Config.Instance.ViewFTCSelectedGroups = GetSelectedNodes(TreeGroup);
            Config.Instance.ViewFSelectLeafValue = selNodeType;
            Config.Instance.ViewFormTreeSortOrder = (int)tsOrder;

            // The fixed period is written only when fixDT is on and the form was opened normally,
            // mirroring how ViewF_Load restores it.
            if (Config.Instance.fixDT && !scrInfoView)
            {
                Config.Instance.fixPeriod = fixType;
                Config.Instance.fixM1 = fixM1;
                Config.Instance.fixM2 = fixM2;
                Config.Instance.fixD1 = fixD1;
                Config.Instance.fixD2 = fixD2;
                Config.Instance.fixY1 = fixY1;
                Config.Instance.fixY2 = fixY2;
                Config.Instance.fixTimeH1 = fixH1;
                Config.Instance.fixTimeH2 = fixH2;
                Config.Instance.fixTimeM1 = fixMM1;
                Config.Instance.fixTimeM2 = fixMM2;
            }
            Config.Instance.Save();
            // Each page's view is closed in turn; an exception while closing one is swallowed so
            // the remaining pages are still handled.
            foreach (KryptonPage page in TC.Pages)
            {
                if (page.Tag != null)
                    try
                    {
                        (page.Tag as fBaseViewForm).Close();
                    }
                    catch
                    {
                    }
            }
            // RefreshMenu(true) disables the shared menu items only when no other ViewForm
            // remains.
            MainForm.mnLegend.Enabled = false;
            MainForm.RefreshMenu();
            RefreshMenu(true);
        }

        /// <summary>
        /// Registers this form as the main window's active MDI child and enables the menu items for
        /// it.
        /// </summary>
        private void ViewF_Activated(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ((MainW)ParentForm).MDIActiveForm = this;

            RefreshMenu(false);
        }

        #region Фильтрация
        /// <summary>
        /// Toggles the filter header between 22 and 52 pixels; any height other than 22 goes to 22.
        /// </summary>
        private void BTShowFilter_Click(object sender, EventArgs e)
        {
            if (HGFilter.Height == 22)
                HGFilter.Height = 52;
            else
                HGFilter.Height = 22;
        }

        /// <summary>
        /// Each toolbar check button shows or hides the panel it controls. Their states are saved
        /// in ViewF_FormClosed and restored in ViewF_Load.
        /// </summary>
        private void BtRes_CheckedChanged(object sender, EventArgs e)
        {
            resSelect.Visible = BtRes.Checked;
        }

        private void BtTree_CheckedChanged(object sender, EventArgs e)
        {
            schemeSelect.Visible = BtTree.Checked;
        }

        private void BtFinde_CheckedChanged(object sender, EventArgs e)
        {
            trfFiders.Visible = BtFinde.Checked;
        }

        private void BtShowGroupFinde_CheckedChanged(object sender, EventArgs e)
        {
            trfGroups.Visible = BtShowGroupFinde.Checked;
        }
        private void BtFilter_CheckedChanged(object sender, EventArgs e)
        {
            HGFilter.Visible = BtFilter.Checked;
        }

        private static bool FindNode(MWTreeView Tree, TreeNode Node, string FindText)
        {
            if (Node == null)
                return false;
            foreach (TreeNode n in Node.Nodes)
            {
                if (n.Text.ToUpper().Contains(FindText.ToUpper()))
                {
                    Tree.ClearSelNodes();
                    Tree.SelectNode(n, true);
                    return true;
                }
                if (FindNode(Tree, n, FindText))
                    return true;
            }
            return false;
        }
        #endregion

        #region выбор дерева и энергии
        /// <summary>
        /// The group page is index 1. When ViewF_Load removed that page only index 0 exists, so
        /// this stays false.
        /// </summary>
        public bool IsGroupSelected => TCTree.SelectedIndex == 1;

        /// <summary>
        /// Chooses the group's fiders or the scheme selection according to the active tree. It then
        /// returns true if any of three dm.Exists probes succeeds: a formula member tied to a
        /// t_loss formula, a FIDER node whose LOSS_FORMULA parameter is not '0', or a CALCDATA node
        /// among the ids. The || operators stop at the first true probe.
        /// </summary>
        public bool IsFidersWithLoss
        {
            get
            {
                var fiders = IsGroupSelected ? GetSelectedGroupFiders() : GetSelectedFiders();
                var question1 = $"SELECT 1 FROM t_formula_member WHERE idfiders in ({fiders}) " +
                                "AND idmission = 0 AND idformula in (SELECT idformula FROM t_loss)";
                var question2 = $"select 1 from t_conftree t " +
                                "join t_nodeparam p on t.idnode=p.idnode " +
                                $"where t.objref in ({fiders}) and t.typedenom='FIDER' and paramdenom='LOSS_FORMULA' and paramval <> '0'";
                var question3 = "SELECT 1 FROM t_conftree t " +
                                "left join t_nodeparam p on t.idnode=p.idnode and paramdenom='USE_LOSS' and paramval='1' " +
                                $"where typedenom='CALCDATA' and objref in ({fiders})";
                return dm.Exists(question1) || dm.Exists(question2) || dm.Exists(question3);
            }
        }

        public bool IsCalcData => false;

        /// <summary>
        /// An empty fider string returns false without a query. Otherwise it probes the selected
        /// fiders for idtypefider -2, the type that doEdit's LINK branch edits as calculated data.
        /// </summary>
        public bool IsCalcDataHtml
        {
            get
            {
                var fiders = GetSelectedFiders();
                if (string.IsNullOrEmpty(fiders))
                    return false;
                return dm.Exists($"SELECT 1 FROM t_fiders WHERE idfiders IN ({fiders}) AND idtypefider=-2");
            }
        }

        /// <summary>
        /// An empty fider string returns false. Otherwise the probe looks for any selected fider
        /// with etype 1 or idtypefider -2.
        /// </summary>
        public bool IsElectroFiders
        {
            get
            {
                var fiders = GetSelectedFiders();
                if (string.IsNullOrEmpty(fiders))
                    return false;
                return dm.Exists("SELECT 1 FROM t_fiders WHERE idfiders IN ({0}) AND (etype=1 OR idtypefider=-2)", fiders);
            }
        }

        /// <summary>
        /// Refreshes only the active page's view, and only if that view has been created.
        /// </summary>
        public void RefreshView()
        {
            if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm) TC.SelectedPage.Tag).RefreshData();
        }

        /// <summary>
        /// Collects the active ports that sit above the selected fiders in t_reqtree and opens a
        /// RemoteRequester MDI child for them. If no active port is found, nothing opens. It reads
        /// curSelFiders directly rather than calling GetSelectedFiders, so it uses the string that
        /// was last built.
        /// </summary>
        public void RemoteReq()
        {
            var ports = new List<int>();
            var fiders = new List<int>();
            var ds = new DataSet();
            dm.ExecQry(ds, "ports", "select distinct t.objref from t_reqtree t, t_ports  p where t.typenode = 'PORT' \r\n" +
                                  "and t.idnode in (select distinct parentref from t_reqtree where typenode = 'FIDER' and objref in ({0})) \r\n" +
                                  "and t.objref = p.idports and p.active = 1"
                , curSelFiders);
            foreach (DataRow t in ds.Tables["ports"].Rows)
            {
                ports.Add(int.Parse(t[0].ToString()));
            }

            if (ports.Count == 0)
                return;
            // The same id string becomes the integer list passed to the requester; for example
            // "12,40" gives 12 and 40.
            fiders = curSelFiders.Split(',').Select(x => int.Parse(x)).ToList();
            try
            {
                var f = new RemoteRequester(ports, fiders);
                f.MdiParent = MainVar.mainForm;
                f.Tag = "RR";
                f.Show();
            }
            catch (Exception ex)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mFormInitError, ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Функция показывает кол-во запрашиваемых записей
        /// </summary>
        /// <param name="selFider"></param>
        /// <param name="selDr"></param>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        public int getRecCount(string selFider, string selDr, DateTime dt1, DateTime dt2)
        {
            // Estimates the count as fiders × selDr entries × days. A reversed range gives 0, "-1"
            // counts as zero fiders, and a range running past now is cut off at now. Example:
            // selFider "5,8,9", selDr "a,b" and a range covering three calendar days give 3 × 2 ×
            // 3 = 18.
            var t1 = 0;
            var t2 = 0;
            var t4 = 0;
            DateTime curdt = DateTime.Now;

            if (dt1 > dt2)
                return 0;

            t1 = selFider == "-1" ? 0 : selFider.Split(',').Count();
            t2 = selDr.Split(',').Count();

            //условие запроса с обрезкой будущих дат
            if (dt2 > curdt && dt1 < curdt)
                dt2 = curdt;

            // Only dates are compared, so times of day are ignored; the +1 counts both end days.
            t4 = Math.Abs((dt2.Date - dt1.Date).Days + 1);
            t1 = t1 * t2 * t4;
            return t1;
        }

        /// <summary>
        /// With is_close false it enables the main window's print, refresh and timed refresh items,
        /// and enables export only when the active view is in text mode. With is_close true it
        /// counts the ViewForm children and disables these items, the timer and the report item
        /// only when the count is one. An early return happens when there is no parent MDI form.
        /// </summary>
        private void RefreshMenu(bool is_close)
        {
            var mw = (MainW) ParentForm;

            if (mw == null)
                return;

            if (!is_close)
            {
                mw.mnToExcel.Enabled = GetIsTxtMode();
                mw.mnPrint.Enabled = true;
                mw.mnRefresh.Enabled = true;
                mw.mnTimeRefresh.Enabled = true;
                mw.mnCreateReport.Enabled = false;
            }
            else
            {
                var ff = 0;
                foreach (Form f in mw.MdiChildren)
                    if (f is ViewForm)
                        ff++;
                if (ff == 1)
                {
                    mw.mnRefresh.Enabled = false;
                    mw.mnTimeRefresh.Enabled = false;
                    mw.mnTimeRefresh.Checked = false;
                    mw.mnPrint.Enabled = false;
                    mw.mnToExcel.Enabled = false;
                    mw.RefreshTimer.Enabled = false;
                    mw.mnCreateReport.Enabled = false;
                }
            }
            mw.RefreshMenu();
        }

        #region выбор энергии и заполнение списка схем
        private void resSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            resSelect_CbbChangeIndexMethod();
        }

        /// <summary>
        /// int.MinValue, meaning no selection, is ignored, and an unchanged type does nothing.
        /// Otherwise the reports and heat pages are re-added at the end for the types that use
        /// them, and MainVar.useMW is cleared for any type other than 1. The scheme list and tree
        /// are reloaded with scheme 0, the selection is dropped, every created view receives
        /// OnETypeChange, and the active view is updated.
        /// </summary>
        private void resSelect_CbbChangeIndexMethod()
        {
			if (resSelect.SelectedValue == int.MinValue) 
				return;
            byte tt = EType;
            EType = Convert.ToByte(resSelect.SelectedValue);

            if (tt != EType)
            {
                //закрытие формы отчет для газа
                if (TC.Pages.Any(x => x == tabReports))
                    TC.Pages.Remove(tabReports);
                if (EType == 3 || EType == 4 || EType == 5)
                    TC.Pages.Insert(TC.Pages.Count, tabReports);
                //закрытие формы отчет для воды
                if (TC.Pages.Contains(tabQuality_heat))
                    TC.Pages.Remove(tabQuality_heat);
                if (EType == 4)
                    TC.Pages.Insert(TC.Pages.Count, tabQuality_heat);

                if (EType != 1)
                    MainVar.useMW = false;
                RefreshSchemesList(false);
				// With SelNodes null, GetSelectedFiders returns "-1" until something is selected
				// again; RefreshFiderTree has already marked the cache stale.
				Tree.MWSchemeTree.SelNodes = null;
                foreach (KryptonPage t in TC.Pages)
                    if (t.Tag is fBaseViewForm)
                        (t.Tag as fBaseViewForm).OnETypeChange();

                if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null)
                {
                    ((fBaseViewForm)TC.SelectedPage.Tag).TCTreeChanged();
                    ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
                }
                // The first page is labelled production for types 2 and 7 and consumption
                // otherwise, but only while more than one page exists.
                if (TC.Pages.Count > 1)
                    TC.Pages[0].Text = EType == 2 || EType == 7 ? 
                        CommonResource.lblProducing :
                        CommonResource.tabConsumption; 
            }
        }

        /// <summary>
        /// Returns the heat-only configuration flag. When the flag is set and EType is 4, TC is
        /// emptied and left with just the heat page. Callers use the return value to skip their own
        /// page additions.
        /// </summary>
        private bool TabsForKE()
        {
            if (Config.Instance.isHEATtabOnly && (EType == 4))
            {
                TC.Pages.Clear();
                if (!TC.Pages.Contains(tabQuality_heat))
                    TC.Pages.Insert(0, tabQuality_heat);
            }
            return Config.Instance.isHEATtabOnly;
        }
        /// <summary>
        /// Reloads the scheme list for the current resource. With chooseValue true and saveWins on,
        /// the saved scheme is restored; with false, scheme 0 is chosen. BtTree is then synced to
        /// the list's visibility and the tree is reloaded, unless noRefreshTree blocks it.
        /// </summary>
        private void RefreshSchemesList(bool chooseValue)
        {
            schemeSelect.LoadSchemes(resSelect.SelectedValue);
            if (Config.Instance.saveWins && chooseValue)
                schemeSelect.SelectedValue = Config.Instance.cbTreeValue;
            if (!chooseValue)
                schemeSelect.SelectedValue = 0;
            BtTree.Checked = schemeSelect.Visible;
            RefreshFiderTree();
        }
        #endregion

        private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // Changes are ignored before loading ends, and also while no real scheme is chosen: a
            // negative index, or index 0 with empty text. The tree reloads only for a choice the
            // user committed, but the caption and the active view are updated in both cases.
            if (!formloaded) return;
            if (schemeSelect.SelectedIndex < 0 || schemeSelect.SelectedIndex == 0 && schemeSelect.SelectedText == "") return;
            if (schemeSelect.SelectionChangeCommitted) RefreshFiderTree();
            Text = $"{TitleStr} ({CommonResource.cScheme}: {schemeSelect.SelectedText})";
            if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
        }

        /// <summary>
        /// With FIDER chosen every node counts as a leaf; otherwise only nodes whose TypeDenom
        /// equals the chosen type do.
        /// </summary>
        private bool IsLeafNode(ViewTreeNode node)
        {
            if (nodeType.SelectedValue == "FIDER")
                return true;
            return node.TypeDenom == nodeType.SelectedValue;
        }

        /// <summary>
        /// Walks the tree bottom-up and records in nodeFiders each node of the chosen type that has
        /// no recorded node below it. It returns true only when nothing in the list or below it was
        /// recorded, so the ancestors of a match are skipped even when they have the same type.
        /// Example with type GROUP: for GROUP A &gt; GROUP B &gt; fiders, only B is recorded. An
        /// empty list returns true, and ContainsKey stops a node from being added twice.
        /// </summary>
        private bool GetNeedNodes(List<ViewTreeNode> nodes)
        {
            var result1 = true;
            if (nodes.Count == 0)
                return result1;
            foreach (var n in nodes)
            {
                var result2 = GetNeedNodes(n.Nodes.Cast<ViewTreeNode>().ToList());
                if (result2)
                {
                    if (IsLeafNode(n))
                    {
                        if (!nodeFiders.ContainsKey(n))
                            nodeFiders.Add(n, LoadViewTree.GetSelectedFiders(n));
                        result1 = false;
                    }
                }
                else
                    result1 = false;
            }
            return result1;
        }

        private bool GetNeedNodes2(List<ViewTreeNode> nodes)
        {
            var result1 = true;
            if (nodes.Count == 0)
                return result1;
            foreach (var n in nodes)
            {
                var result2 = GetNeedNodes2(n.Nodes.Cast<ViewTreeNode>().ToList());
                if (result2)
                {
                }
                else
                    result1 = false;
            }
            return result1;
        }

        #region функции для схем и групп
        /// <summary>
        /// Reloads the scheme tree for the current resource and scheme filter. A resource change,
        /// or the first filter on an unfiltered tree, first clears the nodes, TreeData's expanded
        /// list and cached dataset, and the found-node marker; a resource change also leaves filter
        /// mode. After loading, nodeFiders, the snapshot and the active filter are reset, so a user
        /// filter does not survive a reload.
        /// </summary>
        private void RefreshFiderTree()
        {
            if (noRefreshTree)
                return;
            // The code treats an empty filter string as the unfiltered case when it decides
            // whether to clear the tree and force a full refresh.
            string filter = MainVar.GetFilterSQL(schemeSelect.SelectedValue, dm);
            Tree.SelNodes.Clear();
            if (Tree.Param.eType != EType || (Tree.Param.sqlFiders == "" && filter != ""))
            {
                Tree.SchemeTree.Nodes.Clear();
                TreeData.ArmExpandedList.Clear();
                TreeData.ArmDS = null;
                Tree.Param.findNode = "0";

                if (Tree.OnFilterMode && Tree.Param.eType != EType)
                {
                    Tree.OnFilterMode = false;
                    Tree.Param.filterNodes = "";
                }
            }
            Tree.Param.eType = EType;
            Tree.Param.sort = TreeControl.ToTreeSort(sortBtn.SortOrder);
            tsOrder = TreeControl.ToTreeSort(Tree.ShowFilter ? Tree.sortBtn.SortOrder : sortBtn.SortOrder);
            Tree.Param.sqlFiders = filter;
            // A non-empty filter forces a full refresh for this load, and the flag is set back to
            // false afterwards.
            if (!Tree.Param.fullRefresh)
                Tree.Param.fullRefresh = !string.IsNullOrEmpty(filter);
            // Filter mode is off while the tree loads, then turned on only when speed-tree mode is
            // enabled and a filter applies.
            Tree.OnFilterMode = false;
            LoadArmTree2.LoadTree(Tree.Param);
            Tree.OnFilterMode = MainVar.UseSpeedTree && !string.IsNullOrEmpty(filter);
            Tree.Param.fullRefresh = false;
            nodeFiders.Clear();
            copyTree = null;
            TreeFlt = null;
            // When a node type other than FIDER is chosen, nodeFiders is rebuilt from the freshly
            // loaded nodes.
            if (selNodeType != "FIDER" && selNodeType != null)
            {
                GetNeedNodes(Tree.MWSchemeTree.Nodes.Cast<ViewTreeNode>().ToList());
            }
            selFiderNodesChanged = true;
        }

        /// <summary>
        /// Loads the group tree. Users with useEcRole pass their GrpList; everyone else passes "0".
        /// The selection is cleared first and the group cache is marked stale.
        /// </summary>
        private void RefreshGroupTree()
        {
            var conformity = true;
            string sqlGrList = "0";
            if (MainVar.UserInfo.useEcRole)
                sqlGrList = MainVar.UserInfo.GrpList;
            TreeGroup.SelNodes.Clear();
            LoadGroupTree.LoadTree(TreeGroup, dm, MainVar.ilConfTree, null, conformity, sqlGrList, "0");
            selGroupNodesChanged = true;
        }

        /// <summary>
        /// Returns the cached string unless the dirty flag is set. Otherwise it joins
        /// LoadViewTree.GetSelectedFiders for each selected node, skips empty results and strips
        /// the leading comma: nodes that give "3,4" and "9" produce "3,4,9". No ids gives "-1", and
        /// ids repeated across nodes are not removed.
        /// </summary>
        public string GetSelectedFiders()
        {
            if (!selFiderNodesChanged)
                return curSelFiders;
            if (Tree.MWSchemeTree.SelNodes == null)
            {
                curSelFiders = "-1";
                selFiderNodesChanged = false;
                return curSelFiders;
            }
            var t1 = "";
            var t2 = new ArrayList();
            curSelFiders = "";
            foreach (MWTreeNodeWrapper n in Tree.MWSchemeTree.SelNodes.Values)
            {
                var nn = LoadViewTree.GetSelectedFiders((ViewTreeNode)n.Node);
                if (nn != "") t2.Add(nn);
            }
            for (var i = 0; i < t2.Count; i++)
                t1 += "," + t2[i];
            if (t1 == "")
                curSelFiders = "-1";
            else
                curSelFiders = t1.Substring(1, (t1.Length - 1));
            selFiderNodesChanged = false;
            return curSelFiders;
        }

        /// <summary>
        /// Merges LoadViewTree.GetSelectedLinks for every selected node into one dictionary,
        /// keeping the first value for a repeated key. It returns null rather than an empty
        /// dictionary when SelNodes is null, and the result is not cached.
        /// </summary>
        public Dictionary<int, string> GetSelectedLinks()
        {
            if (Tree.MWSchemeTree.SelNodes == null)
            {
                return null;
            }
            Dictionary<int, string> result = new Dictionary<int, string>();
            Dictionary<int, string> sel = new Dictionary<int, string>();
            foreach (MWTreeNodeWrapper n in Tree.MWSchemeTree.SelNodes.Values)
            {
                Dictionary<int, string> dict = LoadViewTree.GetSelectedLinks((ViewTreeNode)n.Node); 
                foreach(KeyValuePair<int,string> pair in dict)
                {
                    if (!result.ContainsKey(pair.Key))
                        result.Add(pair.Key, pair.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds curSelGroups and curSelGroupFiders according to the type of the focused
        /// group-tree node, then clears the dirty flag. FIDER takes the parent's name as the group
        /// and the selected fiders' ids, or "0" if there are none. GROUP takes every selected group
        /// and the fiders directly under each one. GROUPLEVEL takes its groups from LoadGroupTree
        /// and its fiders from gr_sostav. Any other type leaves both strings as they were.
        /// </summary>
        public string GetSelectedGroup()
        {
            if (!selGroupNodesChanged)
                return curSelGroups;
            if (TreeGroup.SelectedNode == null)
            {
                curSelGroups = "-1";
                curSelGroupFiders = "-1";
                selGroupNodesChanged = false;
                return curSelGroups;
            }

            //точки учёта
            if (((GroupTreeNode)TreeGroup.SelectedNode).NodeType == "FIDER")
            {
                curSelGroups = TreeGroup.SelectedNode.Parent.Name;
                curSelGroupFiders = "";
                var t4 = "";
                foreach (MWTreeNodeWrapper w in TreeGroup.SelNodes.Values)
                {
                    var fn = (GroupTreeNode)w.Node;
                    // t4 starts empty and becomes a comma after the first id, so fiders 5 and 7
                    // give "5,7".
                    curSelGroupFiders += t4 + fn.idFider;
                    t4 = ",";
                }
                if (string.IsNullOrEmpty(curSelGroupFiders)) curSelGroupFiders = "0";
            }
            //группы
            if (((GroupTreeNode)TreeGroup.SelectedNode).NodeType == "GROUP")
            {
                curSelGroups = "";
                var t3 = "";
                curSelGroupFiders = "";
                var t4 = "";
                foreach (MWTreeNodeWrapper w in TreeGroup.SelNodes.Values)
                {
                    curSelGroups += t3 + w.Node.Name;
                    t3 = ",";
                    foreach (GroupTreeNode n in w.Node.Nodes)
                    {
                        curSelGroupFiders += t4 + n.idFider;
                        t4 = ",";
                    }
                }
                if (curSelGroupFiders == "") curSelGroupFiders = "-1";
                if (curSelGroups == "") curSelGroups = "-1";
            }
            //дерево разным цветом
            if (((GroupTreeNode)TreeGroup.SelectedNode).NodeType == "GROUPLEVEL")
            {
                curSelGroups = LoadGroupTree.GetSelectedGroup((GroupTreeNode)TreeGroup.SelectedNode);
                if (curSelGroups == "")
                {
                    curSelGroups = "-1";
                    curSelGroupFiders = "-1";
                }
                else
                {
                    var ds1 = new DataSet();
                    // The group by returns each fider once, even when it belongs to several of the
                    // chosen groups.
                    dm.ExecQry(ds1, "fiders", "select idFiders from gr_sostav where idGr in ({0}) group by idFiders"
                        , curSelGroups);
                    curSelGroupFiders = "";
                    var t4 = "";
                    foreach (DataRow dr in ds1.Tables["fiders"].Rows)
                    {
                        curSelGroupFiders += t4 + dr["idFiders"];
                        t4 = ",";
                    }
                    if (curSelGroupFiders == "") curSelGroupFiders = "-1";
                }
            }
            selGroupNodesChanged = false;
            return curSelGroups;
        }

        /// <summary>
        /// Turns a tree selection into the string stored in Config. For the scheme tree, or a group
        /// tree focused on a fider, it joins all selected node names with commas; for a group tree
        /// focused on anything else it returns only the focused node's name. With nothing focused
        /// it returns an empty string.
        /// </summary>
        public string GetSelectedNodes(MWTreeView tree)
        {
            var sb = new System.Text.StringBuilder();

            if (tree.SelectedNode == null)
                return string.Empty;

            if (tree == Tree.MWSchemeTree || ((GroupTreeNode)tree.SelectedNode).NodeType == "FIDER")
            {
                foreach (MWTreeNodeWrapper selNode in tree.SelNodes.Values)
                {
                    sb.AppendFormat("{0},", selNode.Node.Name);
                }
            }
            else
            {
                sb.Append(tree.SelectedNode.Name);
            }
            return sb.ToString().TrimEnd(',');
        }

        //выделение сохранённых узлов
        private void SetSelectedNodes(MWTreeView tree, string selectedNodes)
        {
            // Splits the saved list, dropping empty entries, and searches from every root for
            // nodes with a matching Name. isFoundNode starts false and turns true on the first
            // match.
            isFoundNode = false;
            if (string.IsNullOrEmpty(selectedNodes))
                return;
            var ids = new List<string>();
            foreach (var id in selectedNodes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                ids.Add(id);
            foreach (TreeNode node in tree.Nodes)
                SelectNodes(node, ids);
        }

        /// <summary>
        /// A match is added to the multi-selection without replacing earlier picks, and its subtree
        /// is not searched, so the children of a matched node are not selected with it.
        /// </summary>
        private void SelectNodes(TreeNode node, List<string> selectedNodes)
        {
            if (selectedNodes.Contains(node.Name))
            {
                ((MWTreeView)node.TreeView).SelectNode(node, true);
                isFoundNode = true;
                return;
            }
            foreach (TreeNode n in node.Nodes)
                SelectNodes(n, selectedNodes);
        }

        public string GetSelectedGroupFiders()
        {
            // curSelGroupFiders is filled only as a side effect of GetSelectedGroup, so a stale
            // cache is rebuilt first.
            if (selGroupNodesChanged) GetSelectedGroup();
            return curSelGroupFiders;
        }

		public string GetSelectedFiderLinkNodes(TreeNode node)
		{
			// Appends "," plus the name of every descendant of node to curSelNodes in pre-order,
			// recursing through the same field. A null node resets the field to "-1". The field is
			// not reset on entry: starting from "-1", a node with children 10 and 11 gives
			// "-1,10,11".
			var t3 = ",";
			if (node == null)
			{
				curSelNodes = "-1";
				return curSelNodes;
			}

			if (node != null)
			{
				foreach (TreeNode n in node.Nodes)
				{
					curSelNodes += t3 + n.Name;
					GetSelectedFiderLinkNodes(n);
				}
			}
			return curSelNodes;
		}

        public string GetSelectedTreeObjectsName()
        {
            return ""; 
        }

        public int getEType()
        {
            return EType;
        }
        #endregion

        #region события дерева схем
        /// <summary>
        /// Handles both single and multi-selection changes in the scheme tree. It marks the fider
        /// cache stale, notifies the active view, resets curSelNodes and refreshes tsOrder. It then
        /// reruns the page-change logic, which refreshes the active view through CreateTab.
        /// </summary>
        private void TreeFider_AfterSelNodeChanged(object sender, EventArgs e)
        {
            selFiderNodesChanged = true;
            if (TC.SelectedPage != null && TC.SelectedPage.Tag != null)
                (TC.SelectedPage.Tag as fBaseViewForm)?.TCTreeChanged();
            curSelNodes = "-1";
            tsOrder = TreeControl.ToTreeSort(Tree.ShowFilter ? Tree.sortBtn.SortOrder : sortBtn.SortOrder);
            TC_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Flags that the selection affects drawing. The chained assignment enables refresh, timed
        /// refresh, print and export only when the active tree has a selected node.
        /// </summary>
        private void TreeFider_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeAffectedNeedRedrawFlag = true;
            ToolStripMenuItem mPrint = MainForm.mnPrint;
            ToolStripMenuItem mExcel = MainForm.mnToExcel;
            var notNull = MainForm.mnRefresh.Enabled = MainForm.mnTimeRefresh.Enabled =
                    (TCTree.SelectedIndex == 0 ? Tree.MWSchemeTree : (MWTreeView)TreeGroup).SelNode != null;
            mPrint.Enabled = mExcel.Enabled = notNull;
        }

        /// <summary>
        /// Set by both trees' selection handlers; this form does not clear it.
        /// </summary>
        public bool TreeAffectedNeedRedrawFlag;

        /// <summary>
        /// Mirrors whether Alt was held at the last key event on the scheme tree.
        /// TreeFider_MouseMove shows hints only while it is set.
        /// </summary>
        private bool pressAlt = false;

        private void TreeFider_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// While Alt is held and the cursor is over the focused FIDER node, it queries
        /// fgetFiderInfo for that node's IdReal and shows the result as the node hint. A failed or
        /// null lookup clears pressAlt, which stops hints until a key event reports Alt again. The
        /// hint is reassigned only when its text differs.
        /// </summary>
        private void TreeFider_MouseMove(object sender, MouseEventArgs e)
        {
            if (pressAlt)
            {
                var n0 = (ViewTreeNode)Tree.MWSchemeTree.GetNodeAt(e.X, e.Y);
                var n1 = (ViewTreeNode)Tree.MWSchemeTree.SelectedNode;
                if (n1 == null || n0 != n1 || n1.TypeDenom != "FIDER")
                    return;
                var idfider = n1.IdReal;
                object o = null;
                try
                {
                    o = dm.GetObjectEx(MainVar.MakeFuncSQL("fgetFiderInfo", idfider.ToString()));
                }
                catch
                {
                }
                if (o == null)
                {
                    pressAlt = false;
                    return;
                }
                if (Tree.NodeHintText != o.ToString())
                    Tree.NodeHintText = o.ToString();
            }
        }

        private void TreeFider_KeyDown(object sender, KeyEventArgs e)
        {
            pressAlt = e.Alt;
        }

        private void TreeFider_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Alt clears any hint that is showing.
            pressAlt = e.Alt;
            if (!pressAlt)
                Tree.NodeHintText = "";
        }
        #endregion

        #region события дерева групп
        private void TreeGroup_AfterSelNodeChanged(object sender, EventArgs e)
        {
            // Both group-tree selection events only mark the group cache stale; GetSelectedGroup
            // rebuilds it on demand.
            selGroupNodesChanged = true;
        }

        private void TreeGroup_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reruns the page handling so the active view sees the new group, remembers the node
            // type, and enables the refresh, print and export items. Unlike TreeFider_AfterSelect
            // it checks SelectedNode rather than SelNode.
            TreeAffectedNeedRedrawFlag = true;
            TC_SelectedIndexChanged(null, null);
            curNodeType = ((GroupTreeNode)e.Node).NodeType;
            ToolStripMenuItem mPrint = MainForm.mnPrint;
            ToolStripMenuItem mExcel = MainForm.mnToExcel;
            var notNull = MainForm.mnRefresh.Enabled = MainForm.mnTimeRefresh.Enabled =
                (TCTree.SelectedIndex == 0 ? Tree.MWSchemeTree : (MWTreeView)TreeGroup).SelectedNode != null;
            mPrint.Enabled = mExcel.Enabled = notNull;
        }

        private void TreeGroup_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Keeps the multi-selection consistent before a node is added. A node that is neither
            // GROUP nor FIDER replaces the whole selection on its own.
            selGroupNodesChanged = true;
            curNodeType = ((GroupTreeNode)e.Node).NodeType;
            if(((GroupTreeNode)e.Node).NodeType != "GROUP" && ((GroupTreeNode)e.Node).NodeType != "FIDER")
            {
                TreeGroup.ClearSelNodes();
                TreeGroup.SelectNode(e.Node, false);
                return;
            }   
            if (TreeGroup.SelNodes != null)
            {
                // Up to Count passes are made, and each pass drops at most one entry from each
                // loop. The first loop drops a non-FIDER while a FIDER is being picked, or any
                // node with a different parent. The second loop drops a non-GROUP while a GROUP is
                // being picked. Example: with two fiders of group A selected, picking a fider of
                // group B removes both over two passes.
                var count = TreeGroup.SelNodes.Count;
                for (var i = 0; i < count; i++)
                {
                    foreach (var val in TreeGroup.SelNodes.Values)
                    {
                        if (curNodeType == "FIDER" && ((GroupTreeNode)((MWTreeNodeWrapper)val).Node).NodeType != "FIDER" ||
                                (val as MWTreeNodeWrapper).Node.Parent != e.Node.Parent)
                        {
                            MWTreeNodeWrapper.Deselect(val as MWTreeNodeWrapper);
                            TreeGroup.LowlightNode((val as MWTreeNodeWrapper).Node);
                            // Entries are keyed by the node's hash code. The break follows the
                            // removal because a Hashtable cannot change while it is being
                            // enumerated.
                            TreeGroup.SelNodes.Remove(((MWTreeNodeWrapper)val).Node.GetHashCode());
                            break;
                        }
                    }
                    foreach (var val in TreeGroup.SelNodes.Values)
                    {
                        if (curNodeType == "GROUP" && ((GroupTreeNode)((MWTreeNodeWrapper)val).Node).NodeType != "GROUP")
                        {
                            MWTreeNodeWrapper.Deselect(val as MWTreeNodeWrapper);
                            TreeGroup.LowlightNode((val as MWTreeNodeWrapper).Node);
                            TreeGroup.SelNodes.Remove(((MWTreeNodeWrapper)val).Node.GetHashCode());
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region перерисовка вкладок
        /// <summary>
        /// Maps the selected page by identity. Any other selected page, such as one added from the
        /// database, is NewReports, and no selection gives None.
        /// </summary>
        private UpperTabType GetTabIndex()
        {
            if (TC.SelectedPage == tabConsumption) return UpperTabType.Consumption;
            if (TC.SelectedPage == tabDailyGr) return UpperTabType.Daily;
            if (TC.SelectedPage == tabMeterage) return UpperTabType.Meterage;
            if (TC.SelectedPage == tabEventJournal) return UpperTabType.EventJournal;
            if (TC.SelectedPage == tabQuality) return UpperTabType.Quality;
            if (TC.SelectedPage == tabQuality_heat) return UpperTabType.Quality_heat;
            if (TC.SelectedPage == tabUpTime) return UpperTabType.UpTime;
            if (TC.SelectedPage == tabReports) return UpperTabType.Report;
            if (TC.SelectedIndex >= 0) return UpperTabType.NewReports;
            return UpperTabType.None;
        }

        /// <summary>
        /// Rebuilds the database-driven pages of tc. With t_report_tabs, every page not among the
        /// eight designer pages is removed, and the active tabs, limited to sWh ids when given, are
        /// appended in tab_sortnum order with tab_id as the page Name. When that result is null, or
        /// isReportTabs is false, one page per rep_report row with r_arm = 1 is added instead, and
        /// nothing is removed. Exceptions are swallowed.
        /// </summary>
        private void LoadReportFromDB(KryptonNavigator tc, string sWh)
        {
            //загружаем табы из базы
            if (sWh != "") sWh = $" and tab_id in ({sWh})";
            try
            {
                var dt = isReportTabs ? 
                    dm.ExecQryNE("SELECT * FROM t_report_tabs WHERE tab_active = 1 {0} ORDER BY tab_sortnum", sWh) : 
                    null;                
                if (dt == null)
                {
                    dt = dm.ExecQryNE("SELECT * FROM rep_report WHERE r_arm=1");
                    if (dt != null)
                        foreach (DataRow dr in dt.Rows)
                        {
                            var tabp = new KryptonPage(dr["r_name"].ToString());
                            tc.Pages.Add(tabp);
                        }
                }
                else
                {
                    // Pages are matched through a name-only copy, so tc.Pages is not modified
                    // while it is being enumerated.
                    var kn = new KryptonNavigator();
                    foreach (KryptonPage page in tc.Pages)
                    {
                        var tabp = new KryptonPage(page.Text);
                        tabp.Name = page.Name;
                        kn.Pages.Add(tabp);
                    }
                   
                    foreach (KryptonPage p in kn.Pages)
                    {
                        if (p.Name != "tabConsumption"
                            && p.Name != "tabMeterage"
                            && p.Name != "tabDailyGr"
                            && p.Name != "tabQuality"
                            && p.Name != "tabEventJournal"
                            && p.Name != "tabUpTime"
                            && p.Name != "tabReports"
                            && p.Name != "tabQuality_heat")
                        {
                            foreach (KryptonPage p1 in tc.Pages)
                            {
                                if (p.Name == p1.Name)
                                {
                                    tc.Pages.Remove(p1);
                                    break;
                                }
                            }
                        }
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        var tabp1 = new KryptonPage(dr["tab_name"].ToString());
                        tabp1.Name = dr["tab_id"].ToString();
                        tc.Pages.Add(tabp1);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the view for the selected page if it has none yet, then refreshes it. A bool Tag
        /// left by the designer is cleared first. A new view becomes a borderless, docked child of
        /// the page, is stored in Tag and shown. If no view could be made, the method returns
        /// before RefreshData.
        /// </summary>
        private void CreateTab(UpperTabType type, KryptonNavigator tc)
        {            
            if (tc.SelectedPage == null) return;
            //удалить tag, т.к. есть вкладки со статическим тагом
            if (tc.SelectedPage.Tag != null &&
                tc.SelectedPage.Tag is bool)
                tc.SelectedPage.Tag = null;
            fBaseViewForm f = (fBaseViewForm)tc.SelectedPage.Tag;
            if (f == null)
            {
                switch (type)
                {
                    case UpperTabType.Consumption:
                        f = new fViewConsumption(dm, ParentForm, this);
                        break;
                    case UpperTabType.Daily:
                        f = new fViewGr(dm, ParentForm, this);
                        break;
                    case UpperTabType.Meterage:
                        f = new fViewMeterage(dm, ParentForm, this);
                        break;
                    case UpperTabType.Quality:
                        f = new fViewEnergyParams(dm, ParentForm, this);
                        break;
                    case UpperTabType.Quality_heat:
                        f = new fViewEnergyParams_heat(dm, ParentForm, this);
                        break;
                    case UpperTabType.EventJournal:
                        f = new fViewEventJournal(dm, ParentForm, this);
                        break;
                    case UpperTabType.UpTime:
                        f = new fViewUpTime(dm, ParentForm, this);
                        break;
                    case UpperTabType.Report:
                        f = new fViewReport(dm, ParentForm, this);
                        break;
                    case UpperTabType.NewReports:
                        // NewReports pages are looked up in t_report_tabs by page Name, which
                        // gives fViewHtmlTable. Failing that, they are looked up in rep_report by
                        // page text, which gives ReportGrid. Heat-only mode skips them.
                        if (Config.Instance.isHEATtabOnly) return;
                        var dt = isReportTabs ? 
                            dm.ExecQryNE("SELECT * FROM t_report_tabs WHERE tab_id = {0}", tc.SelectedPage.Name) : 
                            null;
                        if (dt == null)
                        {
                            // Single quotes in the page text are doubled before the text is placed
                            // in the query string.
                            dt = dm.ExecQryNE("SELECT * FROM rep_report WHERE r_name='{0}'", (tc.SelectedPage.Text ?? string.Empty).Replace("'", "''"));
                            if (dt != null)
                                foreach (DataRow dr in dt.Rows)
                                {
                                    f = new ReportGrid(dm, int.Parse(dr["r_id"].ToString()), ParentForm, this);
                                    f.TopLevel = false;
                                    f.WindowState = FormWindowState.Normal;
                                    f.Dock = DockStyle.Fill;
                                    f.Parent = tc.SelectedPage;
                                    tc.SelectedPage.Tag = f;
                                    f.Show();
                                }
                        }
                        else if(dt.Rows.Count>0)
                        {
                            f = new fViewHtmlTable(dm, int.Parse(dt.Rows[0]["tab_id"].ToString()), ParentForm, this);
                        }
                        break;
                }

                if (f == null)
                    return;
                tc.SelectedPage.SuspendLayout();
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
                f.WindowState = FormWindowState.Normal;
                f.Dock = DockStyle.Fill;
                f.Parent = tc.SelectedPage;
                tc.SelectedPage.Tag = f;
                f.Show();
                tc.SelectedPage.ResumeLayout();
            }
            f.RefreshData();
        }

        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // Runs on page changes and is also called directly after tree selection changes. It
            // makes sure the page's view exists and is refreshed, calls its AdjustDt and
            // TCTreeChanged, and enables the legend only for the consumption, daily graph and
            // readings pages.
            if (TC.SelectedPage != null &&
                TC.SelectedPage.Tag is bool)
                TC.SelectedPage.Tag = null;
            CreateTab(GetTabIndex(), TC);
            if (TC.SelectedPage != null && TC.SelectedPage.Tag != null)
            {
                ((fBaseViewForm)TC.SelectedPage.Tag).AdjustDt();
                ((fBaseViewForm)TC.SelectedPage.Tag).TCTreeChanged();
                MainForm.mnLegend.Enabled = TC.SelectedPage == tabConsumption || TC.SelectedPage == tabDailyGr || TC.SelectedPage == tabMeterage;
                MainForm.RefreshMenu();
            }
            // The node-type selector is shown only on the consumption page when the database
            // version is 3.3.0 or later. On other pages the selector is set to FIDER; otherwise,
            // with saveWins on, the saved type is restored.
            btnSelectLeaf.Visible = (TC.SelectedPage == tabConsumption) && 
                !(MainVar.CompareVersion(MainVar.DB_VERS, "3.3.0") < 0);
            btnSelectLeaf.Checked = Config.Instance.ViewFBtnSelectLeafChecked;
            nodeType.Visible = btnSelectLeaf.Visible && btnSelectLeaf.Checked;
            if (!btnSelectLeaf.Visible && TC.SelectedPage != tabConsumption)
            {
                nodeType.SelectedValue = "FIDER";
            }
            else if (Config.Instance.saveWins)
            {
                nodeType.SelectedValue = Config.Instance.ViewFSelectLeafValue;
                selNodeType = Config.Instance.ViewFSelectLeafValue;
            }
        }

        /// <summary>
        /// Активна ли текущая вкладка формы представления
        /// </summary>
        /// <returns></returns>
        private bool GetIsTxtMode()
        {
            // False when the page has no view yet; otherwise the view's isTxtMode decides. This
            // controls the export menu and the choice between grid printing and print preview.
            return TC.SelectedPage.Tag != null && ((fBaseViewForm) TC.SelectedPage.Tag).isTxtMode();
        }
        #endregion

        #region Печать
        private void printToolStripButton_Click()
        {
            // In text mode, the grid pages print their grid, NewReports pages open a print preview
            // and the uptime page prints nothing. Outside text mode only the quality, daily and
            // consumption pages open a preview.
            if (GetIsTxtMode())
            {
                switch (GetTabIndex())
                {
                    case UpperTabType.Daily:
                    case UpperTabType.Consumption:
                    case UpperTabType.Meterage:
                    case UpperTabType.EventJournal:
                    case UpperTabType.Quality:
                    case UpperTabType.Report:
                        ((fBaseViewForm)TC.SelectedPage.Tag).doPrint_Grid();
                        break;
                    case UpperTabType.UpTime:
                        break;
                    case UpperTabType.NewReports:
                        ((fBaseViewForm)TC.SelectedPage.Tag).doPrintPreview();
                        break;
                }
            }
            else
            {
                switch (GetTabIndex())
                {
                    case UpperTabType.Quality:
                    case UpperTabType.Daily:
                    case UpperTabType.Consumption:
                        if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).doPrintPreview();
                        break;
                }
            }
        }

        public void Print()
        {
            printToolStripButton_Click();
        }
        #endregion

        #region выгрузка в Excel

        public void ToExcel()
        {
            // The heat statement, daily graph and HTML table views export themselves. Other views
            // export only in text mode, supplying a grid, template names and the isone flag.
            KryptonPage page = TC.SelectedPage;
            if (page.Tag != null && page.Tag is fViewEnergyParams_heat)
            {
                ((fViewEnergyParams_heat)page.Tag).ToExcel();
                return;
            }
            if (page.Tag != null && page.Tag is fViewGr)
            {
                ((fViewGr)page.Tag).ToExcel();
                return;
            }
            if (page.Tag != null && page.Tag is fViewHtmlTable)
            {
                ((fViewHtmlTable)page.Tag).ToExcel();
                return;
            }            
            if (!GetIsTxtMode()) return;
            DataGridView grid;
            List<string> templateList;
            bool isone; //нужно ли выводить в Excel стандартный заголовок
            if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).GetDataToExcel(out grid, out templateList, out isone);
            else return;
            Office.ATableDocument atd = Office.ATableDocument.GetInstance();
            try
            {
                if (atd == null) 
                {
                    Err.ShowError($"{CommonResource.cError}!", CommonResource.mTableEditorErr);
                    return;
                }

                // Tries StartupPath\Reports\Templates\name.ext for the three template names in
                // order, the X extension before the plain one for each. When none of the six files
                // exists, the last path tried is shown.
                var fnme = System.Windows.Forms.Application.StartupPath + "\\Reports\\Templates\\" + templateList[0] + "." + atd.GetDefaultTemplateExtX(); 
                if (!File.Exists(fnme))
                {
                    fnme = System.Windows.Forms.Application.StartupPath + "\\Reports\\Templates\\" + templateList[0] + "." + atd.GetDefaultTemplateExt();
                    if (!File.Exists(fnme))
                    {
                        fnme = System.Windows.Forms.Application.StartupPath + "\\Reports\\Templates\\" + templateList[1] + "." + atd.GetDefaultTemplateExtX();
                        if (!File.Exists(fnme))
                        {
                            fnme = System.Windows.Forms.Application.StartupPath + "\\Reports\\Templates\\" + templateList[1] + "." + atd.GetDefaultTemplateExt();
                            if (!File.Exists(fnme))
                            {
                                fnme = System.Windows.Forms.Application.StartupPath + "\\Reports\\Templates\\" + templateList[2] + "." + atd.GetDefaultTemplateExtX();
                                if (!File.Exists(fnme))
                                {
                                    fnme = System.Windows.Forms.Application.StartupPath + "\\Reports\\Templates\\" + templateList[2] + "." + atd.GetDefaultTemplateExt();
                                    if (!File.Exists(fnme))
                                    {
                                        System.Windows.Forms.MessageBox.Show(CommonResource.mReportNotFound + fnme);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                atd.Create(fnme, 1);
                // tt counts the visible columns; it sets the width of arr, so hidden columns leave
                // no gaps.
                int tt = grid.Columns.Cast<DataGridViewColumn>()
                    .Count(c => c.Visible);
                // Unless isone is set, the visible column headers are written into row 1 starting
                // at column 1.
                if (!isone)
                {
                    var headerCol = 1;
                    for (var i = 0; i < grid.Columns.Count; i++)
                    {
                        if (grid.Columns[i].Visible)
                        {
                            atd.SetCellValue(1, headerCol, grid.Columns[i].HeaderText);
                            if (i + 1 == grid.Columns.Count) break;
                            headerCol++;
                        }
                    }
                }
                // Values are gathered row by row into arr and written in one range call at row 4,
                // column 1.
                object[,] arr = new object[grid.RowCount, tt];
                for (var i = 0; i < grid.RowCount; i++)
                {
                    int currCol = 0;
                    for (var j = 0; j < grid.Columns.Count; j++)
                    {
                        if (grid.Columns[j].Visible)
                        {
                            object o = grid[j, i].FormattedValue;
                            // An empty cell still advances the column; for the ots extension it
                            // becomes an empty string instead of null.
                            if (o == null || o == DBNull.Value)
                            {
                                if (atd.GetDefaultTemplateExt() == "ots") arr[i, currCol] = string.Empty;
                                currCol++;
                                continue;
                            }
                            int n;
                            // Each cell takes the first parse that succeeds: int with number
                            // format 0; double, also with spaces removed, with PrecisionAutoread
                            // decimals; date and time in cDTimeH, cDT or general form; otherwise
                            // the formatted value unchanged. For example "1 234" fails the int
                            // parse and becomes the double 1234 once the space is removed.
                            if (int.TryParse(o.ToString(), out n))
                            {
                                arr[i, currCol] = n;
                                // Number formats are placed at row 4 + i and the 1-based output
                                // column 1 + currCol, where the value is written.
                                atd.SetCellNumberFormat(4 + i, 1 + currCol, 0);
                            }
                            else
                            {
                                double n1;
                                if (double.TryParse(o.ToString(), out n1) ||
                                    double.TryParse(o.ToString().Replace(" ", string.Empty), out n1))
                                {
                                    arr[i, currCol] = n1;
                                    atd.SetCellNumberFormat(4 + i, 1 + currCol, Config.Instance.PrecisionAutoread);
                                }
                                else
                                {
                                    DateTime dt;
                                    if (DateTime.TryParseExact(o.ToString(), MainVar.cDTimeH, null, System.Globalization.DateTimeStyles.None, out dt)
                                        || DateTime.TryParseExact(o.ToString(), MainVar.cDT, null, System.Globalization.DateTimeStyles.None, out dt)
                                        || DateTime.TryParse(o.ToString(), out dt))
                                    {
                                        DateTime dt1 = dt;
                                        // Dates in a column named dt become day.month.year text
                                        // with hours and minutes; gridJur adds seconds, so 9:05:07
                                        // gives "09:05:07" there and "09:05" elsewhere.
                                        if (grid.Columns[j].Name == "dt")
                                        {
                                            if (grid.Name == "gridJur")
                                                arr[i, currCol] = string.Format("{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}",
                                                    dt1.Day, dt1.Month, dt1.Year, dt1.Hour, dt1.Minute, dt1.Second);
                                            else
                                                arr[i, currCol] = string.Format("{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}",
                                                    dt1.Day, dt1.Month, dt1.Year, dt1.Hour, dt1.Minute);
                                        }
                                        else
                                        {
                                            // In gridJur, the colE11, colE21, colE31 and duration
                                            // columns are written as text with a leading
                                            // apostrophe, and the cell gets text format. Other
                                            // date-like values keep only the short date.
                                            if (grid.Name == "gridJur" &&
                                                (grid.Columns[j].Name == "colE11" ||
                                                 grid.Columns[j].Name == "colE21" ||
                                                 grid.Columns[j].Name == "colE31" ||
                                                 grid.Columns[j].Name == "duration"))
                                            {
                                                arr[i, currCol] = "'" + o;
                                                atd.SetCellTextFormat(4 + i, 1 + j - 1);
                                            }
                                            else
                                                arr[i, currCol] = dt1.ToShortDateString();
                                        }
                                    }
                                    else
                                    {
                                        arr[i, currCol] = o;
                                    }
                                }
                            }
                            if (atd.GetDefaultTemplateExt() == "ots" && arr[i, currCol] == null) arr[i, currCol] = string.Empty;
                            currCol++;
                        }
                    }
                }
                // The range ends at row 4 + visible rows − 1 and column tt. For example, 10
                // visible rows and 5 visible columns fill rows 4 to 13 and columns 1 to 5.
                atd.SetRangeValue(4, 1, 4 + grid.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1, 1 + tt - 1, arr);
                if (atd != null)
                {
                    atd.Show();
                    atd.Release();
                }
            }
            catch (Exception e) 
            { 
                // Any exception during export is shown in an error dialog.
                Err.ShowError(CommonResource.cError, CommonResource.mFormInitError, e.ToString()); 
            }
        }

        #endregion

        #region обработка нажатий переключателей "выбирать за пределами дат" и ...

        public void AdjustDt()
        {
            // Disables the trees, both finders and both selectors while the main window's timed
            // refresh is checked, and enables them otherwise; the chained assignments all carry
            // that one value. The call is then passed on to the active view.
            MWTreeView t1 = Tree.MWSchemeTree;
            MWTreeView t2 = TreeGroup;
            ResSelect t3 = resSelect;
            SchemeSelect t4 = schemeSelect;
            var temp1 = trfFiders.Enabled = trfGroups.Enabled = !MainForm.mnTimeRefresh.Checked;
            var temp2 = t4.CbbEnabled = temp1;
            var temp3 = t3.CbbEnabled = temp2;
            var temp4 = t2.Enabled = temp3;
            t1.Enabled = temp4;
            if (TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).AdjustDt();
        }

        #endregion

        /// <summary>
        /// Тип выбранного узла дерева 
        /// </summary>
        public string currSelNodeDenom = String.Empty;
        /// <summary>
        /// Type of the group-tree node being selected, set in BeforeSelect and AfterSelect.
        /// BeforeSelect uses it to decide which selected entries conflict.
        /// </summary>
        private string curNodeType = String.Empty;

        private void TCTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unless heat-only mode applies, switching to the metering-point tree appends the
            // quality and uptime pages and inserts the event journal at index 4. Switching to
            // groups removes those three pages. The uptime page is removed afterwards in either
            // case. Then the active view is refreshed and told that the tree changed.
            if (!TabsForKE())
            {
                if (TCTree.SelectedIndex == 0)
                {
                    TC.Pages.Add(tabQuality);
                    TC.Pages.Insert(4, tabEventJournal);
                    TC.Pages.Add(tabUpTime);
                    Tree.MWSchemeTree.Focus();
                }
                else
                {
                    if (TC.Pages.Contains(tabEventJournal))
                        TC.Pages.Remove(tabEventJournal);
                    if (TC.Pages.Contains(tabQuality))
                        TC.Pages.Remove(tabQuality);
                    if (TC.Pages.Contains(tabUpTime))
                        TC.Pages.Remove(tabUpTime);
                    TreeGroup.Focus();
                }
                TC.Pages.Remove(tabUpTime);
            }
            if ((TC.SelectedIndex >= 0) && (TC.SelectedPage.Tag != null))
            {
                (TC.SelectedPage.Tag as fBaseViewForm).RefreshData();
                ((fBaseViewForm)TC.SelectedPage.Tag).TCTreeChanged();
            }
        }

        #region фильтрация дерева
        /// <summary>
        /// Filter from the add or edit dialog, or null when no filter is active; btDelFilter then
        /// does nothing. RefreshFiderTree resets it.
        /// </summary>
        private ViewTreeFilter TreeFlt;

        /// <summary>
        /// On OK, applies the dialog's filter to the unfiltered tree. The first time, node
        /// parameters are loaded and a snapshot goes into copyTree; later, the snapshot is copied
        /// back first, so filters do not stack. The selection is cleared, the cache marked stale
        /// and the active view refreshed.
        /// </summary>
        private void btAddFilter_Click(object sender, EventArgs e)
        {
            using (var tempFilter = new TreeFilter(dm, null))
            {
                if (tempFilter.ShowDialog() != DialogResult.OK)
                    return;
                TreeFlt = tempFilter.flt;
                if (copyTree == null)
                {
                    LoadViewTree.LoadNodesParams(Tree.MWSchemeTree, dm);
                    copyTree = new TreeView();
                    LoadViewTree.CopyTree(Tree.MWSchemeTree, copyTree);
                }
                else
                    LoadViewTree.CopyTree(copyTree, Tree.MWSchemeTree);
                LoadViewTree.FilterTree(Tree.MWSchemeTree, TreeFlt, dm, true);
                Tree.MWSchemeTree.SelNodes.Clear();
                selFiderNodesChanged = true;
                if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();

            }
        }

        private void btEditFilter_Click(object sender, EventArgs e)
        {
            // Same as adding, except the dialog starts with the current filter.
            using (var tempFilter = new TreeFilter(dm, TreeFlt))
            {
                if (tempFilter.ShowDialog() != DialogResult.OK)
                    return;
                TreeFlt = tempFilter.flt;
                if (copyTree == null)
                {
                    LoadViewTree.LoadNodesParams(Tree.MWSchemeTree, dm);
                    copyTree = new TreeView();
                    LoadViewTree.CopyTree(Tree.MWSchemeTree, copyTree);
                }
                else
                    LoadViewTree.CopyTree(copyTree, Tree.MWSchemeTree);
                LoadViewTree.FilterTree(Tree.MWSchemeTree, TreeFlt, dm, true);
                Tree.MWSchemeTree.SelNodes.Clear();
                selFiderNodesChanged = true;
                if ((TC.SelectedIndex >= 0) && (TC.SelectedPage.Tag != null)) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
            }
        }

        private void btDelFilter_Click(object sender, EventArgs e)
        {
            // Copies the snapshot back over the filtered tree, clears the selection and refreshes
            // the active view.
            if (TreeFlt == null)
                return;
            TreeFlt = null;
            LoadViewTree.CopyTree(copyTree, Tree.MWSchemeTree);
            Tree.MWSchemeTree.SelNodes.Clear();
            selFiderNodesChanged = true;
            if ((TC.SelectedIndex >= 0) && (TC.SelectedPage.Tag != null)) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
        }

        #endregion

        #region контекстное меню

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            doEdit();
        }
        /// <summary>
        /// Edits the first entry in SelNodes with the editor for its type: FiderMeterNode for
        /// FIDER, AddCalcData for CALCDATA, either of the two for LINK depending on the fider's
        /// idtypefider, and addNode otherwise. After a dialog that was not cancelled, the tree is
        /// reloaded and the node with the same id is found, selected, scrolled into view and
        /// expanded.
        /// </summary>
        private void doEdit()
        {
            ViewTreeNode n = null;
            foreach (MWTreeNodeWrapper val in Tree.MWSchemeTree.SelNodes.Values)
            {
                n = (ViewTreeNode)val.Node;
                break;
            }

            var idnode = Int32.Parse(n.Name);
            
			// The type's display name is read from sp_typenode, with quotes doubled, and passed to
			// addNode in the default branch.
			var nodetype = dm.GetStringNE("select typename from sp_typenode where typedenom = '" + (n.TypeDenom ?? string.Empty).Replace("'", "''") + "'");
            switch (n.TypeDenom)
            {
                case "FIDER":
                    #region редактирование фидера
                    FiderMeterNode fiderForm = new FiderMeterNode(idnode, dm, n.IdReal, n.EType);
                    if (fiderForm.ShowDialog(this) == DialogResult.Cancel) 
                        break;
                    RefreshFiderTree();
                    var tmp = Tree.MWSchemeTree.Nodes.Find(idnode.ToString(), true);
                    if (tmp.Length == 0) 
                        break;
                    Tree.MWSchemeTree.SelNode = tmp[0]; // выделение добавленного узла
                    tmp[0].EnsureVisible(); // чтобы был виден
                    Tree.MWSchemeTree.SelNode.Expand(); // открываем выделенный узел
                    #endregion
                    break;
                case "CALCDATA":
                    #region редактирование расчетной величины
                    var f = MainVar.UserInfo.getAppAccess(AppList.CONF);
                    // The last argument is true when the user's CONF access is READ_ONLY or lower.
                    AddCalcData f1 = new AddCalcData(dm, n.IdReal, -1, 1, false, f <= AppAccess.READ_ONLY);
                    if (f1.ShowDialog(this) == DialogResult.Cancel) break;
                    RefreshFiderTree();
                    var tmp1 = Tree.MWSchemeTree.Nodes.Find(idnode.ToString(), true);
                    if (tmp1.Length == 0) break;
                    Tree.MWSchemeTree.SelNode = tmp1[0]; // выделение добавленного узла
                    tmp1[0].EnsureVisible(); // чтобы был виден
                    Tree.MWSchemeTree.SelNode.Expand(); // открываем выделенный узел
                    #endregion
                    break;
                case "LINK":
                    #region редактирование формул
                    int d;
                    // LINK nodes refer to a fider. Type -2 is edited as calculated data; any other
                    // type goes through FiderMeterNode with node id 0. Exceptions in this branch
                    // are swallowed.
                    d = dm.GetNumber("select idtypefider from t_fiders where idfiders={0}", n.IdReal);
                    try
                    {
                        if (d == -2)
                        {
                            #region редактирование расчетной величины
                            f = MainVar.UserInfo.getAppAccess(AppList.CONF);
                            AddCalcData calcDataForm = new AddCalcData(dm, n.IdReal, -1, 1, false, f <= AppAccess.READ_ONLY);
                            if (calcDataForm.ShowDialog(this) != DialogResult.Cancel)
                            {
                                RefreshFiderTree();
                                var tmp2 = Tree.MWSchemeTree.Nodes.Find(idnode.ToString(), true);
                                if (tmp2.Length != 0)
                                {
                                    Tree.MWSchemeTree.SelNode = tmp2[0]; // выделение добавленного узла
                                    tmp2[0].EnsureVisible(); // чтобы был виден
                                    Tree.MWSchemeTree.SelNode.Expand(); // открываем выделенный узел
                                }
                            }
                            #endregion
                            break;
                        }
                        FiderMeterNode control = new FiderMeterNode(0, dm, n.IdReal, n.EType);
                        if (control.ShowDialog(this) != DialogResult.Cancel)
                        {
                            RefreshFiderTree();
                            var tmp2 = Tree.MWSchemeTree.Nodes.Find(idnode.ToString(), true);
                            if (tmp2.Length != 0)
                            {
                                Tree.MWSchemeTree.SelNode = tmp2[0]; // выделение добавленного узла
                                tmp2[0].EnsureVisible(); // чтобы был виден
                                Tree.MWSchemeTree.SelNode.Expand(); // открываем выделенный узел
                            }
                        }
                    }
                    catch
                    {
                    }
                    #endregion
                    break;
                default:
                    #region редактирование точки учета                    
                    var addNode = new Common.addNode(idnode, dm, n.TypeDenom, nodetype, (int)EType);
                    if (addNode.ShowDialog(this) != DialogResult.Cancel)
                    {
                        RefreshFiderTree();
                        var tmp2 = Tree.MWSchemeTree.Nodes.Find(idnode.ToString(), true);
                        if (tmp2.Length != 0)
                        {
                            Tree.MWSchemeTree.SelNode = tmp2[0]; // выделение добавленного узла
                            tmp2[0].EnsureVisible(); // чтобы был виден
                            Tree.MWSchemeTree.SelNode.Expand(); // открываем выделенный узел
                        }
                    }
                    #endregion
                    break;
            }

        }

        /// <summary>
        /// Fills the add-to-scheme submenu with schemes of the fider's resource type that do not
        /// contain it yet. Unless the user's SchList includes "0", the choice is limited to that
        /// list, for example " AND idtree IN (3,5)", or to -1 when the list is empty. No rows hides
        /// the item.
        /// </summary>
        private void AddSchemesMenus(int fiderId)
        {
            tsmiAddToScheme.DropDownItems.Clear();

            var sql = @"SELECT idtree, nametree FROM t_tree
WHERE idtree not in (SELECT idtree FROM t_treemembers WHERE idmember = {0}) AND etype = (SELECT etype FROM t_fiders WHERE idfiders = {0}){1}";
            var addSql = string.Empty;
            if (!MainVar.UserInfo.SchList.Split(',').Contains("0"))
                addSql = string.Format(" AND idtree IN ({0})", string.IsNullOrEmpty(MainVar.UserInfo.SchList) ? "-1" : MainVar.UserInfo.SchList);
            var data = dm.ExecQryNE(sql, fiderId, addSql);

            if (data == null || data.Rows.Count == 0)
            {
                tsmiAddToScheme.Visible = false;
                return;
            }
            foreach (DataRow row in data.Rows)
            {
                var item = tsmiAddToScheme.DropDownItems.Add(row["nametree"].ToString());
                item.Tag = Convert.ToInt32(row["idtree"]); ;
                item.Click += AddToScheme_Click;
            }
        }

        /// <summary>
        /// After confirmation, adds the first selected node's IdReal to the scheme whose id is in
        /// the menu item's Tag. It then reloads the tree and reselects the former parent by name,
        /// expanding it; a failed expand is ignored.
        /// </summary>
        private void AddToScheme_Click(object sender, EventArgs e)
        {
            var t = (ToolStripItem) sender;
            var schemeId = Convert.ToInt32(t.Tag);
            ViewTreeNode n=null;
            if (Tree.MWSchemeTree.SelNodes.Count > 0)
                n = (ViewTreeNode)Tree.MWSchemeTree.SelNodes.Values.Cast<MWTreeNodeWrapper>().First().Node;
            else return;
            if (MessageBox.Show(this, string.Format(CommonResource.qAddFiderToScheme, n.Text, t.Text),
                CommonResource.cQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dm.ExecCommand("INSERT INTO t_treemembers (idtree, idmember) VALUES ({0}, {1})", schemeId, n.IdReal);
                RefreshFiderTree();
                SetSelectedNodes(Tree.MWSchemeTree, ((ViewTreeNode)n.Parent).Name);
                try
                {
                    ((ViewTreeNode)Tree.MWSchemeTree.SelNodes.Values.Cast<MWTreeNodeWrapper>().First().Node).Expand();
                }
                catch
                {
                }
            }
        }

        private void mnNode_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Bases the menu on the first selected node. No node, a read-only database, or a CDDIR
            // or CDDIRGROUP node cancels opening. Add to scheme appears only for FIDER, and when
            // enabled with more than READ_ONLY ARM access its submenu is rebuilt.
            ViewTreeNode n = null;
            AppAccess f;
            foreach (MWTreeNodeWrapper val in Tree.MWSchemeTree.SelNodes.Values)
            {
                n = (ViewTreeNode)val.Node;
                break;
            }
            if (n == null || MainVar.DBReadonly || n.TypeDenom == "CDDIR" || n.TypeDenom == "CDDIRGROUP")
            {
                e.Cancel = true;
                return;
            }
            tsmiAddToScheme.Visible = n.TypeDenom == "FIDER";
            f = MainVar.UserInfo.getAppAccess(AppList.ARM);
            tsmiAddToScheme.Enabled = tsmiAddToScheme.Enabled && !MainVar.DBReadonly && (f > AppAccess.READ_ONLY);
            if (n.TypeDenom == "FIDER" && tsmiAddToScheme.Enabled)
                AddSchemesMenus(Convert.ToInt32(n.IdReal));
            tsmRR.Enabled = false;

            // Remote request is hidden for CALCDATA or when remote use is off. Otherwise it is
            // enabled if the function is allowed and either the out flag b is false or the user
            // has CONF or REQUESTER access, and never for a read-only database.
            if ((n.TypeDenom == "CALCDATA") | !Config.Instance.useRemote)
            {
                tsmRR.Visible = false; return;
            }
            tsmRR.Visible = Config.Instance.useRemote;
            bool b;
            if (MainVar.UserInfo.IsFuncAllowed(dm, UserFunctions.RemoteReq, out b))
            {
                if (!b)
                    tsmRR.Enabled = true;
                else
                {
                    f = MainVar.UserInfo.getAppAccess(AppList.CONF);
                    if (f != AppAccess.NO_ACCESS)
                        tsmRR.Enabled = true;
                    else
                    {
                        f = MainVar.UserInfo.getAppAccess(AppList.REQUESTER);
                        if (f != AppAccess.NO_ACCESS)
                            tsmRR.Enabled = true;
                    }
                }
            }
            else
                tsmRR.Enabled = false;
            tsmRR.Enabled = tsmRR.Enabled && !MainVar.DBReadonly;
        }
        #endregion
        #region Сортировка
        /// <summary>
        /// Reloads the tree from root "0" with sortChanged set only for that load, then records the
        /// new order in tsOrder.
        /// </summary>
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            Tree.Param.sortChanged = true;
            Tree.LoadTree("0", false);
            Tree.Param.sortChanged = false;
            tsOrder = TreeControl.ToTreeSort(sortBtn.SortOrder);
        }

        #endregion

        #region Панель выбора

        private void btnSelectLeaf_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the node-type selector and saves the button state at once. Unchecking
            // resets the type to FIDER.
            nodeType.Visible =btnSelectLeaf.Checked;
            if (!btnSelectLeaf.Checked)
            {
                nodeType.SelectedValue = "FIDER";
            }
            Config.Instance.ViewFBtnSelectLeafChecked = btnSelectLeaf.Checked;
            Config.Instance.Save();
        }
        /// <summary>
        /// Выбран тип узла, которые используются при выборке групп фидеров
        /// </summary>
        public string selNodeType;
        /// <summary>
        /// Аргумент для передачи вычлененного типа оборудования КЭ для возможной выборки групп ССКЭ
        /// </summary>
        public string selClassCons;
        private void nodeType_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // Empty selections are ignored. Otherwise the type is stored and saved, nodeFiders is
            // rebuilt by GetNeedNodes for any type other than FIDER, and the active view is
            // refreshed.
            if (string.IsNullOrEmpty(nodeType.SelectedValue))
                return;
            selNodeType = nodeType.SelectedValue;
            Config.Instance.ViewFSelectLeafValue = selNodeType;
            Config.Instance.Save();
            nodeFiders.Clear();
            if (selNodeType != "FIDER" && selNodeType != null)
            {
                GetNeedNodes(Tree.MWSchemeTree.Nodes.Cast<ViewTreeNode>().ToList());
            }
            if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
        }
        public List<ViewTreeNode> GetSelectedLeafs()
        {
            // Expands each selected node into its leaves as GetNodeLeafs defines them; a null
            // SelNodes gives an empty list.
            var result = new List<ViewTreeNode>();
            if (Tree.MWSchemeTree.SelNodes == null) return result;
            foreach (MWTreeNodeWrapper val in Tree.MWSchemeTree.SelNodes.Values)
            {
                var item = (ViewTreeNode)val.Node;
                result.AddRange(GetNodeLeafs(item));
            }
            return result;
        }
        public List<ViewTreeNode> GetSelectedLeafs(int nnode)
        {
            // Does the same expansion for every node in the whole tree whose Name equals nnode.
            var result = new List<ViewTreeNode>();
            foreach (ViewTreeNode item in Tree.MWSchemeTree.Nodes.Find(nnode.ToString(),true).ToList())
            {
                result.AddRange(GetNodeLeafs(item));
            }
            return result;
        }
        private List<ViewTreeNode> GetNodeLeafs(ViewTreeNode node)
        {
            var result = new List<ViewTreeNode>();
            // A node is returned in place of its subtree when it has the chosen type, or when it
            // has no children and passes IsLeafNode. With FIDER chosen, this gives every FIDER
            // node and every childless node, whichever comes first on each path. With another type
            // it stops at the first node of that type, and childless nodes of other types are left
            // out.
            if ((node.Nodes.Count == 0 && IsLeafNode(node)) || (node.TypeDenom == selNodeType))
                result.Add(node);
            else
            {
                foreach (ViewTreeNode child in node.Nodes)
                {
                    result.AddRange(GetNodeLeafs(child));
                }
            }
            return result;
        }
        #endregion

        #region Класс ЛС

        private void ClassSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // Filters the tree to fiders whose METER_GROUP parameter equals the chosen class. It
            // uses the same snapshot-and-restore steps as the filter buttons but does not set
            // TreeFlt. Class "0" instead reloads the whole tree and selects its first root node.
            if (String.IsNullOrEmpty(ClassSelect.SelectedValue))
                return;
            selClassCons = ClassSelect.SelectedValue;
                if (selClassCons != "0") 
                {
                    var filterGroup = new ViewTreeFilter();
                    filterGroup.cond = new List<ViewTreeFilterCond>();
                    var sectionGroup = new ViewTreeFilterCond();
                    sectionGroup.denom = "FIDER";
                    sectionGroup.param = "METER_GROUP";
                    sectionGroup.val = new List<string>();
                    sectionGroup.val.Add(selClassCons);
                    filterGroup.cond.Add(sectionGroup);
                    if (copyTree == null)
                    {
                        LoadViewTree.LoadNodesParams(Tree.MWSchemeTree, dm);
                        copyTree = new TreeView();
                        LoadViewTree.CopyTree(Tree.MWSchemeTree, copyTree);
                    }
                    else
                        LoadViewTree.CopyTree(copyTree, Tree.MWSchemeTree);
                    LoadViewTree.FilterTree(Tree.MWSchemeTree, filterGroup, dm, true);
                    Tree.MWSchemeTree.SelNodes.Clear();
                    selFiderNodesChanged = true;
                    if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
                }
                else
                {
                    RefreshFiderTree();
                    var tmp = Tree.MWSchemeTree.Nodes;
                    if (tmp.Count > 0)
                    {
                        Tree.MWSchemeTree.SelectedNode = tmp[0];
                        Tree.MWSchemeTree.SelectNode(tmp[0], true);
                    }
                    if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null) ((fBaseViewForm)TC.SelectedPage.Tag).RefreshData();
                }
        }
        #endregion
        #region Вкладки Excel
        private void btnSelTabList_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the template-list selector and saves the button state at once; unchecking
            // resets the list to 0.
            tabListSelect.Visible = btnSelTabList.Checked;
            if (!btnSelTabList.Checked)
            {
                tabListSelect.SelectedValue = 0;
            }
            Config.Instance.ViewFbtnSelTabListfChecked = btnSelTabList.Checked;
            Config.Instance.Save();            
        }

        private void tabListSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // Value 0 gives an empty tab filter. Otherwise val_attach of the matching
            // USERS_TEMPL_LIST entry becomes the filter. The value is put into Config without
            // saving, and the report pages are rebuilt.
            if (tabListSelect.SelectedValue == 0)
            {
                selTabList = "";
            }
            else
            {
                var query = string.Format("select val_attach from sp_list where denom = 'USERS_TEMPL_LIST'  and val = '{0}' ", tabListSelect.SelectedValue);
                selTabList = dm.GetStringNE(query);
            }
            Config.Instance.cbTabValue = tabListSelect.SelectedValue;
            LoadReportFromDB(TC, selTabList);
            
        }
        /// <summary>
        /// Saved on close as ViewFormTreeSortOrder. Tree loads, sort clicks and selection changes
        /// update it.
        /// </summary>
        public TreeSortOrder tsOrder = TreeSortOrder.None;
        #endregion

        private void tsmRR_Click(object sender, EventArgs e)
        {
            // The remote request runs only when MainForm.isRR() returns true; otherwise the
            // mReqNotStarted warning is shown.
            if (MainForm.isRR())
                RemoteReq();
            else
                Err.ShowError(CommonResource.cWarning, CommonResource.mReqNotStarted);
        }

        private void Tree_AfterSelect(object sender, EventArgs e)
        {
            // Passes the control's plain EventArgs event on to the scheme-tree handler, which does
            // not use its argument, so null is passed.
            TreeFider_AfterSelect(sender, null);
        }

        private void mnRefresh_Click(object sender, EventArgs e)
        {
            var doSelectNode = Tree.Param.doSelectNode; // сбрасываем, чтобы не закрывало узлы
            Tree.Param.doSelectNode = true;
            // With a selected node, the tree reloads from that node; otherwise it reloads from
            // root "0" with the second argument true.
            if (Tree.SelectedNode != null)
                Tree.LoadTree(Tree.SelectedNode.Name, false);
            else
                Tree.LoadTree("0", true);
            Tree.Param.doSelectNode = doSelectNode; // восстанавливаем
        }
    }
}

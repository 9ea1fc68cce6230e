/*
 * Lets the user pick metering points from a scheme tree on the left and groups from a checkbox
 * tree on the right. The constructor builds the controls and loads the points tree through
 * LoadSelectFidersTree2 from a filled LoadTreeParams. It then loads the schemes and, depending on
 * Config.ShowGroup, either loads the groups tree or collapses its panel. Changing the scheme or
 * pressing sort rebuilds the points tree, and in speed-tree mode a context menu reloads a subtree.
 * On OK the tree helpers turn the picks into strings, which are stored in public fields before the
 * form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ARM;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using DM = ARM.DM;
using LoadTreeParams = ARM.LoadTreeParams;
using MainVar = ARM.MainVar;

namespace Common
{
    /// <summary>
    /// Dialog that lets the user pick metering points from one tree and groups from a checkbox
    /// tree; after OK the picks are in SelectedFiders and SelectedGroups.
    /// </summary>
    public class ChooseObjects : KryptonForm
    {
        #region Поля, конструктор

        /// <summary>
        /// Database access shared with the tree loaders and the parameter filter; it must be set
        /// before any tree is loaded.
        /// </summary>
        private readonly DM dm;

        /// <summary>
        /// Set only when OK is clicked; "0" when nothing is picked in speed-tree mode. Stays null
        /// if the dialog is cancelled.
        /// </summary>
        public string SelectedFiders;
        /// <summary>
        /// Filled only on OK from the checked nodes of tvGroups; stays null if the dialog is
        /// cancelled.
        /// </summary>
        public string SelectedGroups;

        /// <summary>
        /// Owns ctMenu, so the context menu is released in Dispose.
        /// </summary>
        private IContainer components;
        private KryptonPanel panelButtons;
        private KryptonButton btOK;
        private KryptonButton btCancel;
        private KryptonPanel panelMain;
        private KryptonHeaderGroup hgrFiders;
        private ARM.Common.TreeFinder trfFidersSelect;
        private ARM.Common.SortButton sortButton;
        private ARM.Common.SchemeSelect schemeSelect;
        private KryptonSplitContainer kryptonSplitContainer1;
        private TreeView tvGroups;
        public ARM.TreeControl tvFiders;
        private ARM.Common.ParamFilter paramFilter;
        private ContextMenuStrip ctMenu;
        private ToolStripMenuItem mnRefresh;

        #endregion

        public ChooseObjects(DM dm)
        {
            InitializeComponent();
            // dm is assigned before LoadFidersTree because that method copies it into
            // LoadTreeParams.
            this.dm = dm;
            LoadFidersTree();
            if (MainVar.UseSpeedTree)
            {
                // The refresh menu applies only to the speed tree, which loads nodes on demand.
                tvFiders.ContextMenuStrip = ctMenu;
            }

            // Schemes are loaded and scheme 0 is selected before the form is shown.
            schemeSelect.LoadSchemes(0);
            schemeSelect.SelectedValue = 0;
            schemeSelect.Collapsed = true;

            // If reading ShowGroup throws, the groups tree is still loaded, so the default is to
            // show groups.
            try
            {
                if (Config.Instance.ShowGroup)
                {
                    LoadGroupsTree();
                }
                else
                {
                    kryptonSplitContainer1.Panel2Collapsed = true;
                }
            }
            catch (Exception)
            {
                LoadGroupsTree();
            }
            // Runs last so the resource strings replace the literal texts set by the designer
            // code.
            SetLang();
        }

        private void SetLang()
        {
            Text = CommonResource.cPointChoose;
            btOK.Text = CommonResource.btChoose;
            btCancel.Text = CommonResource.btCancel;
            mnRefresh.Text = CommonResource.mnRefresh;
        }

        #region Построение деревьев

        private void LoadFidersTree()
        {
            const string sql = "";
            var ltp = new LoadTreeParams();
            // fullRefresh makes every call rebuild the whole tree, which lets the sort and scheme
            // handlers reuse this method.
            ltp.fullRefresh = true;
            ltp.dm = dm;
            ltp.treeView = tvFiders.SchemeTree;
            ltp.ilTree = MainVar.ilConfTree;
            ltp.eType = EntityTypes.FIDER;
            ltp.useSerial = Config.Instance.ShowSerial;
            ltp.useLink = true;
            ltp.useBillingNum = Config.Instance.ShowBillingNum;
            ltp.schetMode = "";
            ltp.useDel = false;
            ltp.showMeters = false;
            ltp.useCalcData = true;
            ltp.sqlFiders = sql;
            ltp.fidersToIgnore = string.Empty;
            ltp.multiSelect = true;

            paramFilter.Tree = tvFiders;
            // Each load points the finder back at the points tree, undoing the switch made by
            // tvGroups_MouseClick.
            trfFidersSelect.Tree = tvFiders.SchemeTree;

			LoadSelectFidersTree2.LoadTree(ltp);

            if (MainVar.UseFilterTree)
            {
                // With the filter tree on, the old finder is shown only when UseOldTreeFinder is
                // set; otherwise the filter is hidden and the finder keeps its designer
                // visibility.
                trfFidersSelect.Visible = MainVar.UseOldTreeFinder;
                paramFilter.Tree = tvFiders;
                paramFilter.dm = dm;
            }
            else
            {
                paramFilter.Visible = false;
            }
        }

        private void LoadGroupsTree()
        {
            // Cleared first so a repeated load does not add duplicate nodes.
            tvGroups.Nodes.Clear();
            tvGroups.ImageList = MainVar.ilConfTree;

            string userGroups = MainVar.UserInfo.GrpList;
            // Without the role-based restriction, "0" is passed as the group list instead of the
            // user's own groups.
            if (!MainVar.UserInfo.useEcRole)
                userGroups = "0";
            LoadGroupTree.LoadTree(tvGroups, dm, MainVar.ilConfTree, null, false, userGroups, "0");
        }



        #endregion

        #region События

        /// <summary>
        /// Cancel needs no handler: btCancel.DialogResult closes the form and leaves both result
        /// fields null.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Default when speed-tree mode has no selected node.
            SelectedFiders = "0";
            if (MainVar.UseSpeedTree)
            {
                // In speed-tree mode the selection, not the checkboxes, gives the points.
                if (tvFiders.SelectedNode != null)
                {
                    SelectedFiders = LoadSelectFidersTree2.GetSelectedFiders(tvFiders, false);
                }
            }
            else
            {
                SelectedFiders = LoadSelectFidersTree2.GetCheckedFiders1(tvFiders);
            }
            // Groups are read even when the groups panel is collapsed and the tree was never
            // loaded.
            SelectedGroups = LoadGroupTree.GetCheckedGroup(tvGroups);
            // OK is set before Close so the caller sees the dialog as accepted.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tvFiders_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void tvGroups_MouseClick(object sender, MouseEventArgs e)
        {
          
            // After a click in the groups tree, the finder searches groups instead of points.
            trfFidersSelect.Tree = tvGroups;
        }

        /// <summary>
        /// Re-sorting reloads the whole tree with fullRefresh.
        /// </summary>
        private void sortButton_BtnSortClickEvent(object sender, EventArgs e)
        {
            LoadFidersTree();
        }

        #endregion

        /// <summary>
        /// A new scheme changes which points are shown, so the tree is rebuilt.
        /// </summary>
        private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            LoadFidersTree();
        }

        /// <summary>
        /// Handler of mnRefresh, which is reachable only in speed-tree mode because the menu is
        /// attached to tvFiders only then.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvFiders.SelectedNode != null)
            {
                // The selected node's subtree is reloaded, and the second argument is true when
                // the root "0" is selected.
                tvFiders.LoadTree(tvFiders.SelectedNode.Name,
                    tvFiders.SelectedNode.Name == "0", null);
            }
            else
            {
                // With no node selected, the tree reloads from root "0".
                tvFiders.LoadTree("0",
                    false, null);
            }
        }

        /// <summary>
        /// Releases the designer-created components as well as the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks schemeSelect, the finder header and the split container inside panelMain, with
        /// the button panel docked below. It also wires the OK, groups-click, sort, scheme-change
        /// and refresh events.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(ChooseObjects));
            panelButtons = new KryptonPanel();
            btOK = new KryptonButton();
            btCancel = new KryptonButton();
            panelMain = new KryptonPanel();
            kryptonSplitContainer1 = new KryptonSplitContainer();
            tvFiders = new ARM.TreeControl();
            paramFilter = new ARM.Common.ParamFilter();
            tvGroups = new TreeView();
            hgrFiders = new KryptonHeaderGroup();
            trfFidersSelect = new ARM.Common.TreeFinder();
            sortButton = new ARM.Common.SortButton();
            schemeSelect = new ARM.Common.SchemeSelect();
            ctMenu = new ContextMenuStrip(components);
            mnRefresh = new ToolStripMenuItem();
            ((ISupportInitialize)panelButtons).BeginInit();
            panelButtons.SuspendLayout();
            ((ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((ISupportInitialize)kryptonSplitContainer1).BeginInit();
            ((ISupportInitialize)kryptonSplitContainer1.Panel1).BeginInit();
            kryptonSplitContainer1.Panel1.SuspendLayout();
            ((ISupportInitialize)kryptonSplitContainer1.Panel2).BeginInit();
            kryptonSplitContainer1.Panel2.SuspendLayout();
            kryptonSplitContainer1.SuspendLayout();
            ((ISupportInitialize)hgrFiders).BeginInit();
            ((ISupportInitialize)hgrFiders.Panel).BeginInit();
            hgrFiders.Panel.SuspendLayout();
            hgrFiders.SuspendLayout();
            ctMenu.SuspendLayout();
            SuspendLayout();
            // panelButtons
            panelButtons.Controls.Add(btOK);
            panelButtons.Controls.Add(btCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 361);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(696, 40);
            panelButtons.TabIndex = 1;
            // btOK
            btOK.Location = new Point(242, 8);
            btOK.Name = "btOK";
            btOK.Size = new Size(90, 25);
            btOK.TabIndex = 3;
            btOK.Values.Image = (Image)resources.GetObject("btOK.Values.Image");
            btOK.Values.Text = "Выбрать";
            btOK.Click += btOK_Click;
            // btCancel
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(360, 8);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(90, 25);
            btCancel.TabIndex = 4;
            btCancel.Values.Image = (Image)resources.GetObject("btCancel.Values.Image");
            btCancel.Values.Text = "Отмена";
            // panelMain
            panelMain.Controls.Add(kryptonSplitContainer1);
            panelMain.Controls.Add(hgrFiders);
            panelMain.Controls.Add(schemeSelect);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(696, 361);
            panelMain.TabIndex = 2;
            // kryptonSplitContainer1
            kryptonSplitContainer1.Cursor = Cursors.Default;
            kryptonSplitContainer1.Dock = DockStyle.Fill;
            kryptonSplitContainer1.Location = new Point(0, 77);
            kryptonSplitContainer1.Name = "kryptonSplitContainer1";
            kryptonSplitContainer1.Panel1.Controls.Add(tvFiders);
            kryptonSplitContainer1.Panel1.Controls.Add(paramFilter);
            kryptonSplitContainer1.Panel1MinSize = 1;
            kryptonSplitContainer1.Panel2.Controls.Add(tvGroups);
            kryptonSplitContainer1.Panel2MinSize = 1;
            kryptonSplitContainer1.Size = new Size(696, 284);
            kryptonSplitContainer1.SplitterDistance = 345;
            kryptonSplitContainer1.TabIndex = 40;
            // tvFiders
            tvFiders.AllowNodeDragDrop = false;
            tvFiders.BackColor = Color.Transparent;
            tvFiders.Dock = DockStyle.Fill;
            tvFiders.FilterNodes = null;
            tvFiders.Location = new Point(0, 24);
            tvFiders.Name = "tvFiders";
            tvFiders.NodeHintText = "";
            tvFiders.OnFilterMode = false;
            tvFiders.SelectedNode = null;
            tvFiders.SelectType = ARM.TreeControl.eSelectType.None;
            tvFiders.ShowFilter = false;
            tvFiders.Size = new Size(345, 260);
            tvFiders.sortBtn = null;
            tvFiders.TabIndex = 53;
            tvFiders.TreeDM = null;
            tvFiders.Type = ARM.TreeControl.eTreeType.FiderSelect;
            tvFiders.UseMultiSelect = false;
            // paramFilter
            paramFilter.BackColor = Color.Transparent;
            paramFilter.Collapsed = true;
            paramFilter.Dock = DockStyle.Top;
            paramFilter.Location = new Point(0, 0);
            paramFilter.Name = "paramFilter";
            paramFilter.ShowSortButton = true;
            paramFilter.Size = new Size(345, 24);
            paramFilter.TabIndex = 52;
            // tvGroups
            tvGroups.CheckBoxes = true;
            tvGroups.Dock = DockStyle.Fill;
            tvGroups.Location = new Point(0, 0);
            tvGroups.Name = "tvGroups";
            tvGroups.Size = new Size(346, 284);
            tvGroups.TabIndex = 0;
            tvGroups.MouseClick += tvGroups_MouseClick;
            // hgrFiders
            hgrFiders.AutoSize = true;
            hgrFiders.Dock = DockStyle.Top;
            hgrFiders.GroupBackStyle = (PaletteBackStyle)55;
            hgrFiders.HeaderVisiblePrimary = false;
            hgrFiders.HeaderVisibleSecondary = false;
            hgrFiders.Location = new Point(0, 52);
            hgrFiders.Margin = new Padding(0);
            hgrFiders.Name = "hgrFiders";
            hgrFiders.Panel.Controls.Add(trfFidersSelect);
            hgrFiders.Panel.Controls.Add(sortButton);
            hgrFiders.Size = new Size(696, 25);
            hgrFiders.TabIndex = 37;
            hgrFiders.ValuesPrimary.Heading = "";
            hgrFiders.ValuesPrimary.Image = (Image)resources.GetObject("hgrFiders.ValuesPrimary.Image");
            hgrFiders.ValuesSecondary.Heading = "";
            // trfFidersSelect
            trfFidersSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            trfFidersSelect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            trfFidersSelect.Collapsed = true;
            trfFidersSelect.Location = new Point(-1, -1);
            trfFidersSelect.Name = "trfFidersSelect";
            trfFidersSelect.Size = new Size(670, 23);
            trfFidersSelect.TabIndex = 31;
            trfFidersSelect.Tree = null;
            // sortButton
            sortButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            sortButton.Location = new Point(669, 0);
            sortButton.Margin = new Padding(0);
            sortButton.Name = "sortButton";
            sortButton.Size = new Size(26, 22);
            sortButton.SortOrder = ARM.Common.TreeSortOrder.Number;
            sortButton.TabIndex = 30;
            sortButton.BtnSortClickEvent += sortButton_BtnSortClickEvent;
            // schemeSelect
            schemeSelect.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            schemeSelect.Collapsed = false;
            schemeSelect.Dock = DockStyle.Top;
            schemeSelect.Location = new Point(0, 0);
            schemeSelect.Name = "schemeSelect";
            schemeSelect.SelectedIndex = -1;
            schemeSelect.SelectedValue = 0;
            schemeSelect.Size = new Size(696, 52);
            schemeSelect.TabIndex = 1;
            schemeSelect.CbbChangeIndexEvent += schemeSelect_CbbChangeIndexEvent;
            // ctMenu
            ctMenu.Font = new Font("Segoe UI", 9F);
            ctMenu.Items.AddRange(new ToolStripItem[] { mnRefresh });
            ctMenu.Name = "ctMenu";
            ctMenu.Size = new Size(181, 48);
            // mnRefresh
            mnRefresh.Name = "mnRefresh";
            mnRefresh.Size = new Size(180, 22);
            mnRefresh.Text = "Оновити";
            mnRefresh.Click += ToolStripMenuItem_Click;
            // ChooseObjects
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(696, 401);
            Controls.Add(panelMain);
            Controls.Add(panelButtons);
            KeyPreview = true;
            Name = "ChooseObjects";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Выбор точек учета и групп";
            ((ISupportInitialize)panelButtons).EndInit();
            panelButtons.ResumeLayout(false);
            ((ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((ISupportInitialize)kryptonSplitContainer1.Panel1).EndInit();
            kryptonSplitContainer1.Panel1.ResumeLayout(false);
            ((ISupportInitialize)kryptonSplitContainer1.Panel2).EndInit();
            kryptonSplitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)kryptonSplitContainer1).EndInit();
            kryptonSplitContainer1.ResumeLayout(false);
            ((ISupportInitialize)hgrFiders.Panel).EndInit();
            hgrFiders.Panel.ResumeLayout(false);
            ((ISupportInitialize)hgrFiders).EndInit();
            hgrFiders.ResumeLayout(false);
            ctMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

/*
 * Shows a dialog where the user checks metering points and groups for one task, while items that
 * the database or the filter excludes are left out of the trees. The constructor stores the task
 * context, then builds the points tree and, depending on configuration, the groups tree. Every
 * change in the filter control rebuilds the points tree. Pressing OK copies the checked items into
 * public string fields for the caller. One search box is shared by both trees and follows
 * whichever tree was entered last.
 */
using ARM;
using Common;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ARM.Common;
using ARM.Properties;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using MailKit.Security;

namespace Mailer
{
    /// <summary>
    /// Contains extension methods for Control.
    /// </summary>
    public static class ControlTagExtension
    {
        /// <summary>
        /// Returns true only when Tag's text parses as a boolean true. A null Tag gives false, and
        /// other text makes Convert throw.
        /// </summary>
        public static bool IsTag(this Control ctrl) => Convert.ToBoolean(ctrl.Tag?.ToString());
    }

    /// <summary>
    /// Диалоговое окно выбора счётчиков и групп
    /// </summary>
    public class ChooseObjects : KryptonForm
    {
        /// <summary>
        /// Data access object used for the exclusion query and for building both trees.
        /// </summary>
        private readonly DM dm;
        private int      taskId;
        /// <summary>
        /// When true, the groups pane is hidden and some point groups are excluded from the points
        /// tree.
        /// </summary>
        private bool     isReceiving;

        public string    SelectedFiders;
        public string    SelectedGroups;
        /// <summary>
        /// Set again on every points-tree load, so it holds the filter that was in effect at the
        /// last rebuild.
        /// </summary>
        public string    StrFilter;

        #region ControlDeclarations
        private System.ComponentModel.IContainer components;
        private KryptonPanel panelButtons;
        private KryptonButton btOK;
        private KryptonButton btCancel;
        private KryptonPanel panelMain;
        private TreeFinder trfFinder;
        private KryptonPanel panSplitter;
        private KryptonSplitContainer spcMain;
        private TreeView tvGroups;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private TreeView tvFiders;
        private FiderFilter fFilter1;
        
        #endregion

        public ChooseObjects(DM dm, int taskId, bool isReceiving)
        {
            // This must come first because SetLang writes to controls that InitializeComponent
            // creates.
            InitializeComponent();
            this.SetLang();
            // These fields are assigned before any tree loads because LoadFidersTree and
            // LoadGroupsTree both read taskId and isReceiving.
            this.dm = dm;
            this.taskId = taskId;
            this.isReceiving = isReceiving;

            // In receiving mode the groups pane stays hidden, and btOK_Click then returns no
            // groups.
            this.spcMain.Panel2Collapsed = isReceiving;
            this.LoadFidersTree();
            try
            {
                // If reading ShowGroup throws, the catch still loads the groups tree. The pane
                // stays as isReceiving left it.
                if (Config.Instance.ShowGroup)
                    this.LoadGroupsTree();
                else
                {
                    this.spcMain.Panel2Collapsed = true;
                }
            }
            catch (Exception)
            {
                this.LoadGroupsTree();
            }

            // The filter starts expanded in the designer and is collapsed only after the first
            // load.
            this.fFilter1.Collapsed = true;
        }

        public void SetLang()
        {
            this.Text = CommonResource.cPointRpSelect;

            this.kryptonLabel1.Text = CommonResource.tabTreeFider;
            this.kryptonLabel2.Text = CommonResource.tabTreeGroup;
            this.btOK.Text = CommonResource.btChoose;
            this.btCancel.Text = CommonResource.btCancel;
        }


        private void LoadFidersTree()
        {
                this.tvFiders.Nodes.Clear();
                this.tvFiders.ImageList = ARM.MainVar.ilConfTree;        
                // Comma-separated ids of points to exclude for this task. The M/P branch below
                // splits them on commas.
                var rejFideres = ARM.Program.dbManager.GetRejectedFiders(this.taskId);
                // Only MaketId and IsForecast of the task are used here.
                var task = ARM.Program.dbManager.GetTaskById(this.taskId, DateTime.Now);
                // Groups with idtypefider = -2 are excluded only in receiving mode, and only when
                // the task is neither a forecast nor of layout 17. Otherwise nothing is excluded.
                var rejGroups = this.isReceiving && task.MaketId != 17 && !task.IsForecast
                    ?  dm.GetStrObjectList("SELECT idfiders FROM t_fiders WHERE idtypefider = -2", new object[0])
                    : string.Empty;

                StrFilter = fFilter1.SelectedFilterStr;

                // A filter value of "-2" disables exclusion entirely: every point is shown,
                // including those already assigned to the task, and the M/P branch below is
                // skipped.
                if (StrFilter == "-2")
                {
                    rejFideres = "-1";
                }
                // With an M or P filter active, only points that are both already assigned and
                // inside the filter stay excluded. An empty or "-1" filter clears the exclusion
                // list instead.
                if ((fFilter1.isCheckedM || fFilter1.isCheckedP) & StrFilter != "-2")
                {
                    // A null filter matches neither branch, so the full exclusion list stays in
                    // place even with M or P checked.
                    if (StrFilter != "" & StrFilter != null & StrFilter != "-1")
                    {
                        var arr1 = rejFideres.Split(',');
                        var arr2 = StrFilter.Split(',');
                        // The intersection keeps the order of the assigned list. For example,
                        // assigned "3,5,9" with filter "5,9,12" gives "5,9".
                        var union = arr1.Intersect(arr2).ToArray();
                        rejFideres = string.Join(",", union);
                    }
                    else if (StrFilter == "" || StrFilter == "-1")
                    {
                        rejFideres = "-1";
                    }
                }
           
                // "-1" is the marker for "exclude nothing" and becomes an empty string before it
                // reaches LoadTree.
                rejFideres = rejFideres == "-1" ? "" : rejFideres;
 
                // The two exclusion strings prepared above are passed in here. The serial-number
                // and billing-number display options come from Config.
                LoadSelectFidersTree.LoadTree(this.tvFiders, this.dm, ARM.MainVar.ilConfTree, 0, rejFideres, rejGroups, false, false, string.Empty, Config.Instance.ShowSerial, ARM.TreeSortOrder.Number, false, Config.Instance.ShowBillingNum);  
        }

        private void LoadGroupsTree()
        {
            this.tvGroups.Nodes.Clear();
            this.tvGroups.ImageList = ARM.MainVar.ilConfTree;            
            // The group exclusion list depends only on the task and is not affected by isReceiving
            // or by the points filter.
            string rejGroups = ARM.Program.dbManager.GetRejectedGroups(this.taskId);
            LoadGroupTree.LoadTree(tvGroups, this.dm, MainVar.ilConfTree, null, false, rejGroups, "0");            
        }


        private void btOK_Click(object sender, EventArgs e)
        {
            // Both results are read only on OK. Cancel leaves SelectedFiders and SelectedGroups
            // null.
            SelectedFiders = LoadSelectFidersTree.GetCheckedFiders(tvFiders);
            // In receiving mode the groups result is an empty string, not null, so callers can
            // tell an OK with no groups apart from Cancel.
            SelectedGroups = isReceiving ? string.Empty : LoadGroupTree.GetCheckedGroup(tvGroups);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Entering either tree points the search box at that tree, so search always works on the
        /// tree that was last focused.
        /// </summary>
        private void TV_Enter(object sender, System.EventArgs e)
        {
            // The cast holds only because this handler is wired just to tvFiders and tvGroups.
            TreeView tv = (TreeView)sender;
            this.trfFinder.Tree = tv;
        }

        /// <summary>
        /// Every filter change rebuilds the points tree, which drops any checks the user has
        /// already made.
        /// </summary>
        private void fFilter_FilterChangeIndexEvent(object sender, EventArgs e)
        {
            LoadFidersTree();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed. The controls are released through
            // base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. btCancel closes the form through its DialogResult alone, with
        /// no click handler, and trfFinder first targets tvFiders until TV_Enter retargets it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseObjects));
            panelButtons = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            panelMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            panSplitter = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            spcMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            tvFiders = new System.Windows.Forms.TreeView();
            kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tvGroups = new System.Windows.Forms.TreeView();
            kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            fFilter1 = new FiderFilter();
            trfFinder = new TreeFinder();
            ((System.ComponentModel.ISupportInitialize)panelButtons).BeginInit();
            panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panSplitter).BeginInit();
            panSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spcMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spcMain.Panel1).BeginInit();
            spcMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spcMain.Panel2).BeginInit();
            spcMain.Panel2.SuspendLayout();
            spcMain.SuspendLayout();
            SuspendLayout();
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btOK);
            panelButtons.Controls.Add(btCancel);
            panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelButtons.Location = new System.Drawing.Point(0, 382);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new System.Drawing.Size(692, 40);
            panelButtons.TabIndex = 1;
            // 
            // btOK
            // 
            btOK.Location = new System.Drawing.Point(230, 8);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(100, 25);
            btOK.TabIndex = 4;
            btOK.Values.Image = (System.Drawing.Image)resources.GetObject("btOK.Values.Image");
            btOK.Values.Text = "Выбрать";
            btOK.Click += new System.EventHandler(btOK_Click);
            // 
            // btCancel
            // 
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.Location = new System.Drawing.Point(360, 8);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(100, 25);
            btCancel.TabIndex = 3;
            btCancel.Values.Image = (System.Drawing.Image)resources.GetObject("btCancel.Values.Image");
            btCancel.Values.Text = "Отмена";
            // 
            // panelMain
            // 
            panelMain.Controls.Add(panSplitter);
            panelMain.Controls.Add(fFilter1);
            panelMain.Controls.Add(trfFinder);
            panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            panelMain.Location = new System.Drawing.Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(692, 384);
            panelMain.TabIndex = 0;
            // 
            // panSplitter
            // 
            panSplitter.Controls.Add(spcMain);
            panSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            panSplitter.Location = new System.Drawing.Point(0, 105);
            panSplitter.Name = "panSplitter";
            panSplitter.Size = new System.Drawing.Size(692, 279);
            panSplitter.TabIndex = 15;
            // 
            // spcMain
            // 
            spcMain.Cursor = System.Windows.Forms.Cursors.Default;
            spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            spcMain.Location = new System.Drawing.Point(0, 0);
            spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            spcMain.Panel1.Controls.Add(tvFiders);
            spcMain.Panel1.Controls.Add(kryptonLabel1);
            // 
            // spcMain.Panel2
            // 
            spcMain.Panel2.Controls.Add(tvGroups);
            spcMain.Panel2.Controls.Add(kryptonLabel2);
            spcMain.Size = new System.Drawing.Size(692, 279);
            spcMain.SplitterDistance = 344;
            spcMain.TabIndex = 17;
            // 
            // tvFiders
            // 
            tvFiders.CheckBoxes = true;
            tvFiders.Dock = System.Windows.Forms.DockStyle.Fill;
            tvFiders.HideSelection = false;
            tvFiders.Location = new System.Drawing.Point(0, 20);
            tvFiders.Name = "tvFiders";
            tvFiders.Size = new System.Drawing.Size(344, 259);
            tvFiders.TabIndex = 2;
            tvFiders.Enter += new System.EventHandler(TV_Enter);
            // 
            // kryptonLabel1
            // 
            kryptonLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            kryptonLabel1.Location = new System.Drawing.Point(0, 0);
            kryptonLabel1.Name = "kryptonLabel1";
            kryptonLabel1.Size = new System.Drawing.Size(344, 20);
            kryptonLabel1.TabIndex = 1;
            kryptonLabel1.Values.Text = "Точки учета: ";
            // 
            // tvGroups
            // 
            tvGroups.CheckBoxes = true;
            tvGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            tvGroups.HideSelection = false;
            tvGroups.Location = new System.Drawing.Point(0, 20);
            tvGroups.Name = "tvGroups";
            tvGroups.Size = new System.Drawing.Size(343, 259);
            tvGroups.TabIndex = 5;
            tvGroups.Enter += new System.EventHandler(TV_Enter);
            // 
            // kryptonLabel2
            // 
            kryptonLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            kryptonLabel2.Location = new System.Drawing.Point(0, 0);
            kryptonLabel2.Name = "kryptonLabel2";
            kryptonLabel2.Size = new System.Drawing.Size(343, 20);
            kryptonLabel2.TabIndex = 2;
            kryptonLabel2.Values.Text = "Группы: ";
            // 
            // fFilter1
            // 
            fFilter1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            fFilter1.Collapsed = false;
            fFilter1.Dock = System.Windows.Forms.DockStyle.Top;
            fFilter1.isCheckedM = false;
            fFilter1.isCheckedP = false;
            fFilter1.Location = new System.Drawing.Point(0, 23);
            fFilter1.Name = "fFilter1";
            fFilter1.Size = new System.Drawing.Size(692, 82);
            fFilter1.TabIndex = 16;
            fFilter1.FilterChangeIndexEvent += new System.EventHandler(fFilter_FilterChangeIndexEvent);
            // 
            // trfFinder
            // 
            trfFinder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            trfFinder.Collapsed = true;
            trfFinder.Dock = System.Windows.Forms.DockStyle.Top;
            trfFinder.Location = new System.Drawing.Point(0, 0);
            trfFinder.Name = "trfFinder";
            trfFinder.Size = new System.Drawing.Size(692, 23);
            trfFinder.TabIndex = 14;
            trfFinder.Tree = tvFiders;
            // 
            // ChooseObjects
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(692, 422);
            Controls.Add(panelButtons);
            Controls.Add(panelMain);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            Name = "ChooseObjects";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Выбор точек учета и групп";
            ((System.ComponentModel.ISupportInitialize)panelButtons).EndInit();
            panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panSplitter).EndInit();
            panSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spcMain.Panel1).EndInit();
            spcMain.Panel1.ResumeLayout(false);
            spcMain.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spcMain.Panel2).EndInit();
            spcMain.Panel2.ResumeLayout(false);
            spcMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spcMain).EndInit();
            spcMain.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}

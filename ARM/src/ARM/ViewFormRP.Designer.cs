namespace ARM
{
    public partial class ViewFormRP
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer split1;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage2;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage3;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage4;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage5;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage6;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage7;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabPage8;
        public ComponentFactory.Krypton.Navigator.KryptonNavigator TC;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabBalRP;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabGrRP;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator tcnTree;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabCalcData;
        public MWControls.MWTreeView trvCalcData;
        private ARM.Common.TreeFinder trfCalcData;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hrgSwitchersCD;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup3;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel18;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnFinderCD;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewFormRP));
            this.split1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.tcnTree = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabCalcData = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.hrgSwitchersCD = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.buttonSpecHeaderGroup3 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel18 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnFinderCD = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.TC = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabBalRP = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabGrRP = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage3 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage4 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage5 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage6 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage7 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.tabPage8 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.trvCalcData = new MWControls.MWTreeView();
            this.trfCalcData = new ARM.Common.TreeFinder();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel1)).BeginInit();
            this.split1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel2)).BeginInit();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcnTree)).BeginInit();
            this.tcnTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCalcData)).BeginInit();
            this.tabCalcData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hrgSwitchersCD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hrgSwitchersCD.Panel)).BeginInit();
            this.hrgSwitchersCD.Panel.SuspendLayout();
            this.hrgSwitchersCD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).BeginInit();
            this.kryptonPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TC)).BeginInit();
            this.TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabBalRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage8)).BeginInit();
            this.SuspendLayout();
            // 
            // split1
            // 
            this.split1.Cursor = System.Windows.Forms.Cursors.Default;
            this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split1.Location = new System.Drawing.Point(0, 0);
            this.split1.Margin = new System.Windows.Forms.Padding(0);
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.tcnTree);
            this.split1.Panel1MinSize = 177;
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.TC);
            this.split1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.split1.Size = new System.Drawing.Size(1012, 537);
            this.split1.SplitterDistance = 240;
            this.split1.TabIndex = 3;
            // 
            // tcnTree
            // 
            this.tcnTree.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.tcnTree.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.tcnTree.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.tcnTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcnTree.Location = new System.Drawing.Point(0, 0);
            this.tcnTree.Name = "tcnTree";
            this.tcnTree.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.HeaderGroupTab;
            this.tcnTree.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabCalcData});
            this.tcnTree.SelectedIndex = 0;
            this.tcnTree.Size = new System.Drawing.Size(240, 537);
            this.tcnTree.TabIndex = 22;
            // 
            // tabCalcData
            // 
            this.tabCalcData.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabCalcData.Controls.Add(this.trvCalcData);
            this.tabCalcData.Controls.Add(this.trfCalcData);
            this.tabCalcData.Controls.Add(this.hrgSwitchersCD);
            this.tabCalcData.Flags = 65534;
            this.tabCalcData.LastVisibleSet = true;
            this.tabCalcData.Margin = new System.Windows.Forms.Padding(0);
            this.tabCalcData.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabCalcData.Name = "tabCalcData";
            this.tabCalcData.Size = new System.Drawing.Size(240, 537);
            this.tabCalcData.Text = "Расчетные параметры";
            this.tabCalcData.ToolTipTitle = "Page ToolTip";
            this.tabCalcData.UniqueName = "3BBB90870B384A4640BF9AD13657CC26";
            // 
            // hrgSwitchersCD
            // 
            this.hrgSwitchersCD.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup3});
            this.hrgSwitchersCD.Dock = System.Windows.Forms.DockStyle.Top;
            this.hrgSwitchersCD.HeaderVisiblePrimary = false;
            this.hrgSwitchersCD.HeaderVisibleSecondary = false;
            this.hrgSwitchersCD.Location = new System.Drawing.Point(0, 0);
            this.hrgSwitchersCD.Name = "hrgSwitchersCD";
            // 
            // hrgSwitchersCD.Panel
            // 
            this.hrgSwitchersCD.Panel.Controls.Add(this.kryptonPanel18);
            this.hrgSwitchersCD.Size = new System.Drawing.Size(240, 31);
            this.hrgSwitchersCD.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hrgSwitchersCD.TabIndex = 14;
            this.hrgSwitchersCD.ValuesPrimary.Image = null;
            this.hrgSwitchersCD.Visible = false;
            // 
            // buttonSpecHeaderGroup3
            // 
            this.buttonSpecHeaderGroup3.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup3.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel18
            // 
            this.kryptonPanel18.Controls.Add(this.btnFinderCD);
            this.kryptonPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel18.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel18.Name = "kryptonPanel18";
            this.kryptonPanel18.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel18.Size = new System.Drawing.Size(238, 29);
            this.kryptonPanel18.TabIndex = 0;
            // 
            // btnFinderCD
            // 
            this.btnFinderCD.Checked = true;
            this.btnFinderCD.Location = new System.Drawing.Point(5, 2);
            this.btnFinderCD.Name = "btnFinderCD";
            this.btnFinderCD.Size = new System.Drawing.Size(28, 25);
            this.btnFinderCD.TabIndex = 2;
            this.btnFinderCD.Values.Image = global::ARM.Properties.Resources.Find16;
            this.btnFinderCD.Values.Text = " ";
            // 
            // TC
            // 
            this.TC.AllowPageReorder = false;
            this.TC.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Name = "TC";
            this.TC.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabBalRP,
            this.tabGrRP});
            this.TC.SelectedIndex = 0;
            this.TC.Size = new System.Drawing.Size(767, 537);
            this.TC.TabIndex = 2;
            this.TC.SelectedPageChanged += new System.EventHandler(this.TC_SelectedIndexChanged);
            // 
            // tabBalRP
            // 
            this.tabBalRP.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabBalRP.Flags = 65534;
            this.tabBalRP.LastVisibleSet = true;
            this.tabBalRP.Margin = new System.Windows.Forms.Padding(0);
            this.tabBalRP.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabBalRP.Name = "tabBalRP";
            this.tabBalRP.Size = new System.Drawing.Size(765, 510);
            this.tabBalRP.Text = "Баланс РП";
            this.tabBalRP.ToolTipTitle = "Page ToolTip";
            this.tabBalRP.UniqueName = "9771B6D296E5420A5B9BB84D95E3F6CE";
            // 
            // tabGrRP
            // 
            this.tabGrRP.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabGrRP.Flags = 65534;
            this.tabGrRP.LastVisibleSet = true;
            this.tabGrRP.Margin = new System.Windows.Forms.Padding(0);
            this.tabGrRP.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabGrRP.Name = "tabGrRP";
            this.tabGrRP.Size = new System.Drawing.Size(765, 510);
            this.tabGrRP.Text = "График РП";
            this.tabGrRP.ToolTipTitle = "Page ToolTip";
            this.tabGrRP.UniqueName = "273D0BE2CD5245BF399BDD10EC815F90";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage2.Flags = 65534;
            this.tabPage2.LastVisibleSet = true;
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(689, 374);
            this.tabPage2.Text = "Потребление";
            this.tabPage2.ToolTipTitle = "Page ToolTip";
            this.tabPage2.UniqueName = "EDB7E88EF13C4ACADC99E1DCFDB096FB";
            // 
            // tabPage3
            // 
            this.tabPage3.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage3.Flags = 65534;
            this.tabPage3.LastVisibleSet = true;
            this.tabPage3.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage3.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(689, 374);
            this.tabPage3.Text = "Суточный график";
            this.tabPage3.ToolTipTitle = "Page ToolTip";
            this.tabPage3.UniqueName = "DFC0F71D9531437D9F88851AB7ACDAE2";
            // 
            // tabPage4
            // 
            this.tabPage4.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage4.Flags = 65534;
            this.tabPage4.LastVisibleSet = true;
            this.tabPage4.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage4.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(689, 374);
            this.tabPage4.Text = "Показания";
            this.tabPage4.ToolTipTitle = "Page ToolTip";
            this.tabPage4.UniqueName = "77AE89D9E78A43F59790E6968944B508";
            // 
            // tabPage5
            // 
            this.tabPage5.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage5.Flags = 65534;
            this.tabPage5.LastVisibleSet = true;
            this.tabPage5.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage5.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(689, 374);
            this.tabPage5.Text = "Параметры качества";
            this.tabPage5.ToolTipTitle = "Page ToolTip";
            this.tabPage5.UniqueName = "831A70EF5EA54260DABF20A2FEAF4296";
            // 
            // tabPage6
            // 
            this.tabPage6.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage6.Flags = 65534;
            this.tabPage6.LastVisibleSet = true;
            this.tabPage6.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage6.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(689, 374);
            this.tabPage6.Text = "Журнал событий";
            this.tabPage6.ToolTipTitle = "Page ToolTip";
            this.tabPage6.UniqueName = "3CE04F7C023044B4839F9E27E7E20B1D";
            // 
            // tabPage7
            // 
            this.tabPage7.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage7.Flags = 65534;
            this.tabPage7.LastVisibleSet = true;
            this.tabPage7.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage7.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(689, 374);
            this.tabPage7.Text = "Время наработки";
            this.tabPage7.ToolTipTitle = "Page ToolTip";
            this.tabPage7.UniqueName = "63101AA4B7C14838F782BA87DFDAF2E0";
            // 
            // tabPage8
            // 
            this.tabPage8.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabPage8.Flags = 65534;
            this.tabPage8.LastVisibleSet = true;
            this.tabPage8.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(689, 374);
            this.tabPage8.Text = "tabPage1";
            this.tabPage8.ToolTipTitle = "Page ToolTip";
            this.tabPage8.UniqueName = "68CB082DDCC544779EBB7E018D9BAEEF";
            // 
            // trvCalcData
            // 
            this.trvCalcData.AllowRubberbandSelect = false;
            this.trvCalcData.BackColor = System.Drawing.SystemColors.Info;
            this.trvCalcData.CheckedNodes = ((System.Collections.Hashtable)(resources.GetObject("trvCalcData.CheckedNodes")));
            this.trvCalcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvCalcData.HideSelection = false;
            this.trvCalcData.Indent = 27;
            this.trvCalcData.ItemHeight = 24;
            this.trvCalcData.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.trvCalcData.Location = new System.Drawing.Point(0, 54);
            this.trvCalcData.Name = "trvCalcData";
            this.trvCalcData.SelNodes = ((System.Collections.Hashtable)(resources.GetObject("trvCalcData.SelNodes")));
            this.trvCalcData.Size = new System.Drawing.Size(240, 483);
            this.trvCalcData.TabIndex = 31;
            this.trvCalcData.AfterSelNodesChanged += new System.EventHandler(this.trvCalcData_AfterSelNodeChanged);
            this.trvCalcData.AfterSelNodeChanged += new System.EventHandler(this.trvCalcData_AfterSelNodeChanged);
            // 
            // trfCalcData
            // 
            this.trfCalcData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.trfCalcData.Collapsed = true;
            this.trfCalcData.Dock = System.Windows.Forms.DockStyle.Top;
            this.trfCalcData.Location = new System.Drawing.Point(0, 31);
            this.trfCalcData.Name = "trfCalcData";
            this.trfCalcData.Size = new System.Drawing.Size(240, 23);
            this.trfCalcData.TabIndex = 30;
            this.trfCalcData.Tree = this.trvCalcData;
            // 
            // ViewFormRP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 537);
            this.Controls.Add(this.split1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewFormRP";
            this.Text = "Схема";
            this.Activated += new System.EventHandler(this.ViewFormRP_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewFormRP_FormClosed);
            this.Load += new System.EventHandler(this.ViewFormRP_Load);
            this.Shown += new System.EventHandler(this.ViewFormRP_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel1)).EndInit();
            this.split1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel2)).EndInit();
            this.split1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
            this.split1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcnTree)).EndInit();
            this.tcnTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCalcData)).EndInit();
            this.tabCalcData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hrgSwitchersCD.Panel)).EndInit();
            this.hrgSwitchersCD.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hrgSwitchersCD)).EndInit();
            this.hrgSwitchersCD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).EndInit();
            this.kryptonPanel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TC)).EndInit();
            this.TC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabBalRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGrRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPage8)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

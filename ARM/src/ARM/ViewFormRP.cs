/*
 * Shows a tree of calculation parameters beside a two-page navigator, and embeds a child form in
 * each page to display data for the current tree selection. A page's child form is created the
 * first time that page is shown and kept in the page's Tag. Both a page switch and a tree
 * selection change go through TC_SelectedIndexChanged and CreateTab, which create the child if
 * needed, reload its data and tell it that the tree changed. Window geometry, splitter width,
 * selected page index and selected node name are saved to Config when the form closes; geometry
 * and splitter width are read back on Load and Shown. Menu items of the MDI parent window are
 * switched on or off as this form loads, activates and closes, and ToExcel either hands export to
 * the child form or copies a grid into a spreadsheet template.
 */
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ARM.Properties;
using System.Linq;
using System.Data;
using System.Drawing;
using Office;
using System.Text;
using System.IO;
using System.Globalization;

namespace ARM
{
    public partial class ViewFormRP : Form
    {
        /// <summary>
        /// Tells CreateTab which child form to build for the selected navigator page; None makes
        /// CreateTab build nothing.
        /// </summary>
        private enum SelTabType
        {
            None = -1,
            BalRp,
            GrRp
        }

        public bool btRefrClick;
        /// <summary>
        /// Captured in the constructor after SetLang, so it holds the localized caption rather than
        /// the designer one.
        /// </summary>
        private readonly string TitleStr = "";
        /// <summary>
        /// Last result of GetSelectedFiders; "-1" stands for an empty selection.
        /// </summary>
        private string curSelFiders = "-1";
        /// <summary>
        /// Taken from MainVar.localDM in the constructor and passed both to the tree loader and to
        /// every child form that CreateTab builds.
        /// </summary>
        public readonly DM dm;
        private DataSet ds;
        private readonly TreeView copyTree = new TreeView();
        private int currSelNodeLevel;
        public string currSelNodeDenom = string.Empty;
        public bool TreeAffectedNeedRedrawFlag;

        /// <summary>
        /// SetLang must run after InitializeComponent, or the designer texts would overwrite the
        /// localized ones.
        /// </summary>
        public ViewFormRP()
        {
            InitializeComponent();
            SetLang();
            if (Text != null)
            {
                TitleStr = Text;
            }
            dm = MainVar.localDM;
        }

        /// <summary>
        /// The form caption and the first page use the same resource string.
        /// </summary>
        public void SetLang()
        {
            Text = CommonResource.txtBalansRP;
            tabBalRP.Text = CommonResource.txtBalansRP;
            tabGrRP.Text = CommonResource.eGrValues;
        }

        /// <summary>
        /// In auto-load mode the saved size and location are not applied, but the saved window
        /// state always is. A saved size is used only if it is at least 120 wide and 40 high, so
        /// 100x300 is ignored. A saved location is used only if both coordinates are non-negative.
        /// The tree is then built and its first root selected before the child form of the current
        /// page is created.
        /// </summary>
        private void ViewFormRP_Load(object sender, EventArgs e)
        {
            MainVar.FixFormIcon(this);
            if (!MainW.isAutoLoadMode)
            {
                if (Config.Instance.vfRPSize.Height >= 40 && Config.Instance.vfRPSize.Width >= 120)
                    Size = Config.Instance.vfRPSize;
                if (Config.Instance.vfRPPoint.X >= 0 && Config.Instance.vfRPPoint.Y >= 0)
                    Location = Config.Instance.vfRPPoint;
            }
            WindowState = Config.Instance.vfRPFormState;
            ds = new DataSet();
            RefreshFiderTree();
            RefreshMenu(false);
            // Runs only if a child form is already attached to the selected page; otherwise
            // CreateTab below creates one.
            if (TC.SelectedPage.Tag != null)
                ((fBaseViewForm) TC.SelectedPage.Tag).TCTreeChanged();
            CreateTab(GetTabIndex(), TC);
        }

        /// <summary>
        /// A saved tree width of 25 or less is ignored, which keeps the designer's 240.
        /// </summary>
        private void ViewFormRP_Shown(object sender, EventArgs e)
        {
            if (Config.Instance.vfRPTreeWidth > 25)
                split1.SplitterDistance = Config.Instance.vfRPTreeWidth;
        }

        /// <summary>
        /// When the window is maximized or minimized, RestoreBounds is saved so that the next Load
        /// restores the normal-state size and position. Only the name of the single SelectedNode is
        /// saved as the tree selection. Each child form is closed in its own try, so an exception
        /// from one does not stop the rest from closing.
        /// </summary>
        private void ViewFormRP_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.Instance.vfRPTreeWidth = split1.SplitterDistance;
            if (WindowState != FormWindowState.Normal)
            {
                Config.Instance.vfRPSize = RestoreBounds.Size;
                Config.Instance.vfRPPoint = RestoreBounds.Location;
            }
            else
            {
                Config.Instance.vfRPSize = Size;
                Config.Instance.vfRPPoint = Location;
            }
            Config.Instance.vfRPFormState = WindowState;
            Config.Instance.ViewFRPTCMainSelectedIndex = TC.SelectedIndex;
            Config.Instance.ViewFRPTCSelectedFiders = GetSelectedNodes(trvCalcData);
            Config.Instance.Save();
            foreach (KryptonPage c in TC.Pages) // закроем все формы
                if (c.Tag != null)
                    try
                    {
                        ((fBaseViewForm) c.Tag).Close();
                    }
                    catch
                    {
                    }

            ((MainW) MdiParent).mnLegend.Enabled = false;
            ((MainW) MdiParent).RefreshMenu();

            // With is_close true, RefreshMenu disables the shared menu items only when this is the
            // last ViewFormRP among the MDI children.
            RefreshMenu(true);
        }

        /// <summary>
        /// Registers this form as the main window's active MDI form, so that main-window commands
        /// reach it.
        /// </summary>
        private void ViewFormRP_Activated(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ((MainW) ParentForm).MDIActiveForm = this;
            RefreshMenu(false);
        }

        /// <summary>
        /// Searches depth-first in pre-order below Node, never testing Node itself, with a
        /// case-insensitive substring match done through ToUpper. The first match replaces the
        /// whole selection and ends the search. For example, FindText "fid" matches a child named
        /// "Fider 1" before any of that child's descendants are checked.
        /// </summary>
        private static bool FindNode(MWControls.MWTreeView Tree, TreeNode Node, string FindText)
        {
            if (Node == null)
                return false;
            foreach (TreeNode treeNode in Node.Nodes)
            {
                if (treeNode.Text.ToUpper().Contains(FindText.ToUpper()))
                {
                    Tree.ClearSelNodes();
                    Tree.SelectNode(treeNode, true);
                    return true;
                }
                if (FindNode(Tree, treeNode, FindText))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reloads only the child form of the current page; does nothing if no page is selected or
        /// the page has no child yet.
        /// </summary>
        public void RefreshView()
        {
            if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null)
            {
                {
                    ((fBaseViewForm) TC.SelectedPage.Tag).RefreshDataRP();
                }
            }
        }

        /// <summary>
        /// The MDI parent is cast to MainW; the method returns early when the form has no parent.
        /// When the form opens or activates, it enables legend, Excel export and refresh, and
        /// disables print, timed refresh and report creation. When it closes, it turns everything
        /// off, including the refresh timer, but only if the count of open ViewFormRP children is
        /// exactly one.
        /// </summary>
        private void RefreshMenu(bool is_close)
        {
            var w = (MainW) ParentForm;
            if (w == null)
                return;
            if (!is_close)
            {
                w.mnLegend.Enabled = true;
                w.mnToExcel.Enabled = true;
                w.mnPrint.Enabled = false;
                w.mnRefresh.Enabled = true;
                w.mnTimeRefresh.Enabled = false;
                w.mnCreateReport.Enabled = false;
            }
            else
            {
                var openedForms = 0;
                foreach (Form child in w.MdiChildren)
                    if (child is ViewFormRP)
                        openedForms++;

                if (openedForms == 1)
                {
                    w.mnRefresh.Enabled = false;
                    w.mnTimeRefresh.Enabled = false;
                    w.mnTimeRefresh.Checked = false;
                    w.mnPrint.Enabled = false;
                    w.mnToExcel.Enabled = false;
                    w.RefreshTimer.Enabled = false;
                    w.mnLegend.Enabled = false;
                    w.mnCreateReport.Enabled = false;
                }
            }
            w.RefreshMenu();
        }

        /// <summary>
        /// LoadTreeView(0) may pick a node by id, but that selection is then dropped and replaced
        /// by the first root, which is also expanded. An empty tree is left with nothing selected.
        /// </summary>
        private void RefreshFiderTree()
        {
            LoadTreeView(0);

            trvCalcData.ClearSelNodes();
            if (trvCalcData.Nodes.Count > 0)
            {
                trvCalcData.SelectNode(trvCalcData.Nodes[0], true);
                trvCalcData.SelNode.Expand();
            }
        }

        /// <summary>
        /// Root nodes of type CDDIRGROUP that have no children are removed after loading. An
        /// exception raised during this pruning is swallowed, and any roots not yet visited stay in
        /// the tree. If selectNodeId matches a node, that node is selected, and it is expanded when
        /// it is a directory.
        /// </summary>
        public void LoadTreeView(int selectNodeId)
        {
                LoadCalcDataTree.LoadTree(trvCalcData, null, MainVar.ilConfTree, dm, TreeSortOrder.Number, true,
                    true, false, true);
                try
                {
                    foreach (CalcDataTreeNode rootNode in trvCalcData.Nodes)
                    {
                        if (rootNode.TypeDenom == "CDDIRGROUP")
                            if (rootNode.Nodes.Count == 0) rootNode.Remove();
                    }
                }
                catch (Exception) { }

                trvCalcData.SelectedNode = (TreeNode) LoadCalcDataTree.FindNode(trvCalcData, selectNodeId);
                if (trvCalcData.SelectedNode != null && ((CalcDataTreeNode) trvCalcData.SelectedNode).IsDir)
                    trvCalcData.SelectedNode.Expand();
        }

        /// <summary>
        /// Each selected wrapper's Node is cast to ViewTreeNode and asked for its fider string.
        /// Empty strings are dropped, and the rest are joined with commas after the leading comma
        /// is cut off. For example, results "12", "" and "7,8" give ",12,7,8" and then "12,7,8".
        /// The result is "-1" when SelNodes is null or every string is empty.
        /// </summary>
        public string GetSelectedFiders()
        {
            if (trvCalcData.SelNodes == null)
            {
                curSelFiders = "-1";
                return curSelFiders;
            }
            var fiders = "";
            var AL = new ArrayList();
            foreach (var n in trvCalcData.SelNodes.Values)
            {
                string s = LoadViewTree.GetSelectedFiders((ViewTreeNode)((MWControls.MWTreeNodeWrapper)n).Node);
                if (s != "")
                    AL.Add(s);
            }
            foreach (var s in AL)
                fiders = fiders + "," + s;
            if (fiders == "")
                curSelFiders = "-1";
            else
                curSelFiders = fiders.Substring(1, fiders.Length - 1);
            return curSelFiders;
        }

        /// <summary>
        /// Returns the Name of the single SelectedNode, not the multi-selection, or an empty string
        /// when nothing is selected.
        /// </summary>
        private string GetSelectedNodes(MWControls.MWTreeView tree)
        {
            var sb = new StringBuilder();
            if (tree.SelectedNode == null)
            {
                return string.Empty;
            }
            sb.Append(tree.SelectedNode.Name);
            return sb.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Splits the saved string on commas and drops empty entries, so "a,,b" gives the names a
        /// and b. Each root subtree is then searched for nodes with those names.
        /// </summary>
        private void SetSelectedNodes(MWControls.MWTreeView tree, string selectedNodes)
        {
            if (String.IsNullOrEmpty(selectedNodes))
            {
                return;
            }
            var sels = new List<string>();
            foreach (string pair in selectedNodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sels.Add(pair);
            }

            foreach (TreeNode node in tree.Nodes)
            {
                SelectNodes(node, sels);
            }
        }

        /// <summary>
        /// When a node matches, recursion stops there, so its descendants are never checked, even
        /// if they match too.
        /// </summary>
        private void SelectNodes(TreeNode node, List<string> selectedNodes)
        {
            if (selectedNodes.Contains(node.Name))
            {
                ((MWControls.MWTreeView) node.TreeView).SelectNode(node, true);
                return;
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                SelectNodes(childNode, selectedNodes);
            }
        }
        /// <summary>
        /// Notifies the current child first, then takes the page-change path. That path calls
        /// CreateTab, which runs RefreshDataRP, and then calls TCTreeChanged again, so an existing
        /// child is notified twice.
        /// </summary>
        private void trvCalcData_AfterSelNodeChanged(object sender, EventArgs e)
        {
            if (TC.SelectedPage != null && TC.SelectedPage.Tag != null)
                ((fBaseViewForm) TC.SelectedPage.Tag).TCTreeChanged();
            TC_SelectedIndexChanged(null, null);
        }

        private void trvCalcData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeAffectedNeedRedrawFlag = true; //если просто выделенный узел поменяется нужно будет перерисовать иначе нет. 
        }

        #region Вкладки

        /// <summary>
        /// Pages are compared by reference, so any page other than the two known ones maps to None.
        /// </summary>
        private SelTabType GetTabIndex()
        {
            if (TC.SelectedPage == tabBalRP) return SelTabType.BalRp;
            if (TC.SelectedPage == tabGrRP) return SelTabType.GrRp;
            return SelTabType.None;
        }

        /// <summary>
        /// The child form is created only when the selected page has none in its Tag. TopLevel must
        /// be false before Parent is set, because WinForms refuses to parent a top-level form.
        /// Storing the form in Tag lets later calls reuse it. RefreshDataRP runs on every call, for
        /// a new child and a reused one alike.
        /// </summary>
        private void CreateTab(SelTabType type, KryptonNavigator tc)
        {
            if (tc.SelectedPage == null)
                return;
            var pg = (fBaseViewForm) tc.SelectedPage.Tag;
            if (pg == null)
            {
                switch (type)
                {
                    case SelTabType.BalRp:
                        pg = new fViewBalanceRP(dm, ParentForm, this, true);
                        break;
                    case SelTabType.GrRp:
                        pg = new fViewGrRP(dm, ParentForm, this, true);
                        break;
                    default:
                        break;
                }
                if (pg == null)
                    return;
                {
                    pg.TopLevel = false;
                    pg.WindowState = FormWindowState.Normal;
                    pg.FormBorderStyle = FormBorderStyle.None;
                    pg.Dock = DockStyle.Fill;
                    pg.Parent = tc.SelectedPage;
                    tc.SelectedPage.Tag = pg;
                    pg.Show();
                }
            }
            pg.RefreshDataRP();
        }

        /// <summary>
        /// Also called directly with null arguments from the tree selection handler. After the
        /// child is ensured, it is told that the tree changed, and the legend menu item is enabled.
        /// </summary>
        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateTab(GetTabIndex(), TC);
            if (TC.SelectedPage != null)
            {
                ((fBaseViewForm) TC.SelectedPage.Tag).TCTreeChanged();
                ((MainW) MdiParent).mnLegend.Enabled = true;
                ((MainW) MdiParent).RefreshMenu();
            }
        }

        #endregion

        /// <summary>
        /// False when the current page has no child form yet.
        /// </summary>
        private bool GetIsTxtMode()
        {
            return TC.SelectedPage.Tag != null &&
                   ((fBaseViewForm) TC.SelectedPage.Tag).isTxtMode();
        }

        private void printToolStripButton_Click()
        {
        }

        public void Print()
        {
            printToolStripButton_Click();
        }


        /// <summary>
        /// Balance and graph child forms export by themselves. Other children export here only in
        /// text mode, from the grid and template names returned by GetDataToExcel.
        /// </summary>
        public void ToExcel()
        {
            if (TC.SelectedPage.Tag != null && TC.SelectedPage.Tag is fViewBalanceRP)
            {
                ((fViewBalanceRP)TC.SelectedPage.Tag).ToExcel();
                return;
            }
            if (TC.SelectedPage != null && TC.SelectedPage.Tag is fViewGrRP)
            {
                ((fViewGrRP)TC.SelectedPage.Tag).ToExcel();
                return;
            }
            if (!GetIsTxtMode())
                return;
            List <string> ReportPath;
            DataGridView dgv;
            bool is_we = false;
            /*для работы с текстовыми данными*/
            if (TC.SelectedIndex >= 0 && TC.SelectedPage.Tag != null)
            {
                ((fBaseViewForm)TC.SelectedPage.Tag).GetDataToExcel(out dgv, out ReportPath, out is_we);
            }
            else
            {
                return;
            }
            // Shows an error and stops if no spreadsheet document can be obtained.
            Office.ATableDocument doc = Office.ATableDocument.GetInstance();
            try
            {
                if (doc == null)
                {
                    Err.ShowError(CommonResource.cError + "!", CommonResource.mTableEditorErr);
                    return;
                }
                // Each of the three template names in ReportPath is tried in order, first with
                // GetDefaultTemplateExtX and then with GetDefaultTemplateExt, and the first file
                // that exists wins. If none exists, the message shows the last path tried. A
                // ReportPath with fewer than three entries throws on a missing index, and the
                // catch below shows that error.
                var TemplatePath = Application.StartupPath + "\\Reports\\Templates\\" + ReportPath[0] + "." + doc.GetDefaultTemplateExtX();
                if (!File.Exists(TemplatePath))
                {
                    TemplatePath = Application.StartupPath + "\\Reports\\Templates\\" + ReportPath[0] + "." + doc.GetDefaultTemplateExt();
                    if (!File.Exists(TemplatePath))
                    {
                        TemplatePath = Application.StartupPath + "\\Reports\\Templates\\" + ReportPath[1] + "." + doc.GetDefaultTemplateExtX();
                        if (!File.Exists(TemplatePath))
                        {
                            TemplatePath = Application.StartupPath + "\\Reports\\Templates\\" + ReportPath[1] + "." + doc.GetDefaultTemplateExt();
                            if (!File.Exists(TemplatePath))
                            {
                                TemplatePath = Application.StartupPath + "\\Reports\\Templates\\" + ReportPath[2] + "." + doc.GetDefaultTemplateExtX();
                                if (!File.Exists(TemplatePath))
                                {
                                    TemplatePath = Application.StartupPath + "\\Reports\\Templates\\" + ReportPath[2] + "." + doc.GetDefaultTemplateExt();
                                    if (!File.Exists(TemplatePath))
                                    {
                                        MessageBox.Show(CommonResource.mReportNotFound + TemplatePath);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                doc.Create(TemplatePath, 1);
                // The number of visible columns sets the width of the value array and of the range
                // written later.
                var showedColumns = dgv.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
                object[,] rangeVal1;
                // Headers go into row 1 unless is_we is set. The counter it moves only past
                // visible columns, so hidden columns leave no gaps.
                if (!is_we)
                {
                    int it = 1;
                    //загол
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        if (dgv.Columns[i].Visible)
                        {
                            doc.SetCellValue(1, it, dgv.Columns[i].HeaderText);
                            if (i + 1 == dgv.Columns.Count) break;
                            it++;
                        }
                    }
                }
                // Data is gathered into one array and written in a single call after the loops.
                rangeVal1 = new object[dgv.RowCount, showedColumns];
                for (int i = 0; i < dgv.RowCount; i++)
                {
                    // l is the output column and moves only on visible columns.
                    int l = 0;
                    //значения
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        if (dgv.Columns[j].Visible)
                        {
                            var val1 = dgv[j, i].FormattedValue;
                            // An empty cell still uses up an output column. It stays null, except
                            // in "ots" templates, where it becomes an empty string.
                            if (val1 == null || val1 == DBNull.Value)
                            {
                                if (doc.GetDefaultTemplateExt() == "ots")
                                {
                                    rangeVal1[i, l] = string.Empty;
                                }
                                l++;
                            }
                            else
                            {
                                int n;
                                // Conversion order is integer, then double, then date, then the
                                // raw formatted value. For example, "42" is stored as an int with
                                // number format 0, and "3.5" as a double formatted with
                                // PrecisionAutoread. Format rows start at 4 + i to match the data
                                // block, which begins at row 4.
                                if (Int32.TryParse(val1.ToString(), out n))
                                {
                                    rangeVal1[i, l] = n;
                                    doc.SetCellNumberFormat(4 + i, 1 + l, 0);
                                }
                                else
                                {
                                    double n1;
                                    if (Double.TryParse(val1.ToString(), out n1))
                                    {
                                        rangeVal1[i, l] = n1;
                                        doc.SetCellNumberFormat(4 + i, 1 + l, Config.Instance.PrecisionAutoread);
                                    }
                                    else
                                    {
                                        DateTime n2;
                                        // Tries MainVar.cDTime, then MainVar.cDT, then a general
                                        // parse. A column named "dt" keeps the time and is written
                                        // as day.month.year hour:minute; any other date column
                                        // gets only the culture's short date.
                                        if (DateTime.TryParseExact(val1.ToString(), MainVar.cDTime, null, DateTimeStyles.None, out n2) ||
                                            DateTime.TryParseExact(val1.ToString(), MainVar.cDT, null, DateTimeStyles.None, out n2) ||
                                            DateTime.TryParse(val1.ToString(), out n2)
                                            )
                                        {
                                            var N = n2;
                                            if (dgv.Columns[j].Name == "dt")
                                            {
                                                rangeVal1[i, l] = String.Format("{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}",
                                                                                N.Day, N.Month, N.Year, N.Hour,N.Minute);
                                            }
                                            else
                                            {
                                                rangeVal1[i, l] = n2.ToShortDateString();
                                            }
                                        }
                                        else
                                            rangeVal1[i, l] = val1;
                                    }
                                }
                                // In "ots" templates, any value that is still null is replaced
                                // with an empty string.
                                if (doc.GetDefaultTemplateExt() == "ots" && rangeVal1[i, l] == null)
                                {
                                    rangeVal1[i, l] = string.Empty;
                                }
                                l++;
                            }
                        }
                    }
                }
                // Writes the block from row 4, column 1. With 10 visible rows and 5 visible
                // columns it covers rows 4 to 13 and columns 1 to 5.
                doc.SetRangeValue(4, 1, 4 + (dgv.Rows.GetRowCount(DataGridViewElementStates.Visible) - 1),
                                  1 + (showedColumns - 1), rangeVal1);
                if (doc != null)
                {
                    // The document is shown before Release.
                    doc.Show();
                    doc.Release();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}: {1}", CommonResource.cError, ex.Message),
                                CommonResource.cError);
            }
        }
        

        /// <summary>
        /// Reloads the current child's data before telling it that the tree changed.
        /// </summary>
        private void TCTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TC.SelectedIndex >= 0)
            {
                ((fBaseViewForm) TC.SelectedPage.Tag).RefreshDataRP();
                ((fBaseViewForm) TC.SelectedPage.Tag).TCTreeChanged();
            }
        }
    }
}

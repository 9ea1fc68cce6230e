/*
 * Implements a collapsible search panel that walks a TreeView depth-first and selects the next
 * node matching the typed text. Clicking the button or pressing Enter in the text box runs
 * btFind_Click, which calls FindNode. FindNode remembers the last hit in _lastSearchNode, so each
 * later call resumes after that node. Once a search succeeds, Enter pressed in the tree also
 * continues it. Editing the text resets the state through ClearLastSearchNode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ARM.Common
{
    /// <summary>
    /// Поведение для показа полей ввода параметров при поиске
    /// </summary>
    public class TreeFinder : UserControl
    {
        /// <summary>
        /// Дерево, в котором выполняется поиск
        /// </summary>
        public TreeView Tree { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public TreeFinder()
        {
            InitializeComponent();
            // The resource strings here replace the heading and button text set in
            // InitializeComponent, so they must come after it.
            HGFinde.ValuesPrimary.Heading = ARM.Properties.CommonResource.cFind;
            this.btFind.Text = ARM.Properties.CommonResource.btSearch;
            // Called only to make the height match the header group's initial collapsed state.
            BTShowFinde_Click(null, null);
            
        }

        /// <summary>
        /// Флаг свернутости
        /// </summary>
        public bool Collapsed
        {
            get { return HGFinde.Collapsed; }
            set
            {
                HGFinde.Collapsed = value;
                // 23 leaves only the header visible; 55 is the full designed height set in
                // InitializeComponent.
                this.Height = HGFinde.Collapsed ? 23 : 55;
                BTShowFinde.Type = value ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }

        /// <summary>
        /// Последний элемент из которого начинать поиск (полезно при поиске по нажатию кнопки Enter)
        /// </summary>
        private TreeNode _lastSearchNode;

        /// <summary>
        /// Если в дереве есть флаг какого-то поиска
        /// </summary>
        private bool hasSome;

        /// <summary>
        /// Обработчик подписки на нажатие клавиши в дереве, по нажатию Enter выполняет поиск следующего элемента,
        /// если панель поиска развернута и ввод не пустой
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the tree repeats the search only while the panel is expanded and the query
            // is non-empty.
            if (Tree != null && !HGFinde.Collapsed && !string.IsNullOrEmpty(edFind.Text) && e.KeyChar == (char)Keys.Enter)
                btFind.PerformClick();
        }

        private void BTShowFinde_Click(object sender, EventArgs e)
        {
            // Resizes the control to match the header group's current collapsed state, using the
            // same heights as Collapsed.
            this.Height = HGFinde.Collapsed ? 23 : 55;
        }

        /// <summary>
        /// Обработчик нажатия на кнопку "Искать"
        /// подключает обработчик события нажатия клавиши в дереве
        /// делает предыдущий метод ввода семени таким же как и по кнопке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btFind_Click(object sender, EventArgs e)
        {
            if (Tree != null)
            {
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times the button is clicked.
                Tree.KeyPress -= TreeView_KeyPress;
                Tree.KeyPress += TreeView_KeyPress; 
                
            }
            if (string.IsNullOrEmpty(edFind.Text) || Tree == null)
                return;

            // The query is lowered here because FindNode compares it with lowered node text.
            if (!FindNode(Tree.Nodes, edFind.Text.ToLower()))
            {
                // A failure after an earlier hit (hasSome) means the matches ran out rather than
                // never existed. By then _lastSearchNode has usually been cleared during the walk,
                // so the next click starts again from the top.
                MessageBox.Show(hasSome ? ARM.Properties.CommonResource.mnSearchCompleteMessage : ARM.Properties.CommonResource.mnNotFoundErr, ARM.Properties.CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                btFind.Text = ARM.Properties.CommonResource.btSearch;
            }
            else
            {
                btFind.Text = ARM.Properties.CommonResource.btnSearchNext;
                hasSome = true;
                // Focus moves to the tree so that Enter pressed there triggers the next search.
                this.Tree.Focus();
            }
        }

        /// <summary>
        /// Поиск ноды по введенному в строку поиска, алгоритм зависит от того, сколько уже было найдено нод с таким параметром
        /// Иными словами если мы уже 2 раза нажимали на кнопку поиск, то мы найдем 3ю ноду с таким значением, если возможно
        /// </summary>
        /// <param name="Nodes"></param>
        /// <param name="FindText"></param>
        /// <returns></returns>
        private bool FindNode(TreeNodeCollection Nodes, string FindText)
        {
            foreach (TreeNode node in Nodes)
            {

                long SeedValue = -1; //семя

                // TryParse writes 0 when it fails, so the value is set back to -1. Nodes of other
                // types skip parsing and keep -1.
                if ((node is ViewTreeNode || node is ConfTreeNode) && !Int64.TryParse(FindText, out SeedValue)) SeedValue = -1;

                // Если последний элемент не задан, то мы в самом начале поиска и ищем первую запись
                if (_lastSearchNode == null)
                {
                    // A numeric query also matches a ViewTreeNode by its Serial. For example, the
                    // query "42" hits a node with Serial 42 even if its text lacks "42".
                    if ((node is ViewTreeNode && ((ViewTreeNode)node).Serial == SeedValue) || node.Text.ToLower().Contains(FindText))
                    {
                        _lastSearchNode = node;

                        // OnFilterMode is raised only while the selection changes and is lowered
                        // again just before returning.
                        if (Tree.Parent is TreeControl)
                        {
                            (Tree.Parent as TreeControl).OnFilterMode = true;

                           
                        }

                        // In multi-select mode the old selection is cleared first, so the found
                        // node ends up as the only selected node.
                        if (Tree is MWControls.MWTreeView && ((MWControls.MWTreeView)Tree).MultiSelect == MWControls.TreeViewMultiSelect.Multi)
                        {
                            ((MWControls.MWTreeView)Tree).ClearSelNodes();
                            ((MWControls.MWTreeView)Tree).SelectNode(node, true);
                            Tree.SelectedNode = node;
                        }
                        else
                            Tree.SelectedNode = node;

                        if (Tree.Parent is TreeControl)
                        {
                            (Tree.Parent as TreeControl).OnFilterMode = false;
                         
                        }
                        return true;
                    }
                }
                else
                {
                    // While resuming, nodes are skipped until the previous hit is reached.
                    // Clearing it there lets the search continue into that node's children and
                    // then its later siblings. With A, its child A1 and sibling B all matching,
                    // successive calls return A, then A1, then B.
                    if (_lastSearchNode == node)
                        _lastSearchNode = null;
                }
                // Заглядываем в компоненты этой ноды
                if (FindNode(node.Nodes, FindText))
                    return true;
            }
            // The whole subtree was walked without a new match.
            return false;
        }

        /// <summary>
        /// Сбросить поиск
        /// </summary>
        public void ClearLastSearchNode()
        {
            // Resets the search so the next one starts at the first node and reports "not found"
            // rather than "search complete".
            _lastSearchNode = null;
            btFind.Text = ARM.Properties.CommonResource.btSearch;
            hasSome = false;
        }

        private void edFind_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the query restarts the search from the top.
            ClearLastSearchNode();
        }

        private void edFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the text box runs the same path as clicking the button.
            if (e.KeyChar == (char)Keys.Enter)
                btFind.PerformClick();
        }

        private IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGFinde;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup BTShowFinde;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel12;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel14;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFind;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel15;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edFind;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the header group, which holds nested panels with the button on the left and the
        /// text box stretched to its right.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreeFinder));
            this.HGFinde = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.BTShowFinde = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.kryptonPanel12 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel14 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btFind = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonPanel15 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.edFind = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            ((ISupportInitialize)(this.HGFinde)).BeginInit();
            ((ISupportInitialize)(this.HGFinde.Panel)).BeginInit();
            this.HGFinde.Panel.SuspendLayout();
            this.HGFinde.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel12)).BeginInit();
            this.kryptonPanel12.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel14)).BeginInit();
            this.kryptonPanel14.SuspendLayout();
            ((ISupportInitialize)(this.kryptonPanel15)).BeginInit();
            this.kryptonPanel15.SuspendLayout();
            this.SuspendLayout();
            // 
            // HGFinde
            // 
            this.HGFinde.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] { this.BTShowFinde });
            this.HGFinde.Dock = DockStyle.Fill;
            this.HGFinde.HeaderVisibleSecondary = false;
            this.HGFinde.Location = new Point(0, 0);
            this.HGFinde.Name = "HGFinde";
            this.HGFinde.Panel.Controls.Add(this.kryptonPanel12);
            this.HGFinde.Size = new Size(518, 55);
            this.HGFinde.StateDisabled.HeaderPrimary.Content.ShortText.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.HGFinde.StateNormal.HeaderPrimary.Content.ShortText.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.HGFinde.TabIndex = 4;
            this.HGFinde.ValuesPrimary.Heading = ARM.Properties.CommonResource.cSearch;
            this.HGFinde.ValuesPrimary.Image = ((Image)(resources.GetObject("HGFinde.ValuesPrimary.Image")));
            // 
            // BTShowFinde
            // 
            this.BTShowFinde.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            this.BTShowFinde.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.BTShowFinde.Click += new EventHandler(this.BTShowFinde_Click);
            // 
            // kryptonPanel12
            // 
            this.kryptonPanel12.Controls.Add(this.kryptonPanel14);
            this.kryptonPanel12.Dock = DockStyle.Fill;
            this.kryptonPanel12.Location = new Point(0, 0);
            this.kryptonPanel12.Name = "kryptonPanel12";
            this.kryptonPanel12.Size = new Size(516, 31);
            this.kryptonPanel12.TabIndex = 0;
            // 
            // kryptonPanel14
            // 
            this.kryptonPanel14.Controls.Add(this.btFind);
            this.kryptonPanel14.Controls.Add(this.kryptonPanel15);
            this.kryptonPanel14.Dock = DockStyle.Fill;
            this.kryptonPanel14.Location = new Point(0, 0);
            this.kryptonPanel14.Name = "kryptonPanel14";
            this.kryptonPanel14.Padding = new Padding(5);
            this.kryptonPanel14.Size = new Size(516, 31);
            this.kryptonPanel14.TabIndex = 32;
            // 
            // btFind
            // 
            this.btFind.Location = new Point(5, 3);
            this.btFind.Name = "btFind";
            this.btFind.Size = new Size(57, 25);
            this.btFind.TabIndex = 33;
            this.btFind.Values.Text = "Искать";
            this.btFind.Click += new EventHandler(this.btFind_Click);
            // 
            // kryptonPanel15
            // 
            this.kryptonPanel15.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.kryptonPanel15.Controls.Add(this.edFind);
            this.kryptonPanel15.Location = new Point(62, 4);
            this.kryptonPanel15.Name = "kryptonPanel15";
            this.kryptonPanel15.Padding = new Padding(1);
            this.kryptonPanel15.Size = new Size(449, 24);
            this.kryptonPanel15.TabIndex = 33;
            // 
            // edFind
            // 
            this.edFind.Dock = DockStyle.Fill;
            this.edFind.Location = new Point(1, 1);
            this.edFind.Name = "edFind";
            this.edFind.Size = new Size(447, 23);
            this.edFind.TabIndex = 0;
            this.edFind.TextChanged += new EventHandler(this.edFind_TextChanged);
            this.edFind.KeyPress += new KeyPressEventHandler(this.edFind_KeyPress);
            // 
            // TreeFinder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.HGFinde);
            this.Name = "TreeFinder";
            this.Size = new Size(518, 55);
            ((ISupportInitialize)(this.HGFinde.Panel)).EndInit();
            this.HGFinde.Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.HGFinde)).EndInit();
            this.HGFinde.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel12)).EndInit();
            this.kryptonPanel12.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel14)).EndInit();
            this.kryptonPanel14.ResumeLayout(false);
            ((ISupportInitialize)(this.kryptonPanel15)).EndInit();
            this.kryptonPanel15.ResumeLayout(false);
            this.kryptonPanel15.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

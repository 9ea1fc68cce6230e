/*
 * Layers multi-node selection on top of a TreeView, which natively tracks one SelectedNode,
 * keeping its own table of highlighted nodes that Ctrl and Shift clicks add to or trim. A native
 * selection change passes through OnBeforeSelect, which snapshots the current set and last node.
 * It then reaches OnAfterSelect, which applies the click rules in ApplyClick and compares the
 * result with the snapshot to raise at most one of the two events. A click on the already-current
 * node produces no select events, so WndProc and OnNodeMouseClick detect it and run the same
 * snapshot, apply and compare sequence. The selecting flag marks selections made from code so they
 * skip click handling, and MWTreeNodeWrapper keeps each node's prior colors for restoring on
 * deselection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MWControls
{
    /// <summary>
    /// Дерево с выделением нескольких узлов (Ctrl+клик, Shift+клик).
    /// SelNodes хранит выделенные узлы: ключ - node.GetHashCode(), значение - MWTreeNodeWrapper.
    /// SelNode - последний выделенный узел. В режиме Classic дерево ведет себя как обычный TreeView,
    /// выделение отслеживается только через SelectNode().
    /// </summary>
    public class MWTreeView : TreeView
    {
        /// <summary>
        /// Every lookup recomputes node.GetHashCode(), so an entry is found only while that value
        /// matches the one used when the node was added.
        /// </summary>
        private Hashtable selNodes = new Hashtable();
        private Hashtable checkedNodes = new Hashtable();
        private TreeNode selNode;
        /// <summary>
        /// Start of a Shift range; plain clicks, Ctrl clicks and SelectNode move it, Shift clicks
        /// do not, so repeated Shift clicks all extend from the same node.
        /// </summary>
        private TreeNode anchorNode;
        private TreeViewMultiSelect multiSelect = TreeViewMultiSelect.Multi;
        // Выделение меняет сам контрол (SelectNode), клик не обрабатывается
        private bool selecting;
        // Узел был выделен до клика (Ctrl+клик по нему снимает выделение)
        private bool wasSelected;
        /// <summary>
        /// Snapshot written by SaveState and consumed by RaiseChanged; oldKeys being null means no
        /// click is pending.
        /// </summary>
        private TreeNode oldSelNode;
        private object[] oldKeys;
        // Текущее нажатие мыши уже сменило выбранный узел
        private bool selectedInPress;
        /// <summary>
        /// Win32 left-button-down message, used to reset selectedInPress at the start of each left
        /// press.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// Сменился последний выделенный узел (SelNode)
        /// </summary>
        public event EventHandler AfterSelNodeChanged;

        /// <summary>
        /// Сменился набор выделенных узлов при том же SelNode
        /// </summary>
        public event EventHandler AfterSelNodesChanged;

        [DefaultValue(TreeViewMultiSelect.Multi)]
        public TreeViewMultiSelect MultiSelect
        {
            get { return multiSelect; }
            set { multiSelect = value; }
        }

        /// <summary>
        /// Выделение рамкой. Все формы его отключают; рамкой дерево не выделяет.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowRubberbandSelect { get; set; }

        /// <summary>
        /// Выделенные узлы: ключ node.GetHashCode(), значение MWTreeNodeWrapper. null заменяется пустой таблицей.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Hashtable SelNodes
        {
            get { return selNodes; }
            set { selNodes = value ?? new Hashtable(); }
        }

        /// <summary>
        /// Отмеченные (CheckBoxes) узлы: ключ node.GetHashCode(), значение - узел.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Hashtable CheckedNodes
        {
            get { return checkedNodes; }
            set { checkedNodes = value ?? new Hashtable(); }
        }

        /// <summary>
        /// Последний выделенный узел (узел, убранный из дерева, не возвращается).
        /// Присвоение оставляет выделенным только этот узел.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelNode
        {
            // Once the node is removed from this tree the field still holds it, but the property
            // returns null.
            get { return selNode != null && selNode.TreeView == this ? selNode : null; }
            set
            {
                // Assigning null just empties the selection and raises no event.
                ClearSelNodes();
                if (value != null)
                    SelectNode(value, true);
            }
        }

        private bool IsMulti
        {
            // Relies on the enum's numeric order: only values from Multi through
            // MultiPathToParents count as multi-select; anything else behaves as single selection.
            get { return multiSelect >= TreeViewMultiSelect.Multi && multiSelect <= TreeViewMultiSelect.MultiPathToParents; }
        }

        /// <summary>
        /// Добавляет узел к выделенным. true - узел становится и текущим узлом дерева (SelectedNode)
        /// с событиями выбора; false - только отмечается (так вызывают из BeforeSelect).
        /// </summary>
        public bool SelectNode(TreeNode node, bool setCurrent)
        {
            if (node == null)
                return false;
            // Captured before AddNode overwrites selNode, so the event fires only when the last
            // node really changes.
            TreeNode old = SelNode;
            AddNode(node);
            anchorNode = node;
            if (setCurrent)
            {
                if (SelectedNode != node)
                {
                    // Makes the Before/AfterSelect overrides treat this assignment as code-driven
                    // instead of a click that would replace the set; finally clears it even if a
                    // handler throws.
                    selecting = true;
                    try
                    {
                        SelectedNode = node;
                    }
                    finally
                    {
                        selecting = false;
                    }
                }
                if (old != node)
                    OnAfterSelNodeChanged(EventArgs.Empty);
            }
            return true;
        }

        /// <summary>
        /// Снимает выделение с узла (без событий, как ClearSelNodes)
        /// </summary>
        public void DeselectNode(TreeNode node)
        {
            // SelNode moves only when the removed node was in the set and was the last one.
            if (node != null && RemoveNode(node) && selNode == node)
                selNode = FirstSelected();
        }

        /// <summary>
        /// Снимает выделение со всех узлов (без событий)
        /// </summary>
        public void ClearSelNodes()
        {
            // Colors are restored before the table is cleared because the wrappers hold the only
            // copy of them.
            foreach (object w in selNodes.Values)
                MWTreeNodeWrapper.Deselect(w as MWTreeNodeWrapper);
            selNodes.Clear();
            selNode = null;
        }

        /// <summary>
        /// Возвращает узлу его цвета до выделения
        /// </summary>
        public void LowlightNode(TreeNode node)
        {
            if (node != null)
                MWTreeNodeWrapper.Deselect(selNodes[node.GetHashCode()] as MWTreeNodeWrapper);
        }

        private void HighlightNode(TreeNode node)
        {
            if (!IsMulti)
                return;
            node.BackColor = SystemColors.Highlight;
            node.ForeColor = SystemColors.HighlightText;
        }

        private void AddNode(TreeNode node)
        {
            int key = node.GetHashCode();
            // A repeated add keeps the first wrapper; a new one would capture the highlight colors
            // as the originals. selNode still moves to the node.
            if (!selNodes.ContainsKey(key))
            {
                selNodes.Add(key, new MWTreeNodeWrapper(node));
                HighlightNode(node);
            }
            selNode = node;
        }

        private bool RemoveNode(TreeNode node)
        {
            MWTreeNodeWrapper w = selNodes[node.GetHashCode()] as MWTreeNodeWrapper;
            if (w == null)
                return false;
            MWTreeNodeWrapper.Deselect(w);
            selNodes.Remove(node.GetHashCode());
            return true;
        }

        private TreeNode FirstSelected()
        {
            // Hashtable order is not insertion order, so which node counts as first is
            // unspecified; returns null on an empty set.
            foreach (MWTreeNodeWrapper w in selNodes.Values)
                return w.Node;
            return null;
        }

        /// <summary>
        /// Можно ли выделить узлы a и b вместе в текущем режиме
        /// </summary>
        private bool Compatible(TreeNode a, TreeNode b)
        {
            // Example: in MultiSameLevel a level-2 and a level-1 node are incompatible; in the
            // path modes a root and its grandchild are compatible but two siblings are not.
            switch (multiSelect)
            {
                case TreeViewMultiSelect.MultiSameBranchAndLevel:
                    return a.Parent == b.Parent;
                case TreeViewMultiSelect.MultiSameBranch:
                    return RootOf(a) == RootOf(b);
                case TreeViewMultiSelect.MultiSameLevel:
                    return a.Level == b.Level;
                case TreeViewMultiSelect.MultiPathToParent:
                case TreeViewMultiSelect.MultiPathToParents:
                    return IsAncestor(a, b) || IsAncestor(b, a);
                default:
                    return true;
            }
        }

        private static TreeNode RootOf(TreeNode n)
        {
            while (n.Parent != null)
                n = n.Parent;
            return n;
        }

        private static bool IsAncestor(TreeNode parent, TreeNode n)
        {
            for (; n != null; n = n.Parent)
                if (n == parent)
                    return true;
            return false;
        }

        /// <summary>
        /// Выделение по клику (или смене текущего узла) с учетом Ctrl и Shift
        /// </summary>
        private void ApplyClick(TreeNode node, Keys keys)
        {
            bool ctrl = (keys & Keys.Control) != 0;
            bool shift = (keys & Keys.Shift) != 0;
            // Plain click or single-select mode: the set becomes just this node and the anchor
            // moves to it.
            if (!IsMulti || (!ctrl && !shift))
            {
                ClearSelNodes();
                AddNode(node);
                anchorNode = node;
                return;
            }
            // Shift alone replaces the set with the range; Shift+Ctrl adds the range to it. With
            // no anchor in this tree, the click falls through to the Ctrl rules.
            if (shift && anchorNode != null && anchorNode.TreeView == this)
            {
                if (!ctrl)
                    ClearSelNodes();
                bool down = false;
                // Walks visible nodes down from the anchor to pick the direction. Example: anchor
                // on row 5, click on row 2; row 2 is not found below, so the next loop walks 5, 4,
                // 3, 2.
                for (TreeNode n = anchorNode; n != null; n = n.NextVisibleNode)
                    if (n == node)
                    {
                        down = true;
                        break;
                    }
                for (TreeNode n = anchorNode; n != null; n = down ? n.NextVisibleNode : n.PrevVisibleNode)
                {
                    // Range nodes incompatible with the clicked node are skipped, e.g. in
                    // MultiSameLevel only rows at the clicked node's level are added.
                    if (Compatible(n, node))
                        AddNode(n);
                    if (n == node)
                        break;
                }
                // The clicked node is added last so it becomes selNode; the anchor stays put.
                AddNode(node);
                return;
            }
            // A Ctrl click on a node that was already selected before the click toggles it off,
            // though the native SelectedNode stays on it.
            if (wasSelected)
            {
                RemoveNode(node);
                if (selNode == node)
                    selNode = FirstSelected();
                return;
            }
            // Keys are copied because RemoveNode changes the table during the loop; incompatible
            // nodes are dropped before the new one is added.
            foreach (object k in new ArrayList(selNodes.Keys))
            {
                MWTreeNodeWrapper w = (MWTreeNodeWrapper)selNodes[k];
                if (!Compatible(w.Node, node))
                    RemoveNode(w.Node);
            }
            AddNode(node);
            anchorNode = node;
        }

        private void SaveState(TreeNode node)
        {
            oldSelNode = selNode;
            oldKeys = new object[selNodes.Count];
            selNodes.Keys.CopyTo(oldKeys, 0);
            // Computed before ApplyClick alters the set, which is what the toggle in ApplyClick
            // needs.
            wasSelected = node != null && selNodes.ContainsKey(node.GetHashCode());
        }

        private void RaiseChanged()
        {
            if (oldKeys == null)
                return;
            // Example: old {A,B}, new {A,C}: the counts match but B is missing, so changed becomes
            // true.
            bool changed = oldKeys.Length != selNodes.Count;
            foreach (object k in oldKeys)
                changed |= !selNodes.ContainsKey(k);
            oldKeys = null;
            // A change of last node takes precedence, so at most one event is raised per click.
            if (oldSelNode != selNode)
                OnAfterSelNodeChanged(EventArgs.Empty);
            else if (changed)
                OnAfterSelNodesChanged(EventArgs.Empty);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (!selecting && multiSelect != TreeViewMultiSelect.Classic)
                SaveState(e.Node);
            base.OnBeforeSelect(e);
            // A cancelled change drops the snapshot so a later AfterSelect cannot use stale state.
            if (e.Cancel)
                oldKeys = null;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Requires the snapshot from BeforeSelect. ModifierKeys is read when the event runs,
            // so keyboard navigation with Shift or Ctrl held is handled like a click too.
            bool click = !selecting && multiSelect != TreeViewMultiSelect.Classic && oldKeys != null && e.Node != null;
            if (click)
                ApplyClick(e.Node, Control.ModifierKeys);
            // Set on every selection, code-driven ones included, so a NodeMouseClick from the same
            // press does not apply the click a second time.
            selectedInPress = true;
            base.OnAfterSelect(e);
            // Runs after base handlers, so AfterSelect subscribers see the new set before either
            // selection event.
            if (click)
                RaiseChanged();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDOWN)
                selectedInPress = false;
            base.WndProc(ref m);
        }

        /// <summary>
        /// Клик по текущему узлу не вызывает BeforeSelect/AfterSelect, поэтому обрабатывается здесь
        /// (NodeMouseClick приходит до или после AfterSelect, смотря по платформе)
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // Only a left click on the current node in a press that did not change the selection,
            // i.e. a repeat click on the same node.
            if (e.Button == MouseButtons.Left && multiSelect != TreeViewMultiSelect.Classic &&
                e.Node != null && e.Node == SelectedNode && !selectedInPress)
            {
                TreeViewHitTestLocations loc = HitTest(e.X, e.Y).Location;
                // Clicks on the expand button, indent or row background leave the selection alone.
                if (loc == TreeViewHitTestLocations.Label || loc == TreeViewHitTestLocations.Image)
                {
                    SaveState(e.Node);
                    ApplyClick(e.Node, Control.ModifierKeys);
                    RaiseChanged();
                }
            }
            base.OnNodeMouseClick(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // Mirrors check state into the table, keyed by the same hash used for selection.
                if (e.Node.Checked)
                    checkedNodes[e.Node.GetHashCode()] = e.Node;
                else
                    checkedNodes.Remove(e.Node.GetHashCode());
            }
            base.OnAfterCheck(e);
        }

        protected virtual void OnAfterSelNodeChanged(EventArgs e)
        {
            if (AfterSelNodeChanged != null)
                AfterSelNodeChanged(this, e);
        }

        protected virtual void OnAfterSelNodesChanged(EventArgs e)
        {
            if (AfterSelNodesChanged != null)
                AfterSelNodesChanged(this, e);
        }
    }

    /// <summary>
    /// Выделенный узел MWTreeView и его цвета до выделения
    /// </summary>
    public class MWTreeNodeWrapper
    {
        private readonly TreeNode node;
        private readonly Color backColor;
        private readonly Color foreColor;

        public MWTreeNodeWrapper(TreeNode node)
        {
            this.node = node;
            // Colors are captured here, so the wrapper must exist before the node is highlighted,
            // the order AddNode keeps.
            this.backColor = node.BackColor;
            this.foreColor = node.ForeColor;
        }

        public TreeNode Node
        {
            get { return node; }
        }

        /// <summary>
        /// Возвращает узлу цвета, бывшие до выделения
        /// </summary>
        public static void Deselect(MWTreeNodeWrapper wrapper)
        {
            if (wrapper == null)
                return;
            // Overwrites any color change made to the node while it was selected.
            wrapper.node.BackColor = wrapper.backColor;
            wrapper.node.ForeColor = wrapper.foreColor;
        }
    }
}

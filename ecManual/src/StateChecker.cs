using System;
using System.Windows.Forms;

namespace ARM
{
    public static class StateChecker
    {
        /// <summary>
        /// Re-entrancy guard shared by every tree using these handlers: setting Checked inside
        /// AfterCheck raises AfterCheck again, and the flag makes those nested events do nothing.
        /// </summary>
        public static bool _programChecking;

        // To arrange checking hierachy: all child checked when parent checked and vice versa
        public static void ConfTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!_programChecking) 
            {
                // Raised before the cascade, or every programmatic change would start its own
                // cascade.
                _programChecking = true;
                // check all children nodes
                CheckAllSons(e.Node);
                // check parent nodes, all parents have been checked when
                // all children are checked (this is a recursive function)
                CheckAllParents(e.Node);
                _programChecking = false;
            }
        }

        /// <summary>
        /// Single-choice mode that unchecks only the other root-level nodes; deeper nodes are not
        /// visited.
        /// </summary>
        public static void ConfTree_AfterCheck_One(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
                foreach (TreeNode node in e.Node.TreeView.Nodes)
                    if (node != e.Node)
                        node.Checked = false;
        }

        public static void CheckAllParents(TreeNode node)
        {
            TreeNode parentNode = node.Parent;
            if (parentNode != null)
            {
                // Every node has a Parent property
                // when Parent is null, this is a root node
                int checkedSons = 0;
                foreach (TreeNode subnode in parentNode.Nodes)
                {
                    if (subnode.Checked)
                        checkedSons++;
                }

                // A parent is checked only when all its children are, e.g. 3 of 4 checked leaves
                // it unchecked; the result then propagates upward.
                parentNode.Checked = (checkedSons == parentNode.Nodes.Count);
                CheckAllParents(parentNode);
            }
        }

        public static void CheckAllSons(TreeNode node, Boolean? state = null)
        {
            if (node != null)
            {
                foreach (TreeNode aNode in node.Nodes)
                {
                    // With no state, the subtree copies this node's check; otherwise the given
                    // value is forced on every descendant.
                    aNode.Checked = state == null ? node.Checked : (bool)state;
                    CheckAllSons(aNode, state);
                }
            }
        }
    }
}

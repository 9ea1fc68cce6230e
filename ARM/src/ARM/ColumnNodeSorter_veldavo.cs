/*
 * Compares tree nodes by their text with a culture-sensitive string comparison, and reports any
 * pair with a root-level node as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ARM
{
    public class ColumnNodeSorter_veldavo : IComparer
    {
        public int Compare(Object x, Object y)
        {
            // Each cast throws InvalidCastException if its argument is not a TreeNode.
            TreeNode a = (TreeNode)x;
            TreeNode b = (TreeNode)y;

            if (a.Level == 0 || b.Level == 0)
                return 0;
            else
                return string.Compare(a.Text.ToString(), b.Text.ToString());
        }
    }
}

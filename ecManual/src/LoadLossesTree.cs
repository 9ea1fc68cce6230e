/*
 * Builds a WinForms TreeView of losses from the t_lossestree table and finds nodes in it by name.
 * LoadTree clears the view, adds a fixed root and loads the whole table into a DataSet once.
 * LoadLossesTreeFromPoint then walks that table recursively by parentref: rows with an objref
 * become leaves, and rows without one become folders. FindNode later locates a node by its numeric
 * Name with a depth-first search.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    public static class LoadLossesTree
    {
        public static void LoadTree(TreeView treeView, ContextMenuStrip cm, DM dm, ImageList imageList)
        {
            DataSet ds = new DataSet();

            treeView.Nodes.Clear();
            treeView.ImageList = imageList;
            LossTreeNode rootNode = new LossTreeNode("0", CommonResource.mAllLoss, imageList.Images.IndexOfKey("MSPACKAGE"), true);
            treeView.Nodes.Add(rootNode);

            string sqlQry = "SELECT * from t_lossestree";
            // If ExecQry reports failure, the view keeps only the unexpanded root.
            if (!dm.ExecQry(ds, "tblLosses", sqlQry)) return;
            LoadLossesTreeFromPoint(treeView, cm, ds, rootNode, imageList, dm);

            rootNode.Expand();
        }
        
        private static void LoadLossesTreeFromPoint(TreeView tv, ContextMenuStrip cm, DataSet ds, TreeNode parentNode, ImageList ilTree, DM dm)
        {
            int parent = 0;
            if (parentNode != null)
            {
                parent = Convert.ToInt32(parentNode.Name);
            }

            // Children are found in the in-memory table rather than by a new query. For example, a
            // root named "0" selects rows with parentref = 0, ordered by sortnum and then objref.
            // The rows must form a tree, because a folder that is its own ancestor would recurse
            // without end.
            DataRow[] dataRows = ds.Tables["tblLosses"].Select(string.Format("parentref = {0}", parent), "sortnum, objref");
            if (dataRows.Length <= 0) return;
            foreach (DataRow r in dataRows)
            {
                LossTreeNode ttNode = new LossTreeNode();
                ttNode.ContextMenuStrip = cm;

                // Leaf nodes keep idnode as Name and objref as Tag. Folders get only the Name,
                // which is then used as the next parentref. The else-if below is the exact
                // complement of this test, so every row lands in one of the two branches.
                if (r["objref"] != DBNull.Value && r["objref"] != null)
                {
                    ttNode.Text = r["namenode"].ToString();
                    ttNode.Name = r["idnode"].ToString();

                    ttNode.Tag = r["objref"].ToString();
                    ttNode.ImageIndex = ttNode.SelectedImageIndex = ilTree.Images.IndexOfKey("LOSS");

                    ttNode.ContextMenuStrip = cm;
                    ttNode.IsDir = false;
                    parentNode.Nodes.Add(ttNode);
                }
                else if (r["objref"] == DBNull.Value || r["objref"] == null)
                {
                    ttNode.Text = r["namenode"].ToString();
                    ttNode.Name = r["idnode"].ToString();

                    ttNode.ImageIndex = ttNode.SelectedImageIndex = ilTree.Images.IndexOfKey("MSPACKAGE");

                    ttNode.IsDir = true;
                    parentNode.Nodes.Add(ttNode);
                    LoadLossesTreeFromPoint(tv, cm, ds, ttNode, ilTree, dm);
                }
            }
        }

        public static LossTreeNode FindNode(LossTreeNode rootNode, int nodeId)
        {
            // Names are compared as text, so nodeId 7 matches "7" but not "07". The search is
            // pre-order and returns the first match, or null if nothing matches.
            if (rootNode.Name == nodeId.ToString())
            {
                return rootNode;
            }

            if (rootNode.Nodes.Count == 0)
            {
                return null;
            }

            foreach (LossTreeNode node in rootNode.Nodes)
            {
                LossTreeNode res = FindNode(node, nodeId);
                if (res != null)
                {
                    return res;
                }
            }

            return null;
        }
    }
}

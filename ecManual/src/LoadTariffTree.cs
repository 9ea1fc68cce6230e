/*
 * Builds a tariff tree in a TreeView from the ibs_company table. There are three group roots, for
 * typecomp 1, 2 and 8, named "-1", "-2" and "-8". Each root gets one child per company row of its
 * type. Every node shares the same context menu. Loading stops at the first failed query, and the
 * node named FindNode is then not selected.
 */
using System.Windows.Forms;
using System.Data;

namespace ARM
{
    public static class LoadTariffTree
    {
        public static void LoadTree(TreeView tarifTree, DM dm, ImageList ilTree, ContextMenuStrip pMenu, string FindNode)
        {
            tarifTree.Nodes.Clear();
            tarifTree.ImageList = ilTree;
            //загружаем группы тарифов
            for (int i = 1; i <= 2; i++)
            {
                TreeNode rnGr = new TreeNode();
                // IndexOfKey returns -1 when the list has no "GROUPLEVEL" image, and the node then
                // shows the tree's default image.
                rnGr.ImageIndex = ilTree.Images.IndexOfKey("GROUPLEVEL");
                rnGr.SelectedImageIndex = rnGr.ImageIndex;
                rnGr.Text = i == 1 ? Properties.CommonResource.txtPostach : Properties.CommonResource.txtTransit;
                // The group root's Name is its negated typecomp, for example "-2" for transit.
                // This lets FindNode select a group by the same Nodes.Find call that finds
                // companies.
                rnGr.Name = (-i).ToString();
                rnGr.ContextMenuStrip = pMenu;
                tarifTree.Nodes.Add(rnGr);
				string qryTariffGr = "select * from ibs_company where typecomp=" + i.ToString();
				DataSet dsTariffGr = new DataSet();
				// Returning here leaves the groups built so far in the tree and skips the FindNode
				// selection at the end.
				if (!dm.ExecQry(dsTariffGr, "gr", qryTariffGr))
					return;
				LoadTreeFromPoint(tarifTree, dm, pMenu, dsTariffGr, ilTree, rnGr);
            }

            //загружаем тарифы с отрицательными показаниями
            int etype = 8;
            TreeNode rnGrMinus = new TreeNode();
            rnGrMinus.ImageIndex = ilTree.Images.IndexOfKey("GROUPLEVEL");
            rnGrMinus.SelectedImageIndex = rnGrMinus.ImageIndex;
            rnGrMinus.Text = Properties.CommonResource.cVolumeTotal;
            rnGrMinus.Name = (-etype).ToString();
            rnGrMinus.ContextMenuStrip = pMenu;
            tarifTree.Nodes.Add(rnGrMinus);
			string qryTariffMinus = "select * from ibs_company where typecomp=" + etype.ToString();
			DataSet dsTariffMinus = new DataSet();
			if (!dm.ExecQry(dsTariffMinus, "gr", qryTariffMinus))
				return;
			LoadTreeFromPoint(tarifTree, dm, pMenu, dsTariffMinus, ilTree, rnGrMinus);

            if (FindNode != "")
            {
                // The search covers all levels, and only the first match is selected. If a company
                // id appears under more than one group, the earlier group wins.
                TreeNode[] vNode = tarifTree.Nodes.Find(FindNode, true);
                if (vNode.Length > 0) { tarifTree.SelectedNode = vNode[0]; vNode[0].EnsureVisible(); vNode[0].Expand(); }
            }
        }

        private static void LoadTreeFromPoint(TreeView tree, DM dm, ContextMenuStrip pMenu, DataSet ds, ImageList ilTree, TreeNode parent)
        {
            // An empty filter makes Select return every row of the "gr" table.
            DataRow[] rows = ds.Tables["gr"].Select("");
            if (rows.Length > 0)
            {
                for (int cnt = 0; cnt < rows.Length; cnt++)
                {
                    AddNode(tree, dm, pMenu, ilTree, rows[cnt], parent);
                }
            }
        }

        private static TreeNode AddNode(TreeView tree, DM dm, ContextMenuStrip pMenu, ImageList ilTree, DataRow row, TreeNode parent)
        {
            TreeNode rnNode = new TreeNode();
            rnNode.Text = row["NameComp"].ToString();
            rnNode.Name = row["idComp"].ToString();
            // ImageIndex is never set on company nodes, so this copies its default value.
            rnNode.SelectedImageIndex = rnNode.ImageIndex;
            rnNode.ContextMenuStrip = pMenu;

            // Both calls in LoadTree pass a group root, so company nodes always become children.
            if (parent != null)
                parent.Nodes.Add(rnNode);
            else
                tree.Nodes.Add(rnNode);

            return rnNode;
        }
    }
}

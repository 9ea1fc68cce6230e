using System.Data;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Загрузка каналов в дерево
    /// </summary>

    public static class LoadChannelsTree
    {
        public static void LoadTree(TreeView tv, ContextMenuStrip cm, ImageList il, DM dm)
        {
            tv.Nodes.Clear();
            tv.ImageList = il;
            tv.AfterCheck += new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);

            DataSet ds = new DataSet();
            // The ORDER BY does not decide the display order, because LoadTreeFromPoint sorts each
            // level again.
            string sqlConfig = "SELECT * FROM t_channels_tree t order by typedenom desc, sortnum, idnode";
            if (!dm.ExecQry(ds, "tblChannels", sqlConfig))
                return;
            TreeNode firstLevel = new TreeNode();
            firstLevel.ContextMenuStrip = cm;
            firstLevel.Text = Properties.CommonResource.cConfig;
            firstLevel.Name = "0";
            // Tag must be a boxed int because AddNode unboxes it. 0 marks a group.
            firstLevel.Tag = 0;
            firstLevel.ImageIndex = firstLevel.SelectedImageIndex = il.Images.IndexOfKey("CDDIR");
            tv.Nodes.Add(firstLevel);
            LoadTreeFromPoint(tv, cm, ds, firstLevel, il, dm);
            firstLevel.Expand();
        }

        /// <summary>
        /// Загрузка дерева из указанной точки.
        /// </summary>
        /// <param name="tv">Обект TreeView</param>
        /// <param name="cm">Выпадающее контекстное меню</param>
        /// <param name="ds">Набор данных из базы</param>
        /// <param name="parentNode">Узел. Обычно "Конфигурация объекта"</param>
        /// <param name="il">Стандартный набор иконок</param>
        /// <param name="dm">Data Manager</param>
        public static void LoadTreeFromPoint(TreeView tv, ContextMenuStrip cm, DataSet ds, TreeNode parentNode, ImageList il, DM dm)
        {
            int parentRef = parentNode == null ? 0 : System.Convert.ToInt32(parentNode.Name);
            // Within one parent, rows are ordered by typedenom descending, then by sortnum.
            var childRows = ds.Tables["tblChannels"].Select(string.Format("parentref = {0}", parentRef), "typedenom desc , sortnum asc");
            if (childRows.Length > 0)
            {
                foreach (DataRow dr in childRows)
                {
                    TreeNode tn = new TreeNode();
                    tn.ContextMenuStrip = cm;
                    bool isGroup = dr["typedenom"].ToString() == "GROUP";
                    tn.Text = dr["nodename"].ToString();
                    tn.Name = dr["idnode"].ToString();
                    // For a channel, Tag holds its idnode; for a group, it holds 0. AddNode picks
                    // the icon from this value.
                    tn.Tag = isGroup ? 0 : System.Convert.ToInt32(dr["idnode"]);
                    // Высталение иконки
                    tn.ImageIndex = tn.SelectedImageIndex = il.Images.IndexOfKey(isGroup ? "CDDIR" : "CHANNELS");
                    parentNode.Nodes.Add(tn);
                    // Only groups are descended into.
                    if (isGroup)
                        LoadTreeFromPoint(tv, cm, ds, tn, il, dm);
                }
            }
        }

        /// <summary>
        /// Поиск узела дерева по id
        /// </summary>
        /// <param name="rootNode">Начальный элемент</param>
        /// <param name="nodeId">Идентификатор</param>        
        public static TreeNode FindNode(TreeNode rootNode, int nodeId)
        {
            //Если мы нашли элемент с идентификатором - возвращаем его              
            if (rootNode.Name == nodeId.ToString())
                return rootNode;
            //Если у элемента нет подчиненных возвращаем null - говоря, что здесь и искать не чего
            if (rootNode.Nodes.Count == 0)
                return null;
            // The search is depth-first from rootNode, and the first node whose Name matches wins.
            foreach (TreeNode node in rootNode.Nodes)
            {
                //Если нет - выполняем поиск вглубь
                TreeNode curTreeNode = FindNode(node, nodeId);
                //Если нашли возвращаем
                if (curTreeNode != null)
                    return curTreeNode;
            }

            return null;
        }

        /// <summary>
        /// Добавление нового узла дерева
        /// </summary>
        /// <param name="node">Новый узел</param>
        /// <param name="parentNode">Узел куда необходимо внести изменения</param>
        public static void AddNode(TreeView tv, ContextMenuStrip cm, ImageList il, TreeNode node, TreeNode parentNode)
        {
            // Throws if Tag is null or not a boxed int. A channel whose idnode is 0 would get the
            // folder icon.
            node.ImageIndex = node.SelectedImageIndex = (int)node.Tag == 0 ? il.Images.IndexOfKey("CDDIR") : il.Images.IndexOfKey("CHANNELS");
            node.ContextMenuStrip = cm;
            parentNode.Nodes.Add(node);
        }
    }
}

using ARM.Properties;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Загрузка скриптов
    /// </summary>

    public static class LoadScriptsTree
    {
        public static void LoadTree(TreeView tv, ContextMenuStrip cm, ImageList il, DM dm)
        {
            tv.Nodes.Clear();
            tv.ImageList = il;
            tv.AfterCheck += new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);

            DataSet ds = new DataSet();
            // No ORDER BY is needed here; order comes from the Select in LoadTreeFromPoint.
            string sqlConfig = "SELECT * FROM t_scripttree";
            if (!dm.ExecQry(ds, "tblScript", sqlConfig))
                return;
            ViewTreeNode firstLevel = new ViewTreeNode();
            firstLevel.ContextMenuStrip = cm;
            firstLevel.Text = CommonResource.cScripts;
            firstLevel.Name = "0";
            // The root is marked "GROUP" like the other folders, so code that checks TypeDenom
            // treats it as one.
            firstLevel.TypeDenom = "GROUP";
            firstLevel.ImageIndex = firstLevel.SelectedImageIndex = il.Images.IndexOfKey("CDDIR");
            tv.Nodes.Add(firstLevel);
            // The root is named "0", so this pass picks rows whose parentref is 0.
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
            // Within one parent, rows are sorted by typedenom text, then by name. Where folders
            // land depends on how "GROUP" sorts against other types.
            var childRows = ds.Tables["tblScript"].Select(string.Format("parentref = {0}", parentRef), "typedenom, nodename");
            if (childRows.Length > 0)
            {
                foreach (DataRow dr in childRows)
                {
                    ViewTreeNode tn = new ViewTreeNode();
                    tn.ContextMenuStrip = cm;                    
                    tn.TypeDenom = dr["typedenom"].ToString();
                    // Only an exact "GROUP" gets the folder icon and is descended into.
                    bool isGroup = dr["typedenom"].ToString() == "GROUP";
                    tn.Text = dr["nodename"].ToString();
                    tn.Name = dr["idnode"].ToString();
                    tn.TypeDenom = dr["typedenom"].ToString();
                    // Высталение иконки
                    tn.ImageIndex = tn.SelectedImageIndex = il.Images.IndexOfKey(isGroup ? "CDDIR" : "SCRIPT");
                    // Children are added before recursion so deeper rows attach under this node.
                    parentNode.Nodes.Add(tn);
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
        public static FillTreeNode FindNode(FillTreeNode rootNode, int nodeId)
        {
            //Если мы нашли элемент с идентификатором - возвращаем его              
            if (rootNode.Name == nodeId.ToString())
                return rootNode;
            //Если у элемента нет подчиненных возвращаем null - говоря, что здесь и искать не чего
            if (rootNode.Nodes.Count == 0)
                return null;
            foreach (FillTreeNode node in rootNode.Nodes)
            {
                //Если нет - выполняем поиск вглубь
                FillTreeNode curTreeNode = FindNode(node, nodeId);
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
        public static void AddNode(TreeView tv, ContextMenuStrip cm, ImageList il, FillTreeNode node, FillTreeNode parentNode)
        {
            // IdEnt 0 selects the folder icon; any other value selects SCRIPT.
            node.ImageIndex = node.SelectedImageIndex = node.IdEnt == 0 ? il.Images.IndexOfKey("CDDIR") : il.Images.IndexOfKey("SCRIPT");
            node.ContextMenuStrip = cm;
            parentNode.Nodes.Add(node);
        }
    }
}

using ARM.Properties;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Загрузка заполнений
    /// </summary>

    public static class LoadFillTree
    {
        public static void LoadTree(TreeView tv, ContextMenuStrip cm, ImageList il, DM dm)
        {
            tv.Nodes.Clear();
            tv.ImageList = il;
            tv.AfterCheck += new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);

            DataSet ds = new DataSet();
            // The LEFT JOIN keeps groups that have no fill, with idfill null. A node referenced by
            // several t_fill rows yields one row, and so one tree node, per fill.
            string sqlConfig =
                "SELECT t.*, f.idfill " +
                    "FROM t_filltree t " +
                        "LEFT JOIN (SELECT idfill, noderef FROM t_fill) f ON (t.idnode = f.noderef)";
            if (!dm.ExecQry(ds, "tblFill", sqlConfig))
                return;
            // The synthetic root is named "0" so the first pass picks rows with parentref 0. IdEnt
            // 0 marks it as a group for AddNode.
            FillTreeNode firstLevel = new FillTreeNode();
            firstLevel.ContextMenuStrip = cm;
            firstLevel.Text = CommonResource.cFillSchemes;
            firstLevel.Name = "0";
            firstLevel.IdEnt = 0;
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
            // idfill breaks ties between equal sortnum values.
            var childRows = ds.Tables["tblFill"].Select(string.Format("parentref = {0}", parentRef), "sortnum, idfill");
            if(childRows.Length>0)
            {
                foreach (DataRow dr in childRows)
                {
                    FillTreeNode tn = new FillTreeNode();
                    tn.ContextMenuStrip = cm;
                    // Only an exact "GROUP" counts as a group. Every other row is treated as a
                    // fill.
                    bool isGroup = dr["typedenom"].ToString() == "GROUP";
                    tn.Text = dr["nodename"].ToString();
                    tn.Name = dr["idnode"].ToString();
                    // A non-group row must have idfill. Convert.ToInt32 on DBNull throws
                    // InvalidCastException.
                    tn.IdEnt = isGroup ? 0 : System.Convert.ToInt32(dr["idfill"]);
                    // Высталение иконки
                    tn.ImageIndex = tn.SelectedImageIndex = il.Images.IndexOfKey(isGroup ? "CDDIR" : "FILL");
                    parentNode.Nodes.Add(tn);
                    // Only groups are descended into. Rows under a non-group node are never shown.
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
            // Every child must be a FillTreeNode, or the cast throws.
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
            // IdEnt 0 selects the folder icon, so a fill whose idfill is 0 would show as a folder.
            node.ImageIndex = node.SelectedImageIndex = node.IdEnt == 0 ? il.Images.IndexOfKey("CDDIR") : il.Images.IndexOfKey("FILL");
            node.ContextMenuStrip = cm;
            parentNode.Nodes.Add(node);
        }
    }
}

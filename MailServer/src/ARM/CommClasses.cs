using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

namespace ARM
{
    #region Управление
    #region Узлы дерева запросов
    /// <summary>
    /// Элемент дерева запросов
    /// </summary>
    public class ReqTreeNode : TreeNode
    {
        /// <summary>
        /// Реальный идентификатор
        /// </summary>
        public int IdReal { get; set; }
        /// <summary>
        /// Тип узла
        /// </summary>
        public string TypeNode { get; set; }
        /// <summary>
        /// Признак - это активный узел
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Режим работы узла
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// Тип счетчика (ОПРАШИВАТЬ ЛИ ТОЛЬКО ОДИН СЧЕТЧИК ЭТОГО ТИПА В ЦИКЛЕ)
        /// </summary>
        public int IdSchet { get; set; }

    }

    #endregion

    #region Узлы дерева конфигурирования

    /// <summary>
    /// Node of the configuration tree built by LoadConfTree; Name holds the node identifier as
    /// text.
    /// </summary>
    public class ConfTreeNode : TreeNode
    {
        private bool _readonly;

        /// <summary>
        /// Еденица измерения
        /// </summary>
        public string TypeDenom { get; set; }
        /// <summary>
        /// Реальный идентификатор
        /// </summary>
        public int IdReal { get; set; }

        public bool IsDel { get; set; }

        public int EType { get; set; }

        public int IDType { get; set; }

        public string TypeName { get; set; }

        /// <summary>
        /// Setting true spreads read-only to every child already attached. Setting false takes
        /// effect only when no ancestor is read-only, so a child under a read-only parent stays
        /// locked.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readonly; }
            set
            {
                if (value)
                {
                    _readonly = value;
                    foreach (ConfTreeNode node in this.Nodes)
                    {
                        node.ReadOnly = _readonly;
                    }
                }
                else
                {
                    if (_readonly && !GetParentsRdOnly(this))
                        _readonly = false;
                }
            }
        }

        /// <summary>
        /// Walks up the parents recursively and returns true at the first read-only ancestor. Every
        /// parent must be a ConfTreeNode, otherwise the cast yields null and the property access
        /// throws.
        /// </summary>
        public bool GetParentsRdOnly(TreeNode node)
        {
            if (node.Parent == null)
                return false;
            if ((node.Parent as ConfTreeNode).ReadOnly)
                return true;
            return GetParentsRdOnly(node.Parent);
        }

        /// <summary>
        /// Separate from ReadOnly: it comes from the user's access list and is not passed down to
        /// children.
        /// </summary>
        public bool ReadOnlyForUser = false;

        /// <summary>
        /// Признак - это фидер?
        /// </summary>
        public bool IsFider { get { return TypeDenom == "FIDER"; } }

    }
    #endregion

    #region Узлы дерева групп
    /// <summary>
    /// Узел дерева списка групп
    /// </summary>
    public class GroupTreeNode : TreeNode
    {
        /// <summary>
        /// Ид группы
        /// </summary>
        public int idGroup { get { return int.Parse(this.Name); } }

        /// <summary>
        /// Name is expected as "group-fider", for example "12-34" gives 34. A Name with no dash
        /// gives -1, and a part after the dash that is not a number throws.
        /// </summary>
        public int idFider
        {
            get
            {
                if (this.Name.Contains("-"))
                    return int.Parse(this.Name.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1]);
                else
                    return -1;
            }
        }

        string nodeType;

        /// <summary>
        /// Тип узла
        /// </summary>
        public string NodeType { get { return nodeType; } set { nodeType = value; } }

    }
    #endregion

    #region Узлы дерева отображения
    /// <summary>
    /// Node of the display tree carrying object attributes and an optional parameter table.
    /// </summary>
    public class ViewTreeNode : TreeNode
    {

        /// <summary>
        /// Еденица измерения
        /// </summary>
        public string TypeDenom { get; set; }
        /// <summary>
        /// Реальный идентификатор
        /// </summary>
        public int IdReal { get; set; }
        /// <summary>
        /// Тип узла
        /// </summary>
        public int EType { get; set; }
        /// <summary>
        /// Серийный номер
        /// </summary>
        public long Serial { get; set; }
        /// <summary>
        /// Номер ЕИС
        /// </summary>
        public string EicCode { get; set; }
        /// <summary>
        /// Параметры узла
        /// </summary>
        public Hashtable NodeParam;

        /// <summary>
        /// Copies the extra properties that the base TreeNode clone does not carry. NodeParam gets
        /// a shallow copy, so the clone can add or remove keys without touching the original, while
        /// the stored values themselves are shared.
        /// </summary>
        public override object Clone()
        {
            var tn = (ViewTreeNode)base.Clone();
            tn.TypeDenom = this.TypeDenom;
            tn.IdReal = this.IdReal;
            tn.EType = this.EType;
            tn.Serial = this.Serial;
            tn.EicCode = this.EicCode;
            tn.NodeParam = this.NodeParam == null ? null : (Hashtable)this.NodeParam.Clone();
            return tn;
        }
    }

    /// <summary>
    /// A filter for the display tree as a list of conditions on node parameters.
    /// </summary>
    public class ViewTreeFilter
    {
        public List<ViewTreeFilterCond> cond;
    }

    /// <summary>
    /// One condition: the node type and parameter names plus the list of accepted values.
    /// </summary>
    public class ViewTreeFilterCond
    {
        public string denom, param;
        public List<string> val;
    }
    #endregion

    #region Узлы дерева шаблонов макетов
    /// <summary>
    /// Узел дерева шаблонов макетов
    /// </summary>
    public class MaketTreeNode : TreeNode
    {
        /// <summary>
        /// Имя объекта
        /// </summary>
        public string NameEnt { get; set; }

        /// <summary>
        /// Идентификатор транспорта
        /// </summary>
        public int IdTransport { get; set; }

        /// <summary>
        /// Направление сбора данных
        /// </summary>
        public TrDirs Direction { get; set; }
        
        /// <summary>
        /// Признак, что этот узел - папка
        /// </summary>
        public bool IsDir { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        public int Id { get { return Convert.ToInt32(this.Name); } }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public MaketTreeNode()
        {
        }

        /// <summary>
        /// Конструктор узла с инициализацией его основных свойств
        /// </summary>
        /// <param name="name">Имя узла</param>
        /// <param name="text">Отображаемый текст</param>
        /// <param name="imgIndex">Индекс анимации</param>
        /// <param name="isDir">Признак того, что этот узел - папка</param>
        public MaketTreeNode(string name, string text, int imgIndex, bool isDir)
        {
            // The constructor sets the text, the image index and the selected image index
            // together, so the icon stays the same when the node is selected.
            Name = name;
            base.Text = text;
            ImageIndex = SelectedImageIndex = imgIndex;
            IsDir = isDir;
        }
    }
    #endregion

    #region Узлы дерева профилей потерь
    /// <summary>
    /// Узел дерева профилей потерь
    /// </summary>
    public class LossTreeNode : TreeNode
    {
        /// <summary>
        /// Признак, что этот узел - папка
        /// </summary>
        public bool IsDir { get; set; }

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public LossTreeNode()
        {
        }

        /// <summary>
        /// Конструктор узла с инициализацией его основных свойств
        /// </summary>
        /// <param name="name">Имя узла</param>
        /// <param name="text">Отображаемый текст</param>
        /// <param name="imgIndex">Индекс анимации</param>
        /// <param name="isDir">Признак того, что этот узел - папка</param>
        public LossTreeNode(string name, string text, int imgIndex, bool isDir)
        {
            Name = name;
            base.Text = text;
            ImageIndex = SelectedImageIndex = imgIndex;
            IsDir = isDir;
        }
    }
    #endregion

    #region Узлы дерева справочника транспорта
    /// <summary>
    /// Узел дерева справочника транспорта
    /// </summary>
    public class TransportTreeNode : TreeNode
    {
        string nameEnt;
        /// <summary>
        /// Имя объекта
        /// </summary>
        public string NameEnt { get { return nameEnt; } set { nameEnt = value; } }

        /// <summary>
        /// Код объекта
        /// </summary>
        public int Id { get { return Convert.ToInt32(this.Name); } }
    }
    #endregion

    #region Узлы дерева справочника Исходные Данные
    /// <summary>
    /// A node of the source-data reference that adds a folder flag and the per-user read-only flag
    /// to the display-tree node.
    /// </summary>
    public class CalcDataTreeNode : ViewTreeNode
    {
        bool isDir;
        public bool ReadOnlyForUser = false;

        /// <summary>
        /// Признак, что этот узел - папка
        /// </summary>
        public bool IsDir { get { return isDir; } set { isDir = value; } }

        public CalcDataTreeNode()
        {
        }

        public CalcDataTreeNode(string name, string text, int imgIndex, bool isDir)
        {
            this.Name = name;
            this.Text = text;
            this.ImageIndex = this.SelectedImageIndex = imgIndex;
            this.IsDir = isDir;
        }
    }
    #endregion

    /// <summary>
    /// A display-tree node that also carries an object identifier.
    /// </summary>
    public class FillTreeNode : ViewTreeNode
    {
        public int IdEnt { get; set; }
    }
    #endregion

}

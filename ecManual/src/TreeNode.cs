/*
 * WinForms TreeNode subclasses that attach database ids, type codes and flags to the nodes of the
 * program's different trees, and parse numeric ids out of the node Name where needed. ConfTreeNode
 * propagates a read-only flag down its subtree and clears it only when no ancestor is read-only.
 * ViewTreeNode's Clone carries its extra fields into the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ARM
{
    public class ReqTreeNode : TreeNode
    {
        public int IdReal { get; set; }
        public string TypeNode { get; set; }
        public bool IsActive { get; set; }
        public int Mode { get; set; }
        public int IdSchet { get; set; }

    }
    public class ConfTreeNode : TreeNode
    {
        public string TypeDenom { get; set; }
        public int IdReal { get; set; }
        public bool IsDel { get; set; }
        public int EType { get; set; }
        public int IDType { get; set; }
        public string TypeName { get; set; }
        private bool _readonly;
        public bool ReadOnlyForUser = false;
        /// <summary>
        /// Setting true stores the flag and recursively sets every child, so the foreach requires
        /// each child to be a ConfTreeNode. Setting false clears only this node, and only when no
        /// ancestor is read-only; children keep their flag.
        /// </summary>
        public bool ReadOnly
        { 
            get { return _readonly; }
            set
            { 
                if (value)
                {
                    _readonly = value;
                    //Для всех нижестоящих выставляем readOnly
                    foreach (ConfTreeNode tNode in this.Nodes)
                    {
                        tNode.ReadOnly = _readonly;
                    }
                }
                else
                    if (_readonly)
                    {
                        if (!GetParentsRdOnly(this))
                            _readonly = false;
                    }
            }

        }


        /// <summary>
        /// Walks up the parent chain and stops at the first read-only ancestor. Every ancestor must
        /// be a ConfTreeNode, otherwise the as cast yields null and the property access throws.
        /// </summary>
        public bool GetParentsRdOnly(TreeNode node)
        {
            if (node.Parent == null) return false;
            if ((node.Parent as ConfTreeNode).ReadOnly == true) return true;
            return GetParentsRdOnly(node.Parent);
        }

        public bool IsFider
        {
            get { return TypeDenom == "FIDER"; }
        }
    }
    public class GroupTreeNode : TreeNode
    {
        /// <summary>
        /// Requires Name to be a plain integer. A Name such as "12-5" makes int.Parse throw.
        /// </summary>
        public int idGroup
        {
            get { return int.Parse(this.Name); }
        }
        /// <summary>
        /// For a Name such as "12-5" this returns 5, and -1 when there is no dash.
        /// </summary>
        public int idFider
        {
            get
            {
                //Если загружаем фидерную связку - 23.10.13
                if (this.Name.Contains("-"))
                    return int.Parse(this.Name.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1]);
                else return -1;
            }
        }
        private string nodeType;
        //Тип корневых узлов (Форма)
        public string NodeType
        { 
            get { return nodeType; }
            set { nodeType = value; }
        }

    }
    public class ViewTreeNode : TreeNode
    {
        public string TypeDenom { get; set; }
        public int IdReal { get; set; }
        public int EType { get; set; }
        public long Serial { get; set; }
        public string EicCode { get; set; }
        public Hashtable NodeParam;
        /// <summary>
        /// The cast relies on base.Clone creating an instance of the node's runtime type. NodeParam
        /// is copied shallowly, so the two nodes share its values.
        /// </summary>
        public override object Clone()
        {
            ViewTreeNode n = (ViewTreeNode)base.Clone();
            n.TypeDenom = this.TypeDenom;
            n.IdReal = this.IdReal;
            n.EType = this.EType;
            n.Serial = this.Serial;
            n.EicCode = this.EicCode;
            n.NodeParam = NodeParam == null ? null : (Hashtable)NodeParam.Clone();
            return n;
        }
    }

    public class ViewTreeFilter
    {
        public List<ViewTreeFilterCond> cond;
    }
    public class ViewTreeFilterCond
    {
        public string param;
        public List<string> val;
        public string denom;
    }

    public class MaketTreeNode : TreeNode
    {

        public MaketTreeNode()
        {
        }

        /// <summary>
        /// The same image is used for both the normal and the selected state.
        /// </summary>
        public MaketTreeNode(string name, string text, int imgIndex, bool isDir)
        {
            this.Name = name;
            this.Text = text;
            ImageIndex = SelectedImageIndex = imgIndex;
            this.IsDir = isDir;
        }



        public string NameEnt { get; set; }

        public int Id
        {
            // Convert.ToInt32 gives 0 for a null Name and throws for non-numeric text.
            get { return Convert.ToInt32(this.Name); }
        }

        public int IdTransport { get; set; }

        /// <summary>
        /// Направление потерь (В или Н)
        /// </summary>
        public TrDirs Direction { get; set; }

        public bool IsDir { get; set; }
    }

    public class LossTreeNode : TreeNode
    {
         public bool IsDir { get; set; }
        public LossTreeNode()
        {
        }

        public LossTreeNode(string name, string text, int imgIndex, bool isDir)
        {
            this.Name = name;
            this.Text = text;
            ImageIndex = SelectedImageIndex = imgIndex;
            this.IsDir = isDir;
        }
     
    }

    public class TransportTreeNode : TreeNode
    {
        //Название объекта
        private string nameEnt;
        public string NameEnt
        {
            get { return nameEnt; }
            set { nameEnt = value; }
        }

        public int Id
        {
            get { return Convert.ToInt32(this.Name); }
        }

    }

    public class CalcDataTreeNode : ViewTreeNode
    {
        public CalcDataTreeNode()
        {
        }

        /// <summary>
        /// The base ViewTreeNode constructor runs first, so its properties keep their defaults
        /// until they are set.
        /// </summary>
        public CalcDataTreeNode(string name, string text, int imgIndex, bool isDir)
        {
            this.Name = name;
            this.Text = text;
            ImageIndex = SelectedImageIndex = imgIndex;
            this.IsDir = isDir;

        }

        private bool isDir;

        /// <summary>
        /// Является ли узел папкой для расчётных данных
        /// </summary>
        public bool IsDir
        {
            get { return isDir; }
            set { isDir = value; }
        }
        public bool ReadOnlyForUser = false;
    }

    public class FillTreeNode : ViewTreeNode
    {
        public int IdEnt { get; set; }
    }
}

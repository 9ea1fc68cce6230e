/*
 * Extends DataGridView with a text column and cell that draw an image at the right edge of the
 * cell, and defines TreeNode subclasses that carry ids and flags for several trees.
 * TextAndImageColumn installs TextAndImageCell as its template. A cell's own image wins over its
 * column's image, and setting either sets the right padding to the image width so the text stops
 * short of it. A cell can also fill its lower-right triangle with BackgroundExt when not selected.
 * Some node classes parse numeric ids out of Name, and ConfTreeNode pushes a read-only flag down
 * its subtree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ARM
{
	public class TextAndImageColumn : DataGridViewTextBoxColumn
	{
		#region Constructor
		public TextAndImageColumn()
		{
			this.CellTemplate = new TextAndImageCell();
		}
		#endregion

		#region Properties
		/// <summary>
		/// base.Clone knows nothing of the image fields, so they are copied here so that cloned
		/// columns keep the image.
		/// </summary>
		public override object Clone()
		{
			TextAndImageColumn c = base.Clone() as TextAndImageColumn;
			c.imageValue = this.imageValue;
			c.imageSize = this.imageSize;
			return c;
		}


		private Image imageValue;
		public Image Image
		{
			get
			{
				return this.imageValue;
			}
			set
			{
				// On change, right padding becomes the image width while left, top and bottom come
				// from the inherited style: a 16 px image gives right padding 16.
				if (Image != value)
				{
					this.imageValue = value;
					this.imageSize = value == null ? Size.Empty : value.Size;
					// With no inherited style, only the image and its size change and the padding
					// is left alone.
					if (this.InheritedStyle != null)
					{
						Padding inheritedPadding = this.InheritedStyle.Padding;
						this.DefaultCellStyle.Padding = new Padding(inheritedPadding.Left, inheritedPadding.Top, this.imageSize.Width, inheritedPadding.Bottom);
					}
				}
			}
		}
		#endregion

		#region Internal properties
		private TextAndImageCell TextAndImageCellTemplate
		{
			get
			{
				return this.CellTemplate as TextAndImageCell;
			}
		}

		/// <summary>
		/// Cached with the image, and Size.Empty when the image is null.
		/// </summary>
		private Size imageSize;
		internal Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
		}
		#endregion
	}
	public class TextAndImageCell : DataGridViewTextBoxCell
	{
		#region Properties
		public override object Clone()
		{
			TextAndImageCell c = base.Clone() as TextAndImageCell;
			c.imageValue = this.imageValue;
			c.imageSize = this.imageSize;
			return c;
		}


		private Image imageValue;
		private Size imageSize;
		/// <summary>
		/// The cell's own image is used first, and the owning TextAndImageColumn's image only when
		/// the cell has none.
		/// </summary>
		public Image Image
		{
			get
			{
				if (this.OwningColumn == null || this.OwningTextAndImageColumn == null)
				{
					return this.imageValue;
				}
				if (this.imageValue != null)
				{
					return this.imageValue;
				}
				return this.OwningTextAndImageColumn.Image;
			}
			set
			{
				// Any exception raised while storing the image or changing the padding is shown in
				// a message box instead of being thrown.
				if (this.imageValue != value)
				{
					try
					{
						this.imageValue = value;
						this.imageSize = value.Size;
						Padding newPadding = this.InheritedStyle.Padding;
						this.Style.Padding = new Padding(newPadding.Left,
							newPadding.Top, this.imageSize.Width, newPadding.Bottom);

					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}
		/// <summary>
		/// Optional fill color for the cell's lower-right triangle; null turns the triangle off.
		/// </summary>
		public Color? BackgroundExt { get; set; }
		#endregion

		#region Overrides
		protected override void Paint(Graphics graphics,
			Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value,
			object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			// Skipped for selected cells, so the selection highlight is drawn as usual.
			if(BackgroundExt != null && (cellState & DataGridViewElementStates.Selected) == 0)
			{
				// Paints only the background first, then takes Background out of paintParts so the
				// later base.Paint cannot paint over the triangle.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex,
					cellState, value, formattedValue, errorText,
					cellStyle, advancedBorderStyle, paintParts & DataGridViewPaintParts.Background);
				paintParts &= ~DataGridViewPaintParts.Background;
				// Bottom-left, top-right and bottom-right corners give the half below the
				// diagonal: a cell at (0,0) sized 100x20 yields (0,20), (100,0) and (100,20).
				Point[] pts = {
					new Point(cellBounds.Location.X, cellBounds.Location.Y + cellBounds.Height),//left-bottom
					new Point(cellBounds.Location.X + cellBounds.Width, cellBounds.Location.Y),//right-top
					new Point(cellBounds.Location.X + cellBounds.Width, cellBounds.Location.Y + cellBounds.Height),//right-bottom
				};

				graphics.FillPolygon(new SolidBrush(BackgroundExt.Value), pts);
			}


			// Let the DataGridViewTextBoxCell type handle the painting of 
			// the border, background (if not painted above), and text.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex,
				cellState, value, formattedValue, errorText,
				cellStyle, advancedBorderStyle, paintParts);

			if (this.Image != null)
			{
				// Calculate the location of the image.
				Rectangle imageRectangle = new Rectangle();

				// Right-aligned and 3 px below the top: in a 100 px wide cell at X 0, a 16 px
				// image starts at X 84. DrawImageUnscaled uses only the location, so the
				// rectangle's size does not scale the image.
				imageRectangle.Location = new Point(cellBounds.Location.X +
					cellBounds.Width - this.Image.Width,
					cellBounds.Location.Y+ 3);

				imageRectangle.Size = new Size(this.Image.Width,cellBounds.Height -2);

				// Paint the image over the top of the base DataGridViewTextBoxCell 
				// implementation.
				graphics.DrawImageUnscaled(this.Image, imageRectangle);
			}
		}
		#endregion

		#region Internal properties
		private TextAndImageColumn OwningTextAndImageColumn
		{
			get
			{
				return this.OwningColumn as TextAndImageColumn;
			}
		}

		#endregion
	}



	#region reqtree
	public class ReqTreeNode : TreeNode
	{
		public int IdReal { get; set; }
		public string TypeNode { get; set; }
		public bool IsActive { get; set; }
		public int Mode { get; set; }
		public int IdSchet { get; set; }
	}
	#endregion

	#region TreeNodes Conf
	public class ConfTreeNode : TreeNode
	{
		private bool _readonly;

		public bool ReadOnlyForUser;
		public string TypeDenom { get; set; }

		public int IdReal { get; set; }
		public bool IsDel { get; set; }
		public int EType { get; set; }
		public int IDType { get; set; }
		public string TypeName { get; set; }
		/// <summary>
		/// Setting true marks this node and, recursively, every child, each of which must be a
		/// ConfTreeNode. Setting false clears only this node and only when no ancestor is
		/// read-only; children keep their flag. For example, under a read-only parent, setting a
		/// child to false leaves it true.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return _readonly;
			}
			set
			{
				if (value)
				{
					_readonly = value;
					foreach (ConfTreeNode tnode in Nodes)
					{
						tnode.ReadOnly = _readonly;
					}
				}
				else if (_readonly && !GetParentsRdOnly(this))
				{
					_readonly = false;
				}

			}
		}

		/// <summary>
		/// Recurses toward the root, returning true at the first read-only ancestor and false once
		/// a node has no parent.
		/// </summary>
		public bool GetParentsRdOnly(TreeNode node)
		{
			if (node.Parent == null)
				return false;
			else if ((node.Parent as ConfTreeNode).ReadOnly == true)
				return true;
			else
				return GetParentsRdOnly(node.Parent);
		}

		public bool IsFider
		{
			get
			{
				// Case-sensitive exact match.
				return TypeDenom == "FIDER";
			}
		} 
	}
	#endregion

	#region Group Tree Node
	public class GroupTreeNode : TreeNode
	{
		public int idGroup
		{
			get
			{
				// Parses the whole Name, so a name like "12-34" makes Int32.Parse throw
				// FormatException.
				return Int32.Parse(Name);
			}
		}

		public int idFider
		{
			get
			{
				// Takes the second dash-separated part, so "12-34" gives 34; a name with no dash
				// gives -1.
				if (Name.Contains("-"))
				{
					return Int32.Parse(Name.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[1]);
				}
				return -1;
			}
		}

		private string nodeType;
		public string NodeType
		{
			get
			{
				return nodeType;
			}
			set
			{
				nodeType = value;
			}
		} 
	}
	#endregion

	#region ViewTreeNodes
	public class ViewTreeNode : TreeNode
	{
		public Hashtable NodeParam;
        public string TypeDenom { get; set; }
		public int IdReal { get; set; }
		public int EType { get; set; }
		public Int64 Serial { get; set; }
		public string EicCode { get; set; }
		/// <summary>
		/// The extra fields are copied by hand, and NodeParam gets a shallow Hashtable copy: keys
		/// added to the clone do not reach the original, but both share the same value objects.
		/// </summary>
		public override object Clone()
		{
			var res = (ViewTreeNode) base.Clone();
			res.TypeDenom = TypeDenom;
			res.IdReal = IdReal;
			res.EType = EType;
			res.Serial = Serial;
			res.EicCode = EicCode;
			res.NodeParam = NodeParam == null ? null : (Hashtable)NodeParam.Clone();
			return res;
		}
	}
	public class ViewTreeFilter
	{
		public List<ViewTreeFilterCond> cond;
	}

	public class ViewTreeFilterCond
	{
		public string param;
		public string denom;
		public List<string> val;
	}
	#endregion

	#region MaketTreeNode
	public class MaketTreeNode : TreeNode
	{
		public string NameEnt { get; set; }
		public int IdTransport { get; set; }
		public TrDirs Direction { get; set; }
		public int Id
		{
			get
			{
				// A non-numeric Name makes Convert.ToInt32 throw FormatException.
				return Convert.ToInt32(Name);
			}
		}

		public bool IsDir { get; set; }
		public MaketTreeNode()
		{
		}
		public MaketTreeNode(string name, string text, int imgIndex, bool isDir)
		{
			Name = name;
			Text = text;
			// The same image is used whether the node is selected or not.
			ImageIndex = SelectedImageIndex = imgIndex;
			IsDir = isDir;
		}
	}
	#endregion
	public class LossTreeNode : TreeNode
	{
		public bool IsDir { get; set; }

		public LossTreeNode()
		{
		}
		public LossTreeNode(string name, string text, int imgIndex, bool isDir)
		{
			Name = name;
			Text = text;
			ImageIndex = SelectedImageIndex = imgIndex;
			IsDir = isDir;
		}
	}
	#region TransportTreeNode
	public class TransportTreeNode : TreeNode
	{
		private string nameEnt;
		public string NameEnt
		{
			get
			{
				return nameEnt;
			}
			set
			{
				nameEnt = value;
			}
		}

		public int Id
		{
			get
			{
				return Convert.ToInt32(Name);
			}
		}
	}
	#endregion
	public class CalcDataTreeNode : ViewTreeNode
	{
		public bool ReadOnlyForUser;
		private bool isDir;
		public bool IsDir
		{
			get
			{
				return isDir;
			}
			set
			{
				isDir = value;
			}
		}

		public CalcDataTreeNode()
		{

		}
		public CalcDataTreeNode(string name, string text, int imgIndex, bool isDir)
		{
			Name = name;
			Text = text;
			ImageIndex = SelectedImageIndex = imgIndex;
			IsDir = isDir;
		}

	}
	#region fill calcdatatable
	public class FillTreeNode : ViewTreeNode
	{
		public int IdEnt { get; set; }
	}
	#endregion
}

/*
 * Shows a modal dialog in which the user checks fiders, nodes or meters in a configuration tree,
 * and hands the choice back as a comma-separated id string through SelectedFiders. Each
 * constructor builds the controls, then writes its settings into Tree.Param and sets the mode
 * field tp. The Load handler wires the filter, scheme list and saved window bounds, then calls
 * LoadTree, which builds the tree and restores the preselected checks. btOK_Click reads the
 * checked ids for the current mode, and FormClosed saves the window size and position. The
 * selection string lives in Tree.Param.selectedFiders, so any access to it needs
 * InitializeComponent to have run first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ARM
{
	public class TreeFidersSelect : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		/// <summary>
		/// Set only by the constructors that take an enableEmptySelect argument; otherwise it stays
		/// false, and btOK_Click in mode -1 then refuses an empty choice.
		/// </summary>
		private readonly bool emptySelect;
		/// <summary>
		/// Raised by the constructors when the preselection is the fider of the last added meter.
		/// </summary>
		private bool needExpand;
		/// <summary>
		/// Raised by Tree_AfterCheck while it unchecks and rechecks nodes itself, so the check
		/// events it causes return at once instead of running the single-choice logic again.
		/// </summary>
		private bool _programCheck;
		private IContainer components;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;

		private ARM.Common.SchemeSelect schemeSelect;

		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFidersSelect;

		private ARM.Common.TreeFinder trfFidersSelect;

		private ARM.Common.SortButton sortBtn;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel lCapt;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDop;

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAll;

		/// <summary>
		/// Public so callers can reach the tree; its Param object carries every load setting and
		/// the selection string.
		/// </summary>
		public TreeControl Tree;

		private ContextMenuStrip mnNode;

		private ToolStripMenuItem pmnRefresh;

		private ToolStripSeparator toolStripMenuItem1;

		private ToolStripMenuItem mnClearChecked;
		/// <summary>
		/// The value is stored on Tree, so it can only be used after InitializeComponent has run.
		/// </summary>
		private DM dm
		{
			get
			{
				return Tree.TreeDM;
			}
			set
			{
				Tree.TreeDM = value;
			}
		}

		/// <summary>
		/// Reads as empty and ignores writes while Tree or its parameters are missing.
		/// </summary>
		public string SelectedFiders
		{
			get
			{
				if (Tree != null && Tree.Param != null)
				{
					return Tree.Param.selectedFiders;
				}
				return "";
			}
			set
			{
				if (Tree != null && Tree.Param != null)
				{
					Tree.Param.selectedFiders = value;
				}
			}
		}

		/// <summary>
		/// Passes straight through to Tree; Tree_AfterCheck sets it whenever a node becomes checked
		/// outside programmatic checking.
		/// </summary>
		public ConfTreeNode LastCheckedNode
		{
			get
			{
				return Tree.LastCheckedNode;
			}
			set
			{
				Tree.LastCheckedNode = value;
			}
		}
		/// <summary>
		/// Dialog mode read by LoadTree and btOK_Click: -1 for fiders, 0 for nodes, 3 for fiders
		/// with an "all" option, and 5 for the line choice set up through LoadTreeParams.
		/// Constructors overwrite the default.
		/// </summary>
		private int tp = -1;
		/// <summary>
		/// Uses the caller's parameter object as it stands; with a null par only the
		/// InitializeComponent and SetLang defaults apply, and tp stays -1.
		/// </summary>
		public TreeFidersSelect(LoadTreeParams par)
		{
			InitializeComponent();
			SetLang();
			if (par != null)
			{
				if (par.treeView == null)
				{
					// A caller that gives no tree view gets this dialog's own tree.
					par.treeView = Tree.SchemeTree;
				}
				// dm is stored on Tree before Tree.Param is replaced by par. The Load handler
				// later copies dm into the new Param as well.
				dm = par.dm;
				Tree.Param = par;
				tp = par.tp;
				if (par.showMeters)
				{
					Text = ARM.Properties.CommonResource.mMeterChoice;
					lCapt.Text = ARM.Properties.CommonResource.mChooseMeters;
				}
				// Both branches store the selection. The flag is raised only when the selection is
				// exactly the fider of the last added meter.
				if (MainVar.IdFiderLastMeterAdded > 0 && par.selectedFiders == MainVar.IdFiderLastMeterAdded.ToString())
				{
					SelectedFiders = par.selectedFiders;
					needExpand = true;
				}
				else
				{
					SelectedFiders = par.selectedFiders;
				}
				// Mode 5 hides the scheme list, the caption and the "all" panel.
				if (tp == 5)
				{
					Text = "Вибір лінії (фідеру) для перемикання";
					schemeSelect.Visible = false;
					lCapt.Visible = false;
					panDop.Visible = false;
				}
			}
		}
		/// <summary>
		/// The fullest overload, setting every load flag explicitly. sqlFiders is emptied here, so
		/// no scheme filter applies until LoadTree sets one from the scheme list.
		/// </summary>
		public TreeFidersSelect(DM dm, int eType, string schetMode, string fidersToIgnore, string selectedFiders, bool multiSelect, bool enableEmptySelect, bool showSchemes, bool useMeters, bool useDel, bool showCalcData, bool useLink = false)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.eType = eType;
			Tree.Param.schetMode = schetMode;
			Tree.Param.fidersToIgnore = fidersToIgnore;
			Tree.Param.selectedFiders = selectedFiders;
			Tree.Param.sqlFiders = "";
			Tree.Param.multiSelect = multiSelect;
			Tree.Param.showMeters = useMeters;
			Tree.Param.useDel = useDel;
			Tree.Param.useCalcData = showCalcData;
			Tree.Param.useLink = useLink;
			emptySelect = enableEmptySelect;
			lCapt.Visible = !showSchemes;
			schemeSelect.Visible = showSchemes;
			tp = -1;
		}

		/// <summary>
		/// Like the previous overload, but with an empty meter mode and ignore list, deletion off
		/// and calculated data on.
		/// </summary>
		public TreeFidersSelect(DM dm, int eType, string selectedFiders, bool multiSelect, bool showSchemes, bool useMeters)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.eType = eType;
			Tree.Param.schetMode = "";
			Tree.Param.fidersToIgnore = "";
			SelectedFiders = selectedFiders;
			Tree.Param.multiSelect = multiSelect;
			lCapt.Visible = !showSchemes;
			schemeSelect.Visible = showSchemes;
			Tree.Param.showMeters = useMeters;
			Tree.Param.useDel = false;
			Tree.Param.useCalcData = true;
			Tree.Param.tp = -1;
			tp = -1;
		}
		/// <summary>
		/// Starts with an empty selection, so the Load handler wires up the filter panel.
		/// </summary>
		public TreeFidersSelect(DM dm_, int eType_, bool multiSelect, string fidersToIgnore)
		{
			InitializeComponent();
			SetLang();
			dm = dm_;
			Tree.Param.eType = eType_;
			SelectedFiders = string.Empty;
			Tree.Param.multiSelect = multiSelect;
			Tree.Param.fidersToIgnore = fidersToIgnore;
			Tree.Param.useCalcData = true;
			tp = -1;
		}
		public TreeFidersSelect(DM dm_, int eType_, string SelectedFiders_)
		{
			InitializeComponent();
			SetLang();
			dm = dm_;
			Tree.Param.eType = eType_;
			SelectedFiders = SelectedFiders_;
			tp = -1;
		}

		/// <summary>
		/// The only overload that shows panDop with the "all" check box. tp is set before the
		/// switch, so an unsupported fType throws from the constructor and the caller never gets a
		/// dialog.
		/// </summary>
		public TreeFidersSelect(DM dm_, int eType_, string SelectedFiders_, string fidersToignore, int fType)
		{
			InitializeComponent();
			SetLang();
			dm = dm_;
			Tree.Param.eType = eType_;
			tp = fType;
			Tree.Param.tp = fType;
			SelectedFiders = SelectedFiders_;
			Tree.Param.fidersToIgnore = fidersToignore;
			Tree.Param.useCalcData = true;
			Tree.Param.showMeters = false;
			panDop.Visible = true;
			switch (tp)
			{
				case 0:
					this.Text = ARM.Properties.CommonResource.txtSelectNode;
					lCapt.Text = ARM.Properties.CommonResource.cChooseNode;
					cbAll.Text = ARM.Properties.CommonResource.cAllUzel;
					cbAll.Checked = MainVar.FindInList(SelectedFiders, "0");
					break;
				case 3:
					this.Text = ARM.Properties.CommonResource.cUserFider;
					cbAll.Text = ARM.Properties.CommonResource.cAllPoints;
					cbAll.Checked = MainVar.FindInList(SelectedFiders, "0");
					break;
				// Only node mode (0) and fider-with-all mode (3) are accepted here.
				default:
					throw new Exception(ARM.Properties.CommonResource.cErrTypeConn + " " + tp.ToString());
			}
		}
		public TreeFidersSelect(DM dm, int eType, string selectedFiders, string fidersToignore)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.eType = eType;
			SelectedFiders = selectedFiders;
			Tree.Param.fidersToIgnore = fidersToignore;
			tp = -1;
		}
		/// <summary>
		/// Sets tp to 0, so OK returns checked nodes through GetCheckedNodes rather than fiders.
		/// </summary>
		public TreeFidersSelect(DM dm, int eType, string selectedFiders, string fidersToignore, bool showSchemes)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.eType = eType;
			SelectedFiders = selectedFiders;
			Tree.Param.fidersToIgnore = fidersToignore;
			if (showSchemes)
			{
				lCapt.Visible = false;
				schemeSelect.Visible = true;
			}
			tp = 0;
		}
		public TreeFidersSelect(DM dm_, int eType_, string SelectedFiders_, bool enableEmptySelect)
		{
			InitializeComponent();
			SetLang();
			dm = dm_;
			Tree.Param.eType = eType_;
			SelectedFiders = SelectedFiders_;
			emptySelect = enableEmptySelect;
			tp = -1;
		}
		/// <summary>
		/// The only overload that fills the ignore list from the database instead of taking it from
		/// the caller.
		/// </summary>
		public TreeFidersSelect(DM dm_, int eType_, string SelectedFiders_, bool multiSelect_, bool enableEmptySelect_)
		{
			InitializeComponent();
			SetLang();
			dm = dm_;
			Tree.Param.eType = eType_;
			SelectedFiders = SelectedFiders_;
			Tree.Param.multiSelect = multiSelect_;
			emptySelect = enableEmptySelect_;
			// Fiders of type -2 are always excluded in this overload.
			Tree.Param.fidersToIgnore = dm.GetStrObjectList("SELECT idfiders FROM t_fiders WHERE idtypefider = -2", new object[0]);
			tp = -1;
		}
		/// <summary>
		/// Captions switch to the meter-choice texts only when meters are shown.
		/// </summary>
		public TreeFidersSelect(DM dm_, int eType_, string SelectedFiders_, bool useMeter_, bool useDel_, string schetMode_)
		{
			InitializeComponent();
			SetLang();
			dm = dm_;
			Tree.Param.eType = eType_;
			Tree.Param.showMeters = useMeter_;
			Tree.Param.useDel = useDel_;
			Tree.Param.schetMode = schetMode_;
			SelectedFiders = SelectedFiders_;
			if (useMeter_)
			{
				Text = ARM.Properties.CommonResource.mMeterChoice;
				lCapt.Text = ARM.Properties.CommonResource.mChooseMeters;
			}
			tp = -1;
		}
		/// <summary>
		/// Forces multiple choice, whatever the caller needs.
		/// </summary>
		public TreeFidersSelect(DM dm, int eType, bool useMeter, string schetMode, bool showCalcData)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.eType = eType;
			Tree.Param.showMeters = useMeter;
			Tree.Param.schetMode = schetMode;
			Tree.Param.useCalcData = showCalcData;
			Tree.Param.multiSelect = true;
			// The last fider with an added meter is preselected when there is one.
			if (MainVar.IdFiderLastMeterAdded > 0)
			{
				SelectedFiders = MainVar.IdFiderLastMeterAdded.ToString();
				needExpand = true;
			}
			if (useMeter)
			{
				Text = ARM.Properties.CommonResource.mMeterChoice;
				lCapt.Text = ARM.Properties.CommonResource.mChooseMeters;
			}
			tp = -1;
		}

		/// <summary>
		/// Builds a single-choice meter tree in node mode with fiders shown and empty branches
		/// kept. Tree_AfterCheck then limits checks to one node.
		/// </summary>
		public TreeFidersSelect(DM dm, int eType)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.eType = eType;
			Tree.Param.showMeters = true;
			Tree.Param.schetMode = "0";
			if (MainVar.IdFiderLastMeterAdded > 0)
			{
				SelectedFiders = MainVar.IdFiderLastMeterAdded.ToString();
				// The property writes to the same parameter, so this line stores the same value
				// again.
				Tree.Param.selectedFiders = SelectedFiders;
				needExpand = true;
			}
			if (Tree.Param.showMeters)
			{
				Text = ARM.Properties.CommonResource.mMeterChoice;
				lCapt.Text = ARM.Properties.CommonResource.mChooseMeters;
			}
			Tree.Param.useCalcData = true;
			Tree.Param.showFiders = true;
			Tree.Param.delEmpty = false;
			Tree.Param.multiSelect = false;
			Tree.Param.tp = 0;
			tp = 0;
		}
		/// <summary>
		/// Builds a tariff-only tree of element type 0. Unlike the other overloads, it hides the
		/// caption and the scheme list together when showSchemes is false.
		/// </summary>
		public TreeFidersSelect(DM dm, bool multiSelect_, bool showSchemes)
		{
			InitializeComponent();
			SetLang();
			this.dm = dm;
			Tree.Param.multiSelect = multiSelect_;
			Tree.Param.eType = 0;
			Tree.Param.showMeters = false;
			Tree.Param.schetMode = "0";
			Tree.Param.useCalcData = true;
			Tree.Param.onlyTarif = true;
			if (!showSchemes)
			{
				lCapt.Visible = false;
				schemeSelect.Visible = false;
			}
			tp = -1;
		}

		/// <summary>
		/// Runs once the form is shown and after every constructor has finished. The tree type,
		/// data manager and context menu are set before any branch that loads data.
		/// </summary>
		private void TreeFidersSelect_Load(object sender, EventArgs e)
		{
			Tree.Type = TreeControl.eTreeType.FiderSelect;
			Tree.TreeDM = dm;
			Tree.Param.dm = dm;
			Tree.Param.pMenu = mnNode;
			Tree.SchemeTree.ContextMenuStrip = mnNode;
			// The filter panel is wired up only when nothing is preselected. With a preselection
			// the filter stays off.
			if (string.IsNullOrEmpty(SelectedFiders))
			{
				Tree.OldFinderPanel = hgrFidersSelect;
				Tree.OldTreeFinder = trfFidersSelect;
				Tree.OldSortBtn = sortBtn;
				Tree.ShowFilter = MainVar.UseFilterTree;
			}
			else
			{
				Tree.ShowFilter = false;
			}
			// The finder always targets the tree view, even when its panel is not handed to Tree.
			trfFidersSelect.Tree = Tree.SchemeTree;
			if (MainVar.UseFilterTree)
			{
				schemeSelect.Visible = false;
			}
			else
			{
				// Without the filter tree, the schemes for the current element type are loaded
				// with value 0 preselected, and the list starts collapsed.
				hgrFidersSelect.Visible = MainVar.UseOldTreeFinder;
				schemeSelect.LoadSchemes(Tree.Param.eType);
				schemeSelect.SelectedValue = 0;
				schemeSelect.Collapsed = true;
			}
			// The saved size is used only when both sides are positive, and the position only when
			// both coordinates are non-negative. Otherwise the designer size and centre-screen
			// start are kept.
			if (Config.Instance.TreeFidersSelectSize.Width > 0 && Config.Instance.TreeFidersSelectSize.Height > 0)
			{
				Size = Config.Instance.TreeFidersSelectSize;
			}
			if (Config.Instance.TreeFidersSelectPoint.X >= 0 && Config.Instance.TreeFidersSelectPoint.Y >= 0)
			{
				Location = Config.Instance.TreeFidersSelectPoint;
			}
			// When the scheme list has items, loading is left to the scheme-change handler.
			if (schemeSelect.ItemsCount == 0)
			{
				LoadTree(false);
			}
		}

		/// <summary>
		/// Every constructor calls this right after InitializeComponent, so any caption a
		/// constructor sets later replaces these defaults.
		/// </summary>
		public void SetLang()
		{
			Text = ARM.Properties.CommonResource.cPointChoice;
			lCapt.Text = ARM.Properties.CommonResource.lblChoosePoints;
			btCancel.Text = ARM.Properties.CommonResource.btCancel;
			btOK.Text = ARM.Properties.CommonResource.btChoose;
			pmnRefresh.Text = ARM.Properties.CommonResource.btRefresh;
			// ToLang picks one of the three strings by the active language.
			mnClearChecked.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Очистити вибір (все дерево)", "Clear selection (entire tree)", "Очистить выбор (все дерево)");
		}

		/// <summary>
		/// Keeps only digits, commas, minus signs and whitespace, because the result is placed
		/// straight into the query text below. For example, "12, 15;x" becomes "12, 15". Null or
		/// empty input is returned unchanged.
		/// </summary>
		private static string SafeIdList(string ids)
		{
			if (string.IsNullOrEmpty(ids))
			{
				return ids;
			}
			return System.Text.RegularExpressions.Regex.Replace(ids, @"[^0-9,\-\s]", "");
		}

		/// <summary>
		/// Rebuilds the tree from Tree.Param, then opens branches and restores the checks from
		/// SelectedFiders. sortChanged is false when called from Load or a scheme change, and true
		/// from the sort button.
		/// </summary>
		private void LoadTree(bool sortChanged)
		{
			// The image list is created once and kept in MainVar, so later dialogs reuse it.
			if (MainVar.ilConfTree == null)
			{
				MainVar.ilConfTree = new imListControl().ilConfTree;
				dm.LoadTreeImg(MainVar.ilConfTree);
			}
			// Old nodes are removed first, so each call builds the tree from scratch.
			Tree.Nodes.Clear();
			Tree.SchemeTree.ImageList = MainVar.ilConfTree;
			Tree.Param.treeView = Tree.SchemeTree;
			Tree.Param.dm = dm;
			Tree.Param.ilTree = MainVar.ilConfTree;
			Tree.Param.useSerial = Config.Instance.ShowSerial;
			// The sort order is taken from the sort button on each load, so a reload after a sort
			// click uses the new order.
			Tree.Param.sort = TreeControl.ToTreeSort(sortBtn.SortOrder);
			// Mode 5 keeps the caller's node filter and full-refresh setting. Every other mode
			// resets them on each load.
			if (tp != 5)
			{
				Tree.Param.filterNodes = null;
			}
			Tree.Param.sortChanged = sortChanged;
			if (tp != 5)
			{
				Tree.Param.fullRefresh = false;
			}
			// Meters are never shown in mode 3, whatever the caller set.
			Tree.Param.showMeters = (Tree.Param.showMeters && tp != 3);
			// A link setting made by the caller is kept. Otherwise links are used only in node
			// mode.
			if (!Tree.Param.useLink)
			{
				Tree.Param.useLink = (tp == 0);
			}
			Tree.Param.useBillingNum = false;
			// A scheme filter applies only while the scheme list is visible and has a selection.
			if (schemeSelect.Visible && schemeSelect.SelectedIndex != -1)
			{
				// GetFilterSQL turns the selected scheme into the fider filter passed on in Param.
				string sqlFiders = MainVar.GetFilterSQL(schemeSelect.SelectedValue, dm);
				Tree.Param.sqlFiders = sqlFiders;
			}
			// Every Param field above must be set before this call, which receives the whole
			// object.
			LoadSelectFidersTree2.LoadTree(Tree.Param);
			if (!string.IsNullOrEmpty(SelectedFiders))
			{
				// This runs only on a first load, not a re-sort, and only with the speed tree on
				// PostgreSQL. Each returned id is loaded only if that node is already in the tree
				// and is not a meter. Rows are read in order, so a node added by an earlier row's
				// load can still be found by a later row.
				if (!sortChanged && MainVar.UseSpeedTree && MainVar.cDB_TYPE == "PG")
				{
					string selectedFiders;
					// Right after a meter is added in fider mode, the tree is opened from that
					// node instead of from the saved selection.
					if (tp == -1 && MainVar.IdNodeLastMeterAdded > 0)
					{
						selectedFiders = MainVar.IdNodeLastMeterAdded.ToString();
					}
					else
					{
						selectedFiders = SafeIdList(SelectedFiders);
					}
					IDataReader dataReader;
					if (tp == -1 && MainVar.IdNodeLastMeterAdded > 0)
					{
						// The id comes from an int, so it is placed into the query text without
						// quotes.
						dataReader = dm.Select(string.Format("Select nodetree({0},2) order by 1", selectedFiders));
					}
					else if (tp == 0)
					{
						dataReader = dm.Select(string.Format("Select nodetree2('{0}',2) order by 1", selectedFiders));
					}
					else
					{
						dataReader = dm.Select(string.Format("select t.idnode from t_conftree as t,nodeTreeByFiders('{0}',2) as n where t.idnode=n AND t.typedenom!='FIDER' order by t.typedenom,t.idnode", selectedFiders));
					}
					while (dataReader.Read())
					{
						// Find with true searches all levels, matching on the node Name, which
						// holds the id.
						TreeNode[] array = Tree.SchemeTree.Nodes.Find(dataReader[0].ToString(), true);
						if (array != null && array.Length != 0 && array[0] is ConfTreeNode && ((ConfTreeNode)array[0]).TypeDenom != "METER")
						{
							Tree.LoadTree(dataReader[0].ToString(), false, null);
						}
					}
					dataReader.Close();
				}
				// The cascade handler is removed before checks are restored, so restoring a node
				// does not also check its children. In node modes (0, 5) it stays removed for the
				// rest of the dialog.
				if (tp == 0 || tp == 5)
				{
					Tree.SchemeTree.AfterCheck -= new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);
					LoadSelectFidersTree2.SetCheckedNodes(Tree.SchemeTree, SelectedFiders);
				}
				else if (tp == -1 || tp == 3)
				{
					if (tp == 3)
					{
						Tree.SchemeTree.AfterCheck -= new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);
					}
					// Selection handling is suppressed while checks are restored, so each restored
					// check does not act as a user selection.
					Tree.AfterSelectOff = true;
					LoadSelectFidersTree2.SetCheckedFiders(Tree.SchemeTree, SelectedFiders);
					Tree.AfterSelectOff = false;
					if (tp == 0 || tp == 3)
					{
						// In mode 3 the cascade handler is attached again once the restored checks
						// are in place.
						Tree.SchemeTree.AfterCheck += new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);
					}
				}
			}
			else if (tp == 0 || tp == 5 || !Tree.Param.multiSelect)
			{
				// With no preselection, the cascade handler is removed in node modes and in single
				// choice, so checking a node does not also check its children.
				Tree.SchemeTree.AfterCheck -= new TreeViewEventHandler(StateChecker.ConfTree_AfterCheck);
			}
		}

		/// <summary>
		/// The chosen ids are written back to SelectedFiders before the dialog closes, so the
		/// caller reads them after ShowDialog returns.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			switch (tp)
			{
				case -1:
					// An empty result is refused unless the caller allowed an empty selection.
					SelectedFiders = LoadSelectFidersTree.GetCheckedFiders(Tree.SchemeTree);
					if (!emptySelect && string.IsNullOrEmpty(SelectedFiders))
					{
						Err.ShowError(ARM.Properties.CommonResource.mChoiceErr, ARM.Properties.CommonResource.mTreeNotChosen);
						return;
					}
					DialogResult = DialogResult.OK;
					break;
				case 0:
				case 5:
				SelectedFiders = LoadSelectFidersTree.GetCheckedNodes(Tree.SchemeTree);
				// A leading "0" stands for the "all" option. For example, "12,15" becomes
				// "0,12,15", and an empty choice becomes "0". The constructor reads this back with
				// FindInList to set cbAll.
				if (cbAll.Checked)
				{
					if (SelectedFiders != "")
					{
						SelectedFiders = "0," + SelectedFiders;
					}
					else
					{
						SelectedFiders = "0";
					}
				}
				DialogResult = DialogResult.OK;
				break;
				case 3:
				// Mode 3 gathers fiders instead of nodes but adds the same "0" marker as modes 0
				// and 5.
				SelectedFiders = LoadSelectFidersTree.GetCheckedFiders(Tree.SchemeTree);
				if (cbAll.Checked)
				{
					if (SelectedFiders != "")
					{
						SelectedFiders = "0," + SelectedFiders;
					}
					else
					{
						SelectedFiders = "0";
					}
				}
				DialogResult = DialogResult.OK;
				break;
				default:
					// Any mode other than -1, 0, 3 or 5 closes the dialog without a result.
					DialogResult = DialogResult.Cancel;
					break;
			}
			// Reached by every branch except the refused empty selection, which returns earlier
			// and leaves the dialog open.
			Close();
		}

		/// <summary>
		/// Limits single choice to one node of an allowed type. In multiple choice it only records
		/// the last checked node.
		/// </summary>
		private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Unchecks are ignored, and so are the checks this handler makes itself while
			// _programCheck is raised.
			if (_programCheck || !e.Node.Checked)
			{
				return;
			}
			LastCheckedNode = (e.Node as ConfTreeNode);
			if (!Tree.Param.multiSelect)
			{
				// In single choice only these node types can be picked. Any other type is rejected
				// and unchecked.
				if (LastCheckedNode.TypeDenom != "FIDER" && LastCheckedNode.TypeDenom != "LINK" && LastCheckedNode.TypeDenom != "CALCDATA" && LastCheckedNode.TypeDenom != "TARIFF" && LastCheckedNode.TypeDenom != "PL")
				{
					Err.ShowError(ARM.Properties.CommonResource.mChoiceErr, ARM.Properties.CommonResource.mWrongType);
					LastCheckedNode.Checked = false;
					return;
				}
				// Everything is cleared first and then the last node is checked again, which
				// leaves exactly one node checked.
				_programCheck = true;
				foreach (TreeNode node in Tree.Nodes)
				{
					node.Checked = false;
					StateChecker.CheckAllSons(node, null);
				}
				LastCheckedNode.Checked = true;
				_programCheck = false;
			}
		}

		/// <summary>
		/// A new scheme changes the fider filter, so the whole tree is rebuilt.
		/// </summary>
		private void schemeSelect_CbbChangeIndexEvent(object sender, EventArgs e)
		{
			LoadTree(false);
		}

		/// <summary>
		/// Reloads with sortChanged true, which skips the branch expansion for the preselection in
		/// LoadTree.
		/// </summary>
		private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
		{
			LoadTree(true);
			// Reset after the reload so that later loads are not treated as sort changes.
			Tree.Param.sortChanged = false;
		}

		/// <summary>
		/// Size and Location are saved on every close, whether the user chose OK or Cancel.
		/// </summary>
		private void TreeFidersSelect_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Saved here and read back in TreeFidersSelect_Load.
			Config.Instance.TreeFidersSelectSize = Size;
			Config.Instance.TreeFidersSelectPoint = Location;
		}

		/// <summary>
		/// doSelectNode is raised only around the reload of a selected node and lowered right
		/// after.
		/// </summary>
		private void pmnRefresh_Click(object sender, EventArgs e)
		{
			if (Tree.SelectedNode != null)
			{
				Tree.Param.doSelectNode = true;
				// The selected node is reloaded, treated as a root when it has no parent. With no
				// selection, the whole tree is reloaded from "0".
				Tree.LoadTree(Tree.SelectedNode.Name, (Tree.SelectedNode.Parent == null), null);
				Tree.Param.doSelectNode = false;
			}
			else
			{
				Tree.LoadTree("0", true, null);
			}
		}

		/// <summary>
		/// Also runs when constructor mode 0 or 3 sets cbAll.Checked, so a preselection containing
		/// "0" opens with the tree disabled.
		/// </summary>
		private void cbAll_CheckedChanged(object sender, EventArgs e)
		{
			// Ticking "all" disables the tree and its filters, because the choice then comes from
			// the "0" marker.
			lCapt.Enabled = !cbAll.Checked;
			Tree.Enabled = lCapt.Enabled;
			schemeSelect.Enabled = lCapt.Enabled;
			hgrFidersSelect.Enabled = lCapt.Enabled;
		}

		/// <summary>
		/// Unchecks every branch from each root node while StateChecker's programmatic flag is
		/// raised.
		/// </summary>
		private void mnClearChecked_Click(object sender, EventArgs e)
		{
			// The previous flag value is restored instead of set to false, so a caller that was
			// already checking by program keeps its state.
			bool programChecking = StateChecker._programChecking;
			StateChecker._programChecking = true;
			foreach (TreeNode node in Tree.Nodes)
			{
				StateChecker.CheckAllSons(node, false);
			}
			StateChecker._programChecking = programChecking;
		}

		/// <summary>
		/// components holds the context menu created in InitializeComponent, so disposing the form
		/// also releases it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every constructor calls this first, because Tree, lCapt and the other control fields are
		/// null until it runs. It also hooks the Load, FormClosed, button, sort, scheme, menu and
		/// check box events.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARM.TreeFidersSelect));
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.lCapt = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.panDop = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.cbAll = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.hgrFidersSelect = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.kryptonPanel3 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.mnNode = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pmnRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.Tree = new TreeControl();
			this.trfFidersSelect = new ARM.Common.TreeFinder();
			this.sortBtn = new ARM.Common.SortButton();
			this.schemeSelect = new ARM.Common.SchemeSelect();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnClearChecked = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
			this.panMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDop)).BeginInit();
			this.panDop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect.Panel)).BeginInit();
			this.hgrFidersSelect.Panel.SuspendLayout();
			this.hgrFidersSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).BeginInit();
			this.kryptonPanel3.SuspendLayout();
			this.mnNode.SuspendLayout();
			this.SuspendLayout();
			this.kryptonPanel1.Controls.Add(this.panMain);
			this.kryptonPanel1.Controls.Add(this.kryptonPanel3);
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.kryptonPanel1.Size = new System.Drawing.Size(403, 470);
			this.kryptonPanel1.TabIndex = 0;
			this.panMain.Controls.Add(this.Tree);
			this.panMain.Controls.Add(this.lCapt);
			this.panMain.Controls.Add(this.panDop);
			this.panMain.Controls.Add(this.hgrFidersSelect);
			this.panMain.Controls.Add(this.schemeSelect);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
			this.panMain.Size = new System.Drawing.Size(403, 429);
			this.panMain.TabIndex = 3;
			this.lCapt.Dock = System.Windows.Forms.DockStyle.Top;
			this.lCapt.Location = new System.Drawing.Point(0, 77);
			this.lCapt.Name = "lCapt";
			this.lCapt.Size = new System.Drawing.Size(403, 20);
			this.lCapt.StateNormal.ShortText.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.Inherit;
			this.lCapt.StateNormal.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.lCapt.StateNormal.ShortText.Trim = ComponentFactory.Krypton.Toolkit.PaletteTextTrim.Inherit;
			this.lCapt.TabIndex = 38;
			this.lCapt.Values.Text = "Выберите точки учета";
			this.panDop.Controls.Add(this.cbAll);
			this.panDop.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panDop.Location = new System.Drawing.Point(0, 406);
			this.panDop.Name = "panDop";
			this.panDop.Size = new System.Drawing.Size(403, 23);
			this.panDop.TabIndex = 40;
			this.panDop.Visible = false;
			this.cbAll.Location = new System.Drawing.Point(62, 2);
			this.cbAll.Name = "cbAll";
			this.cbAll.Size = new System.Drawing.Size(43, 20);
			this.cbAll.TabIndex = 0;
			this.cbAll.Values.Text = "Все";
			this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
			this.hgrFidersSelect.AutoSize = true;
			this.hgrFidersSelect.Dock = System.Windows.Forms.DockStyle.Top;
			this.hgrFidersSelect.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.hgrFidersSelect.HeaderVisiblePrimary = false;
			this.hgrFidersSelect.HeaderVisibleSecondary = false;
			this.hgrFidersSelect.Location = new System.Drawing.Point(0, 52);
			this.hgrFidersSelect.Margin = new System.Windows.Forms.Padding(0);
			this.hgrFidersSelect.Name = "hgrFidersSelect";
			this.hgrFidersSelect.Panel.Controls.Add(this.trfFidersSelect);
			this.hgrFidersSelect.Panel.Controls.Add(this.sortBtn);
			this.hgrFidersSelect.Size = new System.Drawing.Size(403, 25);
			this.hgrFidersSelect.TabIndex = 37;
			this.hgrFidersSelect.ValuesPrimary.Heading = " ";
			this.hgrFidersSelect.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrFidersSelect.ValuesPrimary.Image")));
			this.hgrFidersSelect.ValuesSecondary.Heading = " ";
			this.kryptonPanel3.Controls.Add(this.btOK);
			this.kryptonPanel3.Controls.Add(this.btCancel);
			this.kryptonPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.kryptonPanel3.Location = new System.Drawing.Point(0, 429);
			this.kryptonPanel3.Name = "kryptonPanel3";
			this.kryptonPanel3.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
			this.kryptonPanel3.Size = new System.Drawing.Size(403, 41);
			this.kryptonPanel3.TabIndex = 5;
			this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btOK.Location = new System.Drawing.Point(200, 9);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(90, 25);
			this.btOK.TabIndex = 2;
			this.btOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("btOK.Values.Image")));
			this.btOK.Values.Text = "Выбрать";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(301, 9);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(90, 25);
			this.btCancel.TabIndex = 1;
			this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
			this.btCancel.Values.Text = "Отмена";
			this.mnNode.Font = new System.Drawing.Font("Segoe UI", 9f);
			this.mnNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.pmnRefresh,
				this.toolStripMenuItem1,
				this.mnClearChecked
			});
			this.mnNode.Name = "shinaMenu";
			this.mnNode.Size = new System.Drawing.Size(181, 76);
			this.pmnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("pmnRefresh.Image")));
			this.pmnRefresh.Name = "pmnRefresh";
			this.pmnRefresh.Size = new System.Drawing.Size(180, 22);
			this.pmnRefresh.Text = "Оновити";
			this.pmnRefresh.Click += new System.EventHandler(this.pmnRefresh_Click);
			this.Tree.AllowNodeDragDrop = false;
			this.Tree.BackColor = System.Drawing.Color.Transparent;
			this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Tree.FilterNodes = null;
			this.Tree.Location = new System.Drawing.Point(0, 97);
			this.Tree.Name = "Tree";
			this.Tree.NodeHintText = "";
			this.Tree.OnFilterMode = false;
			this.Tree.SelectedNode = null;
			this.Tree.SelectType = ARM.TreeControl.eSelectType.None;
			this.Tree.ShowFilter = false;
			this.Tree.Size = new System.Drawing.Size(403, 309);
			this.Tree.sortBtn = null;
			this.Tree.TabIndex = 42;
			this.Tree.TreeDM = null;
			this.Tree.Type = ARM.TreeControl.eTreeType.ConfTree;
			this.Tree.UseMultiSelect = false;
			this.trfFidersSelect.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.trfFidersSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.trfFidersSelect.Collapsed = true;
			this.trfFidersSelect.Location = new System.Drawing.Point(-1, -1);
			this.trfFidersSelect.Name = "trfFidersSelect";
			this.trfFidersSelect.Size = new System.Drawing.Size(377, 23);
			this.trfFidersSelect.TabIndex = 31;
			this.trfFidersSelect.Tree = null;
			this.sortBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.sortBtn.Location = new System.Drawing.Point(376, 0);
			this.sortBtn.Margin = new System.Windows.Forms.Padding(0);
			this.sortBtn.Name = "sortBtn";
			this.sortBtn.Size = new System.Drawing.Size(26, 22);
			this.sortBtn.SortOrder = TreeControl.SortNamed(this.sortBtn.SortOrder, "Number");
			this.sortBtn.TabIndex = 30;
			this.sortBtn.BtnSortClickEvent += new System.EventHandler(this.sortBtn_BtnSortClickEvent);
			this.schemeSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.schemeSelect.Collapsed = false;
			this.schemeSelect.Dock = System.Windows.Forms.DockStyle.Top;
			this.schemeSelect.Location = new System.Drawing.Point(0, 0);
			this.schemeSelect.Name = "schemeSelect";
			this.schemeSelect.SelectedIndex = -1;
			this.schemeSelect.SelectedValue = 0;
			this.schemeSelect.Size = new System.Drawing.Size(403, 52);
			this.schemeSelect.TabIndex = 14;
			this.schemeSelect.CbbChangeIndexEvent += new System.EventHandler(this.schemeSelect_CbbChangeIndexEvent);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
			this.mnClearChecked.Name = "mnClearChecked";
			this.mnClearChecked.Size = new System.Drawing.Size(180, 22);
			this.mnClearChecked.Text = "Зняти всі";
			this.mnClearChecked.Click += new System.EventHandler(this.mnClearChecked_Click);
			base.AcceptButton = this.btOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.btCancel;
			base.ClientSize = new System.Drawing.Size(403, 470);
			base.Controls.Add(this.kryptonPanel1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "TreeFidersSelect";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "s";
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TreeFidersSelect_FormClosed);
			base.Load += new System.EventHandler(this.TreeFidersSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
			this.panMain.ResumeLayout(false);
			this.panMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDop)).EndInit();
			this.panDop.ResumeLayout(false);
			this.panDop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect.Panel)).EndInit();
			this.hgrFidersSelect.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hgrFidersSelect)).EndInit();
			this.hgrFidersSelect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
			this.kryptonPanel3.ResumeLayout(false);
			this.mnNode.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Hosts a WinForms analysis window over feeders and request points. It sets up two trees, a fider
 * tree and a port tree, plus tabbed grids, and saves and restores its layout and filter choices
 * through Config.Instance. Construction needs a database connection. It creates DM instances and
 * ensures a PostgreSQL helper function exists. SetLang then fills every caption, which relies on
 * useScript already being set. On Load, the trees are configured, saved state is restored, and
 * either the tree or the data is loaded before PreparePanel adjusts the toolbar for the current
 * tab.
 */
using ARM.Common;
using ARM.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ARM
{
	public partial class DataAnalysis_veldavo : Form
	{
		/// <summary>
		/// Data access used by this form and its trees; set in every constructor path that calls
		/// InitializeComponent.
		/// </summary>
		private DM dm;

		private const int colWidth = 51;

		private const int colWidthSmall = 5;

		private bool isRefresh;

		private bool showBt;

		private bool useDataSources;

		private bool isB;

		private List<int> lstPort = new List<int>();

		private List<int> lstFider = new List<int>();

		/// <summary>
		/// Color filter flags for the local grids, keyed by the display color of each Rcode. The
		/// initializer uses Add, so if two Rcodes mapped to the same color, the form's constructor
		/// would throw ArgumentException.
		/// </summary>
		private Dictionary<Color, bool> checkLocal = new Dictionary<Color, bool>
		{
			{
				Color.Empty,
				false
			},
			{
				Color.White,
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.BypassFiderData),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.FromMaketData),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.Manual),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.ManualFixed),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.CalculatedData),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.CalculatedDataNotFull),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.FillData),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.CompensationData),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.NotFull),
				false
			},
			{
				MainVar.Rcode2Color(MainVar.Rcode.NoData),
				false
			}
		};

		/// <summary>
		/// Flags per highlight color used on the analysis grid. All start as false, and the keys
		/// are plain Color values, not Rcode-derived ones.
		/// </summary>
		private Dictionary<Color, bool> checkAnalysisLocal = new Dictionary<Color, bool>
		{
			{
				Color.Empty,
				false
			},
			{
				Color.LightGreen,
				false
			},
			{
				Color.Gold,
				false
			},
			{
				Color.OrangeRed,
				false
			},
			{
				Color.LightGray,
				false
			},
			{
				Color.Violet,
				false
			}
		};

		/// <summary>
		/// Fixed table of 24 integer codes, starting with -100 and otherwise ascending. The array
		/// is readonly, but its elements can still be changed.
		/// </summary>
		private readonly int[] CodeArr = new int[24]
		{
			-100,
			1,
			2,
			10,
			11,
			12,
			13,
			14,
			15,
			16,
			17,
			103,
			109,
			110,
			111,
			112,
			113,
			114,
			116,
			117,
			118,
			119,
			120,
			121
		};

		private int ik;

		private int kolAll;

		private int kolFull;

		private int kolFullA;

		private int kolFullB;

		private int kolColumns;

		private double procFull;

		private double procFullA;

		private double procFullB;

		private int endMonth;

		private double procEndDay;

		private int endMonthFiltr;

		private double procEndDayFiltr;

		private int newSortColumn;

		private ListSortDirection newColumnDirection;

		private DateTime dtStartfilt;

		private DateTime dtEndfilt;

		/// <summary>
		/// Preset feeder list; when it is empty, Load builds the tree, otherwise Load goes straight
		/// to RefreshData. It also decides whether LoadFormParam resets the calendars' today date.
		/// </summary>
		private string listFiders = "";

		private readonly List<string> listFidersHistory = new List<string>();

		private readonly Dictionary<string, string> fiderDR = new Dictionary<string, string>();

		private readonly Dictionary<string, List<string>> listFiderDR = new Dictionary<string, List<string>>();

		private List<int> selSource = new List<int>();

		private string SecondFiders = "";

		private string FirstFiders = "";

		private DataSet dsf = new DataSet();

		private DataTable dtf = new DataTable();

		/// <summary>
		/// Starts true, so the first filter pass always runs.
		/// </summary>
		private bool needFilterRefresh = true;

		private bool useScript;

		private DataTable sp_List;

		private IContainer components;

		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView GrdGr;

		private ComponentFactory.Krypton.Toolkit.KryptonButton BtRefresh;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel lTo;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel lFrom;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker EdDtStart;

		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker EdDtEnd;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btToExcel;

		private StatusStrip stsGr;

		private ToolStripProgressBar pbGr;

		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer sc;

		private ComponentFactory.Krypton.Navigator.KryptonNavigator TCTree;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabTreeFider;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabTreePort;

		private ComponentFactory.Krypton.Navigator.KryptonNavigator TC;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabGr;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabGr30;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabAutoread;

		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView GrdGr30;

		private StatusStrip stsGr30;

		private ToolStripStatusLabel lbCountGr30;

		private ToolStripProgressBar pbGr30;

		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView GrdAutoread;

		private StatusStrip stsAutoread;

		private ToolStripStatusLabel lbCountAutoread;

		private ToolStripProgressBar pbAutoread;

		private ToolStripStatusLabel lbCountGr;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabEvent;

		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView GrdEvent;

		private StatusStrip stsEvent;

		private ToolStripStatusLabel lbCountEvent;

		private ToolStripProgressBar pbEvent;

		private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer scEvent;

		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView GrdDetail;

		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbFltEvent;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel6;

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbCritical;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel lbDevice;

		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbFilter;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel lFilter;

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbDelDuplicates;

		private PictureBox pictureBox1;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btLegend;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btLegendMain;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btnConf;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btnStat;

		private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems kryptonContextMenuItems1;

		private ContextMenuStrip pmnGr30Cell;

		private ToolStripMenuItem pmnGr30ShowData;

		private ToolStripMenuItem pmnGr30ShowLog;

		private ContextMenuStrip pmnAutoreadCell;

		private ToolStripMenuItem pmnAutoreadShowLog;

		private DataGridViewTextBoxColumn colDt;

		private DataGridViewTextBoxColumn colObjPath;

		private DataGridViewTextBoxColumn colPoint;

		private DataGridViewTextBoxColumn colDescr;

		private DataGridViewTextBoxColumn colGostCode;

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbOnlyActive;

		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFiders;

		private TreeFinder trfFiders;

		private SortButton sortBtnFiders;

		private NodeTypeSelect nodeTypeSelect;

		private TreeControl TreeFiders;

		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrPorts;

		private TreeFinder trfPorts;

		private SortButton sortButtonPorts;

		private TreeControl TreePorts;

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbCurrent;

		private ComponentFactory.Krypton.Navigator.KryptonPage tabLastAutoread;

		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView GrdLastAutoread;

		private StatusStrip stsAutoreadLast;

		private ToolStripStatusLabel lbCountAutoreadLast;

		private ToolStripProgressBar pbAutoreadLast;

		private ContextMenuStrip mnAccPoint;

		private ToolStripMenuItem pmnEditAccPoint;

		private ToolStripMenuItem pmnGr30EditRequestPoint;

		private ToolStripMenuItem pmnAutoreadEdit;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

		private ToolStripMenuItem pmnGr30EditMeter;

		private ToolStripMenuItem pmnGr30ShowSostav;

		private ToolStripMenuItem pmnGr30ShowAllSostav;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btBack;

		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbScript;

		private ComponentFactory.Krypton.Toolkit.KryptonButton btRemoteReq;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel textKol;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel textKol3;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel textKol2;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel textKol4;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel textKol5;

		private ComponentFactory.Krypton.Toolkit.KryptonLabel textKol6;

		private DataSourcesListControl cbListS;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panText;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panAct;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDS;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panRemoteReq;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panBack;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panL2;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panL1;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDt;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel panText2;

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;

		private ToolStripMenuItem pmnGr30ShowLog2;

		/// <summary>
		/// True only when the data-source list is shown and the selection is anything other than
		/// empty or exactly the single id 0. For example, {0} gives false, {0,3} gives true, {4}
		/// gives true, and {} gives false.
		/// </summary>
		private bool isCheckSource => cbListS.Visible && (selSource.Count > 1 || (selSource.Count == 1 && !selSource.Contains(0)));

		/// <summary>
		/// Host entry point taking a parameter dictionary. It must contain "DBCONNECT" as an
		/// IDbConnection; a missing key or wrong type throws here, outside the try. "USERINFO" is
		/// converted to sUserInfo by XML round-trip.
		/// </summary>
		public DataAnalysis_veldavo(Dictionary<string, object> dic)
		{
			IDbConnection dBCONNECT = (IDbConnection)dic["DBCONNECT"];
			sUserInfo uSERINFO = MainVar.UserInfo;
			// Any failure while reading or converting USERINFO is logged to apd.log. The current
			// MainVar.UserInfo is then kept, so construction still proceeds.
			try
			{
				Type inType = dic["USERINFO"].GetType();
				object inObject = dic["USERINFO"];
				uSERINFO = GetUserInfo(inType, inObject);
			}
			catch (Exception ex)
			{
				ToTrace("apd.log", ex.Message);
			}
			DataAnalysis_veldavoInit(dBCONNECT, uSERINFO);
		}

		public DataAnalysis_veldavo(IDbConnection DBCon)
		{
		}

		/// <summary>
		/// Order matters here. The shared MainVar.localDM is created and connected before the
		/// controls exist. MainVar.UserInfo is replaced before SetLang and checkFunction run. A
		/// second DM on the same connection becomes this form's dm.
		/// </summary>
		private void DataAnalysis_veldavoInit(IDbConnection DBCon, sUserInfo userInfo)
		{
			MainVar.localDM = new DM(DBCon);
			MainVar.localDM.Connect(null);
			InitializeComponent();
			MainVar.UserInfo = userInfo;
			dm = new DM(DBCon);
			// The tree image list is a shared static, so it is built and filled from the database
			// only by the first form that finds it null.
			if (MainVar.ilConfTree == null)
			{
				MainVar.ilConfTree = new imListControl().ilConfTree;
				dm.LoadTreeImg(MainVar.ilConfTree);
			}
			// Must be set before SetLang, which adds the script event filter item only when this
			// is true.
			useScript = true;
			SetLang();
			checkFunction();
		}

		public static void SetLanguage(string lang)
		{
		}

		public static string GetDescription()
		{
			return "Analize PD";
		}

		public static string GetVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		/// <summary>
		/// Constructor for callers that already hold a DM. It skips the localDM, UserInfo and image
		/// list setup done by DataAnalysis_veldavoInit.
		/// </summary>
		public DataAnalysis_veldavo(DM dm_)
		{
			InitializeComponent();
			dm = dm_;
			useScript = true;
			SetLang();
			checkFunction();
		}

		/// <summary>
		/// Converts an object of any XML-serializable type into sUserInfo. It serializes the object
		/// with its own type, then deserializes the same UTF-8 text as sUserInfo, so this works
		/// only when both types produce matching XML element names.
		/// </summary>
		private static sUserInfo GetUserInfo(Type inType, object inObject)
		{
			sUserInfo result = MainVar.UserInfo;
			// Both serializers are built outside the try. A type XmlSerializer cannot handle
			// throws to the caller, and the dictionary constructor catches and logs that.
			XmlSerializer xmlSerializer = new XmlSerializer(inType);
			XmlSerializer xmlSerializer2 = new XmlSerializer(result.GetType());
			try
			{
				string @string;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					xmlSerializer.Serialize(memoryStream, inObject);
					memoryStream.Position = 0L;
					@string = Encoding.UTF8.GetString(memoryStream.GetBuffer());
				}
				// An empty serialization leaves the fallback user info unchanged.
				if (string.IsNullOrEmpty(@string))
				{
					return result;
				}
				using (MemoryStream stream = new MemoryStream())
				{
					byte[] bytes = Encoding.UTF8.GetBytes(@string);
					stream.Write(bytes, 0, bytes.Length);
					stream.Position = 0L;
					result = (sUserInfo)xmlSerializer2.Deserialize(stream);
				}
			}
			catch (Exception ex)
			{
				ToTrace("apd.log", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Creates the PostgreSQL function apdarm_getlastpointcollect if pg_proc has no function
		/// whose name starts with that text. The function takes a comma-separated list of fider
		/// ids. For each one, it returns the name of the active port stored in its LAST_POINT1
		/// parameter and the serial of the meter with no end date on that port's fider. For
		/// example, '5,7' is split by string_to_array and unnest into the ints 5 and 7.
		/// </summary>
		private void checkFunction()
		{
			try
			{
				// The LIKE pattern is a prefix match, so any existing function whose name begins
				// with this text also counts as present.
				if (!dm.Exists("select proname,prosrc from pg_proc where proname like '{0}%'", "apdarm_getlastpointcollect"))
				{
					dm.ExecCommandNE("CREATE OR REPLACE FUNCTION public.{0}(IN _idfiders text)\r\n  RETURNS TABLE(idfiders integer, nameconc character varying, serialconc bigint) AS\r\n$BODY$\r\n\r\nbegin\r\n\treturn query\r\n\t\tSelect fp.idfiders, p.nameports , s.serial from t_ports p \r\n\t\t\tjoin t_fidersparam fp on p.idports = fp.val  and paramname='LAST_POINT1' and fp.idfiders in  (select unnest(string_to_array(_idfiders, ',') )::int) \r\n\t\t\tjoin public.t_portdescr  pd on pd.idports= p.idports\r\n\t\t\tjoin t_schet s on s.idfiders= pd.idfiders and s.dt_end is null\r\n\t\t\twhere  p.active=1 ;\r\nend;\r\n\r\n$BODY$\r\n  LANGUAGE plpgsql VOLATILE\r\n  COST 100\r\n  ROWS 1000;", "apdarm_getlastpointcollect");
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fills captions, tooltips and menu texts from CommonResource. cbFltEvent must already
		/// hold at least three items from the designer, since indexes 0 to 2 are overwritten.
		/// </summary>
		public void SetLang()
		{
			Text = CommonResource.mnDataAnalysis;
			tabTreePort.Text = CommonResource.tabTreePort;
			tabTreeFider.Text = CommonResource.tabTreeFider;
			nodeTypeSelect.HeaderText = CommonResource.cTypeGroup;
			lFrom.Text = CommonResource.lblFrom;
			lTo.Text = CommonResource.lblTo;
			cbFltEvent.Items[0] = CommonResource.cAllPoints;
			cbFltEvent.Items[1] = CommonResource.cbCriticEv;
			cbFltEvent.Items[2] = CommonResource.cbAllEv;
			// The script item is appended rather than assigned. Calling SetLang a second time
			// would therefore add a duplicate entry.
			if (useScript)
			{
				cbFltEvent.Items.Add(CommonResource.cbScriptEv);
			}
			tabGr.Text = CommonResource.tabTGr;
			tabGr30.Text = CommonResource.tab30Gr;
			tabAutoread.Text = CommonResource.cAutoread;
			tabLastAutoread.Text = CommonResource.tabAutoreadLast;
			tabEvent.Text = CommonResource.tabEv;
			lbDevice.Text = CommonResource.lblDescrEv;
			cbCritical.Text = CommonResource.cbShowOnlyCritical;
			cbDelDuplicates.Text = CommonResource.cbDelDuplicates;
			cbScript.Text = CommonResource.cbShowOnlyScript;
			lFilter.Text = CommonResource.cFilter + ":";
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(BtRefresh, CommonResource.btRefresh);
			toolTip.SetToolTip(btnStat, CommonResource.cFiderSummary);
			toolTip.SetToolTip(btToExcel, CommonResource.mnExcelExport);
			toolTip.SetToolTip(btnConf, CommonResource.btAnalysisOptions);
			toolTip.SetToolTip(btLegendMain, CommonResource.btAnalysisColors);
			toolTip.SetToolTip(btLegend, CommonResource.btAnalysisColorsExt);
			toolTip.SetToolTip(btBack, CommonResource.cBack);
			toolTip.SetToolTip(btRemoteReq, CommonResource.cRequest);
			colDt.HeaderText = CommonResource.cDateTime;
			colObjPath.HeaderText = CommonResource.cObjPath;
			colPoint.HeaderText = CommonResource.cPoint;
			colDescr.HeaderText = CommonResource.cEvScript;
			chbOnlyActive.Text = CommonResource.cActivOnly;
			chbCurrent.Text = CommonResource.chbCurrent;
			pmnGr30EditRequestPoint.Text = "Редагувати";
			pmnGr30EditMeter.Text = CommonResource.pmnEditMeter;
			pmnGr30ShowData.Text = CommonResource.pmnShowData;
			pmnGr30ShowLog.Text = CommonResource.pmnShowJournal;
			pmnGr30ShowLog2.Text = CommonResource.pmnShowLog;
			pmnAutoreadShowLog.Text = CommonResource.pmnShowLog;
			pmnAutoreadEdit.Text = CommonResource.pmnEditRequestPoint;
			pmnGr30ShowSostav.Text = CommonResource.pmnShowSostav;
			pmnGr30ShowAllSostav.Text = CommonResource.pmnShowAllSostav;
		}

		/// <summary>
		/// Restores window bounds only for a non-maximized saved state, and only when the saved
		/// size is positive and the location non-negative. WindowState is applied afterwards so
		/// that a maximized window keeps its own layout.
		/// </summary>
		public void LoadFormParam()
		{
			if (Config.Instance.DataAnalysisFormState != FormWindowState.Maximized)
			{
				if (Config.Instance.DataAnalysisSize.Width > 0 && Config.Instance.DataAnalysisSize.Height > 0)
				{
					base.Size = Config.Instance.DataAnalysisSize;
				}
				if (Config.Instance.DataAnalysisPoint.X >= 0 && Config.Instance.DataAnalysisPoint.Y >= 0)
				{
					base.Location = Config.Instance.DataAnalysisPoint;
				}
			}
			base.WindowState = Config.Instance.DataAnalysisFormState;
			sc.SplitterDistance = Config.Instance.DataAnalysisSpliterDist;
			if (listFiders == "")
			{
				EdDtStart.CalendarTodayDate = DateTime.Now;
				EdDtEnd.CalendarTodayDate = DateTime.Now;
			}
			// The handler is detached while the saved value is assigned, so restoring the checkbox
			// does not trigger its change logic during load.
			chbOnlyActive.CheckedChanged -= new EventHandler(chbOnlyActive_CheckedChanged);
			chbOnlyActive.Checked = Config.Instance.DataAnalysisOnlyActive;
			chbOnlyActive.CheckedChanged += new EventHandler(chbOnlyActive_CheckedChanged);
		}

		/// <summary>
		/// Bounds are saved only when the window is not maximized. Saving them when maximized would
		/// store the full-screen size as the normal size for the next LoadFormParam.
		/// </summary>
		public void SaveFormParam()
		{
			if (base.WindowState != FormWindowState.Maximized)
			{
				Config.Instance.DataAnalysisSize = base.Size;
				Config.Instance.DataAnalysisPoint = base.Location;
			}
			Config.Instance.DataAnalysisFormState = base.WindowState;
			Config.Instance.DataAnalysisSpliterDist = sc.SplitterDistance;
			Config.Instance.DataAnalysisOnlyActive = chbOnlyActive.Checked;
			Config.Instance.Save();
		}

		/// <summary>
		/// Applies saved filter values with each change handler detached, so the restore does not
		/// fire filtering. A saved index outside cbFltEvent's item range would throw here.
		/// </summary>
		private void LoadFilters()
		{
			cbFltEvent.SelectedIndexChanged -= new EventHandler(cbFlt_SelectedIndexChanged);
			cbFltEvent.SelectedIndex = Config.Instance.DataAnalysisCbFltEventIndex;
			cbFltEvent.SelectedIndexChanged += new EventHandler(cbFlt_SelectedIndexChanged);
			cbCritical.CheckedChanged -= new EventHandler(cbCritical_CheckedChanged);
			cbCritical.Checked = Config.Instance.DataAnalysisCbCriticalChecked;
			cbCritical.CheckedChanged += new EventHandler(cbCritical_CheckedChanged);
			cbScript.CheckedChanged -= new EventHandler(cbScript_CheckedChanged);
			cbScript.Checked = Config.Instance.DataAnalysisCbScriptChecked;
			cbScript.CheckedChanged += new EventHandler(cbScript_CheckedChanged);
		}

		/// <summary>
		/// Only the event filter index is written here. The critical and script checkbox states are
		/// read in LoadFilters but not stored by this method.
		/// </summary>
		private void SaveFilters()
		{
			Config.Instance.DataAnalysisCbFltEventIndex = cbFltEvent.SelectedIndex;
		}

		/// <summary>
		/// Adjusts toolbar visibility for the selected tab. The LastAutoread case hides the option
		/// controls but leaves the date pickers and labels as the previous tab set them.
		/// </summary>
		private void PreparePanel()
		{
			switch (GetTabIndex)
			{
			case TabType.Gr:
			case TabType.Gr30:
			case TabType.Autoread:
				// The current-only checkbox is shown just for the Autoread tab within this group.
				chbCurrent.Visible = (GetTabIndex == DataAnalysis_veldavo.TabType.Autoread);
				cbFltEvent.Visible = false;
				btLegend.Visible = (btLegendMain.Visible = true);
				btnConf.Visible = true;
				lFrom.Visible = true;
				lTo.Visible = true;
				EdDtStart.Visible = true;
				EdDtEnd.Visible = true;
				cbListS.Visible = useDataSources;
				break;
			case TabType.LastAutoread:
				chbCurrent.Visible = false;
				cbFltEvent.Visible = false;
				btLegend.Visible = (btLegendMain.Visible = false);
				btnConf.Visible = false;
				pbAutoreadLast.Visible = false;
				cbListS.Visible = false;
				break;
			case TabType.Event:
				cbFltEvent.Visible = false;
				chbCurrent.Visible = false;
				cbFltEvent.Visible = true;
				btLegend.Visible = (btLegendMain.Visible = false);
				btnConf.Visible = true;
				lFrom.Visible = true;
				lTo.Visible = true;
				EdDtStart.Visible = true;
				EdDtEnd.Visible = true;
				cbScript.Visible = useScript;
				cbListS.Visible = false;
				break;
			}
			// This overrides the btLegend value set in the switch. The extended legend stays
			// visible only on Gr30 when DataAnalysisRcodes is set, or on Autoread when
			// DataAnalysisRcodesAu is set.
			btLegend.Visible = ((GetTabIndex != DataAnalysis_veldavo.TabType.LastAutoread && GetTabIndex == DataAnalysis_veldavo.TabType.Gr30 && Config.Instance.DataAnalysisRcodes) || (GetTabIndex == DataAnalysis_veldavo.TabType.Autoread && Config.Instance.DataAnalysisRcodesAu));
			btRemoteReq.Visible = false;
		}

		/// <summary>
		/// Load sequence: configure both trees, restore form and filter state, fill the data-source
		/// list, hide progress bars and count labels, then load either the tree or the data.
		/// Access, useDataSources and the panel layout are set last.
		/// </summary>
		private void DataAnalysis_Load(object sender, EventArgs e)
		{
			// The fider tree is multi-select and includes links and calculated data. Its selection
			// rules are enforced in TreeFiders_BeforeSelect.
			TreeFiders.SchemeTree.ImageList = MainVar.ilConfTree;
			TreeFiders.Type = TreeControl.eTreeType.ARMTree;
			TreeFiders.TreeDM = dm;
			TreeFiders.Param.useLink = true;
			TreeFiders.Param.useCalcData = true;
			TreeFiders.Param.multiSelect = true;
			TreeFiders.OldFinderPanel = hgrFiders;
			TreeFiders.OldTreeFinder = trfFiders;
			TreeFiders.OldSortBtn = sortBtnFiders;
			TreeFiders.ShowFilter = true;
			TreeFiders.UseMultiSelect = true;
			trfFiders.Tree = TreeFiders.SchemeTree;
			TreeFiders.SchemeTree.MultiSelect = MWControls.TreeViewMultiSelect.Multi;
			// The port tree shows meters and uses single selection. Its filter panel follows the
			// global MainVar.UseFilterTree setting.
			TreePorts.SchemeTree.ImageList = MainVar.ilConfTree;
			TreePorts.Type = TreeControl.eTreeType.ReqPoint;
			TreePorts.TreeDM = dm;
			TreePorts.Param.showMeters = true;
			TreePorts.OldFinderPanel = hgrPorts;
			TreePorts.OldTreeFinder = trfPorts;
			TreePorts.OldSortBtn = sortButtonPorts;
			TreePorts.ShowFilter = MainVar.UseFilterTree;
			trfPorts.Tree = TreePorts.SchemeTree;
			// LoadFormParam runs before LoadFilters and before any data load, so the restored
			// only-active flag is already in place when the tree or data is first built.
			LoadFormParam();
			LoadFilters();
			MainVar.LoadSourceTypes(true, cbListS, MainVar.SourceGroup.All, true);
			pbAutoread.Visible = (pbGr.Visible = (pbGr30.Visible = (pbEvent.Visible = false)));
			textKol.Visible = (textKol2.Visible = (textKol3.Visible = false));
			textKol4.Visible = (textKol5.Visible = (textKol6.Visible = false));
			if (listFiders == "")
			{
				LoadTree();
			}
			else
			{
				RefreshData();
			}
			Config.Instance.ShowGrInAnalysis = true;
			if (!Config.Instance.ShowGrInAnalysis)
			{
				TC.Pages.Remove(tabGr);
			}
			SetAccess();
			useDBManager = true;
			pmnGr30ShowLog2.Visible = useDBManager;
			// useDataSources must be known before PreparePanel, which uses it to decide whether
			// cbListS is shown on the graph tabs.
			useDataSources = dm.Exists("select 1 from sp_list where denom='TYPESOURCE'", new object[0]);
			PreparePanel();
		}

		/// <summary>
		/// In read-only configuration mode, the request point context menu is disabled, which
		/// blocks its edit items.
		/// </summary>
		private void SetAccess()
		{
			mnAccPoint.Enabled = !MainVar.ConfReadOnly;
		}

		/// <summary>
		/// Persists window layout and the event filter index on every close, whatever the close
		/// reason.
		/// </summary>
		private void DataAnalysis_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveFormParam();
			SaveFilters();
		}

		/// <summary>
		/// Keeps multi-selection limited to FIDER, CALCDATA and SHINA nodes. Selecting any other
		/// node clears the selection and leaves that node as the only one selected.
		/// </summary>
		private void TreeFiders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (((ViewTreeNode)e.Node).TypeDenom != "FIDER" && ((ViewTreeNode)e.Node).TypeDenom != "CALCDATA" && ((ViewTreeNode)e.Node).TypeDenom != "SHINA")
			{
				TreeFiders.ClearSelNodes();
				TreeFiders.SelectNode(e.Node, false);
			}
			else
			{
				// Nothing to prune when no multi-selection has been built yet.
				if (TreeFiders.SelNodes == null)
				{
					return;
				}
				// Each outer pass removes at most one unwanted node and then breaks. The break is
				// needed because removing from SelNodes while enumerating it would throw. Running
				// the outer loop Count times is enough to clear them all. For example, with a
				// group node G and fiders F1 and F2 selected, the first of three passes removes G
				// and the other two find nothing.
				int num = TreeFiders.SelNodes.Count;
				for (int i = 0; i < num; i++)
				{
					foreach (MWControls.MWTreeNodeWrapper value in TreeFiders.SelNodes.Values)
					{
						if (((ViewTreeNode)value.Node).TypeDenom != "FIDER" && ((ViewTreeNode)value.Node).TypeDenom != "CALCDATA" && ((ViewTreeNode)value.Node).TypeDenom != "SHINA")
						{
							MWControls.MWTreeNodeWrapper.Deselect(value);
							TreeFiders.LowlightNode(value.Node);
							// SelNodes is keyed by the node's hash code, so removal uses the same
							// key after the node is deselected and its highlight is cleared.
							TreeFiders.SelNodes.Remove(value.Node.GetHashCode());
							break;
						}
					}
				}
			}
		}
	}
}

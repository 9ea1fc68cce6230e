/*
 * A multi-tab MDI child window that reports limit exceedances on three tabs: power excess,
 * consumption excess and quality analysis. A side tree of feeders, filtered by the resource and
 * scheme selectors, sits beside the tabs. On load it fills the trees and zone combos, restores
 * layout and filter settings from Config.Instance and sets the date pickers. On close it writes
 * those settings back and clears the window's hold on the main window's menus. ActiveGrid,
 * ReportNames and LimitPercent all switch on TC.SelectedIndex, so they depend on the order of the
 * three report pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ARM.Common;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ZedGraph;
using ARM.Properties;
using PelleLia;

namespace ARM
{
	public partial class fViewLimits : fBaseViewForm
	{
		/// <summary>
		/// Set once in the constructor from MainVar.localDM; every query in this form goes through
		/// it, so nothing that queries may run before construction finishes.
		/// </summary>
		readonly DM dm;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The controls below are created by InitializeComponent, which the constructor calls
		/// first; SetLang and the Load handler assume they already exist.
		/// </summary>
		private KryptonSplitContainer spcMain;
		private KryptonNavigator TCTree;
		private KryptonPage tabTreeFider;
		private KryptonPage tabTreeGroup;
		private KryptonCheckButton kryptonCheckButton1;
		private KryptonCheckButton kryptonCheckButton2;
		private KryptonCheckButton kryptonCheckButton3;
		private KryptonCheckButton kryptonCheckButton4;
		private KryptonCheckButton kryptonCheckButton5;
		private KryptonCheckButton kryptonCheckButton6;
		private MWControls.MWTreeView TreeFider;
		private KryptonHeaderGroup HGFindeFider;
		private ButtonSpecHeaderGroup BTShowFindeFider;
		private KryptonPanel kryptonPanel12;
		private KryptonPanel kryptonPanel14;
		private KryptonButton btFindFider;
		private KryptonPanel kryptonPanel15;
		private KryptonTextBox edFindFider;
		private KryptonHeaderGroup HGTree;
		private ButtonSpecHeaderGroup btShowTree;
		private KryptonPanel kryptonPanel13;
		private KryptonComboBox CBTree;
		private KryptonHeaderGroup HGRes;
		private ButtonSpecHeaderGroup btShowRes;
		private KryptonPanel kryptonPanel21;
		private KryptonComboBox CBRes;
		private KryptonHeaderGroup HGToolFider;
		private ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
		private KryptonPanel kryptonPanel3;
		private KryptonCheckButton BtFinde;
		private KryptonCheckButton BtTree;
		private KryptonCheckButton BtRes;
		private KryptonHeaderGroup kryptonHeaderGroup4;
		private ButtonSpecHeaderGroup buttonSpecHeaderGroup5;
		private KryptonPanel kryptonPanel10;
		private KryptonCheckButton btnFinder;
		private KryptonCheckButton btnTree;
		private KryptonCheckButton btnRes;
		private MWControls.MWTreeView tvGroupsTree;
		private TreeFinder trfGroups;
		private SortButton sortBtn;
		private TreeFinder trfFiders;
		private SchemeSelect schemeSelect;
		private ResSelect resSelect;
		private MWControls.MWTreeView tvFidersTree;
		private StatusStrip stsProgress;
		private ToolStripProgressBar prbProgress;
		private KryptonNavigator TC;
		private KryptonPage tabLimitPM1;
		private KryptonPanel panLimitPM1;
		private KryptonDataGridView grdLimitsEx;
		private KryptonPanel panFilters;
		private KryptonPanel panRefreshEx;
		private KryptonButton btnRefreshEx;
		private KryptonPanel panLimitPercent;
		private KryptonNumericUpDown nudLimitPercent;
		private KryptonLabel lblLimitPercent;
		private KryptonPanel panZones;
		private KryptonComboBox cbbZonesKinds;
		private KryptonLabel lblZonesKinds;
		private KryptonPanel panDtEnd;
		private DateChangeButton btnDtEndDelMonthEx;
		private KryptonDateTimePicker dtEndEx;
		private DateChangeButton btnDtEndAddMonthEx;
		private DateChangeButton btnDtEndAddDayEx;
		private DateChangeButton btnDtEndDelDayEx;
		private KryptonLabel labdtSut2;
		private KryptonPanel panDtBegin;
		private DateChangeButton btnDtBeginDelMonthEx;
		private KryptonDateTimePicker dtBeginEx;
		private DateChangeButton btnDtBeginAddMonthEx;
		private DateChangeButton btnDtBeginAddDayEx;
		private DateChangeButton btnDtBeginDelDayEx;
		private KryptonLabel lblPeriodStart;
		private KryptonPage tabLimitPM2;
		private KryptonPanel panLimitPm2;
		private KryptonNavigator tcPM2;
		private KryptonPage tabPotrTxt;
		private KryptonDataGridView grdLimitPM2;
		private DataGridViewTextBoxColumn colPM2Id;
		private DataGridViewTextBoxColumn colPM2Path;
		private DataGridViewTextBoxColumn colPM2Name;
		private DataGridViewTextBoxColumn colPM2Zone;
		private DataGridViewTextBoxColumn colPM2val;
		private DataGridViewTextBoxColumn colPM2Limit;
		private DataGridViewTextBoxColumn colPM2percent;
		private DataGridViewTextBoxColumn colPM2Diff;
		private KryptonPage tabPotrGr;
		private ZedGraphControl zedPM2;
		private ToolStrip toolGrp;
		private ToolStripButton btLineIncreasePotr;
		private ToolStripButton btLineDecreasePotr;
		private ToolStripButton tsbLegend;
		private ToolStripButton chbNodes;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripComboBox cbbGraphZones;
		private KryptonPanel panFiltersPM2;
		private KryptonPanel panRefreshPM2;
		private KryptonButton btnRefreshPM2;
		private KryptonPanel panLimitPercentPM2;
		private KryptonNumericUpDown nudLimitPercentPM2;
		private KryptonLabel lblLimitPercentPM2;
		private KryptonPanel panZonesKindsPM2;
		private KryptonComboBox cbbZonesKindsPM2;
		private KryptonLabel lblZonesKindsPM2;
		private KryptonPanel panMonthPM2;
		private DateChangeButton dateChangeButton5;
		private KryptonDateTimePicker dtMonthPM2;
		private KryptonLabel lblMonthPM2;
		private DateChangeButton dateChangeButton6;
		private KryptonPage tabAnalize;
		private KryptonPanel panAnalize;
		private KryptonDataGridView grdLimitsAn;
		private DataGridViewTextBoxColumn colIdAn;
		private DataGridViewTextBoxColumn colPathAn;
		private DataGridViewTextBoxColumn colNameAn;
		private DataGridViewTextBoxColumn colDtAn;
		private DataGridViewTextBoxColumn colParamNameAn;
		private DataGridViewTextBoxColumn colValAn;
		private DataGridViewTextBoxColumn colKuH;
		private DataGridViewTextBoxColumn colKuL;
		private DataGridViewTextBoxColumn colKiH;
		private DataGridViewTextBoxColumn colKiL;
		private KryptonPanel panFiltersAn;
		private KryptonPanel panAddFilter;
		private KryptonCheckBox chbLinear;
		private KryptonCheckBox chbUseKoef;
		private KryptonPanel panHighLow;
		private KryptonCheckBox chbLow;
		private KryptonCheckBox chbHigh;
		private KryptonPanel panParam;
		private KryptonComboBox cbbParam;
		private KryptonLabel lblAnalyze;
		private KryptonPanel panDeviation;
		private KryptonNumericUpDown nudDeviation;
		private KryptonLabel lblDeviation;
		private KryptonPanel panDtEndAn;
		private DateChangeButton btnDtEndDelMonthAn;
		private KryptonDateTimePicker dtEndAn;
		private KryptonLabel lblPeriodEndAn;
		private DateChangeButton btnDtEndAddMonthAn;
		private DateChangeButton btnDtEndAddDayAn;
		private DateChangeButton btnDtEndDelDayAn;
		private KryptonPanel panDtBeginAn;
		private DateChangeButton btnDtBeginDelMonthAn;
		private KryptonDateTimePicker dtBeginAn;
		private KryptonLabel lbllblPeriodStartAn;
		private DateChangeButton btnDtBeginAddMonthAn;
		private DateChangeButton btnDtBeginAddDayAn;
		private DateChangeButton btnDtBeginDelDayAn;
		private KryptonPanel panLim;
		private KryptonCheckBox cbMax;
		private KryptonCheckBox cbChooseTypyCh;
		private DataGridViewTextBoxColumn colIdEx;
		private DataGridViewTextBoxColumn colPathEx;
		private DataGridViewTextBoxColumn colNameEx;
		private DataGridViewTextBoxColumn colIEC;
		private DataGridViewTextBoxColumn ColDR;
		private DataGridViewTextBoxColumn colDateEx;
		private DataGridViewTextBoxColumn colZoneSutEx;
		private DataGridViewTextBoxColumn colTmsEx;
		private DataGridViewTextBoxColumn colRealValEx;
		private DataGridViewTextBoxColumn colLimitEx;
		private DataGridViewTextBoxColumn colPercentEx;
		private DataGridViewTextBoxColumn colDiffEx;
		
		/// <summary>
		/// True when the first page of TCTree is selected; any other page, including none selected
		/// (-1), counts as not feeders.
		/// </summary>
		private bool IsFidersSelected => TCTree.SelectedIndex == 0;
		/// <summary>
		/// Maps report page 0, 1 and 2 to its grid; any other index, such as -1 with no page
		/// selected, yields null, so callers must check the result before use.
		/// </summary>
		private DataGridView ActiveGrid
		{
			get
			{
				switch (TC.SelectedIndex)
				{
					case 0: return grdLimitsEx;
					case 1: return grdLimitPM2;
					case 2: return grdLimitsAn;

				}
				return null;
			}
		}
		/// <summary>
		/// Gives one title per language (Russian, English, Ukrainian, in that order) for the
		/// current report page, or an empty list when the index is outside 0..2.
		/// </summary>
		private List<string> ReportNames
		{
			get
			{
				switch (TC.SelectedIndex)
				{
					case 0:
						return new List<string> { "Превышение мощности", "Over power", "Перевищення потужності" };
					case 1:
						return new List<string> { "Превышение потребления", "Consumption excess", "Перевищення споживання" };
					case 2:
						return new List<string> { "Анализ качества", "Quality analysis", "Аналіз якості" };
				}
				return new List<string>();
			}
		}

		/// <summary>
		/// Reads nudLimitPercent on page 0 and nudLimitPercentPM2 on every other page, the analysis
		/// page included, then scales it to a fraction: a value of 15 gives 0.15.
		/// </summary>
		public double LimitPercent => Convert.ToDouble((TC.SelectedIndex == 0 ? nudLimitPercent.Value : nudLimitPercentPM2.Value)) / 100;

		/// <summary>
		/// Holds one '0' per digit of Config.Instance.PrecisionGR, for example 3 gives "000"; a
		/// negative precision makes the string constructor throw.
		/// </summary>
		private string cellFormat = new string('0', Config.Instance.PrecisionGR);
		private readonly CurveList _hiddenCurveList = new CurveList();
		private readonly GraphObjList _hiddenObjList = new GraphObjList();
		/// <summary>
		/// InitializeComponent must come before SetLang because SetLang writes to the controls; dm
		/// is assigned before the Load event, which is where the first queries run.
		/// </summary>
		public fViewLimits()
		{
			InitializeComponent();
			SetLang();
			dm = MainVar.localDM;
		}

		/// <summary>
		/// Applies localized texts from CommonResource to the caption, labels, column headers,
		/// combo items and toolbar; it can be called again to relabel the form in place.
		/// </summary>
		public void SetLang()
		{
			Text = CommonResource.mnLimitsN;

			lblAnalyze.Text = CommonResource.lblAnalyze;
			lblZonesKinds.Text = CommonResource.mnZoneSut;
			lblPeriodStart.Text = CommonResource.lblPeriodStart;
			labdtSut2.Text = CommonResource.lblPeriodEnd;
			tabLimitPM1.Text = CommonResource.mPowerExceed;
			tabLimitPM2.Text = CommonResource.tabLimitGet;
			tabAnalize.Text = CommonResource.mQualityAnalyze;
			lbllblPeriodStartAn.Text = CommonResource.lblPeriodStart;
			lblPeriodEndAn.Text = CommonResource.lblPeriodEnd;
			lblDeviation.Text = CommonResource.lblDeviation;
			// Both percent labels reuse the approximation caption with a ", %" suffix, since the
			// spinners hold whole percentages that LimitPercent divides by 100.
			lblLimitPercent.Text = CommonResource.cbApprox + ", %";
			lblLimitPercentPM2.Text = CommonResource.cbApprox + ", %";
			lblMonthPM2.Text = CommonResource.lblMonth;
			chbHigh.Text = CommonResource.chbUp;
			chbLow.Text = CommonResource.chbLow;
			chbLinear.Text = CommonResource.chbLinearUInLimitForm;
			chbUseKoef.Text = CommonResource.chbUseKoefInLimitForm;
			tabTreeFider.Text = CommonResource.tabTreeFider;
			tabTreeGroup.Text = CommonResource.tabTreeGroup;
			colDateEx.HeaderText = CommonResource.cDate;
			colDtAn.HeaderText = CommonResource.cDate;
			colLimitEx.HeaderText = CommonResource.cLimit;
			colNameAn.HeaderText = CommonResource.cPoint;
			colParamNameAn.HeaderText = CommonResource.cParam;
			colPathAn.HeaderText = CommonResource.cPath;
			colPathEx.HeaderText = CommonResource.cPath;
			colRealValEx.HeaderText = CommonResource.cValue;
			colTmsEx.HeaderText = CommonResource.colHalfhour;
			colValAn.HeaderText = CommonResource.cValue;
			colZoneSutEx.HeaderText = CommonResource.colZoneDay;
			colPercentEx.HeaderText = CommonResource.cbApprox;
			colDiffEx.HeaderText = CommonResource.colOverLimit;
			colIEC.HeaderText = CommonResource.lEICCode;
			ColDR.HeaderText = CommonResource.cChannel;
			cbChooseTypyCh.Text = CommonResource.cbChooseTypeCh;
			colPM2Id.HeaderText = CommonResource.colNameID;
			colPM2Path.HeaderText = CommonResource.cObjPath;
			colPM2Name.HeaderText = CommonResource.lblName;
			colPM2Zone.HeaderText = CommonResource.colZoneDay;
			colPM2val.HeaderText = CommonResource.tabConsumption;
			colPM2Limit.HeaderText = CommonResource.cLimit;
			colPM2percent.HeaderText = CommonResource.cbApprox;
			colPM2Diff.HeaderText = CommonResource.colOverLimit;

			// Replaces existing items by position, so cbbParam must already hold at least four
			// items, or the assignment throws.
			cbbParam.Items[0] = CommonResource.cAll;
			cbbParam.Items[1] = CommonResource.cbU;
			cbbParam.Items[2] = CommonResource.cbI;
			cbbParam.Items[3] = CommonResource.cFreq;

			// Toolbar items are addressed by position, so reordering toolGrp changes which item
			// gets which caption.
			toolGrp.Items[0].Text = CommonResource.btnIncLineWidth;
			toolGrp.Items[1].Text = CommonResource.btnDecLineWidth;
			toolGrp.Items[2].Text = CommonResource.btnHideLegend;
			toolGrp.Items[3].Text = CommonResource.cDisableNodeIcons;
			toolGrp.Items[4].Text = CommonResource.cZone;
			tabPotrGr.Text = CommonResource.tabGraph;
			tabPotrTxt.Text = CommonResource.tabText;
			cbMax.Text = CommonResource.cMaxValues;
			btnRefreshEx.Text = CommonResource.btRefresh;
			btnRefreshPM2.Text = CommonResource.btRefresh;
		}

		#region События
		/// <summary>
		/// The order matters: the trees and zone combos are filled before LoadFormParams, so a
		/// saved zone index can be applied to a populated combo. The date pickers are set after it,
		/// so they start at the current date on every load.
		/// </summary>
		private void fViewLimits_Load(object sender, EventArgs e)
		{
			MainVar.FixFormIcon(this);
			// The group page is hidden here, and the navigator switches to panel mode when it
			// holds at most one page.
			tabTreeGroup.Visible = false;

			if (TCTree.Pages.Count <= 1)
			{
				TCTree.NavigatorMode = NavigatorMode.Panel;
			}

			LoadTreeFiders();
			LoadTreeGroups();

			LoadZones();
				
			// Schemes are loaded for whichever resource is selected at this point.
			schemeSelect.LoadSchemes(resSelect.SelectedValue);
			// LoadFormParams, called next, overwrites btnRes.Checked with the saved value, so this
			// initial value holds only until then.
			btnRes.Checked = resSelect.Visible;
			LoadFormParams();
			dtBeginEx.Value = DateTime.Now;
			dtBeginEx.CalendarTodayDate = DateTime.Now;
			dtEndEx.Value = DateTime.Now;
			dtEndEx.CalendarTodayDate = DateTime.Now;

			// Moves back to the first day of the current month: on the 17th, AddDays(-17 + 1)
			// subtracts 16 days and gives the 1st.
			dtMonthPM2.Value = DateTime.Today.AddDays((-DateTime.Today.Day) + 1);
			dtMonthPM2.CalendarTodayDate = DateTime.Now;
			
			dtBeginAn.CalendarTodayDate = DateTime.Now;
			dtEndAn.CalendarTodayDate = DateTime.Now;
			
			// Runs after LoadFormParams, so cbbParam starts on index 1 on every load, whatever was
			// restored.
			cbbParam.SelectedIndex = 1;

			// A new ToolTip is created on each load, attaching hover hints to the three panel
			// toggle buttons.
			ToolTip tt = new ToolTip();
			tt.SetToolTip(btnRes, CommonResource.cResourceType);
			tt.SetToolTip(btnTree, CommonResource.cSchemes);
			tt.SetToolTip(btnFinder, CommonResource.cSearch);

			// The font sizes and axis titles are set on the graph pane once; the pane itself is
			// kept between graph refreshes.
			zedPM2.GraphPane.YAxis.Scale.FontSpec.Size = (float)12;
			zedPM2.GraphPane.XAxis.Scale.FontSpec.Size = (float)12;
			zedPM2.GraphPane.Legend.FontSpec.Size = (float)12;

			zedPM2.GraphPane.YAxis.Title.Text = CommonResource.txtGrTitle;
			zedPM2.GraphPane.XAxis.Title.Text = CommonResource.lblTimeDay;
		}
		/// <summary>
		/// Assumes the form is an MDI child of MainW: a null parent or another parent type makes
		/// the cast throw. It enables export, print, timed refresh and refresh, registers this form
		/// as the active one, then calls RefreshMenu so the menu reflects that.
		/// </summary>
		private void fViewLimits_Activated(object sender, EventArgs e)
		{
			((MainW) this.MdiParent).mnToExcel.Enabled = true;
			((MainW) this.MdiParent).mnPrint.Enabled = true;
			((MainW) this.MdiParent).mnTimeRefresh.Enabled = true;
			((MainW) this.MdiParent).mnRefresh.Enabled = true;
			((MainW) this.MdiParent).MDIActiveForm = this;
			((MainW) this.MdiParent).RefreshMenu();
		}
		/// <summary>
		/// Saves the settings first, then undoes what Activated did: it disables the same four menu
		/// items, clears MDIActiveForm and refreshes the menu.
		/// </summary>
		private void fViewLimits_FormClosed(object sender, FormClosedEventArgs e)
		{
			SaveFormParams();
			((MainW) this.MdiParent).mnToExcel.Enabled = false;
			((MainW) this.MdiParent).mnPrint.Enabled = false;
			((MainW) this.MdiParent).mnTimeRefresh.Enabled = false;
			((MainW) this.MdiParent).mnRefresh.Enabled = false;
			((MainW) this.MdiParent).MDIActiveForm = null;
			((MainW) this.MdiParent).RefreshMenu();
		}
		#endregion
		#region Параметры формы
		/// <summary>
		/// A maximised or minimised window is briefly set to Normal so that Size and Location
		/// capture the normal bounds. The earlier state is stored separately, so the next load can
		/// restore the window to it.
		/// </summary>
		private void SaveFormParams()
		{
			var prevState = WindowState;
			if (prevState != FormWindowState.Normal)
			{
				WindowState = FormWindowState.Normal;
			}
			Config.Instance.fViewLimitsSize = Size;
			Config.Instance.fViewLimitsLocation = Location;
			Config.Instance.fViewLimitsState = prevState;
			// These keys must match the ones in LoadFormParams, or the column widths will not come
			// back.
			MainVar.SaveGridColumnsWidth("fViewLimits_GrdLimitsEx", grdLimitsEx);
			MainVar.SaveGridColumnsWidth("fViewLimits_GrdLimitsAn", grdLimitsAn);
			MainVar.SaveGridColumnsWidth("fViewLimits_GrdLimitsPM2", grdLimitPM2);
			Config.Instance.fViewLimitsSplitterDistance = spcMain.SplitterDistance;
			Config.Instance.fViewLimitsZone = cbbZonesKinds.SelectedIndex;
			Config.Instance.fViewLimitsDeviation = Convert.ToInt32(nudDeviation.Value);
			Config.Instance.fViewLimitsParam = cbbParam.SelectedIndex;
			Config.Instance.fViewLimitsChbHigh = chbHigh.Checked;
			Config.Instance.fViewLimitsChbLow = chbLow.Checked;
			Config.Instance.fViewLimitsBtnRes = btnRes.Checked;
			Config.Instance.fViewLimitsBtnTree = btnTree.Checked;
			Config.Instance.fViewLimitsBtnFinder = btnFinder.Checked;
			Config.Instance.fViewLimitsChbLinear = chbLinear.Checked;
			Config.Instance.LimitsTreeSortOrder = (int)sortBtn.SortOrder;
			Config.Instance.fViewLimitsPercent = Convert.ToInt32(nudLimitPercent.Value);
			Config.Instance.fViewLimitsPercentPM2 = Convert.ToInt32(nudLimitPercentPM2.Value);
			// Writes the whole configuration out; the fields above only change the in-memory
			// instance.
			Config.Instance.Save();
		}
		/// <summary>
		/// Restores in the reverse direction of SaveFormParams, with guards against unusable stored
		/// values. Only the zone, deviation, parameter and check boxes depend on
		/// Config.Instance.saveWins; the window geometry, toggles, sort order and percentages are
		/// always restored.
		/// </summary>
		private void LoadFormParams()
		{
			// A stored size below 120x40, such as the empty default, is ignored, so the designer
			// size stays.
			if (Config.Instance.fViewLimitsSize.Height >= 40 && Config.Instance.fViewLimitsSize.Width >= 120)
			{
				Size = Config.Instance.fViewLimitsSize;
			}
			// Negative coordinates are rejected, so a window last placed left of or above the
			// primary screen origin opens at its default position.
			if (Config.Instance.fViewLimitsLocation.X >= 0 && Config.Instance.fViewLimitsLocation.Y >= 0)
			{
				Location = Config.Instance.fViewLimitsLocation;
			}
			WindowState = Config.Instance.fViewLimitsState;
			MainVar.RestoreGridColumnsWidth("fViewLimits_GrdLimitsEx", grdLimitsEx);
			MainVar.RestoreGridColumnsWidth("fViewLimits_GrdLimitsAn", grdLimitsAn);
			MainVar.RestoreGridColumnsWidth("fViewLimits_GrdLimitsPM2", grdLimitPM2);
			// A splitter distance of 0 or less is treated as not saved.
			if (Config.Instance.fViewLimitsSplitterDistance > 0)
			{
				spcMain.SplitterDistance = Config.Instance.fViewLimitsSplitterDistance;
			}
			// The index is applied only when it is below the item count, so a stale index from a
			// longer zone list is skipped. A stored -1 still passes this test and clears the
			// selection.
			if (Config.Instance.saveWins && cbbZonesKinds.Items.Count > Config.Instance.fViewLimitsZone)
			{
				cbbZonesKinds.SelectedIndex = Config.Instance.fViewLimitsZone;
			}
			// -1 marks a deviation that was never saved; in that case, or when saveWins is off, it
			// falls back to 10.
			if (Config.Instance.saveWins && Config.Instance.fViewLimitsDeviation != -1)
			{
				nudDeviation.Value = Config.Instance.fViewLimitsDeviation;
			}
			else
			{
				nudDeviation.Value = 10; // значение по умолчанию
			}
			if (Config.Instance.saveWins)
			{
				cbbParam.SelectedIndex = Config.Instance.fViewLimitsParam;
				chbHigh.Checked = Config.Instance.fViewLimitsChbHigh;
				chbLow.Checked = Config.Instance.fViewLimitsChbLow;
				chbLinear.Checked = Config.Instance.fViewLimitsChbLinear;
			}
			btnRes.Checked = Config.Instance.fViewLimitsBtnRes;
			btnTree.Checked = Config.Instance.fViewLimitsBtnTree;
			btnFinder.Checked = Config.Instance.fViewLimitsBtnFinder;

			sortBtn.SortOrder = (Common.TreeSortOrder)Config.Instance.LimitsTreeSortOrder;
			nudLimitPercent.Value = Config.Instance.fViewLimitsPercent;
			nudLimitPercentPM2.Value = Config.Instance.fViewLimitsPercentPM2;
		}
		#endregion
		/// <summary>
		/// Asks the database function for the feeder's path and returns the first column of the
		/// first row as text. It returns an empty string when the query returns null or no rows.
		/// fiderId is an int, so only its digits enter the query text; FuncPrefix and OraDual adapt
		/// the statement to the database in use.
		/// </summary>
		private string GetFiderPath(int fiderId)
		{
			string sQry = $"SELECT {MainVar.FuncPrefix}fgetfiderpath({fiderId}, 0) as pathfider{MainVar.OraDual}";
			DataTable dt = dm.ExecQryNE(sQry);
			if (dt != null && dt.Rows.Count > 0)
			{
				return dt.Rows[0][0].ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Fills the zone pickers. Each one selects index 0, so the zone tables are expected to
		/// have at least one row; on an empty list that assignment throws.
		/// </summary>
		private void LoadZones()
		{
			if (dm.ExecQry(ds, "tblZonesW", "SELECT * FROM sp_seasonw"))
			{
				cbbZonesKinds.DisplayMember = "name";
				cbbZonesKinds.ValueMember = "idstree";
				cbbZonesKinds.DataSource = ds.Tables["tblZonesW"];
				cbbZonesKinds.SelectedIndex = 0;
			}
			// The consumption-page combo gets its own DataTable from a second query rather than
			// ds.Tables["tblZonesW"]. If both combos were bound to one table, they would share a
			// currency position, and choosing a zone on one tab would change the other.
			var dt = dm.ExecQryNE("SELECT * FROM sp_seasonw");
			if (dt != null)
			{
				cbbZonesKindsPM2.DisplayMember = "name";
				cbbZonesKindsPM2.ValueMember = "idstree";
				cbbZonesKindsPM2.DataSource = dt;
				cbbZonesKindsPM2.SelectedIndex = 0;
			}
			// The widths are adjusted after binding, because they are measured from the bound
			// "name" values.
			MainVar.AdjustDropDownWidth(cbbZonesKinds.ComboBox, "name");
			MainVar.AdjustDropDownWidth(cbbZonesKindsPM2.ComboBox, "name");

			// A row with id -1 and the text '---' is put ahead of the zone names to mean no zone,
			// and index 0 selects it. The {0} placeholder receives MainVar.OraDual so the
			// single-row select is valid on both database dialects.
			if (dm.ExecQry(ds, "tblZonesW2", "select -1 idzone, '---' namezone {0} union all select idzone, namezone from sp_zonenames ", MainVar.OraDual))
			{
				cbbGraphZones.ComboBox.DisplayMember = "namezone";
				cbbGraphZones.ComboBox.ValueMember = "idzone";
				cbbGraphZones.ComboBox.DataSource = ds.Tables["tblZonesW2"];
				cbbGraphZones.ComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Builds the SQL filter from the selected scheme, then reloads the feeder tree for the
		/// selected resource with that filter. It also passes the serial and EIC display flags, the
		/// sort order converted by TreeControl.ToTreeSort and the user's node list.
		/// </summary>
		private void LoadTreeFiders()
		{
			string sFilter = MainVar.GetFilterSQL(schemeSelect.SelectedValue, dm);
			
			// The multi-selection is cleared before the reload, so it holds no nodes from the tree
			// that is about to be replaced.
			tvFidersTree.SelNodes.Clear();
			LoadViewTree.LoadTree(tvFidersTree, dm, MainVar.ilConfTree, resSelect.SelectedValue, sFilter, Config.Instance.ShowSerial, Config.Instance.ShowEIC, TreeControl.ToTreeSort(sortBtn.SortOrder), MainVar.UserInfo.UzelList, true);
		}

	}
}

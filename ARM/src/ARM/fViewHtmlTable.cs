/*
 * Report tab form that reads the tab's settings from t_report_tabs, lets the user pick dates and
 * channels, and builds the report on a BackgroundWorker. Clicking refresh shows a loading page,
 * then DoWork fills the shared field result and RunWorkerCompleted displays it. When isSql is set,
 * the template text runs as SQL and the result goes to grdResult; otherwise it is parsed as an
 * HTML template and shown in webBrowser. In the group mode behind cbRP, doPrepList expands each
 * selected feeder's formula into the fields sIdFiders and sIdDR. ToExcel then exports whichever
 * result is on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Office;
using System.IO;
using System.Reflection;

namespace ARM {
	public partial class fViewHtmlTable : fBaseViewForm {
		/// <summary>
		/// Set once in Load from the is_sql column (greater than 0) and read by every method that
		/// chooses between the grid path and the browser path.
		/// </summary>
		private bool isSql;
		/// <summary>
		/// Tab id, used by the Load query and by TemplateText to find the tab's template.
		/// </summary>
		private int repId;

		/// <summary>
		/// HTML shown while a report is being built. With the config flag on, it inlines the
		/// embedded spin.mini.js script into a full page, and it returns an empty string if that
		/// resource is missing or empty. Otherwise it shows a loading image centred at half the
		/// browser height; for example, a height of 400 gives a margin-top of 200px.
		/// </summary>
		private string LoadView {
			get {
				if (Config.Instance.UseJSForLoadingInReportTabs) {
					var assembly = Assembly.GetExecutingAssembly();
					// Matched by suffix because manifest resource names carry the namespace
					// prefix.
					var resourceName = assembly.GetManifestResourceNames()
						.FirstOrDefault(f => f.EndsWith("spin.mini.js"));

					if (string.IsNullOrEmpty(resourceName))
						return string.Empty;

					var sJSForLoading = string.Empty;
					using (var stream = assembly.GetManifestResourceStream(resourceName))
					using (var reader = new StreamReader(stream)) {
						sJSForLoading = reader.ReadToEnd();
					}
					if (string.IsNullOrEmpty(sJSForLoading))
						return string.Empty;
					// The script text is pasted into the page, so the WebBrowser needs no external
					// file to run it.
					return @"
<!DOCTYPE html>
	<head>
		<meta http-equiv='x-ua-compatible' content='ie=edge'>
	</head>
	<body>
		<style>
			html,body {
				margin:0;
				background:rgba(0,0,0,0.9)
			}
		</style>
		<div id='spinner'></div>
		<script type='text/javascript'>" + sJSForLoading + @"
</script>
		<script type='text/javascript'>
			let opts = {
				lines: 13,
				length: 28,
				width: 14,
				radius: 42,
				scale: 1,
				corners: 1,
				color: '#FFF',
				opacity: 0.25,
				rotate: 0,
				direction: 1,
				speed: 1,
				trail: 60,
				fps: 20,
				zIndex: 2e9,
				className: 'spinner',
				top: '50%',
				left: '50%',
				shadow: false,
				hwaccel: false,
				position: 'absolute',
			},
			target = document.getElementById('spinner'),
			spinner = new Spinner(opts).spin(target);
		</script>
	</body>
</html>";
				}

				//использовать картинку крутилки
				var sFormSpinnerPath = Path.GetTempPath() + "Loading.png";
				var aLoading = ARM.Properties.Resources.Loading;
				// The image is written only when the file is absent, so an existing temp file of
				// that name is reused.
				if (!File.Exists(sFormSpinnerPath))
					aLoading.Save(sFormSpinnerPath);
				return string.Format(@"<div style=""width; 100%; text-align: center; margin-top: {1}px""><img src=""{0}"" alt=""""></div>",
					sFormSpinnerPath, webBrowser.Height / 2);
			}
		}

		public override void TCTreeChanged() {
			// The group-report checkbox panel appears only for calculated HTML views and never for
			// SQL tabs.
			panRP.Visible = viewF.IsCalcDataHtml && !isSql;
		}

		public fViewHtmlTable(DM dm, int repId, object mainW, object viewF) : base(dm, mainW, viewF) {
			InitializeComponent();
			this.repId = repId;
			// Gives the browser an empty document before the first report is built.
			webBrowser.DocumentText = string.Empty;
		}

		private void fViewHtmlTable_Load(object sender, EventArgs e) {
			// is_sql comes from the joined template only when the dbManager flag is on; otherwise
			// it is the literal 0, so isSql stays false.
			DataTable dt = mx.ExecQryNE("SELECT rt.*, {0} as is_sql FROM t_report_tabs rt LEFT JOIN ms_maket m ON m.idmaket = rt.tab_template_ref WHERE rt.tab_id = {1}",
				Program.dbManager.IsDisablePokazIsSQLFields ? "m.is_sql" : "0", repId);
			// With no row the form keeps its designer layout and isSql stays false.
			if (dt == null || dt.Rows.Count == 0)
				return;
			DataRow r = dt.Rows[0];
			panDtBegin.Visible = Convert.ToInt32(r["tab_show_dtbegin"]) == 1;
			panDtEnd.Visible = Convert.ToInt32(r["tab_show_dtend"]) == 1;
			panDr.Visible = Convert.ToInt32(r["tab_show_dr"]) == 1;
			isSql = Convert.ToInt32(r["is_sql"]) > 0;
			// tab_show_time is optional; a missing column leaves both time pickers hidden.
			tBeg.Visible = tEnd.Visible = r.Table.Columns.Contains("tab_show_time") ? Convert.ToInt32(r["tab_show_time"]) == 1 : false;
			// Showing the time pickers makes the panels 27 pixels taller, and the button keeps
			// equal top and bottom margins: 77 - 2*8 = 61.
			panFilters.Height = tBeg.Visible ? 84 : 57;
			panDr.Height = panDtEnd.Height = panDtBegin.Height = panRefresh.Height = tBeg.Visible ? 77 : 50;
			btnRefresh.Height = panRefresh.Height - btnRefresh.Top * 2;
			ShowResultControl(isSql);
			SetLang();
			// Channels are loaded before the tab's saved selection tab_drs is applied to them.
			clcDr.LoadChannels(mx, viewF.EType, true);
			clcDr.SetChannelsStr = r["tab_drs"].ToString();

			dtpBegin.CalendarTodayDate = System.DateTime.Now;
			dtpEnd.CalendarTodayDate = System.DateTime.Now;
		}

		private void fViewHtmlTable_FormClosing(object sender, FormClosingEventArgs e) {
			if (bgwMake.CancellationPending) {
				bgwMake.CancelAsync();
			}
		}

		private void SetLang() {
			// When only the start date is shown, its label reads as a single date rather than
			// "from".
			lblDtBegin.Text = panDtBegin.Visible && !panDtEnd.Visible ? Properties.CommonResource.cDate : Properties.CommonResource.lblFrom.Trim();
			lblDtEnd.Text = Properties.CommonResource.lblTo.Trim();
			btnRefresh.Text = Properties.CommonResource.btMakeChannels;
			lblDr.Text = Properties.CommonResource.lblCanals;
			cbRP.Text = Properties.CommonResource.txtRepCalcP;
		}

		public override void OnETypeChange() {
			// Reloads the channel list for the new type, passing false where Load passes true.
			clcDr.LoadChannels(mx, viewF.EType, false);
		}

		/// <summary>
		/// Выбор того, какой контрол обработки результата операции Report Maker: webBrowser или grdResult.
		/// </summary>
		/// <param name="isGrid">Если true, то ГРД должен быть активен.</param>
		private void ShowResultControl(bool isGrid) {
			(isGrid ? (Control)grdResult : webBrowser).Visible = true;
			(isGrid ? (Control)grdResult : webBrowser).Dock = DockStyle.Fill;
			(isGrid ? webBrowser : (Control)grdResult).Visible = false;
			(isGrid ? webBrowser : (Control)grdResult).Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Runs on the worker thread. It throws if the template is empty, warns when the selected
		/// feeders differ in integration, reads the time interval, parses the template and fills it
		/// with data for the shifted date range.
		/// </summary>
		public string GetReportForBrowserView() {
			resList.Clear();
			string S = TemplateText;

			if (string.IsNullOrEmpty(S)) {
				throw new Exception(Properties.CommonResource.mEmptyTemplate);
			}

			EnergyUnits CurrentEnergyMeasureUnit = EnergyUnits.KWt;
			Boolean IsNoSh = false;

			//Проверка, что все выбранные точки учета имеют одну интеграцию
			object gr_comm = mx.GetNumberNE("select max(g.value)\r\n"
				+ "from (t_fiders f inner join t_schet s on  f.idfiders = s.idfiders)  "
				+ "inner join sp_grcom g on s.idgrcom = g.idgrcom\r\n"
				+ "where f.idfiders in ({0}) ", selFiders);
			object gr_comm_min = mx.GetNumberNE("select min(g.value)\r\n"
				+ "from (t_fiders f inner join t_schet s on  f.idfiders = s.idfiders)  "
				+ "inner join sp_grcom g on s.idgrcom = g.idgrcom\r\n"
				+ "where f.idfiders in ({0}) ", selFiders);
			// The warning is raised only for more than one feeder; Invoke is needed because this
			// runs off the UI thread, and the report still continues.
			if ((gr_comm != DBNull.Value) && (gr_comm_min != DBNull.Value) && (gr_comm.ToString() != gr_comm_min.ToString())
				&& selFiders.SplitRemoveEmpty(',').Length > 1) {
				Invoke(new MethodInvoker(() => {
					Err.ShowError(Properties.CommonResource.mAttention, Properties.CommonResource.mDiffIntCountErr);
				}));
			}

			// Holds the first selected feeder id, or 0 when none is selected; its integration
			// value (30 when null) becomes TimeInterval for parsing.
			var gr_com = selFiders.SplitRemoveEmpty(',').Length > 0
							? Convert.ToInt32(selFiders.SplitRemoveEmpty(',')[0]) : 0;

			var TimeInterval = mx.GetNumberNE("select coalesce(g.value, 30)\r\n"
				+ "from (t_fiders f inner join t_schet s on f.idfiders = s.idfiders) inner join sp_grcom g on s.idgrcom = g.idgrcom\r\n"
				+ "where f.idfiders = {0} order by g.modify_date desc limit 1", gr_com);

			try {
				// DayCorrect from parsing shifts both DtBegin and DtEnd by the same number of
				// days.
				List<TemplateWorkingPart> TmplWorkParts = TemplateParser.ParseTemplate(S, false, "", CurrentEnergyMeasureUnit, false, TimeInterval,
					out int DayCorrect, out DBProcessTypeEnum ProcType, out int RetroDayCount, out bool UseModel,
					out string TableNameForProc);
				string final = "";

				if (!cbRP.Checked) {
					List<DataElem> FullData = TemplateParser.GetFullData(TmplWorkParts, selFiders.SplitRemoveEmpty(',').ToList().Select(f => Convert.ToInt32(f)).ToList(),
						clcDr.GetChannelsList, DtBegin.AddDays(DayCorrect), DtEnd.AddDays(DayCorrect),
						true, false, false, IsNoSh, ERoundType.NOTHING, 5, CurrentEnergyMeasureUnit, 0, false, 0);

					// A template with no arguments in any part is returned unchanged as its raw
					// text.
					final = (TmplWorkParts.SelectMany(w => w.ArgList).Count() == 0 ? S :
						TemplateParser.GetFinalText(FullData, TmplWorkParts, true, false, false, IsNoSh, "0", "-", "0.00000", '.'));
				}
				else {
					// One report per selected feeder x. For example, if x=5 has formula members 7
					// (dr 1) and 8 (dr 2), then sIdFiders becomes "7,8" and sIdDR becomes "1,2".
					// When no members are found, x itself is used along with the UI channels.
					foreach (int x in (selFiders.SplitRemoveEmpty(',').ToList().Select(f => Convert.ToInt32(f)).ToList())) {
						// These are reset here because doPrepList only appends to them.
						sIdFiders = string.Empty;
						sIdDR = string.Empty;
						doPrepList(x);
						if (sIdFiders == string.Empty) {
							sIdFiders = x.ToString();
						}
						var sTemp = sIdFiders.Split(',').Where(s => s != "").Distinct();
						sIdFiders = string.Join(",", sTemp.ToArray());
						sTemp = sIdDR.Split(',').Where(s => s != "").Distinct();
						sIdDR = string.Join(",", sTemp.ToArray());
						List<int> lstTemp = new List<int>();
						lstTemp = sIdDR != string.Empty ? sIdDR.SplitRemoveEmpty(',').ToList().Select(f => Convert.ToInt32(f)).ToList() : clcDr.GetChannelsList;

						List<DataElem> FullData = TemplateParser.GetFullData(TmplWorkParts, sIdFiders.SplitRemoveEmpty(',').ToList().Select(f => Convert.ToInt32(f)).ToList(),
							lstTemp, DtBegin.AddDays(DayCorrect), DtEnd.AddDays(DayCorrect),
							true, false, false, IsNoSh, ERoundType.NOTHING, 5, CurrentEnergyMeasureUnit, x, false, 0);

						final = (TmplWorkParts.SelectMany(w => w.ArgList).Count() == 0 ? S :
							TemplateParser.GetFinalText(FullData, TmplWorkParts, true, false, false, IsNoSh, "0", "-", "0.00000", '.'));

						resList.Add(final);
					}
					// Per-feeder reports are separated by two empty paragraphs.
					final = string.Join("<p>&nbsp;</p> <p>&nbsp;</p>", resList);
				}

				return final;
			}
			catch (Exception ex) {
				throw ex;
			}

		}
		/// <summary>
		/// Runs the template text through ExecQryCommon with the selected feeders, channel string
		/// and formatted dates. The result is stored in ds under a table name made from the current
		/// ticks and then returned.
		/// </summary>
		private DataTable GetTableForGrid() {
			string s = TemplateText;

			if (string.IsNullOrEmpty(s)) {
				throw new Exception(Properties.CommonResource.mEmptyTemplate);
			}

			string tableName = DateTime.Now.Ticks.ToString();
			mx.ExecQryCommon(ds, tableName, s, false, DM.ExceptionAction.ThrowException,
				selFiders, clcDr.GetChannelsStr,
				MainVar.DateToDateTimeFormat(DtBegin), MainVar.DateToDateTimeFormat(DtEnd));

			return ds.Tables[tableName];
		}

		/// <summary>
		/// Queried from the database on every access.
		/// </summary>
		private string TemplateText {
			get {
				return mx.GetStringNE("SELECT templatemaket FROM ms_template WHERE idmaket = "
					+ "(SELECT tab_template_ref FROM t_report_tabs WHERE tab_id = {0})", repId);
			}
		}

		/// <summary>
		/// Written by DoWork on the worker thread and read by RunWorkerCompleted on the UI thread;
		/// it holds a DataTable for SQL tabs and an HTML string otherwise.
		/// </summary>
		private object result = string.Empty;

		private void btnRefresh_Click(object sender, EventArgs e) {
			if (isSql) {
				// SQL tabs switch to the browser temporarily so the loading view is visible;
				// RunWorkerCompleted switches back to the grid.
				ShowResultControl(false);
			}
			webBrowser.DocumentText = LoadView;//хер знает почему не срабатывает в bgwMake_DoWork, а тут нормально работает.
			// Disabled until completion, because RunWorkerAsync on a busy worker throws.
			btnRefresh.Enabled = false;
			bgwMake.RunWorkerAsync();
		}

		private void bgwMake_DoWork(object sender, DoWorkEventArgs e) {
			try {
				// Any exception is turned into its message in e.Result; an empty string signals
				// success to RunWorkerCompleted.
				result = isSql ? GetTableForGrid() : (object)GetReportForBrowserView();
				e.Result = String.Empty;
			}
			catch (Exception ex) {
				e.Result = ex.Message;
			}
		}

		private void bgwMake_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// Runs on the UI thread, so it can set the controls directly.
			string sError = e.Result.ToString();
			if (isSql) {
				ShowResultControl(true);
			}
			if (string.IsNullOrEmpty(sError)) {
				if (isSql) {
					grdResult.DataSource = (DataTable)result;
				}
				else {
					webBrowser.DocumentText = result.ToString();
				}
			}
			else {
				// On failure the previous result is cleared before the error is shown.
				if (isSql) {
					grdResult.DataSource = null;
				}
				else {
					webBrowser.DocumentText = string.Empty;
				}
				Err.ShowError(sError);
			}

			btnRefresh.Enabled = true;
		}

		public override void RefreshTextData() {
		}

	    /// <summary>
		/// Вывести отчет в Open/LibreOffice или в excel.
		/// </summary>
		public void ToExcel() {
			// SQL tabs export the grid only when it has a current row. Otherwise the browser HTML
			// is written to a temp .htm, opened in the table editor and saved as .xls beside it.
			// For OOoCalc the document is released and the .xls is reopened before showing. The
			// .htm is deleted on a best-effort basis and the .xls is kept.
			try {
				if (isSql) {
					if (grdResult.CurrentRow == null) {
						return;
					}
					MainVar.ToExcel(grdResult, false);
					return;
				}

				var aTable = ATableDocument.GetInstance();
				if (aTable == null) {
				    Err.ShowError(Properties.CommonResource.cError,
				        Properties.CommonResource.mTableEditorErr);
					return;
				}

				var htmPath = Path.ChangeExtension(Path.GetTempFileName(), "htm");
				var xlsPath = Path.ChangeExtension(htmPath, "xls");
				File.WriteAllText(htmPath, webBrowser.DocumentText);
				aTable.Create(htmPath);

				if (aTable != null) {
					aTable.Save(xlsPath);

					if (aTable is OOoCalc) {
						aTable.Release();
						ATableDocument bTable = ATableDocument.GetInstance();
						bTable.Create(xlsPath);
						if (bTable != null) {
							bTable.Show();
							bTable.Release();
						}
					}
					else {
						aTable.Show();
						aTable.Release();
					}
				}

				try {
					File.Delete(htmPath);
				}
				catch {
				}
			}
			catch (Exception ee) {
				string mess = String.Format(Properties.CommonResource.cErrorLine, ee.Message, ee.Source);
				Err.ShowError(Properties.CommonResource.cError, mess);
			}
		}

		public override void doPrintPreview() {
			webBrowser.ShowPrintDialog();
		}

		/// <summary>
		/// Scratch state for the group mode, filled by doPrepList and rebuilt for each feeder;
		/// resList is cleared at the start of each report.
		/// </summary>
		private string sIdFiders = string.Empty;
		private string sIdDR = string.Empty;
		private List<string> resList = new List<string>();

		/// <summary>
		/// Recursive. Members of fidID's formula that have a formula of their own are expanded
		/// further, and the rest append their id and dr value to the two comma lists.
		/// </summary>
		private void doPrepList(int fidID) {
			string sql1 = "";
			sql1 = string.Format("select idfiders, dr from t_formula_member m  " +
			"where idformula = (select idformula from t_fiders where idfiders = {0}) and idfiders <> {0}", fidID);
			foreach (DataRow dr2 in mx.ExecQryNE(sql1).Rows) {
				string TmpidFiders = dr2["idfiders"].ToString();
				string TmpDR = dr2["dr"].ToString();
				sql1 = string.Format("select idformula from t_fiders where idfiders = {0}", TmpidFiders);
				// A positive idformula means the member is itself a formula.
				if (mx.GetNumberNE(sql1) > 0) {
					doPrepList(int.Parse(TmpidFiders));
				}
				else {
					sIdFiders = sIdFiders == string.Empty ? sIdFiders + TmpidFiders : sIdFiders + "," + TmpidFiders;
					sIdDR = sIdDR == string.Empty ? sIdDR + TmpDR : sIdDR + "," + TmpDR;
				}
			}
		}

		#region Designer
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.bgwMake = new System.ComponentModel.BackgroundWorker();
			this.panFilters = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.panRP = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.cbRP = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.panRefresh = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.btnRefresh = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.panDr = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.clcDr = new ARM.ChannelListControl();
			this.lblDr = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.panDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tEnd = new ARM.SelectTime();
			this.dtpEnd = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
			this.btnDelMonthEnd = new PelleLia.DateChangeButton();
			this.btnDelDayEnd = new PelleLia.DateChangeButton();
			this.btnAddDayEnd = new PelleLia.DateChangeButton();
			this.btnAddMonthEnd = new PelleLia.DateChangeButton();
			this.lblDtEnd = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.panDtBegin = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tBeg = new ARM.SelectTime();
			this.dtpBegin = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
			this.btnDelMonthBegin = new PelleLia.DateChangeButton();
			this.btnDelDayBegin = new PelleLia.DateChangeButton();
			this.btnAddDayBegin = new PelleLia.DateChangeButton();
			this.btnAddMonthBegin = new PelleLia.DateChangeButton();
			this.lblDtBegin = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.grdResult = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panFilters)).BeginInit();
			this.panFilters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panRP)).BeginInit();
			this.panRP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panRefresh)).BeginInit();
			this.panRefresh.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDr)).BeginInit();
			this.panDr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDtEnd)).BeginInit();
			this.panDtEnd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDtBegin)).BeginInit();
			this.panDtBegin.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdResult)).BeginInit();
			this.SuspendLayout();
			// 
			// bgwMake
			// 
			this.bgwMake.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwMake_DoWork);
			this.bgwMake.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwMake_RunWorkerCompleted);
			// 
			// panFilters
			// 
			this.panFilters.Controls.Add(this.panRP);
			this.panFilters.Controls.Add(this.panRefresh);
			this.panFilters.Controls.Add(this.panDr);
			this.panFilters.Controls.Add(this.panDtEnd);
			this.panFilters.Controls.Add(this.panDtBegin);
			this.panFilters.Dock = System.Windows.Forms.DockStyle.Top;
			this.panFilters.Location = new System.Drawing.Point(0, 0);
			this.panFilters.Name = "panFilters";
			this.panFilters.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
			this.panFilters.Size = new System.Drawing.Size(1047, 84);
			this.panFilters.TabIndex = 12;
			// 
			// panRP
			// 
			this.panRP.Controls.Add(this.cbRP);
			this.panRP.Dock = System.Windows.Forms.DockStyle.Left;
			this.panRP.Location = new System.Drawing.Point(458, 0);
			this.panRP.Name = "panRP";
			this.panRP.Padding = new System.Windows.Forms.Padding(3, 10, 3, 10);
			this.panRP.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
			this.panRP.Size = new System.Drawing.Size(283, 84);
			this.panRP.TabIndex = 83;
			this.panRP.Tag = "5";
			// 
			// cbRP
			// 
			this.cbRP.Location = new System.Drawing.Point(6, 13);
			this.cbRP.Name = "cbRP";
			this.cbRP.Size = new System.Drawing.Size(156, 20);
			this.cbRP.TabIndex = 83;
			this.cbRP.Values.Text = "Групповой отчет по РП";
			// 
			// panRefresh
			// 
			this.panRefresh.Controls.Add(this.btnRefresh);
			this.panRefresh.Dock = System.Windows.Forms.DockStyle.Left;
			this.panRefresh.Location = new System.Drawing.Point(353, 0);
			this.panRefresh.Name = "panRefresh";
			this.panRefresh.Padding = new System.Windows.Forms.Padding(3, 10, 3, 10);
			this.panRefresh.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
			this.panRefresh.Size = new System.Drawing.Size(105, 84);
			this.panRefresh.TabIndex = 81;
			this.panRefresh.Tag = "4";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Location = new System.Drawing.Point(3, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(99, 39);
			this.btnRefresh.TabIndex = 12;
			this.btnRefresh.Values.Text = "Сформировать";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// panDr
			// 
			this.panDr.Controls.Add(this.clcDr);
			this.panDr.Controls.Add(this.lblDr);
			this.panDr.Dock = System.Windows.Forms.DockStyle.Left;
			this.panDr.Location = new System.Drawing.Point(270, 0);
			this.panDr.Name = "panDr";
			this.panDr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
			this.panDr.Size = new System.Drawing.Size(83, 84);
			this.panDr.TabIndex = 11;
			this.panDr.Tag = "3";
			// 
			// clcDr
			// 
			this.clcDr.BackColor = System.Drawing.Color.Transparent;
			this.clcDr.Location = new System.Drawing.Point(2, 13);
			this.clcDr.Name = "clcDr";
			this.clcDr.Size = new System.Drawing.Size(77, 35);
			this.clcDr.TabIndex = 13;
			// 
			// lblDr
			// 
			this.lblDr.Location = new System.Drawing.Point(0, -3);
			this.lblDr.Name = "lblDr";
			this.lblDr.Size = new System.Drawing.Size(53, 20);
			this.lblDr.TabIndex = 53;
			this.lblDr.Values.Text = "Каналы";
			// 
			// panDtEnd
			// 
			this.panDtEnd.Controls.Add(this.tEnd);
			this.panDtEnd.Controls.Add(this.dtpEnd);
			this.panDtEnd.Controls.Add(this.btnDelMonthEnd);
			this.panDtEnd.Controls.Add(this.btnDelDayEnd);
			this.panDtEnd.Controls.Add(this.btnAddDayEnd);
			this.panDtEnd.Controls.Add(this.btnAddMonthEnd);
			this.panDtEnd.Controls.Add(this.lblDtEnd);
			this.panDtEnd.Dock = System.Windows.Forms.DockStyle.Left;
			this.panDtEnd.Location = new System.Drawing.Point(135, 0);
			this.panDtEnd.Name = "panDtEnd";
			this.panDtEnd.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
			this.panDtEnd.Size = new System.Drawing.Size(135, 84);
			this.panDtEnd.TabIndex = 80;
			this.panDtEnd.Tag = "2";
			// 
			// tEnd
			// 
			this.tEnd.Interval = System.TimeSpan.Parse("00:01:00");
			this.tEnd.Location = new System.Drawing.Point(76, 53);
			this.tEnd.Name = "tEnd";
			this.tEnd.Size = new System.Drawing.Size(55, 21);
			this.tEnd.TabIndex = 83;
			this.tEnd.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// dtpEnd
			// 
			this.dtpEnd.CalendarTodayDate = new System.DateTime(((long)(0)));
			this.dtpEnd.CalendarTodayText = "Сегодня:";
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpEnd.Location = new System.Drawing.Point(28, 4);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(103, 21);
			this.dtpEnd.TabIndex = 6;
			// 
			// btnDelMonthEnd
			// 
			this.btnDelMonthEnd.DateControl = this.dtpEnd;
			this.btnDelMonthEnd.DateOperation = PelleLia.DateOper.DelMonths;
			this.btnDelMonthEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnDelMonthEnd.Location = new System.Drawing.Point(28, 26);
			this.btnDelMonthEnd.Margin = new System.Windows.Forms.Padding(0);
			this.btnDelMonthEnd.Name = "btnDelMonthEnd";
			this.btnDelMonthEnd.Size = new System.Drawing.Size(25, 17);
			this.btnDelMonthEnd.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnDelMonthEnd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnDelMonthEnd.TabIndex = 7;
			this.btnDelMonthEnd.Values.Text = "-M";
			// 
			// btnDelDayEnd
			// 
			this.btnDelDayEnd.DateControl = this.dtpEnd;
			this.btnDelDayEnd.DateOperation = PelleLia.DateOper.DelDay;
			this.btnDelDayEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnDelDayEnd.Location = new System.Drawing.Point(54, 26);
			this.btnDelDayEnd.Margin = new System.Windows.Forms.Padding(0);
			this.btnDelDayEnd.Name = "btnDelDayEnd";
			this.btnDelDayEnd.Size = new System.Drawing.Size(25, 17);
			this.btnDelDayEnd.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnDelDayEnd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnDelDayEnd.TabIndex = 8;
			this.btnDelDayEnd.Values.Text = "-1";
			// 
			// btnAddDayEnd
			// 
			this.btnAddDayEnd.DateControl = this.dtpEnd;
			this.btnAddDayEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddDayEnd.Location = new System.Drawing.Point(80, 26);
			this.btnAddDayEnd.Margin = new System.Windows.Forms.Padding(0);
			this.btnAddDayEnd.Name = "btnAddDayEnd";
			this.btnAddDayEnd.Size = new System.Drawing.Size(25, 17);
			this.btnAddDayEnd.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnAddDayEnd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnAddDayEnd.TabIndex = 9;
			this.btnAddDayEnd.Values.Text = "+1";
			// 
			// btnAddMonthEnd
			// 
			this.btnAddMonthEnd.DateControl = this.dtpEnd;
			this.btnAddMonthEnd.DateOperation = PelleLia.DateOper.AddMonth;
			this.btnAddMonthEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddMonthEnd.Location = new System.Drawing.Point(106, 26);
			this.btnAddMonthEnd.Margin = new System.Windows.Forms.Padding(0);
			this.btnAddMonthEnd.Name = "btnAddMonthEnd";
			this.btnAddMonthEnd.Size = new System.Drawing.Size(25, 17);
			this.btnAddMonthEnd.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnAddMonthEnd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnAddMonthEnd.TabIndex = 10;
			this.btnAddMonthEnd.Values.Text = "+M";
			// 
			// lblDtEnd
			// 
			this.lblDtEnd.Location = new System.Drawing.Point(-3, 13);
			this.lblDtEnd.Name = "lblDtEnd";
			this.lblDtEnd.Size = new System.Drawing.Size(25, 20);
			this.lblDtEnd.TabIndex = 20;
			this.lblDtEnd.Values.Text = "по";
			// 
			// panDtBegin
			// 
			this.panDtBegin.Controls.Add(this.tBeg);
			this.panDtBegin.Controls.Add(this.dtpBegin);
			this.panDtBegin.Controls.Add(this.btnDelMonthBegin);
			this.panDtBegin.Controls.Add(this.btnDelDayBegin);
			this.panDtBegin.Controls.Add(this.btnAddDayBegin);
			this.panDtBegin.Controls.Add(this.btnAddMonthBegin);
			this.panDtBegin.Controls.Add(this.lblDtBegin);
			this.panDtBegin.Dock = System.Windows.Forms.DockStyle.Left;
			this.panDtBegin.Location = new System.Drawing.Point(0, 0);
			this.panDtBegin.Name = "panDtBegin";
			this.panDtBegin.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
			this.panDtBegin.Size = new System.Drawing.Size(135, 84);
			this.panDtBegin.TabIndex = 79;
			this.panDtBegin.Tag = "1";
			// 
			// tBeg
			// 
			this.tBeg.Interval = System.TimeSpan.Parse("00:01:00");
			this.tBeg.Location = new System.Drawing.Point(80, 53);
			this.tBeg.Name = "tBeg";
			this.tBeg.Size = new System.Drawing.Size(51, 21);
			this.tBeg.TabIndex = 82;
			this.tBeg.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// dtpBegin
			// 
			this.dtpBegin.CalendarTodayDate = new System.DateTime(((long)(0)));
			this.dtpBegin.CalendarTodayText = "Сегодня:";
			this.dtpBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpBegin.Location = new System.Drawing.Point(28, 4);
			this.dtpBegin.Name = "dtpBegin";
			this.dtpBegin.Size = new System.Drawing.Size(103, 21);
			this.dtpBegin.TabIndex = 1;
			// 
			// btnDelMonthBegin
			// 
			this.btnDelMonthBegin.DateControl = this.dtpBegin;
			this.btnDelMonthBegin.DateOperation = PelleLia.DateOper.DelMonths;
			this.btnDelMonthBegin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnDelMonthBegin.Location = new System.Drawing.Point(28, 26);
			this.btnDelMonthBegin.Margin = new System.Windows.Forms.Padding(0);
			this.btnDelMonthBegin.Name = "btnDelMonthBegin";
			this.btnDelMonthBegin.Size = new System.Drawing.Size(25, 17);
			this.btnDelMonthBegin.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnDelMonthBegin.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnDelMonthBegin.TabIndex = 2;
			this.btnDelMonthBegin.Values.Text = "-M";
			// 
			// btnDelDayBegin
			// 
			this.btnDelDayBegin.DateControl = this.dtpBegin;
			this.btnDelDayBegin.DateOperation = PelleLia.DateOper.DelDay;
			this.btnDelDayBegin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnDelDayBegin.Location = new System.Drawing.Point(54, 26);
			this.btnDelDayBegin.Margin = new System.Windows.Forms.Padding(0);
			this.btnDelDayBegin.Name = "btnDelDayBegin";
			this.btnDelDayBegin.Size = new System.Drawing.Size(25, 17);
			this.btnDelDayBegin.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnDelDayBegin.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnDelDayBegin.TabIndex = 3;
			this.btnDelDayBegin.Values.Text = "-1";
			// 
			// btnAddDayBegin
			// 
			this.btnAddDayBegin.DateControl = this.dtpBegin;
			this.btnAddDayBegin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddDayBegin.Location = new System.Drawing.Point(80, 26);
			this.btnAddDayBegin.Margin = new System.Windows.Forms.Padding(0);
			this.btnAddDayBegin.Name = "btnAddDayBegin";
			this.btnAddDayBegin.Size = new System.Drawing.Size(25, 17);
			this.btnAddDayBegin.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnAddDayBegin.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnAddDayBegin.TabIndex = 4;
			this.btnAddDayBegin.Values.Text = "+1";
			// 
			// btnAddMonthBegin
			// 
			this.btnAddMonthBegin.DateControl = this.dtpBegin;
			this.btnAddMonthBegin.DateOperation = PelleLia.DateOper.AddMonth;
			this.btnAddMonthBegin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnAddMonthBegin.Location = new System.Drawing.Point(106, 26);
			this.btnAddMonthBegin.Margin = new System.Windows.Forms.Padding(0);
			this.btnAddMonthBegin.Name = "btnAddMonthBegin";
			this.btnAddMonthBegin.Size = new System.Drawing.Size(25, 17);
			this.btnAddMonthBegin.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
			this.btnAddMonthBegin.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btnAddMonthBegin.TabIndex = 5;
			this.btnAddMonthBegin.Values.Text = "+M";
			// 
			// lblDtBegin
			// 
			this.lblDtBegin.Location = new System.Drawing.Point(-3, 13);
			this.lblDtBegin.Name = "lblDtBegin";
			this.lblDtBegin.Size = new System.Drawing.Size(16, 20);
			this.lblDtBegin.TabIndex = 20;
			this.lblDtBegin.Values.Text = "c";
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Left;
			this.webBrowser.Location = new System.Drawing.Point(0, 84);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(528, 289);
			this.webBrowser.TabIndex = 13;
			// 
			// grdResult
			// 
			this.grdResult.AllowUserToAddRows = false;
			this.grdResult.AllowUserToDeleteRows = false;
			this.grdResult.AllowUserToResizeRows = false;
			this.grdResult.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.grdResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdResult.Dock = System.Windows.Forms.DockStyle.Right;
			this.grdResult.Location = new System.Drawing.Point(534, 84);
			this.grdResult.Margin = new System.Windows.Forms.Padding(0);
			this.grdResult.Name = "grdResult";
			this.grdResult.RowHeadersWidth = 25;
			this.grdResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.grdResult.ShowCellErrors = false;
			this.grdResult.ShowEditingIcon = false;
			this.grdResult.ShowRowErrors = false;
			this.grdResult.Size = new System.Drawing.Size(513, 289);
			this.grdResult.TabIndex = 14;
			// 
			// fViewHtmlTable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1047, 373);
			this.Controls.Add(this.grdResult);
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.panFilters);
			this.KeyPreview = true;
			this.Name = "fViewHtmlTable";
			this.Text = "WebBrowser";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fViewHtmlTable_FormClosing);
			this.Load += new System.EventHandler(this.fViewHtmlTable_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panFilters)).EndInit();
			this.panFilters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panRP)).EndInit();
			this.panRP.ResumeLayout(false);
			this.panRP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panRefresh)).EndInit();
			this.panRefresh.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panDr)).EndInit();
			this.panDr.ResumeLayout(false);
			this.panDr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDtEnd)).EndInit();
			this.panDtEnd.ResumeLayout(false);
			this.panDtEnd.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panDtBegin)).EndInit();
			this.panDtBegin.ResumeLayout(false);
			this.panDtBegin.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdResult)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components;
		private System.ComponentModel.BackgroundWorker bgwMake;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panFilters;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panRefresh;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btnRefresh;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDtBegin;
		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtpBegin;
		private PelleLia.DateChangeButton btnDelMonthBegin;
		private PelleLia.DateChangeButton btnDelDayBegin;
		private PelleLia.DateChangeButton btnAddDayBegin;
		private PelleLia.DateChangeButton btnAddMonthBegin;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDtBegin;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDr;
		private ChannelListControl clcDr;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDr;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panDtEnd;
		private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtpEnd;
		private PelleLia.DateChangeButton btnDelMonthEnd;
		private PelleLia.DateChangeButton btnDelDayEnd;
		private PelleLia.DateChangeButton btnAddDayEnd;
		private PelleLia.DateChangeButton btnAddMonthEnd;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDtEnd;
		private System.Windows.Forms.WebBrowser webBrowser;
		private SelectTime tEnd;
		private SelectTime tBeg;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panRP;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbRP;
		private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grdResult;

		//OnlyDate: выбранная начальная дата и время в начальном фильтре ОСЛП
		private DateTime DtBegin {
			// The start day plus the tBeg time when it is visible; for example, the picked day
			// with 08:30 gives that day at 08:30, otherwise midnight.
			get { return dtpBegin.Value.Date.AddHours(tBeg.Visible ? tBeg.Hour : 0).AddMinutes(tBeg.Visible ? tBeg.Minute : 0); }
		}
		//OnlyDate: выбранная конечная дата и время в конечном фильтре ОСЛП
		private DateTime DtEnd {
			// Falls back to the start date when dtpEnd is hidden, for example when its panel is
			// hidden. Without times the end is midnight after the picked day (day D gives D+1
			// 00:00); with times it is day D at the tEnd hour and minute.
			get { return (dtpEnd.Visible ? dtpEnd.Value.Date : dtpBegin.Value.Date).AddDays(tEnd.Visible ? 0 : 1).AddHours(tEnd.Visible ? tEnd.Hour : 0).AddMinutes(tEnd.Visible ? tEnd.Minute : 0); }
		}
	}
}

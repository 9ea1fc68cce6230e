/*
 * Shows system log records from d_log in two tabs: user events in LogGrd and polling events in
 * DumpGrd, each filled by its own query. RefreshQry sends a refresh to the fill method of the
 * selected tab. Both fill methods share the isRefresh guard and the LogDM connection. The DM-only
 * constructor fills the filter lists and loads the polling-point tree. The three-argument
 * constructor hides the user-log filter panel and uses fixed SQL conditions instead of the
 * controls. Grid column widths, window placement and splitter position are restored on load and
 * saved on closing through MainVar and Config.Instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM;
using ARM.Properties;
using System.Drawing;

namespace ARM
{
	public partial class LogForm : Form
	{
		/// <summary>
		/// Data access object used for every query; it is set in both constructors before any fill
		/// runs.
		/// </summary>
		public DM LogDM;
		public DataSet LogDS;
		public DataSet DumpDS;
		/// <summary>
		/// When non-empty, both fills use this raw WHERE text instead of building conditions from
		/// the filter controls.
		/// </summary>
		private readonly string externalCond = "";
		/// <summary>
		/// Second WHERE text, tried only when the query built from the first condition returns zero
		/// rows.
		/// </summary>
		private readonly string externalAltCond = "";
		/// <summary>
		/// Re-entry guard: each fill returns at once while it is false, clears it while running and
		/// sets it back in finally. It is set true only at the end of each constructor.
		/// </summary>
		private bool isRefresh;

		public LogForm( DM dm )
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Captions are set right after InitializeComponent, so localized text replaces the
			// designer text before the form is shown.
			SetLang();

			LogDM = dm;
			LogDS = new DataSet();
			DumpDS = new DataSet();
			// Default user-log window is the last hour up to the moment the form is built.
			dtBeg.Value = DateTime.Now.AddHours( -1 );
			dtEnd.Value = DateTime.Now;
			
			// One scratch DataSet holds every lookup table for this constructor, each under its
			// own table name ("types", "apps", "users").
			DataSet tempDS = new DataSet();
			
			// Создаем список фиидеров и точек опроса
			cbPort.Items.Clear();
			cbPort.Items.Add( CommonResource.cAll );
			cbPort.SelectedIndex = 0;

			MainVar.AdjustDropDownWidth( cbPort.ComboBox, string.Empty );

			// Создаем список типов сообщений
			cbType.Items.Clear();
			cbType.Items.Add( CommonResource.cAll );
			if ( LogDM.ExecQry( tempDS, "types", "select val,paramdescr from t_sysparam where paramname = 'VOC_SOB'" ) )
				foreach ( DataRow dr in tempDS.Tables["types"].Rows )
				{
					// Items take the form "[val] description". ReqLogFill later takes the text
					// between the brackets as the message type id, so this format must stay in
					// step with that parser.
					cbType.Items.Add( "[" + dr["val"]?.ToString() + "] " + dr["paramdescr"]?.ToString() );
				}
			cbType.SelectedIndex = 0;

			MainVar.AdjustDropDownWidth( cbType.ComboBox, string.Empty );
			
			// Список приложений
			cbApp.Items.Clear();

			// Only application codes from 100 up to, but not including, MainVar.FUNC_CODE are
			// listed. Unlike the user list, no "all" row is added, and UsersLogFill adds no app
			// condition while index 0 is selected.
			if ( LogDM.ExecQry( tempDS, "apps", "select val,paramdescr as txt from t_sysparam where paramname='TP_ULINK' and cast(val as int)>=100 and cast(val as int)<" + MainVar.FUNC_CODE.ToString() + " order by val" ) )
			{
				cbApp.DataSource = tempDS.Tables["apps"];
				cbApp.ValueMember = "val";
				cbApp.DisplayMember = "txt";
			}

			if ( cbApp.Items.Count > 0 )
			{
				cbApp.SelectedIndex = 0;
			}
			
			// Список пользователей
			cbUser.Items.Clear();
			string qry = "select id, (fio " + MainVar.DbPlus + " ' (' " + MainVar.DbPlus + " un " + MainVar.DbPlus + " ')') as fio "
					+ " from web_users order by fio";
			if ( LogDM.ExecQry( tempDS, "users", qry ) )
			{
				cbUser.DataSource = tempDS.Tables["users"];
				// An "all" row with id -1 goes at position 0 of the bound table. UsersLogFill
				// skips the user condition for index 0, so this row means "no user filter".
				DataRow dr = tempDS.Tables["users"].NewRow();
				dr["id"] = -1;
				dr["fio"] = CommonResource.cAll;
				tempDS.Tables["users"].Rows.InsertAt( dr, 0 );
				cbUser.ValueMember = "id";
				cbUser.DisplayMember = "fio";
			}

			if ( cbUser.Items.Count > 0 )
			{
				cbUser.SelectedIndex = 0;
			}
			// The "fio" argument names the display column used to measure item widths for the
			// data-bound list.
			MainVar.AdjustDropDownWidth( cbUser.ComboBox, "fio" );

			tabTreeFider.Visible = false;
			// The tree must be loaded here, because GetSelectedPortFiders reads
			// TreePorts.SelectedNode when the polling tab is refreshed.
			FillTree();
			isRefresh = true;
		}

		public LogForm( DM dm, string cond, string altCond )
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			SetLang();

			LogDM = dm;
			LogDS = new DataSet();
			DumpDS = new DataSet();
			// With external conditions the filter controls are never read, so their panel is
			// hidden. FillTree is not called, so the port tree stays empty; ReqLogFill does not
			// read it while externalCond is set.
			pFilter.Visible = false;
			externalCond = cond;
			externalAltCond = altCond;
			isRefresh = true;
		}

		public void SetLang()
		{
			this.Text = CommonResource.cSystemLog;
			lbeg.Text = CommonResource.lblFrom.ToUpper();
			lend.Text = CommonResource.lblTo;
			lport.Text = CommonResource.cFiderOne;
			lType.Text = CommonResource.lblTypeMsg;
			cbtnFilter.Text = CommonResource.lblFilterDesc;
			cbnFilterOpros.Text = CommonResource.lblFilterDesc;
			lApp.Text = CommonResource.cProgram.ToLower();
			lUser.Text = CommonResource.cUser.ToLower();
			btnRefresh.Text = BtRefresh.Text = CommonResource.btRefresh;
			tabTreePort.Text = CommonResource.tabTreePort;
			tabTreeFider.Text = CommonResource.tabTreeFider;
			Dumptab.Text = CommonResource.cRequest;
			UserLogTab.Text = CommonResource.cUserEvents;
		}

		private void FillTree()
		{
			// Порты	
			TreePorts.SchemeTree.ImageList = MainVar.ilConfTree;
			// The tree is switched to polling-point mode and bound to the shared finder panel,
			// finder and sort button before LoadTree. trfPorts is pointed at the scheme tree so
			// searching acts on the nodes loaded here.
			TreePorts.Type = TreeControl.eTreeType.ReqPoint;
			TreePorts.TreeDM = LogDM;
			TreePorts.Param.showMeters = false;
			TreePorts.OldFinderPanel = hgrPorts;
			TreePorts.OldTreeFinder = trfPorts;
			TreePorts.OldSortBtn = sortButtonPorts;
			TreePorts.ShowFilter = MainVar.UseFilterTree;
			
			trfPorts.Tree = TreePorts.SchemeTree;
			
			TreePorts.LoadTree( "", false, null );
		}

		private string GetSelectedPortFiders()
		{
			// "-1" is the fallback id list, so the caller's "idports in (...)" clause always has
			// at least one value.
			string s = "-1";

			if ( TreePorts.SelectedNode == null ) return s;

			ReqTreeNode node = (ReqTreeNode)TreePorts.SelectedNode;

			// A feeder in mode 1 or 2 maps to its own id. Modes 3 and 5 are resolved to the slave
			// feeders linked in t_FiderLink.
			if ( node.TypeNode == "FIDER" && (node.Mode == 1 || node.Mode == 2) )
			{
				s = node.IdReal.ToString();
			}
			else
			{
				DataSet tmpDs = new DataSet();
				if ( node.TypeNode == "FIDER" && (node.Mode == 3 || node.Mode == 5) )
				{
					LogDM.ExecQry( tmpDs, "fiders", "select l.idSlave from t_FiderLink l where l.idMaster={0} group by idSlave", node.IdReal );

					foreach ( DataRow fdr in tmpDs.Tables["fiders"].Rows )
					{
						// Ids are appended after the leading -1. For example, slaves 7 and 9 give
						// "-1,7,9".
						s += "," + fdr["idSlave"]?.ToString();
					}
				}
				else if ( node.TypeNode == "USPD" )
				{
					LogDM.ExecQry( tmpDs, "fiders", "select idFiders from t_sostavuspd u where iduspd={0} group by idFiders", node.IdReal );

					foreach ( DataRow fdr in tmpDs.Tables["fiders"].Rows )
					{
						s += "," + fdr["idFiders"]?.ToString();
					}
				}
				else
				{
					string portsListStr = LoadReqTree.GetPortsListStr( node );
					// When the helper returns an empty list, the "-1" fallback is kept.
					s = portsListStr == "" ? s : portsListStr;
				}
			}

			return s;
		}

		public void RefreshQry()
		{
			// Tab 0 is the user-event log; any other tab is the polling log.
			if ( tabMain.SelectedIndex == 0 )
				UsersLogFill();
			else
				ReqLogFill();
		}

		private void ReqLogFill()
		{
			if ( !isRefresh ) return;
			try
			{
				isRefresh = false;

				// Current widths are saved before rebinding and restored after the default widths
				// are set below, so the user's saved widths win over the defaults.
				if ( DumpGrd.Columns.Count > 0 )
				{
					MainVar.SaveGridColumnsWidth( "LogForm_grdDump", DumpGrd );
				}

				string sqlcond;

				if ( externalCond == "" )
				{
					// The end date gets one day added and a strict "<", so the whole end day is
					// included. For example, start 10.01 and end 11.01 give DT>=10.01 00:00 and
					// DT<12.01 00:00.
					sqlcond = string.Format( "DT>={0} and DT<{1}", MainVar.DateToDateTimeFormat( EdDtStart.Value.Date ), MainVar.DateToDateTimeFormat( EdDtEnd.Value.Date.AddDays( 1 ) ) );
					// Neither the first item ("all") nor the last item adds a type condition. For
					// an item "[5] text", splitting on '[' and ']' gives "", "5", " text", and
					// index 1 yields 5.
					if ( cbType.SelectedIndex > 0 && cbType.SelectedIndex != cbType.Items.Count - 1 )
						sqlcond += " and l.idTypeMes = " + cbType.SelectedItem.ToString().Split( new []{ '[', ']' } )[1];

					// фильтр по фидерам
					sqlcond += " and l.idports in (" + GetSelectedPortFiders() + ")";

					// Quotes in the text are doubled so it stays inside the SQL string literal.
					// Matching ignores case on both sides.
					if ( cbnFilterOpros.Checked && tbFilterOpros.Text.Length > 0 )
						sqlcond += " and((Lower(l.Mes) like Lower('%" + tbFilterOpros.Text.Replace( "'", "''" ) + "%'))) ";
				}
				else
				{
					sqlcond = externalCond;
				}

				// Placeholder {2} is the function prefix put before fgetportpath. Message types at
				// or above 1000000 are labelled with the user-event caption instead of their
				// t_sysparam description.
				string cmd = string.Format( @"
select l.DT, {2}fgetportpath(z.idnode,'/') as pathTO, p.NamePorts, case when idTypeMes >= 1000000 then '{1}' else s.ParamDescr end as ParamDescr, l.Mes,
       l.idTypeMes, case when l.iduser<=0 then 'system' else case when coalesce(u.fio,'')='' then u.un else u.fio end end as fio, a.paramdescr as app 
 from d_log l
  left join t_ports p on l.idPorts = p.idPorts
  left join t_reqtree z on  l.idPorts = z.objref and typenode='PORT'
  left join t_sysparam s on l.idTypeMes = cast(s.val as int) and s.paramName='VOC_SOB'
  left join web_users u on l.iduser = u.id
  left join t_sysparam a on a.paramname='TP_ULINK' and cast(a.val as int)=l.idapp
  where {0} order by DT, idSession  ", sqlcond, CommonResource.cUserEvents, MainVar.FuncPrefix );
				// The time is taken before the query, so the elapsed time shown below covers both
				// the query and the grid setup.
				DateTime dtcompl = DateTime.Now;
				LogDM.ExecQry( DumpDS, "Log", cmd );

				// The fallback query reuses the same SELECT with externalAltCond, and only when
				// the first query returned no rows.
				if ( DumpDS.Tables["Log"].Rows.Count == 0 && externalAltCond != "" )
				{
					cmd = string.Format( @"
select l.DT, {2}fgetportpath(z.idnode,'/') as pathTO, p.NamePorts, case when idTypeMes >= 1000000 then '{1}' else s.ParamDescr end as ParamDescr, l.Mes,
       l.idTypeMes, case when l.iduser<=0 then 'system' else case when coalesce(u.fio,'')='' then u.un else u.fio end end as fio, a.paramdescr as app 
 from d_log l
  left join t_ports p on l.idPorts = p.idPorts
  left join t_reqtree z on  l.idPorts = z.objref and typenode='PORT'
  left join t_sysparam s on l.idTypeMes = cast(s.val as int) and s.paramName='VOC_SOB'
  left join web_users u on l.iduser = u.id
  left join t_sysparam a on a.paramname='TP_ULINK' and cast(a.val as int)=l.idapp
  where {0} order by DT, idSession  ", externalAltCond, CommonResource.cUserEvents, MainVar.FuncPrefix );
					LogDM.ExecQry( DumpDS, "Log", cmd );
				}

				DumpGrd.DataSource = DumpDS;
				DumpGrd.DataMember = "Log";
				// Columns are looked up by lower-case name, so these lines depend on the data
				// layer returning column names that match these keys.
				DumpGrd.Columns["dt"].HeaderText = CommonResource.cDateTime;
				DumpGrd.Columns["dt"].DefaultCellStyle.BackColor = Color.Lavender;
				DumpGrd.Columns["dt"].Width = 100;
				DumpGrd.Columns["nameports"].HeaderText = CommonResource.cFiderOne1;
				// The port-name column is hidden when the last message type is selected.
				DumpGrd.Columns["nameports"].Visible = !( cbType.SelectedIndex == cbType.Items.Count - 1 );
				DumpGrd.Columns["nameports"].DefaultCellStyle.BackColor = Color.Lavender;
				DumpGrd.Columns["nameports"].Width = 150;
				DumpGrd.Columns["paramdescr"].HeaderText = CommonResource.cEvent;
				DumpGrd.Columns["paramdescr"].DefaultCellStyle.BackColor = Color.Lavender;
				DumpGrd.Columns["paramdescr"].Width = 200;
				DumpGrd.Columns["pathto"].HeaderText = CommonResource.cObjPath;
				DumpGrd.Columns["pathto"].DefaultCellStyle.BackColor = Color.Lavender;
				DumpGrd.Columns["pathto"].Width = 200;
				DumpGrd.Columns["mes"].HeaderText = CommonResource.lblEventDescr;
				DumpGrd.Columns["mes"].DefaultCellStyle.BackColor = Color.Lavender;
				DumpGrd.Columns["idtypemes"].Visible = false;
				DumpGrd.Columns["fio"].HeaderText = CommonResource.cUser;
				DumpGrd.Columns["fio"].DefaultCellStyle.BackColor = Color.Lavender;
				DumpGrd.Columns["app"].HeaderText = CommonResource.cProgram;
				DumpGrd.Columns["app"].DefaultCellStyle.BackColor = Color.Lavender;

				MainVar.RestoreGridColumnsWidth( "LogForm_grdDump", DumpGrd );

				TimeSpan dtfromselect = DateTime.Now - dtcompl;

				// Row count and elapsed seconds go into the group box caption under the grid.
				lbBottomTxt.Text = "Загальна кількість: " + DumpGrd.RowCount.ToString() + "  /секунд: " + dtfromselect.TotalSeconds.ToString();
			} finally
			{
				isRefresh = true;
			}
		}
		
		private void UsersLogFill()
		{
			if ( !isRefresh ) return;
			
			string var = "";
			// The host columns are selected only if d_log has a host_ip field. The same flag later
			// decides whether their headers are set, since the grid would not have those columns
			// otherwise.
			bool col = LogDM.IsFieldExists( "d_log", "host_ip" );
			if ( col )
			{
				var = " ,l.host_ip , l.host_name";
			}
			
			try
			{
				isRefresh = false;

				if ( LogGrd.Columns.Count > 0 )
				{
					MainVar.SaveGridColumnsWidth( "LogForm_grdLog", LogGrd );
				}
				
				string sqlcond;
				
				if ( externalCond == "" )
				{
					// Unlike the polling log, both bounds here are exact date-times with an
					// inclusive end.
					sqlcond = string.Format( "DT>={0} and DT<={1}", MainVar.DateToDateTimeFormat( dtBeg.Value ), MainVar.DateToDateTimeFormat( dtEnd.Value ) );
					// Only user events are shown here; they are the message types numbered 1000000
					// and above.
					sqlcond += " and l.idTypeMes >= 1000000";
					if ( cbApp.Visible && cbApp.SelectedIndex > 0 )
						sqlcond += " and l.idapp=" + cbApp.SelectedValue?.ToString();
					if ( cbUser.Visible && cbUser.SelectedIndex > 0 )
						sqlcond += " and l.iduser=" + cbUser.SelectedValue?.ToString();

					if ( cbtnFilter.Checked && tbFilter.Text.Length > 0 )
					{
						// Each space-separated word adds a LIKE condition joined by "and", so
						// every word must appear in the message. For "pump error" the result is
						// "(…'%pump%'…) and (…'%error%'…)".
						string[] _values = tbFilter.Text.Split(' ');
						sqlcond += " and( ";
						foreach ( string word in _values )
						{
							sqlcond += " (Lower(l.Mes) like Lower('%" + word.Replace( "'", "''" ) + "%')) and";
						}
						// Drops the trailing "and" (three characters) left after the last word
						// before the group is closed.
						sqlcond = sqlcond.Substring( 0, sqlcond.Length - 3 );
						sqlcond += " ) ";
					}

				}
				else
				{
					sqlcond = externalCond;
				}
				
				// Placeholder {2} adds the optional host columns; every row gets the user-event
				// caption as its description.
				var cmd = string.Format(@"
select l.DT, null as NamePorts, '{1}' as ParamDescr, l.Mes,
       l.idTypeMes, case when l.iduser<=0 then 'system' else case when coalesce(u.fio,'')='' then u.un else u.fio end end as fio, a.paramdescr as app {2}
 from d_log l
  left join t_sysparam s on l.idTypeMes = cast(s.val as int) and s.paramName='VOC_SOB'
  left join web_users u on l.iduser = u.id
  left join t_sysparam a on a.paramname='TP_ULINK' and cast(a.val as int)=l.idapp
  where {0} order by DT, idSession", sqlcond, CommonResource.cUserEvents, var );
				
				LogDM.ExecQry( LogDS, "Log", cmd );	
				if ( LogDS.Tables["Log"].Rows.Count == 0 && externalAltCond != "" )
				{
					cmd = string.Format(@"
select l.DT, null as NamePorts, '{1}' as ParamDescr, l.Mes,
       l.idTypeMes, case when l.iduser<=0 then 'system' else case when coalesce(u.fio,'')='' then u.un else u.fio end end as fio, a.paramdescr as app {2}
 from d_log l
  left join t_sysparam s on l.idTypeMes = cast(s.val as int) and s.paramName='VOC_SOB'
  left join web_users u on l.iduser = u.id
  left join t_sysparam a on a.paramname='TP_ULINK' and cast(a.val as int)=l.idapp
  where {0} order by DT, idSession", externalAltCond, CommonResource.cUserEvents, var );
					LogDM.ExecQry( LogDS, "Log", cmd );	
				}
				LogGrd.DataSource = LogDS;
				LogGrd.DataMember = "Log";
				LogGrd.Columns["dt"].HeaderText = CommonResource.cDateTime;
				LogGrd.Columns["dt"].DefaultCellStyle.BackColor = Color.Lavender;
				LogGrd.Columns["dt"].Width = 100;
				LogGrd.Columns["nameports"].HeaderText = CommonResource.cFiderOne1;
				// The port name and the event description are the same on every row of this query,
				// so those columns are hidden.
				LogGrd.Columns["nameports"].Visible = false;
				LogGrd.Columns["nameports"].DefaultCellStyle.BackColor = Color.Lavender;
				LogGrd.Columns["nameports"].Width = 150;
				LogGrd.Columns["paramdescr"].HeaderText = CommonResource.cEvent;
				LogGrd.Columns["paramdescr"].DefaultCellStyle.BackColor = Color.Lavender;
				LogGrd.Columns["paramdescr"].Width = 200;
				LogGrd.Columns["paramdescr"].Visible = false;
				LogGrd.Columns["mes"].HeaderText = CommonResource.lblEventDescr;
				LogGrd.Columns["mes"].DefaultCellStyle.BackColor = Color.Lavender;
				LogGrd.Columns["idtypemes"].Visible = false;
				LogGrd.Columns["fio"].HeaderText = CommonResource.cUser;
				LogGrd.Columns["fio"].DefaultCellStyle.BackColor = Color.Lavender;
				LogGrd.Columns["app"].HeaderText = CommonResource.cProgram;
				LogGrd.Columns["app"].DefaultCellStyle.BackColor = Color.Lavender;
				
				if ( col )
				{
					LogGrd.Columns["host_ip"].HeaderText = CommonResource.cIPadr;
					LogGrd.Columns["host_ip"].DefaultCellStyle.BackColor = Color.Lavender;
					LogGrd.Columns["host_name"].HeaderText = CommonResource.cHostName;
					LogGrd.Columns["host_name"].DefaultCellStyle.BackColor = Color.Lavender;
				}
				
				MainVar.RestoreGridColumnsWidth( "LogForm_grdLog", LogGrd );
			} finally
			{
				isRefresh = true;
			}
		}

		void LogForm_Load( object sender, EventArgs e )
		{
			MainVar.FixFormIcon( this );
			if ( !DesignMode )
			{
				// Saved size and location are applied only for a non-maximized state, and only
				// when they hold positive sizes or non-negative coordinates.
				if ( Config.Instance.LogFormFormState != FormWindowState.Maximized )
				{
					if ( Config.Instance.LogFormSize.Height > 0 && Config.Instance.LogFormSize.Width > 0 )
						this.Size = Config.Instance.LogFormSize;
					if ( Config.Instance.LogFormPoint.X >= 0 && Config.Instance.LogFormPoint.Y >= 0 )
						this.Location = Config.Instance.LogFormPoint;
				}
				this.WindowState = Config.Instance.LogFormFormState;
				sc.SplitterDistance = Config.Instance.LogFormSpliterDist;
				EdDtStart.CalendarTodayDate = DateTime.Now;
				EdDtEnd.CalendarTodayDate = DateTime.Now;
				
			}
			try{
				btnRefresh.Visible = true;
				// The designer-wired handlers are detached, so changing dates or lists and
				// pressing Enter do not start a query; refreshes happen only through the buttons.
				tbFilter.KeyPress -= tbFilter_KeyPress;
				cbtnFilter1.CheckedChanged -= dtBeg_ValueChanged;
				dtBeg.ValueChanged -= dtBeg_ValueChanged;
				dtEnd.ValueChanged -= dtBeg_ValueChanged;
				cbPort.SelectedIndexChanged -= dtBeg_ValueChanged;
				cbType.SelectedIndexChanged -= dtBeg_ValueChanged;
				cbApp.SelectedIndexChanged -= dtBeg_ValueChanged;
				cbUser.SelectedIndexChanged -= dtBeg_ValueChanged;
			}
					catch
					{}
		}

		void LogForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			if ( LogGrd.Columns.Count > 0 )
			{
				MainVar.SaveGridColumnsWidth( "LogForm_grdLog", LogGrd );
			}
			if ( DumpGrd.Columns.Count > 0 )
			{
				MainVar.SaveGridColumnsWidth( "LogForm_grdDump", DumpGrd );
			}

			// Size and location are saved only when not maximized, so the normal bounds stored
			// earlier are kept.
			if ( this.WindowState != FormWindowState.Maximized )
			{
				Config.Instance.LogFormSize = this.Size;
				Config.Instance.LogFormPoint = this.Location;
			}
			Config.Instance.LogFormFormState = this.WindowState;
			// Only splitter positions above 100 are saved, stored 70 less. For example, a distance
			// of 300 is saved as 230.
			if ( sc.SplitterDistance > 100 )
				Config.Instance.LogFormSpliterDist = sc.SplitterDistance - 70;

			Config.Instance.Save();
		}
		
		void LogGrd_RowPostPaint( object sender, DataGridViewRowPostPaintEventArgs e )
		{
			var row = ((DataGridView)sender).Rows[e.RowIndex];
			// Rows whose message type is 13 are painted pink after drawing. Value.ToString() needs
			// a non-null type value in every row.
			if ( row.Cells["idtypemes"].Value.ToString() == "13" ) 
			{
				row.DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
			}
		}
		
		void tbFilter_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Character 13 is the Enter key. It refreshes when the hidden filter toggle is already
			// checked; otherwise it only checks the toggle.
			if ( e.KeyChar.CompareTo( ( char )13 ) == 0 )
			{
				if ( cbtnFilter1.Checked )
				{
					RefreshQry();
				} else
				{
					cbtnFilter1.Checked = true;
				}
				
			}
		}
		
		void dtBeg_ValueChanged( object sender, EventArgs e )
		{
		}
		
		/// <summary>
		/// Each time a picker gets focus, its "today" mark moves to the current date.
		/// </summary>
		void dtBeg_Enter( object sender, EventArgs e )
		{
			(( ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker )sender).CalendarTodayDate = DateTime.Now;
		}
		
		void dtEnd_Enter( object sender, EventArgs e )
		{
			(( ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker )sender).CalendarTodayDate = DateTime.Now;
		}
		void btnRefresh_Click( object sender, EventArgs e )
		{
			DoWait dw = null;
			try
			{
				// The wait indicator is owned by this form and is cleared in finally, even if the
				// query throws.
				dw = new DoWait( null, null, string.Empty, this );
				dw.FormStyle = DoWait.Style.Circle;
				dw.Busy( CommonResource.cWaitData );
				RefreshQry();
			} finally
			{
				if ( dw != null )
					dw.NotBusy();
			}
		}
		void BtRefresh_Click( object sender, EventArgs e )
		{
			// The count caption is cleared first, so stale totals are not shown if the refresh
			// fails.
			lbBottomTxt.Text = "";
			DoWait dw = null;
			try
			{
				// Unlike the user-log button, this wait indicator gets no owner form and shows a
				// marquee style.
				dw = new DoWait( null, null, string.Empty, null );
				dw.FormStyle = DoWait.Style.Marquee;
				dw.Busy( CommonResource.cWaitData );
				RefreshQry();
			} finally
			{
				if ( dw != null )
					dw.NotBusy();
			}
		}
		
		void DumpGrd_RowPostPaint( object sender, DataGridViewRowPostPaintEventArgs e )
		{
			var row = ((DataGridView)sender).Rows[e.RowIndex];
			if ( row.Cells["idtypemes"].Value.ToString() == "13" ) 
			{
				row.DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
			}
		}
		void btToExcel_Click( object sender, EventArgs e )
		{
			// Exports the polling grid through MainVar.ToExcel; the user-log export button passes
			// LogGrd instead.
			MainVar.ToExcel( DumpGrd, false );
		}
		void kryptonButton1_Click( object sender, EventArgs e )
		{
			MainVar.ToExcel( LogGrd, false );			
		}
		void cbtnFilter_CheckedChanged( object sender, EventArgs e )
		{
			// The text box is enabled only while its check box is checked. UsersLogFill also
			// checks the box before using the text, so disabled text never filters.
			tbFilter.Enabled = cbtnFilter.Checked;
		}
		void cbtnFilter1_Click( object sender, EventArgs e )
		{
		}
		void cbnFilterOpros_CheckedChanged( object sender, EventArgs e )
		{
			tbFilterOpros.Enabled = cbnFilterOpros.Checked;
		}
	}
}

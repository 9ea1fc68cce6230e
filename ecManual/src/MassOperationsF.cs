/*
 * Lists bulk meter tasks from t_MassTasks created within a date range, shows the meter rows in
 * t_MassFiders for the selected task, and lets the user create, edit, delete, confirm and rerun
 * tasks. Confirming a task writes its confirmation fields and builds a cMassTask holding the
 * meters' logical names grouped by DCU, then hands it to RunMassTask. RunMassTask only queues the
 * task in a static list; taskTimer, on the UI thread, starts a worker thread for each queued task
 * and notices when the thread ends. The worker runs ProcessDCU for every DCU in parallel through
 * ClientAPI over HTTPS. It writes each meter's status, error and data back to the database, then
 * marks the task Done or DoneWithError. The static tasksList, lockObj and refreshTaskId are shared
 * by all form instances and threads, and refreshButtons derives every toolbar state from the
 * current task row and the meters grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElgamaDC;
using Office;

namespace ARM {

  public partial class MassOperationsF : ComponentFactory.Krypton.Toolkit.KryptonForm {

    /// <summary>
    /// Set only by the DM constructor. The tree, every query and the worker tasks built in
    /// btConfirm_Click all go through this object.
    /// </summary>
    private readonly DM dm;
    /// <summary>
    /// Holds the tables "tblResources", "Tasks" and "Meters". ExecQry reloads each of them by name,
    /// and the grids are bound to the tables themselves.
    /// </summary>
    private readonly DataSet ds = new DataSet();
    /// <summary>
    /// Resource type passed to the tree. It starts at 1 and is overwritten by
    /// cbbResource_SelectedIndexChanged through int.TryParse, which leaves it 0 when the parse
    /// fails.
    /// </summary>
    private int eType = 1;
    private int curFider = -1;
    /// <summary>
    /// Computed once in Load. It lets the user confirm any task, delete any task, and see the rerun
    /// button.
    /// </summary>
    private bool haveConfirmGrant = false;
    private int? idTask = default(int?);
    /// <summary>
    /// Map from each enum value to its description, used by taskTypeToStr and taskStateToStr to
    /// render the integer type and state columns.
    /// </summary>
    private readonly Dictionary<eTaskType, string> taskTypeDescr = EnumExt.GetDescriptionsMap<eTaskType>();
    private readonly Dictionary<eTaskState, string> taskStateDescr = EnumExt.GetDescriptionsMap<eTaskState>();
    /// <summary>
    /// Column indices used by the two CellFormatting handlers. The initial values are only
    /// fallbacks; Load recomputes them from the designer columns.
    /// </summary>
    private int taskTypeIdx = 2;
    private int taskStateIdx = 3;
    private int mRelayStateIdx = 10;
    private int mDataIdx = 11;
    /// <summary>
    /// mStatusIdx is the unbound display column fMetState. Its colour and text come from the hidden
    /// "status" column at mStatusIdx2.
    /// </summary>
    private int mStatusIdx = 8;
    private int mStatusIdx2 = -1;
    private int taskProcIdx = 10;

    /// <summary>
    /// Designer constructor. It leaves dm null, and Load calls through dm.
    /// </summary>
    public MassOperationsF() {
      InitializeComponent();
    }

    public MassOperationsF(DM _dm) {
      InitializeComponent();
      dm = _dm;
    }

    /// <summary>
    /// Replaces designer texts with localized ones. MainVar.ToLang takes the Ukrainian, English and
    /// Russian strings in that order; the other texts come from shared resources. Load calls it
    /// before RefreshTasks, so the first task query already uses the dates set here.
    /// </summary>
    private void SetLang() {
      Text = MainVar.ToLang(Config.Instance.activeLanguage, "Масові операції з лічильниками", "Bulk operations with meters", "Массовые операции со счетчиками");

      hgrResource.ValuesPrimary.Heading = Properties.CommonResource.lblRes;
      hgrFinder.ValuesPrimary.Heading = Properties.CommonResource.lblFind;
      btnFind.Text = Properties.CommonResource.btSearch;

      btNewTask.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Створити завдання", "Create task", "Создать задание");
      btEditTask.Text = Properties.CommonResource.btEdit;
      btDelTask.Text = Properties.CommonResource.btDelete;
      btConfirm.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Підтвердити та виконати", "Confirm and execute", "Подтвердить и выполнить");
      btRefresh.Text = Properties.CommonResource.btRefresh;

      btExcel.Text = Properties.CommonResource.mnExcelExport;

      ldBeg.Text = Properties.CommonResource.lblDateFrom;
      ldEnd.Text = Properties.CommonResource.lblTo;
      // Both pickers start at today. RefreshTasks adds one day to the end date, so the first load
      // shows the tasks created today.
      dtBeg.Value = DateTime.Today;
      dtEnd.Value = DateTime.Today;

      gbTasks.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Завдання", "Tasks", "Задания");
      grTasks.Columns["fNameTask"].HeaderText = Properties.CommonResource.cName;
      grTasks.Columns["fType"].HeaderText = Properties.CommonResource.fType;
      grTasks.Columns["fTaskState"].HeaderText = Properties.CommonResource.lblState;
      grTasks.Columns["fCreateDate"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Дата створення", "Create date", "Дата создания");
      grTasks.Columns["fuser"].HeaderText = Properties.CommonResource.cUser;
      grTasks.Columns["fdtConfirm"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Дата підтвердження", "Confirm date", "Дата подтверждения");
      grTasks.Columns["fuadmin"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Адмін", "Admin", "Админ");
      grTasks.Columns["fdtDone"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Дата виконання", "Done date", "Дата выполнения");
      grTasks.Columns["fInfo"].HeaderText = Properties.CommonResource.cDopInfo;
      grTasks.Columns["fProc"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Виконано (%)", "Completed (%)", "Выполнено (%)");

      gbMeters.Text = Properties.CommonResource.cPoint;
      grMeters.Columns["fEicCode"].HeaderText = Properties.CommonResource.lEICCode;
      grMeters.Columns["fDCUInfo"].HeaderText = "DCU";
      grMeters.Columns["fSerial"].HeaderText = Properties.CommonResource.LSer;
      grMeters.Columns["fdcuvers"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Версія", "Vers", "Версия");
      grMeters.Columns["fPoint"].HeaderText = Properties.CommonResource.cPoint;
      grMeters.Columns["fPath"].HeaderText = Properties.CommonResource.cPath;
      grMeters.Columns["fMetState"].HeaderText = Properties.CommonResource.lblState;
      grMeters.Columns["fRelay"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Ліміт/Стан реле", "Limit/Relay state", "Лимит/Состояние реле");
      grMeters.Columns["fError"].HeaderText = MainVar.ToLang(Config.Instance.activeLanguage, "Опис помилки", "Error", "Ошибка");

      mnCreateTaskByPart.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Створити завдання по списку EIC, що не виконались", "Create a task based on the list of EICs that have not been completed", "Создать задание списку EIC, которые не выполнились");
    }

    /// <summary>
    /// Load order matters: the resources and tree load first, then grid setup, language, rights and
    /// column-index lookup. RefreshTasks runs last, so formatting already uses the looked-up
    /// indices.
    /// </summary>
    private void MassOperationsF_Load(object sender, EventArgs e) {
      // The meter toolbar is hidden and the left panel (tree, resource and finder headers) starts
      // collapsed.
      cpMeters.Visible = false;
      split1.Panel1Collapsed = true;

      // Restores the saved geometry only when both sizes are positive and both coordinates are
      // non-negative. For example, a stored location of (-8,-8) leaves the designer's centred
      // placement in effect.
      if (Config.Instance.wSizeMass.Height>0 && Config.Instance.wSizeMass.Width>0 && Config.Instance.wPointMass.X>=0 && Config.Instance.wPointMass.Y>=0) {
        Size = Config.Instance.wSizeMass;
        Location = Config.Instance.wPointMass;
      }

      // LoadResources binds the combo further down, so this applies only when the combo already
      // has items at this point.
      if (cbbResource.Items.Count > 0) cbbResource.SelectedValue = eType;

      //Tree
      Tree.SchemeTree.ImageList=MainVar.ilConfTree;
      Tree.Type = TreeControl.eTreeType.ARMTree;
      Tree.UseMultiSelect=false;
      //Tree
      Tree.TreeDM = dm;
      // The tree shows only nodes of the current eType: fiders and meters are hidden, there is no
      // multi-select or delete, and delEmpty is on.
      Tree.Param.dm = dm;
      Tree.Param.useSerial=false;
      Tree.Param.eType = eType;
      Tree.Param.schetMode = "0";
      Tree.Param.useLink = true;
      Tree.Param.showMeters = false;
      Tree.Param.showFiders = false;
      Tree.Param.useCalcData = false;
      Tree.Param.multiSelect = false;
      Tree.Param.useDel = false;
      Tree.Param.delEmpty = true;
      //Filters (old ways)
      Tree.OldFinderPanel = hgrFinder;
      Tree.OldTreeFinder = null;
      Tree.OldSortBtn = null;
      //Загрузка данных
      LoadResources();
      LoadTreeView();
      // With auto-generation off, only the designer columns appear. They bind through
      // DataPropertyName, for example fIdTask to "idTask".
      grTasks.AutoGenerateColumns = false;
      grMeters.AutoGenerateColumns = false;
      SetLang();
      //Права
      haveConfirmGrant = MainVar.UserInfo.userId == -1 || MainVar.UserInfo.IsFuncAllowed(dm, UserFunctions.MassTaskConfirm, out _);

      // Looks columns up case-insensitively by DataPropertyName or Name. With the designer order,
      // fType resolves to 2, fTaskState to 3 and fProc to 10. If fProc is missing, taskProcIdx
      // becomes -1.
      taskTypeIdx = grTasks.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName.ToLower() == "type")?.Index ?? 2;
      taskStateIdx = grTasks.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName.ToLower() == "state")?.Index ?? 3;
      taskProcIdx = grTasks.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Name.ToLower() == "fproc")?.Index ?? -1;
      // With the designer order of grMeters, "relaystate" resolves to 10, "data" (fData1) to 12,
      // "status" (fState2) to 13 and fMetState to 9.
      mRelayStateIdx = grMeters.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName.ToLower() == "relaystate")?.Index ?? 10;
      mDataIdx = grMeters.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName.ToLower() == "data")?.Index ?? 11;
      mStatusIdx2 = grMeters.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName.ToLower() == "status")?.Index ?? 8;
      mStatusIdx = grMeters.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Name == "fMetState")?.Index ?? -1;

      RefreshTasks();
    }

    /// <summary>
    /// Fills the resource combo from the ETYPE rows of t_sysparam whose numeric value is positive
    /// and appears as an etype in t_fiders, ordered by that value.
    /// </summary>
    private void LoadResources() {
      dm.ExecQry(ds, "tblResources", @"
SELECT val as idres, paramdescr as nameres
FROM t_sysparam
WHERE paramname = 'ETYPE' AND cast(val as int) > 0 AND cast(val as int) IN (SELECT distinct etype FROM t_fiders) order by 1");
      // ValueMember and DisplayMember are set before DataSource, so the SelectedValue that
      // cbbResource_SelectedIndexChanged parses is the idres value and not the whole row.
      cbbResource.ValueMember = "idres";
      cbbResource.DisplayMember = "nameres";
      cbbResource.DataSource = ds.Tables["tblResources"];
    }

    /// <summary>
    /// The tree reloads fully unless the speed tree is enabled on a PG database. For example,
    /// UseSpeedTree true with DB_TYPE "PG" gives false; any other combination gives true.
    /// </summary>
    private void LoadTreeView() {
      Tree.Param.eType = eType;
      Tree.Param.fullRefresh = !Config.Instance.UseSpeedTree || Config.Instance.DB_TYPE != "PG";
      Tree.LoadTree("0", Tree.Param.fullRefresh);
    }

    /// <summary>
    /// Loads tasks created between the two picker dates. The end date is inclusive because of
    /// AddDays(1): picking 1 to 5 of a month queries dtCreate &gt;= day 1 and &lt; day 6. proc_done
    /// is the share of the task's t_MassFiders rows whose status is 'completed', rounded to two
    /// places and 0 for a task with no rows; 3 of 4 gives 75.00. A user id with no web_users row
    /// shows the database admin login name, and a null id shows an empty string.
    /// </summary>
    private void RefreshTasks(int? id = default(int?)) {
      string sql = string.Format(
        @"select t.*, 
case (t.userid is null) when true then '' else coalesce(u1.un,'{0}') end as username, 
case (t.adminid is null) when true then '' else coalesce(u2.un,'{0}') end as admname,
(select round(CASE 
        WHEN COUNT(idTask) = 0 THEN 0
        ELSE 100.0 * SUM(CASE WHEN status IN ({3}) THEN 1 ELSE 0 END) 
                  / COUNT(idTask) END, 2)  
   from t_MassFiders where idTask=t.idTask) as proc_done
FROM t_MassTasks t 
left join web_users u1 ON u1.id=t.userid 
left join web_users u2 ON u2.id=t.adminid
where t.dtCreate>={1} and t.dtCreate<{2}
order by 1", (MainVar.cDB_TYPE=="MS" ? "sa" : "postgres"),
           MainVar.DateToDateFormat(dtBeg.Value), MainVar.DateToDateFormat(dtEnd.Value.AddDays(1)),
           "'completed'");
      // The grid is rebound only when the query succeeds; on failure it keeps its previous rows.
      // refreshButtons still runs below in both cases.
      if (dm.ExecQry(ds, "Tasks", sql, false, true)) {
        // Bound to the table itself: Mono rebinds a grid bound to the whole DataSet when another table of it is reloaded, and loses its values.
        grTasks.DataSource = ds.Tables["Tasks"];
        // Reselects the task whose id is in cell 0. The current cell is placed on the visible name
        // column, because the id column is hidden. A failure here is swallowed and leaves the
        // default selection.
        if (id != null) {
          try {
            foreach (DataGridViewRow row in grTasks.Rows) {
              if (row.Cells[0].Value != null && Convert.ToInt32(row.Cells[0].Value) == id) {
                grTasks.ClearSelection();
                grTasks.CurrentCell = row.Cells["fNameTask"];
                grTasks.FirstDisplayedScrollingRowIndex = row.Index;
                break;
              }
            }
          } catch { }
        }
      }
      refreshButtons();
    }

    /// <summary>
    /// RowEnter fires before CurrentRow moves, so the entered row is passed to refreshButtons
    /// explicitly. The id is -1 when there is no row and 0 when cell 0 does not parse.
    /// RefreshMeters then queries that id, which yields an empty grid, and never takes its null
    /// branch from here.
    /// </summary>
    private void grTasks_RowEnter(object sender, DataGridViewCellEventArgs e) {
      int idTask = -1;
      if (e.RowIndex>=0) {
        int.TryParse(grTasks.Rows[e.RowIndex].Cells[0].Value?.ToString(), out idTask);
      }
      RefreshMeters(idTask);
      refreshButtons(e.RowIndex);
    }

    /// <summary>
    /// While the UI is following a running task, clicking a different task's row stops following
    /// it. The worker keeps running, but taskTimer no longer refreshes the grid or holds the wait
    /// cursor for it.
    /// </summary>
    private void grTasks_CellClick(object sender, DataGridViewCellEventArgs e) {
      if (refreshTaskId != null && e.RowIndex >= 0) {
        if (int.TryParse(grTasks.Rows[e.RowIndex].Cells[0].Value?.ToString(), out int id)) {
          if (refreshTaskId!=id) {
            refreshTaskId = null;
            Cursor.Current = Cursors.Default;
          }
        }
      }
    }

    private void grMeters_RowEnter(object sender, DataGridViewCellEventArgs e) {
    }

    /// <summary>
    /// Returns true only when tasksList, under lockObj, holds an entry with this id that is not yet
    /// done; the first entry with that id decides. Null, DBNull, an unparsable value or an empty
    /// static list give false. Only tasks started by this process are seen.
    /// </summary>
    private bool isTaskRunning(object taskId) {
      if (taskId==null || taskId is DBNull || tasksList==null) return false;
      if (int.TryParse(taskId.ToString(), out int id)) {
        lock (lockObj) {
          foreach (cMassTask t in tasksList) {
            if (t.id == id) {
              if (!t.done) return true;
              break;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Recomputes every toolbar button from the task row, either the given index or CurrentRow, and
    /// from the meters grid. It marshals itself to the UI thread first because worker paths can
    /// reach it. RowEnter must pass the index because CurrentRow still points at the previous row
    /// during that event.
    /// </summary>
    private void refreshButtons(int? rowIdx = default(int?)) {
      if (grTasks.InvokeRequired) {
        grTasks.BeginInvoke(new Action(() => { refreshButtons(rowIdx); }));
        return;
      }
      btNewTask.Enabled = true;
      DataGridViewRow row = !rowIdx.HasValue ? grTasks.CurrentRow : grTasks.Rows[rowIdx.Value];
      // GetRelay and GetThreshold only read state from meters, so users without the confirm grant
      // may still run them.
      bool isTaskMeterChecker = row != null && (Convert.ToInt32(row.Cells["fType"]?.Value ?? 0) == (int)eTaskType.GetRelay || Convert.ToInt32(row.Cells["fType"]?.Value ?? 0) == (int)eTaskType.GetThreshold);
      // Users without the grant may delete only tasks whose userid is their own.
      bool uForTask = !haveConfirmGrant && row != null && Convert.ToInt32(row.Cells["userid"]?.Value ?? 0) == MainVar.UserInfo.userId; //user data confirm and delete
      // Confirm needs a row and at least one meter. The task must also be unconfirmed, or
      // confirmed but not done and not running in this process.
      btConfirm.Enabled = (haveConfirmGrant || isTaskMeterChecker) && row != null && (row.Cells["fdtConfirm"]?.Value is DBNull || (!(row.Cells["fdtConfirm"]?.Value is DBNull) && row.Cells["fdtDone"]?.Value is DBNull && !isTaskRunning(row.Cells["fIdTask"]?.Value))) && grMeters.Rows!=null && grMeters.Rows.Count>0;
      // Editing is allowed only while the task is neither confirmed nor done.
      btEditTask.Enabled = row != null && row.Cells["fdtDone"]?.Value is DBNull && row.Cells["fdtConfirm"]?.Value is DBNull;
      btDelTask.Enabled = (haveConfirmGrant || uForTask) && row != null;
      //если не разрешен редактор, то делаем вид-только просмотр
      if (!btEditTask.Enabled && btDelTask.Enabled) {
        btEditTask.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Перегляд", "View", "Просмотр");
        btEditTask.Enabled = true;
        btEditTask.Tag = 1;
      } else {
        btEditTask.Text = Properties.CommonResource.btEdit;
        btEditTask.Tag = null;
      }
      //кнопка повторного запуска
      bool haveErrors = false;
      bool allDone = false;
      // The rerun check runs only when normal confirmation is off. A meter counts as failed when
      // it has an idOnDCU, no data, and a null or "error" status.
      if (!btConfirm.Enabled && (haveConfirmGrant || isTaskMeterChecker) && row != null && grMeters.Rows.Count > 0) {
        foreach (DataGridViewRow r in grMeters.Rows) {
          if (!(r.Cells["idOnDCU"]?.Value is DBNull) && (r.Cells["fData1"]?.Value is DBNull && ((r.Cells["fState2"]?.Value is DBNull || r.Cells["fState2"].Value?.ToString() == "error")))) {
            haveErrors = true;
            break;
          }
        }
        // A task stored as DoneWithError whose meters with an idOnDCU are all "completed" is also
        // offered for rerun.
        if (!haveErrors && row != null && row.Cells["fTaskState"]?.Value?.ToString() == ((int)eTaskState.DoneWithError).ToString()) {
          allDone = true;
          foreach (DataGridViewRow r in grMeters.Rows) {
            if (!(r.Cells["idOnDCU"]?.Value is DBNull) && r.Cells["fState2"]?.Value.ToString() != "completed") {
              allDone = false; break;
            }
          }
        }
      }
      // In rerun mode the confirm button gets Tag 1, which btConfirm_Click reads as traceRepeat.
      if (haveErrors || allDone) {
        btConfirm.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Перевірити повторно", "Check again", "Проверить повторно");
        btConfirm.Enabled = true;
        btConfirm.Tag = 1;
      } else {
        btConfirm.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Підтвердити та виконати", "Confirm and execute", "Подтвердить и выполнить");
        btConfirm.Tag = null;
      }
      // The meter buttons follow the edit state, so View mode also enables them. Deleting a meter
      // additionally needs a current meter row.
      btAddMeter.Enabled = btEditTask.Enabled;
      btDelMeter.Enabled = btEditTask.Enabled && grMeters.CurrentRow != null;
      btExcel.Enabled = grTasks.CurrentRow != null;
    }

    /// <summary>
    /// With a null id the grid is emptied and the buttons are recomputed. Otherwise it loads the
    /// task's meter rows with the fider name, the path built by the prefixed fgetfiderpath
    /// function, a DCU label joined with MainVar.DbPlus around " - ", and the serial and SW_VERSION
    /// of the t_schet row on idDCU with idtypeschet 143.
    /// </summary>
    private void RefreshMeters(int? idTask = default(int?)) {
      if (idTask==null) {
        grMeters.DataSource = null;
        grMeters.Rows.Clear();
        refreshButtons();
        return;
      }
      if (dm.ExecQry(ds, "Meters", string.Format(@"select m.*,f.namefider,{0}fgetfiderpath(m.idF, 0) path, cast(iddcu as varchar) {2}' - '{2} s.descr as dcuinfo, p.val as dcuvers, s.serial from t_MassFiders m 
LEFT JOIN t_fiders f ON f.idfiders=m.idF 
LEFT JOIN t_schet s ON s.idfiders=m.idDCU and idtypeschet=143
LEFT JOIN t_schetparam p ON p.idschet=s.idschet and p.paramname='SW_VERSION'
WHERE idTask={1} order by 1,2", 
                                         MainVar.FuncPrefix, 
                                         idTask, MainVar.DbPlus), false)) {
        // Bound to the table itself: Mono rebinds a grid bound to the whole DataSet when another table of it is reloaded, and loses its values.
        grMeters.DataSource = ds.Tables["Meters"];
      }
      // The confirm state depends on the meter count, so the buttons are recomputed after every
      // reload.
      refreshButtons();
    }

    /// <summary>
    /// Resolves a fider id to its meter id with the fGetIdSchet database function, using the
    /// database-specific prefix and suffix from MainVar. A database error or a non-integer result
    /// gives -1.
    /// </summary>
    public int GetMeterId(int fiderId) {
      try
      {
        var sql = $" select {MainVar.FuncPrefix}fGetIdSchet({fiderId.ToString()}, null){MainVar.OraDual}";
        return int.Parse(dm.GetStringNE(sql));
      }
      catch (Exception)
      {
        //ignored
      }

      return -1;
    }
    
    /// <summary>
    /// Reads idFiders from the DataRow behind the current task row. It throws if that column is
    /// absent or not an integer, and returns -1 when no row is current.
    /// </summary>
    private int getCurrentFiderId()
    {
      if (grTasks.CurrentRow != null)
        return int.Parse(((DataRowView)grTasks.CurrentRow.DataBoundItem).Row["idFiders"].ToString());
      return -1;
    }

    /// <summary>
    /// Queues a request in remotetasks for the fider's meter and polls until it is done or waitTm
    /// seconds pass, blocking the calling thread meanwhile. It returns true with the raw result, or
    /// with the result of sqlToGetResult when one is given. An "errorN" result returns false with N
    /// as a byte. Any exception, including an unparsable error code, returns false.
    /// </summary>
    private bool CreateRemoteTaskAndWaitResults(int idFider, ecRemote.RequestType rt, object rp, string sqlToGetResult, int waitTm, out object result)
    {
      result = null;
      try {
        var idMeter = GetMeterId(idFider);

        // A fider without a meter (GetMeterId -1) makes the method return false with a null
        // result.
        if (idMeter >= 0) {
          int idPort = 0; //изначально предусматривалось создавать как реальные адреса для записи в двоичный файл, так и виртуальные адреса для записи в базу данных ( дальше думал в сторону  обращения по протоколу IP). Поэтому предусмотрен idporn=0/1 - 0 идентификатор внутреннего, а 1-внешнего вобщем на данный момент только  внутренний
          if (idPort >= 0) {
            var relayDCUIndex = 0;
            //смотрим, а не прямая ли ссылка
            if (dm.GetNumber("select count(*) from t_portdescr where idfiders={0} and idports={1}", idFider, idPort) == 0) {
              relayDCUIndex = dm.GetNumber("select max(idfiders) from t_portdescr join t_fiderlink on idfiders=idmaster where idports={1} and idslave={0}", idFider, idPort);
              relayDCUIndex = GetMeterId(relayDCUIndex);
            }
            // Example: relay meter 12, meter 34, request code 5 and parameter x give "12 34 #5@x".
            // Without a relay it is "34 #5@x", and without a parameter the "@" part is dropped.
            // Single quotes are doubled because the list goes into a quoted SQL literal.
            var devlist = relayDCUIndex == 0 ? idMeter.ToString() : relayDCUIndex + " " + idMeter;
            devlist += " #" + (int)rt + (rp == null ? "" : "@" + rp.ToString().Replace("'", "''"));
            // The next id is the table maximum plus one, or 1 for an empty table.
            var idTask = dm.GetString("select coalesce(max(idtask),0)+1 from remotetasks");
            var sql = $"insert into remotetasks (idtask,idport,nametask,devlist,dtstart) values({idTask},{idPort},'','{devlist}',{MainVar.SqlNow()})";
            dm.ExecCommand(sql);
            var start = DateTime.Now;
            // Polls every 500 ms. Any non-zero isdone ends the wait early; otherwise the result is
            // read once the time runs out.
            while ((DateTime.Now - start).TotalSeconds <= waitTm) {
              var state = dm.GetString("select isdone from remotetasks where idtask={0}", idTask);
              if (state != null && Convert.ToInt32(state) != 0) break;
              Thread.Sleep(500);
            }
            result = dm.GetString("select result from remotetasks where idtask={0}", idTask);
            // A missing result is treated as error code 4, so a timeout returns false with result
            // 4.
            if (result == null || result == DBNull.Value) result = "error4";
            if (result.ToString().StartsWith("error")) {
              result = Convert.ToByte(result.ToString().Replace("error", ""));
              return false;
            }
            if (!string.IsNullOrEmpty(sqlToGetResult)) result = dm.GetString(sqlToGetResult);
            return true;
          }
        }
        return false;
      }catch { return false; }
    }

    #region Buttons
    /// <summary>
    /// The check buttons in the left panel show or hide their header groups directly.
    /// </summary>
    private void btnResource_Click(object sender, EventArgs e)
    {
      hgrResource.Visible = btnResource.Checked;
    }

    private void btnFinder_Click(object sender, EventArgs e)
    {
      hgrFinder.Visible = btnFinder.Checked;
    }
    #endregion

    #region ToolStripComboBoxes
    /// <summary>
    /// SelectedValue can be null while the combo is being bound. The tree reloads only when the
    /// value parses into eType.
    /// </summary>
    private void cbbResource_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cbbResource.SelectedValue == null) return;
      if (int.TryParse(cbbResource.SelectedValue.ToString(), out eType)) {
        LoadTreeView();
      }
    }
    #endregion

    /// <summary>
    /// Depth-first, case-insensitive substring search below node; the node itself is not tested.
    /// Each child is tested before its own subtree is searched. For A with children B (child D) and
    /// C, a search for "c" tests B, then D, then C, and selects C.
    /// </summary>
    private bool FindNode(TreeView tree, TreeNode node, string findText)
    {
      if (node == null) return false;
      foreach (TreeNode n in node.Nodes) {
        if (n.Text.ToUpper().Contains(findText.ToUpper())) {
          tree.SelectedNode = n;
          return true;
        }

        if (FindNode(tree, n, findText)) return true;
      }
      return false;
    }

    /// <summary>
    /// An empty search does nothing. Each root node is tested first, then its subtree, and the
    /// first match is selected. A message appears only when no node anywhere matches.
    /// </summary>
    private void btnFind_Click(object sender, EventArgs e)
    {
      if (txtFinder.Text == string.Empty) return;
      foreach (TreeNode node in Tree.Nodes) {
        if (node.Text.ToUpper().Contains(txtFinder.Text.ToUpper())) {
          Tree.SelectedNode = node;
          return;
        }

        if (FindNode(Tree.SchemeTree, node, txtFinder.Text)) return;
      }
      MessageBox.Show(Properties.CommonResource.mNoResults, Properties.CommonResource.cMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Reloads the task list for the current date range whenever a tree node is selected.
    /// </summary>
    private void Tree_AfterSelect(object sender, EventArgs e) {
      RefreshTasks();
    }

    /// <summary>
    /// Opens TaskF for a new task (id -1). On OK, the list reloads with the created task selected;
    /// a null task reloads without selecting one.
    /// </summary>
    private void btNewTask_Click(object sender, EventArgs e) {
      using (TaskF taskF = new TaskF(dm, -1, null)) {
        if (taskF.ShowDialog()==DialogResult.OK) {
          cMassTask t = taskF.GetTask();
          RefreshTasks(t?.id);
        }
      }
    }

    /// <summary>
    /// Reloads first, so the enabled check and the row read below reflect the current database
    /// state. The last TaskF argument is true only for a toolbar click whose Tag is set, which is
    /// View mode from refreshButtons.
    /// </summary>
    private void btEditTask_Click(object sender, EventArgs e) {
      btRefresh_Click(sender, e);
      if (btEditTask.Enabled && grTasks.CurrentRow != null) {
        if (int.TryParse(grTasks.CurrentRow.Cells[0].Value?.ToString(), out int id)) {
          using (TaskF taskF = new TaskF(dm, id, getTaskClass(grTasks.CurrentRow), sender != null && sender is ToolStripButton ? (sender as ToolStripButton).Tag != null : false)) {
            if (taskF.ShowDialog()==DialogResult.OK) {
              cMassTask t = taskF.GetTask();
              RefreshTasks(t?.id);
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds a cMassTask from a grid row: the id comes from cell 0, along with the type, name and
    /// data, and useDump is on. eicList is read from t_MassTasks for positive ids. Relay and
    /// threshold types also parse their data string into viewObj. Any failure returns null; a null
    /// here makes btConfirm_Click fail and enter its catch block.
    /// </summary>
    private cMassTask getTaskClass(DataGridViewRow row) {
      if (row == null) return null;
      try {
        if (int.TryParse(row.Cells["ftype"].Value.ToString(), out int tp)) {
          cMassTask t = new cMassTask() { id = int.Parse(row.Cells[0].Value?.ToString()), tp = (eTaskType)tp, name = row.Cells["fNameTask"].Value?.ToString(), data = row.Cells["fdata"].Value?.ToString(), useDump = true };
          if (t.id > 0) {
            t.eicList = dm.GetStringNE(string.Format("select listEIC from t_MassTasks where idTask={0}", t.id));
          }
          switch (t.tp) {
            case eTaskType.SetRelay:
            case eTaskType.GetRelay:
              t.viewObj = new ClientAPI.cApiDisconnectControl();
              break;
            case eTaskType.SetThreshold:
            case eTaskType.GetThreshold:
              t.viewObj = new ClientAPI.cApiLimiter();
              break;
          }
          if (t.viewObj!=null) t.viewObj.LoadFromString(t.data);
          return t;
        }
      } catch { }
      return null;
    }

    /// <summary>
    /// Opens a multi-select fider tree over all resource types (eType 0) with meters shown,
    /// preselecting the last added fider. Each selected id becomes one insert with idDCU -1. The
    /// NOT EXISTS guard skips triples the task already has, so picking the same meter twice adds it
    /// once. Errors are swallowed.
    /// </summary>
    private void btAddMeter_Click(object sender, EventArgs e) {
      if (grTasks.CurrentRow != null) {
        if (int.TryParse(grTasks.CurrentRow.Cells[0].Value?.ToString(), out int id)) {
          try {
            var ltp = new LoadTreeParams {
              dm = dm,
              eType = 0,
              showMeters = true,
              schetMode = "1,2,4",
              useCalcData = false,
              multiSelect = true,
              selectedFiders = MainVar.IdFiderLastMeterAdded > 0 ? MainVar.IdFiderLastMeterAdded.ToString() : ""
            };
            var frm = new TreeFidersSelect(ltp) { Icon = Properties.Resources.ConfIcon };
            TreeFidersSelect taskForm = frm;
            if (taskForm.ShowDialog(this) == DialogResult.OK) {
              int idDCU = -1;
              string[] IdFiders = taskForm.SelectedFiders.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
              List<string> sqls = new List<string>();
              foreach (string idF in IdFiders) {
                sqls.Add(string.Format("insert into t_MassFiders (idTask, idDCU, idF) select {0},{1},{2} where not exists (select 1 from t_MassFiders where idTask={3} and idDCU={4} and idF={5});", id, idDCU, idF, id, idDCU, idF));
              }
              dm.ExecSQL(sqls.ToArray());
              RefreshMeters(id);
            }
          } catch { }
        }
      }
    }

    /// <summary>
    /// Reloads first so the grant check uses fresh data. After a No-default confirmation, the meter
    /// rows are deleted before the task row in one batch. Both reloads follow: the first without a
    /// selection, then btRefresh_Click, which reselects the current row or clears the meters grid.
    /// </summary>
    private void btDelTask_Click(object sender, EventArgs e) {
      btRefresh_Click(sender, e);
      if (btDelTask.Enabled && grTasks.CurrentRow != null) {
        if (int.TryParse(grTasks.CurrentRow.Cells[0].Value?.ToString(), out int id)) {
          try {
            string msg = MainVar.ToLang(Config.Instance.activeLanguage, "Видалити поточне завдання?", "Delete selected task?", "Удалить задание?");
            if (MessageBox.Show(this, msg, Properties.CommonResource.cDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)!=DialogResult.Yes) return;
            List<string> sqls = new List<string>() {
              string.Format("delete from t_MassFiders where idTask={0};", id),
              string.Format("delete from t_MassTasks where idTask={0};", id)
            };
            dm.ExecSQL(sqls.ToArray());
            RefreshTasks();
            btRefresh_Click(sender, e);
          } catch { }
        }
      }
    }

    /// <summary>
    /// Rows to delete come from the selected rows, else from the rows of the selected cells without
    /// duplicates, else from the current row. Each row yields one delete keyed by the values in its
    /// first two cells. The meters grid reloads for the last task id parsed.
    /// </summary>
    private void btDelMeter_Click(object sender, EventArgs e) {
      if (grMeters.CurrentRow != null) {
        if (int.TryParse(grMeters.CurrentRow.Cells[0].Value?.ToString(), out int idTask)) {
          if (int.TryParse(grMeters.CurrentRow.Cells[1].Value?.ToString(), out int idFider)) {
            try {
              if (MessageBox.Show(this, Properties.CommonResource.btDisconnMeter+"?", Properties.CommonResource.cDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)!=DialogResult.Yes) return;
              List<DataGridViewRow> rows = new List<DataGridViewRow>();
              foreach (DataGridViewRow r in grMeters.SelectedRows) rows.Add(r);
              if (rows.Count==0) {
                foreach (DataGridViewCell c in grMeters.SelectedCells) {
                  if (!rows.Contains(grMeters.Rows[c.RowIndex])) rows.Add(grMeters.Rows[c.RowIndex]);
                }
              }
              if (rows.Count==0 && grMeters.CurrentRow!=null) rows.Add(grMeters.CurrentRow);
              if (rows.Count == 0) return;
              List<string> sqls = new List<string>();
              foreach (DataGridViewRow row in rows) {
                if (int.TryParse(row.Cells[0].Value?.ToString(), out idTask)) {
                  if (int.TryParse(row.Cells[1].Value?.ToString(), out idFider)) {
                    sqls.Add(string.Format("delete from t_MassFiders where idTask={0} and idF={1}", idTask, idFider));
                  }
                }
              }
              dm.ExecSQL(sqls.ToArray());
              RefreshMeters(idTask);
            } catch { }
          }
        }
      }
    }

    /// <summary>
    /// Reloads first, then acts only if confirmation is still enabled. traceRepeat is true only for
    /// a click on btConfirm while its Tag holds the int that refreshButtons sets in rerun mode.
    /// </summary>
    private void btConfirm_Click(object sender, EventArgs e) {
      btRefresh_Click(sender, e);
      if (btConfirm.Enabled && grTasks.CurrentRow != null) {
        if (int.TryParse(grTasks.CurrentRow.Cells[0].Value?.ToString(), out int idTask)) {
          string tName = grTasks.CurrentRow.Cells["fNameTask"].Value?.ToString();
          bool traceRepeat = sender == btConfirm && btConfirm.Tag is int;
          string msg = traceRepeat ?
            MainVar.ToLang(Config.Instance.activeLanguage, "Виконати повторно завдання\r\n" + tName + "?", "Run again the task\r\n" + tName + "?", "Запустить повторно задание\r\n" + tName + "?") :
            MainVar.ToLang(Config.Instance.activeLanguage, "Підтвердити та виконати поточне завдання\r\n" + tName + "?", "Confirm and run selected task\r\n" + tName + "?", "Подтвердить и запустить задание\r\n" + tName + "?");
          if (MessageBox.Show(this, msg, Properties.CommonResource.mConfirm, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)!=DialogResult.Yes) return;
          try {
            dm.ExecCommand(string.Format("UPDATE t_MassTasks set adminId={0}, dtConfirm={1},state={2} WHERE idTask={3}", MainVar.UserInfo.userId, MainVar.SqlNow(), (int)eTaskState.Confirmed, idTask));
            // A rerun also clears dtDone and info, and resets status, error and data on meter rows
            // that already reached a DCU (iddcu and idondcu set). ThreadFunc skips DCUs whose rows
            // still carry a status, so without this reset those DCUs would not be processed again.
            if (traceRepeat) {
              dm.ExecCommand(string.Format("UPDATE t_MassTasks set adminId={0}, dtConfirm={1},state={2}, dtDone=null, info=null WHERE idTask={3}", MainVar.UserInfo.userId, MainVar.SqlNow(), (int)eTaskState.Confirmed, idTask));
              dm.ExecCommand(string.Format("UPDATE t_MassFiders set status=null,error=null,data=null WHERE idTask={0} AND iddcu is not null AND idondcu is not null", idTask));
            } else {
              dm.ExecCommand(string.Format("UPDATE t_MassTasks set adminId={0}, dtConfirm={1},state={2} WHERE idTask={3}", MainVar.UserInfo.userId, MainVar.SqlNow(), (int)eTaskState.Confirmed, idTask));
            }
            // Reloads with this task selected, so getTaskClass below reads this task's row.
            RefreshTasks(idTask);
            //Запускаем процесс
            cMassTask t = getTaskClass(grTasks.CurrentRow);
            // The worker needs the database object, the logical names per DCU and the progress
            // callback before RunMassTask queues it.
            t.dm = dm;
            t.metersList = getMetersLogicalNames(idTask);
            t.updateProgressFunc = UpdateProgressGrid;
            RunMassTask(t);
          } catch (Exception ex) {
            // On a first run the task is put back to New, with the admin and confirm date cleared
            // and the error stored in info. A rerun keeps its state and only records the error.
            if (!traceRepeat)
              dm.ExecCommand(string.Format("UPDATE t_MassTasks set state={0}, adminId=null, dtConfirm=null, info='{1} {2}' WHERE idTask={3}", (int)eTaskState.New, Properties.CommonResource.cError, ex.Message.Replace("'", "''"), idTask));
            else
              dm.ExecCommand(string.Format("UPDATE t_MassTasks set info='{0} {1}' WHERE idTask={2}", Properties.CommonResource.cError, ex.Message.Replace("'", "''"), idTask));
            RefreshTasks(idTask);
            Err.ShowError(ex.Message);
          }
        }
      }
    }

    /// <summary>
    /// Returns each meter's 'LN' parameter grouped by DCU. Rows with a null DCU or a null LN are
    /// dropped. For example, rows (5,"A"), (5,"B") and (7,"C") give {5:["A","B"], 7:["C"]}. A
    /// failed query yields an empty dictionary.
    /// </summary>
    private Dictionary<int, List<string>> getMetersLogicalNames(int idTask) {
      List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
      var r = dm.SelectNE(string.Format("select f.iddcu, p.val from t_MassFiders f, t_schet m, t_schetparam p WHERE f.idTask={0} and m.idfiders = f.idf and p.idschet=m.idschet and p.paramname='LN'", idTask));
      if (r!=null) {
        while (r.Read()) {
          if (!(r[0] is DBNull) && !(r[1] is DBNull)) list.Add(new KeyValuePair<int, string>(Convert.ToInt32(r[0]), r[1].ToString()));
        }
        r.Close();
      }
      return list.GroupBy(x => x.Key).ToDictionary(g => g.Key, g => g.Select(v => v.Value).ToList());
    }

    //============MassOperations
    static List<cMassTask> tasksList = null;
    /// <summary>
    /// Also serializes writes to a task's dcuError from the parallel ProcessDCU calls.
    /// </summary>
    static object lockObj = new object();
    /// <summary>
    /// Id of the task whose completion the UI is waiting for, shown with the wait cursor. It is
    /// cleared when that task finishes or the user clicks another task.
    /// </summary>
    static int? refreshTaskId = default(int?);

    /// <summary>
    /// Only queues the task and starts taskTimer. The worker thread is created on a later tick, so
    /// a task is never started twice by this call.
    /// </summary>
    private void RunMassTask(cMassTask task) {
      lock (lockObj) {
        if (tasksList == null) tasksList = new List<cMassTask>();
        if (!tasksList.Contains(task)) tasksList.Add(task);
      }
      refreshTaskId = task.id;
      Cursor.Current = Cursors.WaitCursor;
      taskTimer.Start();
    }

    /// <summary>
    /// The timer stops itself while it works and always restarts at the end, even after an
    /// exception, so ticks do not overlap. A task whose thread has ended is marked done; if it is
    /// the followed task, the list reloads and the cursor resets. A task that is not done and has
    /// no thread gets one started. Done tasks are then removed from the list.
    /// </summary>
    private void taskTimer_Tick(object sender, EventArgs e) {
      try {
        if (tasksList==null) return;
        taskTimer.Stop();
        lock (lockObj) {
          foreach (cMassTask t in tasksList) {
            if (!t.done && t.thread != null && !t.thread.IsAlive) {
              t.done = true;
              t.thread = null;
              if (t.id==refreshTaskId) {
                RefreshTasks(refreshTaskId);
                refreshTaskId = null;
                Cursor.Current = Cursors.Default;
              }
            }
            if (!t.done && t.thread == null) {
              t.startDate = DateTime.Now;
              t.thread = createTaskThread(t);
            }
          }
          tasksList.RemoveAll(x => x.done);
        }
        // While a task is followed, the grid reloads on every sixth tick: timerCnt climbs 0 to 5
        // over five ticks, and the sixth reloads and resets it. With the 1000 ms interval, that is
        // about every six seconds.
        if (refreshTaskId!=null) { 
          if (timerCnt>=5) {
            timerCnt = 0;
            RefreshTasks(refreshTaskId);
            if (Cursor.Current!=Cursors.WaitCursor) Cursor.Current=Cursors.WaitCursor;
          } else {
            timerCnt++;
          }
        }
      } catch { }
      taskTimer.Start();
    }

    private int timerCnt = 0;

    /// <summary>
    /// One dedicated thread per task, running ThreadFunc with the task as its argument.
    /// </summary>
    private Thread createTaskThread(cMassTask t) {
      Thread thr = new Thread(ThreadFunc);
      thr.Start(t);
      return thr;
    }

    /// <summary>
    /// Runs on the worker thread. It marks the task InProcess, then requires a task type and a
    /// non-empty meters list; a missing one is recorded as DoneWithError with the message in info.
    /// Each DCU that needs work gets its own thread-pool ProcessDCU, and all of them are awaited.
    /// The final state is Done when no DCU reported an error and DoneWithError otherwise.
    /// </summary>
    private void ThreadFunc(object t) {
      if (t == null || !(t is cMassTask)) return;
      cMassTask task = (t as cMassTask);
      try {
        task.dm.ExecCommandNE(string.Format("Update t_MassTasks set state={0} where idTask={1}", (int)eTaskState.InProcess, task.id));
        if (task.tp == eTaskType.None) throw new Exception("Empty task type");
        if (task.metersList == null || task.metersList.Count<=0) throw new Exception("Empty meters list");
        List<System.Threading.Tasks.Task> tl = new List<System.Threading.Tasks.Task>();
        foreach (KeyValuePair<int, List<string>> meterList in task.metersList) {
          int dcuId = meterList.Key;
          int? idOnDCU = default(int?);
          // Only the first status/idondcu group of the DCU is read. Null status means process.
          // "error" with no idondcu is also processed. Any other status, such as "completed" or
          // "error" with an idondcu, skips the DCU. A stored idondcu is passed on so ProcessDCU
          // can reuse it.
          var r = task.dm.SelectNE(string.Format("select status,idondcu from t_MassFiders where idtask={0} and iddcu={1} group by status,idondcu", task.id, dcuId));
          if (r != null) {
            if (r.Read()) {
              if (!(r[0] is DBNull) && !(r[0].ToString() == "error" && r[1] is DBNull)) {
                r.Close();
                continue;
              }
              if (!(r[1] is DBNull) && int.TryParse(r[1].ToString(), out int i) ) idOnDCU = i;
            }
            r.Close();
          }
          // dcuId and idOnDCU are declared inside the loop body, so each lambda captures its own
          // DCU's values.
          System.Threading.Tasks.Task ft = System.Threading.Tasks.Task.Run( () => { ProcessDCU(task, dcuId, idOnDCU, Config.Instance.UseLogDetail);});
          tl.Add(ft);
        }
        // ProcessDCU records its failures in task.dcuError rather than throwing, so this wait
        // normally ends once every DCU has been tried.
        System.Threading.Tasks.Task.WaitAll(tl.ToArray());
        List<string> sqls = new List<string>();
        string dcuErr = "";
        if (task.dcuError!=null) { 
          // Every failed DCU gets all its meter rows set to 'error' with error and data cleared,
          // plus one line such as "Error on DCU 5: <message>" in the task's info.
          foreach (var i in task.dcuError) {
            dcuErr += string.Format("Error on DCU {0}: {1}\r\n", i.Key, i.Value);
            sqls.Add(string.Format("Update t_MassFiders set status='error', error=null, data=null where idTask={0} and idDCU={1}", task.id, i.Key));
          }
        }
        sqls.Add(string.Format("Update t_MassTasks set dtDone={0},state={1}, info={2} where idTask={3}", MainVar.SqlNow(), task.dcuError==null ? (int)eTaskState.Done : (int)eTaskState.DoneWithError, dcuErr=="" ? "null" : "'" + dcuErr.Replace("'", "''") + "'", task.id));
        task.dm.ExecSQL(sqls.ToArray());
      } catch (Exception ex) {
        task.dm.ExecCommandNE(string.Format("Update t_MassTasks set dtDone={0}, state={1}, info='{2} {3}' where idTask={4}", MainVar.SqlNow(), (int)eTaskState.DoneWithError, Properties.CommonResource.cError1, ex.Message.Replace("'", "''"), task.id));
      }
      // The reload is posted to the UI thread, and only while the grid still has a window handle.
      if (grTasks.IsHandleCreated) grTasks.BeginInvoke(new Action(() => { RefreshTasks(task.id); }));
    }

    /// <summary>
    /// Callback handed to ClientAPI. It stores the DCU-side task id on every meter row of that DCU,
    /// where ThreadFunc reads it back on a later run.
    /// </summary>
    private void UpdateTaskIdOnDCU(cMassTask task, int idDcu, int idTaskOnDcu) {
      if (task?.dm!=null) task.dm.ExecCommand(string.Format("Update t_MassFiders set idOnDCU={0} where idTask={1} and idDCU={2}", idTaskOnDcu, task.id, idDcu));
    }

    /// <summary>
    /// Runs on a thread-pool thread for one DCU. With detailed logging on, it writes to
    /// .\log\MassTask_&lt;task&gt;_DCU_&lt;dcu&gt;.log. It reads the DCU's host, port, read time
    /// and password, and connects with the stored password or a built-in default. It then sends the
    /// task's request for the DCU's logical names and writes one update per returned meter. Any
    /// exception becomes this DCU's entry in task.dcuError.
    /// </summary>
    private void ProcessDCU(cMassTask task, int dcuId, int? idOnDCU, bool useLog) {
      ecLogger log = null;
      if (useLog) log = new ecLogger(".\\log", string.Format("MassTask_{0}_DCU_{1}.log", task.id, dcuId), MsgType.TRACE, IntPtr.Zero, null);
      try {
        List<string> lns = task.metersList[dcuId];
        string host = null, passw = null;
        int port = 0, wait = 0;
        var r = task.dm.SelectNE(string.Format("select ipadres,ipport,readtm,passw from t_portdescr d, t_ports p, t_schet m where d.idfiders={0} and p.idports=d.idports and m.idfiders=d.idfiders", dcuId));
        // Only the first port row is used. An empty result leaves host empty, which the next check
        // turns into an error.
        if (r==null) throw new Exception(string.Format("Port is not found for DCU={0}", dcuId));
        if (r.Read()) {
          host = r[0].ToString();
          port = Convert.ToInt32(r[1]);
          wait = Convert.ToInt32(r[2]);
          passw = r[3] is DBNull ? null : r[3].ToString();
        }
        r.Close();

        if (string.IsNullOrEmpty(host) || port <= 0) throw new Exception(string.Format("DCU IP address or port is not defined (for DCU={0})", dcuId));
        ClientAPI apiClient = new ClientAPI(string.Format("https://{0}:{1}", host, port), task.useDump, wait, log);
        if (!apiClient.GetToken(string.IsNullOrEmpty(passw) ? string.Format("{0};{0}", "admin") : passw, out string token)) throw new Exception("Connect error: " + token);
        // The "ApiWaitTimeoutSec" configuration value, when it parses as an integer, overrides the
        // client's total wait.
        var s = MainVar.GetConfigValue("ApiWaitTimeoutSec", apiClient.TotalWaitSec);
        if (s != null && int.TryParse(s.ToString(), out int waitTimeout)) apiClient.TotalWaitSec = waitTimeout;
        List<string> sqls = new List<string>();
        switch (task.tp) {
          case eTaskType.SetRelay:
          case eTaskType.GetRelay:
            List<ClientAPI.cApiDisconnectControl> dcs = null;
            if (task.tp == eTaskType.GetRelay) {
              dcs = apiClient.GetRelayState(lns, UpdateTaskIdOnDCU, task, dcuId, idOnDCU);
            } else
              dcs = apiClient.SetRelayState(task.viewObj as ClientAPI.cApiDisconnectControl, lns, UpdateTaskIdOnDCU, task, dcuId, idOnDCU);
            // A null reply writes nothing, so the meter rows keep their previous state.
            if (dcs == null) break;
            foreach (var dc in dcs) {
              string state = string.IsNullOrEmpty(dc.state) ? "null" : "'" + dc.state.Replace("'", "''") + "'";
              string error = string.IsNullOrEmpty(dc.error) ? "null" : "'" + dc.error.Replace("'", "''") + "'";
              string data = dc.GetDataString();
              data = string.IsNullOrEmpty(data) ? "null" : "'" + data.Replace("'", "''") + "'";
              // The reply identifies meters by logical name, so each name is mapped back to its
              // fider through the 'LN' meter parameter. Names without a match are skipped.
              int idFider = dm.GetNumberNE("select m.idfiders from t_schetparam p, t_schet m where p.paramname='LN' and p.val='" + dc.ln?.Replace("'", "''") + "' and m.idschet=p.idschet");
              if (idFider > 0) {
                sqls.Add(string.Format("update t_MassFiders set status={0}, error={1}, data={2} where idTask={3} and idF={4}", state, error, data, task.id, idFider));
              }
            }
            break;
          case eTaskType.SetThreshold:
          case eTaskType.GetThreshold:
            List<ClientAPI.cApiLimiter> limits = null;
            if (task.tp == eTaskType.GetThreshold) {
              limits = apiClient.GetLimiter(lns, UpdateTaskIdOnDCU, task, dcuId);
            } else
              limits = apiClient.SetLimiter(task.viewObj as ClientAPI.cApiLimiter, lns, UpdateTaskIdOnDCU, task, dcuId);
            if (limits == null) break;
            // One timestamp is shared by every threshold row written in this batch.
            DateTime dtNow = DateTime.Now;
            foreach (var lim in limits) {
              string state = string.IsNullOrEmpty(lim.state) ? "null" : "'" + lim.state.Replace("'", "''") + "'";
              string error = string.IsNullOrEmpty(lim.error) ? "null" : "'" + lim.error.Replace("'", "''") + "'";
              string data = lim.GetDataString();
              data = string.IsNullOrEmpty(data) ? "null" : "'" + data.Replace("'", "''") + "'";
              int idFider = dm.GetNumberNE("select m.idfiders from t_schetparam p, t_schet m where p.paramname='LN' and p.val='" + lim.ln?.Replace("'", "''") + "' and m.idschet=p.idschet");
              if (idFider > 0) {
                sqls.Add(string.Format("update t_MassFiders set status={0}, error={1}, data={2} where idTask={3} and idF={4}", state, error, data, task.id, idFider));
                // For a completed threshold, the limit is recorded as a 'Threshold' parameter on
                // the fider's FIDER or CALCDATA tree node. Get tasks take the value from the reply
                // and Set tasks from the requested value. On PG a conflicting row is ignored.
                if (lim.state=="completed") {
                  int idNode = dm.GetNumberNE(string.Format("select idnode from t_conftree where typedenom in ('FIDER','CALCDATA') and objref={0}", idFider));
                  if (idNode > 0) {
                    int? threshold_normal = task.tp == eTaskType.GetThreshold ? lim.threshold_normal : (task.viewObj as ClientAPI.cApiLimiter)?.threshold_normal;
                    if (threshold_normal != null)
                      sqls.Add(string.Format("insert into t_nodeparam (idnode,paramdenom,paramval,dateval,iduser) values ({0},'Threshold','{1}',{2},{3}){4}", 
                               idNode, threshold_normal, MainVar.DateToDateTimeFormat(dtNow), MainVar.UserInfo.userId,
                               MainVar.cDB_TYPE=="PG" ? " ON CONFLICT DO NOTHING" : ""));
                  }
                }
              }
            }
            break;
          default:
            // An unknown type is recorded as this DCU's error through the catch below.
            throw new Exception(string.Format("Unknown task type {0}", task.tp));
        }
        // The batch is written through the task's database object, or MainVar.localDM when the
        // task has none.
        if (task.dm != null)
          task.dm.ExecSQL(sqls.ToArray());
        else
          MainVar.localDM.ExecSQL(sqls.ToArray());
      } catch (Exception ex) {
        lock(lockObj) {
          if (task.dcuError == null) task.dcuError = new Dictionary<int, string>();
          // Only the first error per DCU is kept, with the inner exception's message appended.
          if (!task.dcuError.ContainsKey(dcuId)) task.dcuError.Add(dcuId, ex.Message + " " + ex.InnerException?.Message);
          log?.ToLogError(string.Format("ProcessDCU exception: taskId={0} dcuId={1} {2}", task.id, dcuId, ex.Message));
        }
      }
    }

    /// <summary>
    /// Reloads tasks with the current one reselected. With no current row, the meters grid is also
    /// cleared.
    /// </summary>
    private void btRefresh_Click(object sender, EventArgs e) {
      int? idTask = grTasks.CurrentRow != null ? Convert.ToInt32(grTasks.CurrentRow.Cells[0].Value.ToString()) : default(int?);
      RefreshTasks(idTask);
      if (idTask == null) RefreshMeters();
    }

    /// <summary>
    /// The relay column is rendered from the meter's hidden data according to the current task's
    /// type, since the meters grid always belongs to the current task. GetRelay shows ON/OFF,
    /// SetRelay shows the change, and GetThreshold shows the limiter text, each green for connected
    /// and pink for disconnected. SetThreshold keeps the raw value, and unknown types show "?".
    /// Formatting errors are swallowed and leave the raw value.
    /// </summary>
    private void grMeters_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
      if (e.RowIndex>=0 && e.ColumnIndex==mRelayStateIdx) {
        try {
          if (int.TryParse(grTasks.CurrentRow?.Cells["ftype"].Value.ToString(), out int tp)) {
            ClientAPI.cApiObj controller = null;
            switch ((eTaskType)tp) {
              case eTaskType.SetRelay:
              case eTaskType.GetRelay:
                controller = new ClientAPI.cApiDisconnectControl();
                break;
              case eTaskType.SetThreshold:
              case eTaskType.GetThreshold:
                controller = new ClientAPI.cApiLimiter();
                break;
            }
            if (controller!=null) { 
              controller.LoadFromString(grMeters.Rows[e.RowIndex].Cells[mDataIdx].Value?.ToString());
              if (controller is ClientAPI.cApiDisconnectControl) {
                var dc = controller as ClientAPI.cApiDisconnectControl;
                if (tp == (int)eTaskType.GetRelay) {
                  e.Value = relayStateToStr(dc);
                  if (dc.output_state == "connected") e.CellStyle.BackColor = Color.LightGreen; else if (dc.output_state == "disconnected") e.CellStyle.BackColor = Color.LightPink;
                } else if (tp == (int)eTaskType.SetRelay) {
                  e.Value = relayStateToStr(dc, true);
                  if (dc.output_state == "connected") e.CellStyle.BackColor = Color.LightGreen; else if (dc.output_state == "disconnected") e.CellStyle.BackColor = Color.LightPink;
                } else
                  e.Value = "?";
              } else if (controller is ClientAPI.cApiLimiter) {
                var dc = controller as ClientAPI.cApiLimiter;
                if (tp == (int)eTaskType.GetThreshold) {
                  e.Value = limiterStateToStr(dc);
                  if (dc.output_state == "connected") e.CellStyle.BackColor = Color.LightGreen; else if (dc.output_state == "disconnected") e.CellStyle.BackColor = Color.LightPink;
                }
              }
            } else
              e.Value = "?";
          } else
            e.Value = "?";
        } catch { }
      } else if (e.RowIndex >= 0 && e.ColumnIndex == mStatusIdx) {
        // The state column takes its colour from the hidden status column: completed is green,
        // error coral, finished with error pink and excluded grey. Its text comes from
        // statusToStr.
        var o = grMeters.Rows[e.RowIndex].Cells[mStatusIdx2].Value;
        if (o!=null && o.ToString() == "completed") e.CellStyle.BackColor = Color.LightGreen; else
        if (o!=null && o.ToString() == "error") e.CellStyle.BackColor = Color.LightCoral; else
        if (o!=null && o.ToString() == "finished with error") e.CellStyle.BackColor = Color.LightPink; else
        if (o!=null && o.ToString() == "excluded") e.CellStyle.BackColor = Color.LightGray;
        e.Value = statusToStr(o);
      }
    }

    /// <summary>
    /// Plain mode maps connected to "ON" and disconnected to "OFF", and any other state to null.
    /// Set mode appends the transition: before "disconnected" and now "connected" gives "ON (OFF
    /// -&gt; ON)", and an unknown previous state gives "ON ( -&gt; ON)".
    /// </summary>
    private string relayStateToStr(ClientAPI.cApiDisconnectControl dc, bool isSet = false) {
      if (dc == null) return null;
      if (!isSet) {
        if (dc.output_state == "connected") return "ON"; else if (dc.output_state == "disconnected") return "OFF";
      } else {
        string res = relayStateToStr(dc);
        if (string.IsNullOrEmpty(res)) return null;
        string before = "";
        if (dc.before_output_state == "connected") before = "ON"; else if (dc.before_output_state == "disconnected") before = "OFF";
        return res + " (" + before + " -> " + res + ")";
      }
      return null;
    }

    /// <summary>
    /// Returns text only for a "completed" limiter, in any case. For example, threshold_active 5000
    /// and connected give "&lt;limit label&gt;=5000W &lt;relay label&gt;=ON".
    /// </summary>
    private string limiterStateToStr(ClientAPI.cApiLimiter lim, bool isSet=false) {
      if (lim == null) return null;
      if (lim.state.ToLower() == "completed") {
        string r = "";
        if (lim.output_state == "connected") r = "ON"; else if (lim.output_state == "disconnected") r = "OFF";
        return string.Format("{0}={1}W {2}={3}", Properties.CommonResource.cLimit, lim.threshold_active, Properties.CommonResource.txtRelayState, r);
      }
      return null;
    }

    /// <summary>
    /// The type cell shows its description. The state cell shows its description and colours the
    /// whole row: green for Done, coral for DoneWithError and yellow for InProcess.
    /// </summary>
    private void grTasks_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
      if (e.RowIndex>=0) { 
        if (e.ColumnIndex == taskTypeIdx) {
          e.Value = taskTypeToStr(grTasks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        } else if (e.ColumnIndex == taskStateIdx) {
          if (int.TryParse(grTasks.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), out int state)) {
            eTaskState ts = (eTaskState)state;
            e.Value = taskStateToStr(ts);
            if (ts == eTaskState.Done)
              grTasks.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
            else if (ts == eTaskState.DoneWithError)
              grTasks.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightCoral;
            else if (ts == eTaskState.InProcess)
              grTasks.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightYellow;
          }
        }
      }
    }

    /// <summary>
    /// Progress callback from the task, marshalled to the UI thread. It averages the progress of
    /// all tasksList entries with this id and writes it with two decimals into the proc column. For
    /// example, entries at 40 and 60 show "50.00".
    /// </summary>
    private void UpdateProgressGrid(cMassTask task) {
      if (grTasks.InvokeRequired) {
        grTasks.BeginInvoke(new Action(() => { UpdateProgressGrid(task); }));
        return;
      }
      foreach (DataGridViewRow row in grTasks.Rows) {
        if ((int)row.Cells[0].Value == task.id) {
          var tk = tasksList?.FindAll(x => x.id == task.id);
          if (tk == null) break;
          int cnt = tk.Count;
          int proc = tk.Sum(x => x.progress);
          row.Cells[taskProcIdx].Value = ((double)proc / cnt).ToString("F2");
          grTasks.Refresh();
          break;
        }
      }
    }
    #region Descriptions
    /// <summary>
    /// Accepts the enum itself or any value whose text parses as an integer. Null, unparsable
    /// values and values without a description give "".
    /// </summary>
    private string taskTypeToStr(object ttype) {
      if (ttype == null) return "";
      if (ttype is eTaskType) {
        eTaskType t = (eTaskType)ttype;
        if (taskTypeDescr.ContainsKey(t)) return taskTypeDescr[t];
      } else {
        if (int.TryParse(ttype.ToString(), out int i)) {
          eTaskType t = (eTaskType)i;
          if (taskTypeDescr.ContainsKey(t)) return taskTypeDescr[t];
        }
      }
      return "";
    }

    private string taskStateToStr(object tstate) {
      if (tstate == null) return "";
      if (tstate is eTaskState) {
        eTaskState t = (eTaskState)tstate;
        if (taskStateDescr.ContainsKey(t)) return taskStateDescr[t];
      } else {
        if (int.TryParse(tstate.ToString(), out int i)) {
          eTaskState t = (eTaskState)i;
          if (taskStateDescr.ContainsKey(t)) return taskStateDescr[t];
        }
      }
      return "";
    }
    #endregion Descriptions

    /// <summary>
    /// Case-insensitive mapping of the four known statuses to localized text. Other values pass
    /// through unchanged and null stays null.
    /// </summary>
    private string statusToStr(object val) {
      if (val == null) return null;
      switch (val.ToString().ToLower()) {
        case "completed": return MainVar.ToLang(Config.Instance.activeLanguage, "Завершено", "Completed", "Завершено");
        case "excluded": return MainVar.ToLang(Config.Instance.activeLanguage, "Вилучений", "Excluded", "Исключен");
        case "error": return MainVar.ToLang(Config.Instance.activeLanguage, "Помилка", "Error", "Ошибка");
        case "finished with error": return MainVar.ToLang(Config.Instance.activeLanguage, "Завершено з помилкою", "Finished with error", "Завершено с ошибкой");
        default: return val.ToString();
      }
    }

    /// <summary>
    /// Saves the size and location that Load restores when they pass its range check.
    /// </summary>
    private void MassOperationsF_FormClosing(object sender, FormClosingEventArgs e) {
      Config.Instance.wSizeMass = this.Size;
      Config.Instance.wPointMass = this.Location;
      Config.Instance.Save();
    }

    /// <summary>
    /// Exports to the office table editor. The task grid's header goes in row 1 with its data from
    /// row 2, but only the current task row is written. The meters grid's header goes in row 4 with
    /// its data from row 5. Only visible columns are exported, in index order, using their
    /// formatted values. On an "ots" template, empty cells are written as empty strings.
    /// </summary>
    private void btExcel_Click(object sender, EventArgs e) {
      if (grTasks.CurrentRow == null) return;
      bool expAll = false;
      bool useDisplayIndex = false;
      ATableDocument ex = Office.ATableDocument.GetInstance();
      try {
        if (ex == null) { Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mTableEditorErr); return; }
        ex.Create();
        for (int i=0; i<=1; i++) { 
          DataGridView grid = i==0 ? grTasks : grMeters;
          int columnCount = grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible);
          int rowCount = expAll && grid.Rows == null ? 0 : grid.Rows.Cast<DataGridViewRow>().Count(c => c.Visible);
          var columns = grid.Columns.OfType<DataGridViewColumn>().OrderBy(x => useDisplayIndex ? x.DisplayIndex : x.Index);
          if (!expAll) {
            int cIdx = 1;
            int rIdx = i==0 ? 1 : 4;
            foreach (DataGridViewColumn col in columns) {
              if (col.Visible) {
                ex.SetCellTextFormat(rIdx, cIdx);
                ex.SetCellValue(rIdx, cIdx, col.HeaderText);
                cIdx++;
              }
            }
          }
          int r = 1;
          int c = i==0 ? 2 : 5;
          object[,] values = new object[rowCount, columnCount];
          int rc = 0;
          foreach (DataGridViewRow row in grid.Rows) {
            if (i==0 && row!=grid.CurrentRow) continue;
            if (expAll || row.Visible) {
              int cc = 0;
              foreach (DataGridViewColumn col in columns) {
                try {
                  if (col.Visible) {
                    string val = expAll ? row.Cells[col.Index].Value?.ToString() : (grid[col.Index, row.Index].Value != null ? grid[col.Index, row.Index].FormattedValue.ToString() : "");
                    values[rc, cc] = val;
                    if (ex.GetDefaultTemplateExt() == "ots" && values[rc, cc] == null)
                      values[rc, cc] = string.Empty;
                    cc++;
                  }
                } catch (Exception) { }
              }
              rc++;
            }
          }
          // SetRangeValue receives the start row, start column, end row and end column.
          ex.SetRangeValue(c, r, c + rowCount - 1, r + columnCount - 1, values);
        }
        if (ex != null) {
          ex.Show();
          ex.Release();
        }
      } catch (Exception ex_) {
        MessageBox.Show(string.Format("{0}: {1}", Properties.CommonResource.cError, ex_.Message), Properties.CommonResource.cError);
      }
    }

    /// <summary>
    /// Offers "create from unfinished EICs" only for a current task with at least one meter whose
    /// status is error, finished with error or excluded, compared case-insensitively.
    /// </summary>
    private void taskMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
      bool haveErrors = false;
      foreach (DataGridViewRow r in grMeters.Rows) {
        if (!(r.Cells["fState2"].Value is DBNull) && 
             (r.Cells["fState2"].Value?.ToString().ToLower() == "error" ||
              r.Cells["fState2"].Value?.ToString().ToLower() == "finished with error" ||
              r.Cells["fState2"].Value?.ToString().ToLower() == "excluded")) {
          haveErrors = true;
          break;
        }
      }
      mnCreateTaskByPart.Enabled = grTasks.CurrentRow!=null && haveErrors;
    }

    /// <summary>
    /// Opens TaskF for a new task (id -1) seeded with the current task's data and flagged by the
    /// last argument. On OK the list reloads with the created task selected.
    /// </summary>
    private void mnCreateTaskByPart_Click(object sender, EventArgs e) {
      using (TaskF taskF = new TaskF(dm, -1, getTaskClass(grTasks.CurrentRow), false, true)) {
        if (taskF.ShowDialog() == DialogResult.OK) {
          cMassTask t = taskF.GetTask();
          RefreshTasks(t?.id);
        }
      }
    }

    /// <summary>
    /// Each tick recomputes the toolbar from the current rows; the designer sets a 200 ms interval.
    /// </summary>
    private void refreshTimer_Tick(object sender, EventArgs e) {
      refreshButtons();
    }
  }
}

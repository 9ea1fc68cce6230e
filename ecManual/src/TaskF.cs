/*
 * Drives a modal form that creates, edits, views or copies a bulk task over a list of EIC codes.
 * The constructor derives the mode flags. The Load handler fills the type list and copies an
 * existing task into the controls. Every input's change event ends in checkOk, which enables the
 * OK button only when the inputs are complete and no unignored error is shown. On OK, checkFields
 * normalises the EIC list and GetTask builds the payload. The t_MassTasks row statement is
 * followed by the t_MassFiders statements from getMetersListSql, and the batch goes to dm.ExecSQL.
 * tType (set by the type combo) and idTask (possibly taken from a sequence) are shared between
 * these steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using static ARM.ClientAPI;
using System.Data;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{

    public partial class TaskF : KryptonForm
    {
        /// <summary>
        /// Set only by cbType_SelectedIndexChanged and written into the type column of both SQL
        /// statements; GetTask derives task.tp separately from the same combo index.
        /// </summary>
        eTaskType tType;
        /// <summary>
        /// Null means a brand-new task; when given, GetTask reuses and overwrites this same
        /// instance instead of creating one.
        /// </summary>
        cMassTask task = null; 
        DM dm = null;
        /// <summary>
        /// A positive value marks an existing task; btnOK_Click replaces a non-positive value with
        /// the next value of seq_idTask_t_MassTasks before inserting.
        /// </summary>
        int idTask;
        /// <summary>
        /// Stays false while TaskF_Load sets controls programmatically, so the change handlers that
        /// fire meanwhile cannot enable the OK button.
        /// </summary>
        bool loaded = false;
        bool isEdit = false;
        bool isView = false;
        /// <summary>
        /// When true, an existing task is used as a template for a new task that holds only its
        /// not-completed EIC codes.
        /// </summary>
        bool createNewByNotProcessing = false;

        /// <summary>
        /// Leaves dm and task null, so TaskF_Load takes the create branch.
        /// </summary>
        public TaskF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mode derivation: _idTask=0 with _isView=true gives isEdit=false and isView=false, so
        /// view mode needs a positive id.
        /// </summary>
        public TaskF(DM _dm, int _idTask, cMassTask _task, bool _isView = false, bool _createNewByNotProcessing = false)
        {
            InitializeComponent();
            dm = _dm;
            gbSetRelay.Visible = false;
            gbSetLimit.Visible = false;
            task = _task;
            idTask = _idTask;
            isEdit = _idTask > 0;
            isView = isEdit && _isView;
            createNewByNotProcessing = _createNewByNotProcessing;
        }

        void SetLang()
        {
            this.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Масове завдання", "Bulk operation", "Массовое задание");
            lType.Text = Properties.CommonResource.lblScriptFunc;
            lName.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Назва завдання", "Task name", "Название задания");
            lEic.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Список EIC кодів\r\nточок обліку", "List of EIC codes\r\nof accounting points", "Список EIC кодов\r\nточек учета");
            cbIgnoreErr.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Ігнорувати попередження", "Ignore warnings", "Игнорировать предупреждение");
            cbUseLinkMeters.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Використати лічильники які ще не опитувались", "Use meters that have not yet been polled", "Использовать счетчики, которые еще не опрашивались");


            gbSetRelay.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Встановити реле", "Set relay", "Установить реле");
            lRelayMode.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Режим керування реле", "Relay control mode", "Режим управления реле");
            lOff.Text = MainVar.ToLang(Config.Instance.activeLanguage, "ВИМКНЕНО", "OFF", "ОТКЛЮЧЕНО");
            lOn.Text = MainVar.ToLang(Config.Instance.activeLanguage, "УВІМКНЕНО", "ON", "ВКЛЮЧЕНО");

            gbSetLimit.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Налаштування ліміту", "Set threshold", "Установить лимит");
            lObis.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Моніторити значення", "Monitor value", "Мониторить значение");
            lMin1.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Мін. тривалість перевищення порогу (сек)", "Min duration of upper threshold (sec)", "Мин. продолжительность превышения порога (сек)");
            lMin2.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Мін. тривалість нижче порогу (сек)", "Min duration of under threshold (sec)", "Мин. продолжительность ниже порога (сек)");
            lThreshold.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Поріг (Вт)", "Threshold (W)", "Порог (Вт)");
            // Copies the already translated text so both relay-mode labels always read the same.
            lModeR.Text = lRelayMode.Text;

            btnOK.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Створити", "Create", "Создать");
            btnCancel.Text = ARM.Properties.CommonResource.btCancel2;
        }

        /// <summary>
        /// SetLang runs first because the mode suffixes below are appended to this.Text, and
        /// fillTypes must run before cbType.SelectedIndex is assigned or that index would be out of
        /// range.
        /// </summary>
        private void TaskF_Load(object sender, EventArgs e)
        {
            SetLang();
            fillTypes();

            if (task != null)
            {
                if (createNewByNotProcessing)
                {
                    this.Text += " (" + MainVar.ToLang(Config.Instance.activeLanguage, "cтворення (по необробленим точках)", "сreation (from unprocessed points)", "cоздание (по необработанным точкам)") + ")";
                    // Generated name is the current time plus " (from <old task name>)"; the old
                    // task's name is not reused as is.
                    edName.Text = "Task " + DateTime.Now.ToString("yyyy-dd-MM HH:mm") + " (from " + task.name + ")";
                }
                else if (isView)
                {
                    this.Text += " (" + MainVar.ToLang(Config.Instance.activeLanguage, "Перегляд", "View", "Просмотр") + ")";
                    btnCancel.Text = ARM.Properties.CommonResource.btnClose;
                }
                else if (isEdit)
                {
                    this.Text += " (" + Properties.CommonResource.cfEdit + ")";
                }

                // Every mode that works on an existing row says Save, while copy mode keeps the
                // Create caption from SetLang.
                if (!createNewByNotProcessing) btnOK.Text = Properties.CommonResource.btSave;
                btnOK.Enabled = false;
                if (!createNewByNotProcessing && idTask > 0) edId.Text = task.id.ToString();

                // Treats the enum value as the combo index; this assignment fires
                // cbType_SelectedIndexChanged, which sets tType and shows the matching group box
                // while loaded is still false.
                cbType.SelectedIndex = (int)task.tp;
                if (createNewByNotProcessing)
                {
                    // Copy mode takes its EIC list from the database rows of the old task rather
                    // than from task.eicList.
                    edEicList.Text = getNotProcessedEicList(task.id);
                }
                else
                {
                    edName.Text = task.name;
                    edEicList.Text = task.eicList;
                }

                switch (task.tp)
                {
                    case eTaskType.SetRelay:
                        if (task.viewObj is ClientAPI.cApiDisconnectControl obj1)
                        {
                            // A null output_state makes the first comparison false and the second
                            // true, so rbOff ends up checked.
                            rbOn.Checked = obj1.output_state?.ToLower() == "connected";
                            rbOff.Checked = obj1.output_state?.ToLower() != "connected";
                            // control_mode is parsed as the combo index, matching the items "0" to
                            // "7"; a non-numeric value would make int.Parse throw.
                            if (!string.IsNullOrEmpty(obj1.control_mode))
                                cbRelayModeSet.SelectedIndex = int.Parse(obj1.control_mode);
                        }
                        break;
                    case eTaskType.SetThreshold:
                        if (task.viewObj is ClientAPI.cApiLimiter obj2)
                        {
                            // Forced to the only entry so a loaded limiter always shows its
                            // monitored value selected.
                            cbObis.SelectedIndex = 0;
                            // Each null field leaves the designer default in place (180 s, 180 s,
                            // 18400 W).
                            if (obj2.min_over_threshold_duration != null) overDur.Value = obj2.min_over_threshold_duration.Value;
                            if (obj2.min_under_threshold_duration != null) underDur.Value = obj2.min_under_threshold_duration.Value;
                            if (obj2.threshold_normal != null) threshold.Value = obj2.threshold_normal.Value;
                            if (!string.IsNullOrEmpty(obj2.control_mode))
                                cbRelayMode.SelectedIndex = int.Parse(obj2.control_mode);
                        }
                        break;
                }
            }
            else
            {
                this.Text += " (" + MainVar.ToLang(Config.Instance.activeLanguage, "Створення", "Create", "Создание") + ")";
                edName.Text = "Task " + DateTime.Now.ToString("yyyy-dd-MM HH:mm");
            }

            // From here on, any control change can enable the OK button through checkOk.
            loaded = true;
        }

        /// <summary>
        /// Returns the old task's codes whose status is null or differs from completed, so a copy
        /// retries only those points.
        /// </summary>
        string getNotProcessedEicList(int oldTaskId)
        {
            return dm.GetStrObjectList($"select eiccode from t_MassFiders where idtask={oldTaskId} and (status is null or status!='{MassTaskWorker.cStatusFid.completed}')");
        }

        /// <summary>
        /// Example: a name of "   " trims to length 0 and disables OK; an error shown on edEicList
        /// also disables it unless cbIgnoreErr is checked.
        /// </summary>
        void checkOk()
        {
            if (isView) { btnOK.Enabled = false; return; }//звказка викликається при зміні загальних елементів керування, тому при перегляді примусово роблю кнопку неактивною

            btnOK.Enabled = loaded && cbType.SelectedIndex >= 0 && edName.Text.Trim().Length > 0 && edEicList.Text.Trim().Length > 0 && 
                (string.IsNullOrEmpty(errorProv.GetError(edEicList)) || cbIgnoreErr.Checked);
            // The limit group adds one more requirement: a monitored value must be selected.
            if (btnOK.Enabled && gbSetLimit.Visible)
            {
                btnOK.Enabled = cbObis.SelectedIndex >= 0;
            }
        }

        /// <summary>
        /// GetTask and cbType_SelectedIndexChanged cast the combo index straight to eTaskType, so
        /// the items must stay in the order of the enum values.
        /// </summary>
        void fillTypes()
        {
            cbType.Items.Clear();
            cbType.Items.AddRange(EnumExt.GetEnumDescriptions<eTaskType>().ToArray());
        }

        public cMassTask GetTask()
        {//повертає  завдання яке можна добавити/зберегти Чи виконати
            // Fields are overwritten on the instance passed to the constructor, so the caller's
            // object reflects the form after this call.
            if (task == null) task = new cMassTask();
            task.name = edName.Text.Trim();
            if (cbType.SelectedIndex >= 0)
                task.tp = (eTaskType)cbType.SelectedIndex;
            else
                task.tp = eTaskType.None;
            task.id = idTask;
            task.updateProgressFunc = null;

            cApiObj obj = null;
            switch (task.tp)
            {
                // Get and Set variants share one payload built from the relay controls; if neither
                // radio button is checked, output_state stays unset.
                case eTaskType.SetRelay:
                case eTaskType.GetRelay:
                    cApiDisconnectControl obj1 = new cApiDisconnectControl();
                    if (cbRelayModeSet.SelectedIndex >= 0) obj1.control_mode = cbRelayModeSet.SelectedIndex.ToString();
                    if (rbOn.Checked)
                        obj1.output_state = "connected";
                    else if (rbOff.Checked)
                        obj1.output_state = "disconnected";
                    obj = obj1;
                    break;
                case eTaskType.SetThreshold:
                case eTaskType.GetThreshold:
                    cApiLimiter obj2 = new cApiLimiter();
                    // Only index 0 maps to an OBIS object, whose logical name matches the
                    // "15.24.0" shown in the combo text; no selection leaves monitored_value
                    // unset.
                    if (cbObis.SelectedIndex == 0)
                        obj2.monitored_value = new cApiObis { class_id = "5", logical_name = "1.0.15.24.0.255", attribute_index = "2" };
                    // The designer limits these fields to 0..100000, so the decimal-to-int casts
                    // cannot overflow.
                    obj2.min_over_threshold_duration = (int)overDur.Value;
                    obj2.min_under_threshold_duration = (int)underDur.Value;
                    obj2.threshold_normal = (int)threshold.Value;
                    if (cbRelayMode.SelectedIndex >= 0) obj2.control_mode = cbRelayMode.SelectedIndex.ToString();
                    obj = obj2;
                    break;
            }
            // Task types without a case above leave viewObj and data null, which btnOK_Click then
            // writes as SQL null.
            task.viewObj = obj;
            task.data = task.viewObj?.GetDataString();
            return task;
        }

        /// <summary>
        /// Rejects lists shorter than 5 characters, then rewrites the text in a canonical form,
        /// e.g. "A1;B2\r\nC3" becomes "A1, B2, C3".
        /// </summary>
        bool checkFields()
        {
            errorProv.Clear();
            if (edEicList.Text.Length < 5)
            {
                errorProv.SetError(edEicList, MainVar.ToLang(Config.Instance.activeLanguage, "Помилка вводу списку EIC кодів", "Error in EIC codes list", "Ошибка ввода списка EIC кодов"));
                return false;
            }
            try
            {
                string[] sArr = edEicList.Text.Trim().Replace("\r", " ").Replace("\n", " ").Replace("\t", " ").Split(new char[] { ' ', ',', ';', ':', '\'', '\"' }, StringSplitOptions.RemoveEmptyEntries);
                // Assigning Text raises edEicList's TextChanged, so checkOk runs again on the
                // normalised list.
                edEicList.Text = string.Join(", ", sArr);
            }
            catch (Exception ex)
            {
                errorProv.SetError(edEicList, ex.Message);
                return false;
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (checkFields())
            {
                var task = GetTask();
                string data = task?.data ?? null;
                // Empty payload becomes the SQL literal null; otherwise quotes are doubled, e.g.
                // it's becomes 'it''s'.
                if (string.IsNullOrEmpty(data)) data = "null"; else data = "'" + data.Replace("'", "''") + "'";

                List<string> sqls = new List<string>();
                // Copy mode always inserts, even when the form was opened from an existing task.
                if (isEdit && !createNewByNotProcessing)
                {//Редагування 
                    sqls.Add($"Update t_MassTasks set name='{edName.Text.Trim().Replace("'", "''")}',type={(int)tType},state={1},data={data}," +
                            $"userid={MainVar.UserInfo.userId},listEIC='{edEicList.Text.Trim().Replace("'", "''")}' where idTask={idTask};");
                }
                else
                {//Cтворення нового 
                    if (idTask <= 0)
                        idTask = dm.GetNextIdFromSequence("seq_idTask_t_MassTasks", "t_MassTasks", "idTask");
                    sqls.Add($"Insert into t_MassTasks (idtask,name,type,state,data,userid,listEIC) " +
                             $"values ({idTask},'{edName.Text.Trim().Replace("'", "''")}',{(int)tType},{1},{data},{MainVar.UserInfo.userId},'{edEicList.Text.Trim().Replace("'", "''")}');");
                }

                // Appends the delete and per-code inserts after the t_MassTasks statement; only a
                // true result leads to execution, and warnings block saving unless cbIgnoreErr is
                // checked.
                if (getMetersListSql(idTask, edEicList.Text, sqls, cbUseLinkMeters.Checked, out string err))
                {
                    if (!string.IsNullOrEmpty(err))
                    {
                        errorProv.SetError(edEicList, err);
                        if (!cbIgnoreErr.Checked) return;
                    }
                    try
                    {
                        // The whole batch is passed in one call, keeping the task row before its
                        // t_MassFiders rows and the delete before the inserts; setting
                        // DialogResult closes the modal form.
                        dm.ExecSQL(sqls.ToArray());
                        this.DialogResult = DialogResult.OK;
                    }
                    catch (Exception er)
                    {
                        // On failure the form stays open with the inputs intact so the user can
                        // retry.
                        Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.mSavingError + ": " + er.Message);
                    }
                }

            }

        }

        /// <summary>
        /// Adds a delete of the task's t_MassFiders rows and then one insert per result row, so
        /// saving again replaces the previous list. It returns false with err "-" when the reader
        /// is null, or with the exception message when an exception is thrown.
        /// </summary>
        bool getMetersListSql(int idTask, string txtList, List<string> sqls, bool useLinkMeters, out string err)
        {//из переченя EIC кодов делает SQL на добавление каждого кода в таблицу t_MassFiders.
         //Запрос сделан с учетом наличия данных в t_MassFiders. Проверяется наличие лічильника в БД, наличие LAST_DCU при використаны NE
            //useLinkMeters - використати лічильники які ще не опитувались
            try
            {
                sqls.Add($"delete from t_MassFiders where idTask={idTask};");
                var sArr = txtList.Split(new char[] { ' ', ',', ';', ':', '\'', '\"' }, StringSplitOptions.RemoveEmptyEntries);
                // Builds a VALUES list, e.g. codes A and B become ('A'),('B').
                var vl = "('" + string.Join("'),('", sArr) + "')";

                // Result columns by index: 0 eiccode, 1 lastdcu, 2 idfiders, 3 LN, 4 serial, 5
                // linkdcu; linkdcu is only joined when lastdcu is null, and GROUP BY over every
                // column merges duplicate input codes.
                IDataReader dr = dm.SelectNE($@"WITH codes AS (
    SELECT v.eiccode FROM (VALUES {vl} ) AS v(eiccode))
SELECT c.eiccode, d1.idfiders as lastdcu, f.idfiders, mp.val AS ln, m.serial, d.idfiders as linkdcu
FROM codes c
LEFT JOIN t_fiders f ON f.eiccode = c.eiccode
LEFT JOIN t_schet m ON m.idfiders = f.idfiders AND m.dt_end IS NULL
LEFT JOIN t_schetparam mp ON mp.idschet = m.idschet AND mp.paramname = 'LN'
LEFT JOIN t_fidersparam fp1 ON fp1.idfiders=f.idfiders AND fp1.paramname='LAST_POINT1'
LEFT JOIN t_ports p1 ON p1.idports=cast(fp1.val as int)
LEFT JOIN t_portdescr pd1 ON pd1.idports=p1.idports
LEFT JOIN t_schet d1 ON d1.idfiders = pd1.idfiders AND d1.dt_end IS NULL and d1.idtypeschet=143
LEFT JOIN t_fiderlink l ON l.idslave = m.idfiders
LEFT JOIN t_schet d ON d1.idfiders is null AND d.idfiders = l.idmaster AND d.dt_end IS NULL and d.idtypeschet=143
GROUP BY c.eiccode, d1.idfiders, f.idfiders, mp.val, m.serial, d.idfiders");
                if (dr != null)
                {
                    err = "";
                    while (dr.Read())
                    {
                        var r1 = "";
                        // The else-if chain records at most one message per code; a code whose
                        // point has no active meter (serial null) passes every check and gets
                        // none.
                        if (dr[2] is DBNull)
                            r1 += MainVar.ToLang(Config.Instance.activeLanguage, $"Не знайдено EIC код {dr[0]} в БД\r\n",
                                                                                $"Not found code {dr[0]}\r\n",
                                                                                $"Код {dr[0]} не найден в БД\r\n");
                        else if (!useLinkMeters && dr[1] is DBNull && !(dr[4] is DBNull))
                            r1 += MainVar.ToLang(Config.Instance.activeLanguage, $"Не знайдено LAST DCU для EIC коду {dr[0]} та лічильника sn={dr[4]}\r\n",
                                                                               $"LAST DCU not found for EIC code {dr[0]} and meter sn={dr[4]}\r\n",
                                                                               $"Не найден LAST DCU для EIC кода {dr[0]} и счетчика sn={dr[4]}\r\n");
                        else if (dr[3] is DBNull && !(dr[4] is DBNull))
                            r1 += MainVar.ToLang(Config.Instance.activeLanguage, $"Логічну назву лічильника (LN) не введено sn={dr[4]}\r\n",
                                                                               $"No logical name for meter sn={dr[4]}\r\n",
                                                                               $"Логическое имя счетчика не заведено sn={dr[4]}\r\n");
                        else if (useLinkMeters && dr[1] is DBNull && dr[5] is DBNull && !(dr[4] is DBNull))
                            r1 += MainVar.ToLang(Config.Instance.activeLanguage, $"Не знайдено DC24 для EIC коду {dr[0]} та лічильника sn={dr[4]}\r\n",
                                                                               $"DC24 not found for EIC code {dr[0]} and meter sn={dr[4]}\r\n",
                                                                               $"Не найден DC24 для EIC кода {dr[0]} и счетчика sn={dr[4]}\r\n");
                        else if (useLinkMeters && dr[1] is DBNull && !(dr[5] is DBNull) && !(dr[4] is DBNull))
                            r1 += MainVar.ToLang(Config.Instance.activeLanguage, $"Попередження: лічильник з EIC кодом {dr[0]} sn={dr[4]} ще не опитувався в ЕЦ\r\n",
                                                                               $"Warning: the meter with EIC code {dr[0]} sn={dr[4]} has not yet been polled in EC\r\n",
                                                                               $"Предупреждение: счетчик с EIC кодом {dr[0]} sn={dr[4]} еще не опрашивался в ЭЦ\r\n");

                        // idDCU falls back from lastdcu to linkdcu (only with useLinkMeters) to
                        // null; codes with messages are still inserted, their message stored with
                        // line breaks turned into spaces; on PG duplicates are skipped.
                        sqls.Add($"insert into t_MassFiders (idTask, eicCode, idDCU, idF, status, error) values ({idTask},'{dr[0]}',{(dr[1] is DBNull ? (useLinkMeters && !(dr[5] is DBNull) ? dr[5] : "null") : dr[1])},{(dr[2] is DBNull ? "null" : dr[2])}," +
                            $"null,{(r1 == "" ? "null" : "'" + r1.Replace("\r\n", " ").Replace("'", "''") + "'")}){(MainVar.cDB_TYPE == "PG" ? " ON CONFLICT DO NOTHING" : "")};");
                        // The messages for all codes are joined into err for the caller to show on
                        // edEicList.
                        err += r1;
                    }
                    dr.Close();
                    return true;
                }
                err = "-";
                return false;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (-1) is treated as enum value 0.
            tType = (eTaskType)(cbType.SelectedIndex == -1 ? 0 : cbType.SelectedIndex);
            switch (tType)
            {
                case eTaskType.SetRelay:
                    gbSetLimit.Visible = false;
                    // Only the group box for the chosen type is shown and fills panData; every
                    // other type, including the Get variants, shows neither.
                    gbSetRelay.Dock = DockStyle.Fill;
                    gbSetRelay.Visible = true;
                    break;
                case eTaskType.SetThreshold:
                    gbSetRelay.Visible = false;
                    gbSetLimit.Dock = DockStyle.Fill;
                    gbSetLimit.Visible = true;
                    break;
                default:
                    gbSetLimit.Visible = false;
                    gbSetRelay.Visible = false;
                    break;
            }
            checkOk();
        }

        private void edName_TextChanged(object sender, EventArgs e)
        {
            checkOk();
        }

        /// <summary>
        /// The radio buttons have no text, so clicking the OFF label selects rbOff.
        /// </summary>
        private void edMeterRelayState_Click(object sender, EventArgs e)
        {
            rbOff.Checked = true;
        }

        /// <summary>
        /// Clicking the ON label selects rbOn.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            rbOn.Checked = true;
        }

        private void btSelPort_Click(object sender, EventArgs e)
        {
            // Opens a multi-select tree that preselects MainVar.IdFiderLastMeterAdded when it is
            // positive.
            Form f = new TreeFidersSelect(new LoadTreeParams { dm = dm,
                                                                eType = 0,
                                                                showMeters=true,
                                                                schetMode="1,2,4",//1-AMR, 2-Балансовий, 4 - SCADA
                                                                useCalcData=false,
                                                                multiSelect=true,
                                                                selectedFiders = MainVar.IdFiderLastMeterAdded > 0 ? MainVar.IdFiderLastMeterAdded.ToString() : ""
            });
            f.Icon = ARM.Properties.Resources.ConfIcon;
            f.ShowDialog(this);
        }

        private void cbIgnoreErr_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing removes the error that checkOk tests; unchecking does not restore it, since
            // only checkFields and btnOK_Click set errors again.
            if (cbIgnoreErr.Checked)
                errorProv.Clear();
            checkOk();
        }
    }
}

/*
 * Creates or edits a calculated parameter built from a formula template, storing it across
 * t_fiders, t_conftree, t_formula, t_schet, t_formula_member and the channel tables. On load, the
 * form binds the template, graph type, calculation mode and channel lists, then either fills
 * defaults (Id 0) or reads the saved record. Picking a template shows its picture and lists its
 * objects in grdObjects, and each object row is linked to a feeder through the selection dialog.
 * Save runs inside one transaction: it inserts or updates the rows, rebuilds object links and
 * formula members from the grid and the template text, and then replaces the node's extra
 * parameters. LoadToForm must set formulaId before the template handler reloads the grid, and Save
 * must run after a record has been loaded or the defaults have been set.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    /// <summary>Форма добавления расчетного параметра.</summary>
    public class AddCalcFromTemplate : KryptonForm
    {
        /// <summary>
        /// The selected index of cbFMode, stored as the fmode code.
        /// </summary>
        public int FMode
        {
            set { cbFMode.SelectedIndex = value; }
            // Returns -1 when nothing is selected; the combo holds three items, so the only codes
            // that can be stored are 0, 1 and 2.
            get { return cbFMode.SelectedIndex; }
        }
        /// <summary>
        /// Single data access object for every query and for the transaction in Save; it is also
        /// handed to addNodeParams and to the selection dialogs.
        /// </summary>
        private readonly DM dm;

        /// <summary>Id записи.</summary>
        public int Id;
        /// <summary>
        /// idformula of the record; 0 until LoadToForm reads it or Save allocates it, and it
        /// filters the saved object links in the template query.
        /// </summary>
        private int formulaId;

        /// <summary>
        /// Ид узла
        /// </summary>
        public int nodeId;

        /// <summary>
        /// Parent node under which a new record is placed in t_conftree. It is used only on insert.
        /// </summary>
        private readonly int parentRef = -1;
        /// <summary>
        /// Channel editor dialog; LoadToForm creates it with the default channel for a new record,
        /// and every btnChooseChannel click replaces it.
        /// </summary>
        private ChannelEdit chEdit;
        /// <summary>
        /// When true, Save also rewrites calcdatadr, the power member dr and the channel row.
        /// </summary>
        private bool channelChanged;

        /// <summary>
        /// Id_ of 0 opens the form in create mode; any other value is the idfiders of the record to
        /// edit, and parentRef_ is the tree parent used only on insert.
        /// </summary>
        public AddCalcFromTemplate(DM dm_, int Id_, int parentRef_)
        {
            InitializeComponent();
            dm = dm_;
            Id = Id_;
            parentRef = parentRef_;
            // SetLang writes to controls, so it must follow InitializeComponent, and it must
            // follow the Id assignment because the title depends on Id.
            SetLang();
        }

        public void SetLang()
        {
            this.Text = (Id == 0) ? CommonResource.txtNewCalcPar : CommonResource.txtEditCalcPar;
            lName.Text = CommonResource.lblName;
            lTemplate.Text = CommonResource.cTemplate;
            lblChannel.Text = CommonResource.lblCanal;
            lblSortNum.Text = CommonResource.lblNum;
            lblGraphType.Text = CommonResource.lblGraph;
            lbFMode.Text = CommonResource.lbCalcMode;
            // The save button gets the same caption in both create and edit mode.
            btSave.Text = CommonResource.lblAdd;
            btCancel.Text = CommonResource.btCancel;
            tabMain.Text = CommonResource.FormulaTemplateObjects;
            tabParams.Text = CommonResource.tsDopParam;
            objectDescr.HeaderText = CommonResource.FormulaTemplateObjectDescr;
            nameFider.HeaderText = CommonResource.cPoint;
            lblFormulaImage.Text = CommonResource.lblGraphForm;
        }

        /// <summary>
        /// The lists are bound before LoadToForm because LoadToForm selects values in them; a value
        /// selected in an empty combo would not stick. Binding cbTemplate already fires its handler
        /// once with formulaId still 0.
        /// </summary>
        private void AddLoss_Load(object sender, EventArgs e)
        {
            LoadTemplates();
            LoadGraphType();
            LoadCalcMode();
            LoadToForm();
        }

        private void LoadTemplates()
        {
            cbTemplate.Items.Clear();
            // Only templates whose fType is not 0 are offered; String.Format here has no arguments
            // and returns the text unchanged.
            string s = String.Format("SELECT idFormulaTemplate, nameFormulaTemplate FROM sp_FormulaTemplate WHERE fType <> 0");
            DataTable dt = dm.ExecQry(s);

            // ValueMember is set before DataSource so that the SelectedValueChanged raised by
            // binding already yields idFormulaTemplate, which the handler parses as an integer.
            cbTemplate.ValueMember = "idFormulaTemplate";
            cbTemplate.DisplayMember = "nameFormulaTemplate";
            cbTemplate.DataSource = dt;
        }

        private void LoadChanells()
        {
            string parTypes = "0";
            // parTypes is spliced into the IN list, so only channels of etype 0 are listed, one
            // row per distinct dr, idparam and cname, ordered by idparam and then dr.
            DataTable dt = dm.ExecQry("select distinct dr, idparam, cname from t_channels join sp_quality on paramref=idparam where etype in (" + parTypes + ") order by idparam,dr");

            // The combo value is idparam; Save uses it as paramref and looks up dr in sp_quality
            // with it.
            cbDirect.ValueMember = "idparam";
            cbDirect.DisplayMember = "cname";
            cbDirect.DataSource = dt;
            // With an empty list nothing is selected, and Save later converts the null
            // SelectedValue to 0.
            if (cbDirect.Items.Count > 0)
            {
                cbDirect.SelectedIndex = 0;
                
            }
        }

        /// <summary>
        /// Rebuilds the object grid for the chosen template; the left join attaches links already
        /// saved under formulaId, so an edited record comes back with its feeders while unlinked
        /// objects show an empty objectId.
        /// </summary>
        private void cbTemplate_SelectedValueChanged(object sender, EventArgs e)
        {
            // The grid is cleared first so that rows of a previous template never remain, even
            // when the method returns early.
            grdObjects.Rows.Clear();
            if (cbTemplate.SelectedValue == null)
            {
                return;
            }
            // SelectedValue is null while the list is empty or still binding. In that case the
            // grid stays cleared and the image is left as it was.
            int templateId = int.Parse(cbTemplate.SelectedValue.ToString());
            string picStr = dm.GetStringNE("SELECT pic FROM sp_FormulaTemplate WHERE idFormulaTemplate = {0}",
                templateId);
            // The template picture is stored as a string in sp_FormulaTemplate.pic and turned into
            // a bitmap by MainVar.StringToBitmap.
            imgFormula.Image = MainVar.StringToBitmap(picStr);

            // {2} prefixes fgetfiderpath with MainVar.FuncPrefix; the same call is used in
            // grdObjects_CellContentClick, so both places show the feeder path the same way.
            string selectObjectsByTemplate =String.Format( @"
select ft.objectDenom, objectDescr, {2}fgetfiderpath(objectId, 1) as nameFider, objectId
 from sp_FormulaTemplateObjects ft left join t_FormulaObjects fo on ft.objectDenom = fo.objectDenom and formulaRef={0}
  where formulaTemplateRef={1}", formulaId, templateId, MainVar.FuncPrefix);
            DataTable objectsDt = dm.ExecQry(selectObjectsByTemplate);
            // A template without objects leaves the grid empty, and Save then writes no object
            // links or object members.
            if (objectsDt == null || objectsDt.Rows.Count == 0)
            {
                return;
            }
            // Values go in by position and follow the designer column order objectDenom,
            // objectDescr, nameFider, btSelect, objectId.
            foreach (DataRow dr in objectsDt.Rows)
            {
                // The fourth cell belongs to the button column and is left empty. objectId is null
                // for objects that are not linked yet.
                grdObjects.Rows.Add(dr["objectDenom"], dr["objectDescr"], dr["nameFider"], "", dr["objectId"]);
            }
        }

        private void LoadCalcMode()
        {
            // Overwrites the three designer captions with localized text; the items must already
            // exist, so the combo keeps exactly three entries.
            cbFMode.Items[0] = CommonResource.cbCalcMode0;
            cbFMode.Items[1] = CommonResource.cbCalcMode1;
            cbFMode.Items[2] = CommonResource.cbCalcMode2;
            // Mode 0 is the default for a new record; LoadToForm overwrites it for an existing
            // one.
            FMode = 0;
        }

        /// <summary>
        /// cbbGraphType has no change handler, so binding order here does not matter; the value is
        /// idgrcom, which Save writes to t_schet.
        /// </summary>
        private void LoadGraphType()
        {
            DataTable dt = dm.ExecQryNE("SELECT idgrcom, namegrcom FROM sp_grcom ORDER BY idgrcom");
            cbbGraphType.DataSource = dt;
            cbbGraphType.ValueMember = "idgrcom";
            cbbGraphType.DisplayMember = "namegrcom";
            // This is the default graph type for a new record. An existing record overrides it in
            // LoadToForm.
            cbbGraphType.SelectedValue = 40;
        }

        private void LoadToForm()
        {
            // Channels are loaded first so that cbDirect can later be positioned on the saved
            // paramref.
            LoadChanells();
            // Id 0 means a new record: the fields get default values and nothing is read from
            // t_fiders.
            if (Id == 0)
            {
                // начальные значения - канал
                string quality = dm.GetStringNE("SELECT txt FROM sp_quality WHERE idparam = 337");
                // Only the display text uses the Sum integration; the default button tag below
                // carries integration 0.
                string integration = MainVar.Integration2String(MainVar.Integration.Sum);
                string unit = dm.GetStringNE("SELECT nameunit FROM sp_unit WHERE idunit = 7");

                // The display joins channel name, quality text, integration and unit with " | ",
                // the same layout used when editing and after the channel dialog.
                txtChannel.Text = string.Format("{0} | {1} | {2} | {3}", "A+", quality, integration, unit);
                txtChannel.Tag = "A+";
                // The tag format is "paramref|integration|unitref". btnChooseChannel_Click splits
                // it back into these three integers.
                btnChooseChannel.Tag = "337|0|7";
                // The editor is prepared with the same values as the button tag: name A+, param
                // 337, integration 0, unit 7.
                chEdit = new ChannelEdit(dm, "A+", 337, 0, 7);
                // sn
                txtSortNum.Text = dm.GetLongNE("SELECT coalesce(max(sortnum), 0) + 1 FROM t_conftree WHERE parentref = {0}",
                    parentRef).ToString();
            }
            else
            {
                // прочитаем формулу 
                const string SQL_SELECT_FORMULA =
                    @"
SELECT t.idnode, f.namefider, t.sortnum, idgrcom, fr.idformula, fr.fmode, fr.formulaTemplateRef
 FROM t_fiders f join t_conftree t on f.idfiders=t.objref and typedenom = 'CALCDATA'
                 join t_schet s on s.idfiders=f.idfiders
                 join t_formula fr on f.idformula = fr.idformula
  WHERE f.idfiders = {0}";
                // The inner joins require the t_conftree CALCDATA node, the t_schet row and the
                // t_formula row to exist; if any is missing, no row comes back and nodeId stays 0.
                DataTable dt = dm.ExecQry(SQL_SELECT_FORMULA, Id);
                if (dt != null && dt.Rows.Count != 0)
                {
                    // Only the first row is used.
                    DataRow dr = dt.Rows[0];
                    // nodeId is the t_conftree node of the record; addNodeParams loads and saves
                    // the extra parameters under it.
                    nodeId = int.Parse(dr["idnode"].ToString());
                    edName.Text = dr["namefider"].ToString();
                    txtSortNum.Text = dr["sortnum"].ToString();
                    // Replaces the default graph type 40 chosen in LoadGraphType.
                    cbbGraphType.SelectedValue = int.Parse(dr["idgrcom"].ToString());
                    formulaId = int.Parse(dr["idformula"].ToString());
                    FMode = int.Parse(dr["fmode"].ToString());
                    // formulaId must already be set here, because the object query joins
                    // t_FormulaObjects on it. The handler is also called explicitly so the grid
                    // reloads even when the selected value does not change.
                    cbTemplate.SelectedValue = dr["formulaTemplateRef"];
                    cbTemplate_SelectedValueChanged(null, null);
                    const string SQL_SELECT_CHANNEL = @"
SELECT c.cname, c.integration, s.txt, u.nameunit, c.paramref, c.unitref
FROM t_channels c, sp_quality s, sp_unit u
WHERE c.paramref = s.idparam AND u.idunit = c.unitref AND noderef IN (SELECT noderef FROM t_channels_fiders WHERE fiderref = {0})";

                    // The channel is found through the t_channels_fiders link created on insert;
                    // only the first matching row is shown.
                    dt = dm.ExecQryNE(SQL_SELECT_CHANNEL, Id);
                    if (dt.Rows.Count > 0)
                    {
                        txtChannel.Text =
                            string.Format(
                                "{0} | {1} | {2} | {3}",
                                dt.Rows[0]["cname"],
                                dt.Rows[0]["txt"],
                                MainVar.Integration2String((MainVar.Integration) dt.Rows[0]["integration"]),
                                dt.Rows[0]["nameunit"]);
                        // txtChannel.Tag keeps the bare channel name, which btnChooseChannel_Click
                        // passes to ChannelEdit.
                        txtChannel.Tag = dt.Rows[0]["cname"];
                        btnChooseChannel.Tag = string.Format(
                            "{0}|{1}|{2}",
                            dt.Rows[0]["paramref"],
                            dt.Rows[0]["integration"],
                            dt.Rows[0]["unitref"]);
                        // Positions cbDirect on the saved paramref, which raises its change
                        // handler.
                        cbDirect.SelectedValue = dt.Rows[0]["paramref"];
                    }
                }
            }
            // The control is configured after nodeId is known; for a new record NodeId is 0 here,
            // and Save sets it again after allocating the node.
            addNodeParams.Dm = dm;
            addNodeParams.NodeId = nodeId;
            addNodeParams.TypeDenom = "CALCDATA";
            addNodeParams.LoadParams();
        }

        /// <summary>
        /// Returns true after a commit and false after a rollback, once the error has been shown;
        /// btSave_Click closes the form only on true.
        /// </summary>
        private bool Save()
        {
            try
            {
                // Everything up to CommitTransaction runs in one transaction. Any exception,
                // including a failed SaveParams, rolls back every insert and update made here.
                dm.StartTransaction();
                int chParam = Convert.ToInt32(cbDirect.SelectedValue);
                // dr from sp_quality is written to calcdatadr and to the power row of
                // t_formula_member, which has idmission 2.
                int dr = dm.GetNumber("select dr from sp_quality where idparam={0}", chParam);

                StringBuilder cmd = new StringBuilder();
                // The field Id stays unchanged until just before commit, so the catch block still
                // picks the insert or edit message from the original mode.
                int id = Id;
                // Single quotes are doubled because names are spliced straight into the SQL text.
                string name = edName.Text.Replace("'", "''");
                string channelName = cbDirect.Text.Replace("'", "''");
                // This throws on non-numeric input. The catch below then rolls back and shows the
                // error.
                long sortNum = long.Parse(txtSortNum.Text);
                // Insert branch: every row is new, and the ids chosen here link the rows to each
                // other.
                if (id == 0)
                {
                    // Sequences give ids for t_fiders, t_schet and t_conftree, while t_formula and
                    // t_channels_tree ids come from GetMaxInt. All of them are fixed before the
                    // batch is built because later statements refer to them.
                    id = dm.GetNextIdFromSequence("t_fiders");
                    formulaId = dm.GetMaxInt("idformula", "t_formula");
                    int schetId = dm.GetNextIdFromSequence("t_schet");
                    nodeId = dm.GetNextIdFromSequence("t_conftree");
                    int channelNodeId = dm.GetMaxInt("idnode", "t_channels_tree");
                    // The same timestamp fills data_set and modify_date, and the new feeder refers
                    // to the formula through idformula.
                    const string INSERT_INTO_FIDERS = @"
INSERT INTO t_fiders (idobjects, idfiders, idtypefider, namefider, data_set, modify_date, etype, ismanual, idformula, calcdatadr, idtypecalc)
VALUES ( 0, {0}, -2, '{1}', {2}, {2}, 0, 0, {3}, {4}, 10); ";
                    cmd.AppendFormat(INSERT_INTO_FIDERS,
                        id,
                        name,
                        MainVar.DateToDateFormat(DateTime.Now),
                        formulaId, dr);

                    const string INSERT_INTO_CONFTREE =
                        "INSERT INTO t_conftree (idnode, typedenom, nodename, objref, parentref, sortnum, etype) VALUES ({0}, '{1}', '{2}', {3}, {4}, {5}, 0); ";
                    // objref ties the tree node to the new feeder, and LoadToForm and the update
                    // branch find the node through objref with typedenom CALCDATA.
                    cmd.AppendFormat(
                        INSERT_INTO_CONFTREE,
                        nodeId,
                        "CALCDATA",
                        name,
                        id,
                        parentRef,
                        sortNum);

                    // fmode stores the combo index directly, so the order of the cbFMode items
                    // must match the stored codes 0, 1 and 2.
                    cmd.AppendFormat("INSERT INTO t_formula (idformula, nameformula, txt, pic, noderef, period, fmode, formulaTemplateRef)"
                       + " VALUES ({0}, '{1}', '', '', 0, 10, {2}, {3}); ",
                       formulaId, name, FMode, cbTemplate.SelectedValue);
                    // t_schet
                    cmd.AppendFormat("INSERT INTO t_schet VALUES ({0}, {1}, -1, {2}, 0, {3}, null, '', null, {3}, null, '', 0, 5, 600, '', 0, 1, 1, 15, '', -1); ",
                            schetId, id, cbbGraphType.SelectedValue, MainVar.DateToDateFormat(DateTime.Now));
                    //мощность 
                    cmd.AppendFormat("INSERT INTO t_formula_member (idformula, idfiders, idmission, dr) VALUES ({0}, {1}, 2, {2}); ", formulaId, id, dr);
                    // channel node
                    cmd.AppendFormat(@"
INSERT INTO t_channels_tree (idnode, typedenom, nodename, descrnode, parentref, sortnum)
(SELECT {0}, 'CHANNELS', '{1}', '', -1, coalesce(max(sortnum), 0) + 1 FROM t_channels_tree WHERE parentref = -1); ", channelNodeId, name);
                    // This link row is how LoadToForm and the update statements find the channel
                    // node of a feeder.
                    cmd.AppendFormat("INSERT INTO t_channels_fiders (noderef, fiderref) VALUES ({0}, {1}); ", channelNodeId, id);
                    // The channel is always saved with integration 0 and unit 7, whatever is shown
                    // in txtChannel.
                    cmd.AppendFormat("INSERT INTO t_channels (noderef, paramref, cname, integration, unitref) "
                        + "VALUES ({0}, {1}, '{2}', {3}, {4}); ", channelNodeId, Convert.ToInt32(cbDirect.SelectedValue), channelName, 0, 7);

                    // The whole insert script is sent as a single command, so row order inside it
                    // matters: ids referenced later are inserted first.
                    dm.ExecCommand(false, cmd.ToString());
                }
                else
                {
                    // Update branch: the rows are found through Id rather than through the ids
                    // generated on insert.
                    const string UPDATE_FIDERS = "UPDATE t_fiders SET namefider = '{0}'{1} WHERE idfiders = {2}; ";
                    // calcdatadr is written only when the channel flag is set. In that case it
                    // takes the dr of the selected quality.
                    cmd.AppendFormat(UPDATE_FIDERS, name, channelChanged ? string.Format(", calcdatadr = {0}", dr) : string.Empty, id);

                    // The tree node is found through objref and typedenom rather than nodeId.
                    const string UPDATE_CONFTREE = "UPDATE t_conftree SET nodename = '{0}', sortnum = {1} WHERE objref = {2} AND typedenom = '{3}'; ";
                    cmd.AppendFormat(
                        UPDATE_CONFTREE,
                        name,
                        sortNum,
                        id,
                        "CALCDATA");

                    // formulaTemplateRef is rewritten, so a template changed in the combo is kept.
                    const string UPDATE_FORMULA = "UPDATE t_formula SET nameformula = '{0}', fmode = {1}, formulaTemplateRef = {2} WHERE idformula = {3}; ";
                    cmd.AppendFormat(UPDATE_FORMULA, name, FMode, cbTemplate.SelectedValue, formulaId);

                    const string UPDATE_T_SCHET = "UPDATE t_schet SET idgrcom = {0} WHERE idfiders = {1}; ";
                    cmd.AppendFormat(UPDATE_T_SCHET, cbbGraphType.SelectedValue, id);

                    // The channel node name follows the record name; the node is reached through
                    // the t_channels_fiders link.
                    const string UPDATE_CHANNEL_TREE = "UPDATE t_channels_tree SET nodename = '{0}' " +
                        "WHERE idnode = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {1}); ";
                    cmd.AppendFormat(UPDATE_CHANNEL_TREE, name, id);
                    // channelChanged is also raised when LoadChanells binds cbDirect and selects
                    // index 0. It is therefore usually true, even if the user never touched the
                    // channel.
                    if (channelChanged)
                    {
                        //мощность
                        cmd.AppendFormat("UPDATE t_formula_member SET dr = {0} WHERE idformula = {1} AND idfiders = {2} AND idmission = 2; ", dr, formulaId, id);
                        //канал и его канальная рисовалка
                        const string UPDATE_CHANNELS = "UPDATE t_channels SET paramref = {0}, cname = '{1}', integration = {2}, unitref = {3} "
                            + "WHERE noderef = (SELECT noderef FROM t_channels_fiders WHERE fiderref = {4}); ";
                        cmd.AppendFormat(UPDATE_CHANNELS, Convert.ToInt32(cbDirect.SelectedValue), channelName, 0, 7, id);
                    }
                    // All update statements go to the server as one command.
                    dm.ExecCommand(false, cmd.ToString());

                    if (channelChanged)
                    {
                        // This call runs after the batch has executed because it reads the channel
                        // rows the batch just updated.
                        dm.ExecCommand(false, "SELECT channels_make({0}, null, null, 0)", id);
                    }
                }
                // >>>>  Сохранение выбранного шаблона и объектов
                string formula = dm.GetString("select txt from sp_FormulaTemplate where idFormulaTemplate={0}", cbTemplate.SelectedValue);
                // Object links are rewritten from the grid on both create and edit, so the
                // database matches the grid exactly after a save.
                dm.ExecCommand(false, "delete from t_FormulaObjects where formulaRef={0}", formulaId);
                // Only the formula's own power row (idfiders = id) survives this delete. All
                // member rows taken from template objects are rebuilt by the loop below.
                dm.ExecCommand(false, "delete from t_formula_member where idFormula={0} and idfiders<>{1}", formulaId, id);
                foreach (DataGridViewRow dgvr in grdObjects.Rows)
                {
                    // Cells are read by column name, so the grid column names must match
                    // objectDenom and objectId.
                    string objDenom = dgvr.Cells["objectDenom"].Value.ToString();
                    // objectId holds the feeder id, either loaded from t_FormulaObjects or chosen
                    // in the selection dialog.
                    string fiderId = dgvr.Cells["objectId"].Value.ToString();
                    // Each template placeholder in the formula text has the form objDenom,channel.
                    // where the channel number runs up to the next dot. For example, with objDenom
                    // "X1", fiderId "123" and formula "X1,5.v + X1,7.v", the first pass reads
                    // chNumber "5" and rewrites that part to "123,5"; the second pass handles "7".
                    // The loop ends when no "X1," remains, and a member row is added only when
                    // chNumber parses as an integer.
                    dm.ExecCommand(false, "insert into t_FormulaObjects (formulaRef, objectDenom, objectId) values ({0}, '{1}', {2})", formulaId, objDenom.Replace("'", "''"), fiderId);
                    // Replace rewrites every occurrence at once, so a channel used twice gives
                    // only one member row; with "X1,5.v + X1,5.w", the first pass turns both into
                    // "123,5" and the loop stops.
                    while (formula.Contains(objDenom + ","))
                    {
                        // The start index is just past the first "objDenom," and the length runs to the
                        // first dot after it. If no dot follows,
                        // IndexOf returns -1 and Substring throws, which rolls back the whole
                        // save.
                        int chStart = formula.IndexOf(objDenom + ",", StringComparison.Ordinal) + objDenom.Length + 1;
                        string chNumber = formula.Substring(chStart, formula.IndexOf(".", chStart, StringComparison.Ordinal) - chStart);
                        // Replacing the placeholder is what moves the loop forward. Without it,
                        // the while condition would stay true forever.
                        formula = formula.Replace(objDenom + "," + chNumber, fiderId + "," + chNumber);
                        // dr1 is only the parse target; the row is written with chNumber itself.
                        int dr1;
                        if (int.TryParse(chNumber, out dr1))
                        {
                            // Object members use idmission 1, while the feeder's own power row
                            // uses idmission 2, which the earlier delete keeps.
                            dm.ExecCommand(false, "INSERT INTO t_formula_member (idformula, idfiders, idmission, dr) " + "VALUES ({0}, {1}, {2}, {3})", formulaId, fiderId, 1, chNumber);
                        }
                    }
                }
                // <<<<<

                addNodeParams.NodeId = nodeId;
                // NodeId is reassigned because on insert nodeId was allocated only during this
                // save.
                addNodeParams.DeleteParams();
                // Params are deleted and then saved again in full. A false result is turned into
                // an exception so that the transaction is rolled back.
                if (!addNodeParams.SaveParams())
                {
                    throw new Exception();
                }

                // Id is set to the new record before commit so the caller can read it after
                // DialogResult.OK.
                Id = id;
                // Nothing is stored until this commit; any earlier exception jumps to the rollback
                // below.
                dm.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                dm.RollbackTransaction();
                // The full exception text is passed to the error dialog.
                Err.ShowError(CommonResource.cError,
                    (Id == 0) ? CommonResource.txtErrorInsert : CommonResource.txtErrorEdit, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Validates the name, saves, and closes with OK only when Save returned true.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Only an empty name is rejected here. Other fields are checked by the exceptions
            // raised inside Save.
            if (string.IsNullOrEmpty(edName.Text))
            {
                Err.ShowError(CommonResource.cError, CommonResource.mEnterName);
                edName.Focus();
                return;
            }
            // The dialog stays open on failure so the user can correct the input.
            if (!Save()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without touching the database; DialogResult Cancel tells the caller nothing was
        /// saved.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the feeder selection dialog for one object row and writes the chosen feeder back
        /// into that row only.
        /// </summary>
        private void grdObjects_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 is the select button column. Header clicks have a row index of -1.
            if (e.ColumnIndex != 3 || e.RowIndex < 0)
            {
                return;
            }
            // The using block disposes the dialog after it closes.
            using (TreeFidersSelect frm = new TreeFidersSelect(dm, 0, "", "", "", false, false, true, false, false, true, false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen feeder id is stored in the hidden objectId cell, which Save later
                    // writes into t_FormulaObjects and into the formula text.
                    grdObjects.Rows[e.RowIndex].Cells["objectId"].Value = frm.SelectedFiders;
                    // The shown path is rebuilt with the same prefixed fgetfiderpath call as the
                    // template query.
                    grdObjects.Rows[e.RowIndex].Cells["nameFider"].Value = dm.GetStringNE("select {1}fgetfiderpath({0}, 1)", frm.SelectedFiders, MainVar.FuncPrefix);
                }
            }
        }

        /// <summary>
        /// Opens the channel editor seeded from the button tag and, on OK, stores the chosen
        /// channel in the text box, the tags and the changed flag; txtChannel and this button are
        /// hidden in the designer.
        /// </summary>
        private void btnChooseChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // When the tag is missing, a blank channel editor opens. A malformed tag makes the
                // conversion throw, and the click is then ignored.
                if (btnChooseChannel.Tag != null)
                {
                    // The tag must split into at least three parts; fewer parts, or a missing
                    // txtChannel.Tag, throw inside the try and end the click.
                    var channelParams = btnChooseChannel.Tag.ToString().Split('|');

                    chEdit = new ChannelEdit(
                        dm,
                        txtChannel.Tag.ToString(),
                        Convert.ToInt32(channelParams[0]),
                        Convert.ToInt32(channelParams[1]),
                        Convert.ToInt32(channelParams[2]));
                }
                else
                {
                    chEdit = new ChannelEdit(dm);
                }
            }
            catch
            {
                return;
            }

            if (chEdit.ShowDialog(this) == DialogResult.OK)
            {
                txtChannel.Text = string.Format(
                    "{0} | {1} | {2} | {3}",
                    chEdit.Cname,
                    chEdit.CparamName,
                    MainVar.Integration2String((MainVar.Integration) chEdit.Cintegration),
                    chEdit.CunitName);
                txtChannel.Tag = chEdit.Cname;
                // The tag is rewritten in the paramref|integration|unitref format so that the next
                // click reopens the editor with these values.
                btnChooseChannel.Tag = string.Format("{0}|{1}|{2}", chEdit.Cparam, chEdit.Cintegration, chEdit.Cunit);

                // A confirmed choice marks the channel as changed so that Save updates the channel
                // rows and calls channels_make.
                channelChanged = true;
            }
        }

        /// <summary>
        /// Any selection change in cbDirect marks the channel as changed, so Save rewrites
        /// calcdatadr, the power row and the channel row.
        /// </summary>
        private void cbDirect_SelectedIndexChanged(object sender, EventArgs e)
        {
            channelChanged = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit Dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbFMode = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lbFMode = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbbGraphType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblGraphType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtSortNum = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblSortNum = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btnChooseChannel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.txtChannel = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblChannel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbTemplate = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lTemplate = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edName = new System.Windows.Forms.TextBox();
            this.lName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonSplitContainer4 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.TC = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.tabMain = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.grdObjects = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.btSelect = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewButtonColumn();
            this.tabParams = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.addNodeParams = new ARM.AddNodeParams();
            this.kryptonComboBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.imgFormula = new System.Windows.Forms.PictureBox();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.lblFormulaImage = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btSave = new System.Windows.Forms.ToolStripButton();
            this.btCancel = new System.Windows.Forms.ToolStripButton();
            this.cbDirect = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectDenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectDescr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameFider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbGraphType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel1)).BeginInit();
            this.kryptonSplitContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel2)).BeginInit();
            this.kryptonSplitContainer4.Panel2.SuspendLayout();
            this.kryptonSplitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TC)).BeginInit();
            this.TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabParams)).BeginInit();
            this.tabParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFormula)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDirect)).BeginInit();
            this.SuspendLayout();
            //
            // panMain
            //
            this.panMain.Controls.Add(this.cbDirect);
            this.panMain.Controls.Add(this.cbFMode);
            this.panMain.Controls.Add(this.lbFMode);
            this.panMain.Controls.Add(this.cbbGraphType);
            this.panMain.Controls.Add(this.lblGraphType);
            this.panMain.Controls.Add(this.txtSortNum);
            this.panMain.Controls.Add(this.lblSortNum);
            this.panMain.Controls.Add(this.btnChooseChannel);
            this.panMain.Controls.Add(this.txtChannel);
            this.panMain.Controls.Add(this.lblChannel);
            this.panMain.Controls.Add(this.cbTemplate);
            this.panMain.Controls.Add(this.lTemplate);
            this.panMain.Controls.Add(this.edName);
            this.panMain.Controls.Add(this.lName);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panMain.Location = new System.Drawing.Point(0, 25);
            this.panMain.Name = "panMain";
            this.panMain.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlRibbon;
            this.panMain.Size = new System.Drawing.Size(802, 98);
            this.panMain.TabIndex = 3;
            //
            // cbFMode
            //
            this.cbFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFMode.DropDownWidth = 57;
            this.cbFMode.Items.AddRange(new object[] {
            "0 авт",
            "1 ручн",
            "2 до текущих суток"});
            this.cbFMode.Location = new System.Drawing.Point(537, 67);
            this.cbFMode.Name = "cbFMode";
            this.cbFMode.Size = new System.Drawing.Size(166, 21);
            this.cbFMode.TabIndex = 97;
            //
            // lbFMode
            //
            this.lbFMode.Location = new System.Drawing.Point(427, 67);
            this.lbFMode.Name = "lbFMode";
            this.lbFMode.Size = new System.Drawing.Size(104, 20);
            this.lbFMode.TabIndex = 96;
            this.lbFMode.Values.Text = "Режим расчетов";
            //
            // cbbGraphType
            //
            this.cbbGraphType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbGraphType.DropDownWidth = 115;
            this.cbbGraphType.FormattingEnabled = true;
            this.cbbGraphType.Location = new System.Drawing.Point(537, 41);
            this.cbbGraphType.Name = "cbbGraphType";
            this.cbbGraphType.Size = new System.Drawing.Size(166, 21);
            this.cbbGraphType.TabIndex = 95;
            //
            // lblGraphType
            //
            this.lblGraphType.Location = new System.Drawing.Point(427, 41);
            this.lblGraphType.Name = "lblGraphType";
            this.lblGraphType.Size = new System.Drawing.Size(81, 20);
            this.lblGraphType.TabIndex = 94;
            this.lblGraphType.Values.Text = "Вид графика";
            //
            // txtSortNum
            //
            this.txtSortNum.Location = new System.Drawing.Point(537, 15);
            this.txtSortNum.Name = "txtSortNum";
            this.txtSortNum.Size = new System.Drawing.Size(166, 23);
            this.txtSortNum.TabIndex = 93;
            //
            // lblSortNum
            //
            this.lblSortNum.Location = new System.Drawing.Point(427, 15);
            this.lblSortNum.Name = "lblSortNum";
            this.lblSortNum.Size = new System.Drawing.Size(47, 20);
            this.lblSortNum.TabIndex = 92;
            this.lblSortNum.Values.Text = "№ п/п";
            //
            // btnChooseChannel
            //
            this.btnChooseChannel.Location = new System.Drawing.Point(396, 64);
            this.btnChooseChannel.Name = "btnChooseChannel";
            this.btnChooseChannel.Size = new System.Drawing.Size(25, 25);
            this.btnChooseChannel.TabIndex = 91;
            this.btnChooseChannel.Values.Text = ". . .";
            this.btnChooseChannel.Visible = false;
            this.btnChooseChannel.Click += new System.EventHandler(this.btnChooseChannel_Click);
            //
            // txtChannel
            //
            this.txtChannel.Location = new System.Drawing.Point(78, 67);
            this.txtChannel.Name = "txtChannel";
            this.txtChannel.ReadOnly = true;
            this.txtChannel.Size = new System.Drawing.Size(316, 23);
            this.txtChannel.TabIndex = 90;
            this.txtChannel.Visible = false;
            //
            // lblChannel
            //
            this.lblChannel.Location = new System.Drawing.Point(15, 67);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(44, 20);
            this.lblChannel.TabIndex = 89;
            this.lblChannel.Values.Text = "Канал";
            //
            // cbTemplate
            //
            this.cbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplate.DropDownWidth = 49;
            this.cbTemplate.Location = new System.Drawing.Point(78, 41);
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Size = new System.Drawing.Size(343, 21);
            this.cbTemplate.TabIndex = 88;
            this.cbTemplate.SelectedValueChanged += new System.EventHandler(this.cbTemplate_SelectedValueChanged);
            //
            // lTemplate
            //
            this.lTemplate.Location = new System.Drawing.Point(15, 41);
            this.lTemplate.Name = "lTemplate";
            this.lTemplate.Size = new System.Drawing.Size(57, 20);
            this.lTemplate.TabIndex = 87;
            this.lTemplate.Values.Text = "Шаблон";
            //
            // edName
            //
            this.edName.BackColor = System.Drawing.SystemColors.Window;
            this.edName.Location = new System.Drawing.Point(78, 15);
            this.edName.Name = "edName";
            this.edName.Size = new System.Drawing.Size(343, 20);
            this.edName.TabIndex = 86;
            //
            // lName
            //
            this.lName.Location = new System.Drawing.Point(15, 15);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(65, 20);
            this.lName.TabIndex = 85;
            this.lName.Values.Text = "Название";
            //
            // kryptonSplitContainer4
            //
            this.kryptonSplitContainer4.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer4.Location = new System.Drawing.Point(0, 123);
            this.kryptonSplitContainer4.Name = "kryptonSplitContainer4";
            //
            // kryptonSplitContainer4.Panel1
            //
            this.kryptonSplitContainer4.Panel1.Controls.Add(this.TC);
            this.kryptonSplitContainer4.Panel1.Controls.Add(this.kryptonComboBox1);
            //
            // kryptonSplitContainer4.Panel2
            //
            this.kryptonSplitContainer4.Panel2.Controls.Add(this.imgFormula);
            this.kryptonSplitContainer4.Panel2.Controls.Add(this.toolStrip4);
            this.kryptonSplitContainer4.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighInternalProfile;
            this.kryptonSplitContainer4.Size = new System.Drawing.Size(802, 311);
            this.kryptonSplitContainer4.SplitterDistance = 547;
            this.kryptonSplitContainer4.TabIndex = 44;
            //
            // TC
            //
            this.TC.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TC.Location = new System.Drawing.Point(0, 0);
            this.TC.Margin = new System.Windows.Forms.Padding(0);
            this.TC.Name = "TC";
            this.TC.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabMain,
            this.tabParams});
            this.TC.SelectedIndex = 0;
            this.TC.Size = new System.Drawing.Size(547, 311);
            this.TC.TabIndex = 53;
            //
            // tabMain
            //
            this.tabMain.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabMain.Controls.Add(this.grdObjects);
            this.tabMain.Flags = 65534;
            this.tabMain.LastVisibleSet = true;
            this.tabMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabMain.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(545, 284);
            this.tabMain.Text = "Объекты формулы";
            this.tabMain.ToolTipTitle = "Page ToolTip";
            this.tabMain.UniqueName = "EB982E5A13E34EA5D79990B6C5BD3868";
            //
            // grdObjects
            //
            this.grdObjects.AllowUserToAddRows = false;
            this.grdObjects.AllowUserToDeleteRows = false;
            this.grdObjects.AllowUserToResizeRows = false;
            this.grdObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.objectDenom,
            this.objectDescr,
            this.nameFider,
            this.btSelect,
            this.objectId});
            this.grdObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdObjects.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.grdObjects.Location = new System.Drawing.Point(0, 0);
            this.grdObjects.MultiSelect = false;
            this.grdObjects.Name = "grdObjects";
            this.grdObjects.ReadOnly = true;
            this.grdObjects.RowHeadersVisible = false;
            this.grdObjects.RowHeadersWidth = 32;
            this.grdObjects.Size = new System.Drawing.Size(545, 284);
            this.grdObjects.StandardTab = true;
            this.grdObjects.TabIndex = 52;
            this.grdObjects.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdObjects_CellContentClick);
            //
            // btSelect
            //
            this.btSelect.HeaderText = "";
            this.btSelect.Name = "btSelect";
            this.btSelect.ReadOnly = true;
            this.btSelect.Width = 25;
            //
            // tabParams
            //
            this.tabParams.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabParams.Controls.Add(this.addNodeParams);
            this.tabParams.Flags = 65534;
            this.tabParams.LastVisibleSet = true;
            this.tabParams.Margin = new System.Windows.Forms.Padding(0);
            this.tabParams.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabParams.Name = "tabParams";
            this.tabParams.Size = new System.Drawing.Size(539, 285);
            this.tabParams.Text = "Доп. параметры";
            this.tabParams.ToolTipTitle = "Page ToolTip";
            this.tabParams.UniqueName = "7F1C3CA98522481AFBA2AE133A80A7A2";
            //
            // addNodeParams
            //
            this.addNodeParams.Dm = null;
            this.addNodeParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addNodeParams.EtypeParam = null;
            this.addNodeParams.Location = new System.Drawing.Point(0, 0);
            this.addNodeParams.Name = "addNodeParams";
            this.addNodeParams.NodeId = 0;
            this.addNodeParams.ParentId = 0;
            this.addNodeParams.Size = new System.Drawing.Size(539, 285);
            this.addNodeParams.TabIndex = 0;
            this.addNodeParams.TypeDenom = null;
            //
            // kryptonComboBox1
            //
            this.kryptonComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kryptonComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox1.DropDownWidth = 57;
            this.kryptonComboBox1.Items.AddRange(new object[] {
            "30 мин.",
            "60 мин.",
            "сутки",
            "месяц"});
            this.kryptonComboBox1.Location = new System.Drawing.Point(61, -176);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(130, 21);
            this.kryptonComboBox1.TabIndex = 40;
            //
            // imgFormula
            //
            this.imgFormula.BackColor = System.Drawing.Color.Transparent;
            this.imgFormula.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.imgFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgFormula.Location = new System.Drawing.Point(0, 25);
            this.imgFormula.Name = "imgFormula";
            this.imgFormula.Size = new System.Drawing.Size(250, 286);
            this.imgFormula.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgFormula.TabIndex = 45;
            this.imgFormula.TabStop = false;
            //
            // toolStrip4
            //
            this.toolStrip4.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFormulaImage});
            this.toolStrip4.Location = new System.Drawing.Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(250, 25);
            this.toolStrip4.TabIndex = 44;
            this.toolStrip4.Text = "toolStrip4";
            //
            // lblFormulaImage
            //
            this.lblFormulaImage.Name = "lblFormulaImage";
            this.lblFormulaImage.Size = new System.Drawing.Size(214, 22);
            this.lblFormulaImage.Text = "Графическое изображение формулы";
            //
            // toolStrip1
            //
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btSave,
            this.btCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(802, 25);
            this.toolStrip1.TabIndex = 45;
            this.toolStrip1.Text = "toolStrip1";
            //
            // btSave
            //
            this.btSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btSave.Image = global::ARM.Properties.Resources.Save24;
            this.btSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(23, 22);
            this.btSave.Text = "Сохранить";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            //
            // btCancel
            //
            this.btCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btCancel.Image = global::ARM.Properties.Resources.cancel;
            this.btCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(23, 22);
            this.btCancel.Text = "Отмена";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            //
            // cbDirect
            //
            this.cbDirect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDirect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirect.DropDownWidth = 57;
            this.cbDirect.Location = new System.Drawing.Point(78, 67);
            this.cbDirect.Name = "cbDirect";
            this.cbDirect.Size = new System.Drawing.Size(343, 21);
            this.cbDirect.TabIndex = 98;
            this.cbDirect.SelectedIndexChanged += new System.EventHandler(this.cbDirect_SelectedIndexChanged);
            //
            // dataGridViewTextBoxColumn1
            //
            this.dataGridViewTextBoxColumn1.HeaderText = "Описание";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 250;
            //
            // dataGridViewTextBoxColumn2
            //
            this.dataGridViewTextBoxColumn2.HeaderText = "Точка учета";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 120;
            //
            // dataGridViewTextBoxColumn3
            //
            this.dataGridViewTextBoxColumn3.HeaderText = "Точка учета";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 250;
            //
            // dataGridViewTextBoxColumn4
            //
            this.dataGridViewTextBoxColumn4.HeaderText = "objectId";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Visible = false;
            //
            // objectDenom
            //
            this.objectDenom.HeaderText = "objectDenom";
            this.objectDenom.Name = "objectDenom";
            this.objectDenom.ReadOnly = true;
            this.objectDenom.Visible = false;
            //
            // objectDescr
            //
            this.objectDescr.HeaderText = "Описание";
            this.objectDescr.Name = "objectDescr";
            this.objectDescr.ReadOnly = true;
            this.objectDescr.Width = 250;
            //
            // nameFider
            //
            this.nameFider.HeaderText = "Точка учета";
            this.nameFider.Name = "nameFider";
            this.nameFider.ReadOnly = true;
            this.nameFider.Width = 250;
            //
            // objectId
            //
            this.objectId.HeaderText = "objectId";
            this.objectId.Name = "objectId";
            this.objectId.ReadOnly = true;
            this.objectId.Visible = false;
            //
            // AddCalcFromTemplate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 434);
            this.Controls.Add(this.kryptonSplitContainer4);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::ARM.Properties.Resources.ConfIcon;
            this.MinimizeBox = false;
            this.Name = "AddCalcFromTemplate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Расчетный параметр";
            this.Load += new System.EventHandler(this.AddLoss_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbGraphType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel1)).EndInit();
            this.kryptonSplitContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4.Panel2)).EndInit();
            this.kryptonSplitContainer4.Panel2.ResumeLayout(false);
            this.kryptonSplitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer4)).EndInit();
            this.kryptonSplitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TC)).EndInit();
            this.TC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabParams)).EndInit();
            this.tabParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFormula)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDirect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private KryptonPanel panMain;
        private KryptonComboBox cbTemplate;
        private KryptonLabel lTemplate;
        private TextBox edName;
        private KryptonLabel lName;
        private KryptonSplitContainer kryptonSplitContainer4;
        /// <summary>
        /// Five columns; Save reads the objectDenom and objectId cells by name, and the click
        /// handler treats index 3 as the select button.
        /// </summary>
        private KryptonDataGridView grdObjects;
        private KryptonComboBox kryptonComboBox1;
        private PictureBox imgFormula;
        private ToolStrip toolStrip4;
        private ToolStripLabel lblFormulaImage;
        private ToolStrip toolStrip1;
        private ToolStripButton btSave;
        private ToolStripButton btCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private KryptonComboBox cbbGraphType;
        private KryptonLabel lblGraphType;
        private KryptonTextBox txtSortNum;
        private KryptonLabel lblSortNum;
        private KryptonButton btnChooseChannel;
        private KryptonTextBox txtChannel;
        private KryptonLabel lblChannel;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator TC;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabMain;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabParams;
        /// <summary>
        /// Shows the extra node parameters on the second tab; LoadToForm loads them and Save
        /// deletes and rewrites them under nodeId.
        /// </summary>
        private AddNodeParams addNodeParams;
        private DataGridViewTextBoxColumn objectDenom;
        private DataGridViewTextBoxColumn objectDescr;
        private DataGridViewTextBoxColumn nameFider;
        private KryptonDataGridViewButtonColumn btSelect;
        private DataGridViewTextBoxColumn objectId;
        /// <summary>
        /// Its selected index is stored directly as t_formula.fmode.
        /// </summary>
        private KryptonComboBox cbFMode;
        private KryptonLabel lbFMode;
        /// <summary>
        /// Holds idparam as its value; it is the channel choice that Save actually writes.
        /// </summary>
        private KryptonComboBox cbDirect;
    }
}

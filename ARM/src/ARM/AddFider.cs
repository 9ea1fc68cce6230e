/*
 * Dialog for adding or editing a feeder record, backed by database queries run through DM. The
 * first constructor opens it in add mode under a parent reference. The second opens it in change
 * mode for an existing feeder and node, and turns read-only when the node id is 0. formLoad fills
 * the lookup combo boxes, scheme and zone lists and time zones, calls setMode, and then works out
 * read-only state from the user's CONF access rights. The SQL templates and parameter-name
 * constants describe rows in t_fidersparam and t_nodeparam, and TestKT checks that each
 * transformer coefficient pair is ordered high over low.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using ARM.Properties;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{

    public partial class addFider : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Переменные

        /// <summary>
        /// Form-level DataSet that holds tblDSInf, tblSchemes and tblSeasonW. The combo-box filler
        /// methods declare their own local ds, which hides this field, so their tables are not
        /// added here.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Chosen by the constructor: addNew for a new feeder, changeCur for editing an existing
        /// one.
        /// </summary>
        addMode mode;
        DM dm;
        /// <summary>
        /// idNode_old keeps the node id as passed to the edit constructor, even after idNode is
        /// looked up. formLoad tests it for 0 to force read-only mode.
        /// </summary>
        public int idFider, idNode, idNode_old;
        public string FiderName;
        /// <summary>
        /// Defaults to 1 in add mode. The edit constructor overwrites it with the caller's value.
        /// </summary>
        int eType = 1;
        int parentRef;
        public bool isLink = false;
        /// <summary>
        /// Interpolated string: the doubled braces become the single placeholders {0}, {1} and {2}
        /// for a later string.Format. The date literal is formatted once by
        /// MainVar.DateToDateFormat when the field is initialised, so every insert built from it
        /// carries the same dateval.
        /// </summary>
        readonly string sqlInsertNodeParam = $"INSERT INTO t_nodeparam(idnode, paramdenom, paramval, dateval) VALUES ({{0}}, '{{1}}', '{{2}}', {MainVar.DateToDateFormat(new DateTime(1753, 1, 1))})";
        DataSet dsControl = new DataSet();
        DataSet dsControlParam = new DataSet();
        ToolTip tt = new ToolTip();

        // Параметры
        const string sqlGetParam = "SELECT coalesce ((SELECT val FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'), '{2}')";
        /// <summary>
        /// The delete and insert templates take the feeder id as {0} and the parameter name as {1}.
        /// The template already supplies the quotes around the name and value.
        /// </summary>
        const string sqlDeleteParam = "DELETE FROM t_fidersparam WHERE idfiders = {0} AND paramname = '{1}'";
        const string sqlInsertParam = "INSERT INTO t_fidersparam(idfiders, paramname, val) VALUES ({0}, '{1}', '{2}')";
        /// <summary>
        /// coalesce over the subquery returns the caller's default {2} when the node has no row
        /// with that paramdenom, so the query always yields one value.
        /// </summary>
        const string sqlGetNodeParam = "SELECT coalesce ((SELECT paramval FROM t_nodeparam WHERE idnode = {0} AND paramdenom = '{1}'), '{2}')";
        const string sqlDeleteNodeParam = "DELETE FROM t_nodeparam WHERE idnode = {0} AND paramdenom = '{1}'";
        /// <summary>
        /// Parameter names used as the paramname or paramdenom keys in the templates above.
        /// </summary>
        const string cBYPASS_FIDER = "BYPASS_FIDER";
        const string cBYPASS_MODE = "BYPASS_MODE";
        const string cMAX_POWER = "MAX_POWER";
        const string cCON_POWER = "CON_POWER";
        const string cPHASE_CNT = "PHASE_CNT";
        const string cZONE_NAME = "ZONE_NAME";
        const string cZONE_OFFSET = "ZONE_OFFSET";
        const string cZONE_DST = "ZONE_DST";
        const string cCALC_DAY = "CALC_DAY";
        const string cZONE_SUT = "ZONE_SUT";
        const string cIS_FIXED = "IS_FIXED";
        const string cCOMP_PERCENT = "HP_COMP_PERCENT";
        const string cFIXED_DAY = "FIXED_DAY";
        const string cACCURACY_CLASS_TI = "ACCURACY_CLASS_TI";
        const string cACCURACY_CLASS_TU = "ACCURACY_CLASS_TU";
        const string cACCURACY_CLASS_TI_S = "ACCURACY_CLASS_TI_S";
        const string cACCURACY_CLASS_TU_S = "ACCURACY_CLASS_TU_S";
        const string cCALC_DR_IN = "CALC_DR_IN";
        const string cCALC_DR_OUT = "CALC_DR_OUT";
        const string cNEK_DR_IN = "NEK_IN";
        const string cNEK_DR_OUT = "NEK_OUT";
        public bool chKT;
        InputRest inputRest;
        /// <summary>
        /// Set by the edit constructor when idNode is 0, then computed again in formLoad from
        /// access rights and idNode_old.
        /// </summary>
        bool readOnly;
        string FiderNameLoad;
        string SortNumLoad;
        bool chBypass;
        string nextstate = "OFF";
        #endregion
        #region Формы
        /// <summary>
        /// Add-mode constructor. SetLang runs right after InitializeComponent because it needs the
        /// controls to exist, and it leaves btnOK showing the "add" caption.
        /// </summary>
        public addFider(DM _dm, int _parentRef)
        {
            // Создание нового фидера
            InitializeComponent();
            SetLang();
            mode = addMode.addNew;
            dm = _dm;
            parentRef = _parentRef;
        }
        /// <summary>
        /// Edit-mode constructor. SetLang sets btnOK to the "add" caption, so the caption is
        /// replaced with btOk afterwards, and this order must be kept.
        /// </summary>
        public addFider(DM _dm, int _idNode, int _idFider, int _eType)
        {
            // Параметры фидера redComm
            InitializeComponent();
            SetLang();
            mode = addMode.changeCur;
            dm = _dm;
            idFider = _idFider;
            idNode = _idNode;
            idNode_old = _idNode;
            eType = _eType;
            btnOK.Text = CommonResource.btOk;
            // A node id of 0 gives a view-only dialog: editing controls and OK/Cancel are hidden
            // and the schemes page is shown. idNode_old stays 0, so formLoad keeps the dialog
            // read-only.
            if (idNode == 0)
            {
                readOnly = true;
                btKoef.Visible = !readOnly;
                btSelBypass.Visible = !readOnly;
                btDelBypass.Visible = !readOnly;
                btAddJur.Visible = !readOnly;
                addNodeParams.Enabled = !readOnly;
                btnOK.Visible = false;
                btnCancel.Visible = false;
                tsSchemes.Visible = true;
                // The node id is resolved from t_ConfTree: the row of type FIDER whose objref
                // equals this feeder id.
                idNode = dm.GetNumberNE("select idnode from t_ConfTree where typedenom = 'FIDER' and objref = {0} ", idFider);
            }
        }
        /// <summary>
        /// Order matters. Lists are filled and setMode runs before the cbTransPower handler is
        /// attached, so selection changes made up to that point do not raise it. Read-only state
        /// and button visibility are settled last and replace anything set earlier.
        /// </summary>
        private void formLoad(object obj, EventArgs e)
        {
            // EIC code fields are shown only when CompareVersion reports the database version
            // above 3.1.0.
            if (MainVar.CompareVersion(MainVar.DB_VERS, "3.1.0") > 0)
                isEICCode = true;
            else
                isEICCode = false;
            lEICCode.Visible = edEICCode.Visible = isEICCode;
            cbTypeFilling();
            CbbTypeCalcFilling();
            cbResFilling();
            LoadFiderSchemes();
            LoadZones();
            cbTransPowerFilling();
            // A system parameter SORTNUM_READONLY equal to "1" locks the sort number field and its
            // label.
            if (dm.GetStringNE("select val from t_SysParam where Paramname ='SORTNUM_READONLY'") == "1")
            {
                edSortNum.Enabled = false;
                lblNum.Enabled = false;
            }
            //load list of timezones
            try
            {
                // The current time zone is preselected. If it is null, "FLE Standard Time" is used
                // when listed, and otherwise the first zone. Any exception is swallowed, so the
                // list may stay empty or partly filled and the dialog still opens.
                cbTimeZone.Items.AddRange(WorldClock.TimeZoneInformation.EnumZones().ToArray());
                cbTimeZone.SelectedItem = WorldClock.TimeZoneInformation.CurrentTimeZone ??
                    (WorldClock.TimeZoneInformation.EnumZones().Exists(x => x.Name == "FLE Standard Time") ? WorldClock.TimeZoneInformation.EnumZones().Find(x => x.Name == "FLE Standard Time") : WorldClock.TimeZoneInformation.EnumZones()[0]);
            }
            catch { }
            setMode();
            cbTransPower.SelectedIndexChanged += new EventHandler(cbTransPower_SelectedIndexChanged);
            grJournal.Columns["btDelPeriod"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // Both pages are hidden here. tsSchemes is made visible again at the end of this
            // method, and tsControl stays hidden.
            tsSchemes.Visible = false;
            tsControl.Visible = false;

            // Права доступа
            AppAccess appAccess = MainVar.UserInfo.getAppAccess(AppList.CONF);
            // Если цикла с доступом меньше FULL_ACCESS то readonly
            readOnly = appAccess == AppAccess.FULL_ACCESS || appAccess == AppAccess.FULL_ACCESS_NOUSER ? false : true;
            // Если столбца в объекте нет то, но мы мы в режиме добавления он все одно readonly. Это будет если режим 
            // добавления участка по визарду редактирования
            if (idNode_old == 0)
                readOnly = true;
            // Для состоянии readonly запретить работу с некоторыми кнопками
            btKoef.Visible = !readOnly;
            // Unlike the view-only branch in the edit constructor, readOnly here does not touch
            // addNodeParams.
            btSelBypass.Visible = !readOnly;
            btDelBypass.Visible = !readOnly;
            btAddJur.Visible = !readOnly;
            // Standing alone the dialog shows its own buttons; hosted (FiderMeterNode) the host supplies them.
            panBtn.Visible = TopLevel;
            btnOK.Visible = TopLevel;
            btnCancel.Visible = TopLevel;
            // Shown again after being hidden above, so the schemes page is visible whatever path
            // was taken.
            tsSchemes.Visible = true;
            // The navigator always opens on its first page.
            TC.SelectedIndex = 0;
        }

        string EICcodeload = "";
        /// <summary>
        /// Set in formLoad from the database version; it drives the visibility of lEICCode and
        /// edEICCode.
        /// </summary>
        bool isEICCode = false;
        /// <summary>
        /// Fills control captions and grid headers from CommonResource. It is called from both
        /// constructors before any data is loaded.
        /// </summary>
        private void SetLang()
        {
            this.Text = CommonResource.cPoint;

            btnOK.Text = CommonResource.lblAdd;
            btnCancel.Text = CommonResource.btCancel;

            tsMain.Text = CommonResource.tsMain;

            lblRes.Text = CommonResource.lblRes;
            lblNum.Text = CommonResource.lblNum;
            lblName.Text = CommonResource.lblName;
            lEICCode.Text = CommonResource.lEICCode;
            lblType.Text = CommonResource.lblType;
            lblTypeCalc.Text = CommonResource.lblTypeCalc;
            grbKoef.Text = CommonResource.cKT;
            lblDr.Text = CommonResource.lblDr;
            LKtIH.Text = CommonResource.LKtIH;
            LKtIL.Text = CommonResource.LKtIL;
            LKtUH.Text = CommonResource.LKtUH;
            LKtUL.Text = CommonResource.LKtUL;
            LKT.Text = CommonResource.LKT;
            lblAccuracyClassTI.Text = CommonResource.lblAccuracyClassTI;
            lblAccuracyClassTU.Text = CommonResource.lblAccuracyClassTU;
            LDTStart.Text = CommonResource.LDTStart;
            btKoef.Text = CommonResource.btOk;
            grbDrOut.Text = CommonResource.grOut;
            grbDrIn.Text = CommonResource.grIn;
            
            tsDopParam.Text = CommonResource.tsDopParam;
            btnInputRest.Text = CommonResource.lblInputRest;
            grbTime.Text = CommonResource.cTimeSetting;
            lblTimeZone.Text = CommonResource.lblTimeZone;
            cbDSLT.Text = CommonResource.cbDSLT;
            lblCalcDay.Text = CommonResource.lblCalcDay;
            lblDate.Text = CommonResource.cDateDay;
            lblZoneSut.Text = CommonResource.lblZoneSut;
            grbOther.Text = CommonResource.cFiderAdvancedProp;
            grbBalance.Text = CommonResource.cFiderBalance;
            grbNEK.Text = CommonResource.cFiderNEK;
            btnReplaceHistory.Text = CommonResource.btnReplaceHistory;

            tsBypass.Text = CommonResource.tsBypass;
            lOB.Text = CommonResource.lOB;

            lblCalcMode.Text = CommonResource.lblCalcMode;
            rb_BpSum.Text = CommonResource.lblSum;
            rb_BpReplace.Text = CommonResource.lblReplace;

            dtBeg.HeaderText = CommonResource.dtBeg;
            dtEnd.HeaderText = CommonResource.dtEnd;
            lblSwitchJournal.Text = CommonResource.lblSwitchJournal;
            lblStateChangeDate.Text = CommonResource.lblStateChangeDate;
            btAddJur.Text = CommonResource.btAddJur;
            tsControl.Text = CommonResource.tsControl;
            lblParams.Text = CommonResource.cParams;

            tsMetrology.Text = CommonResource.tsMetrology;
            lblIncl.Text = CommonResource.lblIncl;
            lblElem.Text = CommonResource.lblElem;
            lblConnectedPower.Text = CommonResource.lblConnectedPower;
            lblMaxPower.Text = CommonResource.lblMaxPower;
            lblKVt1.Text = CommonResource.kVt;
            lblKVt2.Text = CommonResource.kVt;
            tsSchemes.Text = CommonResource.mnSchemes;
			colName.HeaderText = CommonResource.lblName;
			cbIsFixed.Text = CommonResource.cIsFixed;
            lblFixedDay.Text = CommonResource.lblFixedDay;
            lCompensation.Text = CommonResource.cCompensationPercent;
            tabPageNodeParams.Text = CommonResource.tsReference;
            tabDataSource.Text = CommonResource.tabDSInform;
            // The data source grid headers are set by column index, so this depends on the column
            // order made by the designer.
            grdDS.Columns[0].HeaderText = CommonResource.txtDataSource;
            grdDS.Columns[1].HeaderText = CommonResource.logLastDateofData;
            lTransPower.Text = CommonResource.lTransPower;
        }

        #endregion

        #region Вызываемые процедуры        
        /// <summary>
        /// Puts the cursor in the name field once the dialog is on screen.
        /// </summary>
        private void addFider_Shown(object sender, EventArgs e)
        {
            edName.Focus();
        }

        /// <summary>
        /// For each TYPESOURCE entry in sp_list, takes the latest dt in d_gr30 for this feeder
        /// whose dr lies within 4 of the entry's val. For example, val 10 matches dr 6 to 14.
        /// dateDS is null when no row falls in that range.
        /// </summary>
        private void LoadDSInformation()
        {
            dm.ExecQry(ds, "tblDSInf", @"
            select sp.name_param as nameDS, (select max(dt) from d_gr30 gr where idfiders = {0} and dr >= sp.val-4 and dr <= sp.val+4) as dateDS  
from  sp_list sp
where denom = 'TYPESOURCE'
order by sp.name_param", idFider);
            grdDS.DataSource = ds.Tables["tblDSInf"];
        }

        /// <summary>
        /// Lists the trees in t_tree that have this feeder id among their members in t_treemembers.
        /// </summary>
        private void LoadFiderSchemes()
        {
            dm.ExecQry(ds, "tblSchemes", "SELECT idtree, nametree FROM t_tree WHERE idtree IN (SELECT idtree FROM t_treemembers WHERE idmember = {0})", idFider);
            grdSchemes.DataSource = ds.Tables["tblSchemes"];
        }

        private void LoadZones()
        {           
            // A leading row with val -1 and the cDayWithoutBreak caption goes ahead of the
            // sp_seasonw rows, and {1} receives MainVar.OraDual. If the query fails, the list is
            // unbound and the method returns before any selection is made.
            if (!dm.ExecQry(ds, "tblSeasonW", "SELECT -1 as val, '{0}' as name{1} UNION ALL SELECT idstree, name FROM sp_seasonw", CommonResource.cDayWithoutBreak, MainVar.OraDual))
            { cbbZoneSut.DataSource = string.Empty; return; }

            cbbZoneSut.DisplayMember = "name";    // Свойство, которое видит пользователь
            cbbZoneSut.ValueMember = "val";       // Внутренее свойство
            cbbZoneSut.DataSource = ds.Tables["tblSeasonW"];
            // The -1 row is the default selection.
            cbbZoneSut.SelectedValue = -1;
            MainVar.AdjustDropDownWidth(cbbZoneSut.ComboBox, "name");

        }

        /// <summary>
        /// Only types with idtypecalc above 0 are listed. The SelectedValueChanged handler is
        /// attached after binding, so the binding's own value change does not raise it.
        /// </summary>
        private void CbbTypeCalcFilling()
        {
            DataSet ds = new DataSet();
            dm.ExecQry(ds, "tblTypeCalc", "SELECT idtypecalc, nametypecalc FROM sp_typecalc WHERE idtypecalc > 0");

            cbbTypeCalc.ValueMember = "idtypecalc";
            cbbTypeCalc.DisplayMember = "nametypecalc";
            cbbTypeCalc.DataSource = ds.Tables["tblTypeCalc"];
            cbbTypeCalc.SelectedValueChanged += new EventHandler(cbbTypeCalc_SelectedValueChanged);
        }

        /// <summary>
        /// Types with idTypeFider above 0, ordered by id. Here DataSource is set before ValueMember
        /// and DisplayMember, and the index handler is attached last for the same reason as in the
        /// calculation-type list.
        /// </summary>
        private void cbTypeFilling()
        {
            DataSet ds = new DataSet();
            dm.ExecQry(ds, "sp_TypeFiders", "select * from sp_TypeFiders where idTypeFider > 0 order by idTypeFider ");
            cbType.DataSource = ds.Tables["sp_TypeFiders"];
            cbType.ValueMember = "idTypeFider";
            cbType.DisplayMember = "nameType";
            cbType.SelectedIndexChanged += new EventHandler(cbType_SelectedIndexChanged);
        }

        private void cbResFilling()
        {
            DataSet ds = new DataSet();
            // ETYPE rows whose val casts to an integer above 0. Sorting on the cast value orders
            // them numerically, so "10" comes after "9" rather than after "1".
            dm.ExecQry(ds, "Res", "select Val as idRes, ParamDescr as NameRes from t_SysParam where ParamName='ETYPE' and cast(val as integer) > 0 ORDER BY cast(val as integer)");
            cbRes.DisplayMember = "NameRes";
            cbRes.ValueMember = "idRes";
            cbRes.DataSource = ds.Tables["Res"];
            MainVar.AdjustDropDownWidth(cbRes.ComboBox, "nameres");
        }

        private void cbTransPowerFilling()
        {
            DataSet ds = new DataSet();
            // When CompareVersion reports the database above 4.3.0, the list is a "no selection"
            // row with id 0 followed by sp_trans entries of typetrans 1. The ord column keeps the
            // id 0 row first and sorts the rest by name. Otherwise only the id 0 row is returned.
            if (MainVar.CompareVersion(MainVar.DB_VERS, "4.3.0") > 0)
                dm.ExecQry(ds, "Trans", "select idTrans, nameTrans from (select 0 as ord, 0 as idTrans, '{0}' as nameTrans {1} union all select 1 as ord, idTrans, nameTrans from sp_trans where typetrans=1) t order by ord, nameTrans", CommonResource.cNoSelection, MainVar.OraDual);
            else
                dm.ExecQry(ds, "Trans", "select 0 as idTrans, '{0}' as nameTrans {1} ", CommonResource.cNoSelection, MainVar.OraDual);
            cbTransPower.DisplayMember = "nameTrans";
            cbTransPower.ValueMember = "idTrans";
            cbTransPower.DataSource = ds.Tables["Trans"];
            MainVar.AdjustDropDownWidth(cbTransPower.ComboBox, "nameTrans");
        }
        #endregion
        #region Тестирование

        /// <summary>
        /// Shared change handler for the coefficient fields; each change goes to RefreshKT.
        /// </summary>
        private void KTChange(object sender, EventArgs e)
        {
            RefreshKT();
        }

        /// <summary>
        /// Double.Parse throws on empty or non-numeric text, so the caller gets an exception rather
        /// than false. In each pair the high value must not be below the low one. For example, high
        /// 100 and low 5 passes, while high 5 and low 100 shows mIncorrectIKoef and returns false.
        /// Current is checked before voltage, and only the first error is shown.
        /// </summary>
        private bool TestKT()
        {
            double ktih = Double.Parse(edKtIH.Text);
            double ktil = Double.Parse(edKtIL.Text);
            double ktuh = Double.Parse(edKtUH.Text);
            double ktul = Double.Parse(edKtUL.Text);

            if (ktih < ktil)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mIncorrectIKoef, "");
                return false;
            }

            if (ktuh < ktul)
            {
                Err.ShowError(CommonResource.cError, CommonResource.mIncorrectUKoef, "");
                return false;
            }

            return true;
        }
        #endregion

        #region Элементы управления
        /// <summary>
        /// Controls created by the designer's InitializeComponent; SetLang, formLoad and the filler
        /// methods reach them through these fields.
        /// </summary>
        private IContainer components;
        private KryptonButton kryptonButton1;
        private KryptonLabel kryptonLabel8;
        private KryptonLabel kryptonLabel7;
        private KryptonLabel kryptonLabel6;
        private KryptonLabel kryptonLabel5;
        private KryptonLabel kryptonLabel4;
        private KryptonLabel kryptonLabel3;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel1;
        private KryptonPanel panBtn;
        private KryptonButton btnCancel;
        private KryptonButton btnOK;
        private KryptonPanel pnl;
        private KryptonLabel lblNum;
        private KryptonLabel lblName;
        private KryptonLabel LKtIH;
        private KryptonLabel LKtIL;
        private KryptonLabel LKtUH;
        private KryptonLabel LKtUL;
        private KryptonLabel LDTStart;
        private KryptonDateTimePicker edDTStart;
        private KryptonTextBox edKtUL;
        private KryptonTextBox edKtUH;
        private KryptonTextBox edKtIL;
        private KryptonTextBox edKtIH;
        private KryptonTextBox edName;
        private KryptonTextBox edSortNum;
        private KryptonLabel lblRes;
        private KryptonNavigator TC;
        private KryptonPage tsMain;
        private KryptonLabel LKT;
        private KryptonTextBox edKT;
        private KryptonPage tsDopParam;
        private KryptonPanel p3;
        private KryptonPage tsBypass;
        private KryptonPanel p4;
        private System.Windows.Forms.Button btSelBypass;
        private KryptonTextBox edBypass;
        private KryptonButton btDelBypass;
        private KryptonLabel lOB;
        private KryptonDataGridView grJournal;
        private KryptonLabel lblSwitchJournal;
        private KryptonLabel lblStateChangeDate;
        private System.Windows.Forms.DateTimePicker dtSwitch;
        private KryptonButton btAddJur;
        private KryptonPage tsControl;
        private KryptonSplitContainer scControl;
        private KryptonDataGridView grdControl;
        private KryptonDataGridView grdControlParam;
        private KryptonLabel lblParams;
        private DataGridViewTextBoxColumn dtBeg;
        private DataGridViewTextBoxColumn dtEnd;
        private KryptonDataGridViewButtonColumn btDelPeriod;
        private KryptonButton btKoef;
        private GroupBox grbTime;
        private KryptonCheckBox cbDSLT;
        private KryptonComboBox cbTimeZone;
        private KryptonLabel lblTimeZone;
        private KryptonPage tsMetrology;
        private KryptonPanel panelMetrology;
        private KryptonLabel lblIncl;
        private KryptonComboBox cbPhase;
        private KryptonLabel lblElem;
        private KryptonLabel lblConnectedPower;
        private KryptonLabel lblMaxPower;
        private KryptonLabel lblKVt2;
        private KryptonNumericUpDown tbMaxPower;
        private KryptonLabel lblKVt1;
        private KryptonNumericUpDown tbConPower;
        private KryptonLabel lblCalcMode;
        private KryptonRadioButton rb_BpReplace;
        private KryptonRadioButton rb_BpSum;
        private KryptonButton btnReplaceHistory;
        private KryptonPage tsSchemes;
        private KryptonPanel kryptonPanel2;
        private KryptonDataGridView grdSchemes;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colName;
        private KryptonButton btnInputRest;
        private KryptonLabel lblCalcDay;
        private KryptonLabel lblZoneSut;
        private KryptonComboBox cbbZoneSut;
        private KryptonNumericUpDown nudCalcDay;
        private GroupBox grbInOut;
        private KryptonLabel lblDate;
        private KryptonLabel lblType;
        private KryptonComboBox cbType;
        private GroupBox grbKoef;
        private GroupBox grbOther;
        private GroupBox groupBox1;
        private KryptonCheckBox cbIsFixed;
        private KryptonComboBox cbRes;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private KryptonPage tabPageNodeParams;
        private AddNodeParams addNodeParams;
        private KryptonLabel lEICCode;
        private KryptonTextBox edEICCode;
        private KryptonLabel lPrc;
        private KryptonNumericUpDown edCompensation;
        private KryptonLabel lCompensation;
        private KryptonPage tabDataSource;
        private KryptonDataGridView grdDS;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn nameDS;
        private DataGridViewTextBoxColumn dateDS;
        private KryptonTextBox txtFixedDay;
        private KryptonLabel lblFixedDay;
        private KryptonLabel lblAccuracyClassTI;
        private KryptonLabel lblAccuracyClassTU;
        private KryptonComboBox cbbAccuracyClassTU;
        private KryptonComboBox cbbAccuracyClassTI;
        private GroupBox grbNEK;
        private GroupBox grbNEKDrIn;
        private KryptonRadioButton rbtNEKAmIn;
        private KryptonRadioButton rbtNEKApIn;
        private GroupBox grbNEKDrOut;
        private KryptonRadioButton rbtNEKApOut;
        private KryptonRadioButton rbtNEKAmOut;
        private GroupBox grbBalance;
        private GroupBox grbDrIn;
        private KryptonRadioButton rbtAmIn;
        private KryptonRadioButton rbtApIn;
        private KryptonLabel lblDr;
        private GroupBox grbDrOut;
        private KryptonRadioButton rbtApOut;
        private KryptonRadioButton rbtAmOut;
        private KryptonComboBox cbbTypeCalc;
        private KryptonLabel lblTypeCalc;
        private KryptonComboBox cbTransPower;
        private KryptonLabel lTransPower;
        #endregion

    }
}

/*
 * Adds, edits or shows one meter record (a t_Schet row) on a feeder, working through the DM
 * data-access object. The first constructor prepares a new record; the second loads an existing
 * id, either read-only (viewInfo) or editable (changeCur). formLoad fills the vendor, graph and
 * channel lists, then SetMode puts the record's values into the controls. Choosing a meter type
 * rebuilds the parameter grid in dsParam. On OK, add() validates the input and writes the meter
 * row, tree node, metrology parameters, channel links, node parameters, start readings and
 * undercount values. formLoad hides the form's own buttons, so a host drives it through
 * ExternalFormLoad, ExternalOKClick and ExternalCancelClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Dialog whose behaviour depends on mode (add, change or view), on eType (1, 10 or other) and
    /// on the chosen meter type's basic type and SchetMode.
    /// </summary>
    public class addRegister : KryptonForm
    {
        /// <summary>
        /// Picks how add() turns the direction controls into the DrMeter value: ComboBox gives one
        /// power of two from edDr, CheckBoxes sums the four bit flags, and Channels looks the value
        /// up in sp_quality through the chosen channel node.
        /// </summary>
        private enum DrMode { ComboBox, CheckBoxes, Channels }
        /// <summary>
        /// Each value is an idnode in t_channels_tree and a noderef in t_channels_fiders.
        /// cbChannelsFilling lists every value except Telesignalization. SetMode and add() use the
        /// whole set to find or delete a feeder's channel links. The literal -2 that add() uses for
        /// TMX meters equals Telesignalization.
        /// </summary>
        private enum TelemechChannels { Telesignalization = -2, Amperage = -3, Voltage = -4, Frequency = -5, APower = -6, RPower = -7, SPower = -15, Others = -16, Readings = -17 }

        /// <summary>
        /// Set only in the constructors: addNew comes from the feeder constructor; viewInfo or
        /// changeCur comes from the record constructor, depending on Readonly_.
        /// </summary>
        private readonly addMode mode;
        /// <summary>
        /// Starts as CheckBoxes and is changed by cbMeterType_SelectedIndexChanged; add() reads it
        /// to build DrMeter.
        /// </summary>
        private DrMode drMode = DrMode.CheckBoxes;
        /// <summary>
        /// Written into the needsync, minsync and maxsync columns of a new t_Schet row. They are
        /// read from t_sysparam only in the feeder constructor; the record constructor leaves all
        /// three at 0, and the change path does not use them.
        /// </summary>
        private readonly int checkSync;
        /// <summary>
        /// A negative result from t_sysparam is replaced by 30 for the minimum and by 600 for the
        /// maximum.
        /// </summary>
        private readonly int DEF_METER_MINSYNC;
        private readonly int DEF_METER_MAXSYNC;
        
        /// <summary>
        /// idSchet of the record. It is 0 for a new meter until add() takes the next value from the
        /// t_Schet sequence. Queries run before then use 0, so for example "idSchet&lt;&gt;0"
        /// excludes nothing.
        /// </summary>
        private int id;
        /// <summary>
        /// Код узла дерева объектов, соответствующего добавляемому устройству учета 
        /// </summary>
        public int idNode;
        /// <summary>
        /// Filled after a successful save by parsing EdSer.Text, which CheckFields has already
        /// reduced to digits, as a 64-bit number.
        /// </summary>
        public long NewSerial;
        
        /// <summary>
        /// Given by the feeder constructor. The record constructor leaves it unset until SetMode
        /// reads idFiders from the loaded row.
        /// </summary>
        private int idFider;
        /// <summary>
        /// Parent node in t_ConfTree for a new meter's node. It is 0 when a record is opened, and
        /// only the addNew path reads it.
        /// </summary>
        private readonly int idFiderNode;
        /// <summary>
        /// Holds the "t_Schet" table with the loaded row and the "tblNextSchet" table with the
        /// meters that follow it on the same feeder.
        /// </summary>
        private readonly DataSet ds = new DataSet();
        /// <summary>
        /// Its "param" table is filled by cbMeterType_SelectedIndexChanged with columns paramname,
        /// paramdescr and val. add() walks that table, so a meter type must have been selected
        /// before saving.
        /// </summary>
        private readonly DataSet dsParam = new DataSet();
        private readonly DM dm;
        private readonly ToolTip tt = new ToolTip();
        /// <summary>
        /// Device kind passed in by the caller. Value 1 uses direction check boxes, 10 uses
        /// telemechanics channels, and any other value hides the extra start-value and direction
        /// controls.
        /// </summary>
        private readonly int eType = 1;
        /// <summary>
        /// True when the feeder already has a closed meter (dt_end not null). This shows the
        /// undercount panel and makes add() rewrite the VAL_DIF1..VAL_DIF4 parameters.
        /// </summary>
        private readonly bool hasPrev;

        /// <summary>
        /// Start time as loaded from the database; it stays MinValue for a new meter. add() passes
        /// it to DBMeter.SetStartValue together with the new start time.
        /// </summary>
        private DateTime dtStartOld = DateTime.MinValue;
        /// <summary>
        /// Removal time as formatted by MainVar.StrToDateTimeFormat, or the literal text "null"
        /// when the record has no dt_end. It is passed unchanged to the UPDATE_d_schet_dt_start
        /// procedure.
        /// </summary>
        private string DTEnd = "";

        /// <summary>
        /// Names of t_schetparam rows for the verification date, interval and accuracy class. The
        /// "S" suffix of an accuracy class is stored separately under ACCURACY_CLASS_S.
        /// </summary>
        private const string cCHECK_YEAR = "CHECK_YEAR";
        private const string cCHECK_QUARTER = "CHECK_QUARTER";
        private const string cCHECK_INTERVAL = "CHECK_INTERVAL";
        private const string cACCURACY_CLASS = "ACCURACY_CLASS";
        private const string cACCURACY_CLASS_S = "ACCURACY_CLASS_S";

        /// <summary>
        /// Format templates for one t_schetparam row. Changes are written as delete then insert,
        /// and reads fall back to the default in {2}. The {3} slot after the coalesce expression is
        /// filled with MainVar.OraDual.
        /// </summary>
        private const string sqlInsertParam = "insert into t_schetparam (idschet, paramname, val) values ({0}, '{1}', '{2}')";
        private const string sqlDeleteParam = "delete from t_schetparam where idschet = {0} and paramname = '{1}'";
        private const string sqlGetParam = "select coalesce ((select val from t_schetparam where idschet = {0} and paramname = '{1}'), '{2}'){3}";
        
#region Starting 'Zone sut metrages' values
        /// <summary>
        /// Per-zone start readings (tariff zones 1 to 3) for each direction.
        /// btnZoneSutStartVal_Click fills them, and add() stores a zero value as "-".
        /// </summary>
        private double startApT1;
        private double startAmT1;
        private double startRpT1;
        private double startRmT1;

        private double startApT2;
        private double startAmT2;
        private double startRpT2;
        private double startRmT2;

        private double startApT3;
        private double startAmT3;
        private double startRpT3;
        private double startRmT3;
#endregion

        /// <summary>
        /// Set at the end of SetMode. ExternalOKClick does nothing until then.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Meter type, graph type and logical number as shown right after loading. add() compares
        /// them with the current values to list the changes in the edit log message.
        /// </summary>
        private string typemeterload;
        private string typegraphload;
        private string logicmeterload;

        private IContainer components;
        private KryptonPanel panBtn;
        private KryptonButton BtCancel;
        private KryptonPanel pnl;
        private KryptonDateTimePicker EdDTStart;
        private KryptonLabel LDTStart;
        private KryptonLabel LSer;
        private KryptonLabel lblGraphType;
        private KryptonLabel lblMeterType;
        private KryptonTextBox EdSer;
        private KryptonButton BtOK;
        private KryptonComboBox cbGraphType;
        private KryptonComboBox cbMeterType;
        private KryptonLabel lblValStart;
        private KryptonTextBox EdValStart1;
        private KryptonLabel LValStart4;
        private KryptonTextBox EdValStart4;
        private KryptonLabel LValStart3;
        private KryptonTextBox EdValStart3;
        private KryptonLabel LValStart2;
        private KryptonTextBox EdValStart2;
        private KryptonLabel LValStart1;
        private KryptonLabel lblLogicalNumber;
        private KryptonTextBox edLogNum;
        private KryptonButton BtCorrect;
        private KryptonComboBox edDr;
        private KryptonLabel lblDir;
        private KryptonButton btDelData;
        private KryptonNavigator TC;
        private KryptonPage tsMain;
        private KryptonPage tsParam;
        private KryptonPanel kryptonPanel3;
        private KryptonDataGridView grdParam;
        private KryptonButton btCalcAutoread;
        private KryptonPanel panDr;
        private KryptonCheckBox cbRM;
        private KryptonCheckBox cbRP;
        private KryptonCheckBox cbAM;
        private KryptonCheckBox cbAP;
        private KryptonPage tsMetrology;
        private KryptonPanel panelMetrology;
        private KryptonLabel lblYears;
        private KryptonLabel lblInterval;
        private KryptonComboBox cbCheckQuarter;
        private KryptonLabel lblKvartal;
        private KryptonLabel lblPovDate;
        private KryptonLabel lblYear;
        private KryptonNumericUpDown nudCheckYear;
        private KryptonComboBox cbCheckInterval;
        private KryptonButton btnCalcLoss;
        private KryptonPage tsRemovedInfo;
        private KryptonPanel panRemovedInfo;
        private KryptonPanel panMetrages;
        private KryptonTextBox txtLastValRm;
        private KryptonTextBox txtLastValRp;
        private KryptonTextBox txtLastValAm;
        private KryptonTextBox txtLastValAp;
        private KryptonTextBox txtLastDtRm;
        private KryptonTextBox txtLastDtRp;
        private KryptonTextBox txtLastDtAm;
        private KryptonTextBox txtLastDtAp;
        private KryptonLabel lblRemoveMetrages;
        private KryptonLabel lblLastMetrages;
        private KryptonLabel lblAm;
        private KryptonLabel lblRm;
        private KryptonTextBox txtValEndRm;
        private KryptonLabel lblRp;
        private KryptonTextBox txtValEndRp;
        private KryptonTextBox txtValEndAm;
        private KryptonLabel lblAp;
        private KryptonTextBox txtValEndAp;
        private KryptonLabel lblEndMetrages;
        private KryptonDateTimePicker dtpRemoveDate;
        private KryptonLabel lblRemoveDate;
        private KryptonPanel panDif;
        private KryptonLabel lblDifAm;
        private KryptonLabel lblDifRm;
        private KryptonLabel lblDifRp;
        private KryptonLabel lblDifAp;
        private KryptonLabel lblDif;
        private KryptonTextBox txtDifEndRm;
        private KryptonTextBox txtDifEndRp;
        private KryptonTextBox txtDifEndAm;
        private KryptonTextBox txtDifEndAp;
        private KryptonDateTimePicker dtpStartNextSchet;
        private KryptonPanel panPokazStart;
        private KryptonPanel panDifStart;
        private KryptonLabel lblDifStart;
        private KryptonTextBox txtDifStartAp;
        private KryptonLabel lblDifStartAp;
        private KryptonTextBox txtDifStartAm;
        private KryptonLabel lblDifStartAm;
        private KryptonTextBox txtDifStartRp;
        private KryptonLabel lblDifStartRp;
        private KryptonTextBox txtDifStartRm;
        private KryptonLabel lblDifStartRm;
        private KryptonButton btnChangeStartData;
        private KryptonButton btnZoneSutStartVal;
        private KryptonComboBox cbbAccuracyClass;
        private KryptonLabel lblAccuracyClass;
        private KryptonComboBox cbVendor;
        private KryptonLabel lblVendor;
        private KryptonButton btUserMeterTypes;
        private KryptonPage tabPageNodeParams;
        private AddNodeParams addNodeParams;
        private KryptonComboBox cbbChannel;
        private KryptonButton btCurDate;
        private KryptonButton btDelAPParam;
        private KryptonGroupBox grbPoverka;
        private KryptonCheckBox chkbDataPov;

        /// <summary>
        /// Prepares the dialog for a new meter on feeder idFider_, to be placed under tree node
        /// idFiderNode_. It reads the sync defaults and checks whether the feeder has a previous
        /// closed meter.
        /// </summary>
        public addRegister(DM dm_, int idFider_,int idFiderNode_,int eType_)
        {
            InitializeComponent();
            // Reset to -1 here; add() sets it to the feeder id only after a successful insert, so
            // callers can tell whether a meter was added.
            MainVar.IdFiderLastMeterAdded=-1;
            SetLang();
            mode = addMode.addNew;
            Text = ARM.Properties.CommonResource.mnAddMeter;
            dm = dm_;
            idFider = idFider_;
            idFiderNode = idFiderNode_;
            eType = eType_;
            btDelData.Enabled = false;
            nudCheckYear.Value = DateTime.Today.Year;
            // Caps the year picker at the current year; the designer allows up to 3000.
            nudCheckYear.Maximum = DateTime.Today.Year;
            tsRemovedInfo.Visible = false;
            btnChangeStartData.Visible = false;

            // A negative CHECK_SYNC_METER value is stored as 0.
            checkSync = dm.GetNumberNE("SELECT val FROM t_sysparam WHERE paramname = 'CHECK_SYNC_METER' ");
            checkSync = checkSync < 0 ? 0 : checkSync;
            DEF_METER_MINSYNC = dm.GetNumberNE("SELECT val FROM t_sysparam WHERE paramname = 'DEF_METER_MINSYNC' ");
            DEF_METER_MINSYNC = DEF_METER_MINSYNC < 0 ? 30 : DEF_METER_MINSYNC;
	        DEF_METER_MAXSYNC = dm.GetNumberNE("SELECT val FROM t_sysparam WHERE paramname = 'DEF_METER_MAXSYNC' ");
            DEF_METER_MAXSYNC = DEF_METER_MAXSYNC < 0 ? 600 : DEF_METER_MAXSYNC;

            // A closed meter on the feeder means the new one continues it, so the undercount
            // fields are shown and later saved.
            hasPrev = dm.Exists("SELECT 1 FROM t_schet WHERE idfiders={0} AND dt_end is not null", idFider);
            if (hasPrev)
            {
                // Places the two panels side by side: panDifStart runs from 14 to 166 (width 152),
                // and the start readings panel moves to Left 171 with the same width.
                panPokazStart.Width = 152;
                panPokazStart.Left = 171;
                panDifStart.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the designer texts with resource strings. Both constructors call it right after
        /// InitializeComponent. The OK caption set here is later replaced by btOk in change mode.
        /// </summary>
        public void SetLang()
        {
            tsMain.Text = ARM.Properties.CommonResource.tsMain;
            lblMeterType.Text = ARM.Properties.CommonResource.lblMeterType;
            lblGraphType.Text = ARM.Properties.CommonResource.lblGraph;
            LSer.Text = ARM.Properties.CommonResource.LSer;
            lblDir.Text = ARM.Properties.CommonResource.mnCountDir;
            lblLogicalNumber.Text = ARM.Properties.CommonResource.lblLogicalNumber;
            LDTStart.Text = ARM.Properties.CommonResource.LDTimeStart;
            lblValStart.Text = ARM.Properties.CommonResource.lblValStart;
            btnZoneSutStartVal.Text = ARM.Properties.CommonResource.cZoneSutMetrages;
            btnChangeStartData.Text = ARM.Properties.CommonResource.btChangeUndercount;
            btDelData.Text = ARM.Properties.CommonResource.btDelData;
            btCalcAutoread.Text = ARM.Properties.CommonResource.btCountVal;
            BtCorrect.Text = ARM.Properties.CommonResource.btCorrect;
            btnCalcLoss.Text = ARM.Properties.CommonResource.btCalcLoss;
            lblDifStart.Text = ARM.Properties.CommonResource.lblUndercountKoef2;

            tsParam.Text = ARM.Properties.CommonResource.tsDopParam;

            tsMetrology.Text = ARM.Properties.CommonResource.tsMetrology;
            lblPovDate.Text = ARM.Properties.CommonResource.lblPovDate;
            grbPoverka.Text = ARM.Properties.CommonResource.lblPovDate;
            lblKvartal.Text = ARM.Properties.CommonResource.lblKvartal;
            lblYear.Text = ARM.Properties.CommonResource.lblYear;
            lblInterval.Text = ARM.Properties.CommonResource.lblInterval;
            lblYears.Text = ARM.Properties.CommonResource.lblYears;
            lblAccuracyClass.Text = ARM.Properties.CommonResource.lblAccurClass;

            tsRemovedInfo.Text = ARM.Properties.CommonResource.tsParamEnd;
            lblRemoveDate.Text = ARM.Properties.CommonResource.lblDTimeEnd;
            lblEndMetrages.Text = ARM.Properties.CommonResource.lblMetrages;
            lblLastMetrages.Text = ARM.Properties.CommonResource.lblLastMetrages;
            lblRemoveMetrages.Text = ARM.Properties.CommonResource.lblRemoveMetrages;
            lblDif.Text = ARM.Properties.CommonResource.lblUndercountKoef;

            lblVendor.Text = ARM.Properties.CommonResource.lblManufact;

            BtOK.Text = ARM.Properties.CommonResource.lblAdd;
            BtCancel.Text = ARM.Properties.CommonResource.btCancel;

            tt.SetToolTip(btUserMeterTypes, ARM.Properties.CommonResource.fUserMeterType);
            tt.SetToolTip(btCurDate, ARM.Properties.CommonResource.txtCurDate);

            tabPageNodeParams.Text = ARM.Properties.CommonResource.tsReference;

            btDelAPParam.Text = ARM.Properties.CommonResource.delMeterAutoParam;

	        chkbDataPov.Text = ARM.Properties.CommonResource.cbUseEndDate;
        }

        /// <summary>
        /// Opens the existing record id_ whose tree node is idNode_. Readonly_ chooses view mode,
        /// where the inputs are disabled and OK is hidden, or change mode. hasPrev is found through
        /// the record's own feeder, because idFider is not known until SetMode.
        /// </summary>
        public addRegister(DM dm_,int id_,int idNode_, int eType_, bool Readonly_)
        {
            InitializeComponent();
            SetLang();

            dm = dm_;
            id = id_;
            idNode = idNode_;
            eType = eType_;
            hasPrev = dm.Exists("SELECT 1 FROM t_schet WHERE idfiders = (SELECT idfiders FROM t_schet WHERE idschet = {0}) AND dt_end is not null", id);
            
            if (Readonly_)
            {
                mode = addMode.viewInfo;
                this.Text = ARM.Properties.CommonResource.mnMeterView;

                BtOK.Visible = false;
                cbVendor.Enabled = false;
                cbMeterType.Enabled = false;
                cbGraphType.Enabled = false;
                EdSer.ReadOnly = true;
                EdSer.BackColor = SystemColors.Control;
                grdParam.Enabled = false;
                edLogNum.Enabled = false;
                EdDTStart.Enabled = false;
                btCurDate.Enabled = false;

                cbAP.Enabled = false;
                cbAM.Enabled = false;
                cbRP.Enabled = false;
                cbRM.Enabled = false;

                EdValStart1.Enabled = false;
                EdValStart2.Enabled = false;
                EdValStart3.Enabled = false;
                EdValStart4.Enabled = false;
                btCalcAutoread.Enabled = false;

                cbCheckInterval.Enabled = false;
                cbCheckQuarter.Enabled = false;
                nudCheckYear.Enabled = false;

                btnChangeStartData.Visible = false;
            }
            else
            {
                mode = addMode.changeCur;
                this.Text = ARM.Properties.CommonResource.mnMeterChange;
                BtOK.Text = ARM.Properties.CommonResource.btOk;
                tsRemovedInfo.Visible = false;
            }
            // Both constructors' visibility settings for these buttons are overridden later,
            // because formLoad hides them after SetMode.
            btDelData.Visible = true;
            btDelData.Enabled = true;
            btCalcAutoread.Visible = true;
            btCalcAutoread.Enabled = true;
            btnZoneSutStartVal.Visible = false;

            // Default quarter; SetMode replaces it when the record has a stored verification year
            // above 1900.
            cbCheckQuarter.SelectedIndex = 0;
        }

        #region form events
        /// <summary>
        /// Handles Load and is also called by ExternalFormLoad. The lists must be filled before
        /// SetMode assigns SelectedValue. Binding the vendor list fires
        /// cbVendor_SelectedIndexChanged, which fills meter types, and that fires
        /// cbMeterType_SelectedIndexChanged, which builds the parameter grid. The original values
        /// are captured only after SetMode has applied the record.
        /// </summary>
        private void formLoad(object obj, EventArgs e)
        {
            TC.SelectedPage = tsMain;
            cbGraphTypeFilling();
            cbVendorFilling();
            cbChannelsFilling();
            SetMode();
            AdjustButtonsAndForm();
            typemeterload = cbMeterType.Text;
            typegraphload = cbGraphType.Text;
            logicmeterload = edLogNum.Text;

            AppAccess aAccess = MainVar.UserInfo.getAppAccess(AppList.CONF);
            // The meter-type editor button ends up visible only for FULL_ACCESS or
            // FULL_ACCESS_NOUSER; canUserMeterTypes is true for every other level.
            bool canUserMeterTypes = !(aAccess == AppAccess.FULL_ACCESS || aAccess == AppAccess.FULL_ACCESS_NOUSER);
            btUserMeterTypes.Visible = !canUserMeterTypes;

            // The form hides its own OK and Cancel buttons and the bottom panel, so a host must
            // call ExternalOKClick or ExternalCancelClick.
            panBtn.Visible = false;
            BtOK.Visible = false;
            BtCancel.Visible = false;

            btDelData.Visible = false;
            BtCorrect.Visible = false;
            
            btCalcAutoread.Visible = false;
            
            btnCalcLoss.Visible = false;
        }

        private void AdjustButtonsAndForm()
        {
        }
        /// <summary>
        /// Lets a host that embeds the form run the load sequence itself; sender is the form and
        /// the event args are null.
        /// </summary>
        public void ExternalFormLoad()
        {
            formLoad(this, null);
        }
        private void addRegister_Shown(object sender, EventArgs e)
        {
            cbMeterType.Focus();
        }

        /// <summary>
        /// Binds the graph-type list to sp_GRCom ordered by id. SelectedValue is idGRCom, which
        /// add() writes to t_Schet.idGRCOM.
        /// </summary>
        private void cbGraphTypeFilling()
        {
            DataSet dsGraphType = new DataSet();
            
            dm.ExecQry(dsGraphType, "sp_GRCom", "select * from sp_GRCom order by idGRCom");
            cbGraphType.DataSource = dsGraphType.Tables["sp_GRCom"];

            cbGraphType.ValueMember = "idGRCom";
            cbGraphType.DisplayMember = "nameGRCom";
        }

        /// <summary>
        /// Index 0 is the cAll row added by cbVendorFilling, so selecting it lists the meter types
        /// of every vendor.
        /// </summary>
        private void cbVendor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cbMeterTypeFilling(this.cbVendor.Text, cbVendor.SelectedIndex == 0);
        }

        /// <summary>
        /// Builds the vendor list as the cAll row plus one row per vendor in sp_TypeSchet for this
        /// eType, with order_string as the sort key. Binding the DataSource fires
        /// cbVendor_SelectedIndexChanged, which fills the meter types.
        /// </summary>
        private void cbVendorFilling()
        {
            DataSet dsVendor = new DataSet();
            string qry = String.Format("select txt from ( select '{0}' as Txt, '' as order_string{1} union all (select Vendor as Txt, Vendor as order_string from sp_TypeSchet where eType={2}{3} group by vendor ) ) t order by order_string", ARM.Properties.CommonResource.cAll, MainVar.OraDual, eType, "");
            
            dm.ExecQry(dsVendor, "sp_Vendor", qry);
            
            cbVendor.DataSource = dsVendor.Tables["sp_Vendor"];
            cbVendor.ValueMember = "Txt";
            cbVendor.DisplayMember = "Txt";
        }
        /// <summary>
        /// Lists user meter subtypes (sp_UserTypeSchet) joined to their basic types (sp_TypeSchet)
        /// for the current eType. An int Tag, which SetMode sets on a locked record, limits the
        /// list to subtypes of that basic type and vendor. isAll lists every vendor, with the name
        /// joined to the vendor in parentheses by MainVar.DbPlus. Otherwise only the given vendor
        /// is listed. Single quotes in the vendor are doubled before it goes into the SQL text.
        /// </summary>
        private void cbMeterTypeFilling(string vendor, bool isAll)
        {
            DataSet dsMeterType = new DataSet();
            string safeVendor = vendor == null ? null : vendor.Replace("'", "''");
            string qry;
            if (cbMeterType.Tag is int)
            {
                qry = string.Format("select u.idSubType, u.NameType as Txt from sp_UserTypeSchet u, sp_TypeSchet b where u.idBasicType=b.idtypeschet and b.vendor='{0}' and b.eType={1}{3} and u.idBasicType={2} order by u.sort_id, u.idsubtype", safeVendor, eType, cbMeterType.Tag, "");
            }
            else if (isAll)
            {
                qry = string.Format("select u.idSubType, u.NameType {0}' ('{0}b.vendor{0}')' as Txt from sp_UserTypeSchet u, sp_TypeSchet b where u.idBasicType=b.idtypeschet and b.EType={1}{2} order by b.vendor, u.sort_id, u.idsubtype", MainVar.DbPlus, eType, "");
            }
            else
            {
                qry = string.Format("select u.idSubType, u.NameType as Txt from sp_UserTypeSchet u, sp_TypeSchet b where u.idBasicType=b.idtypeschet and b.vendor='{0}' and b.eType={1}{2} order by u.sort_id, u.idsubtype", safeVendor, eType, "");
            }
            
            dm.ExecQry(dsMeterType, "sp_TypeSchet", qry);
            
            // ValueMember and DisplayMember are set before DataSource. When binding selects a row
            // and fires cbMeterType_SelectedIndexChanged, SelectedValue is then already idSubType
            // and not the whole row.
            cbMeterType.ValueMember = "idSubType";
            cbMeterType.DisplayMember = "Txt";
            cbMeterType.DataSource = dsMeterType.Tables["sp_TypeSchet"];
        }

        /// <summary>
        /// Loads the channel nodes -3, -4, -5, -6, -7, -15, -16 and -17 (every TelemechChannels
        /// value but Telesignalization), highest sortnum first. The designer sets DisplayMember to
        /// nodename and ValueMember to idnode.
        /// </summary>
        private void cbChannelsFilling()
        {
            var channelKeys = Enum.GetValues(typeof(TelemechChannels)).Cast<int>().Except(new int[] { (int) TelemechChannels.Telesignalization });
            string cmdText = $"SELECT idnode, nodename from t_channels_tree WHERE idnode in ({string.Join(",", channelKeys.Select(c => c.ToString()).ToArray())}) ORDER BY sortnum DESC";
            var dt = dm.ExecQryNE(cmdText);
            cbbChannel.DataSource = dt;
        }
        #endregion ...form events
        
        #region controls events

        /// <summary>
        /// Allows only digits plus character codes 8, 22 and 3 (Backspace, Ctrl+V, Ctrl+C). It also
        /// serves edLogNum. Pasted text can still contain other characters; CheckFields deals with
        /// those.
        /// </summary>
        private void EdSer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 3)
                {
                    e.Handled = false;
                }
                else e.Handled = true;
            }
        }
        #endregion ...controls events

        /// <summary>
        /// True when the feeder appears in t_formula_member under any formula listed in t_loss.
        /// SetMode uses it to show the loss button.
        /// </summary>
        public bool IsFiderWithLoss()
        {
            return dm.Exists("SELECT 1 FROM t_formula_member WHERE idfiders = ({0}) AND idformula in (SELECT idformula FROM t_loss)", idFider);
        }

        #region supportive methods
        /// <summary>
        /// Applies the eType layout, then fills the controls: defaults from Config for a new meter,
        /// or the stored record with its parameters, lock state and removal data. Last it points
        /// addNodeParams at the node and loads it. formLoad calls it after the lists are bound so
        /// the selections can match.
        /// </summary>
        public void SetMode()
        {
            if (eType == 1)
            {
                drMode = DrMode.CheckBoxes;
            }
            else
            {
                // For every eType except 1, only one start value (EdValStart1) stays visible, and
                // the direction controls are hidden.
                lblValStart.Text = ARM.Properties.CommonResource.mnConfigData;
                LValStart1.Visible = false;
                LValStart2.Visible = false;
                LValStart3.Visible = false;
                LValStart4.Visible = false;
                EdValStart2.Visible = false;
                EdValStart3.Visible = false;
                EdValStart4.Visible = false;

                lblDir.Visible = false;
                edDr.Visible = false;
                panDr.Visible = false;

                if (eType == 10)
                {
                    panPokazStart.Visible = false;
                }
            }

            switch (mode)
            {
                case addMode.addNew:
                    if (eType == 1)
                    {
                        // eType 1 defaults the graph type to id 40. The last used meter type is
                        // selected only if it is in the current list, so an id from another vendor
                        // or eType is not applied.
                        cbGraphType.SelectedValue = 40;
                        if (cbMeterType.DataSource is DataTable && ((DataTable) cbMeterType.DataSource).Rows.Cast<DataRow>().Any(r => r[cbMeterType.ValueMember].ToString() == Config.Instance.LastAddMeterID.ToString()))
                        {
                            cbMeterType.SelectedValue = Config.Instance.LastAddMeterID;
                        }
                    }
                    else
                    {
                        // For other eTypes the stored type is used, or 40 when none is stored. If
                        // that id is not in the list, Text stays empty and the first entry is
                        // tried; a list with no rows is ignored by the empty catch.
                        cbMeterType.SelectedValue = Config.Instance.LastAddMeterID == 0 ? 40 : Config.Instance.LastAddMeterID;
                        
                        if (cbMeterType.Text == "")
                        {
                            try
                            {
                                cbMeterType.SelectedIndex = 0;
                            }
                            catch
                            {
                            }
                        }
                        
                        // Graph type defaults to 50 when Config has none, and to the first entry
                        // when the id is not found.
                        cbGraphType.SelectedValue = Config.Instance.AddFiderGraphType == 0 ? 50 : Config.Instance.AddFiderGraphType;
                        
                        if (cbGraphType.Text == "")
                        {
                            cbGraphType.SelectedIndex = 0;
                        }
                    }

                    // New meters start 30 days back at midnight; today 14:20 becomes 00:00 thirty
                    // days earlier.
                    EdDTStart.Value = DateTime.Now.AddDays(-30).Date;
                    // Maps the month to a zero-based quarter index: months 1-3 give 0, and August
                    // gives (8-1)/3 = 2, the third entry.
                    cbCheckQuarter.SelectedIndex = (DateTime.Today.Month - 1) / 3;

                    btnCalcLoss.Visible = false;
                    btDelAPParam.Visible = false;
                    // Restores the interval and accuracy class saved by btnOK_Click after the
                    // previous successful add.
                    cbCheckInterval.Text = Config.Instance.LastMeterCheckInterval;
                    cbbAccuracyClass.SelectedIndex = Config.Instance.LastMeterAccuracyClass;
                    break;
                case addMode.changeCur:
                case addMode.viewInfo:
                    BtOK.Text = ARM.Properties.CommonResource.btOk;
                    BtCancel.Text = ARM.Properties.CommonResource.btCancel2;
                    
                    string qry = "SELECT s.*,v.vendor FROM t_Schet s, sp_typeschet v WHERE s.idSchet={0} and s.idtypeschet=v.idtypeschet";
                    // The record must exist: Rows[0] is read without a count check.
                    dm.ExecQry(ds, "t_Schet", qry, id);

                    DataRow dr = ds.Tables["t_Schet"].Rows[0];
                    idFider = Int32.Parse(dr["idFiders"].ToString());

                    // Keeps the loaded start time in dtStartOld for DBMeter.SetStartValue, and
                    // uses it for the two lock queries below.
                    EdDTStart.Value = dtStartOld = Convert.ToDateTime(dr["dt_start"]);

                    // Finds stored data from the start time onwards. lockVendor is d_autoread rows
                    // whose rcode is neither 211 nor 212; lockGraph is any d_gr row. Either one
                    // freezes the type family, serial, start time and start values; d_gr data also
                    // freezes the graph type.
                    bool lockVendor = dm.GetNumber("select count(*) from ( select 1 as c {0} where exists (select 1 from d_autoread where idFiders={1} and dt>={2} and rcode<>{3} and rcode<>{4})) t", MainVar.OraDual, idFider, MainVar.DateToDateTimeFormat(EdDTStart.Value), 211, 212) > 0;
                    bool lockGraph = dm.GetNumber("select count(*) from ( select 1 as c {0} where exists (select 1 from d_gr where idFiders={1} and dt>={2})) t", MainVar.OraDual, idFider, MainVar.DateToDateTimeFormat(EdDTStart.Value)) > 0;

                    if (lockVendor | lockGraph)
                    {
                        cbVendor.Enabled = false;
                        // Tag must be set before the vendor is selected below. Changing the vendor
                        // selection reloads the type list, and cbMeterTypeFilling then lists only
                        // subtypes of this basic type.
                        cbMeterType.Tag = Convert.ToInt32(dr["idTypeSchet"]);
                        EdSer.ReadOnly = true;
                        EdSer.BackColor = SystemColors.Control;
                        EdDTStart.Enabled = false;
                        btCurDate.Enabled = false;
                        EdValStart1.Enabled = false;
                        EdValStart2.Enabled = false;
                        EdValStart3.Enabled = false;
                        EdValStart4.Enabled = false;
                    }
                    if (lockGraph)
                    {
                        cbGraphType.Enabled = false;
                    }
                    cbVendor.SelectedValue = dr["Vendor"];
                    cbMeterType.SelectedValue = Convert.ToInt32(dr["idSubTypeSchet"]);
                    cbGraphType.SelectedValue = Convert.ToInt32(dr["idGRCOM"]);

                    // SchetMode 4 marks a meter type with a single counting direction: DrMeter is
                    // read as one power of two and the correction button is shown.
                    int schetMode = dm.GetNumber("SELECT SchetMode FROM sp_TypeSchet WHERE idTypeSchet = {0}", dr["idTypeSchet"].ToString());
                    
                    if (schetMode == 4)
                    {
                        BtCorrect.Visible = true;
                    }
                    EdSer.Text = dr["Serial"].ToString();
                    edLogNum.Text = dr["CallNum"].ToString();
                    
                    // DrMeter is a bit mask: 1 A+, 2 A-, 4 R+, 8 R-. For example 13 = 1+4+8 ticks
                    // A+, R+ and R-. In the single-direction case log2 gives the edDr index, so 4
                    // selects index 2, "R+".
                    int temp = int.Parse(dr["DrMeter"].ToString());
                    
                    if (schetMode == 4)
                    {
                        edDr.SelectedIndex = (int)Math.Log(temp, 2);
                    }
                    else
                    {
                        cbAP.Checked = ((temp & 1) != 0);
                        cbAM.Checked = ((temp & 2) != 0);
                        cbRP.Checked = ((temp & 4) != 0);
                        cbRM.Checked = ((temp & 8) != 0);
                    }

                    // dt_end is kept as SQL text, either a formatted date or "null", for the
                    // update procedure in add().
                    DTEnd = dr["dt_end"].ToString();
                    
                    if (DTEnd != "")
                    {
                        DTEnd = MainVar.StrToDateTimeFormat(DTEnd);
                    }
                    else
                    {
                        DTEnd = "null";
                    }

                    // Start readings are stored per direction as VAL_POKAZ_START1..4; a missing or
                    // empty value is shown as "-".
                    string paramValExtQry = "SELECT val FROM t_schetparam WHERE idschet = {0:G} AND paramname = 'VAL_POKAZ_START{1}'";
                    string val = dm.GetStringNE(paramValExtQry, id, 1);
                    EdValStart1.Text = string.IsNullOrEmpty(val) ? "-" : val;

                    val = dm.GetStringNE(paramValExtQry, id, 2);
                    EdValStart2.Text = string.IsNullOrEmpty(val) ? "-" : val;

                    val = dm.GetStringNE(paramValExtQry, id, 3);
                    EdValStart3.Text = string.IsNullOrEmpty(val) ? "-" : val;

                    val = dm.GetStringNE(paramValExtQry, id, 4);
                    EdValStart4.Text = string.IsNullOrEmpty(val) ? "-" : val;

                    int check;
                    // When CHECK_YEAR is missing the default is last year, which passes the test.
                    // add() stores 1900 when the date is marked as not set, and that fails the
                    // test and ticks chkbDataPov.
                    if ((check = dm.GetNumber(sqlGetParam, id, cCHECK_YEAR, DateTime.Today.Year - 1, MainVar.OraDual)) > 1900)
                    {
                        cbCheckQuarter.SelectedIndex = dm.GetNumber(sqlGetParam, id, cCHECK_QUARTER, 0, MainVar.OraDual);
                        nudCheckYear.Value = check;
                        chkbDataPov.Checked = false;
                    }
                    else
                    {
                        chkbDataPov.Checked = true;
                    }
                    // Called directly because setting Checked to the value it already has raises
                    // no CheckedChanged; this keeps the quarter and year controls enabled or
                    // disabled to match.
                    chkbDataPov_CheckedChanged(null, null);

                    cbCheckInterval.Text = dm.GetString(sqlGetParam, id, cCHECK_INTERVAL, 6, MainVar.OraDual);
                    
                    // Rebuilds the displayed class from its two stored parts, for example "0.5"
                    // and "S" giving "0.5S", which matches an item in cbbAccuracyClass. Defaults
                    // are 0.2 and no suffix.
                    string accklass = dm.GetString(sqlGetParam, id, cACCURACY_CLASS, 0.2, MainVar.OraDual);
                    string accklass_s = dm.GetString(sqlGetParam, id, cACCURACY_CLASS_S, "", MainVar.OraDual);
                    cbbAccuracyClass.Text = accklass + accklass_s;

                    // For a user-channel meter the channel combo is set to whichever
                    // TelemechChannels node the feeder is linked to.
                    if (eType == 10 && Convert.ToInt32(cbMeterType.SelectedValue) == (int)MeterType.UserChannel)
                    {
                        cbbChannel.SelectedValue = dm.GetNumber($"SELECT noderef FROM t_channels_fiders WHERE fiderref = {idFider} AND noderef in ({string.Join(",", Enum.GetValues(typeof(TelemechChannels)).Cast<int>().Select(c => c.ToString()))})");
                    }

                    btnCalcLoss.Visible = IsFiderWithLoss();
                    
                    // Fills the removal page: the removal time (the picker's MinDate when dt_end
                    // is null), then for each direction 1..4 the last d_gr time at or before
                    // dt_end and its reading, then the stored VAL_POKAZ_END values. cNo marks a
                    // missing time or value.
                    if (tsRemovedInfo.Parent != null)
                    {
                        dtpRemoveDate.Value = Convert.ToDateTime(dr["dt_end"] is DBNull ? dtpRemoveDate.MinDate : dr["dt_end"]);
                        string lastDateExtQry = "SELECT max(dt) FROM d_gr WHERE idfiders = {0} AND dr = {1} AND dt <= (SELECT dt_end FROM t_schet WHERE idschet = {2})";
                        
                        string lastDate = dm.GetString(lastDateExtQry, idFider, 1, id);
                        txtLastDtAp.Text = (string.IsNullOrEmpty(lastDate)) ? ARM.Properties.CommonResource.cNo : lastDate;
                        
                        lastDate = dm.GetStringNE(lastDateExtQry, idFider, 2, id);
                        txtLastDtAm.Text = (string.IsNullOrEmpty(lastDate)) ? ARM.Properties.CommonResource.cNo : lastDate;
                        
                        lastDate = dm.GetStringNE(lastDateExtQry, idFider, 3, id);
                        txtLastDtRp.Text = (string.IsNullOrEmpty(lastDate)) ? ARM.Properties.CommonResource.cNo : lastDate;
                        
                        lastDate = dm.GetStringNE(lastDateExtQry, idFider, 4, id);
                        txtLastDtRm.Text = (string.IsNullOrEmpty(lastDate)) ? ARM.Properties.CommonResource.cNo : lastDate;

                        lastDateExtQry = "SELECT val_pokaz FROM d_gr WHERE idfiders = {0} AND dr = {1} AND dt = {2:G}";
                        
                        // The value query runs only when a time was found, and parses the shown
                        // time text back into SQL form.
                        val = (txtLastDtAp.Text == ARM.Properties.CommonResource.cNo) ? ARM.Properties.CommonResource.cNo : dm.GetStringNE(lastDateExtQry, idFider, 1, MainVar.StrToDateTimeFormat(txtLastDtAp.Text));
                        txtLastValAp.Text = (string.IsNullOrEmpty(val)) ? ARM.Properties.CommonResource.cNo : val;
                        
                        val = (txtLastDtAm.Text == ARM.Properties.CommonResource.cNo) ? ARM.Properties.CommonResource.cNo : dm.GetStringNE(lastDateExtQry, idFider, 2, MainVar.StrToDateTimeFormat(txtLastDtAm.Text));
                        txtLastValAm.Text = (string.IsNullOrEmpty(val)) ? ARM.Properties.CommonResource.cNo : val;
                        
                        val = (txtLastDtRp.Text == ARM.Properties.CommonResource.cNo) ? ARM.Properties.CommonResource.cNo : dm.GetStringNE(lastDateExtQry, idFider, 3, MainVar.StrToDateTimeFormat(txtLastDtRp.Text));
                        txtLastValRp.Text = (string.IsNullOrEmpty(val)) ? ARM.Properties.CommonResource.cNo : val;
                        
                        val = (txtLastDtRm.Text == ARM.Properties.CommonResource.cNo) ? ARM.Properties.CommonResource.cNo : dm.GetStringNE(lastDateExtQry, idFider, 4, MainVar.StrToDateTimeFormat(txtLastDtRm.Text));
                        txtLastValRm.Text = (string.IsNullOrEmpty(val)) ? ARM.Properties.CommonResource.cNo : val;

                        paramValExtQry = "SELECT val FROM t_schetparam WHERE idschet = {0:G} AND paramname = 'VAL_POKAZ_END{1}'";
                        val = dm.GetStringNE(paramValExtQry, id, 1);
                        if (!string.IsNullOrEmpty(val))
                        {
                            txtValEndAp.Text = val;
                        }

                        val = dm.GetStringNE(paramValExtQry, id, 2);
                        if (!string.IsNullOrEmpty(val))
                        {
                            txtValEndAm.Text = val;
                        }

                        val = dm.GetStringNE(paramValExtQry, id, 3);
                        if (!string.IsNullOrEmpty(val))
                        {
                            txtValEndRp.Text = val;
                        }

                        val = dm.GetStringNE(paramValExtQry, id, 4);
                        if (!string.IsNullOrEmpty(val))
                        {
                            txtValEndRm.Text = val;
                        }

                        // Lists later meters on the same feeder by start time; the first row is
                        // the meter that directly replaced this one.
                        lastDateExtQry = "SELECT idschet FROM t_schet WHERE dt_start > (SELECT dt_start FROM t_schet WHERE idschet = {0}) AND idfiders = {1} ORDER BY dt_start";
                        
                        if (dm.ExecQry(ds, "tblNextSchet", lastDateExtQry, id, idFider))
                        {
                            if (ds.Tables["tblNextSchet"].Rows.Count > 0)
                            {
                                // VAL_DIF values are stored divided by the feeder factor at a date
                                // (see add()), so they are multiplied back for display. A stored
                                // 12.5 with a factor of 40 shows as 500. Text that does not parse
                                // leaves the field at its designer "0".
                                double correctKoef = dm.GetDouble("SELECT {0}fgetfiderkoef({1}, {2}){3}", MainVar.FuncPrefix, idFider, MainVar.StrToDateTimeFormatNoZone(dtpRemoveDate.Value.ToString(MainVar.cDTime)),MainVar.OraDual);
                                int koefSchet = Convert.ToInt32(ds.Tables["tblNextSchet"].Rows[0]["idschet"]);
                                dtpStartNextSchet.Value = dm.GetDateTime("SELECT dt_start FROM t_schet WHERE idschet = {0}", koefSchet);

                                paramValExtQry = "SELECT val FROM t_schetparam WHERE idschet = {0:G} AND paramname = 'VAL_DIF{1}'";

                                val = dm.GetStringNE(paramValExtQry, koefSchet, 1);
                                double val_dif;
                                if (double.TryParse(val, out val_dif))
                                {
                                    txtDifEndAp.Text = (val_dif*correctKoef).ToString();
                                }

                                val = dm.GetStringNE(paramValExtQry, koefSchet, 2);
                                if (double.TryParse(val, out val_dif))
                                {
                                    txtDifEndAm.Text = (val_dif * correctKoef).ToString();
                                }

                                val = dm.GetStringNE(paramValExtQry, koefSchet, 3);
                                if (double.TryParse(val, out val_dif))
                                {
                                    txtDifEndRp.Text = (val_dif * correctKoef).ToString();
                                }

                                val = dm.GetStringNE(paramValExtQry, koefSchet, 4);
                                if (double.TryParse(val, out val_dif))
                                {
                                    txtDifEndRm.Text = (val_dif * correctKoef).ToString();
                                }
                            }
                        }
                    }

                    break;
            }

            // The node-parameter control is bound to this meter's tree node. For a new meter
            // idNode is still 0 here; add() sets the real id before saving.
            addNodeParams.Dm = dm;
            addNodeParams.NodeId = idNode;
            addNodeParams.TypeDenom = "METER";
            addNodeParams.EtypeParam = eType.ToString();
            addNodeParams.LoadParams();

            isLoaded = true;
        }

        /// <summary>
        /// Runs add(). For a new meter it then stores the type, graph type, interval and accuracy
        /// class in Config for the next add. NewSerial is set and DialogResult becomes OK, which
        /// closes a modal dialog. Nothing changes if add() fails.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (add())
            {
                if (mode == addMode.addNew && cbMeterType.Visible)
                {
                    Config.Instance.LastAddMeterID = Convert.ToInt32(cbMeterType.SelectedValue);
                }

                if (mode == addMode.addNew && cbGraphType.Visible)
                {
                    Config.Instance.AddFiderGraphType = Convert.ToInt32(cbGraphType.SelectedValue);
                }

                if (mode == addMode.addNew)
                {
                    Config.Instance.LastMeterCheckInterval = cbCheckInterval.Text;
                    Config.Instance.LastMeterAccuracyClass = cbbAccuracyClass.SelectedIndex;
                }

                NewSerial = Convert.ToInt64(EdSer.Text);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Ignored until SetMode has finished, so a host cannot save a half-loaded form.
        /// </summary>
        public void ExternalOKClick()
        {
            if (!isLoaded)
                return;

            btnOK_Click(null, null);
        }

        /// <summary>
        /// Clicks the hidden Cancel button, whose DialogResult is Cancel.
        /// </summary>
        public void ExternalCancelClick()
        {
            BtCancel.PerformClick();
        }

        /// <summary>
        /// Removes non-digits from the serial and rejects the input if anything was removed, for
        /// example "12A4" (4 characters) becomes "124" (3), or if the serial ends up empty. The
        /// logical number is cleaned the same way but never rejected.
        /// </summary>
        private bool CheckFields()
        {
            int len1 = EdSer.Text.Length;
            
            EdSer.Text = Regex.Replace(EdSer.Text, "[^0-9]", "");
            
            int len2 = EdSer.Text.Length;
            
            if (len1 != len2)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.txtErrSerNum, "");
                EdSer.Focus();
                return false;
            }
            
            if (EdSer.Text == "")
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mnNoSerial, "");
                return false;
            }

            edLogNum.Text = Regex.Replace(edLogNum.Text, "[^0-9]", "");

            return true;
        }

        /// <summary>
        /// Only in the older channel mode (UseNewChannels false) does it switch on the USE_CHANNELS
        /// system parameter.
        /// </summary>
        private void TurnOnChannels()
        {
            if (!MainVar.UseNewChannels)
                dm.ExecCommandNE("UPDATE t_sysparam SET val = '1' WHERE paramname = 'USE_CHANNELS'");
        }

        /// <summary>
        /// Saves the dialog. It validates, rejects a serial already used by another active meter of
        /// the same basic type, and derives DrMeter. Then it inserts or updates the record and its
        /// metrology parameters, syncs telemechanics channel links, and saves node parameters in a
        /// transaction. Last come the start readings, undercount values and grid parameters. It
        /// returns false after showing an error or when node parameters fail; later steps run only
        /// after the earlier ones succeed.
        /// </summary>
        private bool add()
        {
            if (!CheckFields())
                return false;

            int idSubTypeSchet = Convert.ToInt32(cbMeterType.SelectedValue);
            // Uniqueness and the stored idTypeSchet use the basic type, so two subtypes of one
            // basic type share the serial space.
            int idTypeSchet = dm.GetNumber("select idBasicType from sp_UserTypeSchet where idSubType={0}", idSubTypeSchet);

            // Only meters still in service (dt_end null) count, and the record's own id is
            // excluded so saving unchanged does not clash. The error shows the path of the feeder
            // that holds the duplicate.
            if (dm.Exists("SELECT 1 FROM t_Schet WHERE Serial = {0} and idTypeSchet={1} and idSchet<>{2} and dt_end is null",EdSer.Text,idTypeSchet,id))
            {
                int id_otherfider = dm.GetNumber("SELECT idfiders from t_Schet WHERE Serial = {0} and idTypeSchet={1} and idSchet<>{2} and dt_end is null", EdSer.Text, idTypeSchet, id);
                string path = dm.GetStringNE("select {1}fgetfiderpath({0},1)", id_otherfider,MainVar.FuncPrefix);
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mnCopyMeter + "\r\n" + ARM.Properties.CommonResource.cPath + ": " +path, String.Empty);
                return false;
            }
 
            // Drops seconds and milliseconds so the stored start falls on a whole minute:
            // 10:15:42.500 becomes 10:15:00.000.
            EdDTStart.Value = EdDTStart.Value.AddSeconds(-EdDTStart.Value.Second).AddMilliseconds(-EdDTStart.Value.Millisecond);
            int DrMeter = 0;
            
            // With the combo, basic type 11 stores 2^index (index 3, "R-", gives 8); any other
            // basic type stores 1. With check boxes the flags are added, so A+ and R+ give 1+4 =
            // 5.
            if (drMode == DrMode.ComboBox)
            {
                if (idTypeSchet == 11)
                    DrMeter = (int)Math.Pow(2, edDr.SelectedIndex);
                else
                    DrMeter = 1;
            }
            else if (drMode == DrMode.CheckBoxes)
            {
                if (cbAP.Checked)
                {
                    ++DrMeter;
                }
                if (cbAM.Checked)
                {
                    DrMeter += 2;
                }
                if (cbRP.Checked)
                {
                    DrMeter += 4;
                }
                if (cbRM.Checked)
                {
                    DrMeter += 8;
                }
            }
            else if (drMode == DrMode.Channels)
            {
                // Takes dr from sp_quality for the parameter of the chosen channel node, or node
                // -2 for TMX. Exactly one of the row-limit fragments is non-empty, chosen by
                // cDB_TYPE: TOP 1 for MS, rownum = 1 for ORA, LIMIT 1 for PG. If no value comes
                // back, as int.MinValue, DrMeter becomes 1.
                DrMeter = dm.GetNumberNE("SELECT dr FROM sp_quality WHERE idparam = (SELECT{0} paramref FROM t_channels WHERE noderef = {1}{2}{3})", MainVar.cDB_TYPE == "MS" ? " TOP 1" : string.Empty, idTypeSchet == (int) MeterType.TMX ? "-2" : cbbChannel.SelectedValue, MainVar.cDB_TYPE == "ORA" ? " AND rownum = 1" : string.Empty, MainVar.cDB_TYPE == "PG" ? " LIMIT 1" : string.Empty);
                if (DrMeter == int.MinValue)
                    DrMeter = 1;
            }

            switch (mode)
            {
                case addMode.addNew:
                    try
                    {
                        // Both keys come from sequences. The tree node is named after the serial
                        // and points back to the meter row through objRef.
                        id = dm.GetNextIdFromSequence("t_Schet");
                        dm.ExecCommand("INSERT INTO t_Schet (idSchet, idFiders, idTypeSchet, idSubTypeSchet, idGRCOM, Serial, dt_start, DrMeter, needsync,minsync,maxsync) VALUES ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})",
                                       id.ToString(), idFider.ToString(), idTypeSchet, idSubTypeSchet, cbGraphType.SelectedValue.ToString(), EdSer.Text, MainVar.StrToDateTimeFormat(EdDTStart.Value.ToString(MainVar.cDTime)),DrMeter,checkSync,DEF_METER_MINSYNC,DEF_METER_MAXSYNC);
                        idNode = dm.GetNextIdFromSequence("t_ConfTree");
                        dm.ExecCommand("INSERT INTO t_ConfTree (idNode, TypeDenom, NodeName, objRef, ParentRef, EType)  VALUES({0},'METER','{1}',{2},{3},{4})",
                                       idNode, EdSer.Text, id, idFiderNode, eType);
                        
                        if (edLogNum.Text != "")
                        {
                            dm.ExecCommand("update t_schet set CallNum={0} where idSchet={1}", edLogNum.Text, id);
                        }

                        // The "not set" box stores year 1900, which SetMode's test above 1900
                        // reads back as not set.
                        int yearCheck = Convert.ToInt32(nudCheckYear.Value);
                        if (chkbDataPov.Checked)
                        {
                            yearCheck = 1900;
                        }
                        dm.ExecCommand(sqlInsertParam, id, cCHECK_QUARTER, cbCheckQuarter.SelectedIndex);
                        dm.ExecCommand(sqlInsertParam, id, cCHECK_INTERVAL, cbCheckInterval.Text.Replace("'", "''"));
                        dm.ExecCommand(sqlInsertParam, id, cCHECK_YEAR, yearCheck);
                        
                        // An "S" in the class is moved to its own parameter: "0.2S" stores
                        // ACCURACY_CLASS "0.2" and ACCURACY_CLASS_S "S".
                        string acvalue = cbbAccuracyClass.Text;
                        if (acvalue.Contains("S"))
                        {
                            acvalue = acvalue.Replace("S", "");
                            dm.ExecCommand(sqlInsertParam, id, cACCURACY_CLASS_S, "S");
                        }

                        dm.ExecCommand(sqlInsertParam, id, cACCURACY_CLASS, acvalue);

                        // Links a feeder of an eType with a standard channel only if it has no
                        // channel link yet. In the old mode the USE_CHANNELS flag is switched on
                        // only when no other meter of any standard-channel eType exists. In the
                        // new mode the feeder is linked to that eType's standard channel node.
                        if (MainVar.StdChannels.Keys.Contains(eType) && dm.GetNumberNE("select count(*) from t_channels_fiders WHERE fiderref = {0}",idFider) == 0)
                        {
                            if (!MainVar.UseNewChannels)
                            {
                                string qry = String.Format("select count(*) from t_fiders f join t_schet s on f.idfiders=s.idfiders where etype in ({0}) and idSchet<>{1}", String.Join(",", MainVar.StdChannels.Keys.Select(c => c.ToString()).ToArray()), id);

                                if (dm.GetNumberNE(qry) == 0)
                                {
                                    TurnOnChannels();
                                }
                            }
                            if (MainVar.UseNewChannels)
                                dm.ExecCommand("INSERT INTO t_channels_fiders (noderef, fiderref) VALUES ({0}, {1})", MainVar.StdChannels[eType], idFider);
                        }
                        
                        MainVar.ToDbLog(MainVar.DbLogMessageType.MeterAdd, id, string.Format(ARM.Properties.CommonResource.logAddMeter, cbMeterType.Text, EdSer.Text));
 
                        // When the utc_journal table exists and the meter has directions, the
                        // HP_UTC_ID of the feeder node's parent is read. If that value is longer
                        // than two characters, an add entry goes in through MainVar.localDM, not
                        // dm. The change time is written as dd.MM.yyyy HH:mm and converted with
                        // SQL Server style 104; the start time comes from {9}.
                        if (dm.IsTableExists("utc_journal","public") && DrMeter>0)
                        {
                            int idholder = dm.GetNumberNE("select parentref from t_ConfTree where idnode={0}", idFiderNode);
                            string utc = dm.GetStringNE("select ParamVal from t_NodeParam where idnode={0} and ParamDenom='HP_UTC_ID'", idholder);
                            if (utc.Length > 2)
                            {
                                DateTime now = DateTime.Now;
                                string ntime = now.ToString("dd.MM.yyyy HH:mm");
                                string format = "insert into dbo.utc_journal (TYPE_BLOCK, IDADDRESS,IDFIDERS,DT_START,DT_END,DT_MODIFY, IDSCHET,IDTYPESCHET ,NAMETYPE ,VENDOR,SERIAL,DRMETER  ) values(1,{0},{1},{9},null,convert(datetime, '{2}', 104), {3},{4},'{5}','{6}',{7},{8} )";

                                string qry = string.Format(format, utc, idFider, ntime, id, idSubTypeSchet, cbMeterType.Text.Replace("'", "''"), cbVendor.Text.Replace("'", "''"), EdSer.Text, DrMeter, MainVar.StrToDateTimeFormat(EdDTStart.Value.ToString(MainVar.cDTime)));
                                MainVar.localDM.ExecCommandNE(qry);
                            }
                        }

                        // Tells the caller which feeder and tree node received the new meter.
                        MainVar.IdFiderLastMeterAdded = idFider;
                        MainVar.IdNodeLastMeterAdded = idFiderNode;
                        Config.Instance.LastAddMeterID = idSubTypeSchet;
                    }
                    catch (Exception ex)
                    {
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mnAddMeterErr, ex.ToString());
                        return false;
                    }
                    break;
                case addMode.changeCur:
                    try
                    {

                        // The stored procedure rewrites the main columns, including start and end
                        // time, and must return "OK". Any other result, or a failed subtype
                        // update, jumps to the error message and returns false.
                        if (dm.ExecProc(MainVar.Procedure.UPDATE_d_schet_dt_start, idFider.ToString(), idTypeSchet, cbGraphType.SelectedValue.ToString(), EdSer.Text, MainVar.StrToDateTimeFormat(EdDTStart.Value.ToString(MainVar.cDTime)), DTEnd, 0, id.ToString()) != "OK")
                            throw (new Exception());

                        if (!dm.ExecCommand("update t_Schet set idSubTypeSchet={0} where idSchet={1}", idSubTypeSchet, id))
                            throw (new Exception());
                        dm.ExecCommand("update t_ConfTree set NodeName='{0}' where idNode={1}", EdSer.Text, idNode);
                        
                        object exists = dm.GetObject("select CallNum from t_schet where idSchet={0}", id);
                        // CallNum is written only when it differs from the stored value; an empty
                        // field stores SQL null.
                        if (exists == null || exists.ToString() != edLogNum.Text)
                        {
                            dm.ExecCommand("UPDATE t_schet SET callnum = {0} WHERE idschet = {1}", string.IsNullOrEmpty(edLogNum.Text) ? "null" : edLogNum.Text, id);
                        }

                        dm.ExecCommand("update t_schet set DrMeter={0} where idSchet={1}", DrMeter, id);

                        int yearCheck = Convert.ToInt32(nudCheckYear.Value);
                        if (chkbDataPov.Checked)
                        {
                            yearCheck = 1900;
                        }
                        // Each metrology parameter is replaced by delete then insert, so no
                        // duplicate rows build up. Both accuracy rows are deleted first, so a
                        // class without "S" leaves no old suffix row behind.
                        dm.ExecCommand(sqlDeleteParam, id, cCHECK_QUARTER);
                        dm.ExecCommand(sqlInsertParam, id, cCHECK_QUARTER, cbCheckQuarter.SelectedIndex);
                        
                        dm.ExecCommand(sqlDeleteParam, id, cCHECK_INTERVAL);
                        dm.ExecCommand(sqlInsertParam, id, cCHECK_INTERVAL, cbCheckInterval.Text.Replace("'", "''"));
                        
                        dm.ExecCommand(sqlDeleteParam, id, cCHECK_YEAR);
                        dm.ExecCommand(sqlInsertParam, id, cCHECK_YEAR, yearCheck);
                        
                        dm.ExecCommand(sqlDeleteParam, id, cACCURACY_CLASS);
                        dm.ExecCommand(sqlDeleteParam, id, cACCURACY_CLASS_S);
                        string acvalue = cbbAccuracyClass.Text;
                        if (acvalue.Contains("S"))
                        {
                            acvalue = acvalue.Replace("S", "");
                            dm.ExecCommand(sqlInsertParam, id, cACCURACY_CLASS_S, "S");
                        }

                        dm.ExecCommand(sqlInsertParam, id, cACCURACY_CLASS, acvalue);

                        string changeParams = "";
                        // Appends the changed fields to the log text as label[old/new]. A type
                        // change from X to Y adds " <cChangeParam>(<lblMeterType>[X/Y] )".
                        if (typemeterload != cbMeterType.Text || typegraphload != cbGraphType.Text || logicmeterload != edLogNum.Text)
                        {
                            changeParams = " " + ARM.Properties.CommonResource.cChangeParam + "(";
                            if (typemeterload != cbMeterType.Text)
                            {
                                changeParams += ARM.Properties.CommonResource.lblMeterType + "[" + typemeterload + "/" + cbMeterType.Text + "] ";
                            }
                            if(typegraphload != cbGraphType.Text)
                            {
                                changeParams += ARM.Properties.CommonResource.lblGraph + "["+typegraphload+"/"+cbGraphType.Text+"] ";
                            }
                            if(logicmeterload != edLogNum.Text)
                            {
                                changeParams += ARM.Properties.CommonResource.lblLogicalNumber2 + "["+logicmeterload+"/"+edLogNum.Text+"] ";
                            }
                            changeParams += ")";
                        }
                        MainVar.ToDbLog(MainVar.DbLogMessageType.MeterEdit, id, string.Format(ARM.Properties.CommonResource.logMeterCh, cbMeterType.Text, EdSer.Text) + changeParams);
 
                        if (dm.IsTableExists("utc_journal","public"))
                        {
                            // Here the holder is the grandparent of the meter node (meter, feeder
                            // node, holder), the same node the add path reaches as the parent of
                            // idFiderNode. The entry has no start time.
                            int tm_idholder = dm.GetNumberNE(" select parentref from t_ConfTree where idnode=(select parentref from t_ConfTree where idnode = {0})",idNode);
                            string tm_utc = dm.GetStringNE("select ParamVal from t_NodeParam where idnode={0} and ParamDenom='HP_UTC_ID'", tm_idholder);
                            if (tm_utc.Length > 2)
                            {
                                DateTime now = DateTime.Now;
                                string ntime = now.ToString("dd.MM.yyyy HH:mm");
                                string format = "insert into dbo.utc_journal (TYPE_BLOCK, IDADDRESS,IDFIDERS,DT_START,DT_END,DT_MODIFY, IDSCHET,IDTYPESCHET ,NAMETYPE ,VENDOR,SERIAL,DRMETER  ) values(1,{0},{1},null,null,convert(datetime, '{2}', 104), {3},{4},'{5}','{6}',{7},{8} )";
                                string qry = string.Format(format, tm_utc, idFider, ntime, id, idSubTypeSchet, cbMeterType.Text.Replace("'", "''"), cbVendor.Text.Replace("'", "''"), EdSer.Text, DrMeter, MainVar.StrToDateTimeFormat(EdDTStart.Value.ToString(MainVar.cDTime)));
                                MainVar.localDM.ExecCommandNE(qry);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.mnRefreshMeterErr, ex.ToString());
                        return false;
                    }
                    break;
            }

            // For eType 10 the feeder's links to every TelemechChannels node are deleted and then
            // one is inserted: node -2 for TMX, otherwise the chosen channel if one is selected.
            // The old mode also switches on USE_CHANNELS.
            if (eType == 10)
            {
                if (!MainVar.UseNewChannels)
                    TurnOnChannels();

                dm.ExecCommand("DELETE FROM t_channels_fiders WHERE fiderref = {0} AND noderef in ({1})", idFider, string.Join(",", Enum.GetValues(typeof(TelemechChannels)).Cast<int>().Select(c => c.ToString())));
                if (idTypeSchet == (int)MeterType.TMX || cbbChannel.SelectedValue != null)
                {
                    string sqlText = "INSERT INTO t_channels_fiders (noderef, fiderref) VALUES ({0}, {1})";
                    dm.ExecCommand(sqlText, idTypeSchet == (int)MeterType.TMX ? -2 : cbbChannel.SelectedValue, idFider);
                }
            }

            try
            {
                // NodeId is set again because a new meter gets its tree node id only during this
                // save. Deleting then saving runs in one transaction, rolled back when SaveParams
                // returns false or anything throws.
                addNodeParams.NodeId = idNode;
                dm.StartTransaction();
                addNodeParams.DeleteParams();
                if (!addNodeParams.SaveParams())
                {
                    dm.RollbackTransaction();
                    return false;
                }
                dm.CommitTransaction();
            }
            catch
            {
                dm.RollbackTransaction();
                return false;
            }

            // Start readings are written only when the start time was editable, so a record locked
            // by existing data keeps its readings. Sixteen Autoread entries go in: zone 0 from the
            // four text boxes, then zones 1-3 per direction from the zone fields, with "-" for an
            // empty field or a zero zone value.
            if (EdDTStart.Enabled)
            {
                var btn = new DBMeter(dm, id, idFider);
                var buf = new List<Autoread>();
                buf.Add(new Autoread() { dr = 1, zn = 0, val = string.IsNullOrEmpty(EdValStart1.Text) ? "-" : EdValStart1.Text.ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 2, zn = 0, val = string.IsNullOrEmpty(EdValStart2.Text) ? "-" : EdValStart2.Text.ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 3, zn = 0, val = string.IsNullOrEmpty(EdValStart3.Text) ? "-" : EdValStart3.Text.ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 4, zn = 0, val = string.IsNullOrEmpty(EdValStart4.Text) ? "-" : EdValStart4.Text.ReplaceDecSeparator() });

                buf.Add(new Autoread() { dr = 1, zn = 1, val = startApT1 == 0 ? "-" : startApT1.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 1, zn = 2, val = startApT2 == 0 ? "-" : startApT2.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 1, zn = 3, val = startApT3 == 0 ? "-" : startApT3.ToString().ReplaceDecSeparator() });
                
                buf.Add(new Autoread() { dr = 2, zn = 1, val = startAmT1 == 0 ? "-" : startAmT1.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 2, zn = 2, val = startAmT2 == 0 ? "-" : startAmT2.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 2, zn = 3, val = startAmT3 == 0 ? "-" : startAmT3.ToString().ReplaceDecSeparator() });
                
                buf.Add(new Autoread() { dr = 3, zn = 1, val = startRpT1 == 0 ? "-" : startRpT1.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 3, zn = 2, val = startRpT2 == 0 ? "-" : startRpT2.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 3, zn = 3, val = startRpT3 == 0 ? "-" : startRpT3.ToString().ReplaceDecSeparator() });
                
                buf.Add(new Autoread() { dr = 4, zn = 1, val = startRmT1 == 0 ? "-" : startRmT1.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 4, zn = 2, val = startRmT2 == 0 ? "-" : startRmT2.ToString().ReplaceDecSeparator() });
                buf.Add(new Autoread() { dr = 4, zn = 3, val = startRmT3 == 0 ? "-" : startRmT3.ToString().ReplaceDecSeparator() });

                btn.SetStartValue(EdDTStart.Value, dtStartOld, buf);
            }

            // The undercount entered per direction is divided by the feeder factor at the new
            // start time before storing. 500 with a factor of 40 stores 12.5, and SetMode
            // multiplies it back. Text that does not parse is stored as entered.
            if (hasPrev)
            {
                double correctKoef = dm.GetDouble("SELECT {0}fgetfiderkoef({1}, {2}){3}", MainVar.FuncPrefix, idFider, MainVar.StrToDateTimeFormatNoZone(EdDTStart.Value.ToString(MainVar.cDTime)), MainVar.OraDual);
                dm.ExecCommand("DELETE FROM t_schetparam WHERE idschet = {0} AND paramname IN ('VAL_DIF1','VAL_DIF2','VAL_DIF3','VAL_DIF4')", id);
                string val = txtDifStartAp.Text.ReplaceDecSeparator();
                double check;
                dm.ExecProc(MainVar.Procedure.Add_t_schetparam, id, "VAL_DIF1", double.TryParse(val, out check) ? (check / correctKoef).ToString() : val, ARM.Properties.CommonResource.mnUndercount);
                
                val = txtDifStartAm.Text.ReplaceDecSeparator();
                dm.ExecProc(MainVar.Procedure.Add_t_schetparam, id, "VAL_DIF2", double.TryParse(val, out check) ? (check / correctKoef).ToString() : val, ARM.Properties.CommonResource.mnUndercount);
                
                val = txtDifStartRp.Text.ReplaceDecSeparator();
                dm.ExecProc(MainVar.Procedure.Add_t_schetparam, id, "VAL_DIF3", double.TryParse(val, out check) ? (check / correctKoef).ToString() : val, ARM.Properties.CommonResource.mnUndercount);
                
                val = txtDifStartRm.Text.ReplaceDecSeparator();
                dm.ExecProc(MainVar.Procedure.Add_t_schetparam, id, "VAL_DIF4", double.TryParse(val, out check) ? (check / correctKoef).ToString() : val, ARM.Properties.CommonResource.mnUndercount);
            }

            // The METERKOEF row goes into t_schet.MeterKoef. A comma is turned into a dot and the
            // text parsed with the invariant culture, so "2,5" stores 2.5; text that does not
            // parse stores 1. Every other row is replaced through the delete and add procedures by
            // paramname (column 0) and val (column 2).
            foreach (DataRow d in dsParam.Tables["param"].Rows)
            {
                if (d["paramname"].ToString() == "METERKOEF")
                {
                    double meterKoef;
                    dm.ExecCommand("update t_schet set MeterKoef={0} where idSchet={1}", double.TryParse(d["val"].ToString().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out meterKoef) ? meterKoef.ToString(CultureInfo.InvariantCulture) : "1", id);
                }
                else
                {
                    dm.ExecProc(MainVar.Procedure.Del_t_schetparam, id, d[0]);
                    dm.ExecProc(MainVar.Procedure.Add_t_schetparam, id, d[0], d[2],"");
                }
            }

            return true;
        }
        #endregion ...supportive methods

        private void BtCorrect_Click(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// When the meter type changes, this switches the direction or channel controls by basic
        /// type and reloads the parameter grid. A null SelectedValue, which can occur while the
        /// list is being rebound, is ignored.
        /// </summary>
        private void cbMeterType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbMeterType.SelectedValue == null)
            {
                return;
            }

            int idBasicType = dm.GetNumber("select idBasicType from sp_UserTypeSchet where idSubType={0}", cbMeterType.SelectedValue.ToString());
            if (eType == 1)
            {
                // Basic type 11 uses the single-direction combo and chooses A+ if nothing is
                // selected. Any other type on eType 1 uses the four check boxes and clears the
                // combo.
                if (idBasicType == 11)
                {
                    lblDir.Text = ARM.Properties.CommonResource.mnCountDir;
                    panDr.Enabled = false;
                    panDr.Visible = false;
                    edDr.Visible = true;
                    edDr.Enabled = true;
                    drMode = DrMode.ComboBox;

                    if (edDr.SelectedIndex < 0)
                        edDr.SelectedIndex = 0;
                }
                else
                {
                    lblDir.Text = ARM.Properties.CommonResource.mnCountDirs;
                    panDr.Visible = true;
                    panDr.Enabled = true;
                    edDr.Enabled = false;
                    edDr.Visible = false;
                    drMode = DrMode.CheckBoxes;
                    edDr.SelectedIndex = -1;
                }
            }
            else if (eType == 10)
            {
                // TMX and AggregateUZS meters hide the channel and graph controls, and
                // user-channel meters show them. Every eType 10 meter uses Channels mode; other
                // eTypes keep the mode they had.
                if (idBasicType == (int)MeterType.TMX || idBasicType == (int)MeterType.AggregateUZS)
                {
                    lblDir.Visible = false;
                    cbbChannel.Visible = false;
                    lblGraphType.Visible = false;
                    cbGraphType.Visible = false;
                }
                else if (idBasicType == (int)MeterType.UserChannel)
                {
                    lblDir.Text = ARM.Properties.CommonResource.cChannel;
                    lblDir.Visible = true;
                    cbbChannel.Visible = true;
                    lblGraphType.Visible = true;
                    cbGraphType.Visible = true;
                }
                drMode = DrMode.Channels;
            }

            int eMode = dm.GetNumber("select SchetMode from sp_TypeSchet where idTypeSchet={0}", idBasicType);

            // Builds three groups of rows: the type 9 parameters whose t_SysParam val is the basic
            // type id, the type 10 parameters keyed by SchetMode, each with the meter's stored
            // value if any, and one METERKOEF row from t_schet. The DB_VERSION row is the base of
            // that last row, so it appears even with no matching t_schet row; a new meter with id
            // 0 gets "1".
            dm.ExecQry(dsParam, "param", @"
            select s.paramname, s.paramdescr, p.val
              from t_SysParam s left join t_SchetParam p on s.paramname=p.paramname and p.idSchet={0}
               where s.val='{1}' and s.paramtype=9
            union all
            select s.paramname, s.paramdescr, p.val
             from t_SysParam s left join t_SchetParam p on s.paramname=p.paramname
              and p.idSchet={0} where s.val='{2}' and s.paramtype=10 
            union all
            select 'METERKOEF', '{3}', cast(coalesce(meterkoef, 1) as varchar(20)) from t_SysParam left join t_schet on idschet={4} where paramname='DB_VERSION'", id, idBasicType, eMode, ARM.Properties.CommonResource.lMeterKoef,id);

            grdParam.DataSource = dsParam;
            grdParam.DataMember = "param";
            // Column 0 (paramname) is hidden, column 1 (description) is read-only, and only column
            // 2 (value) is edited.
            grdParam.Columns[0].Visible = false;
            grdParam.Columns[1].ReadOnly = true;
            grdParam.Columns[1].HeaderText = ARM.Properties.CommonResource.cParam;
            grdParam.Columns[1].Width = 235;
            grdParam.Columns[2].HeaderText = ARM.Properties.CommonResource.cValue;
            grdParam.Columns[2].Width = 80;
        }

        private void btDelData_Click(object sender, EventArgs e)
        {
        }

        private void grdParam_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            tt.Hide(grdParam);
        }

        /// <summary>
        /// Shows the t_StrConst text named after the row's paramname as a tooltip just right of the
        /// grid; CellEndEdit hides it.
        /// </summary>
        private void grdParam_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string s = dm.GetStringNE("select val from t_StrConst where ConstName='{0:G}'",
                                grdParam.CurrentRow.Cells[0].Value.ToString().Replace("'", "''"));
            tt.Show(s, grdParam, grdParam.Width,0);
        }

        private void btCalcAutoread_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Start values accept digits, both decimal separators and the Backspace, Ctrl+V and Ctrl+C
        /// codes. add() normalises the separator with ReplaceDecSeparator.
        /// </summary>
        private void EdValStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == '.' || e.KeyChar == ',')
                {
                    e.Handled = false;
                }
                else e.Handled = true;
            }
        }

        /// <summary>
        /// The interval combo allows typed digits and control keys only; the list items 4, 6, 10
        /// and 16 can still be picked.
        /// </summary>
        private void cbCheckInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
            {
                return;
            }

            e.Handled = true;
        }

        private void btnCalcLoss_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refused while d_autoread holds readings at or after the start time. Otherwise it shows
        /// the undercount panel with the stored VAL_DIF values multiplied by the feeder factor at
        /// the start time, as SetMode does for the removal page, and moves focus to the first start
        /// value.
        /// </summary>
        private void btnChangeStartData_Click(object sender, EventArgs e)
        {
            if (dm.Exists("SELECT 1 FROM d_autoread WHERE idfiders = {0:G} AND dt >= {1:G}", idFider, MainVar.DateToDateTimeFormat(EdDTStart.Value)))
            {
                Err.ShowError(ARM.Properties.CommonResource.mAttention, ARM.Properties.CommonResource.mnAlreadyExist);
                return;
            }

            if (hasPrev)
            {
                panPokazStart.Width = 152;
                panPokazStart.Left = 171;
                panDifStart.Visible = true;

                double correctKoef = dm.GetDouble("SELECT {0}fgetfiderkoef({1}, {2}){3}", MainVar.FuncPrefix, idFider, MainVar.StrToDateTimeFormatNoZone(EdDTStart.Value.ToString(MainVar.cDTime)), MainVar.OraDual);
                
                string val;
                double difVal;
                string paramDifValExtQry = "SELECT val FROM t_schetparam WHERE idschet = {0:G} AND paramname = '{1}'";

                val = dm.GetStringNE(paramDifValExtQry, id, @"VAL_DIF1");
                if (double.TryParse(val, out difVal))
                {
                    txtDifStartAp.Text = (difVal * correctKoef).ToString();
		        }

                val = dm.GetStringNE(paramDifValExtQry, id, "VAL_DIF2");
                if (double.TryParse(val, out difVal))
                {
                    txtDifStartAm.Text = (difVal*correctKoef).ToString();
                }

                val = dm.GetStringNE(paramDifValExtQry, id, "VAL_DIF3");
                if (double.TryParse(val, out difVal))
                {
                    txtDifStartRp.Text = (difVal * correctKoef).ToString();
                }

                val = dm.GetStringNE(paramDifValExtQry, id, "VAL_DIF4");
                if (double.TryParse(val, out difVal))
                {
                    txtDifStartRm.Text = (difVal * correctKoef).ToString();
                }
            }
            EdValStart1.Focus();
        }

        /// <summary>
        /// The zone values change only when the dialog closes with OK; add() stores them as
        /// per-zone start readings.
        /// </summary>
        private void btnZoneSutStartVal_Click(object sender, EventArgs e)
        {
            var zoneSutMetrages = new ZoneSutMetrages(null);
            if (zoneSutMetrages.ShowDialog(this) == DialogResult.OK)
            {
                startApT1 = zoneSutMetrages.ApT1;
                startAmT1 = zoneSutMetrages.AmT1;
                startRpT1 = zoneSutMetrages.RpT1;
                startRmT1 = zoneSutMetrages.RmT1;

                startApT2 = zoneSutMetrages.ApT2;
                startAmT2 = zoneSutMetrages.AmT2;
                startRpT2 = zoneSutMetrages.RpT2;
                startRmT2 = zoneSutMetrages.RmT2;

                startApT3 = zoneSutMetrages.ApT3;
                startAmT3 = zoneSutMetrages.AmT3;
                startRpT3 = zoneSutMetrages.RpT3;
                startRmT3 = zoneSutMetrages.RmT3;
            }
        }

        /// <summary>
        /// Opens the user meter-type editor for the current vendor and subtype, then reloads the
        /// list and selects the previous subtype again. The subtype stays 0 if its text does not
        /// parse.
        /// </summary>
        private void btUserMeterTypes_Click(object sender, EventArgs e)
        {
            int iSubTypeSchet;
            int.TryParse(cbMeterType.SelectedValue.ToString(), out iSubTypeSchet);
            using (var f = new UserMeterType(dm, cbVendor.Text, iSubTypeSchet, eType))
            {
                object o = cbMeterType.SelectedValue;
                f.ShowDialog();
                cbMeterTypeFilling(cbVendor.Text, cbVendor.SelectedIndex == 0);
                cbMeterType.SelectedValue = o;
            }
        }

        /// <summary>
        /// Sets the start to today at midnight, only while the start time may be edited.
        /// </summary>
        private void btCurDate_Click(object sender, EventArgs e)
        {
            if (EdDTStart.Enabled)
            {
                EdDTStart.Value = DateTime.Now.Date;
            }
        }

        /// <summary>
        /// After a confirmation that defaults to No, deletes this node's t_nodeparam rows whose
        /// paramdenom matches 'AP_%', and reports success or the exception text.
        /// </summary>
        private void btDelAPParam_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ARM.Properties.CommonResource.askDelMeterAutoParam, ARM.Properties.CommonResource.cWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                dm.ExecCommand("delete from t_nodeparam where idnode={0} and paramdenom like 'AP_%'", idNode);
                Err.ShowError(ARM.Properties.CommonResource.cExec, ARM.Properties.CommonResource.delMeterAutoParamOK);
            }
            catch (Exception ex)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.delMeterAutoParamErr, ex.ToString());
            }
        }

        /// <summary>
        /// A ticked box means no verification date, so the quarter and year inputs and their labels
        /// are disabled. add() then stores year 1900 instead of nudCheckYear.
        /// </summary>
        private void chkbDataPov_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbDataPov.Checked)
            {
                cbCheckQuarter.Enabled = false;
                lblKvartal.Enabled = false;
                
                nudCheckYear.Enabled = false;
                lblYear.Enabled = false;
            }
            else
            {
                cbCheckQuarter.Enabled = true;
                lblKvartal.Enabled = true;
                
                nudCheckYear.Enabled = true;
                lblYear.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout of the five pages and bottom button panel. It wires Load to formLoad,
        /// Shown to focus the type list, OK to btnOK_Click, and the key filters, with
        /// EdSer_KeyPress on both the serial and logical number. OK is the AcceptButton, and Cancel
        /// is the CancelButton with DialogResult Cancel. It also fixes the year range at 1950-3000,
        /// the interval items and the accuracy class items that SetMode and add() rely on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(addRegister));
            panBtn = new KryptonPanel();
            BtCancel = new KryptonButton();
            BtOK = new KryptonButton();
            TC = new KryptonNavigator();
            tsMain = new KryptonPage();
            pnl = new KryptonPanel();
            btCurDate = new KryptonButton();
            EdDTStart = new KryptonDateTimePicker();
            btUserMeterTypes = new KryptonButton();
            cbVendor = new KryptonComboBox();
            lblVendor = new KryptonLabel();
            cbMeterType = new KryptonComboBox();
            lblMeterType = new KryptonLabel();
            panPokazStart = new KryptonPanel();
            btnZoneSutStartVal = new KryptonButton();
            btnChangeStartData = new KryptonButton();
            EdValStart1 = new KryptonTextBox();
            LValStart1 = new KryptonLabel();
            EdValStart2 = new KryptonTextBox();
            LValStart2 = new KryptonLabel();
            EdValStart3 = new KryptonTextBox();
            LValStart3 = new KryptonLabel();
            EdValStart4 = new KryptonTextBox();
            LValStart4 = new KryptonLabel();
            lblValStart = new KryptonLabel();
            panDifStart = new KryptonPanel();
            lblDifStart = new KryptonLabel();
            txtDifStartAp = new KryptonTextBox();
            lblDifStartAp = new KryptonLabel();
            txtDifStartAm = new KryptonTextBox();
            lblDifStartAm = new KryptonLabel();
            txtDifStartRp = new KryptonTextBox();
            lblDifStartRp = new KryptonLabel();
            txtDifStartRm = new KryptonTextBox();
            lblDifStartRm = new KryptonLabel();
            btnCalcLoss = new KryptonButton();
            btCalcAutoread = new KryptonButton();
            btDelData = new KryptonButton();
            BtCorrect = new KryptonButton();
            edLogNum = new KryptonTextBox();
            cbGraphType = new KryptonComboBox();
            LDTStart = new KryptonLabel();
            LSer = new KryptonLabel();
            lblGraphType = new KryptonLabel();
            EdSer = new KryptonTextBox();
            panDr = new KryptonPanel();
            cbAP = new KryptonCheckBox();
            cbAM = new KryptonCheckBox();
            cbRP = new KryptonCheckBox();
            cbRM = new KryptonCheckBox();
            lblDir = new KryptonLabel();
            cbbChannel = new KryptonComboBox();
            lblLogicalNumber = new KryptonLabel();
            edDr = new KryptonComboBox();
            tsParam = new KryptonPage();
            grdParam = new KryptonDataGridView();
            kryptonPanel3 = new KryptonPanel();
            btDelAPParam = new KryptonButton();
            tsMetrology = new KryptonPage();
            panelMetrology = new KryptonPanel();
            grbPoverka = new KryptonGroupBox();
            lblYear = new KryptonLabel();
            chkbDataPov = new KryptonCheckBox();
            lblKvartal = new KryptonLabel();
            cbCheckQuarter = new KryptonComboBox();
            nudCheckYear = new KryptonNumericUpDown();
            cbbAccuracyClass = new KryptonComboBox();
            lblAccuracyClass = new KryptonLabel();
            cbCheckInterval = new KryptonComboBox();
            lblYears = new KryptonLabel();
            lblInterval = new KryptonLabel();
            lblPovDate = new KryptonLabel();
            tsRemovedInfo = new KryptonPage();
            panRemovedInfo = new KryptonPanel();
            panDif = new KryptonPanel();
            dtpStartNextSchet = new KryptonDateTimePicker();
            txtDifEndRm = new KryptonTextBox();
            txtDifEndRp = new KryptonTextBox();
            txtDifEndAm = new KryptonTextBox();
            txtDifEndAp = new KryptonTextBox();
            lblDif = new KryptonLabel();
            lblDifAm = new KryptonLabel();
            lblDifRm = new KryptonLabel();
            lblDifRp = new KryptonLabel();
            lblDifAp = new KryptonLabel();
            panMetrages = new KryptonPanel();
            txtLastValRm = new KryptonTextBox();
            txtLastValRp = new KryptonTextBox();
            txtLastValAm = new KryptonTextBox();
            txtLastValAp = new KryptonTextBox();
            txtLastDtRm = new KryptonTextBox();
            txtLastDtRp = new KryptonTextBox();
            txtLastDtAm = new KryptonTextBox();
            txtLastDtAp = new KryptonTextBox();
            lblRemoveMetrages = new KryptonLabel();
            lblLastMetrages = new KryptonLabel();
            lblAm = new KryptonLabel();
            lblRm = new KryptonLabel();
            txtValEndRm = new KryptonTextBox();
            lblRp = new KryptonLabel();
            txtValEndRp = new KryptonTextBox();
            txtValEndAm = new KryptonTextBox();
            lblAp = new KryptonLabel();
            txtValEndAp = new KryptonTextBox();
            lblEndMetrages = new KryptonLabel();
            dtpRemoveDate = new KryptonDateTimePicker();
            lblRemoveDate = new KryptonLabel();
            tabPageNodeParams = new KryptonPage();
            addNodeParams = new AddNodeParams();
            ((ISupportInitialize)panBtn).BeginInit();
            panBtn.SuspendLayout();
            ((ISupportInitialize)TC).BeginInit();
            TC.SuspendLayout();
            ((ISupportInitialize)tsMain).BeginInit();
            tsMain.SuspendLayout();
            ((ISupportInitialize)pnl).BeginInit();
            pnl.SuspendLayout();
            ((ISupportInitialize)cbVendor).BeginInit();
            ((ISupportInitialize)cbMeterType).BeginInit();
            ((ISupportInitialize)panPokazStart).BeginInit();
            panPokazStart.SuspendLayout();
            ((ISupportInitialize)panDifStart).BeginInit();
            panDifStart.SuspendLayout();
            ((ISupportInitialize)cbGraphType).BeginInit();
            ((ISupportInitialize)panDr).BeginInit();
            panDr.SuspendLayout();
            ((ISupportInitialize)cbbChannel).BeginInit();
            ((ISupportInitialize)edDr).BeginInit();
            ((ISupportInitialize)tsParam).BeginInit();
            tsParam.SuspendLayout();
            ((ISupportInitialize)grdParam).BeginInit();
            ((ISupportInitialize)kryptonPanel3).BeginInit();
            kryptonPanel3.SuspendLayout();
            ((ISupportInitialize)tsMetrology).BeginInit();
            tsMetrology.SuspendLayout();
            ((ISupportInitialize)panelMetrology).BeginInit();
            panelMetrology.SuspendLayout();
            ((ISupportInitialize)grbPoverka).BeginInit();
            ((ISupportInitialize)grbPoverka.Panel).BeginInit();
            grbPoverka.Panel.SuspendLayout();
            grbPoverka.SuspendLayout();
            ((ISupportInitialize)cbCheckQuarter).BeginInit();
            ((ISupportInitialize)cbbAccuracyClass).BeginInit();
            ((ISupportInitialize)cbCheckInterval).BeginInit();
            ((ISupportInitialize)tsRemovedInfo).BeginInit();
            tsRemovedInfo.SuspendLayout();
            ((ISupportInitialize)panRemovedInfo).BeginInit();
            panRemovedInfo.SuspendLayout();
            ((ISupportInitialize)panDif).BeginInit();
            panDif.SuspendLayout();
            ((ISupportInitialize)panMetrages).BeginInit();
            panMetrages.SuspendLayout();
            ((ISupportInitialize)tabPageNodeParams).BeginInit();
            tabPageNodeParams.SuspendLayout();
            SuspendLayout();
            // 
            // panBtn
            // 
            panBtn.Controls.Add(BtCancel);
            panBtn.Controls.Add(BtOK);
            panBtn.Dock = DockStyle.Bottom;
            panBtn.Location = new Point(0, 418);
            panBtn.Name = "panBtn";
            panBtn.PanelBackStyle = (PaletteBackStyle)55;
            panBtn.Size = new Size(359, 44);
            panBtn.TabIndex = 13;
            // 
            // BtCancel
            // 
            BtCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BtCancel.DialogResult = DialogResult.Cancel;
            BtCancel.Location = new Point(197, 11);
            BtCancel.Name = "BtCancel";
            BtCancel.Size = new Size(109, 24);
            BtCancel.TabIndex = 1;
            BtCancel.Values.Image = (Image)resources.GetObject("BtCancel.Values.Image");
            BtCancel.Values.Text = "Отмена";
            // 
            // BtOK
            // 
            BtOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BtOK.Location = new Point(58, 11);
            BtOK.Name = "BtOK";
            BtOK.Size = new Size(109, 24);
            BtOK.TabIndex = 0;
            BtOK.Values.Image = (Image)resources.GetObject("BtOK.Values.Image");
            BtOK.Values.Text = "Добавить";
            BtOK.Click += new EventHandler(btnOK_Click);
            // 
            // TC
            // 
            TC.AllowPageReorder = false;
            TC.Button.CloseButtonDisplay = ButtonDisplay.Hide;
            TC.Dock = DockStyle.Fill;
            TC.Location = new Point(0, 0);
            TC.Name = "TC";
            TC.Pages.AddRange(new KryptonPage[] { tsMain, tsParam, tsMetrology, tsRemovedInfo, tabPageNodeParams });
            TC.SelectedIndex = 0;
            TC.Size = new Size(359, 418);
            TC.TabIndex = 29;
            // 
            // tsMain
            // 
            tsMain.AutoHiddenSlideSize = new Size(200, 200);
            tsMain.Controls.Add(pnl);
            tsMain.Flags = 65534;
            tsMain.LastVisibleSet = true;
            tsMain.MinimumSize = new Size(50, 50);
            tsMain.Name = "tsMain";
            tsMain.Size = new Size(357, 391);
            tsMain.Text = "Основная";
            tsMain.ToolTipTitle = "Page ToolTip";
            tsMain.UniqueName = "954E5255ADF14F76C1ADC9BC2002446E";
            // 
            // pnl
            // 
            pnl.Controls.Add(btCurDate);
            pnl.Controls.Add(EdDTStart);
            pnl.Controls.Add(btUserMeterTypes);
            pnl.Controls.Add(cbVendor);
            pnl.Controls.Add(lblVendor);
            pnl.Controls.Add(cbMeterType);
            pnl.Controls.Add(lblMeterType);
            pnl.Controls.Add(panPokazStart);
            pnl.Controls.Add(panDifStart);
            pnl.Controls.Add(btnCalcLoss);
            pnl.Controls.Add(btCalcAutoread);
            pnl.Controls.Add(btDelData);
            pnl.Controls.Add(BtCorrect);
            pnl.Controls.Add(edLogNum);
            pnl.Controls.Add(cbGraphType);
            pnl.Controls.Add(LDTStart);
            pnl.Controls.Add(LSer);
            pnl.Controls.Add(lblGraphType);
            pnl.Controls.Add(EdSer);
            pnl.Controls.Add(panDr);
            pnl.Controls.Add(lblDir);
            pnl.Controls.Add(cbbChannel);
            pnl.Controls.Add(lblLogicalNumber);
            pnl.Controls.Add(edDr);
            pnl.Dock = DockStyle.Fill;
            pnl.Location = new Point(0, 0);
            pnl.Name = "pnl";
            pnl.PanelBackStyle = (PaletteBackStyle)55;
            pnl.Size = new Size(357, 391);
            pnl.TabIndex = 0;
            // 
            // btCurDate
            // 
            btCurDate.Location = new Point(298, 175);
            btCurDate.Name = "btCurDate";
            btCurDate.Size = new Size(24, 24);
            btCurDate.TabIndex = 101;
            btCurDate.TabStop = false;
            btCurDate.Values.Image = ARM.Properties.Resources.clock_select;
            btCurDate.Values.Text = " ";
            btCurDate.Click += new EventHandler(btCurDate_Click);
            // 
            // EdDTStart
            // 
            EdDTStart.CalendarTodayDate = new DateTime(2025, 12, 22, 0, 0, 0, 0);
            EdDTStart.CustomFormat = "dd.MM.yyyy HH:mm";
            EdDTStart.Format = DateTimePickerFormat.Custom;
            EdDTStart.Location = new Point(170, 176);
            EdDTStart.Name = "EdDTStart";
            EdDTStart.Size = new Size(125, 21);
            EdDTStart.TabIndex = 7;
            // 
            // btUserMeterTypes
            // 
            btUserMeterTypes.Location = new Point(298, 37);
            btUserMeterTypes.Name = "btUserMeterTypes";
            btUserMeterTypes.Size = new Size(24, 24);
            btUserMeterTypes.TabIndex = 99;
            btUserMeterTypes.TabStop = false;
            btUserMeterTypes.Values.Image = ARM.Properties.Resources.edit16;
            btUserMeterTypes.Values.Text = " ";
            btUserMeterTypes.Click += new EventHandler(btUserMeterTypes_Click);
            // 
            // cbVendor
            // 
            cbVendor.DropDownStyle = ComboBoxStyle.DropDownList;
            cbVendor.DropDownWidth = 191;
            cbVendor.FormattingEnabled = true;
            cbVendor.Location = new Point(132, 11);
            cbVendor.Name = "cbVendor";
            cbVendor.Size = new Size(191, 21);
            cbVendor.TabIndex = 0;
            cbVendor.SelectedIndexChanged += new EventHandler(cbVendor_SelectedIndexChanged);
            // 
            // lblVendor
            // 
            lblVendor.Location = new Point(14, 12);
            lblVendor.Name = "lblVendor";
            lblVendor.Size = new Size(99, 20);
            lblVendor.TabIndex = 97;
            lblVendor.Values.Text = "Производитель";
            // 
            // cbMeterType
            // 
            cbMeterType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMeterType.DropDownWidth = 163;
            cbMeterType.FormattingEnabled = true;
            cbMeterType.Location = new Point(132, 38);
            cbMeterType.Name = "cbMeterType";
            cbMeterType.Size = new Size(163, 21);
            cbMeterType.TabIndex = 1;
            cbMeterType.SelectedIndexChanged += new EventHandler(cbMeterType_SelectedIndexChanged);
            // 
            // lblMeterType
            // 
            lblMeterType.Location = new Point(14, 39);
            lblMeterType.Name = "lblMeterType";
            lblMeterType.Size = new Size(85, 20);
            lblMeterType.TabIndex = 46;
            lblMeterType.Values.Text = "Тип счетчика";
            // 
            // panPokazStart
            // 
            panPokazStart.Controls.Add(btnZoneSutStartVal);
            panPokazStart.Controls.Add(btnChangeStartData);
            panPokazStart.Controls.Add(EdValStart1);
            panPokazStart.Controls.Add(LValStart1);
            panPokazStart.Controls.Add(EdValStart2);
            panPokazStart.Controls.Add(LValStart2);
            panPokazStart.Controls.Add(EdValStart3);
            panPokazStart.Controls.Add(LValStart3);
            panPokazStart.Controls.Add(EdValStart4);
            panPokazStart.Controls.Add(LValStart4);
            panPokazStart.Controls.Add(lblValStart);
            panPokazStart.Location = new Point(5, 212);
            panPokazStart.Name = "panPokazStart";
            panPokazStart.PanelBackStyle = (PaletteBackStyle)55;
            panPokazStart.Size = new Size(335, 111);
            panPokazStart.TabIndex = 8;
            // 
            // btnZoneSutStartVal
            // 
            btnZoneSutStartVal.AutoSize = true;
            btnZoneSutStartVal.ButtonStyle = (ButtonStyle)13;
            btnZoneSutStartVal.Location = new Point(169, 22);
            btnZoneSutStartVal.Name = "btnZoneSutStartVal";
            btnZoneSutStartVal.Size = new Size(161, 33);
            btnZoneSutStartVal.StateCommon.Back.Color1 = Color.Gold;
            btnZoneSutStartVal.TabIndex = 5;
            btnZoneSutStartVal.Values.Text = "Показания по зонам суток";
            btnZoneSutStartVal.Click += new EventHandler(btnZoneSutStartVal_Click);
            // 
            // btnChangeStartData
            // 
            btnChangeStartData.AutoSize = true;
            btnChangeStartData.ButtonStyle = (ButtonStyle)13;
            btnChangeStartData.Location = new Point(169, 51);
            btnChangeStartData.Name = "btnChangeStartData";
            btnChangeStartData.Size = new Size(159, 33);
            btnChangeStartData.StateCommon.Back.Color1 = Color.Gold;
            btnChangeStartData.TabIndex = 6;
            btnChangeStartData.Values.Text = "Изменить недоучет";
            btnChangeStartData.Click += new EventHandler(btnChangeStartData_Click);
            // 
            // EdValStart1
            // 
            EdValStart1.BackColor = SystemColors.Window;
            EdValStart1.Location = new Point(32, 22);
            EdValStart1.MaxLength = 20;
            EdValStart1.Name = "EdValStart1";
            EdValStart1.Size = new Size(114, 23);
            EdValStart1.TabIndex = 1;
            EdValStart1.KeyPress += new KeyPressEventHandler(EdValStart_KeyPress);
            // 
            // LValStart1
            // 
            LValStart1.Location = new Point(7, 22);
            LValStart1.Name = "LValStart1";
            LValStart1.Size = new Size(21, 20);
            LValStart1.StateNormal.Padding = new Padding(0, -1, 0, -1);
            LValStart1.TabIndex = 65;
            LValStart1.Values.Text = "A+";
            // 
            // EdValStart2
            // 
            EdValStart2.BackColor = SystemColors.Window;
            EdValStart2.Location = new Point(32, 43);
            EdValStart2.MaxLength = 20;
            EdValStart2.Name = "EdValStart2";
            EdValStart2.Size = new Size(114, 23);
            EdValStart2.TabIndex = 2;
            EdValStart2.KeyPress += new KeyPressEventHandler(EdValStart_KeyPress);
            // 
            // LValStart2
            // 
            LValStart2.Location = new Point(7, 43);
            LValStart2.Name = "LValStart2";
            LValStart2.Size = new Size(17, 20);
            LValStart2.StateNormal.Padding = new Padding(0, -1, 0, -1);
            LValStart2.TabIndex = 67;
            LValStart2.Values.Text = "A-";
            // 
            // EdValStart3
            // 
            EdValStart3.BackColor = SystemColors.Window;
            EdValStart3.Location = new Point(32, 64);
            EdValStart3.MaxLength = 20;
            EdValStart3.Name = "EdValStart3";
            EdValStart3.Size = new Size(114, 23);
            EdValStart3.TabIndex = 3;
            EdValStart3.KeyPress += new KeyPressEventHandler(EdValStart_KeyPress);
            // 
            // LValStart3
            // 
            LValStart3.Location = new Point(7, 64);
            LValStart3.Name = "LValStart3";
            LValStart3.Size = new Size(20, 20);
            LValStart3.StateNormal.Padding = new Padding(0, -1, 0, -1);
            LValStart3.TabIndex = 69;
            LValStart3.Values.Text = "R+";
            // 
            // EdValStart4
            // 
            EdValStart4.BackColor = SystemColors.Window;
            EdValStart4.Location = new Point(32, 85);
            EdValStart4.MaxLength = 20;
            EdValStart4.Name = "EdValStart4";
            EdValStart4.Size = new Size(114, 23);
            EdValStart4.TabIndex = 4;
            EdValStart4.KeyPress += new KeyPressEventHandler(EdValStart_KeyPress);
            // 
            // LValStart4
            // 
            LValStart4.Location = new Point(7, 85);
            LValStart4.Name = "LValStart4";
            LValStart4.Size = new Size(17, 20);
            LValStart4.StateNormal.Padding = new Padding(0, -1, 0, -1);
            LValStart4.TabIndex = 71;
            LValStart4.Values.Text = "R-";
            // 
            // lblValStart
            // 
            lblValStart.Location = new Point(3, 3);
            lblValStart.Name = "lblValStart";
            lblValStart.Size = new Size(159, 20);
            lblValStart.TabIndex = 60;
            lblValStart.Values.Text = "Показания при установке:";
            // 
            // panDifStart
            // 
            panDifStart.Controls.Add(lblDifStart);
            panDifStart.Controls.Add(txtDifStartAp);
            panDifStart.Controls.Add(lblDifStartAp);
            panDifStart.Controls.Add(txtDifStartAm);
            panDifStart.Controls.Add(lblDifStartAm);
            panDifStart.Controls.Add(txtDifStartRp);
            panDifStart.Controls.Add(lblDifStartRp);
            panDifStart.Controls.Add(txtDifStartRm);
            panDifStart.Controls.Add(lblDifStartRm);
            panDifStart.Location = new Point(14, 212);
            panDifStart.Name = "panDifStart";
            panDifStart.PanelBackStyle = (PaletteBackStyle)55;
            panDifStart.Size = new Size(152, 111);
            panDifStart.TabIndex = 96;
            panDifStart.Visible = false;
            // 
            // lblDifStart
            // 
            lblDifStart.Location = new Point(3, 3);
            lblDifStart.Name = "lblDifStart";
            lblDifStart.Size = new Size(161, 20);
            lblDifStart.TabIndex = 60;
            lblDifStart.Values.Text = "Недоучет (с учетом коэф.):";
            // 
            // txtDifStartAp
            // 
            txtDifStartAp.BackColor = SystemColors.Window;
            txtDifStartAp.Location = new Point(32, 22);
            txtDifStartAp.MaxLength = 20;
            txtDifStartAp.Name = "txtDifStartAp";
            txtDifStartAp.Size = new Size(114, 23);
            txtDifStartAp.TabIndex = 59;
            txtDifStartAp.Text = "0";
            // 
            // lblDifStartAp
            // 
            lblDifStartAp.Location = new Point(7, 22);
            lblDifStartAp.Name = "lblDifStartAp";
            lblDifStartAp.Size = new Size(21, 20);
            lblDifStartAp.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifStartAp.TabIndex = 65;
            lblDifStartAp.Values.Text = "A+";
            // 
            // txtDifStartAm
            // 
            txtDifStartAm.BackColor = SystemColors.Window;
            txtDifStartAm.Location = new Point(32, 43);
            txtDifStartAm.MaxLength = 20;
            txtDifStartAm.Name = "txtDifStartAm";
            txtDifStartAm.Size = new Size(114, 23);
            txtDifStartAm.TabIndex = 66;
            txtDifStartAm.Text = "0";
            // 
            // lblDifStartAm
            // 
            lblDifStartAm.Location = new Point(7, 43);
            lblDifStartAm.Name = "lblDifStartAm";
            lblDifStartAm.Size = new Size(17, 20);
            lblDifStartAm.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifStartAm.TabIndex = 67;
            lblDifStartAm.Values.Text = "A-";
            // 
            // txtDifStartRp
            // 
            txtDifStartRp.BackColor = SystemColors.Window;
            txtDifStartRp.Location = new Point(32, 64);
            txtDifStartRp.MaxLength = 20;
            txtDifStartRp.Name = "txtDifStartRp";
            txtDifStartRp.Size = new Size(114, 23);
            txtDifStartRp.TabIndex = 68;
            txtDifStartRp.Text = "0";
            // 
            // lblDifStartRp
            // 
            lblDifStartRp.Location = new Point(7, 64);
            lblDifStartRp.Name = "lblDifStartRp";
            lblDifStartRp.Size = new Size(20, 20);
            lblDifStartRp.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifStartRp.TabIndex = 69;
            lblDifStartRp.Values.Text = "R+";
            // 
            // txtDifStartRm
            // 
            txtDifStartRm.BackColor = SystemColors.Window;
            txtDifStartRm.Location = new Point(32, 85);
            txtDifStartRm.MaxLength = 20;
            txtDifStartRm.Name = "txtDifStartRm";
            txtDifStartRm.Size = new Size(114, 23);
            txtDifStartRm.TabIndex = 70;
            txtDifStartRm.Text = "0";
            // 
            // lblDifStartRm
            // 
            lblDifStartRm.Location = new Point(7, 85);
            lblDifStartRm.Name = "lblDifStartRm";
            lblDifStartRm.Size = new Size(17, 20);
            lblDifStartRm.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifStartRm.TabIndex = 71;
            lblDifStartRm.Values.Text = "R-";
            // 
            // btnCalcLoss
            // 
            btnCalcLoss.AutoSize = true;
            btnCalcLoss.ButtonStyle = (ButtonStyle)13;
            btnCalcLoss.Location = new Point(176, 359);
            btnCalcLoss.Name = "btnCalcLoss";
            btnCalcLoss.Size = new Size(146, 24);
            btnCalcLoss.StateCommon.Back.Color1 = Color.Gold;
            btnCalcLoss.TabIndex = 12;
            btnCalcLoss.Values.Text = "Расчет потерь...";
            btnCalcLoss.Click += new EventHandler(btnCalcLoss_Click);
            // 
            // btCalcAutoread
            // 
            btCalcAutoread.AutoSize = true;
            btCalcAutoread.ButtonStyle = (ButtonStyle)13;
            btCalcAutoread.Enabled = false;
            btCalcAutoread.Location = new Point(176, 333);
            btCalcAutoread.Name = "btCalcAutoread";
            btCalcAutoread.Size = new Size(146, 24);
            btCalcAutoread.StateCommon.Back.Color1 = Color.Gold;
            btCalcAutoread.TabIndex = 11;
            btCalcAutoread.Values.Text = "Расчет показаний...";
            btCalcAutoread.Visible = false;
            btCalcAutoread.Click += new EventHandler(btCalcAutoread_Click);
            // 
            // btDelData
            // 
            btDelData.ButtonStyle = (ButtonStyle)13;
            btDelData.Enabled = false;
            btDelData.Location = new Point(5, 333);
            btDelData.Name = "btDelData";
            btDelData.Size = new Size(145, 24);
            btDelData.StateCommon.Back.Color1 = Color.Gold;
            btDelData.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            btDelData.TabIndex = 9;
            btDelData.Values.Text = "Удаление данных ...";
            btDelData.Visible = false;
            btDelData.Click += new EventHandler(btDelData_Click);
            // 
            // BtCorrect
            // 
            BtCorrect.Location = new Point(5, 357);
            BtCorrect.Name = "BtCorrect";
            BtCorrect.Size = new Size(145, 24);
            BtCorrect.StateCommon.Back.Color1 = Color.Gold;
            BtCorrect.TabIndex = 10;
            BtCorrect.Values.Text = "Корректировка показаний";
            BtCorrect.Visible = false;
            BtCorrect.Click += new EventHandler(BtCorrect_Click);
            // 
            // edLogNum
            // 
            edLogNum.BackColor = SystemColors.Window;
            edLogNum.Location = new Point(208, 119);
            edLogNum.MaxLength = 20;
            edLogNum.Name = "edLogNum";
            edLogNum.Size = new Size(115, 23);
            edLogNum.TabIndex = 4;
            edLogNum.KeyPress += new KeyPressEventHandler(EdSer_KeyPress);
            // 
            // cbGraphType
            // 
            cbGraphType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbGraphType.DropDownWidth = 115;
            cbGraphType.FormattingEnabled = true;
            cbGraphType.Location = new Point(208, 65);
            cbGraphType.Name = "cbGraphType";
            cbGraphType.Size = new Size(115, 21);
            cbGraphType.TabIndex = 2;
            // 
            // LDTStart
            // 
            LDTStart.Location = new Point(14, 176);
            LDTStart.Name = "LDTStart";
            LDTStart.Size = new Size(137, 20);
            LDTStart.TabIndex = 49;
            LDTStart.Values.Text = "Дата/время установки";
            // 
            // LSer
            // 
            LSer.Location = new Point(14, 93);
            LSer.Name = "LSer";
            LSer.Size = new Size(109, 20);
            LSer.TabIndex = 48;
            LSer.Values.Text = "Серийный номер";
            // 
            // lblGraphType
            // 
            lblGraphType.Location = new Point(14, 66);
            lblGraphType.Name = "lblGraphType";
            lblGraphType.Size = new Size(81, 20);
            lblGraphType.TabIndex = 47;
            lblGraphType.Values.Text = "Вид графика";
            // 
            // EdSer
            // 
            EdSer.BackColor = SystemColors.Window;
            EdSer.Location = new Point(208, 92);
            EdSer.MaxLength = 20;
            EdSer.Name = "EdSer";
            EdSer.Size = new Size(115, 23);
            EdSer.TabIndex = 3;
            EdSer.KeyPress += new KeyPressEventHandler(EdSer_KeyPress);
            // 
            // panDr
            // 
            panDr.Controls.Add(cbAP);
            panDr.Controls.Add(cbAM);
            panDr.Controls.Add(cbRP);
            panDr.Controls.Add(cbRM);
            panDr.Location = new Point(158, 145);
            panDr.Name = "panDr";
            panDr.PanelBackStyle = (PaletteBackStyle)67;
            panDr.Size = new Size(165, 24);
            panDr.TabIndex = 5;
            // 
            // cbAP
            // 
            cbAP.Checked = true;
            cbAP.CheckState = CheckState.Checked;
            cbAP.Location = new Point(3, 4);
            cbAP.Name = "cbAP";
            cbAP.Size = new Size(40, 20);
            cbAP.TabIndex = 0;
            cbAP.Values.Text = "А+";
            // 
            // cbAM
            // 
            cbAM.Checked = true;
            cbAM.CheckState = CheckState.Checked;
            cbAM.Location = new Point(48, 4);
            cbAM.Name = "cbAM";
            cbAM.Size = new Size(36, 20);
            cbAM.TabIndex = 1;
            cbAM.Values.Text = "А-";
            // 
            // cbRP
            // 
            cbRP.Checked = true;
            cbRP.CheckState = CheckState.Checked;
            cbRP.Location = new Point(89, 4);
            cbRP.Name = "cbRP";
            cbRP.Size = new Size(39, 20);
            cbRP.TabIndex = 2;
            cbRP.Values.Text = "R+";
            // 
            // cbRM
            // 
            cbRM.Checked = true;
            cbRM.CheckState = CheckState.Checked;
            cbRM.Location = new Point(133, 4);
            cbRM.Name = "cbRM";
            cbRM.Size = new Size(36, 20);
            cbRM.TabIndex = 3;
            cbRM.Values.Text = "R-";
            // 
            // lblDir
            // 
            lblDir.Location = new Point(14, 149);
            lblDir.Name = "lblDir";
            lblDir.Size = new Size(121, 20);
            lblDir.TabIndex = 80;
            lblDir.Values.Text = "Направление учета";
            // 
            // cbbChannel
            // 
            cbbChannel.DisplayMember = "nodename";
            cbbChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            cbbChannel.DropDownWidth = 115;
            cbbChannel.FormattingEnabled = true;
            cbbChannel.Items.AddRange(new object[] { "A+", "A-", "R+", "R-" });
            cbbChannel.Location = new Point(132, 148);
            cbbChannel.Name = "cbbChannel";
            cbbChannel.Size = new Size(191, 21);
            cbbChannel.TabIndex = 100;
            cbbChannel.ValueMember = "idnode";
            cbbChannel.Visible = false;
            // 
            // lblLogicalNumber
            // 
            lblLogicalNumber.Location = new Point(14, 115);
            lblLogicalNumber.Name = "lblLogicalNumber";
            lblLogicalNumber.Size = new Size(158, 36);
            lblLogicalNumber.TabIndex = 73;
            lblLogicalNumber.Values.Text = "Логический номер\r\n(или номер канала на УО) ";
            // 
            // edDr
            // 
            edDr.DropDownStyle = ComboBoxStyle.DropDownList;
            edDr.DropDownWidth = 115;
            edDr.Enabled = false;
            edDr.FormattingEnabled = true;
            edDr.Items.AddRange(new object[] { "A+", "A-", "R+", "R-" });
            edDr.Location = new Point(208, 148);
            edDr.Name = "edDr";
            edDr.Size = new Size(115, 21);
            edDr.TabIndex = 6;
            edDr.Visible = false;
            // 
            // tsParam
            // 
            tsParam.AutoHiddenSlideSize = new Size(200, 200);
            tsParam.Controls.Add(grdParam);
            tsParam.Controls.Add(kryptonPanel3);
            tsParam.Flags = 65534;
            tsParam.LastVisibleSet = true;
            tsParam.MinimumSize = new Size(50, 50);
            tsParam.Name = "tsParam";
            tsParam.Size = new Size(357, 391);
            tsParam.Text = "Доп. параметры";
            tsParam.ToolTipTitle = "Page ToolTip";
            tsParam.UniqueName = "654C1CDE82FE4302B8BB76651B5149DD";
            // 
            // grdParam
            // 
            grdParam.AllowUserToAddRows = false;
            grdParam.AllowUserToDeleteRows = false;
            grdParam.Dock = DockStyle.Fill;
            grdParam.Location = new Point(0, 0);
            grdParam.Name = "grdParam";
            grdParam.RowHeadersWidth = 20;
            grdParam.Size = new Size(357, 355);
            grdParam.TabIndex = 83;
            grdParam.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdParam_CellBeginEdit);
            grdParam.CellEndEdit += new DataGridViewCellEventHandler(grdParam_CellEndEdit);
            // 
            // kryptonPanel3
            // 
            kryptonPanel3.Controls.Add(btDelAPParam);
            kryptonPanel3.Dock = DockStyle.Bottom;
            kryptonPanel3.Location = new Point(0, 355);
            kryptonPanel3.Name = "kryptonPanel3";
            kryptonPanel3.PanelBackStyle = (PaletteBackStyle)55;
            kryptonPanel3.Size = new Size(357, 36);
            kryptonPanel3.TabIndex = 25;
            // 
            // btDelAPParam
            // 
            btDelAPParam.ButtonStyle = (ButtonStyle)13;
            btDelAPParam.Location = new Point(9, 6);
            btDelAPParam.Name = "btDelAPParam";
            btDelAPParam.Size = new Size(290, 24);
            btDelAPParam.StateCommon.Back.Color1 = Color.Gold;
            btDelAPParam.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
            btDelAPParam.TabIndex = 10;
            btDelAPParam.Values.Text = "Видалити автоматично збережені параметри";
            btDelAPParam.Click += new EventHandler(btDelAPParam_Click);
            // 
            // tsMetrology
            // 
            tsMetrology.AutoHiddenSlideSize = new Size(200, 200);
            tsMetrology.Controls.Add(panelMetrology);
            tsMetrology.Flags = 65534;
            tsMetrology.LastVisibleSet = true;
            tsMetrology.MinimumSize = new Size(50, 50);
            tsMetrology.Name = "tsMetrology";
            tsMetrology.Size = new Size(357, 391);
            tsMetrology.Text = "Метрология";
            tsMetrology.ToolTipTitle = "Page ToolTip";
            tsMetrology.UniqueName = "6750BF988000405420A911F4A6DA870D";
            // 
            // panelMetrology
            // 
            panelMetrology.Controls.Add(grbPoverka);
            panelMetrology.Controls.Add(cbbAccuracyClass);
            panelMetrology.Controls.Add(lblAccuracyClass);
            panelMetrology.Controls.Add(cbCheckInterval);
            panelMetrology.Controls.Add(lblYears);
            panelMetrology.Controls.Add(lblInterval);
            panelMetrology.Controls.Add(lblPovDate);
            panelMetrology.Dock = DockStyle.Fill;
            panelMetrology.Location = new Point(0, 0);
            panelMetrology.Name = "panelMetrology";
            panelMetrology.Size = new Size(357, 391);
            panelMetrology.TabIndex = 0;
            // 
            // grbPoverka
            // 
            grbPoverka.Dock = DockStyle.Top;
            grbPoverka.Location = new Point(0, 0);
            grbPoverka.Name = "grbPoverka";
            grbPoverka.Panel.Controls.Add(lblYear);
            grbPoverka.Panel.Controls.Add(chkbDataPov);
            grbPoverka.Panel.Controls.Add(lblKvartal);
            grbPoverka.Panel.Controls.Add(cbCheckQuarter);
            grbPoverka.Panel.Controls.Add(nudCheckYear);
            grbPoverka.Size = new Size(357, 81);
            grbPoverka.TabIndex = 15;
            grbPoverka.Values.Heading = "Дата повірки";
            // 
            // lblYear
            // 
            lblYear.Location = new Point(185, 6);
            lblYear.Name = "lblYear";
            lblYear.Size = new Size(36, 20);
            lblYear.TabIndex = 10;
            lblYear.Values.Text = ARM.Properties.CommonResource.cYear2;
            // 
            // chkbDataPov
            // 
            chkbDataPov.Location = new Point(16, 33);
            chkbDataPov.Name = "chkbDataPov";
            chkbDataPov.Size = new Size(110, 20);
            chkbDataPov.TabIndex = 14;
            chkbDataPov.Values.Text = "Не визначенно";
            chkbDataPov.CheckedChanged += new EventHandler(chkbDataPov_CheckedChanged);
            // 
            // lblKvartal
            // 
            lblKvartal.Location = new Point(69, 6);
            lblKvartal.Name = "lblKvartal";
            lblKvartal.Size = new Size(55, 20);
            lblKvartal.TabIndex = 1;
            lblKvartal.Values.Text = "квартал";
            // 
            // cbCheckQuarter
            // 
            cbCheckQuarter.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCheckQuarter.DropDownWidth = 72;
            cbCheckQuarter.Items.AddRange(new object[] { "1-й", "2-й", "3-й", "4-й" });
            cbCheckQuarter.Location = new Point(16, 6);
            cbCheckQuarter.Name = "cbCheckQuarter";
            cbCheckQuarter.Size = new Size(51, 21);
            cbCheckQuarter.TabIndex = 0;
            // 
            // nudCheckYear
            // 
            nudCheckYear.Location = new Point(134, 6);
            nudCheckYear.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            nudCheckYear.Minimum = new decimal(new int[] { 1950, 0, 0, 0 });
            nudCheckYear.Name = "nudCheckYear";
            nudCheckYear.Size = new Size(49, 22);
            nudCheckYear.TabIndex = 9;
            nudCheckYear.Value = new decimal(new int[] { 2012, 0, 0, 0 });
            // 
            // cbbAccuracyClass
            // 
            cbbAccuracyClass.DropDownStyle = ComboBoxStyle.DropDownList;
            cbbAccuracyClass.DropDownWidth = 72;
            cbbAccuracyClass.Items.AddRange(new object[] { "0.2", "0.2S", "0.5", "0.5S", "1.0" });
            cbbAccuracyClass.Location = new Point(237, 120);
            cbbAccuracyClass.Name = "cbbAccuracyClass";
            cbbAccuracyClass.Size = new Size(49, 21);
            cbbAccuracyClass.TabIndex = 13;
            // 
            // lblAccuracyClass
            // 
            lblAccuracyClass.Location = new Point(15, 119);
            lblAccuracyClass.Name = "lblAccuracyClass";
            lblAccuracyClass.Size = new Size(97, 20);
            lblAccuracyClass.TabIndex = 12;
            lblAccuracyClass.Values.Text = "Класс точности";
            // 
            // cbCheckInterval
            // 
            cbCheckInterval.DropDownWidth = 72;
            cbCheckInterval.Items.AddRange(new object[] { "4", "6", "10", "16" });
            cbCheckInterval.Location = new Point(237, 87);
            cbCheckInterval.Name = "cbCheckInterval";
            cbCheckInterval.Size = new Size(49, 21);
            cbCheckInterval.TabIndex = 11;
            cbCheckInterval.Text = "6";
            cbCheckInterval.KeyPress += new KeyPressEventHandler(cbCheckInterval_KeyPress);
            // 
            // lblYears
            // 
            lblYears.Location = new Point(292, 87);
            lblYears.Name = "lblYears";
            lblYears.Size = new Size(29, 20);
            lblYears.TabIndex = 6;
            lblYears.Values.Text = ARM.Properties.CommonResource.cYears;
            // 
            // lblInterval
            // 
            lblInterval.Location = new Point(15, 87);
            lblInterval.Name = "lblInterval";
            lblInterval.Size = new Size(165, 20);
            lblInterval.TabIndex = 3;
            lblInterval.Values.Text = "Межповерочный интервал";
            // 
            // lblPovDate
            // 
            lblPovDate.Location = new Point(14, 16);
            lblPovDate.Name = "lblPovDate";
            lblPovDate.Size = new Size(88, 20);
            lblPovDate.TabIndex = 0;
            lblPovDate.Values.Text = "Дата поверки";
            // 
            // tsRemovedInfo
            // 
            tsRemovedInfo.AutoHiddenSlideSize = new Size(200, 200);
            tsRemovedInfo.Controls.Add(panRemovedInfo);
            tsRemovedInfo.Flags = 65534;
            tsRemovedInfo.LastVisibleSet = true;
            tsRemovedInfo.MinimumSize = new Size(50, 50);
            tsRemovedInfo.Name = "tsRemovedInfo";
            tsRemovedInfo.Size = new Size(357, 391);
            tsRemovedInfo.Text = "Параметры снятия";
            tsRemovedInfo.ToolTipTitle = "Page ToolTip";
            tsRemovedInfo.UniqueName = "41706C583A18452160A18BC5FD331E48";
            // 
            // panRemovedInfo
            // 
            panRemovedInfo.Controls.Add(panDif);
            panRemovedInfo.Controls.Add(panMetrages);
            panRemovedInfo.Controls.Add(dtpRemoveDate);
            panRemovedInfo.Controls.Add(lblRemoveDate);
            panRemovedInfo.Dock = DockStyle.Fill;
            panRemovedInfo.Location = new Point(0, 0);
            panRemovedInfo.Name = "panRemovedInfo";
            panRemovedInfo.PanelBackStyle = (PaletteBackStyle)55;
            panRemovedInfo.Size = new Size(357, 391);
            panRemovedInfo.TabIndex = 29;
            // 
            // panDif
            // 
            panDif.Controls.Add(dtpStartNextSchet);
            panDif.Controls.Add(txtDifEndRm);
            panDif.Controls.Add(txtDifEndRp);
            panDif.Controls.Add(txtDifEndAm);
            panDif.Controls.Add(txtDifEndAp);
            panDif.Controls.Add(lblDif);
            panDif.Controls.Add(lblDifAm);
            panDif.Controls.Add(lblDifRm);
            panDif.Controls.Add(lblDifRp);
            panDif.Controls.Add(lblDifAp);
            panDif.Location = new Point(18, 181);
            panDif.Name = "panDif";
            panDif.PanelBackStyle = (PaletteBackStyle)55;
            panDif.Size = new Size(310, 92);
            panDif.TabIndex = 95;
            // 
            // dtpStartNextSchet
            // 
            dtpStartNextSchet.CalendarTodayDate = new DateTime(2025, 12, 22, 0, 0, 0, 0);
            dtpStartNextSchet.CustomFormat = "dd.MM.yyyy HH:mm";
            dtpStartNextSchet.Enabled = false;
            dtpStartNextSchet.Format = DateTimePickerFormat.Custom;
            dtpStartNextSchet.Location = new Point(175, 4);
            dtpStartNextSchet.Name = "dtpStartNextSchet";
            dtpStartNextSchet.Size = new Size(117, 21);
            dtpStartNextSchet.TabIndex = 96;
            // 
            // txtDifEndRm
            // 
            txtDifEndRm.BackColor = SystemColors.Window;
            txtDifEndRm.Enabled = false;
            txtDifEndRm.Location = new Point(187, 60);
            txtDifEndRm.Name = "txtDifEndRm";
            txtDifEndRm.ReadOnly = true;
            txtDifEndRm.Size = new Size(105, 23);
            txtDifEndRm.TabIndex = 106;
            txtDifEndRm.Text = "0";
            // 
            // txtDifEndRp
            // 
            txtDifEndRp.BackColor = SystemColors.Window;
            txtDifEndRp.Enabled = false;
            txtDifEndRp.Location = new Point(187, 35);
            txtDifEndRp.Name = "txtDifEndRp";
            txtDifEndRp.ReadOnly = true;
            txtDifEndRp.Size = new Size(105, 23);
            txtDifEndRp.TabIndex = 105;
            txtDifEndRp.Text = "0";
            // 
            // txtDifEndAm
            // 
            txtDifEndAm.BackColor = SystemColors.Window;
            txtDifEndAm.Enabled = false;
            txtDifEndAm.Location = new Point(30, 60);
            txtDifEndAm.Name = "txtDifEndAm";
            txtDifEndAm.ReadOnly = true;
            txtDifEndAm.Size = new Size(105, 23);
            txtDifEndAm.TabIndex = 104;
            txtDifEndAm.Text = "0";
            // 
            // txtDifEndAp
            // 
            txtDifEndAp.BackColor = SystemColors.Window;
            txtDifEndAp.Enabled = false;
            txtDifEndAp.Location = new Point(30, 34);
            txtDifEndAp.Name = "txtDifEndAp";
            txtDifEndAp.ReadOnly = true;
            txtDifEndAp.Size = new Size(105, 23);
            txtDifEndAp.TabIndex = 103;
            txtDifEndAp.Text = "0";
            // 
            // lblDif
            // 
            lblDif.Location = new Point(3, 5);
            lblDif.Name = "lblDif";
            lblDif.Size = new Size(176, 20);
            lblDif.TabIndex = 102;
            lblDif.Values.Text = "Недоучет (с учетом коэф.) до";
            // 
            // lblDifAm
            // 
            lblDifAm.Location = new Point(3, 60);
            lblDifAm.Name = "lblDifAm";
            lblDifAm.Size = new Size(17, 20);
            lblDifAm.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifAm.TabIndex = 101;
            lblDifAm.Values.Text = "A-";
            // 
            // lblDifRm
            // 
            lblDifRm.Location = new Point(160, 60);
            lblDifRm.Name = "lblDifRm";
            lblDifRm.Size = new Size(17, 20);
            lblDifRm.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifRm.TabIndex = 100;
            lblDifRm.Values.Text = "R-";
            // 
            // lblDifRp
            // 
            lblDifRp.Location = new Point(160, 35);
            lblDifRp.Name = "lblDifRp";
            lblDifRp.Size = new Size(20, 20);
            lblDifRp.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifRp.TabIndex = 98;
            lblDifRp.Values.Text = "R+";
            // 
            // lblDifAp
            // 
            lblDifAp.Location = new Point(3, 35);
            lblDifAp.Name = "lblDifAp";
            lblDifAp.Size = new Size(21, 20);
            lblDifAp.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblDifAp.TabIndex = 95;
            lblDifAp.Values.Text = "A+";
            // 
            // panMetrages
            // 
            panMetrages.Controls.Add(txtLastValRm);
            panMetrages.Controls.Add(txtLastValRp);
            panMetrages.Controls.Add(txtLastValAm);
            panMetrages.Controls.Add(txtLastValAp);
            panMetrages.Controls.Add(txtLastDtRm);
            panMetrages.Controls.Add(txtLastDtRp);
            panMetrages.Controls.Add(txtLastDtAm);
            panMetrages.Controls.Add(txtLastDtAp);
            panMetrages.Controls.Add(lblRemoveMetrages);
            panMetrages.Controls.Add(lblLastMetrages);
            panMetrages.Controls.Add(lblAm);
            panMetrages.Controls.Add(lblRm);
            panMetrages.Controls.Add(txtValEndRm);
            panMetrages.Controls.Add(lblRp);
            panMetrages.Controls.Add(txtValEndRp);
            panMetrages.Controls.Add(txtValEndAm);
            panMetrages.Controls.Add(lblAp);
            panMetrages.Controls.Add(txtValEndAp);
            panMetrages.Controls.Add(lblEndMetrages);
            panMetrages.Location = new Point(18, 42);
            panMetrages.Name = "panMetrages";
            panMetrages.PanelBackStyle = (PaletteBackStyle)55;
            panMetrages.Size = new Size(310, 133);
            panMetrages.TabIndex = 94;
            // 
            // txtLastValRm
            // 
            txtLastValRm.BackColor = SystemColors.Window;
            txtLastValRm.Enabled = false;
            txtLastValRm.Location = new Point(141, 104);
            txtLastValRm.Name = "txtLastValRm";
            txtLastValRm.ReadOnly = true;
            txtLastValRm.Size = new Size(68, 23);
            txtLastValRm.TabIndex = 111;
            // 
            // txtLastValRp
            // 
            txtLastValRp.BackColor = SystemColors.Window;
            txtLastValRp.Enabled = false;
            txtLastValRp.Location = new Point(141, 78);
            txtLastValRp.Name = "txtLastValRp";
            txtLastValRp.ReadOnly = true;
            txtLastValRp.Size = new Size(68, 23);
            txtLastValRp.TabIndex = 110;
            // 
            // txtLastValAm
            // 
            txtLastValAm.BackColor = SystemColors.Window;
            txtLastValAm.Enabled = false;
            txtLastValAm.Location = new Point(141, 52);
            txtLastValAm.Name = "txtLastValAm";
            txtLastValAm.ReadOnly = true;
            txtLastValAm.Size = new Size(68, 23);
            txtLastValAm.TabIndex = 109;
            // 
            // txtLastValAp
            // 
            txtLastValAp.BackColor = SystemColors.Window;
            txtLastValAp.Enabled = false;
            txtLastValAp.Location = new Point(141, 26);
            txtLastValAp.Name = "txtLastValAp";
            txtLastValAp.ReadOnly = true;
            txtLastValAp.Size = new Size(68, 23);
            txtLastValAp.TabIndex = 108;
            // 
            // txtLastDtRm
            // 
            txtLastDtRm.BackColor = SystemColors.Window;
            txtLastDtRm.Enabled = false;
            txtLastDtRm.Location = new Point(30, 103);
            txtLastDtRm.Name = "txtLastDtRm";
            txtLastDtRm.ReadOnly = true;
            txtLastDtRm.Size = new Size(105, 23);
            txtLastDtRm.TabIndex = 107;
            // 
            // txtLastDtRp
            // 
            txtLastDtRp.BackColor = SystemColors.Window;
            txtLastDtRp.Enabled = false;
            txtLastDtRp.Location = new Point(30, 77);
            txtLastDtRp.Name = "txtLastDtRp";
            txtLastDtRp.ReadOnly = true;
            txtLastDtRp.Size = new Size(105, 23);
            txtLastDtRp.TabIndex = 106;
            // 
            // txtLastDtAm
            // 
            txtLastDtAm.BackColor = SystemColors.Window;
            txtLastDtAm.Enabled = false;
            txtLastDtAm.Location = new Point(30, 51);
            txtLastDtAm.Name = "txtLastDtAm";
            txtLastDtAm.ReadOnly = true;
            txtLastDtAm.Size = new Size(105, 23);
            txtLastDtAm.TabIndex = 105;
            // 
            // txtLastDtAp
            // 
            txtLastDtAp.BackColor = SystemColors.Window;
            txtLastDtAp.Enabled = false;
            txtLastDtAp.Location = new Point(30, 26);
            txtLastDtAp.Name = "txtLastDtAp";
            txtLastDtAp.ReadOnly = true;
            txtLastDtAp.Size = new Size(105, 23);
            txtLastDtAp.TabIndex = 104;
            // 
            // lblRemoveMetrages
            // 
            lblRemoveMetrages.Location = new Point(224, 6);
            lblRemoveMetrages.Name = "lblRemoveMetrages";
            lblRemoveMetrages.Size = new Size(74, 20);
            lblRemoveMetrages.TabIndex = 103;
            lblRemoveMetrages.Values.Text = "при снятии";
            // 
            // lblLastMetrages
            // 
            lblLastMetrages.Location = new Point(95, 6);
            lblLastMetrages.Name = "lblLastMetrages";
            lblLastMetrages.Size = new Size(71, 20);
            lblLastMetrages.TabIndex = 102;
            lblLastMetrages.Values.Text = "последние";
            // 
            // lblAm
            // 
            lblAm.Location = new Point(3, 51);
            lblAm.Name = "lblAm";
            lblAm.Size = new Size(17, 20);
            lblAm.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblAm.TabIndex = 101;
            lblAm.Values.Text = "A-";
            // 
            // lblRm
            // 
            lblRm.Location = new Point(3, 103);
            lblRm.Name = "lblRm";
            lblRm.Size = new Size(17, 20);
            lblRm.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblRm.TabIndex = 100;
            lblRm.Values.Text = "R-";
            // 
            // txtValEndRm
            // 
            txtValEndRm.BackColor = SystemColors.Window;
            txtValEndRm.Enabled = false;
            txtValEndRm.Location = new Point(224, 104);
            txtValEndRm.Name = "txtValEndRm";
            txtValEndRm.ReadOnly = true;
            txtValEndRm.Size = new Size(68, 23);
            txtValEndRm.TabIndex = 99;
            // 
            // lblRp
            // 
            lblRp.Location = new Point(3, 78);
            lblRp.Name = "lblRp";
            lblRp.Size = new Size(20, 20);
            lblRp.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblRp.TabIndex = 98;
            lblRp.Values.Text = "R+";
            // 
            // txtValEndRp
            // 
            txtValEndRp.BackColor = SystemColors.Window;
            txtValEndRp.Enabled = false;
            txtValEndRp.Location = new Point(224, 78);
            txtValEndRp.Name = "txtValEndRp";
            txtValEndRp.ReadOnly = true;
            txtValEndRp.Size = new Size(68, 23);
            txtValEndRp.TabIndex = 97;
            // 
            // txtValEndAm
            // 
            txtValEndAm.BackColor = SystemColors.Window;
            txtValEndAm.Enabled = false;
            txtValEndAm.Location = new Point(224, 52);
            txtValEndAm.Name = "txtValEndAm";
            txtValEndAm.ReadOnly = true;
            txtValEndAm.Size = new Size(68, 23);
            txtValEndAm.TabIndex = 96;
            // 
            // lblAp
            // 
            lblAp.Location = new Point(3, 26);
            lblAp.Name = "lblAp";
            lblAp.Size = new Size(21, 20);
            lblAp.StateNormal.Padding = new Padding(0, -1, 0, -1);
            lblAp.TabIndex = 95;
            lblAp.Values.Text = "A+";
            // 
            // txtValEndAp
            // 
            txtValEndAp.BackColor = SystemColors.Window;
            txtValEndAp.Enabled = false;
            txtValEndAp.Location = new Point(224, 26);
            txtValEndAp.Name = "txtValEndAp";
            txtValEndAp.ReadOnly = true;
            txtValEndAp.Size = new Size(68, 23);
            txtValEndAp.TabIndex = 94;
            // 
            // lblEndMetrages
            // 
            lblEndMetrages.Location = new Point(3, 6);
            lblEndMetrages.Name = "lblEndMetrages";
            lblEndMetrages.Size = new Size(74, 20);
            lblEndMetrages.TabIndex = 93;
            lblEndMetrages.Values.Text = "Показания:";
            // 
            // dtpRemoveDate
            // 
            dtpRemoveDate.CalendarTodayDate = new DateTime(2025, 12, 22, 0, 0, 0, 0);
            dtpRemoveDate.CustomFormat = "dd.MM.yyyy HH:mm";
            dtpRemoveDate.Enabled = false;
            dtpRemoveDate.Format = DateTimePickerFormat.Custom;
            dtpRemoveDate.Location = new Point(178, 16);
            dtpRemoveDate.Name = "dtpRemoveDate";
            dtpRemoveDate.Size = new Size(132, 21);
            dtpRemoveDate.TabIndex = 92;
            // 
            // lblRemoveDate
            // 
            lblRemoveDate.Location = new Point(18, 16);
            lblRemoveDate.Name = "lblRemoveDate";
            lblRemoveDate.Size = new Size(118, 20);
            lblRemoveDate.TabIndex = 93;
            lblRemoveDate.Values.Text = "Дата/время снятия";
            // 
            // tabPageNodeParams
            // 
            tabPageNodeParams.AutoHiddenSlideSize = new Size(200, 200);
            tabPageNodeParams.Controls.Add(addNodeParams);
            tabPageNodeParams.Flags = 65534;
            tabPageNodeParams.LastVisibleSet = true;
            tabPageNodeParams.MinimumSize = new Size(50, 50);
            tabPageNodeParams.Name = "tabPageNodeParams";
            tabPageNodeParams.Size = new Size(357, 391);
            tabPageNodeParams.Text = "Справочники";
            tabPageNodeParams.ToolTipTitle = "Page ToolTip";
            tabPageNodeParams.UniqueName = "3E31EC56F5AB4EBBE68BAC6E46B73B31";
            // 
            // addNodeParams
            // 
            addNodeParams.Dm = null;
            addNodeParams.Dock = DockStyle.Fill;
            addNodeParams.EtypeParam = null;
            addNodeParams.Location = new Point(0, 0);
            addNodeParams.Name = "addNodeParams";
            addNodeParams.NodeId = 0;
            addNodeParams.ParentId = 0;
            addNodeParams.Size = new Size(357, 391);
            addNodeParams.TabIndex = 0;
            addNodeParams.TypeDenom = null;
            // 
            // addRegister
            // 
            AcceptButton = BtOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = BtCancel;
            ClientSize = new Size(359, 462);
            Controls.Add(TC);
            Controls.Add(panBtn);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ARM.Properties.Resources.ConfIcon;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "addRegister";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Добавить счетчик";
            Load += new EventHandler(formLoad);
            Shown += new EventHandler(addRegister_Shown);
            ((ISupportInitialize)panBtn).EndInit();
            panBtn.ResumeLayout(false);
            ((ISupportInitialize)TC).EndInit();
            TC.ResumeLayout(false);
            ((ISupportInitialize)tsMain).EndInit();
            tsMain.ResumeLayout(false);
            ((ISupportInitialize)pnl).EndInit();
            pnl.ResumeLayout(false);
            pnl.PerformLayout();
            ((ISupportInitialize)cbVendor).EndInit();
            ((ISupportInitialize)cbMeterType).EndInit();
            ((ISupportInitialize)panPokazStart).EndInit();
            panPokazStart.ResumeLayout(false);
            panPokazStart.PerformLayout();
            ((ISupportInitialize)panDifStart).EndInit();
            panDifStart.ResumeLayout(false);
            panDifStart.PerformLayout();
            ((ISupportInitialize)cbGraphType).EndInit();
            ((ISupportInitialize)panDr).EndInit();
            panDr.ResumeLayout(false);
            panDr.PerformLayout();
            ((ISupportInitialize)cbbChannel).EndInit();
            ((ISupportInitialize)edDr).EndInit();
            ((ISupportInitialize)tsParam).EndInit();
            tsParam.ResumeLayout(false);
            ((ISupportInitialize)grdParam).EndInit();
            ((ISupportInitialize)kryptonPanel3).EndInit();
            kryptonPanel3.ResumeLayout(false);
            ((ISupportInitialize)tsMetrology).EndInit();
            tsMetrology.ResumeLayout(false);
            ((ISupportInitialize)panelMetrology).EndInit();
            panelMetrology.ResumeLayout(false);
            panelMetrology.PerformLayout();
            ((ISupportInitialize)grbPoverka.Panel).EndInit();
            grbPoverka.Panel.ResumeLayout(false);
            grbPoverka.Panel.PerformLayout();
            ((ISupportInitialize)grbPoverka).EndInit();
            grbPoverka.ResumeLayout(false);
            ((ISupportInitialize)cbCheckQuarter).EndInit();
            ((ISupportInitialize)cbbAccuracyClass).EndInit();
            ((ISupportInitialize)cbCheckInterval).EndInit();
            ((ISupportInitialize)tsRemovedInfo).EndInit();
            tsRemovedInfo.ResumeLayout(false);
            ((ISupportInitialize)panRemovedInfo).EndInit();
            panRemovedInfo.ResumeLayout(false);
            panRemovedInfo.PerformLayout();
            ((ISupportInitialize)panDif).EndInit();
            panDif.ResumeLayout(false);
            panDif.PerformLayout();
            ((ISupportInitialize)panMetrages).EndInit();
            panMetrages.ResumeLayout(false);
            panMetrages.PerformLayout();
            ((ISupportInitialize)tabPageNodeParams).EndInit();
            tabPageNodeParams.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}

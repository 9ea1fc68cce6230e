/*
 * Builds and localizes a Windows Forms dialog for editing one point record, in the Krypton toolkit
 * style, with pages for main settings, connection timing, schedule, reserve points, events and
 * extra parameters. The first constructor runs InitializeComponent first, because every later step
 * touches those controls. It then fills the period, port type, port mode and sector combo boxes
 * from queries through the shared dm object, and loads a fixed list of serial speeds. Finally it
 * hides one page and applies captions through SetLang. The second constructor chains to the first
 * and only then stores idUSPD, so the whole setup runs before that value is known.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ZedGraph;
using ARM.Properties;

namespace ARM
{    
    public partial class PortForm : Form
    {
        /// <summary>
        /// Created with the form and readonly, so the reference never changes, although its tables
        /// can still be filled or cleared.
        /// </summary>
        private readonly DataSet QrSc = new DataSet();
        private bool UseSchedule = true;
        private bool isNewSchedule = true;
        /// <summary>
        /// Both bounds start at midnight of the current local date, so the interval is empty until
        /// something assigns them.
        /// </summary>
        private DateTime timeB = DateTime.Today;
		private DateTime timeE = DateTime.Today;
        private bool isRefresh = true;
        private readonly ToolTip tt = new ToolTip();
        private readonly Color NoReqZoneColor = Color.LightGray;
        private readonly Color ReqZoneColor = Color.Lime;
        private bool IsDayPollible = true;
        private readonly ToolTip _operatorToolTip = new ToolTip();


        /// <summary>
        /// Zero means a record that has no identifier yet: the constructor hides the
        /// last-connection label and picker in that case.
        /// </summary>
        public int id;
        public string idNode;
        public string NewPortName;
        public long NewNumPP;
        public string NewPortTypeWork;
        public bool NewPortActive;
        /// <summary>
        /// The four-argument constructor sets this to 0; only the five-argument constructor gives
        /// it another value, and it does so after all other setup.
        /// </summary>
        private int idUSPD;
        /// <summary>
        /// Readonly and assigned only in the constructor, so it stays fixed for the lifetime of the
        /// dialog.
        /// </summary>
        private readonly int ParenRef;

        private readonly DM dm;
        public DataSet PeriodDS;
        public DataSet TypePortDS;
        public DataSet PortModeDS;
        public DataSet SectorDS;
       public int EType;

        private byte dow;
        private int dom;
        private const int OprosLineWidth = 2;

        /// <summary>
        /// Designer container for components owned by the form.
        /// </summary>
        private IContainer components;
        private KryptonPanel kryptonPanel1;
        private KryptonButton BtCancel;
        private KryptonButton BtOK;
        private KryptonPanel kryptonPanel2;
        private KryptonNavigator tabControl1;
        private KryptonPage tabPage1;
        private KryptonPanel pnl;
        private KryptonCheckBox CbActive;
        private KryptonLabel kryptonLabel6;
        private KryptonLabel kryptonLabel14;
        private KryptonComboBox CbRSSpeed;
        private KryptonLabel kryptonLabel8;
        private KryptonTextBox EdIPPort;
        private KryptonLabel kryptonLabel9;
        private KryptonLabel kryptonLabel11;
        private KryptonLabel kryptonLabel12;
        private KryptonTextBox EdIPAddr;
        private KryptonTextBox EdModemStr;
        private KryptonLabel kryptonLabel4;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel1;
        private KryptonTextBox EdSortNum;
        private KryptonTextBox EdName;
        private KryptonPage tabPage2;
        private KryptonPanel kryptonPanel3;
        private KryptonLabel kryptonLabel7;
        private KryptonTextBox EdRepeatCnt;
        private KryptonLabel kryptonLabel15;
        private KryptonTextBox EdWriteDelay;
        private KryptonLabel kryptonLabel19;
        private KryptonTextBox EdHandHTm;
        private KryptonLabel kryptonLabel25;
        private KryptonLabel kryptonLabel28;
        private KryptonTextBox EdReadTm;
        private KryptonTextBox EdWriteTm;
        private KryptonPage tabPage3;
        private KryptonPanel PnlTime;
        private KryptonComboBox EdTimeBH;
        private KryptonLabel kryptonLabel18;
        private KryptonCheckBox CBAllTime;
        private KryptonLabel kryptonLabel17;
        private KryptonLabel kryptonLabel21;
        private KryptonComboBox EdTimeEM;
        private KryptonLabel kryptonLabel22;
        private KryptonComboBox EdTimeEH;
        private KryptonLabel kryptonLabel24;
        private KryptonLabel kryptonLabel23;
        private KryptonComboBox EdTimeBM;
        private KryptonLabel kryptonLabel20;
        private KryptonPanel PnlWeek;
        private KryptonCheckBox CBAllWeek;
        private KryptonLabel kryptonLabel33;
        private KryptonCheckBox CBW7;
        private KryptonCheckBox CBW6;
        private KryptonCheckBox CBW5;
        private KryptonCheckBox CBW4;
        private KryptonCheckBox CBW3;
        private KryptonCheckBox CBW2;
        private KryptonCheckBox CBW1;
        private KryptonPanel PnlMonth;
        private KryptonCheckBox CBAllMonth;
        private KryptonLabel kryptonLabel26;
        private KryptonCheckBox CBM5;
        private KryptonCheckBox CBM4;
        private KryptonCheckBox CBM3;
        private KryptonCheckBox CBM2;
        private KryptonCheckBox CBM1;
        private KryptonLabel kryptonLabel27;
        private KryptonCheckBox CBM15;
        private KryptonCheckBox CBM14;
        private KryptonCheckBox CBM13;
        private KryptonCheckBox CBM12;
        private KryptonCheckBox CBM11;
        private KryptonCheckBox CBM10;
        private KryptonCheckBox CBM9;
        private KryptonCheckBox CBM8;
        private KryptonCheckBox CBM7;
        private KryptonCheckBox CBM6;
        private KryptonCheckBox CBM30;
        private KryptonCheckBox CBM29;
        private KryptonCheckBox CBM28;
        private KryptonCheckBox CBM27;
        private KryptonCheckBox CBM26;
        private KryptonCheckBox CBM25;
        private KryptonCheckBox CBM24;
        private KryptonCheckBox CBM23;
        private KryptonCheckBox CBM22;
        private KryptonCheckBox CBM21;
        private KryptonCheckBox CBM20;
        private KryptonCheckBox CBM19;
        private KryptonCheckBox CBM18;
        private KryptonCheckBox CBM17;
        private KryptonCheckBox CBM16;
        private KryptonLabel kryptonLabel54;
        private KryptonCheckBox CBM31;
        private KryptonNavigator TCTemp;
        private KryptonComboBox cbTypePort;
        private KryptonComboBox cbPortMode;
        private KryptonLabel kryptonLabel10;
        private KryptonPanel PnlDifTime;
        private KryptonPanel PnlDifMonth;
        private KryptonPanel PnlDifWeek;
        private KryptonPage tabPage4;
        private KryptonPanel kryptonPanel4;
        private KryptonLabel kryptonLabel3;
        private KryptonLabel kryptonLabel5;
        private KryptonComboBox CbPeriod_;
        private KryptonLabel kryptonLabel13;
        private ZedGraphControl zedZone;
        private KryptonNumericUpDown EdTimeOffset_;
        private KryptonRadioButton rbGraphTypeCyrcle;
        private KryptonRadioButton rbGraphTypeLine;
        private KryptonPanel gbGrpaphType;
        private KryptonLabel klGrpaphType;
        private KryptonDateTimePicker EdLastConn_;
        private KryptonDateTimePicker EdLastConn;
        private KryptonLabel kryptonLabel16;
        private KryptonComboBox CbPeriod;
        private KryptonLabel kryptonLabel29;
        private KryptonNumericUpDown EdTimeOffset;
        private KryptonLabel kryptonLabel31;
        private KryptonNumericUpDown EdRSPort;
        private KryptonPage tpReserv;
        private KryptonPanel panelReserv;
        private KryptonLabel kryptonLabel30;
        private KryptonCheckBox cbUseReserv;
        private KryptonCheckedListBox clbReservPoints;
        private KryptonButton btnSelectNoneReserv;
        private KryptonButton btnSelectAllReserv;
        private KryptonPanel panelReservList;
        private KryptonPanel kryptonPanel6;
        private KryptonPage tbEvents;
        private KryptonPanel kryptonPanel5;
        private KryptonPanel panelList;
        private KryptonPanel kryptonPanel8;
        private KryptonButton btnAddEvent;
        private KryptonButton btnRemoveEvent;
        private KryptonLabel kryptonLabel32;
        private KryptonCheckBox cbUseEvents;
        private KryptonDataGridView gridEvents;
        private KryptonButton btnEdit;
        private KryptonComboBox cbSector;
        private KryptonLabel lSector;
        private PictureBox pbOperator;
        private ImageList imListOperators;
        private KryptonPage tbParams;
        private AddNodeParams addNodeParams;

        /// <summary>
        /// Loads every lookup table synchronously through dm before the dialog is shown, so a slow
        /// or failing query delays or interrupts construction.
        /// </summary>
        public PortForm(DM dm_, int id_, int etype_, int ParenRef_)
        {
            // Must come first, because every line below reads or changes controls that this call
            // creates.
            InitializeComponent();
            Text = CommonResource.cParamPoint;
            id = id_;
            idUSPD = 0;
            dm = dm_;
            EType = etype_;
            ParenRef = ParenRef_;
            PeriodDS = new DataSet();
            // The query result is stored in a table named "Period". The combo box binding below
            // relies on that table name and on the columns Value and Name.
            dm.ExecQryN(PeriodDS, "Period", 32, new object[0]);
            // The data source is set before ValueMember and DisplayMember. Each binding below
            // follows the same order, and each member name must match a column returned by its
            // query.
            CbPeriod.DataSource = PeriodDS.Tables["Period"];
            CbPeriod.ValueMember = "Value";
            CbPeriod.DisplayMember = "Name";

            TypePortDS = new DataSet();
            // Rows are ordered by idtypeport, so the list order follows the type identifiers and
            // not their names.
            dm.ExecQry(TypePortDS, "tp", "select * from sp_typeport order by idtypeport");
            cbTypePort.DataSource = TypePortDS.Tables["tp"];
            cbTypePort.ValueMember = "idTypePort";
            cbTypePort.DisplayMember = "NameTypePort";

            PortModeDS = new DataSet();
            // Port modes are rows of t_sysparam whose paramname is VOC_PORTMODE. val is the stored
            // value and paramdescr is the caption.
            dm.ExecQry(PortModeDS, "pm", "select val, paramdescr from t_sysparam where paramname='VOC_PORTMODE' order by val");
            cbPortMode.DataSource = PortModeDS.Tables["pm"];
            cbPortMode.ValueMember = "val";
            cbPortMode.DisplayMember = "paramdescr";

            // словарь "Участок"
            SectorDS = new DataSet();
            // A constant first row with val '0' and the cAllPoints caption is joined by union all
            // to the VOC_SECTOR rows. For example, two sector rows in t_sysparam give three
            // entries. MainVar.OraDual is placed directly after the constant select, before union
            // all, and the final order by val sorts the combined result.
            dm.ExecQry(SectorDS, "sect", string.Format("select '0' as val,'{0}' as paramdescr{1} union all select val, paramdescr from t_sysparam where paramname='VOC_SECTOR' order by val", CommonResource.cAllPoints, MainVar.OraDual));
            cbSector.DataSource = SectorDS.Tables["sect"];
            cbSector.ValueMember = "val";
            cbSector.DisplayMember = "paramdescr";
            // The box is enabled only if binding produced at least one item. Because of the
            // constant row, a successful query always gives one or more items.
            cbSector.Enabled = cbSector.Items.Count > 0;

            // Twelve serial speeds are added in ascending order. Their position in the list
            // matters, because the default selection below is by index.
            CbRSSpeed.Items.Add(300);
            CbRSSpeed.Items.Add(1200);
            CbRSSpeed.Items.Add(2400);
            CbRSSpeed.Items.Add(4800);
            CbRSSpeed.Items.Add(9600);
            CbRSSpeed.Items.Add(19200);
            CbRSSpeed.Items.Add(38400);
            CbRSSpeed.Items.Add(57600);
            CbRSSpeed.Items.Add(115200);
            CbRSSpeed.Items.Add(230400);
            CbRSSpeed.Items.Add(460800);
            CbRSSpeed.Items.Add(921600);
            // Index 4 selects 9600, counting 300, 1200, 2400, 4800 as indexes 0 to 3.
            CbRSSpeed.SelectedIndex = 4;
            // The Contains check keeps removal conditional. The page object survives removal and
            // SetLang still assigns its caption.
            if (tabControl1.Pages.Contains(tabPage4)) tabControl1.Pages.Remove(tabPage4);
            // A chained assignment: the label and the picker become visible together, and only
            // when editing an existing record (id_ not 0).
            kryptonLabel16.Visible = EdLastConn.Visible = id_ != 0;
            // Runs last, so resource captions replace any text the controls were given earlier.
            SetLang();
        }
        /// <summary>
        /// Only assigns Text properties from CommonResource, so calling it again refreshes the
        /// captions without touching data or selections.
        /// </summary>
        public void SetLang()
        {
            BtOK.Text = CommonResource.btSave;
            BtCancel.Text = CommonResource.btCancel;
            tabPage1.Text = CommonResource.tabScriptErrorMain;
            kryptonLabel1.Text = CommonResource.cNPP;
            kryptonLabel4.Text = CommonResource.lblPointName;
            kryptonLabel2.Text = CommonResource.cConnectType;
            kryptonLabel9.Text = CommonResource.cNumRS;
            kryptonLabel6.Text = CommonResource.cSpeedRS;
            kryptonLabel12.Text = CommonResource.cIPadr;
            kryptonLabel8.Text = CommonResource.cIPport;
            kryptonLabel11.Text = CommonResource.cStrInit;
            kryptonLabel29.Text = CommonResource.cScanTime;
            kryptonLabel14.Text = CommonResource.cActive1;
            kryptonLabel10.Text = CommonResource.cMode;
            lSector.Text = CommonResource.cSector;
            kryptonLabel16.Text = CommonResource.cLastScan;
            tabPage2.Text = CommonResource.cConnection;

            kryptonLabel31.Text = CommonResource.cShiftScan;
            kryptonLabel7.Text = CommonResource.cNumAtt;
            kryptonLabel28.Text = CommonResource.cTimeOutRead;
            kryptonLabel25.Text = CommonResource.cTimeOutWrite;
            kryptonLabel19.Text = CommonResource.cDelay;
            kryptonLabel15.Text = CommonResource.cTimeOutSetConnect;
            tabPage3.Text = CommonResource.cGraph;
            kryptonLabel18.Text = CommonResource.cSutInterval;
            CBAllTime.Text = CommonResource.cSutAll;
            kryptonLabel17.Text = CommonResource.lblFrom;
            kryptonLabel24.Text = CommonResource.lblTo2;
            // Both hour labels share one resource, and the two minute labels below share another,
            // because each end of the interval has its own pair.
            kryptonLabel20.Text = CommonResource.cHours3;
            kryptonLabel22.Text = CommonResource.cHours3;
            kryptonLabel23.Text = CommonResource.lblMinutes;
            kryptonLabel21.Text = CommonResource.lblMinutes;

            CBAllWeek.Text = CommonResource.cAllDays;
            kryptonLabel33.Text = CommonResource.cWeekDay;
            CBW1.Text = CommonResource.cDayW1;
            CBW2.Text = CommonResource.cDayW2;
            CBW3.Text = CommonResource.cDayW3;
            CBW4.Text = CommonResource.cDayW4;
            CBW5.Text = CommonResource.cDayW5;
            CBW6.Text = CommonResource.cDayW6;
            CBW7.Text = CommonResource.cDayW7;
            // Shares cAllDays with CBAllWeek. The day-of-month check boxes CBM1 to CBM31 get no
            // text here and keep the captions they already have.
            CBAllMonth.Text = CommonResource.cAllDays;
            kryptonLabel26.Text = CommonResource.cMonthDay;

            // tabPage4 may have been removed from tabControl1 by the constructor, but it still
            // gets a caption here.
            tabPage4.Text = CommonResource.tbPeriod;
            // These two labels reuse the same resources as kryptonLabel31 and kryptonLabel29 on
            // the visible pages.
            kryptonLabel3.Text = CommonResource.cShiftScan;
            kryptonLabel13.Text = CommonResource.cScanTime;
            kryptonLabel5.Text = CommonResource.cLastScan;

            klGrpaphType.Text = CommonResource.cGraphType;
            rbGraphTypeLine.Text = CommonResource.cTypeLine;
            rbGraphTypeCyrcle.Text = CommonResource.cTypeRound;

            tpReserv.Text = CommonResource.cReservPoints;
            cbUseReserv.Text = CommonResource.cUseReservPoints;
            kryptonLabel30.Text = CommonResource.cAvailPoints;
            btnSelectAllReserv.Text = CommonResource.btnSelectAll;
            btnSelectNoneReserv.Text = CommonResource.btnUnSelectAll;

            tbEvents.Text = CommonResource.cEvents;
            cbUseEvents.Text = CommonResource.lblUseEvents;
            kryptonLabel32.Text = CommonResource.lblListEvents;
            btnAddEvent.Text = CommonResource.lblAdd;
            btnRemoveEvent.Text = CommonResource.btDelete;
            // btnEdit takes the btOk caption, not an edit caption.
            btnEdit.Text = CommonResource.btOk;

            tbParams.Text = CommonResource.tsDopParam;
        }

        /// <summary>
        /// Chains to the four-argument constructor, so queries, bindings and SetLang all run while
        /// idUSPD is still 0.
        /// </summary>
        public PortForm(DM dm_, int id_, int iduspd_, int etype_, int ParenRef_)
            : this(dm_, id_, etype_, ParenRef_)
        {
            // Assigned last, after the chained constructor has reset it to 0.
            idUSPD = iduspd_;
        }

    }

}

/*
 * Declares the state and the control references that the MainW form holds: a public version
 * string, three private integer codes, two column-name constants, a few flags, strings and paste
 * indices, and fields for its menus, tool strip, Krypton header groups, navigators, grids, date
 * pickers, dialogs and panels. No method is declared, so no control flow runs through these
 * members here. Every reference field starts null, every bool false and every int 0 until
 * something assigns it. Many controls come in parallel sets for the 60 and 30 variants, the Potr
 * variant and the Tn variant, so a change to one set usually has a named counterpart in the
 * others.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ComponentFactory.Krypton.Navigator;
using Optional = System.Reflection.Missing;

namespace ARM
{
    public partial class MainW : Form
    {
        /// <summary>
        /// Being a public const, this value is copied into every assembly that reads it at compile
        /// time, so a change reaches those assemblies only once they are rebuilt.
        /// </summary>
        public const string MIN_DB_VERSION = "5.0.0";

        #region private values
        /// <summary>
        /// Each code has its own value, 1 to 3. If two shared a value, any comparison against them
        /// could no longer tell the two apart. Being private constants, they are visible in every
        /// partial file of MainW and nowhere else.
        /// </summary>
        private const int _EDIT = 1;
        /// <summary>
        /// Because these codes are private constants, each use is compiled into MainW's own code.
        /// Unlike MIN_DB_VERSION, no outside assembly can keep a stale copy of them.
        /// </summary>
        private const int _ERROR = 2;
        /// <summary>
        /// This is the largest of the three codes. A new code needs a value outside 1 to 3 so that
        /// it stays distinct.
        /// </summary>
        private const int _ZONEERROR = 3;

        /// <summary>
        /// Holds the same text as the edFid_gr field declared below. The compiler does not check
        /// strings against names, so renaming that column leaves this value stale, and any lookup
        /// by it then finds nothing.
        /// </summary>
        private const string FID_IDX = "edFid_gr";    // колонка с idFider на вкладке Ведомость (Авто, Вручную)
        /// <summary>
        /// Holds the same text as the idFid field declared below. Renaming the column means
        /// changing this string by hand as well.
        /// </summary>
        private const string FID_IDX30 = "idFid";     // колонка с idFider на вкладкке 30 мин

        /// <summary>
        /// This field has no initializer, so it stays null until assigned, and any member access
        /// before then throws NullReferenceException.
        /// </summary>
        private ProgressForm logForm;
        private DM dm;
        /// <summary>
        /// Starts false, the default for a bool field that has no initializer.
        /// </summary>
        private bool res;
        /// <summary>
        /// Starts null rather than empty, so a check against the empty string alone does not catch
        /// the unassigned state.
        /// </summary>
        private string DenomName;
        /// <summary>
        /// Null until assigned. A Form shown with Show is disposed when it closes, so reusing the
        /// same instance after that needs a check such as IsDisposed.
        /// </summary>
        private FixDataF FixForm;
        /// <summary>
        /// loaded, useMassTasks and onRefresh all start false, because none of them has an
        /// initializer.
        /// </summary>
        private bool loaded;

        private bool useMassTasks;
        /// <summary>
        /// Like DenomName, this starts null, not empty; string.IsNullOrEmpty covers both the
        /// unassigned and the blank case.
        /// </summary>
        private string selFiders;

        /// <summary>
        /// Both start at 0, which is also a valid index for the first row and column of a
        /// DataGridView. The value alone therefore cannot show whether a position was ever stored:
        /// pasteRow 0 with pasteCol 0 reads the same as the top-left cell.
        /// </summary>
        private int pasteRow, pasteCol;

        private bool onRefresh;
        #endregion

        /// <summary>
        /// An IContainer for components that are not controls. Disposing the container disposes
        /// every component that was added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region ToolStrip, MenuStrip
        /// <summary>
        /// Separators hold no state; they only divide items within a menu or a tool strip.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// A ToolStripMenuItem does nothing by itself. Its action is whatever Click handler is
        /// attached to it, and its DropDownItems hold any submenu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnTileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnFile;
        private System.Windows.Forms.ToolStripMenuItem mnNew;
        private System.Windows.Forms.ToolStripMenuItem mnExit;
        private System.Windows.Forms.ToolStripMenuItem mnWindows;
        private System.Windows.Forms.ToolStripMenuItem mnCascade;
        private System.Windows.Forms.ToolStripMenuItem mnTileVertical;
        private System.Windows.Forms.ToolStripMenuItem mnCloseAll;
        private System.Windows.Forms.ToolStripMenuItem mnArrangeIcons;
        private System.Windows.Forms.ToolStripMenuItem mnAbout;
        /// <summary>
        /// Inside MainW the simple name ToolTip resolves to this field, so referring to the ToolTip
        /// type in this class needs the full namespace, as this declaration uses.
        /// </summary>
        private System.Windows.Forms.ToolTip ToolTip;

        private System.Windows.Forms.ToolStripMenuItem mnOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// ToolStripButton items raise Click just as menu items do, so a button and a menu item can
        /// share one handler when they should act the same.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btPrint;
        private System.Windows.Forms.ToolStripButton btExcel;
        private System.Windows.Forms.ToolStripButton btRefresh;
        private System.Windows.Forms.ToolStripButton btTimeRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        /// <summary>
        /// Public, unlike most items here, so code outside this form can reach it. Renaming or
        /// removing it breaks those callers, not just this class.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem mnRefresh;
        /// <summary>
        /// A KryptonManager component. In the Krypton toolkit it sets the palette shared by the
        /// Krypton controls, so changing it restyles all of them at once.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonManager kManag;
        private System.Windows.Forms.ToolStripButton btCreateReport;
        private System.Windows.Forms.ToolStripButton btWork;
        private System.Windows.Forms.ToolStripButton btOption;
        /// <summary>
        /// The ToolStripButton fields above appear on a strip only after they are added to its
        /// Items collection.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip;
        /// <summary>
        /// Public, so code outside this form can reach it. Renaming or removing it affects callers
        /// beyond MainW.
        /// </summary>
        public System.Windows.Forms.MenuStrip menuStrip;
        #endregion

        #region Forms controls
        /// <summary>
        /// A KryptonSplitContainer has two panels, Panel1 and Panel2, separated by a movable
        /// splitter; collapsing one panel lets the other fill the space.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer split1;
        /// <summary>
        /// A KryptonHeaderGroup frames a content Panel with headers. BTShowFilter is a
        /// ButtonSpecHeaderGroup, a button drawn inside one of those headers rather than a
        /// standalone control.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGFilter;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup BTShowFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel12;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel14;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnApplyFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel16;
        /// <summary>
        /// CBFields, CBCond and EDVal are all combo boxes, so the value entry EDVal can offer a
        /// list as well as typed text, depending on its DropDownStyle.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox CBFields;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCleanFilter;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel15;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox EDVal;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox CBCond;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGTRee;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btShowTree;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel13;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox CBTree;
        /// <summary>
        /// The eleven fields from kryptonHeaderGroup1 to kryptonComboBox3 repeat, type for type and
        /// in the same order, the eleven from HGFilter to CBCond: header group, button spec, panel,
        /// panel, button, panel, combo, button, panel, combo, combo.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel3;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel4;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox3;
        /// <summary>
        /// Likewise, kryptonHeaderGroup2, buttonSpecHeaderGroup2, kryptonPanel5 and
        /// kryptonComboBox4 repeat the types of HGTRee, btShowTree, kryptonPanel13 and CBTree.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup2;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel5;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox4;
        private System.Windows.Forms.ToolStripMenuItem mnVoc;
        private System.Windows.Forms.ToolStripMenuItem mnRazbGr;
        /// <summary>
        /// pLegend is followed by five label-and-panel pairs, label5/panel5 down to label1/panel1,
        /// declared in descending order. Each pair is two separate controls, so a change to one
        /// member of a pair does not reach the other.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pLegend;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label5;
        private System.Windows.Forms.Panel panel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label4;
        private System.Windows.Forms.Panel panel4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label3;
        private System.Windows.Forms.Panel panel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label2;
        private System.Windows.Forms.Panel panel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The KryptonPage fields declared after this one (tabAuto, tabGr, tabNoBalance, tabGr30,
        /// tcPotr and tabFix) are not tied to any navigator by their declaration. A navigator shows
        /// a page only once that page is in its Pages collection.
        /// </summary>
        private ComponentFactory.Krypton.Navigator.KryptonNavigator TCData;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabAuto;
        /// <summary>
        /// KryptonDataGridView derives from DataGridView. Its cells hold object values, so a number
        /// read from a cell needs a cast or a conversion before arithmetic.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridAuto;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSelDateAuto;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAutoFill;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btPostAutoread;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labdtSut1;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabGr;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridGr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSelDateGr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblUnits;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btPostGr;
        /// <summary>
        /// btMAdd, btDAdd and btDDel come before dtGr and btMDel after it. Each of the ten
        /// KryptonDateTimePicker fields in this class has four DateChangeButton fields declared
        /// next to it.
        /// </summary>
        private PelleLia.DateChangeButton btMAdd;
        private PelleLia.DateChangeButton btDAdd;
        private PelleLia.DateChangeButton btDDel;
        /// <summary>
        /// Value is a DateTime and keeps a time of day even when only the date is shown, so an
        /// equality test against a day should compare Value.Date.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtGr;
        private PelleLia.DateChangeButton btMDel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabNoBalance;
        /// <summary>
        /// The ten columns that follow, fidName through itv, are declared together right after
        /// grTn.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView grTn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fidName;
        private System.Windows.Forms.DataGridViewTextBoxColumn tms;
        private System.Windows.Forms.DataGridViewTextBoxColumn tm;
        private System.Windows.Forms.DataGridViewTextBoxColumn potr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Port2;
        private System.Windows.Forms.DataGridViewTextBoxColumn idFider;
        private System.Windows.Forms.DataGridViewTextBoxColumn dr;
        private System.Windows.Forms.DataGridViewTextBoxColumn dt1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dt2;
        private System.Windows.Forms.DataGridViewTextBoxColumn itv;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel7;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFind;
        private PelleLia.DateChangeButton button5;
        private PelleLia.DateChangeButton button6;
        private PelleLia.DateChangeButton button7;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtE;
        private PelleLia.DateChangeButton button8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btTnPost;
        private PelleLia.DateChangeButton button1;
        private PelleLia.DateChangeButton button2;
        private PelleLia.DateChangeButton button3;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtB;
        private PelleLia.DateChangeButton button4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblUnits30;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btPostGr30;
        private PelleLia.DateChangeButton button9;
        private PelleLia.DateChangeButton button10;
        private PelleLia.DateChangeButton button11;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtGr30;
        private PelleLia.DateChangeButton button12;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btGenerateGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseZone;
        /// <summary>
        /// kryptonLabel6 and panel6 form a sixth KryptonLabel-and-Panel pair, matching the five
        /// that follow pLegend.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;        
        private System.Windows.Forms.Panel panel6;
        private ComponentFactory.Krypton.Navigator.KryptonPage tcPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView gridPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel10;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbPotrKoef;
        private PelleLia.DateChangeButton dateChangeButton5;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrE;
        private PelleLia.DateChangeButton dateChangeButton6;
        private PelleLia.DateChangeButton dateChangeButton7;
        private PelleLia.DateChangeButton dateChangeButton8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btPostPotr;
        private PelleLia.DateChangeButton dateChangeButton9;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtPotrB;
        private PelleLia.DateChangeButton dateChangeButton10;
        private PelleLia.DateChangeButton dateChangeButton11;
        private PelleLia.DateChangeButton dateChangeButton12;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        /// <summary>
        /// The check boxes come in matching pairs for the 60 and 30 variants: cbUseEmpty60 with
        /// cbUseEmpty30, and, below, cb25h with cb25h30 and cb60Koef with cb30Koef. An edit to one
        /// member usually has a counterpart in the other.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseEmpty60;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbUseEmpty30;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cb25h;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cb25h30;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup HGToolFider;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup3;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel11;
        /// <summary>
        /// A KryptonCheckButton keeps a Checked state between clicks, unlike a plain button.
        /// btnFinder and btnResource exclude each other only if code or a KryptonCheckSet makes
        /// them do so.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton btnResource;
        /// <summary>
        /// tabAll and tabManual are pages in the same sense as those after TCData; they belong to
        /// TCTree only once they are added to its Pages.
        /// </summary>
        private ComponentFactory.Krypton.Navigator.KryptonNavigator TCTree;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabAll;
        private ComponentFactory.Krypton.Navigator.KryptonPage tabManual;
        /// <summary>
        /// hgrFinder with btnShowFinder, and hgrResource with btnShowResource below, repeat the
        /// header-group-plus-button-spec shape of HGFilter.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrFinder;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnShowFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel17;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel18;
        /// <summary>
        /// btnFind is a different field from btFind, declared earlier. The names differ by a single
        /// letter, so confirm which one a handler refers to before you edit it.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnFind;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel19;        
        /// <summary>
        /// Public, so other classes can read or set the search text directly. The field name is
        /// part of the form's outward surface.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonTextBox txtFinder;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrResource;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnShowResource;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel21;
        /// <summary>
        /// Public, so other classes can reach the resource selection directly. Renaming it breaks
        /// those callers.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbResource;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cb60Koef;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cb30Koef;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPotrFillType;
        /// <summary>
        /// There are four fix-data check boxes, one with no suffix and one each for Gr, Gr30 and
        /// Potr, in line with the grid variants.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFixData;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFixDataGr;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFixDataGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbFixDataPotr;
        /// <summary>
        /// A ContextMenuStrip appears only on a control whose ContextMenuStrip property points at
        /// it. When several grids share one strip, SourceControl tells which grid opened it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem mnExport;
        private System.Windows.Forms.ToolStripMenuItem mnImport;
        private System.Windows.Forms.DataGridViewTextBoxColumn edFiderPotr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPotrCur;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPotrNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn edIdFid;
        private System.Windows.Forms.DataGridViewTextBoxColumn edGRControlDate;
        private System.Windows.Forms.ToolStripMenuItem mnCopy;
        private System.Windows.Forms.ToolStripMenuItem mnPaste;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbPotrFillParam;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbFillParam;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbFillType;
        /// <summary>
        /// These nine columns, edName through rcode, are declared as one run.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn edName;
        private System.Windows.Forms.DataGridViewTextBoxColumn edType;
        private System.Windows.Forms.DataGridViewTextBoxColumn edSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn edPik;
        private System.Windows.Forms.DataGridViewTextBoxColumn edPoluPik;
        private System.Windows.Forms.DataGridViewTextBoxColumn edNight;
        /// <summary>
        /// Several column fields have Fid in their names: idFider, edIdFider, edIdFid, edFid_gr and
        /// idFid. Only edFid_gr and idFid are the ones named by FID_IDX and FID_IDX30.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn edIdFider;
        private System.Windows.Forms.DataGridViewTextBoxColumn edDr1;
        /// <summary>
        /// rcode, rcode_gr and edRCode are three separate column fields, and their similar names do
        /// not make them share anything.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn rcode;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private PelleLia.DateChangeButton dateChangeButton4;
        /// <summary>
        /// Its four DateChangeButton fields sit as dateChangeButton4 before it and 3, 2, 1 after
        /// it, in descending order.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtControl;
        private PelleLia.DateChangeButton dateChangeButton3;
        private PelleLia.DateChangeButton dateChangeButton2;
        private PelleLia.DateChangeButton dateChangeButton1;
        /// <summary>
        /// These are declared in the order 103, 54, 53. The number in a column's name does not set
        /// its DisplayIndex; its position comes from the grid's Columns collection.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn103;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn54;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn53;
        private System.Windows.Forms.ToolStripMenuItem mnType;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel9;
        /// <summary>
        /// statusLab shows text only after it is added to statusStrip's Items. Updates from a
        /// non-UI thread should go through the form's Invoke, because the strip belongs to the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLab;
        private System.Windows.Forms.ToolStripMenuItem mnManage;
        /// <summary>
        /// edFider and edPotr are declared just ahead of the 25 value columns ed1 to ed25, and
        /// edFider30 and edPotr30 sit in the same place ahead of ed1_30.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn edFider;
        private System.Windows.Forms.DataGridViewTextBoxColumn edPotr;
        /// <summary>
        /// ed1 through ed25 make 25 value columns, one more than the 24 hours of a day.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ed1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed7;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed8;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed9;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed10;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed11;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed12;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed13;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed14;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed15;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed16;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed17;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed18;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed19;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed20;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed21;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed22;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed23;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed24;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed25;
        /// <summary>
        /// FID_IDX names this column as text, so a rename here must be repeated in that constant.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn edFid_gr;
        private System.Windows.Forms.DataGridViewTextBoxColumn rcode_gr;
        /// <summary>
        /// koef60 closes the run that begins at edFider; koef30 closes the matching 30 run.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn koef60;
        private System.Windows.Forms.DataGridViewTextBoxColumn edFider30;
        private System.Windows.Forms.DataGridViewTextBoxColumn edPotr30;
        /// <summary>
        /// ed1_30 through ed50_30 make 50 value columns, two more than the 48 half-hours of a day.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ed1_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed2_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed3_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed4_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed5_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed6_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed7_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed8_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed9_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed10_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed11_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed12_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed13_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed14_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed15_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed16_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed17_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed18_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed19_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed20_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed21_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed22_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed23_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed24_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed25_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed26_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed27_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed28_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed29_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed30_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed31_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed32_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed33_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed34_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed35_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed36_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed37_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed38_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed39_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed40_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed41_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed42_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed43_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed44_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed45_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed46_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed47_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed48_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed49_30;
        private System.Windows.Forms.DataGridViewTextBoxColumn ed50_30;
        /// <summary>
        /// FID_IDX30 names this column as text, so a rename here must be repeated in that constant.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn idFid;
        /// <summary>
        /// edRCode comes after idFid in the 30 run, where rcode_gr comes after edFid_gr in the
        /// other run.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn edRCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn koef30;
        /// <summary>
        /// tabFix is the only page here with no grid field declared next to it. It is followed by
        /// the four PDR panel sets.
        /// </summary>
        private ComponentFactory.Krypton.Navigator.KryptonPage tabFix;
        /// <summary>
        /// There are four panel, label and ChannelListControl sets: PDR, PDR30, PDRPotr and PDRTn.
        /// Their suffixes match those of gridGr30, gridPotr and grTn.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PDR;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDR;
        private ChannelListControl clcDr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PDR30;
        private ChannelListControl clcDr30;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDR30;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PDRPotr;
        private ChannelListControl clcDrPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDRPotr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel PDRTn;
        private ChannelListControl clcDrTn;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblDRTN;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbPotrPrognosis;
        /// <summary>
        /// btnSaveMonthGr is declared apart from panMonthGr and its other buttons; where a field is
        /// declared has no effect on which container holds the control.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSaveMonthGr;
        /// <summary>
        /// An OpenFileDialog only returns the chosen path through FileName after ShowDialog returns
        /// OK; opening and reading the file is up to the caller.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofdData;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMonthGr;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDownloadTemplateMonthGr;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chbMonthGrForecast;
        /// <summary>
        /// A SaveFileDialog likewise only returns a path, and writing the template file is up to
        /// the caller.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog sfdTemplate;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbPrognosisFillType;
        /// <summary>
        /// panAuto pairs a template-download button with an import button, the same shape as
        /// panMonthGr, panConsumption and panMonthGr30.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panAuto;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDownloadTemplateAuto;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnImportAutoread;
        private PelleLia.DateChangeButton dateChangeButton13;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtAuto;
        private PelleLia.DateChangeButton dateChangeButton14;
        private PelleLia.DateChangeButton dateChangeButton15;
        private PelleLia.DateChangeButton dateChangeButton16;
        /// <summary>
        /// The source-type combos are cbbSourceType, cbbSourceTypeCons, cbbSourceTypePokaz and
        /// cbbSourceType30, each with a matching grbSourceType group box.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSourceType;
        /// <summary>
        /// btFCorrect sits beside panFCorrect, which holds gbFCorr and, further down, NumProc,
        /// numUD1, numUD2, btSave and btCancel.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFCorrect;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFCorrect;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbFCorr;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel20;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbProc;
        /// <summary>
        /// KryptonNumericUpDown.Value is a decimal, so integer use needs a conversion. Values are
        /// clamped to the control's Minimum and Maximum.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown NumProc;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rb1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rb2;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbT1;
        /// <summary>
        /// numUD1 and numUD2 each follow their own label, lbT1 and lbT2.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numUD1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbT2;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numUD2;
        /// <summary>
        /// Plain buttons: Enter or Esc reaches them only if they are set as a form's AcceptButton
        /// or CancelButton.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton btSave;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panConsumption;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDownloadTemplateConsumption;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnImportConsumption;
        /// <summary>
        /// mnNode, which follows, is a second ContextMenuStrip with its own items, pmnRefresh,
        /// mnTreeConfig and mnAppConfig, separate from cmsGrid.
        /// </summary>
        private TreeControl Tree;
        private System.Windows.Forms.ContextMenuStrip mnNode;
        private System.Windows.Forms.ToolStripMenuItem pmnRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnTreeConfig;
        private System.Windows.Forms.ToolStripMenuItem mnAppConfig;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSourceTypeCons;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbSourceTypeGr;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbSourceTypeCons;
        private ARM.Common.SortButton sortBtn;
        /// <summary>
        /// cbCopyMain has a 30 counterpart, cbCopyMain30, declared at the end of the class.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbCopyMain;
        /// <summary>
        /// chkNedoOblik is followed by pnTimeNOblik and its four up-down fields, which are declared
        /// in the mixed order uBH, uEM, uEH, uBM.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkNedoOblik;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel pnTimeNOblik;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown uBH;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown uEM;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel11;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown uEH;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel10;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown uBM;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        /// <summary>
        /// grbDigits with uDigits and grbDigitsPokaz with uDigitsPokaz are parallel sets, each made
        /// of a group box, a label and an up-down.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbDigits;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown uDigits;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel12;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbDigitsPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel13;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown uDigitsPokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbSourceTypePokaz;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSourceTypePokaz;
        /// <summary>
        /// panFCopy holds the copy controls: gbCopy, chkOnlyActive, two date pickers with their
        /// From and To labels, btTransfer and the panSType combos.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panFCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox gbCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkOnlyActive;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel22;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTo;
        private PelleLia.DateChangeButton dateChangeButton17;
        /// <summary>
        /// dtp2 is declared before dtp1, so the declaration order here runs opposite to the From
        /// and To labels.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtp2;
        private PelleLia.DateChangeButton dateChangeButton18;
        private PelleLia.DateChangeButton dateChangeButton19;
        private PelleLia.DateChangeButton dateChangeButton20;
        private PelleLia.DateChangeButton dateChangeButton21;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dtp1;
        private PelleLia.DateChangeButton dateChangeButton22;
        private PelleLia.DateChangeButton dateChangeButton23;
        private PelleLia.DateChangeButton dateChangeButton24;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbFrom;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btTransfer;
        /// <summary>
        /// cbSTypeFrom and cbSTypeTo are two independent combos. Nothing in their types stops the
        /// same item from being chosen in both.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panSType;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSTypeFrom;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbSTypeTo;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbFrom1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lbTo1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btFCopy;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbRP;
        /// <summary>
        /// grbSourceTypeGr30 and panMonthGr30 repeat, for the 30 variant, grbSourceTypeGr and
        /// panMonthGr.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox grbSourceTypeGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbSourceType30;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMonthGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDownloadTemplateMonthGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSaveMonthGr30;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbCopyMain30;
        /// <summary>
        /// mnMassOper is one more menu item. Like the others, it acts only through a handler
        /// attached to its Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnMassOper;
        #endregion
    }
}

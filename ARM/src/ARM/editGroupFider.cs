/*
 * Edits how one object is linked to a group: its direction code and its sign, plus, in one mode, a
 * receive/deliver code and a loss-type code. The constructor stores the current values and
 * preselects the matching buttons. For eType above 1 it swaps the four direction buttons for a
 * channel list filled by LoadChanells. When OK is pressed in calcDataMode 1, the dialog only
 * closes and the caller reads SelectedDr, SelectedSign, SelectedInOut and LossMode. In other modes
 * the change is written to gr_sostav and gr_tree through dm, and an old direction of -100 switches
 * to subgroup editing, where only the sign is saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace ARM
{
        public class editGroupFider : Form
        {
            private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
            private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel2;
            private ComponentFactory.Krypton.Toolkit.KryptonButton btOK;
            private ComponentFactory.Krypton.Toolkit.KryptonButton btCancel;
            private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
            private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrDr;
            private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbObject;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbR_m;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbR_p;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbA_p;
            private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrSign;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbM;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbP;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbA_m;
            private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup veldavoField;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbVeldavoOut;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbVeldavoIn;
            private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup loss_mode;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbloss3;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbloss2;
            private ComponentFactory.Krypton.Toolkit.KryptonRadioButton rbloss1;
            private System.ComponentModel.IContainer components;

            	/// <summary>
            	/// Every ExecQry, ExecCommand and GetNumber call in the form goes through this
            	/// instance, which is supplied by the caller.
            	/// </summary>
            	private readonly DM dm;
            	/// <summary>
            	/// Group id. It is used as idgr in gr_sostav and as parentref in gr_tree, and as
            	/// the parentref that marks subgroup rows in the last update of btOK_Click.
            	/// </summary>
            	private readonly int idGr;
            	/// <summary>
            	/// Object id as passed in. In feeder edit it is matched against gr_sostav.idfiders.
            	/// In group edit it is the sonref of the gr_tree link and the parentref of the
            	/// gr_sostav rows that came in through that subgroup.
            	/// </summary>
            	private readonly int oldObject;
            	/// <summary>
            	/// Direction before the edit. Besides choosing the initial button or channel and
            	/// marking group edit with -100, it is part of the WHERE clauses in btOK_Click, so
            	/// rows are located by their old direction.
            	/// </summary>
            	private readonly int oldDr;
            	/// <summary>
            	/// Sign before the edit. Only 1 preselects "+"; any other value preselects "-".
            	/// btOK_Click compares it with a new sign of 1 or -1, so a stored sign outside
            	/// those two never counts as unchanged.
            	/// </summary>
            	private readonly int oldZnak;
            	/// <summary>
            	/// Only the value 1 is tested. It makes OK return the choices to the caller without
            	/// touching the database, and it is the only mode in which editGroupFider_Load
            	/// shows the optional panels.
            	/// </summary>
            	private readonly int calcDataMode;
            	/// <summary>
            	/// Picks the direction input: values below 2 use the A/R radio buttons, values
            	/// above 1 use the channel list cbDirect. SetLang also reads it to pick the
            	/// heading.
            	/// </summary>
            	private readonly int eType;
                /// <summary>
                /// Set once in the constructor from oldDr == -100 and read only by btOK_Click.
                /// </summary>
                private readonly bool isGroupEdit;
            	/// <summary>
            	/// Bound to the channel table by LoadChanells. Its SelectedValue is the "dr"
            	/// column, which SelectedDr returns for eType above 1.
            	/// </summary>
            	private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbDirect;


            	
            	/// <summary>
            	/// Returns the fixed codes 1 to 4 for A+, A-, R+ and R- when eType is below 2.
            	/// Otherwise it returns the "dr" value of the selected channel. If no channel is
            	/// selected, Convert.ToInt32 of a null value gives 0.
            	/// </summary>
            	public int SelectedDr
            	{
            		get
            		{
            			if (eType < 2)
            			{
            				if (rbA_p.Checked)
            				{
            					return 1;
            				}
                            else if (rbA_m.Checked)
                            {
                                return 2;
                            }
                            else if (rbR_p.Checked)
                            {
                                return 3;
                            }
                            else
                            {
                                return 4;
                            }
            			}
                        else
                        {
                            return Convert.ToInt32(cbDirect.SelectedValue);
                        }
            		}
            	}

            	
            	/// <summary>
            	/// Returns '+' only when rbP is checked. Every other state gives '-'.
            	/// </summary>
            	public char SelectedSign
            	{
            		get
            		{
            			if (rbP.Checked)
            			{
            				return '+';
            			}
                        else
                        {
                            return '-';
                        }
            		}
            	}

            	
            	/// <summary>
            	/// Returns the codes as SQL literal text: "10" for receive, "20" for deliver, or
            	/// the word "null" when the field is off or neither button is checked. This lets
            	/// the caller insert the value straight into a query.
            	/// </summary>
            	public string SelectedInOut
            	{
            		get
            		{
            			if (CalculatedDataForm.UseVeldavoInOutField)
            			{
            				if (rbVeldavoIn.Checked)
            				{
            					return "10";
            				}
            				if (rbVeldavoOut.Checked)
            				{
            					return "20";
            				}
            			}
            			return "null";
            		}
            	}

            	
            	/// <summary>
            	/// Returns the code as SQL literal text: "1" for consumption, "2" for loss, "3" for
            	/// consumption with loss, or "null" when the field is off or nothing is checked.
            	/// </summary>
            	public string LossMode
            	{
            		get
            		{
            			if (CalculatedDataForm.UseLossModeField)
            			{
            				if (rbloss1.Checked)
            				{
            					return "1";
            				}
            				if (rbloss2.Checked)
            				{
            					return "2";
            				}
            				if (rbloss3.Checked)
            				{
            					return "3";
            				}
            			}
            			return "null";
            		}
            	}

            
            	/// <summary>
            	/// InitializeComponent must run first because every later line uses the controls it
            	/// creates. eType is assigned before SetLang because SetLang reads it. veldavoInOut
            	/// and lossMode default to -1, which clears every button in their groups. Example:
            	/// _dr = 2 and _zn = -1 check A- and "-".
            	/// </summary>
            	public editGroupFider(DM _dm, int _id, int _Fid, int _dr, int _zn, int _eType, int calcDataMode, int veldavoInOut = -1, int lossMode = -1)
            	{
            		this.InitializeComponent();
            		this.dm = _dm;
            		this.idGr = _id;
            		this.oldObject = _Fid;
            		this.oldDr = _dr;
            		this.oldZnak = _zn;
            		this.eType = _eType;
            		this.calcDataMode = calcDataMode;
            		this.SetLang();
                    // An old direction of -100 marks the edited object as a subgroup, not a
                    // feeder. In that case the direction panel is hidden and only the sign can be
                    // changed.
                    this.isGroupEdit = this.oldDr == -100;
                    hgrDr.Visible = !this.isGroupEdit;
            		// Any old direction other than 1, 2 or 3 falls to R-, including -100 and
            		// channel values. For eType above 1, R- is then hidden, and btOK_Click
            		// overwrites the button-based direction with SelectedDr.
            		if (this.oldDr == 1)
            		{
            			this.rbA_p.Checked = true;
            		}
                    else if (this.oldDr == 2)
                    { 
                        this.rbA_m.Checked = true;
                    }
                    else if (this.oldDr == 3)
                    {
                        this.rbR_p.Checked = true;
                    }
                    else
                    { 
                        this.rbR_m.Checked = true;
                    }
            		if (this.oldZnak == 1)
            		{
            			this.rbP.Checked = true;
            		}
                    else
                    { 
                        this.rbM.Checked = true;
                    }
            		// The codes 10 and 20 are the ones SelectedInOut returns, so an unchanged
            		// value passes back out as the same text.
            		if (veldavoInOut == 10)
            		{
            			this.rbVeldavoIn.Checked = true;
            		}
                    else if (veldavoInOut == 20)
                    { 
                        this.rbVeldavoOut.Checked = true;
                    }
                    else
                    { 
                        // Clearing both buttons overrides the designer default (rbVeldavoIn
                        // checked), so SelectedInOut gives "null" unless the user picks one.
                        rbVeldavoIn.Checked = false;
                        rbVeldavoOut.Checked = false;
                    }

            		if (lossMode == 1)
            		{
            			this.rbloss1.Checked = true;
            		}
                    else if (lossMode == 2)
                    { 
                        this.rbloss2.Checked = true;
                    }
                    else if (lossMode == 3)
                    {
                        this.rbloss3.Checked = true;
                    }
                    else 
                    {
                        // This overrides the designer default of rbloss1 checked, so LossMode
                        // gives "null" until a choice is made.
                        rbloss1.Checked = false;
                        rbloss2.Checked = false;
                        rbloss3.Checked = false;
                    }
                    // The channel list stays hidden for eType below 2; the branch below is the
                    // only place it is shown.
                    this.cbDirect.Visible = false;
            		// For eType above 1, the direction comes from a list of channels instead of
            		// the four A/R buttons. The minus buttons and the loss panel are hidden in
            		// this case.
            		if (this.eType > 1)
            		{
            			this.rbR_m.Visible = false;
            			this.rbA_m.Visible = false;
            			this.loss_mode.Visible = false;
            			// This runs after oldDr and eType are assigned, because LoadChanells
            			// filters by eType and preselects oldDr.
            			this.LoadChanells();
            			this.cbDirect.Visible = true;
            		}
            	}

            	
            	private void LoadChanells()
            	{
                    int iet = this.eType; 
                    // Loads the channels for this eType, with "dr" as the value and "txt" as the
                    // label. The old direction is then preselected; if it is not in the list,
                    // nothing is selected.
                    DataTable dt = this.dm.ExecQry("select distinct idparam,etype, dr, cname,txt from t_channels join sp_quality on paramref=idparam where etype = {0} order by idparam", new object[] { iet });
                    // ValueMember and DisplayMember are set before DataSource, so the list binds
                    // to "dr" and "txt" as soon as the table is attached.
                    this.cbDirect.ValueMember = "dr";
                    this.cbDirect.DisplayMember = "txt";
                    this.cbDirect.DataSource = dt;
                    if (this.cbDirect.Items.Count > 0)
                    {
                        // SelectedValue is set only when the query returned rows, so an empty
                        // table leaves the list without a selection and SelectedDr then yields 0.
                        this.cbDirect.SelectedValue = this.oldDr;
                    }
            	}

                /// <summary>
                /// Replaces the designer's built-in texts with resource strings. It must run after
                /// InitializeComponent and after eType is assigned.
                /// </summary>
                public void SetLang()
                {
                    this.Text = Properties.CommonResource.txtEditObjGr;
                    btOK.Text = Properties.CommonResource.btSave;
                    btCancel.Text = Properties.CommonResource.btCancel;
                    kryptonLabel1.Text = Properties.CommonResource.cNameObj;
                    hgrSign.ValuesPrimary.Heading = Properties.CommonResource.cSign;
                    if (CalculatedDataForm.UseVeldavoInOutField)
                    {
                        hgrDr.ValuesPrimary.Heading = Properties.CommonResource.cChannel;
                    }
                    else
                    {
                        hgrDr.ValuesPrimary.Heading = Properties.CommonResource.cDr;
                    }
                    // For eType above 1, the channel heading replaces whichever heading was chosen
                    // above, so this must stay after that choice.
                    if (this.eType > 1)
                    {
                        hgrDr.ValuesPrimary.Heading = Properties.CommonResource.arm_cChannel;
                    }
                    // This panel's heading uses cDr, the same resource that hgrDr uses when the
                    // receive/deliver flag is off.
                    veldavoField.ValuesPrimary.Heading = Properties.CommonResource.cDr;
                    rbVeldavoIn.Text = Properties.CommonResource.grIn;
                    rbVeldavoOut.Text = Properties.CommonResource.grOut;
                    loss_mode.ValuesPrimary.Heading = Properties.CommonResource.cTypeValue;
                    rbloss1.Text = Properties.CommonResource.tabConsumption;
                    rbloss2.Text = Properties.CommonResource.txtLoss;
                    rbloss3.Text = Properties.CommonResource.txtConLoss;
                }

                /// <summary>
                /// btCancel has DialogResult.Cancel and is the form's CancelButton, so both the
                /// click and the Escape key report Cancel.
                /// </summary>
                private void btCancel_Click(object sender, EventArgs e)
                {
                    this.Close();
                }

                /// <summary>
                /// Bound to btOK, which is also the AcceptButton, so Enter runs it too. Only the
                /// direct row and the rows inherited through this group are updated; nothing above
                /// idGr in the tree is changed.
                /// </summary>
                private void btOK_Click(object sender, EventArgs e)
                {
                    // In mode 1 nothing is written here. The caller reads SelectedDr,
                    // SelectedSign, SelectedInOut and LossMode after the dialog returns OK.
                    if (this.calcDataMode == 1)
                    {
                        DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    }
                    
                    try
                    {
                        // The sign is stored as 1 or -1. Example: "-" checked gives -1, anything
                        // else gives 1.
                        int newZnak = 1;
                        if (this.rbM.Checked)
                        {
                            newZnak = -1;
                        }
                        // For eType below 2 the direction is taken from the radio buttons; for
                        // eType above 1 it comes from cbDirect. The mapping matches SelectedDr:
                        // A+ = 1, A- = 2, R+ = 3, otherwise 4.
                        int newDr = 4;
                        if (this.rbA_p.Checked)
                        {
                            newDr = 1;
                        }
                        else if (this.rbA_m.Checked)
                        {
                            newDr = 2;
                        }
                        else if (this.rbR_p.Checked)
                        {
                            newDr = 3;
                        }
                        if (this.eType > 1)
                        {
                            newDr = this.SelectedDr;
                        }

                        // In group edit the object is a subgroup, so only its sign is stored, on
                        // the gr_tree link. The direction is ignored.
                        if (this.isGroupEdit)
                        {
                            // Nothing is written when the sign is unchanged. Both updates below
                            // depend on the sign actually flipping.
                            if (newZnak == this.oldZnak)
                            {
                                return;
                            }                            
                            // The link row is found by its parent group (idGr) and child subgroup
                            // (oldObject), and only its sign is replaced.
                            this.dm.ExecCommand("update gr_tree set znak = {0} where parentref = {1} and sonref = {2}", new object[]
                            {
                                    newZnak,
                                    this.idGr,
                                    oldObject
                            });
                            // Changing a subgroup link's sign flips the stored sign of every row
                            // that came in through that subgroup. This is correct only because the
                            // early return above guarantees the sign really changed. Running it
                            // when the sign is the same would invert rows that should stay as they
                            // are.
                            this.dm.ExecCommand("update gr_sostav set znak = znak*-1 where idgr = {0} and parentref = {1}", new object[]
                            {
                                    this.idGr,
                                    this.oldObject
                            });
                        }
                        else
                        {
                            // This refuses the edit when a direct row (parentref = -1) with the
                            // same feeder, direction and sign already exists in the group. Without
                            // the check, saving would produce two identical rows. Choosing the
                            // same direction and sign as before also trips this check, so a
                            // no-change save shows the error.
                            if (this.dm.GetNumber("select count(*) from gr_sostav where idgr = {0} and idfiders = {1} and dr = {2} and znak = {3} and parentref = -1", new object[]
                            {
                                    this.idGr,
                                    this.oldObject,
                                    newDr,
                                    newZnak
                            }) > 0)
                            {
                                // The handler returns without closing, so the dialog stays open
                                // for the user to choose other values.
                                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.txtErrFider, "");
                                return;
                            }
                            // This moves only the direct row (the one matched by the old direction
                            // and old sign) to the new values. The quoted placeholders rely on the
                            // database converting the text to numbers.
                            this.dm.ExecCommand("update gr_sostav SET Dr='{0}', znak='{1}' where idGR = '{2}' and idFiders='{3}' and Dr='{4}' and znak = {5}", new object[]
                            {
                                    newDr,
                                    newZnak,
                                    this.idGr,
                                    this.oldObject,
                                    this.oldDr,
                                    this.oldZnak
                            });
                            // Subgroup members of this group are rows whose parentref is the group
                            // id. They get the new direction, and each row's sign becomes the
                            // chosen sign times the sign stored in gr_tree for that link. Example:
                            // chosen -1 and tree sign -1 give +1. Rows are matched on the old
                            // direction.
                            this.dm.ExecCommand("update gr_sostav set dr = {0}, znak = (select {1}*t.znak from gr_tree t where t.parentref = idgr and t.sonref = {2}) where parentref = {2} and idfiders = {3} and dr = {4} ", new object[]
                            {
                                    newDr,
                                    newZnak,
                                    this.idGr,
                                    this.oldObject,
                                    this.oldDr
                            });                           
                        }
                    }
                    catch (Exception ex)
                    {
                        // The full exception text, including the stack, is passed as the error
                        // details.
                        Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.txtErrEdit2, ex.ToString());
                    }
                    // The dialog closes with OK even after an exception has been reported. The
                    // caller cannot tell a failed update apart from a successful one.
                    DialogResult = DialogResult.OK;
                    Close();
                }

                /// <summary>
                /// The extra panels appear only in mode 1, when the caller collects the values. The
                /// form narrows to fit the panels that remain visible. When only the loss panel is
                /// shown, it moves into the receive/deliver slot.
                /// </summary>
                private void editGroupFider_Load(object sender, EventArgs e)
                {
                    if (!CalculatedDataForm.UseVeldavoInOutField || CalculatedDataForm.UseLossModeField)
                    {
                        veldavoField.Visible = (this.calcDataMode == 1) && CalculatedDataForm.UseVeldavoInOutField;
                        loss_mode.Visible = (this.calcDataMode == 1) && CalculatedDataForm.UseLossModeField;
                        // Both panels were hidden just above in this case, so the form is cut
                        // right at the left edge of the first panel.
                        if (!CalculatedDataForm.UseVeldavoInOutField && !CalculatedDataForm.UseLossModeField)
                        {
                            this.Width = veldavoField.Location.X + 45;
                            return;
                        }
                        else if (CalculatedDataForm.UseLossModeField && !CalculatedDataForm.UseVeldavoInOutField)
                        {
                            // The loss panel takes the empty receive/deliver slot, and the width
                            // is derived from its new right edge.
                            loss_mode.Left = veldavoField.Left;
                            this.Width = loss_mode.Left + loss_mode.Width + 45;
                            return;
                        }
                    }
                    else
                    {
                        // Only this combination of flags reaches here. Panel visibility is left as
                        // the designer and constructor set it.
                        this.hgrDr.ValuesPrimary.Heading = Properties.CommonResource.cChannel;
                    }
                }

                /// <summary>
                /// Disposes the designer container, if one exists, before the base form.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                    if (disposing && components != null)
                        components.Dispose();
                    base.Dispose(disposing);
                }

                /// <summary>
                /// Designer layout. Several values set here are later replaced: texts by SetLang,
                /// default checked buttons by the constructor, and visibility and width by
                /// editGroupFider_Load. cbObject and kryptonLabel1 are created hidden, and nothing
                /// else in the class uses them.
                /// </summary>
                private void InitializeComponent()
                {
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(editGroupFider));
                    kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
                    btOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
                    btCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
                    kryptonPanel2 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
                    loss_mode = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
                    rbloss3 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbloss2 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbloss1 = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    veldavoField = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
                    rbVeldavoOut = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbVeldavoIn = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    hgrDr = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
                    rbA_m = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbR_m = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbR_p = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbA_p = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    hgrSign = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
                    rbM = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    rbP = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
                    kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
                    cbObject = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
                    cbDirect = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
                    ((System.ComponentModel.ISupportInitialize)(kryptonPanel1)).BeginInit();
                    kryptonPanel1.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(kryptonPanel2)).BeginInit();
                    kryptonPanel2.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(loss_mode)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(loss_mode.Panel)).BeginInit();
                    loss_mode.Panel.SuspendLayout();
                    loss_mode.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(veldavoField)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(veldavoField.Panel)).BeginInit();
                    veldavoField.Panel.SuspendLayout();
                    veldavoField.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(hgrDr)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(hgrDr.Panel)).BeginInit();
                    hgrDr.Panel.SuspendLayout();
                    hgrDr.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(hgrSign)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(hgrSign.Panel)).BeginInit();
                    hgrSign.Panel.SuspendLayout();
                    hgrSign.SuspendLayout();
                    ((System.ComponentModel.ISupportInitialize)(cbObject)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(cbDirect)).BeginInit();
                    SuspendLayout();
                    // 
                    // kryptonPanel1
                    // 
                    kryptonPanel1.Controls.Add(btOK);
                    kryptonPanel1.Controls.Add(btCancel);
                    kryptonPanel1.Controls.Add(kryptonPanel2);
                    kryptonPanel1.Dock = DockStyle.Fill;
                    kryptonPanel1.Location = new Point(0, 0);
                    kryptonPanel1.Name = "kryptonPanel1";
                    kryptonPanel1.Size = new Size(583, 166);
                    kryptonPanel1.TabIndex = 0;
                    // 
                    // btOK
                    // 
                    btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    btOK.Location = new Point(385, 127);
                    btOK.Name = "btOK";
                    btOK.Size = new Size(90, 25);
                    btOK.TabIndex = 2;
                    btOK.Values.Image = (Image)resources.GetObject("btOK.Values.Image");
                    btOK.Values.Text = "Сохранить";
                    btOK.Click += new EventHandler(btOK_Click);
                    // 
                    // btCancel
                    // 
                    btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    btCancel.DialogResult = DialogResult.Cancel;
                    btCancel.Location = new Point(481, 127);
                    btCancel.Name = "btCancel";
                    btCancel.Size = new Size(90, 25);
                    btCancel.TabIndex = 1;
                    btCancel.Values.Image = (Image)resources.GetObject("btCancel.Values.Image");
                    btCancel.Values.Text = "Отмена";
                    btCancel.Click += new EventHandler(btCancel_Click);
                    // 
                    // kryptonPanel2
                    // 
                    kryptonPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    kryptonPanel2.Controls.Add(loss_mode);
                    kryptonPanel2.Controls.Add(veldavoField);
                    kryptonPanel2.Controls.Add(hgrDr);
                    kryptonPanel2.Controls.Add(hgrSign);
                    kryptonPanel2.Controls.Add(kryptonLabel1);
                    kryptonPanel2.Controls.Add(cbObject);
                    kryptonPanel2.Location = new Point(6, 8);
                    kryptonPanel2.Name = "kryptonPanel2";
                    kryptonPanel2.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
                    kryptonPanel2.Size = new Size(567, 107);
                    kryptonPanel2.TabIndex = 0;
                    // 
                    // loss_mode
                    // 
                    loss_mode.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClientAlternate;
                    loss_mode.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
                    loss_mode.HeaderVisibleSecondary = false;
                    loss_mode.Location = new Point(391, 11);
                    loss_mode.Name = "loss_mode";
                    // 
                    // loss_mode.Panel
                    // 
                    loss_mode.Panel.Controls.Add(rbloss3);
                    loss_mode.Panel.Controls.Add(rbloss2);
                    loss_mode.Panel.Controls.Add(rbloss1);
                    loss_mode.Size = new Size(168, 83);
                    loss_mode.TabIndex = 9;
                    loss_mode.ValuesPrimary.Heading = "Втрати";
                    loss_mode.ValuesPrimary.Image = (Image)resources.GetObject("loss_mode.ValuesPrimary.Image");
                    // 
                    // rbloss3
                    // 
                    rbloss3.Location = new Point(12, 39);
                    rbloss3.Name = "rbloss3";
                    rbloss3.Size = new Size(154, 20);
                    rbloss3.TabIndex = 2;
                    rbloss3.Values.Text = "Споживання з втратою";
                    // 
                    // rbloss2
                    // 
                    rbloss2.Location = new Point(12, 21);
                    rbloss2.Name = "rbloss2";
                    rbloss2.Size = new Size(60, 20);
                    rbloss2.TabIndex = 1;
                    rbloss2.Values.Text = "Втрата";
                    // 
                    // rbloss1
                    // 
                    rbloss1.Checked = true;
                    rbloss1.Location = new Point(12, 3);
                    rbloss1.Name = "rbloss1";
                    rbloss1.Size = new Size(94, 20);
                    rbloss1.TabIndex = 0;
                    rbloss1.Values.Text = "Споживання";
                    // 
                    // veldavoField
                    // 
                    veldavoField.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClientAlternate;
                    veldavoField.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
                    veldavoField.HeaderVisibleSecondary = false;
                    veldavoField.Location = new Point(279, 11);
                    veldavoField.Name = "veldavoField";
                    // 
                    // veldavoField.Panel
                    // 
                    veldavoField.Panel.Controls.Add(rbVeldavoOut);
                    veldavoField.Panel.Controls.Add(rbVeldavoIn);
                    veldavoField.Size = new Size(106, 83);
                    veldavoField.TabIndex = 8;
                    veldavoField.ValuesPrimary.Heading = "Напрямок 2";
                    veldavoField.ValuesPrimary.Image = (Image)resources.GetObject("veldavoField.ValuesPrimary.Image");
                    // 
                    // rbVeldavoOut
                    // 
                    rbVeldavoOut.Location = new Point(12, 28);
                    rbVeldavoOut.Name = "rbVeldavoOut";
                    rbVeldavoOut.Size = new Size(66, 20);
                    rbVeldavoOut.TabIndex = 1;
                    rbVeldavoOut.Values.Text = "Віддача";
                    // 
                    // rbVeldavoIn
                    // 
                    rbVeldavoIn.Checked = true;
                    rbVeldavoIn.Location = new Point(12, 3);
                    rbVeldavoIn.Name = "rbVeldavoIn";
                    rbVeldavoIn.Size = new Size(69, 20);
                    rbVeldavoIn.TabIndex = 0;
                    rbVeldavoIn.Values.Text = "Прийом";
                    // 
                    // hgrDr
                    // 
                    hgrDr.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClientAlternate;
                    hgrDr.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
                    hgrDr.HeaderVisibleSecondary = false;
                    hgrDr.Location = new Point(13, 11);
                    hgrDr.Name = "hgrDr";
                    // 
                    // hgrDr.Panel
                    // 
                    hgrDr.Panel.Controls.Add(cbDirect);
                    hgrDr.Panel.Controls.Add(rbA_m);
                    hgrDr.Panel.Controls.Add(rbR_m);
                    hgrDr.Panel.Controls.Add(rbR_p);
                    hgrDr.Panel.Controls.Add(rbA_p);
                    hgrDr.Size = new Size(177, 83);
                    hgrDr.TabIndex = 6;
                    hgrDr.ValuesPrimary.Heading = "Направление";
                    hgrDr.ValuesPrimary.Image = (Image)resources.GetObject("hgrDr.ValuesPrimary.Image");
                    // 
                    // rbA_m
                    // 
                    rbA_m.Location = new Point(26, 28);
                    rbA_m.Name = "rbA_m";
                    rbA_m.Size = new Size(35, 20);
                    rbA_m.TabIndex = 3;
                    rbA_m.Values.Text = "A-";
                    // 
                    // rbR_m
                    // 
                    rbR_m.Location = new Point(114, 28);
                    rbR_m.Name = "rbR_m";
                    rbR_m.Size = new Size(35, 20);
                    rbR_m.TabIndex = 2;
                    rbR_m.Values.Text = "R-";
                    // 
                    // rbR_p
                    // 
                    rbR_p.Location = new Point(114, 3);
                    rbR_p.Name = "rbR_p";
                    rbR_p.Size = new Size(38, 20);
                    rbR_p.TabIndex = 1;
                    rbR_p.Values.Text = "R+";
                    // 
                    // rbA_p
                    // 
                    rbA_p.Checked = true;
                    rbA_p.Location = new Point(26, 3);
                    rbA_p.Name = "rbA_p";
                    rbA_p.Size = new Size(39, 20);
                    rbA_p.TabIndex = 0;
                    rbA_p.Values.Text = "A+";
                    // 
                    // hgrSign
                    // 
                    hgrSign.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClientAlternate;
                    hgrSign.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
                    hgrSign.HeaderVisibleSecondary = false;
                    hgrSign.Location = new Point(196, 11);
                    hgrSign.Name = "hgrSign";
                    // 
                    // hgrSign.Panel
                    // 
                    hgrSign.Panel.Controls.Add(rbM);
                    hgrSign.Panel.Controls.Add(rbP);
                    hgrSign.Size = new Size(77, 83);
                    hgrSign.TabIndex = 5;
                    hgrSign.ValuesPrimary.Heading = "Знак";
                    hgrSign.ValuesPrimary.Image = (Image)resources.GetObject("hgrSign.ValuesPrimary.Image");
                    // 
                    // rbM
                    // 
                    rbM.Location = new Point(12, 28);
                    rbM.Name = "rbM";
                    rbM.Size = new Size(37, 20);
                    rbM.TabIndex = 1;
                    rbM.Values.Text = "\"-\"";
                    // 
                    // rbP
                    // 
                    rbP.Checked = true;
                    rbP.Location = new Point(12, 3);
                    rbP.Name = "rbP";
                    rbP.Size = new Size(41, 20);
                    rbP.TabIndex = 0;
                    rbP.Values.Text = "\"+\"";
                    // 
                    // kryptonLabel1
                    // 
                    kryptonLabel1.Location = new Point(13, 14);
                    kryptonLabel1.Name = "kryptonLabel1";
                    kryptonLabel1.Size = new Size(86, 20);
                    kryptonLabel1.TabIndex = 0;
                    kryptonLabel1.Values.Text = "Имя объекта:";
                    kryptonLabel1.Visible = false;
                    // 
                    // cbObject
                    // 
                    cbObject.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbObject.DropDownWidth = 177;
                    cbObject.Enabled = false;
                    cbObject.Location = new Point(96, 11);
                    cbObject.Name = "cbObject";
                    cbObject.Size = new Size(177, 21);
                    cbObject.TabIndex = 7;
                    cbObject.Visible = false;
                    // 
                    // cbDirect
                    // 
                    cbDirect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    cbDirect.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbDirect.DropDownWidth = 57;
                    cbDirect.Location = new Point(8, 3);
                    cbDirect.Name = "cbDirect";
                    cbDirect.Size = new Size(164, 21);
                    cbDirect.TabIndex = 41;
                    // 
                    // editGroupFider
                    // 
                    AcceptButton = btOK;
                    AutoScaleDimensions = new SizeF(6F, 13F);
                    AutoScaleMode = AutoScaleMode.Font;
                    CancelButton = btCancel;
                    ClientSize = new Size(583, 166);
                    Controls.Add(kryptonPanel1);
                    FormBorderStyle = FormBorderStyle.FixedDialog;
                    Icon = Properties.Resources.ConfIcon;
                    MaximizeBox = false;
                    MinimizeBox = false;
                    Name = "editGroupFider";
                    ShowInTaskbar = false;
                    StartPosition = FormStartPosition.CenterScreen;
                    Text = "Редактирование связи объекта с группой учёта";
                    Load += new EventHandler(editGroupFider_Load);
                    ((System.ComponentModel.ISupportInitialize)(kryptonPanel1)).EndInit();
                    kryptonPanel1.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(kryptonPanel2)).EndInit();
                    kryptonPanel2.ResumeLayout(false);
                    kryptonPanel2.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(loss_mode.Panel)).EndInit();
                    loss_mode.Panel.ResumeLayout(false);
                    loss_mode.Panel.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(loss_mode)).EndInit();
                    loss_mode.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(veldavoField.Panel)).EndInit();
                    veldavoField.Panel.ResumeLayout(false);
                    veldavoField.Panel.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(veldavoField)).EndInit();
                    veldavoField.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(hgrDr.Panel)).EndInit();
                    hgrDr.Panel.ResumeLayout(false);
                    hgrDr.Panel.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(hgrDr)).EndInit();
                    hgrDr.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(hgrSign.Panel)).EndInit();
                    hgrSign.Panel.ResumeLayout(false);
                    hgrSign.Panel.PerformLayout();
                    ((System.ComponentModel.ISupportInitialize)(hgrSign)).EndInit();
                    hgrSign.ResumeLayout(false);
                    ((System.ComponentModel.ISupportInitialize)(cbObject)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(cbDirect)).EndInit();
                    ResumeLayout(false);
                }
	}
}

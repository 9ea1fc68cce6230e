/*
 * Sets up and fills the mail task editor: the constructor keeps the DM, the task id and the parent
 * folder, and picks edit mode when the task id is positive, otherwise add mode. On load the
 * dictionaries are refreshed first. After that either LoadTask copies every stored field of the
 * task onto the controls, or a new task gets the common maket defaults from the config. In both
 * cases the enabled states, the visible controls and the OK button are then set from the values
 * now on the form. Small helpers convert between the stored strings and controls: the e-mail list,
 * the file mask, the direction and quadrant limits, and the signatures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ARM;
using ARM.Properties;
using Common;

namespace Mailer
{
    /// <summary>
    /// The state, start-up and loading of the mail task editor: the pieces the designer and the
    /// other parts of AddTask use. A task is edited in place (taskId) or created under a mail
    /// tree folder (parentRef); the owner is the Makets window, whose report time GetFromForm reads.
    /// </summary>
    public partial class AddTask
    {
        private readonly DM dm;
        private readonly DataSet ds = new DataSet();
        private readonly DataSet dsCombo = new DataSet();
        private readonly DataSet dsCombo1 = new DataSet();
        private readonly DataSet dsCombo2 = new DataSet();
        private readonly ARM.addMode mode;
        private int taskId;
        private readonly int parentRef;
        private STransportInfo? currTransport;
        private string currTemplate;
        private string selSource = string.Empty;
        private string sTypePar = string.Empty;
        private string sVocPar = string.Empty;
        private string chValDopParam = string.Empty;
        private string maketDefaultMask = string.Empty;
        private bool hasBeenChangedManually;
        private bool isStart = true;
        private readonly bool IsHideDisablePokazRecalc = false;
        private readonly ComplicatedMaketInfo lComplicatedMaket;

        /// <summary>Name of the task after a successful save.</summary>
        public string NewMaketName;

        /// <summary>Tasks that may not be slaves of this one (GetIgnoreList).</summary>
        private class ComplicatedMaketInfo
        {
            public string IgnoreList;
        }

        /// <summary>Encodings offered for the text of received files, code page to name.</summary>
        private static readonly Dictionary<int, string> CodePages =
            Encoding.GetEncodings().OrderBy(e => e.CodePage).ToDictionary(e => e.CodePage, e => e.DisplayName);

        public AddTask(DM dm, int taskId, int parentRef)
        {
            InitializeComponent();
            this.dm = dm;
            this.taskId = taskId;
            this.parentRef = parentRef;
            mode = taskId > 0 ? ARM.addMode.changeCur : ARM.addMode.addNew;
            // The ignore list is read here, once, for the given task id. In add mode that id is 0.
            lComplicatedMaket = new ComplicatedMaketInfo { IgnoreList = ARM.Program.dbManager.GetIgnoreList(taskId) };
        }

        private STransportInfo? CurrTr { get { return currTransport; } }

        private int CurrMaket
        {
            // Gives 0 while no maket type is selected, so callers can use it without a null check.
            get { return cbbMaketTypes.SelectedValue == null ? 0 : Convert.ToInt32(cbbMaketTypes.SelectedValue); }
        }

        /// <summary>
        /// False when there is no current transport, because the null-conditional comparison then
        /// yields null, not SENDING.
        /// </summary>
        private bool IsSending { get { return CurrTr?.Direction == TransferDirections.SENDING; } }

        private bool IsTemplate { get { return !string.IsNullOrEmpty(currTemplate); } }

        private static string DirectionToString(TransferDirections dir)
        {
            return dir == TransferDirections.SENDING ? CommonResource.cDispatch : CommonResource.cReception;
        }

        /// <summary>
        /// Default file mask of a maket: its name with the report date (MaskEditF's date tag).
        /// </summary>
        private string FileNameGenerate(int maketId)
        {
            // Also stores the result in maketDefaultMask. For example, maket text "Daily" gives
            // "Daily_<ddMMyyyy>". An id of 0 gives an empty mask.
            maketDefaultMask = maketId == 0 ? string.Empty : string.Format("{0}_<ddMMyyyy>", cbbMaketTypes.Text);
            return maketDefaultMask;
        }

        private string EmailListToString()
        {
            // The receivers are joined with ";", the same separator StrToEmailList splits on, so a
            // stored list reloads as it was saved.
            return string.Join(";", lstEmailReceivers.Items.Cast<object>().Select(i => i.ToString()));
        }

        private void StrToEmailList(string list)
        {
            // Splits on ";", drops empty entries, trims each address and skips any already in the
            // list box. For example, " a@x;;b@y" adds "a@x" and "b@y".
            lstEmailReceivers.Items.AddRange(ARM.ClassExtentions.SplitRemoveEmpty(list ?? string.Empty, ";")
                .Select(m => m.Trim()).Where(m => !lstEmailReceivers.Items.Contains(m)).ToArray());
        }

        /// <summary>Each limit field is editable only while its direction or quadrant is checked.</summary>
        private void SetDirQuadrEnebility(object sender, EventArgs e)
        {
            nudDirAPlus.Enabled = chbDirAPlus.Checked;
            nudDirAMinus.Enabled = chbDirAMinus.Checked;
            nudDirRPlus.Enabled = chbDirRPlus.Checked;
            nudDirRMinus.Enabled = chbDirRMinus.Checked;
            nudROne.Enabled = chbROne.Checked;
            nudRTwo.Enabled = chbRTwo.Checked;
            nudRThree.Enabled = chbRThree.Checked;
            nudRFour.Enabled = chbRFour.Checked;
        }

        private void AddTask_Load(object sender, EventArgs e)
        {
            // Dictionaries are refreshed before either branch, because both branches then choose
            // items in the combo boxes.
            RefreshDictionaries();
            if (mode == ARM.addMode.changeCur)
                LoadTask();
            else
            {
                // a new task starts with the maket defaults AddNewTask writes into its row
                txtDateMask.Text = ARM.Config.Instance.CommonMaket_dm;
                txtNumberMask.Text = ARM.Config.Instance.CommonMaket_nm;
                txtDecimalSeparator.Text = ARM.Config.Instance.CommonMaket_ds.ToString();
                txtZeroValue.Text = ARM.Config.Instance.CommonMaket_0;
                chbFinalColon.Checked = ARM.Config.Instance.CommonMaket_CR;
                chbFinalCR.Checked = ARM.Config.Instance.CommonMaket_ld;
                chbFullDataSending.Checked = true;
                // The handler is called by hand, since filling the form from code does not raise
                // SelectionChangeCommitted. It sets the form up for whatever transport is
                // initially selected.
                cbbTransportType_SelectionChangeCommitted(cbbTransportType, EventArgs.Empty);
                RefreshMaketTypes();
            }
            // Runs after both branches, so the enabled and visible states match the values just
            // loaded or defaulted.
            SetDirQuadrEnebility(this, EventArgs.Empty);
            chkbListMaket_CheckedChanged(chkbListMaket, EventArgs.Empty);
            ShowHideControls();
            SetBtnOkEnable();
        }

        private void AddTask_Shown(object sender, EventArgs e)
        {
            // isStart stays true through Load and LoadTask and turns false only here, once the
            // form is first shown.
            isStart = false;
            txtTaskName.Focus();
        }

        /// <summary>Puts the stored task on the form (the reverse of GetFromForm).</summary>
        private void LoadTask()
        {
            // The task is read as of the current time.
            MailTaskRecord t = ARM.Program.dbManager.GetTaskById(taskId, DateTime.Now);
            txtTaskName.Text = t.TaskName;
            cbbTransportType.SelectedValue = t.TransportId;
            // Setting SelectedValue from code raises no SelectionChangeCommitted, so the transport
            // handler is called explicitly to set currTransport and the dependent controls.
            cbbTransportType_SelectionChangeCommitted(cbbTransportType, EventArgs.Empty);
            // The maket's class is looked up and selected before RefreshMaketTypes is called with
            // the stored maket id. The template is then read for CurrMaket, so it depends on that
            // combo's resulting selection.
            int idClass = dm.GetNumberNE("select cast(idclass as integer) from ms_maket where idmaket = {0}", t.MaketId);
            if (idClass > 0)
                cbbMaketClass.SelectedValue = idClass.ToString();
            RefreshMaketTypes(t.MaketId);
            currTemplate = ARM.Program.dbManager.GetMaketTemplate(CurrMaket);
            chbIsActive.Checked = t.IsActive;
            txtFileMask.Text = t.FileMask;
            // Set only after the stored mask has been put in txtFileMask.
            hasBeenChangedManually = true;
            txtObjectID.Text = t.ObjectId;
            txtSortNum.Text = t.SortNum.ToString();
            chbKoef.Checked = t.UseKoef;
            chbFullDataSending.Checked = t.SendFullDataOnly;
            chbWithout49_50HalfHour.Checked = t.Without4950HH;
            // The checkbox shows the negation of the stored flag.
            chbH25AtNaturalPosition.Checked = !t.H25AtNaturalPosition;
            chbFinalColon.Checked = t.FinalColon;
            chbFinalCR.Checked = t.FinalCR;
            rbtKWt.Checked = t.EnergyUnit == EnergyUnits.KWt;
            rbtMWt.Checked = !rbtKWt.Checked;
            // Chooses index 2 when LossOnly is set and the combo has a third item, then 1 for
            // UseLoss, else 0. If LossOnly is set but there are only two items, it falls through
            // to the UseLoss test.
            cbbLossesUseType.SelectedIndex = t.LossOnly && cbbLossesUseType.Items.Count > 2 ? 2 : t.UseLoss ? 1 : 0;
            txtDateMask.Text = t.DateMask;
            // A stored '\0' separator is shown as an empty box rather than as a control character.
            txtDecimalSeparator.Text = t.DecimalSeparator == '\0' ? string.Empty : t.DecimalSeparator.ToString();
            txtZeroValue.Text = t.ZeroValue;
            txtNullValue.Text = t.NullValue;
            chbForecast.Checked = t.IsForecast;
            chbDisablePokazRecalc.Checked = t.DisablePokazRecalc;
            // An encoding is selected only if its code page is among those this machine reports.
            // Otherwise the combo keeps its current choice.
            if (CodePages.ContainsKey(t.TextEncoding))
                cbbTextEncoding.SelectedValue = t.TextEncoding;
            // Clamps the stored rounding type into the combo's index range. With 3 items, 7
            // becomes 2 and -1 becomes 0.
            cbbRoundType.SelectedIndex = Math.Max(0, Math.Min((int)t.RoundingType, cbbRoundType.Items.Count - 1));
            nudRoundPlace.Value = Math.Max(nudRoundPlace.Minimum, Math.Min(t.RoundingPlace, nudRoundPlace.Maximum));
            txtNumberMask.Text = t.NumberMask;
            // A zero limit leaves the direction or quadrant unchecked. A nonzero one checks it and
            // is clamped into the numeric box's range.
            SetMask(chbDirAPlus, nudDirAPlus, t.DrMask.DrAPlus);
            SetMask(chbDirAMinus, nudDirAMinus, t.DrMask.DrAMinus);
            SetMask(chbDirRPlus, nudDirRPlus, t.DrMask.DrRPlus);
            SetMask(chbDirRMinus, nudDirRMinus, t.DrMask.DrRMinus);
            SetMask(chbROne, nudROne, t.QuadrantMask.ROne);
            SetMask(chbRTwo, nudRTwo, t.QuadrantMask.RTwo);
            SetMask(chbRThree, nudRThree, t.QuadrantMask.RThree);
            SetMask(chbRFour, nudRFour, t.QuadrantMask.RFour);
            if (!string.IsNullOrEmpty(t.DataSourcesMaketList))
                cbListS.DataSourcesListStr = t.DataSourcesMaketList;
            // The checkbox shows the negation of RawIdAsGroupId.
            chbNonUseRawIDasGroupID.Checked = !t.RawIdAsGroupId;
            txtEmailSubject.Text = t.EmailSubject;
            textEmailInbody.Text = t.EmailBodyText;
            StrToEmailList(t.EmailAddressList);
            cbUseESign.Checked = t.UseESign != UseESingType.NotUse;
            chbKeepOriginalFile.Checked = t.UseESign == UseESingType.UseNewFile;
            SetSign(edESign, t.ESignId);
            chbComplicatedMaketLeader.Checked = t.IsComplicated;
            // Slave entries are "|"-separated "id:value" pairs. Only pairs with exactly two parts
            // and an integer id become rows, unchecked, with the task name looked up. For example,
            // "12:A|x:B|7" adds only the row for 12.
            foreach (string slave in ARM.ClassExtentions.SplitRemoveEmpty(t.SlavesListValue ?? string.Empty, "|"))
            {
                string[] p = slave.Split(':');
                int id;
                if (p.Length == 2 && int.TryParse(p[0], out id))
                    grdSlaveList.Rows.Add(false, id, p[1], dm.GetStringNE("select taskname from ms_tasks where idtask = {0}", id));
            }
            chbConvertToPDF.Checked = t.ConvertToPDF;
            chbUseTemplateParser.Checked = t.UseTemplateParser;
            cbbSelectNodeDenom.SelectedValue = t.SelectNodeDenom ?? string.Empty;
            cbbSendingNodeDenom.SelectedValue = t.SendingNodeDenom ?? string.Empty;
            txtEmailParamDenom.Text = t.EmailParamDenom;
            chbCreateAddFileFidersFromRP.Checked = t.CreateAddFileFidersFromRP;
            chbAddFileUseESign.Checked = t.AddFileUseESign;
            SetSign(txtAddFileESign, t.AddFileESignId);
            chbRevertDr.Checked = t.RevertDr;
            chbAutoCompensation.Checked = t.AutoCompensation;
            chkbListMaket.Checked = t.TypeChooseMaketList != 0;
            // An out-of-range stored rule leaves the combo's current index unchanged.
            if (t.ChooseRuleMaketList >= 0 && t.ChooseRuleMaketList < cmbChooseRule.Items.Count)
                cmbChooseRule.SelectedIndex = t.ChooseRuleMaketList;
            chValDopParam = t.ChooseSpravValue ?? string.Empty;
            if (!string.IsNullOrEmpty(t.ChooseUzelMakeList))
                cmbUzelTypes.SelectedValue = t.ChooseUzelMakeList;
            if (!string.IsNullOrEmpty(t.ChooseUzelSprav))
                cmbUzelSpravka.SelectedValue = t.ChooseUzelSprav;
            // A positive history depth checks the option and is capped at numDays.Maximum. Zero or
            // less leaves numDays untouched.
            chbFormMaketsPrevios.Checked = t.DeepDaysForHistory > 0;
            if (t.DeepDaysForHistory > 0)
                numDays.Value = Math.Min(t.DeepDaysForHistory, numDays.Maximum);
        }

        private static void SetMask(ComponentFactory.Krypton.Toolkit.KryptonCheckBox chb, ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown nud, int value)
        {
            chb.Checked = value != 0;
            // For a zero value only the checkbox is cleared, and the numeric box keeps whatever it
            // held.
            if (value != 0)
                nud.Value = Math.Max(nud.Minimum, Math.Min(value, nud.Maximum));
        }

        private void SetSign(ComponentFactory.Krypton.Toolkit.KryptonTextBox box, int signId)
        {
            // A missing id (zero or less) leaves the box as it was.
            if (signId <= 0)
                return;
            // The id goes into Tag and the signature's name from sp_esign into Text.
            box.Tag = signId;
            box.Text = dm.GetStringNE("select namesign from sp_esign where idsign = {0}", signId);
        }
    }
}

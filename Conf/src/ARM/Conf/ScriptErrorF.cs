/*
 * Dialog for adding or editing a script error description: which script (picked from t_script), a
 * result code, a description text, a priority, and its e-mail/Telegram and SMS notification
 * settings. The constructor stores the caller's original values, fills the combo boxes through dm
 * queries and loads the t_script_sms row for the original key into the SMS controls' Tag
 * properties. The Load handler then copies the stored values into the controls. Every edit handler
 * calls CheckOk to decide whether Apply is enabled. btOK_Click validates the input and rejects a
 * duplicate script/result pair before returning OK, after which the caller reads the values back
 * through GetData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using ARM.Common;
using ComponentFactory.Krypton.Toolkit;

using ARM.Properties;


namespace ARM.Conf
{
    public partial class ScriptErrorF : KryptonForm
    {
        /// <summary>
        /// Mail notification settings passed into the constructor and returned by GetData; emails
        /// is a ';'-separated address list, and email is also true when Telegram is selected (then
        /// subject holds the "TelegramAlarm" marker).
        /// </summary>
        public struct sEMail
        {
            public Boolean email;
            public String emails;
            public String subject;
            public String body;
            public int silentTm;
            /// <summary>
            /// GetData writes only 1 or 0 here, and Load treats any value above 0 as a checked
            /// repeat box.
            /// </summary>
            public int repeatCnt;
        }

        /// <summary>
        /// SMS notification settings for one error; GetData sets portId to -1 when no SMS point is
        /// selected.
        /// </summary>
        public struct sSMS
        {
            public Boolean sms;
            public int portId;
            public String message;
            public int silentTm;
            public int repeatCnt;
        }

        /// <summary>
        /// Chooses the window title and the CheckOk rule: in edit mode Apply needs a change, in add
        /// mode it needs the required fields filled.
        /// </summary>
        private Boolean isEdit;
        private DM dm;

        /// <summary>
        /// Snapshot of the values the dialog was opened with; CheckOk compares the controls against
        /// them, and oldId/oldRes also exclude the row's own key from the duplicate check in
        /// btOK_Click.
        /// </summary>
        private int oldId = -1, oldRes = -1;
        private String oldErr = String.Empty;
        private int oldPriority = -1;
        private sEMail oldMail;
        private sSMS oldSms;
        private DataTable smsTable;
        /// <summary>
        /// Stays false until the constructor has bound and filled the controls, so the change
        /// events fired during that setup return early from CheckOk.
        /// </summary>
        private bool inited;

        /// <summary>
        /// Maps each body tag to its description; cbAutoTags items are added in this dictionary's
        /// enumeration order and BtAddTag_Click maps the selected index back with ElementAt, so
        /// both depend on the same order.
        /// </summary>
        private Dictionary<ScriptFunc.eBodyTags, string> bodyTags = EnumExt.GetDescriptionsMap<ScriptFunc.eBodyTags>();

        public ScriptErrorF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edit/add constructor: stores every incoming value field by field, then binds the lookup
        /// lists; dm must already be usable because it is queried here.
        /// </summary>
        public ScriptErrorF(DM dm, bool edit, int scriptId, int res, String err, int priority, sEMail sMail, sSMS sms)
        {
            InitializeComponent();

            this.dm = dm;
            isEdit = edit;
            oldRes = res;
            oldErr = err;
            oldId = scriptId;
            oldPriority = priority;
            oldMail.email = sMail.email; 
            oldMail.emails = sMail.emails;
            oldMail.subject = sMail.subject;
            oldMail.body = sMail.body;
            oldMail.silentTm = sMail.silentTm;
            oldMail.repeatCnt = sMail.repeatCnt;
            oldSms.sms = sms.sms;
            oldSms.portId = sms.portId;
            oldSms.message = sms.message;
            oldSms.silentTm = sms.silentTm;
            oldSms.repeatCnt = sms.repeatCnt;

            // Any failure while querying or binding is swallowed, leaving the affected combo boxes
            // unbound; the form still opens.
            try
            {
                DataSet ds = new DataSet();

                if (dm.ExecQry(ds, "script", "select s_id, s_name from t_script order by s_id", ""))
                {
                    this.edName.ValueMember = "s_id";
                    this.edName.DisplayMember = "s_name";
                    this.edName.DataSource = ds.Tables[0];
                    // A non-positive id means no script is preselected.
                    if (oldId > 0)
                    {
                        this.edName.SelectedValue = oldId;
                    }
                }

                // Priority list is built from every ScriptResultPriority value, with the int value
                // as id and PriorityName supplying the shown text.
                var dtPriority = new DataTable();
                dtPriority.Columns.Add("id");
                dtPriority.Columns.Add("name");

                foreach (ScriptResultPriority priorityValue in Enum.GetValues(typeof(ScriptResultPriority)))
                {
                    dtPriority.Rows.Add((int) priorityValue, PriorityName.Get(priorityValue));
                }

                this.cbbPriority.ValueMember = "id";
                this.cbbPriority.DisplayMember = "name";
                this.cbbPriority.DataSource = dtPriority;


                // Only ports with portmode 7 are offered as SMS points; the result is added as a
                // second table named "smspoints" in the same DataSet.
                if (dm.ExecQry(ds, "smspoints", "select idports, nameports from t_ports where portmode = 7 order by idports"))
                {
                    this.cbSmsPoint.ValueMember = "idports";
                    this.cbSmsPoint.DisplayMember = "nameports";
                    this.cbSmsPoint.DataSource = ds.Tables["smspoints"];
                }


            }
            catch { }

            // The SMS row for the original script/result pair is kept in each control's Tag as a
            // baseline; CheckOk compares the current values against these Tags in edit mode.
            smsTable = dm.ExecQryNE("select * from t_script_sms where s_ref = {0} and res = {1}", oldId, oldRes);
            if (smsTable != null && smsTable.Rows.Count > 0)
            {
                // The assignment expression sets Checked first, and the same bool is then stored
                // in Tag.
                this.chbSMS.Tag = (this.chbSMS.Checked = Convert.ToInt16(smsTable.Rows[0]["state"]) == 1);
                this.cbSmsPoint.Tag = this.cbSmsPoint.SelectedValue = Convert.ToInt32(smsTable.Rows[0]["portref"]);
                this.tbSmsMessage.Tag = (this.tbSmsMessage.Text = smsTable.Rows[0]["message"].ToString());
            }
            else
            {
                this.chbSMS.Tag = (this.chbSMS.Checked = false);
                this.cbSmsPoint.Tag = this.cbSmsPoint.SelectedValue = 0;
                this.tbSmsMessage.Tag = (this.tbSmsMessage.Text = string.Empty);
            }

            // Setting the flag before the call lets the initial Apply state be computed once all
            // controls hold their values.
            inited = true;

            CheckOk();
        }

        /// <summary>
        /// Puts the localized resource strings on the title, tabs, labels and buttons; the title
        /// depends on isEdit, and the tag label and tooltip come from MainVar.ToLang with one
        /// literal per language.
        /// </summary>
        private void SetLang()
        {
            this.Text = isEdit ? CommonResource.cScriptErrorEdit : CommonResource.cScriptErrorAdd;
            btOK.Text = CommonResource.btApply;
            btCancel.Text = CommonResource.btCancel;
            tabMain.Text = CommonResource.tabScriptErrorMain;
            tabEmail.Text = CommonResource.tabScriptErrorEmail + "/" + CommonResource.tabScriptErrorTelegram;
            tabSMS.Text = CommonResource.tabScriptErrorSMS;
            lblScriptName.Text = CommonResource.lblScriptName + ":";
            lblErrorCode.Text = CommonResource.lblScriptErrorCode + ":";
            lblDescr.Text = CommonResource.lblScriptErrorDescr + ":";
            lblPriority.Text = CommonResource.lblScriptErrorPriority + ":";
            chbMail.Text = CommonResource.cScriptErrorMailChb;
            grbMail.Text = CommonResource.cScriptErrorMailSettings;
            lblSubject.Text = CommonResource.cSubject;
            lblBody.Text = CommonResource.cMessage;
            btnAddEmail.Text = CommonResource.lblAdd;
            btnDelEmail.Text = CommonResource.btDelete;
            chbSMS.Text = CommonResource.cScriptErrorSMSChb;
            grbSMS.Text = CommonResource.cScriptErrorSMSSettings;
            labelSmsRs.Text = CommonResource.cUsePoint;
            lblSmsMessage.Text = CommonResource.cMessage;
            lTmMail.Text = CommonResource.cSilentTimeout;
            lTmSms.Text = CommonResource.cSilentTimeout;
            cbRepeatMail.Text = CommonResource.cSendWhenSilent;
            cbRepeatSms.Text = CommonResource.cSendWhenSilent;

            lTags.Text = MainVar.ToLang(Config.Instance.activeLanguage, "Авто теги", "Auto tags", "Авто теги");
            btAddTag.ToolTipBody = MainVar.ToLang(Config.Instance.activeLanguage,
                                                "Додати тег в текст повідомлення",
                                                "Add tag to message",
                                                "Добавить тег в текст сообщения");


        }

        private ComponentFactory.Krypton.Toolkit.ButtonSpecAny btAddTag;
        /// <summary>
        /// Runs after construction: localizes the form, then pushes the stored values into the
        /// controls. Because inited is already true, each assignment that raises a change event
        /// re-runs CheckOk.
        /// </summary>
        private void ScriptErrorF_Load(object sender, EventArgs e)
        {
            SetLang();

            this.edRes.Value = oldRes;
            this.edError.Text = oldErr;
            // In add mode the script and priority keep whatever the constructor selected.
            if (isEdit)
            {
                this.edName.SelectedValue = oldId;
                this.cbbPriority.SelectedValue = oldPriority;
            }
            this.chbMail.Checked = oldMail.email;
            this.txtSubject.Text = oldMail.subject;
            this.txtBody.Text = oldMail.body;

            this.lstEmails.Items.AddRange(SetEmails());

            this.edTmMail.Value = oldMail.silentTm;
            this.cbRepeatMail.Checked = oldMail.repeatCnt > 0;

            this.chbTelegram.Checked = false;
            // Telegram settings are stored as a mail entry whose subject is the "TelegramAlarm"
            // marker, so that pair switches the form to Telegram mode and clears the mail box.
            if (oldMail.email && oldMail.subject == "TelegramAlarm")
            {
                this.chbTelegram.Checked = true;
                this.chbMail.Checked = false;
            }

            this.chbSMS.Checked = oldSms.sms;
            this.tbSmsMessage.Text = oldSms.message;
            this.cbSmsPoint.SelectedValue = oldSms.portId;
            this.edTmSms.Value = oldSms.silentTm;
            this.cbRepeatSms.Checked = oldSms.repeatCnt > 0;
            this.CheckOk();

            // Final enabled state of the groups follows the stored flags, which overrides what the
            // checkbox handlers set above; a Telegram entry has email true, so its group is
            // enabled.
            grbMail.Enabled = oldMail.email;
            grbSMS.Enabled = oldSms.sms;


            // Each item is shown as "description <key>".
            foreach (var kvp in bodyTags)
            {
                this.cbAutoTags.Items.Add(string.Format("{0} <{1}>", kvp.Value, kvp.Key));
            }
            this.btAddTag.Click += BtAddTag_Click;
        }

        /// <summary>
        /// Reads the edited values back; meant for after the dialog closed with OK. Either mail or
        /// Telegram sets email true, and in Telegram mode the subject already holds "TelegramAlarm"
        /// from btOK_Click.
        /// </summary>
        public void GetData(out int scriptId, out int res, out String err, out int priority, out sEMail email, out sSMS sms)
        {
            scriptId = Convert.ToInt32(this.edName.SelectedValue);
            res = Convert.ToInt32(this.edRes.Value);
            err = this.edError.Text;
            priority = Convert.ToInt32(this.cbbPriority.SelectedValue);
            email.email = (chbMail.Checked || chbTelegram.Checked);
            email.emails = GetEmails();
            email.subject = this.txtSubject.Text;
            email.body = this.txtBody.Text;
            email.silentTm = (int)this.edTmMail.Value;
            email.repeatCnt = this.cbRepeatMail.Checked ? 1 : 0;
            sms.sms = chbSMS.Checked;
            sms.portId = this.cbSmsPoint.SelectedIndex < 0 ? -1 : Convert.ToInt32(this.cbSmsPoint.SelectedValue);
            sms.message = tbSmsMessage.Text;
            sms.silentTm = (int)this.edTmSms.Value;
            sms.repeatCnt = cbRepeatSms.Checked ? 1 : 0;
        }

        /// <summary>
        /// Validity is judged by whether the System.Net.Mail.MailAddress constructor accepts the
        /// text; any exception shows the error message and yields false.
        /// </summary>
        private bool CheckMailAddresses(string value)
        {
            try
            {
                MailAddress m = new MailAddress(value);
            }
            catch 
            {
                Err.ShowError(CommonResource.cError, CommonResource.errEmail + ".");
                return false;
            }
            return true;
        }

        private String GetEmails()
        {
            StringBuilder sb = new StringBuilder();
            foreach (object email in lstEmails.Items)
            {
                sb.AppendFormat("{0};", email);
            }
            return sb.ToString().TrimEnd(';');
        }

        private String[] SetEmails()
        {
            return oldMail.emails.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Enables Apply. In edit mode it is enabled when at least one compared value differs from
        /// the snapshot or the SMS Tag baseline; in add mode it needs a positive script id, a
        /// positive result code and a non-blank description. Any exception during the conversions
        /// disables it.
        /// </summary>
        private void CheckOk()
        {
            if (!inited)
                return;

            try
            {
                if (isEdit)
                {
                    // Subject, body and SMS message are compared after trimming, so
                    // whitespace-only edits there do not enable Apply.
                    btOK.Enabled =
                    !(Convert.ToInt32(edName.SelectedValue) == oldId && Convert.ToInt32(edRes.Value) == oldRes &&
                        oldErr == edError.Text && oldPriority == Convert.ToInt32(cbbPriority.SelectedValue) &&
                        oldMail.email == chbMail.Checked && oldMail.emails == GetEmails() &&
                        oldMail.subject == txtSubject.Text.Trim() && oldMail.body == txtBody.Text.Trim() &&
                        (oldMail.silentTm == Convert.ToInt32(edTmMail.Value)) &&

                        oldSms.sms == chbSMS.Checked && oldSms.message == tbSmsMessage.Text.Trim() &&
                        (oldSms.portId == (cbSmsPoint.SelectedValue == null ? -1 : Convert.ToInt32(cbSmsPoint.SelectedValue))) &&
                        (bool)this.chbSMS.Tag == this.chbSMS.Checked && this.cbSmsPoint.Tag == this.cbSmsPoint.SelectedValue &&
                        this.tbSmsMessage.Tag.ToString() == this.tbSmsMessage.Text &&
                        oldSms.silentTm == Convert.ToInt32(edTmSms.Value)
                        );
                }
                else
                {
                    btOK.Enabled =
                    Convert.ToInt32(edName.SelectedValue) > 0 && Convert.ToInt32(edRes.Value) > 0 && edError.Text.Trim().Length > 0;
                }
            }
            catch
            {
                btOK.Enabled = false;
            }
        }

        private void edRes_ValueChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        private void edError_TextChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        private void edName_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        private void cbbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        /// <summary>
        /// In Telegram mode any non-empty text is added as a recipient; otherwise the text must
        /// parse as a mail address. On a failed check the text stays in the box for correction.
        /// </summary>
        private void btnAddEmail_Click(object sender, EventArgs e)
        {
            if (chbTelegram.Checked)
            {
                if (!string.IsNullOrEmpty(txtEmail.Text))
                {
                    lstEmails.Items.Add(txtEmail.Text);
                    txtEmail.Clear();
                }
            }
            else if (!string.IsNullOrEmpty(txtEmail.Text) && CheckMailAddresses(txtEmail.Text))
            {
                lstEmails.Items.Add(txtEmail.Text);
                txtEmail.Clear();
            }
            
            CheckOk();
        }

        /// <summary>
        /// Removes only the selected entry; with no selection only CheckOk runs.
        /// </summary>
        private void btnDelEmail_Click(object sender, EventArgs e)
        {
            if (lstEmails.SelectedIndex >= 0)
                lstEmails.Items.RemoveAt(lstEmails.SelectedIndex);
            CheckOk();
        }

        /// <summary>
        /// Validates in order: mail fields, Telegram fields, SMS fields, then uniqueness. The first
        /// failure shows an error and returns, leaving the dialog open with its DialogResult unset.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            String s;

            if (this.chbMail.Checked)
            {
                s = string.Empty;

                if (this.lstEmails.Items.Count == 0)
                    s = CommonResource.errEmail1;
                else if (string.IsNullOrEmpty(this.txtSubject.Text))
                    s = CommonResource.errEmailTema;
                else if (string.IsNullOrEmpty(this.txtBody.Text))
                    s = CommonResource.errEmailText;

                if (!string.IsNullOrEmpty(s))
                {
                    Err.ShowError(CommonResource.cError, s);
                    return;
                }
            }

            if (chbTelegram.Checked)
            {
                string telegramErrorMessage = string.Empty;
                // The subject is overwritten with the Telegram marker before validation, so
                // Telegram mode requires recipients and a body but no subject.
                this.txtSubject.Text = "TelegramAlarm";

                if (this.lstEmails.Items.Count == 0)
                    telegramErrorMessage = CommonResource.errEmail1;
                else if (string.IsNullOrEmpty(this.txtBody.Text))
                    telegramErrorMessage = CommonResource.errEmailText;

                if (!string.IsNullOrEmpty(telegramErrorMessage))
                {
                    Err.ShowError(CommonResource.cError, telegramErrorMessage);
                    return;
                }
            }

            if (chbSMS.Checked)
            {
                if (string.IsNullOrEmpty(tbSmsMessage.Text))
                {
                    Err.ShowError(CommonResource.cError, CommonResource.txtSMS);
                    return;
                }
                if(this.cbSmsPoint.SelectedValue == null)
                {
                    Err.ShowError(CommonResource.cError, CommonResource.txtGetPointSMS, CommonResource.txtCreateSMS);
                    return;
                }
            }


            // Counts other rows with the same script and result, excluding the original key.
            // Example: editing script 5, result 3 without changing them makes both inequalities
            // false, so that row is not counted; in add mode oldId is -1, so any existing row
            // counts.
            s = "SELECT count(*) FROM t_script_errdescr WHERE s_ref = {0} AND res = {1} AND ({0} <> {2} OR {1} <> {3})";
            if (dm.GetNumber(s, this.edName.SelectedValue, this.edRes.Value, oldId, oldRes) > 0)
            {
                Err.ShowError(CommonResource.cError, CommonResource.txtErrDiscript);
                return;
            }

            // Setting DialogResult to OK closes the modal dialog.
            this.btOK.DialogResult = this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Mail and Telegram are mutually exclusive; the subject is hidden in Telegram mode because
        /// btOK_Click fills it with the marker.
        /// </summary>
        private void chbMail_CheckedChanged(object sender, EventArgs e)
        {
            if (chbMail.Checked)
            {
                this.chbTelegram.Checked = false;
            }

            txtSubject.Visible = lblSubject.Visible = !chbTelegram.Checked;
            this.grbMail.Enabled = this.chbMail.Checked || this.chbTelegram.Checked;
            CheckOk();
        }

        private void txtSubject_TextChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        private void txtBody_TextChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        /// <summary>
        /// Enter in the address box acts like the Add button.
        /// </summary>
        private void txtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                btnAddEmail.PerformClick();
        }

        /// <summary>
        /// Pressing '.' in the list deletes the selected address.
        /// </summary>
        private void lstEmails_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
                btnDelEmail.PerformClick();
        }

        private void chbSMS_CheckedChanged(object sender, EventArgs e)
        {
            grbSMS.Enabled = this.chbSMS.Checked;
            CheckOk();
        }

        /// <summary>
        /// Repeat sending is only selectable when a silent time above zero is set.
        /// </summary>
        private void edTmMail_ValueChanged(object sender, EventArgs e)
        {
            cbRepeatMail.Enabled = edTmMail.Value > 0;
        }

        private void edTmSms_ValueChanged(object sender, EventArgs e)
        {
            cbRepeatSms.Enabled = edTmSms.Value > 0;
        }

        private void chbTelegram_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chbTelegram.Checked)
            {
                this.chbMail.Checked = false;
            }
            txtSubject.Visible = lblSubject.Visible = !chbTelegram.Checked;
            this.grbMail.Enabled = this.chbMail.Checked || this.chbTelegram.Checked;
            CheckOk();
        }

        /// <summary>
        /// Add-tag button is enabled only while a tag is selected.
        /// </summary>
        private void cbAutoTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btAddTag.Enabled = cbAutoTags.SelectedIndex < 0 ? ButtonEnabled.False : ButtonEnabled.True;
        }

        /// <summary>
        /// Inserts "&lt;key&gt;" for the selected tag at the body's caret, replacing any selected
        /// text; errors from the lookup or insert are ignored.
        /// </summary>
        private void BtAddTag_Click(object sender, EventArgs e)
        {
            if (cbAutoTags.SelectedIndex >= 0)
            {
                try
                {
                    var key = bodyTags.ElementAt(cbAutoTags.SelectedIndex).Key.ToString();
                    this.txtBody.SelectedText = string.Format("<{0}>", key);
                }
                catch { }
            }
        }
    }
}

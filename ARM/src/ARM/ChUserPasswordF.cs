/*
 * Dialog that changes a user's password. The three password boxes decide whether Ok is enabled.
 * The Ok click first checks the old password through PasswF.CheckEcRole, then writes the encoded
 * new password to web_users over a new DM connection, logs the change and closes with
 * DialogResult.OK. The caller must set Server and DataBase before Ok is clicked, because both go
 * into the check and into MainVar.ConStr. Each failure is shown through errorProv beside the field
 * it concerns, and the form stays open.
 */
using System;
using System.Windows.Forms;

using ARM.Properties;

namespace ARM
{
    /// <summary>
    /// Form zum ändern Paßwort
    /// </summary>
    public partial class ChUserPasswordF : Form
    {        
        /// <summary>
        /// Reads the user name from the read-only name box, trimmed; the setter stores the value as
        /// given.
        /// </summary>
        public string Un
        {
            get { return edName.Text.Trim(); }
            set { edName.Text = value; }
        }
        public string Server = "";
        public string DataBase = "";

        public ChUserPasswordF()
        {
            InitializeComponent();
            // The title keeps only the text before the first '(': "Change password (admin)"
            // becomes "Change password " with its trailing space. With no '(', or one at position
            // 0, the whole resource string is used.
            int ind = CommonResource.hChangeUserPassw.IndexOf('(');
            if (ind > 0)
            {
                Text = CommonResource.hChangeUserPassw.Substring(0, ind);
            }
            else
            {
                Text = CommonResource.hChangeUserPassw;
            }

            lName.Text = CommonResource.cUser;
            lOldP.Text = CommonResource.hOldPwd;
            lNewP.Text = CommonResource.hNewPwd;
            lNewP2.Text = CommonResource.hNewPwd2;
            btOk.Text = CommonResource.hChPwd;
            btCancel.Text = CommonResource.btCancel;
        }

        private void ed_TextChanged(object sender, EventArgs e)
        {
            // Any edit clears earlier errors. Ok is enabled only when the old and new passwords
            // are non-empty after trimming and the new one equals its repeat.
            errorProv.Clear();
            btOk.Enabled = (edOldPwd.Text.Trim().Length > 0) && (edNewPwd.Text.Trim().Length > 0) && (edNewPwd.Text.Trim() == edNewPwd2.Text.Trim());
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (edName.Text.Trim().Length <= 0)
                {
                    errorProv.SetError(edName, CommonResource.cError);
                    return;
                }

                // A result of 0 means the old password was accepted; -10 and 1 to 5 map to
                // specific messages below, and any other value gets a generic error.
                int tmp = PasswF.CheckEcRole(edName.Text.Trim(), edOldPwd.Text.Trim(), Server, DataBase, MainVar.UserInfo);
                if (tmp == 0)
                {
                    if ((edNewPwd.Text.Trim().Length > 0) && (edNewPwd.Text.Trim() != edNewPwd2.Text.Trim()))
                    {
                        errorProv.SetError(edNewPwd, CommonResource.hPwdNotIdentical);
                        return;
                    }
                    else if ((edNewPwd.Text.Trim().Length > 0) && (edNewPwd.Text.Trim() == edNewPwd2.Text.Trim()))
                    {
                        // A server given as "host:port", e.g. "db1:1521", is split into Server
                        // "db1" and MainVar.DbPort 1521. A non-numeric port sets DbPort to 0, as
                        // int.TryParse does. Server keeps only the host afterwards.
                        string[] arr = Server.Split(':');
                        if (arr.Length == 2)
                        {
                            Server = arr[0];
                            int.TryParse(arr[1], out MainVar.DbPort);
                        }

                        MainVar.ConStr = string.Format(MainVar.GetConStr(), MainVar.GetProviderName(), MainVar.UserInfo.userDbUn, Cryptor_RENSAVIA.Dec(MainVar.UserInfo.userDbPwd).Trim(), Server, DataBase, MainVar.DbPort);

                        // Single quotes are doubled so the name can sit inside the quoted literal
                        // of the SQL text.
                        string unSql = Un.Replace("'", "''");

                        DM dm = new DM();
                        if (dm.Connect())
                        {
                            // The new password is padded with spaces to at least 12 characters
                            // before encoding. Its untrimmed text is used here, unlike the trimmed
                            // comparisons above.
                            if (dm.ExecCommand(@"UPDATE web_users SET pwd='{0}' WHERE un='{1}'", Cryptor_RENSAVIA.Enc(edNewPwd.Text.PadRight(12)), unSql))
                            {
                                // The user's row id is read before disconnecting so the log entry
                                // can refer to it.
                                int userRowID = dm.GetNumberNE(@"select id from web_users where un='{0}'", unSql);

                                dm.Disconnect();

                                MainVar.ToDbLog(MainVar.DbLogMessageType.UserInfo, userRowID, string.Format(CommonResource.wPwdWasCh, Un));

                                MessageBox.Show(this, string.Format(CommonResource.wPwdWasCh, Un), CommonResource.wPwdCh, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                DialogResult = DialogResult.OK;
                                return;
                            }
                            else
                                dm.Disconnect();
                        }


                        // Reached when the connection or the update fails.
                        errorProv.SetError(edNewPwd, CommonResource.cError);
                        return;
                    }

                    // Reached only when the new password is empty after trimming.
                    errorProv.SetError(edNewPwd, CommonResource.cError);
                    return;
                }
                else if (tmp == -10)
                {
                    errorProv.SetError(edOldPwd, CommonResource.hPwdSystemUser);
                    return;
                }
                else
                {
                    switch (tmp)
                    {
                        case 1:
                            errorProv.SetError(edOldPwd, CommonResource.mPasswordIncorrect);
                            break;
                        case 2:
                            errorProv.SetError(edName, string.Format(CommonResource.mUserWasClosed, edName.Text));
                            break;
                        case 3:
                            errorProv.SetError(edName, string.Format(CommonResource.mUserWasBlocked, edName.Text));
                            break;
                        case 4:
                            errorProv.SetError(edName, string.Format(CommonResource.mUserNotFound, edName.Text));
                            break;
                        case 5:
                            errorProv.SetError(edName, string.Format(CommonResource.mUserAppDisabled, edName.Text));
                            break;
                        default:
                            errorProv.SetError(edName, CommonResource.cError);
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                // An exception from any step, including connecting, shows its message beside the
                // name box.
                errorProv.SetError(edName, ex.Message);
            }
        }
    }
}

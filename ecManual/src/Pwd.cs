/*
 * Authenticates a user through a reusable login dialog with a limited retry loop, then runs the
 * update check, a critical update and a database login record. It also turns numeric check codes
 * into messages, and parses a decrypted key into MainVar.KeyParams and the display text
 * MainVar.HaspInfo. ShowMessageTemporaryKeyWillEnd reads those KeyParams, so UpdateKeyParams must
 * run before it. SchemaPath is resolved on the first CheckPwd and kept for later calls, and
 * LastError holds the dialog's error text after each completed check.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.DirectoryServices;
using System.Globalization;
using System.Threading;
using System.Windows.Forms.Layout;

namespace ARM
{
	public static class Pwd
	{
		/// <summary>
		/// Copied onto every dialog that CheckPwd creates.
		/// </summary>
		public static bool showInTaskBar = true;
		/// <summary>
		/// An empty value is replaced on the first CheckPwd by a default folder. A value starting
		/// with "." is joined to the executable's folder and made absolute. The result stays in
		/// this field, so later calls skip resolving it again.
		/// </summary>
		public static string SchemaPath = "";
		public static string LastError = string.Empty;

		/// <summary>
		/// Maps a non-zero PasswF.CheckResult code to a localized message, inserting userName for
		/// codes 2 to 5. Any other code, including 0 or a negative one, falls through to the
		/// database connection error.
		/// </summary>
		public static string GetResultStr(int checkResult, String userName)
		{
			switch (checkResult)
			{
				case 1:
					return Properties.CommonResource.mPasswordIncorrect;
				case 2:
					return String.Format(Properties.CommonResource.mUserWasClosed, userName);
				case 3:
					return String.Format(Properties.CommonResource.mUserWasBlocked, userName);
				case 4:
					return String.Format(Properties.CommonResource.mUserNotFound, userName);
				case 5:
					return String.Format(Properties.CommonResource.mUserAppDisabled + "\r\n", userName);
				case 6:
					return Properties.CommonResource.errLDAPAuthent;
				default:
					return Properties.CommonResource.mErrorConnectToDB;
			}
		}
		/// <summary>
		/// Returns 0 on success, -2 if the user cancels the dialog, otherwise the last failing
		/// code. autoConnectTimeout -1 turns auto-connect off; any other value is the sleep in
		/// milliseconds before the first automatic submit. _count caps failed attempts, and in
		/// service mode the loop runs only once.
		/// </summary>
		public static int CheckPwd(string title, string Un, bool useUn, byte _count, bool isDB, int autoConnectTimeout, object selItem = null, ecLogger ecLog = null)
		{
			if ((MainVar.Logger != null) && (bool)MainVar.GetConfigValue("UseDebug", false)) MainVar.Logger.ToLog("Початок авторизації користувача", MsgType.TRACE);
			int useCount = 0;
			var isAutoConnect = autoConnectTimeout != -1;
			if (SchemaPath != "")
			{
				if (SchemaPath.StartsWith(".")) SchemaPath = Path.GetFullPath(Path.GetDirectoryName(Application.ExecutablePath) + SchemaPath);
			}
			else if (GlobalConfig.Instance.MultiUser)
			{
				// In multi-user mode each Windows user gets their own profile folder as the
				// location.
				SchemaPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + Path.DirectorySeparatorChar;
			}
			else
			{
				SchemaPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + Path.DirectorySeparatorChar;
			}
			// One dialog serves every retry, so what the user typed stays between attempts.
			PasswF pswF = new PasswF(title, Un, useUn, isDB, SchemaPath, isAutoConnect, ecLog) { ShowInTaskbar = showInTaskBar };
			if (selItem != null)
			{
				try
				{
					// Preselecting the schema is best effort; any failure leaves the combo box as
					// it was.
					pswF.cbSchema.Text = selItem.ToString();
				}
				catch
				{
				}
			}
			int pwdCheck;
			do
			{
				if (isAutoConnect || pswF.useLDAP)
				{
					if (isAutoConnect) Thread.Sleep(autoConnectTimeout);
					if ((MainVar.Logger != null) && (bool)MainVar.GetConfigValue("UseDebug", false)) MainVar.Logger.ToLog("Спроба автоматичного входу", MsgType.TRACE);
					// Auto-connect and LDAP submit programmatically instead of waiting for the
					// user to press OK.
					pswF.btOk_Click(null, null);
				}
				else
				{
					if ((MainVar.Logger != null) && (bool)MainVar.GetConfigValue("UseDebug", false)) MainVar.Logger.ToLog("Запит даних авторизації користувача", MsgType.TRACE);
				}
				// The dialog is shown only for manual entry. A cancel returns at once, without
				// updating LastError.
				if (!(isAutoConnect || pswF.useLDAP) && (pswF.ShowDialog(MainVar.mainForm) != DialogResult.OK))
				{
					return -2;
				}
				// An automatic attempt carries over only while LDAP is still on. Zeroing the
				// timeout makes any repeat immediate, and clearing the checkbox keeps later passes
				// from starting in LDAP mode.
				isAutoConnect = isAutoConnect && pswF.useLDAP;
				pswF.cbUseLDAP.Checked = false;
				autoConnectTimeout = 0;
				pwdCheck = pswF.CheckResult;
				if (pwdCheck == 0) break;
				// Counts failures only. With _count 3, the third failure leaves the loop without
				// another error box. With _count 0, the first failure ends it.
				useCount = useCount + 1;
				if (useCount >= _count) break;
				String resStr = GetResultStr(pwdCheck, MainVar.UserInfo.userName);
				if ((MainVar.Logger != null) && (bool)MainVar.GetConfigValue("UseDebug", false)) MainVar.Logger.ToLog("Невдала спроба авторизації: " + resStr + " " + PasswF.ErrStr, MsgType.TRACE);
				// An LDAP authentication failure (code 6) shows no error box. Because useLDAP is
				// then cleared, the next pass shows the dialog.
				if (!((pwdCheck == 6) && pswF.useLDAP))
				{
					// Shows the attempts left: with _count 3, after the first failure this is 3 -
					// 1 = 2.
					Err.ShowError(Properties.CommonResource.cError, string.Format(Properties.CommonResource.mTryOnesMore, resStr, _count - useCount), PasswF.ErrStr);
				}
				pswF.useLDAP = false;
			} while (!MainVar.isService);

			if (pwdCheck == 0)
			{
				Updater.Check();

				// The update, the critical update and the login record follow only a successful
				// check. An exception from CriticalUpdate is kept only when no earlier error text
				// exists.
				if (MainVar.UserInfo.userName != "ecrole")
				{
					try
					{
						MainVar.CriticalUpdate();
					}
					catch (Exception ex)
					{
						if (string.IsNullOrEmpty(PasswF.ErrStr)) PasswF.ErrStr = ex.Message;
					}
					MainVar.ToDbLog(MainVar.DbLogMessageType.UserInfo, MainVar.UserInfo.userId, String.Format(Properties.CommonResource.logUserLogin, MainVar.CurrentAppName, MainVar.UserInfo.userName));
				}
			}

			LastError = PasswF.ErrStr;
			return pwdCheck;
		}
		public static int CheckPwd(string title, string Un, bool useUn, byte _count, bool isDB, ecLogger ecLog = null)
		{
			// Overload with auto-connect off (-1) and no preselected schema.
			return CheckPwd(title, Un, useUn, _count, isDB, -1, null, ecLog);
		}

		/// <summary>
		/// Splits the decrypted key on '#' into MainVar.KeyParams. Field 4 is a date in MainVar.cDT
		/// format, and some types also parse field 6. Any failure is swallowed, which can leave
		/// KeyParams set while HaspInfo keeps its old value.
		/// </summary>
		public static void UpdateKeyParams(string key)
		{
			try
			{
				if (!String.IsNullOrEmpty(key))
				{
					MainVar.KeyParams = Cryptor_RENSAVIA.Dec(key).Split('#');
					CultureInfo cult = CultureInfo.InvariantCulture;
					DateTime sDate = DateTime.ParseExact(MainVar.KeyParams[4], MainVar.cDT, cult);
					// When there are exactly nine fields, the type in field 8 is derived from the
					// field 4 date: a year after 2099 gives "2", otherwise "3".
					if (MainVar.KeyParams.Length == 9)
					{
						if (sDate.Year > 2099)
							MainVar.KeyParams[8] = "2";
						else
							MainVar.KeyParams[8] = "3";
					}
					string kType = "";
					// Types 2, 5, 7, 9 and 11 show the field 6 date; 3, 6, 8, 10 and 12 show the
					// field 4 date. Any other value is shown as raw text.
					switch (MainVar.KeyParams[8])
					{
						case "2":
							kType = Properties.CommonResource.cWorkKey + ", " + Properties.CommonResource.cKeyTechUntil + " " + DateTime.ParseExact(MainVar.KeyParams[6], MainVar.cDT, cult).ToString(MainVar.cDT);
							break;
						case "3":
							kType = Properties.CommonResource.cKeyTempUntil + " " + sDate.ToString(MainVar.cDT);
							break;
						case "5":
							kType = Properties.CommonResource.cReserveKey + ", " + Properties.CommonResource.cKeyTechUntil + " " + DateTime.ParseExact(MainVar.KeyParams[6], MainVar.cDT, cult).ToString(MainVar.cDT);
							break;
						case "6":
							kType = Properties.CommonResource.cTmpReserveKey + " " + Properties.CommonResource.cSeasonTo.ToLower() + " " + sDate.ToString(MainVar.cDT);
							break;
						case "7":
							kType = Properties.CommonResource.cVedomKey + ", " + Properties.CommonResource.cKeyTechUntil + " " + DateTime.ParseExact(MainVar.KeyParams[6], MainVar.cDT, cult).ToString(MainVar.cDT);
							break;
						case "8":
							kType = Properties.CommonResource.cTmpVedomKey + " " + Properties.CommonResource.cSeasonTo.ToLower() + " " + sDate.ToString(MainVar.cDT);
							break;
						case "9":
							kType = Properties.CommonResource.cBytKey + ", " + Properties.CommonResource.cKeyTechUntil + " " + DateTime.ParseExact(MainVar.KeyParams[6], MainVar.cDT, cult).ToString(MainVar.cDT);
							break;
						case "10":
							kType = Properties.CommonResource.cTmpBytKey + " " + Properties.CommonResource.cSeasonTo.ToLower() + " " + sDate.ToString(MainVar.cDT);
							break;
						case "11":
							kType = Properties.CommonResource.cTestKey + ", " + Properties.CommonResource.cKeyTechUntil + " " + DateTime.ParseExact(MainVar.KeyParams[6], MainVar.cDT, cult).ToString(MainVar.cDT);
							break;
						case "12":
							kType = Properties.CommonResource.cTmpTestKey + " " + Properties.CommonResource.cSeasonTo.ToLower() + " " + sDate.ToString(MainVar.cDT);
							break;
						default: kType = "Unknown type=" + MainVar.KeyParams[8]; break;
					}
					if ((MainVar.KeyParams.Length > 9) && (MainVar.KeyParams[9] == "FileLic"))
					{
						kType = kType + " [" + Properties.CommonResource.colFile + "]";
					}
					// For example, field 1 "A", field 5 "B" and type text "X" give "A(B) X".
					MainVar.HaspInfo = MainVar.KeyParams[1] + "(" + MainVar.KeyParams[5] + ") " + kType;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing if keys were never parsed, if there are fewer than nine fields, or for
		/// types 1, 2 and 5. It warns when the field 4 date is 0 to 30 days away, and reports how
		/// many days ago it passed once past.
		/// </summary>
		public static void ShowMessageTemporaryKeyWillEnd(IWin32Window owner)
		{
			if (MainVar.KeyParams == null) return;
			if (MainVar.KeyParams.Length >= 9)
			{
				if ((MainVar.KeyParams[8] == "2") || (MainVar.KeyParams[8] == "5") || (MainVar.KeyParams[8] == "1")) return;
				DateTime staDate;
				// A null provider means the current culture is used. A parse failure shows
				// nothing.
				if (DateTime.TryParseExact(MainVar.KeyParams[4], MainVar.cDT, null, DateTimeStyles.None, out staDate))
				{
					if (staDate == DateTime.MinValue) return;
					// Whole days are truncated toward zero. A date ten days ahead gives 10 and the
					// near-expiry warning; yesterday gives -1 and the expired message with 1.
					int days = (int)(staDate - DateTime.Today).TotalDays;
					if ((days <= 30) && (days >= 0))
					{
						MessageBox.Show(owner,
							string.Format(Properties.CommonResource.wKeyIsTemp30, MainVar.KeyParams[1], days),
							Properties.CommonResource.logCheckHaspStart, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else if (days < 0)
					{
						MessageBox.Show(owner,
							string.Format(Properties.CommonResource.wTempKeyIsLeft, MainVar.KeyParams[1], Math.Abs(days)),
							Properties.CommonResource.logCheckHaspStart, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}
	}
}

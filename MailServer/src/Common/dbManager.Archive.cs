/*
 * Data-access routines for mail transports, tasks and the transfer archive. TranspportUpdate packs
 * a transport's flags into one bitmap and writes its settings. GetFiderDataAUTOREAD reads stored
 * readings per fider and matches them against the expected list of direction and quadrant codes.
 * MaskDirection, MaskQuadrant and their UnMask counterparts map those codes to and from task or
 * fider masks. SaveToArchive copies a processed file into the log archive and inserts its archive
 * row, and later routines read or delete those rows. DataIntegrutyCheck and MPRConsolidation turn
 * reading counts into completeness percentages and return codes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common
{
    internal partial class dbManager
    {
        #region Object Methods
        /// <summary>
        /// Deletes the transport row and returns the delete's result. When a task still references
        /// the transport, a warning box is shown first, but the delete runs in either case.
        /// </summary>
        public bool TransportRemove(int transpportId)
        {
            if (dm.Exists("SELECT 1 FROM ms_tasks WHERE idtransport = {0}", transpportId))
            {
                MessageBox.Show(ARM.Properties.CommonResource.msgAttTaskStop, ARM.Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return dm.ExecCommand("DELETE FROM ms_transport WHERE idtransport = {0}", transpportId);
        }

        // Обновление записи транспорта
        public bool TranspportUpdate(STransportInfo tr)
        {
            // Each boolean setting or transport-type test is folded into trOptions through
            // SetCBValue at its own bit, and the result is stored in combine_bitmap. Each
            // transport type has its own bit, for example 0x0004 for FTP and 0x1000 for Web API.
            int trOptions = 0;
            trOptions = SetCBValue(trOptions, 0x0001, tr.TransportType == TransportType.ByEmail);
            trOptions = SetCBValue(trOptions, 0x0002, tr.TransportType == TransportType.ByUPPD);
            trOptions = SetCBValue(trOptions, 0x0004, tr.TransportType == TransportType.ByFTP);
            trOptions = SetCBValue(trOptions, 0x0008, tr.EmailPOP3SMTPSamePassword);
            trOptions = SetCBValue(trOptions, 0x0020, tr.EmailProxyEnable);
            trOptions = SetCBValue(trOptions, 0x0040, tr.EmailInBody);
            trOptions = SetCBValue(trOptions, 0x0080, tr.Continuously);
            trOptions = SetCBValue(trOptions, 0x0200, tr.EmailOldSendingType);
            trOptions = SetCBValue(trOptions, 0x0400, tr.EmailUUEncode);
            trOptions = SetCBValue(trOptions, 0x0800, tr.SendToFirstSuccess);
            trOptions = SetCBValue(trOptions, 0x1000, tr.TransportType == TransportType.ByWebAPI);
            trOptions = SetCBValue(trOptions, 0x8000, tr.TransportType == TransportType.DataHub);
            trOptions = SetCBValue(trOptions, 0x2000, tr.EmailDelAfterRead);
            trOptions = SetCBValue(trOptions, 0x4000, tr.TransportType == TransportType.GarPok);
            trOptions = SetCBValue(trOptions, 0x8000, tr.TransportType == TransportType.DataHub);

            // Without separate secure-option columns, only "greater than zero" of each secure
            // option survives, as bits 0x0010 and 0x0100. With those columns, the full values are
            // appended to the UPDATE instead and these bits are left as set above.
            if (!IsSecureOptions)
            {
                trOptions = SetCBValue(trOptions, 0x0010, tr.EmailSMTPSecureOptions > 0);
                trOptions = SetCBValue(trOptions, 0x0100, tr.EmailPOP3SecureOptions > 0);
            }

            // Подготовка к обновлению данных таблицы ms_transport
            string WebURL = tr.WebUrl;

            // For e-mail transports, web_url holds the combined OAuth2 tenant and UPN. This
            // happens when an SMTP or POP3 secure option equals 5 in either direction, or equals 6
            // and the direction matches (SMTP when sending, POP3 when receiving). In the UPDATE
            // below, paths get their backslashes doubled on PG, POP3 address is stored as
            // "type:address", and direction is written as 'O', 'I' or '0'.
            if (tr.TransportType == TransportType.ByEmail && ((TransferDirections.SENDING == tr.Direction && tr.EmailSMTPSecureOptions == 6) || tr.EmailSMTPSecureOptions == 5 ||
                (TransferDirections.RECEIVING == tr.Direction && tr.EmailPOP3SecureOptions == 6) || tr.EmailPOP3SecureOptions == 5)) WebURL = OAuth2TenantIDUPNCombine(tr.EmailOAuth2TenantID, tr.EmailOAuth2UPN);

            // Формирование строки запроса
            string sqlExp = $@"
UPDATE ms_transport SET transportname = '{EscapeSqlLiteral(tr.TransportName)}', email_sender = '{EscapeSqlLiteral(tr.EmailSender)}',
	uppd_server_addr = '{EscapeSqlLiteral(tr.UPPDServerAddress)}', uppd_server_port = {tr.UPPDServerPort}, uppd_user = '{EscapeSqlLiteral(tr.UPPDUser)}', uppd_password = '{tr.UPPDPassword.Replace("'", "''")}', savefile_path = '{EscapeSqlLiteral(ARM.Config.Instance.DB_TYPE == "PG" ? tr.FTPConnectionString.Replace("\\", "\\\\") : tr.FTPConnectionString)}',
	email_pop3_addres = '{tr.EmailPOP3Type}:{EscapeSqlLiteral(tr.EmailPOP3Address)}', email_pop3_port = {tr.EmailPOP3Port}, email_pop3_login = '{EscapeSqlLiteral(tr.EmailPOP3Login)}', email_pop3_passwd = '{tr.EmailPOP3Password.Replace("'", "''")}',
	email_smtp_addres = '{EscapeSqlLiteral(tr.EmailSMTPAddress)}', email_smtp_port = {tr.EmailSMTPPort}, email_smtp_login = '{EscapeSqlLiteral(tr.EmailSMTPLogin)}', email_smtp_passwd = '{tr.EmailSMTPPassword.Replace("'", "''")}', email_smtp_ad_domen = '{EscapeSqlLiteral(tr.EmailSMTPADDomen)}',
	email_proxy_addr = '{EscapeSqlLiteral(tr.EmailProxyAddress)}', email_proxy_port = {tr.EmailProxyPort}, email_proxy_login = '{EscapeSqlLiteral(tr.EmailProxyLogin)}', email_proxy_passwd = '{EscapeSqlLiteral(tr.EmailProxyPassword)}',
	inbox = '{EscapeSqlLiteral(ARM.Config.Instance.DB_TYPE == "PG" ? tr.InboxPath.Replace("\\", "\\\\") : tr.InboxPath)}', outbox = '{EscapeSqlLiteral(ARM.Config.Instance.DB_TYPE == "PG" ? tr.OutboxPath.Replace("\\", "\\\\") : tr.OutboxPath)}', periodity = {tr.Periodity}, week_schedule = {tr.WeekSchedule}, retry_number = {tr.RetryNumber},
	connection_start = '{tr.IntervalStart}', connection_finish = '{tr.IntervalFinish}', direction = '{(tr.Direction == TransferDirections.SENDING ? "O" : (tr.Direction == TransferDirections.RECEIVING ? "I" : "0"))}', email_smtp_auth_type = {tr.EmailSMTPAuthType}, combine_bitmap = {trOptions},
	email_codepage = {tr.EmailCodepage}, savefile_typeftp = '{((int)tr.FTPType)}', idsector = {tr.MailerSector},
	web_url = '{EscapeSqlLiteral(WebURL)}', web_method = '{EscapeSqlLiteral(tr.WebMethod)}', web_content_type = '{EscapeSqlLiteral(tr.WebContentType)}', web_user = '{EscapeSqlLiteral(tr.WebUser)}', web_password = '{tr.WebPassword.Replace("'", "''")}', web_auth_type = {(byte)tr.WebAuthType},
	web_response_ok = '{EscapeSqlLiteral(tr.WebResponseOk)}', web_response_fail = '{EscapeSqlLiteral(tr.WebResponseFail)}', web_error_tag = '{EscapeSqlLiteral(tr.WebErrorTag)}'{(IsSecureOptions ? $", email_pop3_secure_options = {tr.EmailPOP3SecureOptions}, email_smtp_secure_options = {tr.EmailSMTPSecureOptions}" : string.Empty)}{(IsSignTrFields ? $", web_usesign = {(tr.WebUseSign ? 1 : 0)}, web_idsign = {tr.WebSignId}" : string.Empty)}
WHERE idtransport = {tr.TransportId}";
            // Выполнение строки запроса
            return dm.ExecCommand(sqlExp);
        }

        /// <summary>
        /// Turns any value into text and doubles each single quote so it can sit inside a quoted
        /// SQL literal. A null value comes back from Convert.ToString as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            string text = Convert.ToString(value);
            return text?.Replace("'", "''");
        }

        /// <summary>
        /// Replaces a positive direction code 1..4 with the matching mask field and returns whether
        /// that field is nonzero. For example, dr = 2 becomes drMask.DrAMinus. Negative codes
        /// -1..-4 pass through unchanged with true, and any other value, including 0, returns
        /// false.
        /// </summary>
        public bool MaskDirection(DirectionMask drMask, ref int dr)
        {
            switch (dr)
            {
                case 1:
                    {
                        dr = drMask.DrAPlus;
                        break;
                    }
                case 2:
                    {
                        dr = drMask.DrAMinus;
                        break;
                    }
                case 3:
                    {
                        dr = drMask.DrRPlus;
                        break;
                    }
                case 4:
                    {
                        dr = drMask.DrRMinus;
                        break;
                    }
                // Quadrant codes are not this method's concern; they are accepted unchanged so
                // callers can use it on mixed lists.
                case -4:
                case -3:
                case -2:
                case -1:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
            // Here dr already holds the mask value, so a mask field of 0 means the direction is
            // switched off.
            return dr != 0;
        }

        /// <summary>
        /// Quadrant counterpart of MaskDirection. Code -1 becomes qrMask.ROne, and so on up to -4
        /// for RFour. It returns whether the new value is nonzero, while positive codes and 0
        /// return false with qr untouched.
        /// </summary>
        public bool MaskQuadrant(QuadrantMask qrMask, ref int qr)
        {
            switch (qr)
            {
                case -1:
                {
                    qr = qrMask.ROne;
                    break;
                }
                case -2:
                {
                    qr = qrMask.RTwo;
                    break;
                }
                case -3:
                {
                    qr = qrMask.RThree;
                    break;
                }
                case -4:
                {
                    qr = qrMask.RFour;
                    break;
                }
                // Positive direction codes are rejected here, unlike MaskDirection, which lets
                // quadrant codes through.
                default:
                    return false;
            }

            return qr != 0;
        }
        
        /// <summary>
        /// Reverse of MaskDirection: finds which mask field equals dr and replaces dr with that
        /// field's code plus sourceTypeVal. For example, DrRPlus with sourceTypeVal 10 gives 13.
        /// Fields are checked in A+, A-, R+, R- order, so when two fields hold the same value the
        /// first wins. Returns false with dr unchanged if none match.
        /// </summary>
        public bool UnMaskDirection(DirectionMask drMask, int sourceTypeVal, ref int dr)
        {
            if (drMask.DrAPlus == dr) { dr = 1 + sourceTypeVal; return true; }
            else if (drMask.DrAMinus == dr) { dr = 2 + sourceTypeVal; return true; }
            else if (drMask.DrRPlus == dr) { dr = 3 + sourceTypeVal; return true; }
            else if (drMask.DrRMinus == dr) { dr = 4 + sourceTypeVal; return true; }
            return false;
        }

        /// <summary>
        /// Reverse of MaskQuadrant: ROne maps to -1 + sourceTypeVal, so with sourceTypeVal 10 it
        /// gives 9. Fields are checked in order and the first equal one wins.
        /// </summary>
        public bool UnMaskQuadrant(QuadrantMask qrMask, int sourceTypeVal, ref int qr)
        {
            if (qrMask.ROne == qr) { qr = -1 + sourceTypeVal; return true; }
            else if (qrMask.RTwo == qr) { qr = -2 + sourceTypeVal; return true; }
            else if (qrMask.RThree == qr) { qr = -3 + sourceTypeVal; return true; }
            else if (qrMask.RFour == qr) { qr = -4 + sourceTypeVal; return true; }
            return false;
        }

        /// <summary>
        /// Decides whether a code is in use for a fider. Quadrant codes (dr &lt;= 0) depend only on
        /// the quadrant mask. Direction codes also need the meter's drmeter bit: 0x01 for 1, 0x02
        /// for 2, 0x04 for 3 and 0x08 for 4.
        /// </summary>
        private bool IsDrQdUsed(int fiderId, DateTime date, DirectionMask drMask, QuadrantMask qrMask, int dr, ushort drMeter = 0)
		{
            int calculatedDr = dr;
            // Masking is done on a copy so the caller's dr stays the raw code for the bit test
            // below.
            bool isMaskedDr = dr > 0 ? (MaskDirection(drMask, ref calculatedDr)) : (MaskQuadrant(qrMask, ref calculatedDr));
			if (dr <= 0) return isMaskedDr;
            // A nonzero drMeter argument skips the database lookup. Otherwise the meter valid for
            // the fider on that date is found through the fgetidschet database function.
            int fdrm = drMeter > 0 ? drMeter :
                (int) dm.GetNumberNE("SELECT drmeter FROM t_schet WHERE idschet = {0}fgetidschet({1}, {2})", ARM.MainVar.FuncPrefix, fiderId, ARM.MainVar.StrToDateFormat(date.ToString(ARM.MainVar.cDT)));
            // Example: drmeter 5 has bits 0x01 and 0x04, so dr 3 passes if its mask field is
            // nonzero, while dr 2 fails.
            return (((fdrm & 0x01) != 0 && dr == 1) || ((fdrm & 0x02) != 0 && dr == 2) || ((fdrm & 0x04) != 0 && dr == 3) || ((fdrm & 0x08) != 0 && dr == 4)) && isMaskedDr;
		}

		/// <summary>
		/// Builds one record per fider and expected code for the day after date. It returns null
		/// when the task id is 0, and otherwise a list sorted by sortNum, FiderId and Dr. Values
		/// come from d_autoread, with zn columns rounded by the task's rounding settings. Codes are
		/// masked, so Dr in a result holds the mask value rather than the raw code.
		/// </summary>
		public List<fiders_AUTOREAD_info> GetFiderDataAUTOREAD(DateTime date, MailTaskRecord task, bool showEmptyDailyData, List<string> addParams = null, List<int> rCodes = null, bool isMax = false, int shiftDays = 0)
		{
			List<fiders_AUTOREAD_info> list = new List<fiders_AUTOREAD_info>();

			if (task.TaskId != 0)
			{
				dbManager.FiderInfo[] fidersInfoByTask = GetFidersInfoByTask(task.TaskId, date, false);
				// Expected codes in ascending order: quadrants -4..-1, then directions 1..4. The
				// merge below relies on this matching the query's ORDER BY dr.
				int[] drNormal = new int[] { -4, -3, -2, -1, 1, 2, 3, 4 };
				foreach (dbManager.FiderInfo fi in fidersInfoByTask)
				{
					string requestDate = MainVar.DateToDateFormat(date.AddDays(1));
					// Codes are stored shifted by the task's SourceType. With SourceType 10, the
					// filter is "6, 7, 8, 9, 11, 12, 13, 14", and the query subtracts 10 again so
					// dr comes back as -4..4.
					string drList = string.Join(", ", drNormal.Select(d => (d + task.SourceType).ToString()));
					// A null or empty rCodes list means no rcode filter.
					string rCodeFilter = (rCodes == null || rCodes.Count <= 0) ? string.Empty : string.Format(" AND a.rcode in ({0})", string.Join(", ", rCodes));
					// In max mode, the latest reading at or before the request date is used, but
					// only if it is no older than the request date minus shiftDays. Otherwise only
					// readings stamped exactly on the request date are used.
					string req = isMax
						? $@"
SELECT a.idfiders, mx.max_dt as dt, {requestDate} as request_dt, coalesce(a.zn1, -1) as zn1,
	coalesce(a.zn2, -1) as zn2, coalesce(a.zn3, -1) as zn3, coalesce(a.zn4, -1) as zn4, a.dr - {task.SourceType} as dr, s.serial, a.rcode
FROM (SELECT max(dt) as max_dt FROM d_autoread WHERE idfiders = {fi.FiderId} AND dt <= {requestDate}) mx, d_autoread a, t_schet s
WHERE a.idfiders = {fi.FiderId} AND mx.max_dt >= {MainVar.DateToDateFormat(date.AddDays(1).AddDays(-shiftDays))} AND a.dt = mx.max_dt AND s.idschet = {MainVar.FuncPrefix}fgetidschet(a.idfiders, a.dt) AND a.dr in ({drList}){rCodeFilter}
ORDER BY dr"
						: $@"
SELECT a.idfiders, a.dt, coalesce(a.zn1, -1) as zn1, coalesce(a.zn2, -1) as zn2, coalesce(a.zn3, -1) as zn3, coalesce(a.zn4, -1) as zn4, a.dr - {task.SourceType} as dr, s.serial, a.rcode
FROM d_autoread a, t_schet s
WHERE a.idfiders = {fi.FiderId} AND a.dt = {requestDate} AND s.idschet = {MainVar.FuncPrefix}fgetidschet(a.idfiders, a.dt) AND a.dr in ({drList}){rCodeFilter}
ORDER BY dr";
					// The NE query variant is used; its result is taken as a table whose rows are
					// read in dr order.
					List<DataRow> dataRows = dm.ExecQryNE(req).Rows.Cast<DataRow>().ToList<DataRow>();

					// Cursor into dataRows for a merge walk. It moves only when a row's dr equals
					// the current expected code, so expected codes with no row get DataAbsent.
					int dataRowNum = 0;
					// Calculated fiders expect only their own configured codes, so that list must
					// also be ascending for the merge to line up.
					foreach (int dataType in (
                        fi.FiderType == ARM.MainVar.FiderAccTypes.Calculated
                        ? fi.Drs
                        : drNormal.ToList<int>()))
					{
						fiders_AUTOREAD_info fiders_AUTOREAD_info = new fiders_AUTOREAD_info(-1)
						{
							FiderId = fi.CodeInMaket,
							FiderName = fi.FiderName,
							FidId = fi.FiderId,
							Dt = date.AddDays(1.0),
							SerialNumber = fi.Serial,
							SerialBilNumber = fi.SerialBil,
							EICcode = fi.EICcode,
							MeterTypeName = fi.MeterTypeName,
							Dr = dataType,
							sortNum = fi.sortNum,
							UseSufix = fi.UseSufix,
							Koef = fi.Koef
                        };
						// Once all rows are used, the remaining expected codes keep the record's
						// initial state with no values.
						if (dataRowNum < dataRows.Count)
						{
							DataRow dataRow = dataRows[dataRowNum];
							// On a match, zn1 decides the return code. A negative value, which is
							// what the query's coalesce gives for NULL, means DataAbsent.
							// Otherwise the record gets DataOk at 100 percent, and a DBNull field
							// gives DataError.
							if (Convert.ToInt32(dataRow["dr"].ToString()) == fiders_AUTOREAD_info.Dr)
							{
								if (dataRow["zn1"] as DBNull == null)
								{
									double num = double.Parse(dataRow["zn1"].ToString());
									if (num < 0.0)
									{
										fiders_AUTOREAD_info.DataIntegrity.DataPercentage = 0.0;
										fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataAbsent;
									}
									else
									{
										fiders_AUTOREAD_info.Zn1 = num;
										double pr1 = 0.0;
										RoundProcessing(task.RoundingType, task.RoundingPlace, ref pr1, ref fiders_AUTOREAD_info.Zn1);
										fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataOk;
										fiders_AUTOREAD_info.DataIntegrity.DataPercentage = 100.0;
									}
									fiders_AUTOREAD_info.RCode = Convert.ToInt32(dataRow["rcode"]);
								}
								else
								{
									fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataError;
								}
								if (dataRow["zn2"] as DBNull == null)
								{
									fiders_AUTOREAD_info.Zn2 = double.Parse(dataRow["zn2"].ToString());
									double pr = 0.0;
									RoundProcessing(task.RoundingType, task.RoundingPlace, ref pr, ref fiders_AUTOREAD_info.Zn2);
								}
								if (dataRow["zn3"] as DBNull == null)
								{
									fiders_AUTOREAD_info.Zn3 = double.Parse(dataRow["zn3"].ToString());
									double pr = 0.0;
									RoundProcessing(task.RoundingType, task.RoundingPlace, ref pr, ref fiders_AUTOREAD_info.Zn3);
								}
								if (dataRow["zn4"] as DBNull == null)
								{
									fiders_AUTOREAD_info.Zn4 = double.Parse(dataRow["zn4"].ToString());
									double pr = 0.0;
									RoundProcessing(task.RoundingType, task.RoundingPlace, ref pr, ref fiders_AUTOREAD_info.Zn4);
								}
								dataRowNum++;
							}
							else
							{
								fiders_AUTOREAD_info.DataIntegrity.DataPercentage = 0.0;
								fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataAbsent;
							}
							// This runs for whatever row sits at the cursor, matched or not, so an
							// unmatched code takes its extra parameters and date from the next
							// stored row.
							DateTime time = Convert.ToDateTime(dataRow["dt"]);
							fiders_AUTOREAD_info.AddParams = GetAddFiderParams(
								fi.Grouping.Keys,
								addParams,
								fi.Grouping.Where((KeyValuePair<string, int> g) => !NotGetGroupings.Contains(g.Key)).Select((KeyValuePair<string, int> g) => g.Value),
								time,
                                fi.Grouping.TryGetValue("POSTACH", out var postache) ? postache : 0,
                                0,
								0);

							// A timestamp of exactly midnight is reported as the previous day,
							// while any later time keeps its own day. For example, 00:00:00 shifts
							// back one day but 00:30:00 does not.
							MethodExtensions.Set(fiders_AUTOREAD_info.AddParams, "Dt", "Dt", time.AddDays(time.Hour + time.Minute + time.Second > 0 ? 0 : -1));
						}
						// Dictionary initializer entries use Add, so this throws if the fider's
						// grouping already holds "Dr", "body" or "EIC".
						fiders_AUTOREAD_info.Grouping = new Dictionary<string, int>(fi.Grouping) { { "Dr", fiders_AUTOREAD_info.Dr }, { "body", 0 }, { "EIC", fiders_AUTOREAD_info.EICcode.GetHashCode() } };
						// Only direction codes 1..4 get an energy type; quadrant codes do not.
						if (dataType >= 1 && dataType <= 4) fiders_AUTOREAD_info.Grouping.Add("EnergyType", (int)TemplateParser.GetEnergyType(dataType));
						if (fi.FiderType != ARM.MainVar.FiderAccTypes.Calculated || fi.Drs.Contains(fiders_AUTOREAD_info.Dr))
						{
							// The fider's own mask wins when any of its fields is nonzero;
							// otherwise the task-wide mask applies. The same rule holds for the
							// quadrant mask on the next line.
							DirectionMask drMask = new[] { fi.DrMask.DrAPlus, fi.DrMask.DrAMinus, fi.DrMask.DrRPlus, fi.DrMask.DrRMinus }.Any(d => d != 0) ? fi.DrMask : task.DrMask;
							QuadrantMask qrMask = new[] { fi.Quadrant.ROne, fi.Quadrant.RTwo, fi.Quadrant.RThree, fi.Quadrant.RFour }.Any(q => q != 0) ? fi.Quadrant : task.QuadrantMask;
							// Calculated fiders skip the meter check and direction masking, but
							// their quadrant codes still go through MaskQuadrant. A code whose
							// mask value is 0 is dropped from the result.
							if (fi.FiderType == ARM.MainVar.FiderAccTypes.Calculated ||
								IsDrQdUsed(fi.FiderId, date, drMask, qrMask, fiders_AUTOREAD_info.Dr, 0))
							{
								if (fiders_AUTOREAD_info.Dr > 0)
								{
									if (fi.FiderType == ARM.MainVar.FiderAccTypes.Calculated || MaskDirection(drMask, ref fiders_AUTOREAD_info.Dr))
										list.Add(fiders_AUTOREAD_info);
								}
								else if (MaskQuadrant(qrMask, ref fiders_AUTOREAD_info.Dr))
									list.Add(fiders_AUTOREAD_info);
							}
						}
					}
				}
				// Sorting here restores fider order, because records were gathered fider by fider
				// in the order returned by GetFidersInfoByTask.
				return list.OrderBy(a => a.sortNum).ThenBy(b => b.FiderId).ThenBy(c => c.Dr).ToList<fiders_AUTOREAD_info>();
			}
			// A task id of 0 yields null rather than an empty list, so callers must check for
			// null.
			return null;
        }

        // Создает новый объект, если необходимо или возвращает ссылку на существующий
        public static dbManager newInstance()
        {
            // The shared instance is created on the first call and returned unchanged afterwards.
            if (instance == null)
            {
                instance = new dbManager();
            }
            return instance;
        }
        /// <summary>
        /// Timestamp of the transport's last successful transfer. The NE variant is used, and its
        /// result on a missing row is whatever GetDateTimeNE returns.
        /// </summary>
        public DateTime GetTransportLastSuccessTransfer(int transportId)
        {
            return dm.GetDateTimeNE("SELECT lastsuccesstransfer FROM ms_transport WHERE idtransport = {0}", transportId);
        }
        /// <summary>
        /// Writes through MainVar's date-time formatting so the literal matches the database type
        /// in use.
        /// </summary>
        public void SetTransportLastSuccessTransfer(int transportId, DateTime lastSuccessTransfer)
        {
            dm.ExecCommandNE("UPDATE ms_transport SET lastsuccesstransfer = {0} WHERE idtransport = {1}", MainVar.DateToDateTimeFormat(lastSuccessTransfer), transportId);
        }

        public DateTime GetTransportLastWrongTransfer(int transportId)
        {
            return dm.GetDateTimeNE("SELECT lastwrongtransfer FROM ms_transport WHERE idtransport = {0}", transportId);
        }

        public void SetTransportLastWrongTransfer(int transportId, DateTime lastWrongTransfer)
        {
            dm.ExecCommandNE("UPDATE ms_transport SET lastwrongtransfer = {0} WHERE idtransport = {1}", MainVar.DateToDateTimeFormat(lastWrongTransfer), transportId);
        }

        public DateTime GetTaskLastSuccessTransfer(int taskId)
        {
            return dm.GetDateTimeNE("SELECT lastsuccesstransfer FROM ms_tasks WHERE idtask = {0}", taskId);
        }

        public void SetTaskLastSuccessTransfer(int taskId, DateTime lastSuccessTransfer)
        {
            dm.ExecCommandNE("UPDATE ms_tasks SET lastsuccesstransfer = {0} WHERE idtask = {1}", MainVar.DateToDateTimeFormat(lastSuccessTransfer), taskId);
        }

		/// <summary>
		/// Archives one transfer. It may copy the source file into logDir\Arc, builds a result text
		/// of at most 50 characters, and inserts an ms_archive row keyed by sessionId. It returns
		/// false if that key already exists or the insert fails. archFileName receives the archive
		/// copy's path, an empty string when no copy was made, or filePath when the file was not
		/// processed.
		/// </summary>
		public bool SaveToArchive(int taskId,
			int maketType,
			int sessionId,
			string filePath, 
            DateTime dtData,
			bool isManual,
			SMaketProcessingResult maketResult,
			bool isTransportOK,
			out string archFileName,
			TransferDirections direction,
			bool saveMaketToArchive)
		{

			// Archive copies go to an "Arc" folder under the log directory.
			string archivePath = System.IO.Path.Combine(ARM.Config.Instance.logDir, "Arc");

			int transportId = ARM.Program.dbManager.GetTransportByTaskId(taskId);

			// If the file is missing or maketType is 11, this path is stored unchanged and
			// fileBody stays empty.
			archFileName = filePath;
			string fileBody = string.Empty;

			// Перемещение файла в архив
			if (System.IO.File.Exists(filePath) && maketType != 11)
			{
				// The file is read as code page 1251. A read failure is logged and leaves fileBody
				// empty.
				try
				{
					using (System.IO.FileStream fs = System.IO.File.OpenRead(filePath))
					using (System.IO.StreamReader sr = new System.IO.StreamReader(fs, Encoding.GetEncoding(1251)))
					{
						fileBody = sr.ReadToEnd();
					}
				}
				catch (Exception ex)
				{
					WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, ARM.Properties.CommonResource.errReadFile, filePath, ex.Message);
				}

				// Copy name is the file name plus a yyMMddHHmmss suffix from the current time, for
				// example "a.txt.251231235959".
				archFileName = System.IO.Path.Combine(archivePath, System.IO.Path.GetFileName(filePath) + "." + DateTime.Now.ToString("yyMMddHHmmss"));

				// перемещение файла
				try
				{
					if (!System.IO.Directory.Exists(archivePath)) System.IO.Directory.CreateDirectory(archivePath);

					// A body with control characters other than tab, CR or LF is kept only as a
					// file copy, and the database gets an error text instead. The source file is
					// copied, not moved, so it stays in place.
					if (fileBody.Any(ch => ch < 32 && ch != '\t' && ch != '\n' && ch != '\r'))
					{
						System.IO.File.Copy(filePath, archFileName);
						fileBody = ARM.Properties.CommonResource.errFormatFile;
					}
					else
					{
						// Plain text bodies go into the database, so no copy is made and no file
						// link is stored.
						archFileName = string.Empty;
					}
				}
				catch (Exception ex)
				{
					WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, ARM.Properties.CommonResource.errMoveFile, filePath, archFileName, ex.Message);

					// If the first copy fails, up to 39 further names are tried. Each uses the
					// source's creation time plus 1, 2, … seconds, and the loop stops at the first
					// successful copy.
					int fileUniqueId = 1;
					do
					{
						archFileName = System.IO.Path.Combine(archivePath, System.IO.Path.GetFileName(filePath) + "." + System.IO.File.GetCreationTime(filePath).AddSeconds(fileUniqueId).ToString("yyMMddHHmmss"));
						WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, ARM.Properties.CommonResource.logMoveFile, filePath, archFileName);
						try
						{
							System.IO.File.Copy(filePath, archFileName);
							break;
						}
						catch (Exception exs)
						{
							WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, ARM.Properties.CommonResource.errMoveFile2, filePath, archFileName, exs.Message);
						}
						fileUniqueId++;
					} while (fileUniqueId < 40);
				}
			}
			// Result text is the serialized processing result followed by the transport verdict.
			string verdict = $@"{SMaketProcessingResult.Serialize(maketResult)} {ARM.Properties.CommonResource.colTrans} :{(isTransportOK ? "Ok" : ARM.Properties.CommonResource.cError)}";

			// Cut to 50 characters, which is the length the result column is given here.
			if (verdict.Length > 50)
			{
				verdict = verdict.Substring(0, 50);
			}

			//проверка - нет ли уже такой записи
			DataTable tabArc = dm.ExecQryNE("SELECT * FROM ms_archive WHERE idarc = {0}", sessionId);


			// An existing row with this session id is not overwritten. Both the new and the stored
			// values are logged and the method returns false.
			if (tabArc.Rows.Count > 0)
			{
				WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, ARM.Properties.CommonResource.errArcRecAdd, sessionId);
				string warn = "\t{0}: {1}, {2}, {3}, '{4}', {5}, {6}, '{7}'{8}";
				WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, warn, ARM.Properties.CommonResource.logAddRec, sessionId, DateTime.Now, taskId, archFileName, dtData, isManual ? 1 : 0, verdict, string.Empty);
				DataRow r = tabArc.Rows[0];
				WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, warn, ARM.Properties.CommonResource.logExistRec, r["idarc"], r["dt"], r["idtask"], r["filelink"], r["dtdata"], r["ismanual"], r["result"], ", " + r["isdel"]);

				return false;
			}

			// On MS databases a body longer than 8000 characters is cut to its first 7999.
			if (Config.Instance.DB_TYPE == "MS" && fileBody.Length > 8000)
			{
				fileBody = fileBody.Substring(0, 7999);
            }

			// When the caller does not force saving, the per-direction settings can replace the
			// body with a fixed notice. The row is still written.
			if (!saveMaketToArchive)
            {
                if (direction == TransferDirections.SENDING && !ARM.MainVar.SaveSendingMaketToBase ||
                    direction == TransferDirections.RECEIVING && !ARM.MainVar.SaveReceivingMaketToBase)
                {
                    fileBody = "Save is disabled in settings!";
                }
			}

			// Формирование строки запроса
			bool isOk = false;
			// Any exception from the insert or the follow-up request is logged, and the method
			// returns false.
			try
			{
                isOk = dm.ExecCommandNE("INSERT INTO ms_archive (idarc, dt, idtask, filelink, dtdata, ismanual, result, maketbody, transportref) values ({0}, {1}, {2}, '{3}', {4}, {5}, '{6}', '{7}', {8})"
                    , sessionId
                    , MainVar.DateToDateTimeFormat(DateTime.Now)
                    , taskId,
                    EscapeSqlLiteral(ARM.Config.Instance.DB_TYPE == "PG" ? archFileName.Replace("\\", "\\\\") : archFileName)
                    , MainVar.DateToDateFormat(dtData)
                    ,isManual ? 1 : 0
                    ,EscapeSqlLiteral(verdict)
                    ,fileBody.Contains("'") ? fileBody.Replace("'", "''") : fileBody
                    ,transportId);
				// The result's own archive request runs only after a successful insert and when
				// IsUseMsArchiveData allows it. Its failure is logged but does not change the
				// return value.
				if (isOk && !string.IsNullOrEmpty(maketResult.DataArchiveRequest) && IsUseMsArchiveData() && !dm.ExecCommand(maketResult.DataArchiveRequest))
					WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, $"{ARM.Properties.CommonResource.errArcRecSave} {maketResult.DataArchiveRequest}");
			}
			catch (Exception ex)
			{
                WWErrors.ToConsole((int)ConsoleMsgType.MailError, transportId, $"{ARM.Properties.CommonResource.logArcRecSave} {ex}");
			}

			return isOk;
		}


        /// <summary>
        /// Saves the mailer state for this sector. The state holds the date and result of the
        /// newest undeleted archive row of the sector's tasks, plus the autosend and autostart
        /// flags, stamped with the database time.
        /// </summary>
        public void SaveCurrentStatus()
        {
            int sector = Config.Instance.MailerSector;
            // The newest row is the one with the highest idarc, not the latest dt.
            dmStatusExecQry(dbSet, "LastArchiveRow", "SELECT dt, result FROM ms_archive\r\nWHERE idarc = (SELECT max(idarc) FROM ms_archive WHERE isdel = 0 AND idtask in (SELECT idtask FROM ms_tasks WHERE idtransport in (SELECT idtransport FROM ms_transport WHERE idsector = {0})))", sector);
            var lastArchiveRows = dbSet.Tables["LastArchiveRow"].Rows;
            CMailerState state = new CMailerState();

            if (lastArchiveRows.Count != 0)
            {
                state.SetTaskResult((lastArchiveRows[0]["dt"] as DateTime?).Value.ToString(MainVar.cDTime), lastArchiveRows[0]["result"].ToString());
            }
            state.SetAutosend(Program.IsPressedBt_StartAuto);
            state.SetAutostart(Config.Instance.autoStart);

            // Sector 1 uses the bare key "MAILERSTATE"; sector 3, for example, uses
            // "MAILERSTATE3".
            MainVar.SaveState("MAILERSTATE" + (sector == 1 ? string.Empty : sector.ToString()), state.Get(dmStatus.GetDBDateTime()), "");
        }

        public bool DelFromArchiveByTaskId(int taskId)
        {
            WWErrors.ToConsole((int)ConsoleMsgType.MailDebug, Program.dbManager.GetTransportByTaskId(taskId), ARM.Properties.CommonResource.logDelArcRecTask, taskId);
            return dm.ExecCommand("DELETE FROM ms_archive WHERE idtask = {0}", taskId);
        }

        /// <summary>
        /// Removes only rows already marked deleted (isdel 1 or more). Other rows stay.
        /// </summary>
        public bool ClearArchive()
        {
            WWErrors.ToConsole((int)ConsoleMsgType.MailDebug, 0, ARM.Properties.CommonResource.logArcClear);
            return dm.ExecCommand("DELETE FROM ms_archive WHERE isdel >= 1");
        }

        /// <summary>
        /// Physically removes one archive row whatever its isdel mark.
        /// </summary>
        public bool DelFromArchiveReally(int archId)
        {

            WWErrors.ToConsole((int)ConsoleMsgType.MailDebug, 0, ARM.Properties.CommonResource.logDelArcRec+"(really)", archId);
            return dm.ExecCommand("DELETE FROM ms_archive WHERE idarc = {0}", archId);
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Placeholders in sql are filled with string.Format, and the command is given a 120-second
        /// timeout. The caller owns the open reader and must dispose it. Any failure to execute
        /// returns null instead of throwing.
        /// </summary>
        public IDataReader GetTable(string sql, params string[] param)
        {
            IDbCommand command = ARM.DM.getNewDbCommand(string.Format(sql, param), dm.DBCon);
            command.CommandTimeout = 120;
            try
            {
                return command.ExecuteReader();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Stores the chosen direction code only on the task's fider entries, those with
        /// subelement_type 'F'.
        /// </summary>
        public bool SetSelectedDirection(int taskId, int fiderId, int dr)
        {
            string sqlExp = $@"UPDATE ms_mailfiders SET direction = {dr} WHERE idtask = {taskId} AND subelement_type = 'F' AND subelement_id = {fiderId}";
            return dm.ExecCommand(sqlExp);
        }

        /// <summary>
        /// Percent of readings received, with the expected count adjusted on clock-change days. The
        /// return code is then derived from that percentage.
        /// </summary>
        public SMaketProcessingResult DataIntegrutyCheck(int awaitingDataLength, int realDataLength, DateTime date)
        {
            ARM.UI.EDayLightSavingType checkDayLight = ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime);
            int awaitingPeriod = awaitingDataLength;
            SMaketProcessingResult result = new SMaketProcessingResult(0);
            // A day with 24 expected readings loses or gains 1 on a clock change; any other length
            // loses or gains 2. For example, 48 becomes 46 on the winter-to-summer day.
            bool isFullDay = (awaitingDataLength == 24);
            switch (checkDayLight) 
            {
                case ARM.UI.EDayLightSavingType.WinterToSummer:
                    awaitingPeriod = awaitingDataLength + (isFullDay ? -1 : -2);
                    break;
                case ARM.UI.EDayLightSavingType.SummerToWinter:
                    awaitingPeriod = awaitingDataLength + (isFullDay ? 1 : 2);
                    break;
            }
            // Example: 23 readings against an adjusted 23 give 100. The division is in double, so
            // an expected count of 0 yields infinity or NaN rather than an exception.
            result.DataPercentage = ((double)realDataLength / awaitingPeriod) * 100.0;
            result.ReturnCodeParse();

            return result;
        }

        /// <summary>
        /// Averages the percentages of all parts. An empty array returns the freshly constructed
        /// result.
        /// </summary>
        public SMaketProcessingResult MPRConsolidation(SMaketProcessingResult[] dataPercentage)
        {
            SMaketProcessingResult res = new SMaketProcessingResult(0);
            if (dataPercentage.Length > 0)
            {
                res.DataPercentage = dataPercentage.Sum(p => p.DataPercentage);
                res.DataPercentage /= dataPercentage.Length;
                // Any part with DataError makes the whole DataError. Otherwise an average of 0
                // gives DataAbsent, 100 gives DataOk, and anything else gives DataPartial. For
                // example, parts at 100 and 50 average 75, so the result is DataPartial.
                res.ReturnCode = dataPercentage.Any(p => p.ReturnCode == eMaketReturnCode.DataError) ? eMaketReturnCode.DataError :
                    (res.DataPercentage == 0.0 ? eMaketReturnCode.DataAbsent :
                    (res.DataPercentage == 100.0 ? eMaketReturnCode.DataOk : eMaketReturnCode.DataPartial));
            }
            return res;
        }

        #endregion
    }
}

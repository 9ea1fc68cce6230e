/*
 * Holds a bit-flag enum of transport options and small helper classes whose fields carry shared
 * state into the predicates and mappers used when measurement values and events are read from
 * database rows. TaskScope turns rows into ValueRow tuples and sorts them into regular or hour-25
 * values. DrScope narrows them to one fider and dr. ValueScope writes results into a FiderGrInfo,
 * reaching the task's dataKoef through drScope.fiderScope.owner, so that chain must be filled in
 * before SetValue runs. EventScope builds event records from rows against its fiders array.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ARM;
using ARM.UI;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.SqlServer.Server;
using Npgsql;
using Oracle.DataAccess.Client;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Common
{
    internal partial class dbManager
    {
		#region enums
        /// <summary>
        /// Each option is a distinct power of two so several can be OR-ed into one int; for example
        /// 1|8|16 = 25 turns on reporting, a shared mail password and SMTP SSL together.
        /// </summary>
        private enum TransportCombineMasks
        {
            email_enable = 1, //добавить эту точку в отчетность
            uppd_enable = 2, //добавить эту точку в графики с УПП источников
            savefile_enable = 4, //сохранять точку в файл
            email_pop3_smtp_same_password = 8, //один пароль для почты и сервера
            email_smtp_ssl = 16, //надо ли conn.SmtpIsSSL
            email_proxy_enable = 32, //надо ли использовать почту через прокси
            email_inbody = 64,//отсылать как тело
            continuously = 128,
            email_pop3_ssl = 256, //надо ли conn.PopIsSSL
            email_old_sending_type = 512, //использовать старый скрипт отправки почты или нет
            email_UUEncode = 1024, //использовать UUEncode или же System.Net.Mail для отправки
            send_permanently = 2048, //отсылать файлы и на новые макеты
            webapi_enabled = 4096, //использовать WebAPI scripts for measurements exchanging
            email_del_afteread = 8192, //для POP3 - удалить письма после прочтения
            garpok_enabled = 16384, //использовать GarPok для ПЮТИТа
            datahub_enable = 32768//добавить эту точку в графики Datahub
        }
		#endregion enums

		#region privates

		private sealed partial class TaskScope
		{
			public TaskScope()
			{
			}

			internal string AddSourceType(int d)
			{
				// Adds d to the task's SourceType and returns the sum as text; d = 100 with
				// SourceType 3 gives "103".
				return (d + this.task.SourceType).ToString();
			}

			internal ValueRow<int, int, double?, int, int, bool> ReadValueRow(DataRow r)
			{
				int fiderId = Convert.ToInt32(r["idfiders"]);
				int ind = Convert.ToInt32(r["ind"]);
				double? val;
				// Null and DBNull both become a null val, so a missing reading stays distinct from
				// a real zero.
				if (r["val"] == null || r["val"] is DBNull)
				{
					val = null;
				}
				else
				{
					val = Convert.ToDouble(r["val"]);
				}
				// Because && short-circuits, the h25 column is read only when this scope has h25
				// enabled; otherwise IsH25 is false for every row.
				return new ValueRow<int, int, double?, int, int, bool>(fiderId, ind, val, Convert.ToInt32(r["rcode"]), Convert.ToInt32(r["dr"]), this.h25 && Convert.ToInt32(r["h25"]) == 1);
			}

			/// <summary>
			/// A regular value is not hour-25, has an index from 1 to maxInd inclusive and is
			/// non-null; with maxInd 24, indexes 0 and 25 are rejected.
			/// </summary>
			internal bool IsRegularValue(ValueRow<int, int, double?, int, int, bool> e)
			{
				if (!e.IsH25)
				{
					if (e.Ind > 0 && e.Ind <= this.maxInd)
					{
						return e.Val.HasValue;
					}
				}
				return false;
			}

			/// <summary>
			/// Requires both the scope's h25 setting and the row's flag, plus a non-null value.
			/// </summary>
			internal bool IsH25Value(ValueRow<int, int, double?, int, int, bool> e)
			{
				if (this.h25)
				{
					if (e.IsH25)
					{
						return e.Val.HasValue;
					}
				}
				return false;
			}

			/// <summary>
			/// Keeps a grouping only when its key is absent from the manager's NotGetGroupings.
			/// </summary>
			internal bool IsGroupingAllowed(KeyValuePair<string, int> g)
			{
				return !this.manager.NotGetGroupings.Contains(g.Key);
			}

			/// <summary>
			/// Moves index i by the daylight-saving shift computed for this scope's integration.
			/// </summary>
			internal int ShiftCell(int i)
			{
				return i + DayLightSavingTime.GetWTSShiftCell(this.integration);
			}
		}

		private sealed class FiderScope
        {
            public FiderInfo fider;

			public dbManager.TaskScope owner;

			public FiderScope()
			{
			}
			
		}

		private sealed class DrScope
		{
			public int dr;

			public dbManager.FiderScope fiderScope;

			public DrScope()
			{
			}
	
			internal bool MatchesFiderAndDr(ValueRow<int, int, double?, int, int, bool> e)
			{
				return e.FiderId == this.fiderScope.fider.FiderId && e.Dr == this.dr;
			}

		}

		private sealed class ValueScope
		{
			public FiderGrInfo newVal;

			public dbManager.DrScope drScope;

			public ValueScope()
			{
			}

			/// <summary>
			/// Val holds the reading scaled by the task's dataKoef while RealVal keeps it raw; val
			/// 2.5 with dataKoef 1000 stores 2500 and 2.5. index must lie inside newVal.Val.
			/// </summary>
			internal void SetValue(int index, double val, int rCode)
			{
				this.newVal.Val[index].Val = val * this.drScope.fiderScope.owner.dataKoef;
				this.newVal.Val[index].RealVal = val;
				this.newVal.Val[index].DataPresent = true;
				this.newVal.Val[index].RCode = rCode;
			}

			/// <summary>
			/// Flags slot i as present without touching its value or code.
			/// </summary>
			internal void MarkPresent(int i)
			{
				this.newVal.Val[i].DataPresent = true;
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct DateScope
		{
			public DateTime date;
		}

		private sealed class EventScope
		{
			public string query;

			public FiderInfo[] fiders;

			public MailTaskRecord task;

			public DateTime date;

			public dbManager owner;

			public List<string> addParams;

			public EventScope()
			{
			}

			/// <summary>
			/// Runs the same query once per call, with the fider id as its only parameter.
			/// </summary>
			internal void ExecForFider(FiderInfo f)
			{
				dbManager.dm.ExecCommandNE(this.query, new object[]
				{
					f.FiderId
				});
			}

			internal FiderGrInfo BuildEventInfo(int fiderId, int idSob, int tpSob = 0, int info1 = 0, int duration = 0, string descr = "")
			{
				// fiderId must be present in fiders; with no match fider is null and reading its
				// members throws NullReferenceException.
				FiderInfo fider = this.fiders.FirstOrDefault((FiderInfo f) => f.FiderId == fiderId);
				FiderGrInfo fiderGrInfo = new FiderGrInfo(0, 50)
				{
					CodeInMaket = fider.CodeInMaket,
					Dr = idSob,
					EICCode = fider.EICcode,
					FiderName = fider.FiderName,
					FiderType = fider.FiderType,
					FiderTypeCalc = fider.FiderTypeCalc,
					FiderId = fider.FiderId,
					Object = this.task.ObjectId,
					SerialNumber = fider.Serial,
					SerialBilNumber = fider.SerialBil,
					SortNum = fider.sortNum,
					Koef = fider.Koef,
					DataIntegrity = new SMaketProcessingResult
					{
						DataPercentage = ((idSob == int.MinValue) ? 0 : 100),
						ReturnCode = eMaketReturnCode.DataOk
					}
				};
				// int.MinValue for idSob means no event: DataPercentage is 0 and Val keeps what
				// the constructor set.
				if (idSob != int.MinValue)
				{
					// Slot 0 holds the event (type in RCode, info1 in Val, duration in RealVal,
					// text in StrVal); slots 1 to 3 carry in RCode the counts of all, commercial
					// and technical fiders, e.g. 5, 3, 2.
					fiderGrInfo.Val = new SVal[]
					{
						new SVal
						{
							DataPresent = true,
							RCode = tpSob,
							Val = info1,
							RealVal = duration,
							StrVal = descr
						},
						new SVal
						{
							RCode = this.fiders.Count<FiderInfo>()
						},
						new SVal
						{
							RCode = this.fiders.Count((FiderInfo f) => f.FiderType == MainVar.FiderAccTypes.Commercial)
						},
						new SVal
						{
							RCode = this.fiders.Count((FiderInfo f) => f.FiderType == MainVar.FiderAccTypes.Technical)
						}
					};
				}
				// The initializer calls Add, so if the fider's own Grouping already has any of
				// these five keys an ArgumentException is thrown.
				fiderGrInfo.Grouping = new Dictionary<string, int>(fider.Grouping)
				{
					{
						"Dr",
						fiderGrInfo.Dr
					},
					{
						"body",
						0
					},
					{
						"Dt",
						this.date.GetHashCode()
					},
					{
						"EIC",
						fiderGrInfo.EICCode.GetHashCode()
					},
					{
						"FiderType",
						(int)fiderGrInfo.FiderType
					}
				};
				int postach;
				// Passes only grouping values whose keys are not in NotGetGroupings, and the
				// POSTACH grouping or 0 when the fider has none.
				fiderGrInfo.AddParams = this.owner.GetAddFiderParams(fider.Grouping.Keys, this.addParams, from g in fiderGrInfo.Grouping
				where !this.owner.NotGetGroupings.Contains(g.Key)
				select g.Value, this.date, fider.Grouping.TryGetValue("POSTACH", out postach) ? postach : 0, 0, 0);
				return fiderGrInfo;
			}

			internal bool IsGroupingAllowed(KeyValuePair<string, int> g)
			{
				return !this.owner.NotGetGroupings.Contains(g.Key);
			}

			internal FiderGrInfo ReadEventRow(DataRow r)
			{
				// Every numeric column is converted with Convert.ToInt32, so a DBNull in any of
				// them throws.
				return this.BuildEventInfo(Convert.ToInt32(r["idfiders"]), Convert.ToInt32(r["idsob"]), Convert.ToInt32(r["tpsob"]), Convert.ToInt32(r["info1"]), Convert.ToInt32(r["duration"]), r["descr"].ToString());
			}
		}

		private sealed class FiderIdScope
		{
			public int fiderId;

			public FiderIdScope()
			{
			}

			internal bool MatchesFider(FiderInfo f)
			{
				return f.FiderId == this.fiderId;
			}

		}

		#endregion privates

	}
}

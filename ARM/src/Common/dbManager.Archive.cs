/*
 * Maps stored direction and quadrant codes to and from the output codes held in direction and
 * quadrant masks, builds per-feeder autoread readings for a mail task, and keeps the ms_archive
 * table and the transfer timestamps of transports and tasks. Direction codes are 1 to 4 and
 * quadrant codes are -1 to -4. In the database they are shifted by the task's source type, and
 * GetFiderDataAUTOREAD removes that shift in SQL before IsDrQdUsed, MaskDirection and MaskQuadrant
 * decide which codes are reported and under which output code. SaveToArchive reads a maket file,
 * keeps a timestamped copy of it only when its text has control characters, and inserts one
 * archive row per session id. SQL runs through the shared static dm object, and SaveCurrentStatus
 * also uses dbSet and dmStatus.
 */
namespace Common
{
	using ARM;
	using ARM.Properties;
	using ARM.UI;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Text;
	internal partial class dbManager
	{
		/// <summary>
		/// Replaces a direction code 1 to 4 with the matching field of the mask and returns true
		/// only when that field is nonzero, so a zero field turns the direction off. Quadrant codes
		/// -1 to -4 pass unchanged with true, and any other value, including 0, returns false.
		/// Example: dr 3 with DrRPlus 7 becomes 7 and returns true.
		/// </summary>
		public bool MaskDirection(DirectionMask drMask, ref int dr)
		{
			switch (dr)
			{
				case 1:
					dr = drMask.DrAPlus;
					break;
				case 2:
					dr = drMask.DrAMinus;
					break;
				case 3:
					dr = drMask.DrRPlus;
					break;
				case 4:
					dr = drMask.DrRMinus;
					break;
				case -4:
				case -3:
				case -2:
				case -1:
					return true;
				default:
					return false;
			}
			return dr != 0;
		}
		/// <summary>
		/// Same mapping for quadrants: -1 to -4 take ROne to RFour and succeed only when that field
		/// is nonzero. Every other value, positive codes included, returns false and is left
		/// unchanged.
		/// </summary>
		public bool MaskQuadrant(QuadrantMask qrMask, ref int qr)
		{
			switch (qr)
			{
				case -1:
					qr = qrMask.ROne;
					break;
				case -2:
					qr = qrMask.RTwo;
					break;
				case -3:
					qr = qrMask.RThree;
					break;
				case -4:
					qr = qrMask.RFour;
					break;
				default:
					return false;
			}
			return qr != 0;
		}
		/// <summary>
		/// Reverse of MaskDirection: finds the mask field equal to dr, checked in the order A+, A-,
		/// R+, R-, and turns it back into its code plus sourceTypeVal. The first match wins when
		/// fields share a value. Example: DrAMinus 5, sourceTypeVal 10, dr 5 gives 12. With no
		/// match dr is left as it was and false is returned.
		/// </summary>
		public bool UnMaskDirection(DirectionMask drMask, int sourceTypeVal, ref int dr)
		{
			if (drMask.DrAPlus == dr)
			{
				dr = 1 + sourceTypeVal;
				return true;
			}
			if (drMask.DrAMinus == dr)
			{
				dr = 2 + sourceTypeVal;
				return true;
			}
			if (drMask.DrRPlus == dr)
			{
				dr = 3 + sourceTypeVal;
				return true;
			}
			if (drMask.DrRMinus == dr)
			{
				dr = 4 + sourceTypeVal;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Reverse of MaskQuadrant, checked from ROne to RFour, giving the negative code plus
		/// sourceTypeVal. Example: RTwo 7, sourceTypeVal 10, qr 7 gives 8.
		/// </summary>
		public bool UnMaskQuadrant(QuadrantMask qrMask, int sourceTypeVal, ref int qr)
		{
			if (qrMask.ROne == qr)
			{
				qr = -1 + sourceTypeVal;
				return true;
			}
			if (qrMask.RTwo == qr)
			{
				qr = -2 + sourceTypeVal;
				return true;
			}
			if (qrMask.RThree == qr)
			{
				qr = -3 + sourceTypeVal;
				return true;
			}
			if (qrMask.RFour == qr)
			{
				qr = -4 + sourceTypeVal;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Tells whether a code may be reported for the feeder. Quadrant codes (0 or below) depend
		/// only on the quadrant mask. Direction codes must also pass the direction mask and be
		/// enabled in the meter's direction bits.
		/// </summary>
		private bool IsDrQdUsed(int fiderId, DateTime date, DirectionMask drMask, QuadrantMask qrMask, int dr, ushort drMeter = 0)
		{
			// The masked value is discarded; only the result flag is used.
			int maskedDr = dr;
			bool maskAllows = (dr > 0) ? this.MaskDirection(drMask, ref maskedDr) : this.MaskQuadrant(qrMask, ref maskedDr);
			if (dr <= 0)
			{
				return maskAllows;
			}
			int meterDrBits;
			// A nonzero drMeter skips the database lookup of the drmeter column for the meter
			// active on the feeder at that date.
			if (drMeter > 0)
			{
				meterDrBits = (int)drMeter;
			}
			else
			{
				meterDrBits = dbManager.dm.GetNumberNE("SELECT drmeter FROM t_schet WHERE idschet = {0}fgetidschet({1}, {2})", new object[]
				{
					MainVar.FuncPrefix,
					fiderId,
					MainVar.StrToDateFormat(date.ToString(MainVar.cDT))
				});
			}
			// Bits 1, 2, 4 and 8 enable codes 1, 2, 3 and 4. Example: drmeter 5 enables codes 1
			// and 3, so dr 2 gives false whatever the mask says. Codes above 4 always give false.
			return ((((meterDrBits & 1) != 0 && dr == 1) || ((meterDrBits & 2) != 0 && dr == 2) || ((meterDrBits & 4) != 0 && dr == 3) || ((meterDrBits & 8) != 0 && dr == 4)) & maskAllows);
		}
		/// <summary>
		/// Returns null when the task id is 0. Otherwise, for each feeder of the task, reads its
		/// autoread rows for the day after date and makes one record per code, filled from a
		/// matching row or marked DataAbsent. It then keeps only the codes the masks and meter
		/// allow, sorted by sortNum, feeder code in maket, then Dr.
		/// </summary>
		public List<fiders_AUTOREAD_info> GetFiderDataAUTOREAD(DateTime date, MailTaskRecord task, bool showEmptyDailyData, List<string> addParams = null, List<int> rCodes = null, bool isMax = false, int shiftDays = 0)
		{
			List<fiders_AUTOREAD_info> list = new List<fiders_AUTOREAD_info>();
			if (task.TaskId != 0)
			{
				dbManager.FiderInfo[] fidersInfoByTask = this.GetFidersInfoByTask(task.TaskId, date, false);
				// All eight codes in ascending order; this must match the query's ORDER BY dr for
				// the row merge below.
				int[] ds = new int[]
				{
					-4,
					-3,
					-2,
					-1,
					1,
					2,
					3,
					4
				};
				dbManager.FiderInfo[] array = fidersInfoByTask;
				for (int i = 0; i < array.Length; i++)
				{
					dbManager.FiderInfo di = array[i];
					// Rows are stored with dr shifted by task.SourceType, so the IN list adds it
					// and the select subtracts it. Example: SourceType 10 gives IN (6, 7, 8, 9,
					// 11, 12, 13, 14), and a stored 11 comes back as 1. The plain query takes rows
					// at exactly date plus one day. With isMax it takes the latest dt not after
					// that moment and not earlier than that moment minus shiftDays, and returns
					// the requested moment as request_dt. A non-empty rCodes adds an rcode filter.
					string cmdText = string.Format(isMax ? "\r\nSELECT a.idfiders, mx.max_dt as dt, {0} as request_dt, coalesce(a.zn1, -1) as zn1,\r\n\tcoalesce(a.zn2, -1) as zn2, coalesce(a.zn3, -1) as zn3, coalesce(a.zn4, -1) as zn4, a.dr - {1} as dr, s.serial, a.rcode\r\nFROM (SELECT max(dt) as max_dt FROM d_autoread WHERE idfiders = {2} AND dt <= {0}) mx, d_autoread a, t_schet s\r\nWHERE a.idfiders = {2} AND mx.max_dt >= {3} AND a.dt = mx.max_dt AND s.idschet = {4}fgetidschet(a.idfiders, a.dt) AND a.dr in ({5}){6}\r\nORDER BY dr" : "\r\nSELECT a.idfiders, a.dt, coalesce(a.zn1, -1) as zn1, coalesce(a.zn2, -1) as zn2, coalesce(a.zn3, -1) as zn3, coalesce(a.zn4, -1) as zn4, a.dr - {1} as dr, s.serial, a.rcode\r\nFROM d_autoread a, t_schet s\r\nWHERE a.idfiders = {2} AND a.dt = {0} AND s.idschet = {4}fgetidschet(a.idfiders, a.dt) AND a.dr in ({5}){6}\r\nORDER BY dr", MainVar.DateToDateFormat(date.AddDays(1.0)), task.SourceType, di.FiderId, MainVar.DateToDateFormat(date.AddDays(1.0).AddDays((double)(-(double)shiftDays))), MainVar.FuncPrefix, string.Join(", ", from d in ds
					select(d + task.SourceType).ToString()), (rCodes == null || rCodes.Count == 0) ? string.Empty : string.Format(" AND a.rcode in ({0})", string.Join(", ", rCodes)));
					List<DataRow> readingRows = dbManager.dm.ExecQryNE(cmdText, new object[0]).Rows.Cast<DataRow>().ToList<DataRow>();
					// rowIndex is a cursor into the sorted rows. It moves forward only when a row's dr
					// matches the current code, which makes this a merge of two ascending lists.
					int rowIndex = 0;
					// Calculated feeders produce records only for their own Drs, in that list's
					// order; other feeders produce all eight codes.
					foreach (int current in (di.FiderType == MainVar.FiderAccTypes.Calculated) ? di.Drs : ds.ToList<int>())
					{
						fiders_AUTOREAD_info fiders_AUTOREAD_info = new fiders_AUTOREAD_info(-1)
						{
							FiderId = di.CodeInMaket,
							FiderName = di.FiderName,
							FidId = di.FiderId,
							Dt = date.AddDays(1.0),
							SerialNumber = di.Serial,
							SerialBilNumber = di.SerialBil,
							EICcode = di.EICcode,
							MeterTypeName = di.MeterTypeName,
							Dr = current,
							sortNum = di.sortNum,
							UseSufix = di.UseSufix,
							Koef = di.Koef
						};
						// For calculated feeders, rows whose code is not in Drs are skipped so
						// they do not block the merge.
						while (rowIndex < readingRows.Count && di.FiderType == MainVar.FiderAccTypes.Calculated && !di.Drs.Contains(Convert.ToInt32(readingRows[rowIndex]["dr"].ToString())))
						{
							rowIndex++;
						}
						if (rowIndex < readingRows.Count)
						{
							DataRow dataRow = readingRows[rowIndex];
							int num2 = Convert.ToInt32(dataRow["dr"].ToString());
							double stepTail = 0.0;
							// A row with another code belongs to a later code and is left for the
							// next pass. This code gets DataAbsent.
							if (num2 == fiders_AUTOREAD_info.Dr)
							{
								if (!(dataRow["zn1"] is DBNull))
								{
									double zn1 = double.Parse(dataRow["zn1"].ToString());
									// A null zn1 is stored as -1 by the query's coalesce. A
									// negative value therefore means no reading. It is
									// reported at 0 percent, with the DataAbsent code.
									if (zn1 < 0.0)
									{
										fiders_AUTOREAD_info.DataIntegrity.DataPercentage = 0.0;
										fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataAbsent;
									}
									else
									{
										fiders_AUTOREAD_info.Zn1 = zn1;
										this.RoundProcessing(task.RoundingType, task.RoundingPlace, ref stepTail, ref fiders_AUTOREAD_info.Zn1);
										fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataOk;
										fiders_AUTOREAD_info.DataIntegrity.DataPercentage = 100.0;
									}
									fiders_AUTOREAD_info.RCode = Convert.ToInt32(dataRow["rcode"]);
								}
								else
								{
									fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataError;
								}
								// Unlike zn1, a value of -1 in zn2 to zn4 is kept as a value and
								// does not mark the record absent.
								if (!(dataRow["zn2"] is DBNull))
								{
									fiders_AUTOREAD_info.Zn2 = double.Parse(dataRow["zn2"].ToString());
									// stepTail is reset before each call, so every value starts
									// RoundProcessing from the same state.
									stepTail = 0.0;
									this.RoundProcessing(task.RoundingType, task.RoundingPlace, ref stepTail, ref fiders_AUTOREAD_info.Zn2);
								}
								if (!(dataRow["zn3"] is DBNull))
								{
									fiders_AUTOREAD_info.Zn3 = double.Parse(dataRow["zn3"].ToString());
									stepTail = 0.0;
									this.RoundProcessing(task.RoundingType, task.RoundingPlace, ref stepTail, ref fiders_AUTOREAD_info.Zn3);
								}
								if (!(dataRow["zn4"] is DBNull))
								{
									fiders_AUTOREAD_info.Zn4 = double.Parse(dataRow["zn4"].ToString());
									stepTail = 0.0;
									this.RoundProcessing(task.RoundingType, task.RoundingPlace, ref stepTail, ref fiders_AUTOREAD_info.Zn4);
								}
								rowIndex++;
							}
							else
							{
								fiders_AUTOREAD_info.DataIntegrity.DataPercentage = 0.0;
								fiders_AUTOREAD_info.DataIntegrity.ReturnCode = eMaketReturnCode.DataAbsent;
							}
							// This runs for matched and unmatched codes alike, so an unmatched
							// code takes its dt from the next code's row. num2 is reused below as
							// the out slot for the POSTACH lookup, which gives 0 when the key is
							// missing.
							DateTime dateTime = Convert.ToDateTime(dataRow["dt"]);
							fiders_AUTOREAD_info.AddParams = this.GetAddFiderParams(di.Grouping.Keys, addParams, (from g in di.Grouping
							where !this.NotGetGroupings.Contains(g.Key)
							select g.Value), dateTime, (di.Grouping.TryGetValue("POSTACH", out num2) ? num2 : 0), 0, 0);
							// A reading stamped exactly at midnight closes the previous day, so Dt
							// is moved back one day. Any other time of day keeps its date.
							DateTime dtParam = dateTime.AddDays((dateTime.Hour + dateTime.Minute + dateTime.Second > 0) ? 0 : -1);
							fiders_AUTOREAD_info.AddParams.Set("Dt", dtParam, dtParam);
						}
						// Dictionary.Add throws if the feeder's grouping already has a Dr, body or
						// EIC key. Dr here is the raw code, taken before masking changes the
						// record's Dr.
						fiders_AUTOREAD_info.Grouping = new Dictionary<string, int>(di.Grouping)
						{
							{
								"Dr",
								fiders_AUTOREAD_info.Dr
							},
							{
								"body",
								0
							},
							{
								"EIC",
								fiders_AUTOREAD_info.EICcode.GetHashCode()
							}
						};
						if (current >= 1 && current <= 4)
						{
							fiders_AUTOREAD_info.Grouping.Add("EnergyType", (int)TemplateParser.GetEnergyType(current));
						}
						if (di.FiderType == MainVar.FiderAccTypes.Calculated && !di.Drs.Contains(fiders_AUTOREAD_info.Dr))
						{
							continue;
						}
						// A feeder mask whose fields are all zero counts as unset, and the task's
						// mask is used instead.
						DirectionMask directionMask = (new int[]
						{
							di.DrMask.DrAPlus,
							di.DrMask.DrAMinus,
							di.DrMask.DrRPlus,
							di.DrMask.DrRMinus
						}.Any((int d) => d != 0)) ? di.DrMask : task.DrMask;
						QuadrantMask quadrantMask = (new int[]
						{
							di.Quadrant.ROne,
							di.Quadrant.RTwo,
							di.Quadrant.RThree,
							di.Quadrant.RFour
						}.Any((int q) => q != 0)) ? di.Quadrant : task.QuadrantMask;
						// Calculated feeders skip the meter bit check and, for direction codes,
						// the mask too. Their quadrant codes still pass through MaskQuadrant.
						// Where a mask is applied, the record's Dr then holds the mask's output
						// code.
						if (di.FiderType == MainVar.FiderAccTypes.Calculated || this.IsDrQdUsed(di.FiderId, date, directionMask, quadrantMask, fiders_AUTOREAD_info.Dr, 0))
						{
							if (fiders_AUTOREAD_info.Dr > 0)
							{
								if (di.FiderType != MainVar.FiderAccTypes.Calculated)
								{
									if (!this.MaskDirection(directionMask, ref fiders_AUTOREAD_info.Dr))
									{
										continue;
									}
								}
								list.Add(fiders_AUTOREAD_info);
							}
							else if (this.MaskQuadrant(quadrantMask, ref fiders_AUTOREAD_info.Dr))
							{
								list.Add(fiders_AUTOREAD_info);
							}
						}
					}
				}
				return (from a in list
				orderby a.sortNum, a.FiderId, a.Dr
				select a).ToList<fiders_AUTOREAD_info>();
			}
			return null;
		}
		/// <summary>
		/// Creates the shared instance on the first call and returns that same object afterwards.
		/// </summary>
		public static dbManager newInstance()
		{
			if (dbManager.instance == null)
			{
				dbManager.instance = new dbManager();
			}
			return dbManager.instance;
		}
		public DateTime GetTransportLastSuccessTransfer(int transportId)
		{
			return dbManager.dm.GetDateTimeNE("SELECT lastsuccesstransfer FROM ms_transport WHERE idtransport = {0}", new object[]
			{
				transportId
			});
		}
		/// <summary>
		/// Dates are written through DateToDateTimeFormat, so the time of day is kept. The other
		/// Set methods here work the same way.
		/// </summary>
		public void SetTransportLastSuccessTransfer(int transportId, DateTime lastSuccessTransfer)
		{
			dbManager.dm.ExecCommandNE("UPDATE ms_transport SET lastsuccesstransfer = {0} WHERE idtransport = {1}", new object[]
			{
				MainVar.DateToDateTimeFormat(lastSuccessTransfer),
				transportId
			});
		}
		public DateTime GetTransportLastWrongTransfer(int transportId)
		{
			return dbManager.dm.GetDateTimeNE("SELECT lastwrongtransfer FROM ms_transport WHERE idtransport = {0}", new object[]
			{
				transportId
			});
		}
		public void SetTransportLastWrongTransfer(int transportId, DateTime lastWrongTransfer)
		{
			dbManager.dm.ExecCommandNE("UPDATE ms_transport SET lastwrongtransfer = {0} WHERE idtransport = {1}", new object[]
			{
				MainVar.DateToDateTimeFormat(lastWrongTransfer),
				transportId
			});
		}
		public DateTime GetTaskLastSuccessTransfer(int taskId)
		{
			return dbManager.dm.GetDateTimeNE("SELECT lastsuccesstransfer FROM ms_tasks WHERE idtask = {0}", new object[]
			{
				taskId
			});
		}
		public void SetTaskLastSuccessTransfer(int taskId, DateTime lastSuccessTransfer)
		{
			dbManager.dm.ExecCommandNE("UPDATE ms_tasks SET lastsuccesstransfer = {0} WHERE idtask = {1}", new object[]
			{
				MainVar.DateToDateTimeFormat(lastSuccessTransfer),
				taskId
			});
		}
		/// <summary>
		/// Stores one archive row for sessionId and returns whether it was inserted. archFileName
		/// reports where a copy of the maket was kept, or holds the source path when the file was
		/// not read, or is empty when the body was stored in the row instead.
		/// </summary>
		public bool SaveToArchive(int taskId, int maketType, int sessionId, string filePath, DateTime dtData, bool isManual, SMaketProcessingResult maketResult, bool isTransportOK, out string archFileName, TransferDirections direction, bool saveMaketToArchive)
		{
			string arcDir = Path.Combine(Config.Instance.logDir, "Arc");
			int transportByTaskId = Program.dbManager.GetTransportByTaskId(taskId);
			archFileName = filePath;
			string maketBody = string.Empty;
			// Type 11 and missing files are not read. The body stays empty and archFileName stays
			// filePath.
			if (File.Exists(filePath) && maketType != 11)
			{
				try
				{
					using (FileStream fileStream = File.OpenRead(filePath))
					{
						// The file is read with code page 1251. A read failure is logged and
						// leaves the body empty.
						using (StreamReader streamReader = new StreamReader(fileStream, Encoding.GetEncoding(1251)))
						{
							maketBody = streamReader.ReadToEnd();
						}
					}
				}
				catch (Exception ex)
				{
					WWErrors.ToConsole(1, transportByTaskId, CommonResource.errReadFile, new object[]
					{
						filePath,
						ex.Message
					});
				}
				archFileName = Path.Combine(arcDir, Path.GetFileName(filePath) + "." + DateTime.Now.ToString("yyMMddHHmmss"));
				try
				{
					if (!Directory.Exists(arcDir))
					{
						Directory.CreateDirectory(arcDir);
					}
					// Characters below space, other than tab, newline and carriage return, mean
					// the body is not stored as text. The file is copied to the archive folder and
					// the body is replaced by an error message. Otherwise no copy is made and
					// archFileName is cleared.
					if (maketBody.Any((char ch) => ch < ' ' && ch != '\t' && ch != '\n' && ch != '\r'))
					{
						File.Copy(filePath, archFileName);
						maketBody = CommonResource.errFormatFile;
					}
					else
					{
						archFileName = string.Empty;
					}
				}
				catch (Exception ex2)
				{
					WWErrors.ToConsole(1, transportByTaskId, CommonResource.errMoveFile, new object[]
					{
						filePath,
						archFileName,
						ex2.Message
					});
					// After a failed copy, names built from the file's creation time plus 1 to 39
					// seconds are tried in turn until one copy succeeds. If all fail, archFileName
					// keeps the last name tried.
					int secondsOffset = 1;
					do
					{
						archFileName = Path.Combine(arcDir, Path.GetFileName(filePath) + "." + File.GetCreationTime(filePath).AddSeconds((double)secondsOffset).ToString("yyMMddHHmmss"));
						WWErrors.ToConsole(1, transportByTaskId, CommonResource.logMoveFile, new object[]
						{
							filePath,
							archFileName
						});
						try
						{
							File.Copy(filePath, archFileName);
							break;
						}
						catch (Exception ex3)
						{
							WWErrors.ToConsole(1, transportByTaskId, CommonResource.errMoveFile2, new object[]
							{
								filePath,
								archFileName,
								ex3.Message
							});
						}
						secondsOffset++;
					}
					while (secondsOffset < 40);
				}
			}
			string resultText = SMaketProcessingResult.Serialize(maketResult) + " " + CommonResource.colTrans + " :" + (isTransportOK ? "Ok" : CommonResource.cError);
			// The result column takes at most 50 characters.
			if (resultText.Length > 50)
			{
				resultText = resultText.Substring(0, 50);
			}
			DataTable dataTable = dbManager.dm.ExecQryNE("SELECT * FROM ms_archive WHERE idarc = {0}", new object[]
			{
				sessionId
			});
			// An existing row with this id is never overwritten: both rows are logged and false is
			// returned.
			if (dataTable.Rows.Count > 0)
			{
				WWErrors.ToConsole(1, transportByTaskId, CommonResource.errArcRecAdd, new object[]
				{
					sessionId
				});
				string format = "\t{0}: {1}, {2}, {3}, '{4}', {5}, {6}, '{7}'{8}";
				WWErrors.ToConsole(1, transportByTaskId, format, new object[]
				{
					CommonResource.logAddRec,
					sessionId,
					DateTime.Now,
					taskId,
					archFileName,
					dtData,
					isManual ? 1 : 0,
					resultText,
					string.Empty
				});
				DataRow dataRow = dataTable.Rows[0];
				WWErrors.ToConsole(1, transportByTaskId, format, new object[]
				{
					CommonResource.logExistRec,
					dataRow["idarc"],
					dataRow["dt"],
					dataRow["idtask"],
					dataRow["filelink"],
					dataRow["dtdata"],
					dataRow["ismanual"],
					dataRow["result"],
					", " + dataRow["isdel"]
				});
				return false;
			}
			// For DB_TYPE MS a body longer than 8000 characters is cut to 7999, while a body of
			// exactly 8000 is kept.
			if (Config.Instance.DB_TYPE == "MS" && maketBody.Length > 8000)
			{
				maketBody = maketBody.Substring(0, 7999);
			}
			// A true saveMaketToArchive forces the body to be saved. Otherwise the per-direction
			// settings can replace it with a note.
			if (!saveMaketToArchive && ((direction == TransferDirections.SENDING && !MainVar.SaveSendingMaketToBase) || (direction == TransferDirections.RECEIVING && !MainVar.SaveReceivingMaketToBase)))
			{
				maketBody = "Save is disabled in settings!";
			}
			bool inserted = false;
			try
			{
				// Values are inlined into the SQL, so single quotes are doubled for every database
				// and backslashes are also doubled for PG. Example: a'b\c becomes a''b\\c on PG
				// and a''b\c elsewhere.
				inserted = dbManager.dm.ExecCommandNE("INSERT INTO ms_archive (idarc, dt, idtask, filelink, dtdata, ismanual, result, maketbody, transportref) values ({0}, {1}, {2}, '{3}', {4}, {5}, '{6}', '{7}', {8})", new object[]
				{
					sessionId,
					MainVar.DateToDateTimeFormat(DateTime.Now),
					taskId,
					((Config.Instance.DB_TYPE == "PG") ? archFileName.Replace("\\", "\\\\") : archFileName).Replace("'", "''"),
					MainVar.DateToDateFormat(dtData),
					isManual ? 1 : 0,
					((Config.Instance.DB_TYPE == "PG") ? resultText.Replace("\\", "\\\\") : resultText).Replace("'", "''"),
					((Config.Instance.DB_TYPE == "PG") ? maketBody.Replace("\\", "\\\\") : maketBody).Replace("'", "''"),
					transportByTaskId
				});
				// The extra archive request runs only after a successful insert. Its failure is
				// logged and does not change the return value.
				if (inserted && !string.IsNullOrEmpty(maketResult.DataArchiveRequest) && this.IsUseMsArchiveData() && !dbManager.dm.ExecCommand(maketResult.DataArchiveRequest, new object[0]))
				{
					WWErrors.ToConsole(1, transportByTaskId, CommonResource.errArcRecSave + " " + maketResult.DataArchiveRequest, new object[0]);
				}
			}
			catch (Exception ex4)
			{
				// After an exception the method returns the insert result as set so far, which is
				// false if the insert itself threw.
				WWErrors.ToConsole(1, transportByTaskId, CommonResource.logArcRecSave + " " + ex4, new object[0]);
			}
			return inserted;
		}
		/// <summary>
		/// Deletes every archive row of the task, whatever its isdel flag.
		/// </summary>
		public bool DelFromArchiveByTaskId(int taskId)
		{
			WWErrors.ToConsole(2, Program.dbManager.GetTransportByTaskId(taskId), CommonResource.logDelArcRecTask, new object[]
			{
				taskId
			});
			return dbManager.dm.ExecCommand("DELETE FROM ms_archive WHERE idtask = {0}", new object[]
			{
				taskId
			});
		}
		public bool ClearArchive()
		{
			WWErrors.ToConsole(2, 0, CommonResource.logArcClear, new object[0]);
			// Only rows flagged with isdel 1 or above are removed.
			return dbManager.dm.ExecCommand("DELETE FROM ms_archive WHERE isdel >= 1", new object[0]);
		}
		public bool DelFromArchiveReally(int archId)
		{
			WWErrors.ToConsole(2, 0, CommonResource.logDelArcRec + "(really)", new object[]
			{
				archId
			});
			// Removes the row by id, whatever its isdel flag.
			return dbManager.dm.ExecCommand("DELETE FROM ms_archive WHERE idarc = {0}", new object[]
			{
				archId
			});
		}
		/// <summary>
		/// Inlines param into sql with string.Format and allows 120 seconds. Returns an open
		/// reader, or null on any failure, and the caller must close the reader.
		/// </summary>
		public IDataReader GetTable(string sql, params string[] param)
		{
			IDataReader result;
			IDbCommand dbCommand = DM.getNewDbCommand(string.Format(sql, param), dbManager.dm.DBCon);
			dbCommand.CommandTimeout = 120;
			try
			{
				result = dbCommand.ExecuteReader();
			}
			catch
			{
				result = null;
			}
			return result;
		}
		public bool SetSelectedDirection(int taskId, int fiderId, int dr)
		{
			// The arguments fill {0} with the task, {1} with the feeder and {2} with the
			// direction. Only feeder subelements ('F') of the task change.
			return dbManager.dm.ExecCommand("UPDATE ms_mailfiders SET direction = {2} WHERE idtask = {0} AND subelement_type = 'F' AND subelement_id = {1}", new object[]
			{
				taskId,
				fiderId,
				dr
			});
		}
		/// <summary>
		/// Returns realDataLength as a percentage of the expected count, corrected for a daylight
		/// saving change on that date. A count of 24 changes by one and any other count by two.
		/// Example: 48 expected on a WinterToSummer day becomes 46, so 46 values give 100 percent.
		/// </summary>
		public SMaketProcessingResult DataIntegrutyCheck(int awaitingDataLength, int realDataLength, DateTime date)
		{
			EDayLightSavingType dayLightSavingTime = DayLightSavingTime.GetDayLightSavingTime(date, Config.Instance.IsUseDaylightSavingTime);
			int num = awaitingDataLength;
			if (awaitingDataLength == 24)
			{
				num += ((dayLightSavingTime == EDayLightSavingType.WinterToSummer) ? -1 : ((dayLightSavingTime == EDayLightSavingType.SummerToWinter) ? 1 : 0));
			}
			else
			{
				num += ((dayLightSavingTime == EDayLightSavingType.WinterToSummer) ? -2 : ((dayLightSavingTime == EDayLightSavingType.SummerToWinter) ? 2 : 0));
			}
			SMaketProcessingResult result = new SMaketProcessingResult(0)
			{
				DataPercentage = (double)realDataLength / (double)num * 100.0
			};
			result.ReturnCodeParse();
			return result;
		}
		public SMaketProcessingResult MPRConsolidation(SMaketProcessingResult[] dataPercentage)
		{
			SMaketProcessingResult sMaketProcessingResult = new SMaketProcessingResult(0);
			// An empty array returns a new result with no percentage set.
			if (dataPercentage.Length <= 0.0)
			{
				return sMaketProcessingResult;
			}
			sMaketProcessingResult.DataPercentage = dataPercentage.Sum((SMaketProcessingResult p) => p.DataPercentage);
			sMaketProcessingResult.DataPercentage /= (double)dataPercentage.Length;
			// Averages the percentages. Any DataError wins; otherwise 0 gives DataAbsent, 100
			// gives DataOk and anything between gives DataNotFull. Example: 100 and 50 average to
			// 75, which is DataNotFull.
			sMaketProcessingResult.ReturnCode = (dataPercentage.Any((SMaketProcessingResult p) => p.ReturnCode == eMaketReturnCode.DataError) ? eMaketReturnCode.DataError : ((sMaketProcessingResult.DataPercentage == 0.0) ? eMaketReturnCode.DataAbsent : ((sMaketProcessingResult.DataPercentage == 100.0) ? eMaketReturnCode.DataOk : eMaketReturnCode.DataNotFull)));
			return sMaketProcessingResult;
		}
		public void SaveCurrentStatus()
		{
			// The sector id is fixed at 1, so the state key below is plain MAILERSTATE.
			int num = 1;
			// Picks the newest non-deleted archive row, by highest idarc, among tasks whose
			// transports belong to the sector.
			this.dmStatusExecQry(dbManager.dbSet, "LastArchiveRow", "SELECT dt, result FROM ms_archive\r\nWHERE idarc = (SELECT max(idarc) FROM ms_archive WHERE isdel = 0 AND idtask in (SELECT idtask FROM ms_tasks WHERE idtransport in (SELECT idtransport FROM ms_transport WHERE idsector = {0})))", new object[]
			{
				num
			});
			DataRowCollection rows = dbManager.dbSet.Tables["LastArchiveRow"].Rows;
			CMailerState cMailerState = new CMailerState();
			// With no archive row, the state is saved without a task result.
			if (rows.Count != 0)
			{
				cMailerState.SetTaskResult(((DateTime)rows[0]["dt"]).ToString(MainVar.cDTime), rows[0]["result"].ToString());
			}
			cMailerState.SetAutostart(Config.Instance.autoStart);
			// The state is stamped with the status connection's database time.
			MainVar.SaveState("MAILERSTATE" + ((num == 1) ? string.Empty : num.ToString()), cMailerState.Get(dbManager.dmStatus.GetDBDateTime()), "");
		}
		public bool DeleteOldArchiveDataYearly(bool cancel)
		{
			// With cancel set, nothing is deleted and false is returned. Otherwise the first day
			// of the current year is passed to DeleteOldArchiveData.
			return !cancel && this.DeleteOldArchiveData(dbManager.dm, new DateTime(DateTime.Now.Year, 1, 1), true);
		}
	}
}

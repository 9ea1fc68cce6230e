/*
 * Reads and writes the 30817 mail layout. Each file has a header line with code, date and object
 * id, then one line per feeder holding a sum followed by hourly values, and ends with a "==)"
 * marker. DoParsing reads a file in code page 1251, checks the header against the task, keeps the
 * rows whose sum matches their values, and merges the integrity result of each row through the
 * database manager. DoDeParsing loads feeder data for a date, handles the manual archive steps,
 * and passes the list to DoDeParsingCommon. DoDeParsingCommon writes the file using the masks that
 * the constructor copied from the task record.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using ARM;
using Common;

namespace MailServer.Parser
{
	/// <summary>
	/// Summary description for MaketP.
	/// </summary>
	///СОДЕРЖИТ ВЕСЬ ФАЙЛ
	///"((//30817:23.01.2003:4427:++
	///(1):O:300:200:100:300:300:400:200:330:230:300:140:147:147:147:147:146:147:100:147:147:147:147:200:100:100:100:147:147:147:147:330:300:500:990:147:300:300:330:300:::
	///(3):P::::::::::::::::::::::::::::::
	///(4):Q::::::::::::::::::::::::::::::
	///(5):R::::::::::::::::::::::::::::::
	///(7):S::::::::::::::::::::
	///(8):T:200:300:300:100:700:600:200:900::500::300::::600:::100:200:500:::400:::::::::::
	///(9):U3::::::::::
	///(A):V4::::::::::
	///(B):W2::::::::::
	///(C):X::::::::::::::::::::
	///(D):Y::::::::::::::::::::::::
	///(E):c::::::::::::::::::::
	///(F):Z::::::::::::::::
	///(G):SB:279:420:950:960:960:300:210:260:240:170:130:210:360:350:260:300:270:380:250:450:360:260:180:240:400:160:140:290:::
	///(H):1:0.0:0.152:0.137:0.181:0.045
	///(I):7:2.5:3.1:0.0:0.1:0.1
	///(J):5:0.048:0.029:0.011:0.010:0.034
	///((34152:0.0:0.003:0.009:0.004:0.000:0.000
	///(35095):700:100:300:100:200:500
	///(35165):200:200::700:100:250:300:100:200
	///(40693):400:0:0:150:350:300:300
	///(40717):1000:::
	///(46125):2000:500:100:100:100:200:500:100:500:400:400:00:00:)
	//==))"
	internal class PMaket30817 : IPMaket
	{
		/// <summary>
		/// Set when the task's layout id is 9; it allows future header dates when reading and moves
		/// the written header date one day ahead.
		/// </summary>
		private readonly bool is30817P;        // True for 30817+

		/// <summary>
		/// True for 30817+
		/// </summary>
		public bool Is30817P
		{
			get { return is30817P; }
		}

		/// <summary>
		/// When set, the whole text inside a row's parentheses is the feeder code; otherwise its
		/// last character is the parameter code.
		/// </summary>
		private bool lUseRawIDasGroupID;

		public PMaket30817()
		{
		}

		/// <summary>
		/// Init object with task's parameters
		/// </summary>
		/// <param name="inTaskRecord"></param>
		public PMaket30817(MailTaskRecord inTaskRecord)
		{
			HeaderDateMask = inTaskRecord.DateMask;
			NumberMask = inTaskRecord.NumberMask;
			DecSeparator = inTaskRecord.DecimalSeparator;
			ZeroMask = inTaskRecord.ZeroValue;
			NullMask = inTaskRecord.NullValue;
			NeedCRAfterData = inTaskRecord.FinalCR;
			NeedLastDot = inTaskRecord.FinalColon;
			mCodeCompany = inTaskRecord.ObjectId;
			DrMask = inTaskRecord.DrMask;
			is30817P = inTaskRecord.MaketId == 9;
			lUseRawIDasGroupID = inTaskRecord.RawIdAsGroupId;
			IntPeriod = 24;
			IsForecast = inTaskRecord.IsForecast;
		}

		public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
		{
			System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(1251);
			StreamReader sr = encoding != null
								  ? new StreamReader(fin, encoding)
								  : new StreamReader(fin);
			string line;
			try
			{
				line = sr.ReadLine();
			}
			catch (IOException)
			{
				throw new IOException();
			}
			catch (OutOfMemoryException)
			{
				throw new OutOfMemoryException();
			}
			catch (Exception)
			{
				throw new Exception();
			}

			// Параметры маркировки и дата
			string[] answer;
			try
			{
				// Drops four leading and three trailing characters: "((//30817:23.01.2003:4427:++"
				// becomes "30817:23.01.2003:4427", which splits into code, date and object id.
				line = line.Substring(4, line.Length - 7);
				answer = line.Split(new Char[] { ':' });
			}
			catch (ArgumentException)
			{
				throw new ArgumentException();
			}
			catch (Exception)
			{
				throw new Exception();
			}

			// Заголовок
			int iCode;
			try
			{
				// Проверка маркировки
				iCode = int.Parse(answer[0]);
				// Проверка кода объекта
				if (iCode != 30817)
				{
					WWErrors.ToConsole(1, inTransport,
									ARM.Properties.CommonResource.errProcessMaket, "30817", answer[0]);
					return null;
				}
			}
			catch (Exception e)
			{
				WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessBody + " " + e);
				return null;
			}

			// Проверка пункта назначения РДД
			if (!ObjectIDCheck(mCodeCompany, answer[2]))
			{
				WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessID, mCodeCompany, answer[2]);
				return null;
			}

			// Проверка даты
			try
			{
				mDate = DateTime.ParseExact(answer[1], HeaderDateMask, null);

				// A plain 30817 file that is not a forecast must not carry a future date; such a
				// date is logged and moved back one year instead of being rejected.
				if (!Is30817P && !IsForecast && mDate > DateTime.Now)
				{
					WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessDate, mDate);
					WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logProcessChangeDate, mDate.AddYears(-1));
					mDate = mDate.AddYears(-1);
				}

				maket = MaketTypes.Maket_30817;
			}
			catch (Exception e)
			{
				WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.errProcessDate1 + " Error:" + e);
				WWErrors.ToConsole(3,
								inTransport, " In string:" + answer[1] + " HeaderDateMask:" + HeaderDateMask);
				return null;
			}

			ParamList = new ArrayList();
			try
			{
				// Тело
				// Разбор строки
				while ((line = sr.ReadLine()) != null)
				{
					// Blank lines are skipped, and the first line containing "==)" ends the body.
					if (line.Length == 0)
						continue;
					if (line.IndexOf("==)") >= 0)
						break;
					// Формирование данных
					MaketData lMaketData;
					lMaketData = new MaketData();

					// For "(1232):300:100:200" the ')' is at index 5; raw mode gives feeder "1232"
					// with parameter 1, and otherwise the feeder is "123" with parameter 2.
					int lIndex = line.IndexOf(')');
					if (lUseRawIDasGroupID)
					{
						// Код фидера
						lMaketData.mCodeFider = line.Substring(1, lIndex - 1);
						// Код параметра
						lMaketData.mCodeParam = 1;
					}
					else
					{
						// Код фидера
						lMaketData.mCodeFider = line.Substring(1, lIndex - 2);
						// Код параметра
						lMaketData.mCodeParam = Convert.ToInt32(line.Substring(lIndex - 1, 1));
					}

					// Значения
					string[] lData = line.Substring(lIndex + 2, line.Length - (lIndex + 2)).Split(new Char[] { ':' });

					// lData starts after ")" and ":", so in the example it is 300, 100, 200:
					// lData[0] is the row sum and lData[1..] fill the IntPeriod + 1 slots from
					// mParam[0].
					lMaketData.mParam = new AcceptibleValues[IntPeriod + 1];

					// Расчётная сумма значений, для сравнения с суммарным значением
					double lTmpSumVal = 0;
					// At most IntPeriod + 1 values are read, so a 25th hour fits the last slot.
					for (int i = 1; i < lData.Length && i < IntPeriod + 2; i++)
					{
						if (lData[i] == "")
						{
							lMaketData.mParam[i - 1].IsDataPresent = false;
						}

						else
						{
							// A value that begins with "=" is the end marker on the same line and
							// stops the row.
							if (lData[i][0] == '=') break;

							lMaketData.mParam[i - 1].Val = ValParsing(lData[i], DecSeparator, ref lMaketData.mParam[i - 1].IsDataPresent);
							if (lMaketData.mParam[i - 1].IsDataPresent)
							{
								lTmpSumVal += lMaketData.mParam[i - 1].Val;
							}
						}
					}
					// Отмека отсутствия данных
					for (int i = lData.Length; i < IntPeriod; i++)
					{
						lMaketData.mParam[i].IsDataPresent = false;
					}

					bool lSummDataPresence = false;
					double lSumm = ValParsing(lData[0], DecSeparator, ref lSummDataPresence);
					// With the sum check on, a row is dropped when its sum is missing or differs
					// from the sum of the present values at five decimals; in the example 300
					// equals 100 + 200, so the row is kept.
					if ((!lSummDataPresence || Math.Round(lSumm, 5) != Math.Round(lTmpSumVal, 5)) && ARM.Config.Instance.DataSummCheck)
					{
						WWErrors.ToConsole(1, inTransport,
										ARM.Properties.CommonResource.errProcessErrData, lMaketData.mCodeFider,
										lMaketData.mCodeParam);
						continue;
					}
					ParamList.Add(lMaketData);
				}
			}
			catch (OverflowException)
			{
				throw new OverflowException();
			}
			catch (ArgumentException)
			{
				throw new ArgumentException();
			}
			catch (FormatException)
			{
				throw new FormatException();
			}
			catch (Exception)
			{
				throw new Exception();
			}

			SMaketProcessingResult[] lTmpResult = new SMaketProcessingResult[ParamList.Count];

			int lCount = 0;
			// For each kept row, its count of present values is checked against IntPeriod for the
			// header date, and MPRConsolidation merges all row results into outDataResult.
			foreach (MaketData lData in ParamList)
			{
				int lLenght = 0;
				for (int i = 0; i < lData.mParam.Length; i++)
				{
					if (lData.mParam[i].IsDataPresent)
						lLenght++;
				}
				SMaketProcessingResult result = ARM.Program.dbManager.DataIntegrutyCheck(IntPeriod, lLenght, mDate);
				lTmpResult[lCount++] = result;
			}
			outDataResult = ARM.Program.dbManager.MPRConsolidation(lTmpResult);
			// Returns a copy of this parser's state; the earlier null returns mean the file was
			// rejected after logging.
			return new PMaket30817().Clone(this);
		}

		public override SMaketProcessingResult DoDeParsing(MailTaskRecord Task, DateTime date, StreamWriter newFile, ref string SpecialFileName, ref string SpecialEmailSubject)
		{
			List<FiderGrInfo> FidersList;
			SMaketProcessingResult[] tmpResult;
			int Count;
			SMaketProcessingResult lDataResult = new SMaketProcessingResult(0);

			// Выборка данных из базы данных
			try
			{
				FidersList = ARM.Program.dbManager.GetFiderDataGR(Task, date, true, true, 60, 1, false, null);

				// Проверка необходимости отправки данных в УППД
				if (Task.UPPDManualStep == UPPDManualStep.UPPD_DATA_ASKING) // Запрос данных
				{
					ARM.Program.dbManager.SaveManualData(FidersList, 25, 23); // Сохранение в архив
					WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc);
					// DontSend means no file goes out at this step.
					return new SMaketProcessingResult(0) { ReturnCode = eMaketReturnCode.DontSend };
				}
				if (Task.UPPDManualStep == UPPDManualStep.UPPD_DATA_SENDING) // Отправка данных
				{
					// The fetched rows serve only as keys: they are copied out, the list is
					// emptied, and RestoreManualData refills it from the archive.
					FiderGrInfo[] ary = new FiderGrInfo[FidersList.Count];
					FidersList.CopyTo(ary);
					FidersList.Clear(); // Очищаем коллекцию, нет смысла просиходит выборка из базы
					ARM.Program.dbManager.RestoreManualData(ary, ref FidersList); // Получение из архива и поиск по кэшу
					WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.logProcessWriteArc1);
				}
			}
			catch (Exception e)
			{
				// A lost connection is rethrown to the caller; any other error ends with DataError
				// and nothing written.
				lDataResult.ReturnCode = eMaketReturnCode.DataError;
				WWErrors.ToConsole(1, Task.TransportId, ARM.Properties.CommonResource.errProcessCreateMaket + " " + e);
				//Perhaps db connection have been lost. 
				if (e.Source == "DB_CONN_LOST")
				{
					throw e;
				}
				return lDataResult;
			}

			tmpResult = new SMaketProcessingResult[FidersList.Count];

			// Вычисление целостности
			Count = 0;
			foreach (FiderGrInfo lOneFider in FidersList)
			{
				tmpResult[Count++] = lOneFider.DataIntegrity;
			}

			// Слияние данных
			lDataResult = ARM.Program.dbManager.MPRConsolidation(tmpResult);

			// The file is written unless the data is incomplete (DataError) and the task demands
			// full data only; the archive request is recorded either way.
			if (lDataResult.ReturnCode != eMaketReturnCode.DataError || !Task.SendFullDataOnly)
			{
				// Процесс вывода - общий для всех процедур
				DoDeParsingCommon(FidersList, date, newFile, true, true, Task.ObjectId, Task.TransportId);
			}
			lDataResult.DataArchiveRequest = ARM.Program.dbManager.setArchivDataGPRequest(FidersList, Task, 25); // Запись данных в архив
			return lDataResult;
		}

		public void DoDeParsingCommon(List<FiderGrInfo> fidersList, DateTime date, StreamWriter newFile, bool begin_file, bool end_file, string ObjectID, int inTransport)
		{
			string line = "";

			if (fidersList == null)
			{
				WWErrors.ToConsole(1, inTransport, ARM.Properties.CommonResource.logNoData);
				return;
			}

			try
			{
				if (begin_file == true)
				{
					// A 30817+ header is dated the day after the data date.
					DateTime dt = is30817P ? date.AddDays(1) : date;

					// Object id "0" means the database manager's contract id padded to four digits
					// (42 gives "0042"); any other id is converted with GetKOI8RString.
					if (ObjectID == "0")
					{
						line = "((//30817:" + dt.ToString(HeaderDateMask) + ":" + ARM.Program.dbManager.ContractId.ToString("D4") + ":++";
					}
					else
					{
						line = "((//30817:" + dt.ToString(HeaderDateMask) + ":" + IPMaket.GetKOI8RString(ObjectID) + ":++";
					}
					newFile.WriteLine(line);
				}


				foreach (FiderGrInfo fider in fidersList)
				{
					// Исключение расчётных фидеров, кроме Dr == 1
					if (fider.FiderType == ARM.MainVar.FiderAccTypes.Calculated && fider.Dr != 1)
						continue;

					// The row code is CodeInMaket in three digits plus Dr when it is non-zero, but
					// never for calculated feeders: CodeInMaket 7 with Dr 2 gives "(0072):" and
					// then the sum.
					string drPostfix = fider.Dr != 0 ? fider.Dr.ToString() : "";
					if (fider.FiderType == ARM.MainVar.FiderAccTypes.Calculated)
						drPostfix = "";
					// Zero uses ZeroMask and other values use NumberMask, and the "." from
					// formatting becomes the task's decimal separator.
					line = string.Format("({0:D3}{1}):{2}", fider.CodeInMaket, drPostfix, fider.SumVal.ToStringOur(fider.SumVal == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
					newFile.Write(line);

					int count = 0;
					foreach (SVal value in fider.Val)
					{
						if (value.DataPresent)
						{
							line = string.Format(":{0}", value.Val.ToStringOur(value.Val == 0 ? ZeroMask : NumberMask).Replace('.', DecSeparator));
							newFile.Write(line);
						}
						else
						{
							// Missing hours are written as NullMask so that later values keep
							// their positions.
							line = ":" + NullMask;
							newFile.Write(line);
						}
						count++;

						// On a regular date the limit is 24, so up to 25 values are written; on
						// any other date at most 24. Fewer entries in fider.Val end the row
						// sooner.
						int lTimeDelta = 23;
						if (ARM.UI.DayLightSavingTime.GetDayLightSavingTime(date, ARM.Config.Instance.IsUseDaylightSavingTime) == ARM.UI.EDayLightSavingType.RegularDate)
							lTimeDelta++;

						if (count > lTimeDelta)
							break;
					}

					// Концевая точка
					if (NeedLastDot == true)
					{
						line = string.Format(":");
						newFile.Write(line);
					}
					newFile.WriteLine("");
				}
				// FinalCR adds one empty line after all rows; the end marker is written only when
				// end_file is set, so several calls can share one file.
				if (NeedCRAfterData == true)
				{
					newFile.WriteLine("");
				}
				if (end_file == true)
				{
					newFile.WriteLine("==))");
				}
			}
			catch (Exception)
			{
				throw new Exception();
			}
		}

		public override SMaketProcessingResult AddToDataBase(int inTaskID, SMaketItem myIMaket)
		{
			// Stores the parsed rows through the shared routine as graph data.
			return AddToDataBaseCommon(inTaskID, myIMaket, DBProcessTypeEnum.Graph);
		}
	}
}

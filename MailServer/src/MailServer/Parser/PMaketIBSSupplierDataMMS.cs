/*
 * Reads a semicolon-separated metering file. The first line lists feeder codes and the third lists
 * version ids that must start with the company code. Each later line holds a timestamp and one
 * value per feeder. Values are grouped by date into one object per feeder, each holding an hourly
 * array with 25 slots. The resulting dictionary is stored as the only entry of ParamList.
 * AddToDataBase unpacks that dictionary and passes each date separately to AddToDataBaseCommon. It
 * does so by overwriting the maket's mDate and ParamList before each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ARM;
using ARM.Properties;
using Common;

namespace MailServer.Parser
{
	class PMaketIBSSupplierDataMMS : IPMaket
	{
		public PMaketIBSSupplierDataMMS()
		{
			maket = MaketTypes.Maket_IBS_SupplierData_MMS;
			// IntPeriod 24 gives arrays of 25 slots; slot 24 holds the repeated hour on the clock
			// change day.
			IntPeriod = 24;
		}

		public PMaketIBSSupplierDataMMS(MailTaskRecord task) : this()
		{
			this.DrMask = task.DrMask;
			mCodeCompany = task.ObjectId;
		}

		public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
		{
			int codeCompany;
			// The company code must be numeric because the version ids are compared with it as
			// integers.
			if (!Int32.TryParse(mCodeCompany, out codeCompany)) throw new Exception(CommonResource.errCompanyCodeMustBeNumber);

			using (StreamReader sr = new StreamReader(file, Encoding.Default))
			{
				string row;
				while ((row = sr.ReadLine()) != null)
				{
					// The first field of the first line is dropped. The remaining fields are
					// feeder codes in the order of the value columns.
					string[] parts = row.SplitRemoveEmpty(';');
					if (parts.Length < 2) throw new Exception(CommonResource.errWrongColumnsNumber);

					List<string> locList = parts.ToList();
					locList.RemoveAt(0);
					// The second line is skipped and the third is read. A file ending before the
					// third line returns null.
					if (sr.ReadLine() == null || (row = sr.ReadLine()) == null) return null;

					List<string> copyFiders = row.SplitRemoveEmpty(';').ToList();
					copyFiders.RemoveAt(0);
					// Each remaining field of the third line, split on '_', must start with an
					// integer equal to the company code; with code 15, "15_2" passes and "16_2"
					// fails.
					if (!copyFiders.All(p => { int id; return Int32.TryParse(p.SplitRemoveEmpty('_')[0], out id) && id == codeCompany; }))
					{
						WWErrors.ToConsole(1, transportId, CommonResource.errVersionsAreNotEqualsToCompanyCode);
						return null;
					}

					Dictionary<DateTime, List<IPMaket.MaketData>> fider = new Dictionary<DateTime, List<IPMaket.MaketData>>();
					ParamList = new ArrayList();

					DateTime dt = DateTime.MinValue;

					// The first positive mask value among DrAPlus, DrAMinus, DrRPlus and DrRMinus,
					// or 1, becomes the parameter code for every feeder.
					int usedDr = DrMask.DrAPlus > 0 ? DrMask.DrAPlus : DrMask.DrAMinus > 0 ? DrMask.DrAMinus : DrMask.DrRPlus > 0 ? DrMask.DrRPlus : DrMask.DrRMinus > 0 ? DrMask.DrRMinus : 1;
					try
					{
						
						while ((row = sr.ReadLine()) != null)
						{
							parts = row.Split(';');

							// date time
							string[] dateTimeParts = parts[0].SplitRemoveEmpty(' ', '-');
							DateTime date, time;
							// The first field is split on spaces and dashes into date, time and a
							// further piece. Rows whose date or time does not match MainVar.cDT or
							// MainVar.cTime are skipped.
							if (!DateTime.TryParseExact(dateTimeParts[0], MainVar.cDT, null, DateTimeStyles.None, out date) || !DateTime.TryParseExact(dateTimeParts[1], MainVar.cTime, null, DateTimeStyles.None, out time))
								continue;
							
							// A new date starts fresh arrays for all feeders. Rows for one date
							// must be consecutive, because a date seen again after another one
							// makes Dictionary.Add throw.
							if (dt != date)
							{
								dt = date;
								fider.Add(dt, locList.Select(f => new IPMaket.MaketData()
									{
										mCodeFider = f,
										mCodeParam = usedDr,
										mParam = new IPMaket.AcceptibleValues[IntPeriod + 1]
									})
									.ToList());
							}

							// Field i belongs to feeder i-1. Fields that do not parse leave that
							// hour marked absent.
							for (int i = 1; i < parts.Length; i++)
							{
								double val;
								if (Double.TryParse(parts[i].ReplaceDecSeparator(String.Empty), out val))
								{
									int hour = time.Hour;
									// On a summer-to-winter change date, a row whose time equals
									// the third piece is stored in slot 24 instead of its own
									// hour.
									if (MainVar.SummerToWinter(date) && dateTimeParts[1] == dateTimeParts[2]) hour = 24;
									fider[dt][i - 1].mParam[hour].IsDataPresent = true;
									fider[dt][i - 1].mParam[hour].Val = val;
								}
							}
						}

						
						ParamList.Add(fider);
					}
					catch (OverflowException ex)
					{
						throw ex;
					}
					catch (ArgumentException ex)
					{
						throw ex;
					}
					catch (FormatException ex)
					{
						throw ex;
					}
					catch (Exception ex)
					{
						throw ex;
					}

					IPMaket item = (new PMaketIBSSupplierDataMMS()).Clone(this);

					return item;
				}
			}
			return null;
		}

		public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
		{
			// ParamList[0] is the date-to-feeders dictionary built by DoParsing.
			foreach (var kvpDate in ((Dictionary<DateTime, List<IPMaket.MaketData>>)maketItem.Maket.ParamList[0]))
			{
				// Feeders with no value on that day are removed, and days left with no feeders are
				// skipped.
				kvpDate.Value.RemoveAll(f => f.mParam.All(v => !v.IsDataPresent));
				if (kvpDate.Value.Count == 0) continue;

				// After the loop, the maket holds the date and list of the last processed day.
				maketItem.Maket.mDate = kvpDate.Key;
				maketItem.Maket.ParamList = new ArrayList(kvpDate.Value);

				this.AddToDataBaseCommon(taskId, maketItem, DBProcessTypeEnum.Graph);
			}

			return new SMaketProcessingResult()
			{
				DataPercentage = 100,
				ReturnCode = eMaketReturnCode.DataOk
			};
		}
	}
}

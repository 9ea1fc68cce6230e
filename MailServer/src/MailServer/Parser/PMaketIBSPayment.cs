/*
 * Parses a payment CSV file into Payment objects, using a column format stored per company or a
 * default one, and keeps them in ParamList. Parse errors for each row are logged. Payments that
 * already exist, or that repeat an earlier row of the same file, are flagged as duplicates but
 * still kept. AddToDataBase then saves every payment not flagged as an error and archives all of
 * them under the session. It reports the saved share as DataPercentage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ARM;
using ARM.Properties;
using Common;

namespace MailServer.Parser
{
	class PMaketIBSPayment : IPMaket
	{
		public PMaketIBSPayment()
		{
			maket = MaketTypes.Maket_IBS_Payments;
		}

		public PMaketIBSPayment(MailTaskRecord task): this()
		{
			mCodeCompany = task.ObjectId;
		}

		public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
		{
			StreamReader sr = new StreamReader(file, Encoding.GetEncoding(1251) ?? Encoding.Default);

			// The format is looked up by company code. When none is set, the default format is
			// used and a notice is logged.
			string stringFormat = MainVar.localDM.GetStringNE("SELECT val FROM sp_list WHERE denom = 'BANK_FORMAT' AND name_param = '{0}'", mCodeCompany);
			if (string.IsNullOrEmpty(stringFormat))
			{
				WWErrors.ToConsole(1, transportId, CommonResource.errCSVFormatNotSet, Payment.DefaultParseFormat);
				stringFormat = Payment.DefaultParseFormat;
			}

			List<FormatPart> format = Payment.GetFormat(stringFormat);
			// Every type in Payment.TypeNames must have a column in the format. Otherwise parsing
			// stops with an error naming the missing keys.
			if (!Payment.TypeNames.Values.All(t => format.Select(f => f.Type).Contains(t)))
				throw new Exception($"{CommonResource.errCSVNotAllColumnsSet}: {string.Join(", ", Payment.TypeNames.Where(t => !format.Select(f => f.Type).Contains(t.Value)).Select(t => t.Key).ToArray())}");

			string row;

			// The first data row is reported as row 1. The counter also advances for skipped empty
			// rows, so reported numbers follow the file's data lines.
			int numberRow = 1;
			while ((row = sr.ReadLine()) != null)
			{
				// The first line is a header. Only its field count is compared with the largest
				// column number in the format, and the file is rejected if that count is smaller.
				if (Payment.SplitCSV(row).Length < format.Max(f => f.Column)) throw new Exception(CommonResource.errWrongColumnsNumber);

				ParamList = new ArrayList();
				try
				{
					while ((row = sr.ReadLine()) != null)
					{
						Dictionary<ParseResult, String> errors;
						Payment payment = Payment.Parse(row, format, out errors);
						// Empty rows, and rows from which Parse produced no payment, are skipped
						// without a message.
						if (errors.ContainsKey(ParseResult.EmptyRow) || payment == null) { numberRow++; continue; }

						foreach (ParseResult errElement in new[] { ParseResult.Date, ParseResult.Time, ParseResult.Sum, ParseResult.Purpose, ParseResult.CompanyId, ParseResult.BillId })
						{
							if (errors.ContainsKey(errElement))
							{
								// Purpose and BillId problems are logged as warnings. The other
								// listed kinds are logged as attention with a "will not be saved"
								// note. This loop only logs, and the payment is still added below.
								bool isWarningMessage = errElement == ParseResult.Purpose || errElement == ParseResult.BillId;
								WWErrors.ToConsole(1, transportId, isWarningMessage ? "{0} {1}{2} - {3}." : "{0} {1}{2} - {3}, {4}.",
									isWarningMessage ? CommonResource.cWarning.ToUpper() : CommonResource.mAttention.ToUpper(), CommonResource.cRowNumber, numberRow, errors[errElement], CommonResource.errCSVPaymentWillNotBeSaved);
							}
						}

						// A duplicate is checked both against stored payments and against payments
						// already collected from this file. It stays in the list with Duplicate
						// status and IsError set, so it is archived but not saved.
						if (payment.IsExist() || payment.IsExist(ParamList.Cast<Payment>()))
						{
							WWErrors.ToConsole(1, transportId, "{0} {1}{2} - {3}, {4}.",
								CommonResource.mAttention.ToUpper(), CommonResource.cRowNumber, numberRow, CommonResource.errCSVDuplicatePayment, CommonResource.errCSVPaymentWillNotBeSaved);
							payment.Status = PaymentStatus.Duplicate;
							payment.IsError = true;
						}

						ParamList.Add(payment);

						numberRow++;
					}
				}
				catch (OverflowException ex)
				{
					throw new OverflowException();
				}
				catch (ArgumentException ex)
				{
					throw new ArgumentException();
				}
				catch (FormatException ex)
				{
					throw new FormatException();
				}
				catch (Exception ex)
				{
					throw ex;
				}

				IPMaket item = (new PMaketIBSPayment()).Clone(this);

				return item;
			}
			return null;
		}

		public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
		{
			List<Payment> listPaymentForDB = maketItem.Maket.ParamList.Cast<Payment>().ToList();

			foreach (Payment p in listPaymentForDB)
			{
				if (!p.IsError) p.Save();
				// Archiving happens for every payment, including those with errors.
				p.SaveToArchive(maketItem.SessionId, PaymentType.Payment);
			}

			// The percentage is integer division of valid payments by all payments; 7 valid of 9
			// gives 700 / 9 = 77. Any error gives DataTypeMissmatch. An empty list gives 0 and
			// DataOk.
			SMaketProcessingResult result = new SMaketProcessingResult()
			{
				DataPercentage = listPaymentForDB.Count == 0 ? 0 : listPaymentForDB.Count(p => !p.IsError) * 100 / listPaymentForDB.Count,
				ReturnCode = listPaymentForDB.Count > 0 && listPaymentForDB.Any(p => p.IsError) ? eMaketReturnCode.DataTypeMissmatch : eMaketReturnCode.DataOk
			};

			return result;
		}
	}
}

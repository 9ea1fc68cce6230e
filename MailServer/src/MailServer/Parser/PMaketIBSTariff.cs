/*
 * Reads a tariff table in which a header line of 25 semicolon fields names a Ukrainian month and
 * year. Each later line gives a day number and 24 hourly values. ParamList is built flat: a
 * DateTime for each day followed by its 24 doubles. AddToDataBase regroups that sequence by day
 * and inserts 24 ibs_tarif rows per day, one for each hour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ARM;
using Common;

namespace MailServer.Parser
{
	class PMaketIBSTariff : IPMaket
	{

		public PMaketIBSTariff()
		{
			maket = MaketTypes.Maket_IBS_Tariffs;
		}

		public override IPMaket DoParsing(FileStream fin, ref SMaketProcessingResult outDataResult, int inTransport)
		{
			StreamReader sr = new StreamReader(fin);

			string row;
			while ((row = sr.ReadLine()) != null)
			{
				// Both '.' and ',' are replaced with the current culture's separator, so either
				// form parses.
				string sDecSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

				string[] parts = row.Split(';');
				// The header must have exactly 25 fields, or parsing throws.
				if (parts.Length != 25) throw new Exception();

				ParamList = new ArrayList();
				string[] monthes = { "січень", "лютий", "березень", "квітень", "травень", "червень", "липень", "серпень", "вересень", "жовтень", "листопад", "грудень" };
				// The pattern matches a month name, a space, four digits and the letter р in the
				// lowercased first field. The fifth name in the list gives month 5.
				MatchCollection matches = new Regex(string.Format("({0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}) (\\d{{4,4}})р",
					monthes[0], monthes[1], monthes[2], monthes[3], monthes[4], monthes[5], monthes[6], monthes[7], monthes[8], monthes[9], monthes[10], monthes[11])).Matches(parts[0].ToLower());
				// If there is no match or more than one, the current month is used.
				DateTime currentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
				if (matches.Count == 1)
				{
					int year = DateTime.Now.Year;
					if (matches[0].Groups.Count >= 3 && monthes.Contains(matches[0].Groups[1].Value) && Int32.TryParse(matches[0].Groups[2].Value.TrimEnd('р'), out year))
					{
						currentDate = new DateTime(year, Array.IndexOf(monthes, matches[0].Groups[1].Value) + 1, 1);
					}
				}
				try
				{
					while ((row = sr.ReadLine()) != null)
					{
						parts = row.Split(';');
						// Rows with fewer than 25 fields, or whose first field is not a byte, are
						// skipped. A day number outside the month makes the DateTime constructor
						// throw.
						if (parts.Length < 25 || !Byte.TryParse(parts[0].Trim(), out Byte day)) continue;
						ParamList.Add(new DateTime(currentDate.Year, currentDate.Month, day));
						for (int i = 1; i <= 24; i++)
						{
							Double val;
							// Any hourly value that does not parse aborts the whole file.
							if (!Double.TryParse(parts[i].Trim().Replace(".", sDecSeparator).Replace(",", sDecSeparator), out val))
								throw new Exception();
							ParamList.Add(val);
						}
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
					throw new Exception();
				}

				IPMaket item = (new PMaketIBSTariff()).Clone(this);

				return item;
			}
			return null;
		}

		public override SMaketProcessingResult AddToDataBase(int inTaskID, SMaketItem myIMaket)
		{
			// Every row is written with company reference 1.
			int idCompany = 1;
			DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			List<double> vals = null;
			foreach (var v in myIMaket.Maket.ParamList)
			{
				if (v is DateTime)
				{
					// A new date flushes the previous day's values, which must number exactly 24.
					if (vals != null)
					{
						if (vals.Count != 24) throw new Exception();
						InsertVals(idCompany, date, vals);
					}
					date = (DateTime)v;
					vals = new List<double>();
				}
				else if (v is double)
				{
					vals.Add((double)v);
				}
			}
			// The last day has no following date, so it is flushed here after the loop.
			if (vals.Count != 24) throw new Exception();
			InsertVals(idCompany, date, vals);

			return new SMaketProcessingResult()
			{
				DataPercentage = 100,
				ReturnCode = eMaketReturnCode.DataOk
			};
		}

		private void InsertVals(int companyId, DateTime dt, List<double> vals)
		{
			for (int i = 0; i < 24; i++)
			{
				// Value i is stored at the day plus i hours, with class 0, ish25 0 and tariff type
				// 1; index 0 lands at 00:00 and index 23 at 23:00.
				MainVar.localDM.ExecCommandNE("INSERT INTO ibs_tarif (comp_ref, class_ref, dt, val, ish25, typetarif) VALUES ({0}, {1}, {2}, {3}, 0, {4})",
					companyId, 0, MainVar.DateToDateTimeFormat(dt.AddHours(i)), vals[i], 1);
			}
		}
	}
}

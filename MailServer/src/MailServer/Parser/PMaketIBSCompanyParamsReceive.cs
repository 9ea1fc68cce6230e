/*
 * Reads a CSV file in code page 1251 and turns it into a list of EDRPOU and personal account
 * pairs, then writes each account to the database as an IBS_NLIC parameter. The first line is
 * treated as a header and only its column count is checked. Each later row is logged and skipped
 * if it is too short or has an empty EDRPOU or account; otherwise it is added to ParamList.
 * AddToDataBase reads that list back from maketItem.Maket.ParamList. For each pair it finds the
 * tree node whose current IBS_EDRPOU equals the code and inserts the account for that node.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using ARM;
using ARM.Properties;
using Common;

namespace MailServer.Parser
{
	class PMaketIBSCompanyParamsReceive: IPMaket
	{
		/// <summary>
		/// Zero-based indexes into the split row. A row needs at least 22 fields (highest index 21
		/// plus one) to be usable.
		/// </summary>
		private const int colEDRPOU = 15;
		private const int colPersonalAcc = 21;

		/// <summary>
		/// Used as the value date when a node has no IBS_NLIC entry yet, so that first value is
		/// dated before any later one.
		/// </summary>
		private DateTime minDate = new DateTime(1753, 01, 01);

		public PMaketIBSCompanyParamsReceive()
		{
			maket = MaketTypes.Maket_IBS_CompanyParamsReceive;
		}

		public PMaketIBSCompanyParamsReceive(MailTaskRecord task) : this()
		{
			mCodeCompany = task.ObjectId;
		}

		public override IPMaket DoParsing(FileStream file, ref SMaketProcessingResult dataResult, int transportId)
		{
			StreamReader sr = new StreamReader(file, Encoding.GetEncoding(1251) ?? Encoding.Default);

			string row;
			int iRow = 0;
			// This loop runs at most once. It reads the header, the inner loop consumes the rest
			// of the file, and the method returns. An empty file returns null.
			while ((row = sr.ReadLine()) != null)
			{
				string[] parts = Payment.SplitCSV(row);

				// A short header throws here and aborts parsing, whereas short data rows below are
				// only skipped.
				CheckColumnsCount(false, ref parts);

				ParamList = new ArrayList();
				try
				{
					string msgRC = "Error in row {0}: {1}";
					while ((row = sr.ReadLine()) != null)
					{
						// Counts data rows from 1 with the header excluded, so the logged row
						// numbers match the data rows.
						iRow++;

						parts = Payment.SplitCSV(row);

						if (!CheckColumnsCount(true, ref parts))
						{
							WWErrors.ToConsole(1, transportId, msgRC, iRow, "wrong columns count.");
							continue;
						}

						if (string.IsNullOrEmpty(parts[colEDRPOU].Trim()))
						{
							WWErrors.ToConsole(1, transportId, msgRC, iRow, "EDRPOU is empty.");
							continue;
						}

						if (string.IsNullOrEmpty(parts[colPersonalAcc].Trim()))
						{
							WWErrors.ToConsole(1, transportId, msgRC, iRow, "personal account is empty.");
							continue;
						}

						ParamList.Add(new CompanyInfo(parts[colEDRPOU].Trim(), parts[colPersonalAcc].Trim()));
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

				IPMaket item = (new PMaketIBSCompanyParamsReceive()).Clone(this);

				return item;
			}
			return null;
		}

		/// <summary>
		/// Holds one accepted row. AddToDataBase casts each ParamList entry back to this type.
		/// </summary>
		private class CompanyInfo
		{
			public string EDRPOU { get; set; }
			public string PersonalAcc { get; set; }

			public CompanyInfo(string edrpou, string personalAcc)
			{
				this.EDRPOU = edrpou;
				this.PersonalAcc = personalAcc;
			}
		}

		public override SMaketProcessingResult AddToDataBase(int taskId, SMaketItem maketItem)
		{
			int transportId = ARM.Program.dbManager.GetTransportByTaskId(taskId);

			string sqlNow = MainVar.DateToDateFormat(DateTime.Today);
			string sqlMinDate = MainVar.DateToDateFormat(minDate);
			int userId = MainVar.UserInfo.userId;

			// The doubled braces survive interpolation as {0} and {1}, which ExecCommandNE fills
			// later with the node id and the escaped account. Because count(*) is an aggregate,
			// the SELECT yields exactly one row, so one row is inserted per call. It is dated
			// today if the node already has IBS_NLIC rows, otherwise minDate.
			string sql = $@"
INSERT INTO t_nodeparam (idnode, paramdenom, paramval, dateval, iduser)
SELECT {{0}}, 'IBS_NLIC', '{{1}}', CASE WHEN count(*) > 0 THEN {sqlNow} ELSE {sqlMinDate} END, {userId} FROM t_nodeparam WHERE idnode = {{0}} AND paramdenom = 'IBS_NLIC'";

			foreach (CompanyInfo ci in maketItem.Maket.ParamList)
			{
				// Single quotes are doubled because the code is placed inside an SQL string
				// literal; O'K becomes O''K.
				string sqlEdrpou = ci.EDRPOU.Replace("'", "''");
				// For each node, the subquery picks the IBS_EDRPOU value with the latest date not
				// after now. If every value is dated later, it falls back to the latest one
				// overall. Only nodes whose typedenom equals the MIN_TREE_LEVEL system parameter
				// are matched.
				var sqlFindCompany = $@"
SELECT ct.idnode FROM t_conftree ct
LEFT JOIN (SELECT idnode, paramval as edrpou FROM t_nodeparam np WHERE paramdenom = 'IBS_EDRPOU' AND dateval = COALESCE(
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_EDRPOU' AND nph.idnode = np.idnode AND nph.dateval <= {MainVar.SqlNow()}),
	(SELECT MAX(dateval) FROM t_nodeparam nph WHERE nph.paramdenom = 'IBS_EDRPOU' AND nph.idnode = np.idnode))) d ON d.idnode = ct.idnode
WHERE typedenom = (SELECT val FROM t_sysparam WHERE paramname = 'MIN_TREE_LEVEL') AND d.edrpou = '{sqlEdrpou}'";
				int idNode = MainVar.localDM.GetNumberNE(sqlFindCompany);

				// The lookup returns int.MinValue when no node matches. The row is logged and
				// skipped.
				if (idNode == int.MinValue)
				{
					WWErrors.ToConsole(1, transportId, "Company with EDRPOU = '{0}' not found!", ci.EDRPOU);
					continue;
				}

				if (MainVar.localDM.ExecCommandNE(sql, idNode, ci.PersonalAcc.Replace("'", "''")))
				{
					WWErrors.ToConsole(1, transportId, "Company with EDRPOU = '{0}' (id = {1}) personal account set to '{2}'", ci.EDRPOU, idNode, ci.PersonalAcc);
				}
				else
				{
					WWErrors.ToConsole(1, transportId, "Error while inserting to t_nodeparam");
				}
			}

			// Reports 100 percent and DataOk whatever number of companies were skipped or failed.
			return new SMaketProcessingResult()
			{
				DataPercentage = 100,
				ReturnCode = eMaketReturnCode.DataOk
			};
		}

		/// <summary>
		/// isContinue chooses the reaction to a short row: false throws, as for the header; true
		/// returns false so the caller can skip the row.
		/// </summary>
		private static bool CheckColumnsCount(bool isContinue, ref string[] parts)
		{
			if (parts.Length < new int[] { colEDRPOU, colPersonalAcc }.Max() + 1)
			{
				if (isContinue) return false;
				throw new Exception(CommonResource.errWrongColumnsNumber);
			}
			return true;
		}
	}
}

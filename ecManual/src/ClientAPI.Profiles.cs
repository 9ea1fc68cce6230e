/*
 * Reads load profiles and quality parameters from a remote search API, page by page. Each method
 * resets the shared cOffset field and fills a query template by replacing its placeholder words.
 * It POSTs the query, parses the JSON reply and passes its "data" element to json2Profile or
 * json2QualityParam to add to the result list. needDataRead decides on the parsed reply whether to
 * request another page.
 */
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Oracle.DataAccess.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ARM
{
	/// <summary>
	/// Класс API.
	/// </summary>
	public partial class ClientAPI
	{
		public List<cLoadProfile> GetAllMeterProfiles(Int32 deep)
		{
			// Resetting the shared offset makes each call start at the first page, not where an
			// earlier search stopped.
			cOffset = 0;
			List<cLoadProfile> lProfiles = new List<cLoadProfile>();
			dynamic jP;
			do //Цикл опрашивает сервер пока не будет прочитан запрошенный код или закончатся данные
			{
                // Placeholders are replaced as plain text. For example, deep = 7 sets DT_START to
                // midnight seven days before today, an empty METER_LN adds no meter filter, and
                // the OBIS list becomes 'a','b'.
                String sQuery = cProfileReq.Replace("OFFSET", this.cOffset.ToString()).Replace("LIMIT", cLimit.ToString()).Replace("DT_START", DateTime.Today.AddDays(-deep).ToString(cJsonDt)).Replace("METER_LN", "").Replace("OBIS_CODES", "'" + String.Join("','", this.lpObis) + "'");
				String sResult;
				// A failed request throws, with the response text as the message.
				if (!this.SendRequest(this.apiUrl, "load-profiles/search", ClientAPI.cPOST, sQuery, out sResult))
					throw new Exception(sResult);
				try
				{
					jP = JsonConvert.DeserializeObject(sResult);
				}
				catch
				{
					// A reply that cannot be parsed adds no data, and needDataRead then receives
					// null.
					jP = null;
				}
				dynamic data = jP?["data"];
				if (data != null)
					this.json2Profile(data, lProfiles);
			} while (this.needDataRead(jP));

			return lProfiles;
		}

		public List<cLoadProfile> GetProfileList(cApiGetData reqData)
		{
			cOffset = 0;
			List<cLoadProfile> lProfiles = new List<cLoadProfile>();
			dynamic jP;
			do //Цикл опрашивает сервер пока не будет прочитан запрошенный код или закончатся данные
			{
				// Here METER_LN adds an equality filter on logical_device_name with reqData.ln,
				// and the start date comes from reqData.dtStart.
				String sQuery = cProfileReq.Replace("OFFSET", String.Format("{0}", this.cOffset)).Replace("LIMIT", String.Format("{0}", cLimit)).Replace("DT_START", reqData.dtStart.ToString(cJsonDt)).Replace("METER_LN", ", 'logical_device_name': {'eq': '" + reqData.ln + "'}").Replace("OBIS_CODES", "'" + String.Join("','", this.lpObis) + "'");
				String sResult;
				if (!this.SendRequest(this.apiUrl, "load-profiles/search", ClientAPI.cPOST, sQuery, out sResult))
					throw new Exception(sResult);
				try
				{
					jP = JsonConvert.DeserializeObject(sResult);
				}
				catch
				{
					jP = null;
				}
				dynamic data = jP?["data"];
				if (data != null)
					this.json2Profile(data, lProfiles);
			} while (this.needDataRead(jP));

			return lProfiles;
		}

		public List<cQualityParams> GetAllMeterQualityParams(Int32 deep, Boolean isGr = false)
		{
			cOffset = 0;
			List<cQualityParams> lQpParams = new List<cQualityParams>();
			dynamic jP;
			do //Цикл опрашивает сервер пока не будет прочитан запрошенный код или закончатся данные
			{
				String sQuery = cQualityReq.Replace("OFFSET", cOffset.ToString()).Replace("LIMIT", cLimit.ToString()).Replace("DT_START", DateTime.Today.AddDays(-deep).ToString(cJsonDt)).Replace("METER_LN", "").Replace("OBIS_CODES", "'" + String.Join("','", isGr ? qpGrObis :qpObis) + "'");
				String sResult;
				// isGr switches both the OBIS list and the endpoint, from instant values to
				// average-value profiles.
				if (!SendRequest(apiUrl, isGr ? "average-value-profiles/search" : "instant-values/search", cPOST, sQuery, out sResult))
					throw new Exception(sResult);
				try
				{
					jP = JsonConvert.DeserializeObject(sResult);
				}
				catch
				{
					jP = null;
				}
				dynamic data = jP?["data"];
				if (data != null)
					json2QualityParam(data, lQpParams, isGr);
			} while (needDataRead(jP));

			return lQpParams;
		}
	}
}

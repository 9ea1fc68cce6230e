/*
 * Holds the upload type names and the parsed JSON reply of an upload service, with checks on its
 * status text.
 */
namespace MailServer.Dispatcher {
	using System;
	using System.Net.Http;
	using System.Linq;
	using System.Net.Http.Headers;
	using System.ServiceModel.Security;
	using Common;
	using Newtonsoft.Json;
	

	static internal class GarPokUploadType {
		public static string New = "new";
		public static string Update = "update";
	}

	class GarPokResult {
		public int id;
		public string status;
		public string message;
		public int operation_id;

		public GarPokResult() {
		}
		/// <summary>
		/// Deserializes with Newtonsoft.Json and copies the four fields; parse errors reach the
		/// caller.
		/// </summary>
		public GarPokResult(string jsonResult) {
			GarPokResult result;

			try {
				result = JsonConvert.DeserializeObject<GarPokResult>(jsonResult);
			} catch (Exception ex) {
				throw ex;
			}
			id = result.id;
			status = result.status;
			message = result.message;
			operation_id = result.operation_id;
		}

		static readonly string [] _okValues = { "ок", "ok", "success" };
		public bool IsOk {
			get {
				// The trimmed, lower-cased status must be one of three accepted values; a null or
				// empty status is never ok.
				return !string.IsNullOrEmpty( status ) && _okValues.Contains( status.Trim().ToLower() );
			}
		}

		public bool IsWaiting {
			get {
				// An exact, case-sensitive match after trimming.
				return !string.IsNullOrEmpty( status ) && status.Trim() == "wait";
			}
		}
	}
}

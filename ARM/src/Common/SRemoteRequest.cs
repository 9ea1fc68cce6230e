/*
 * Holds one remote command request with its id, request time, command, extra text and data date,
 * plus the two HTTP method strings used as transport defaults.
 */
namespace Common
{
	/// <summary>
	/// Структура запроса на выполнение команды
	/// </summary>
	public struct SRemoteRequest
	{
		public int				IdRequest		{ get; set; }
		public System.DateTime	DtRequest		{ get; set; }
		public ConfigRemoteCmd	Command			{ get; set; }
		public string			AddInfo			{ get; set; }
		public System.DateTime	DtData			{ get; set; }

		#region Конструкторы

		/// <summary>
		/// The int argument is ignored; it only provides a call that resets the properties to 0,
		/// MinValue, None and empty.
		/// </summary>
		public SRemoteRequest( int i )
		{
			IdRequest = 0;
			DtRequest = System.DateTime.MinValue;
			Command = ConfigRemoteCmd.None;
			AddInfo = string.Empty;
			DtData = System.DateTime.MinValue;
		}

		public SRemoteRequest( int idRequest, System.DateTime dtRequest, ConfigRemoteCmd command, string addInfo, System.DateTime dtDate )
		{
			IdRequest = idRequest;
			DtRequest = dtRequest;
			Command = command;
			AddInfo = addInfo;
			DtData = dtDate;
		}
		#endregion
	} //End SRemoteRequest

	public static class WebMethodType
	{
		public static string GET = "GET";
		public static string POST = "POST";
	}
} //End Common

using System;

namespace ARM
{
    public abstract class ecRemote
    {
    	/// <summary>
    	/// Numeric values travel between client and server, so changing them breaks compatibility
    	/// with the other side.
    	/// </summary>
    	public enum RequestType : int
		{
			Unknown = 0,
			//Считывает время на счетчике
			GetMeterTime = 19,
			//Отправляет запрос к серверу о состоянии реле
			GetRelayState = 20,
			//Запрос на изменение состояния реле на счетчике
			SetRelayState = 21,
			//Установить время от сервера
			SetMeterTime = 23,
			GetMeterUserString = 29,
			SetMeterUserString = 30,
			GetMeterParams = 31,
			SetMeterParams = 32,
			ExecAlarm = 33,
			GetEnergyParam = 34,
			SetTU = 35,
            /// <summary>
            /// Shares code 126 with ResponseType.DLMSData, so DLMS traffic uses the same number
            /// both ways.
            /// </summary>
            DLMSData = 126
		}
		// Коды ошибок 253,254,255 не используются для отображения пользователю в интерфейсе программы, 
		// используются для формирования ответа от сервера к клиенту в случае совсем не правильного формата данных 
		public enum ResponseError : int
		{
            None = 0,
            /// <summary>
            /// В команде указан неверный интервал опроса счетчиков
            /// </summary>
            WrongInterval = 1,
			/// <summary>
			/// Codes 1 to 8 are shown to the user; keep them below 253.
			/// </summary>
			FiderNotFound = 2,
			Exception = 3,
			/// <summary>
			/// Ошибка чтения данных с основного счетчика
			/// </summary>
			ReadMeterError = 4,
			/// <summary>
			/// Ошибка рукопожатия с основным счетчиком
			/// </summary>
			ReadMeterHandshakeError = 5,
			ReadMeterUnknownCommand = 6,
			IncorrectCommandParameters = 7,
			/// <summary>
			/// Порта не свободен для выполнения команды
			/// </summary>
			PortIsBusy = 8,
			/// <summary>
			/// Неизвестная или неправильная версия для команды
			/// </summary>
			UnsupportedVersion = 253,
			/// <summary>
			/// Неизвестная команда, требующая ответного кода
			/// </summary>
			UnknownCommand = 254,
			/// <summary>
			/// Codes 253 to 255 only mark malformed exchanges, never user-facing errors.
			/// </summary>
			Error = 255
		}
		/// <summary>
		/// Values are wire codes; Error shares 255 with ResponseError.Error.
		/// </summary>
		public enum ResponseType : int
		{
			Unknown = 0,
			Normal = 6,
			//Данные о времени на счетчиках. При 4 счетчиках данные будут выглядить следующим образом: "d.m.y h:m:s;d.m.y h:m:s;-;-;"
			MeterTime = 7,
			//Прием общего состояния реле нескольких счетчиков
			RelayState = 8,
			/// <summary>
			/// Carries no meter data; it signals the end of the session.
			/// </summary>
			CloseConnection = 10,
			//Получает данные строки пользователя со счетчика
			MeterUserString = 16,
			DLMSData = 126,
			Error = 255
		};
	}
}

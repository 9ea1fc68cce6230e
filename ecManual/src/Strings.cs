using System;

namespace ARM
{
    /// <summary>
    /// Equals and GetHashCode are already inherited from object, so any implementing class meets
    /// them even without overriding.
    /// </summary>
    public interface ILanguageTemplate
    {
        string Name { get; set; }
        string NativeName { get; set; }
        string ISOCode { get; set; }
        string Culture { get; set; }
        bool Equals(object obj);
        int GetHashCode();
    }

    /// <summary>
    /// Lower values are more severe, from ERROR (1) to TRACE (5).
    /// </summary>
    public enum MsgType
    {
        ERROR = 1,
        WARNING = 2,
        MSG = 3,
        DEBUG = 4,
        TRACE = 5
    }

	/// <summary>
	/// Values are explicit with gaps (18, 19 and 45 to 99 are unused). Keep existing numbers when
	/// adding codes so values already in use keep their meaning.
	/// </summary>
	public enum ecErrors
	{
		/// <summary>
		/// Zero is the only success value; every other code means a failure or an interruption.
		/// </summary>
		NO_ERRORS = 0,							// Нет ошибок
		PacketTooShort = 1,						//-\FramingTooSmall
		BadStartChar = 2,						//-\BadStartSymbol
		BadProtocolConfig = 3,					//-\WrongRequest
		BadStopChar = 4,						//-\BadEndSymbol
		BadBufferPointer = 5,					//-\BadPointer
		BadCheckSum = 6,						//-\BadCheckSum

		SizeOutOfRange = 7,

		UnknownType = 8,						//-\WrongTypeOfObject
		BadLinkAddres = 9,						//-\InappropriateSubordination
		BufferTooShort = 10,					//-\BufferSmall
		NotSuported = 11,                       //-\NoSupport
		BadNetworkStream = 12,					//-\BadNetThread
		ReadError = 13,							//-\ReadError

		MakePackError = 14,                     //-\MakePackError

		WriteError = 15,						//-\WriteError

		RequestFinished = 16,					//-\eDone
		ProcessDataExcption = 17,				//-\ProcessDataExcption()

		NoRequests = 20,						//-\NoMessageAccept
		SyncMaxError = 21,						//-\SynchronMaxError

		Exception = 22,							//-\SystemException

		ConnectionTimeLimit = 23,				//-\ClosedByTime

		WrongCommonAsduAdress = 24,				//-\WrongCommonAsduAdress

		FileOperationError = 25,				//-\FileOperationError
		NoClient = 26,							//-\NoClient
		CreateConnectionFail = 27,				//-\FailOpenNetConnection
		DataBaseParametrError = 28,				//-\DataBaseParametrError
		CloseConnectionFail = 29,				//-\CloseConnectionFail
        ParametrError = 30,						//-\ParamError
        PortNotFound = 31,						//-\PortNotFound
        UnknownResult = 32,						//-\Unknown result
		InitError = 33,							//-\IEC104InitError

		HandShakeError = 34,					//-\HandShakeError

		DataBaseConnectionError = 35,			//-\DataBaseConnectionError

		PortError = 36,							//-\PortError

		DataBaseWriteError = 37,				//-\WriteToBDError

		CloseDeviceError = 38,				    //-\CloseDeviceError

        Cancel = 39,                            // Прервано пользователем

        NotFullData = 40,

        CreateConnectionFail_Busy = 41,         //eSendError

        NoReadData = 42,

        CrcError = 43,

        NoMetersFound = 44,                    // В базе не найдено счетчиков

        /// <summary>
        /// MeterTimeDiff stands apart at 100, away from the communication errors.
        /// </summary>
        MeterTimeDiff = 100                    // Разница во времени с часами ПК большее указанной в настройках
    }

}

namespace Common
{
    /// <summary> 
    /// Команды от клиентов
    /// </summary>
    public enum ConfigRemoteCmd
    {
        /// <summary>
        /// These numbers are sent between clients and the server, so both sides must agree on each
        /// value.
        /// </summary>
        TaskReqByIDTask = 0,
        TaskReqByIDTransport = 1,

        AutoStart = 2,
        AutoStop = 3,

        MailerStatusReq = 4,

        UPPDManualDataAsking = 5,
        UPPDManualDataSending = 6,

        /// <summary>
        /// Клиент запрашивает данные о подготовленных маркетах
        /// </summary>
        ReadyMaketDataAsking = 7,
        /// <summary>
        /// клиент отправляет данные о подготовленных маркетах
        /// </summary>
        ReadyMaketDataSending = 8,

        SendAlarmMail =9,

        ExecuteScriptInSetupDB = 10,

        /// <summary>
        /// None is 99, well above the real commands, so new commands can take 10 and up.
        /// </summary>
        None = 99,
    }
}

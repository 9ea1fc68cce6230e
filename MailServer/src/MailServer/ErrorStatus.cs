namespace ARM
{
    /// <summary>
    /// Codes of the start-up steps: TEST_OPER is the common log (transport 0), CANCEL is what
    /// Pwd.CheckPwd returns when the login dialog is closed.
    /// </summary>
    public static class ErrorStatus
    {
        public const int TEST_OPER = 0;
        public const int NO_ERROR = 0;
        public const int ERROR = 1;
        public const int DB_ERROR = 2;
        public const int CANCEL = -2;
    }

    /// <summary>
    /// Log levels of WWErrors.ToConsole: a message is written when its level is at or below LoggerLevel.
    /// </summary>
    public static class MsgLevel
    {
        public const int Normal = 1;
        public const int Detailed = 3;
    }
}

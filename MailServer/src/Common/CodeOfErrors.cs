namespace Common
{
    /// <summary>
    /// Log levels of the maket tasks (cast to int for WWErrors.ToConsole); higher is more detailed.
    /// </summary>
    public enum CodeOfErrors
    {
        FAIL = 1,
        ERROR = 1,
        WARN = 2,
        TRAFF = 4
    }

    /// <summary>
    /// Log levels of the background task for WWErrors.ToConsole.
    /// </summary>
    public static class WWErrorLevels
    {
        public const int eError = 1;
        public const int eInformation = 2;
        public const int eDebug = 4;
    }
}

namespace Common
{
    /// <summary>
    /// Log levels of the archive and parser steps for WWErrors.ToConsole.
    /// </summary>
    public static class LogLevel
    {
        public const int ERROR = 1;
        public const int High = 1;
        public const int Medium = 2;
        public const int Low = 3;
        public const int TRACE = 4;
    }

    /// <summary>
    /// Log level of the mail archive messages.
    /// </summary>
    public enum ConsoleMsgType
    {
        MailError = 1,
        MailDebug = 3
    }
}

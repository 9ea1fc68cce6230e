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

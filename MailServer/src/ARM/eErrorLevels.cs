using System;

namespace ARM
{
    /// <summary>
    /// Log level of the data hub exchange dumps.
    /// </summary>
    public enum eErrorLevels
    {
        Info = 3
    }

    public static class EnumIntExtentions
    {
        public static int AsInt(this Enum value) => Convert.ToInt32(value);
    }
}

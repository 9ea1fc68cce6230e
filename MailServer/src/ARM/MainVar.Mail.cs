/*
 * Adds string constants to the shared MainVar class. Each constant's value is exactly its own
 * name, so code can refer to template tags by symbol instead of repeating literal text.
 */
namespace ARM
{
    public static partial class MainVar
    {
        // Tag names of the maket templates that the template parser looks for.
        public const string Node_Param = "Node_Param";
        public const string Node_Inform = "Node_Inform";
        public const string ReadingVal = "ReadingVal";
        public const string Readings25 = "Readings25";
        public const string Readings50 = "Readings50";
        public const string DataFullness = "DataFullness";
        public const string ListFidersUnread = "ListFidersUnread";
        public const string DataUnbalance = "DataUnbalance";
        public const string AvgVal = "AvgVal";
        public const string MinVal = "MinVal";
        public const string MaxVal = "MaxVal";
        public const string SumVal = "SumVal";
        /// <summary>
        /// SumVal0 and SumVal1 are separate tags from SumVal; templates must use the exact
        /// spelling, since matching is by these literal values.
        /// </summary>
        public const string SumVal0 = "SumVal0";
        public const string SumVal1 = "SumVal1";
        public const string Saldo = "Saldo";
    }
}

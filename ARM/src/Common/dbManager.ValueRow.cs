namespace Common
{
    /// <summary>
    /// One value row read by dbManager.Scopes (ReadValueRow): feeder, interval index, value, rcode,
    /// direction and the extra-hour flag. It stands where the code had an anonymous type.
    /// </summary>
    internal sealed class ValueRow<TFiderId, TInd, TVal, TRcode, TDr, TIsH25>
    {
        public TFiderId FiderId { get; }
        public TInd Ind { get; }
        public TVal Val { get; }
        public TRcode Rcode { get; }
        public TDr Dr { get; }
        public TIsH25 IsH25 { get; }

        public ValueRow(TFiderId fiderId, TInd ind, TVal val, TRcode rcode, TDr dr, TIsH25 isH25)
        {
            FiderId = fiderId;
            Ind = ind;
            Val = val;
            Rcode = rcode;
            Dr = dr;
            IsH25 = isH25;
        }
    }
}

namespace Common
{
    partial class dbManager
    {
        /// <summary>
        /// The state that TaskScope's helpers read: the task, the extra-hour handling, the number of
        /// values a day, the dbManager they belong to, the interval and the value factor.
        /// </summary>
        private sealed partial class TaskScope
        {
            public MailTaskRecord task;
            public bool h25;
            public int maxInd;
            public dbManager manager;
            public int integration;
            public double dataKoef;
        }
    }
}

namespace Office
{
    /// <summary>
    /// Log levels of the table makets' parsing steps, and the sheet the table document opens.
    /// </summary>
    public static class ConstantFileNameFlags
    {
        public const int FileLog = 1;
        public const int SQLLog = 3;
        public const int IdenAct = 4;
        public const int Excel = 1;
    }
}

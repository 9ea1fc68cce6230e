namespace Common
{
    /// <summary>
    /// Recalculation modes of Recalc.RecalcArchiveData/RecalcPakazGr used by the mail server.
    /// </summary>
    public static class OBDERENLogs
    {
        public static class ProcessType
        {
            public const int MailServerDaily = 0;
            public const int MailServerMonthly = 2;
        }
    }
}

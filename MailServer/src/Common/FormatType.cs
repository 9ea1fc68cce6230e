namespace Common
{
    public enum FormatType : byte
    {
        /// <summary>
        /// Date is 0, so an unset FormatType reads as Date.
        /// </summary>
        Date, //если любой тип - дата и время, иначе - только для дат //Format=yyyy-MM-dd HH:mm:ss;dd.MM.yyyy
        Time,
        EDRPOU,
        Purpose,
        Sum
    }
}

namespace Common
{
    /// <summary>
    /// тип ручного этапа получения данных УППД от КРДН
    /// </summary>
    public enum UPPDManualStep
    {
        /// <summary>
        /// автоматический режим
        /// </summary>
        NONE,
        /// <summary>
        /// запрос данных УППД
        /// </summary>
        UPPD_DATA_ASKING,
        /// <summary>
        /// приём и распаковка данных УППД
        /// </summary>
        UPPD_DATA_SENDING,
        /// <summary>
        /// запрос готовых к рассылке макетов
        /// </summary>
        READY_MAKET_ASKING,
        /// <summary>
        /// приём и распаковка готовых к рассылке макетов
        /// </summary>
        READY_MAKET_SENDING

    }
}

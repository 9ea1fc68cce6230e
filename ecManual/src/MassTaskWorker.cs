namespace ARM
{
    /// <summary>
    /// Выполнение массовых задач: состояния счетчика задачи (t_MassFiders.status)
    /// </summary>
    public static class MassTaskWorker
    {
        public enum cStatusFid
        {
            completed
        }
    }
}

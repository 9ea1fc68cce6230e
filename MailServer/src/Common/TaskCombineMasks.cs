namespace Common
{
    // маска в свойствах задачи
    /// <summary>
    /// Маска свойств задачи
    /// </summary>
    public enum TaskCombineMasks
    {
        /// <summary>
        /// Признак активности задачи
        /// 0 - не активна, 1 - активна
        /// </summary>
        IsActive = 1,
        /// <summary>
        /// Добавлять в конец файла двоеточие 0 - нет, 1 - да
        /// </summary>
        FinalColon = 2,
        /// <summary>
        /// Добавлять в конец файла возврат каретки 0 - нет, 1 - да
        /// </summary>
        FinalCR = 4,
        /// <summary>
        /// Устанавливается из схемы (XML->Koef) признак использования коэффициента учета направления
        /// </summary>
        UseKoef = 8,
        /// <summary>
        /// Сменить направление на противоположное
        /// </summary>
        RevertDr = 16,
        /// <summary>
        /// Признак использования учета потерь 0 - нет, 1 - да
        /// </summary>
        UseLoss = 32,
        /// <summary>
        /// признак отправки только полных данных 0 - нет, 1 - да
        /// </summary>
        SendFullDataOnly = 64,
        /// <summary>
        /// The flag has no description; the number in its name is read as it stands.
        /// </summary>
        Without4950HalfHour = 128,
        /// <summary>
        /// Только потери 0 - нет, 1 - да
        /// KRD->SENT
        /// </summary>
        LossOnly = 256,
        /// <summary>
        /// считывание сырых данных по FiderId (используется для КрДн)
        /// </summary>
        RawIdAsGroupId = 512,
        /// <summary>
        /// Техничекие потери автокомпенсация 0 - нет, 1 - да
        /// </summary>
        AutoCompensation = 1024,
        /// <summary>
        /// Прогнозирование
        /// </summary>
        IsForecast = 2048,
        /// <summary>
        /// Группировка получасового массива ночи в соответствии с календарем чисел
        /// </summary>
        H25AtNaturalPosition = 4096
    }
}

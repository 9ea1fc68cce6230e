namespace ARM
{
    /// <summary>
    /// Статус заявки на отзыв технических параметров
    /// </summary>
    public enum IBSReqStatus
    {
        /// <summary>
        /// Primary is 0, the default value of the enum, and marks an invalid request.
        /// </summary>
        Primary = 0, // недействительная заявка
        New = 1, // заявка создана, в базе не отредактирована
        Accepted = 2, // заявка подтверждена
        Rejected = 3, // заявка отменена
    }
}

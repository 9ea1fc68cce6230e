using ARM.UI;
namespace ARM
{
  /// <summary>
  /// Unknown is -1, so the default value 0 means Added, not Unknown.
  /// </summary>
  public enum eTaskState
  {
      /// <summary>
      /// Each state's description key is "eTaskState" followed by its number, for example
      /// "eTaskState-1". A renumbered state needs its key changed to match.
      /// </summary>
      [LDescription("eTaskState-1")]
      Unknown = -1,
      [LDescription("eTaskState0")]
      Added = 0, // задание добавлено
      [LDescription("eTaskState1")]
      InProcess = 1,  // задание в обработке
      [LDescription("eTaskState2")]
      Paused = 2,   // задание приостановлено
      /// <summary>
      /// Canceled covers a connection that could not be opened, while CanceledByUser covers a stop
      /// file.
      /// </summary>
      [LDescription("eTaskState3")]
      Canceled = 3,   // отменен, не удалось открыть связь
      [LDescription("eTaskState4")]
      CanceledByUser = 4,  // отменен стоп-файлом
      [LDescription("eTaskState5")]
      ExecSuccess = 5, // выполнен успешно - завершен
      [LDescription("eTaskState6")]
      ExecWithError = 6, // выполнен с ошибкой
      /// <summary>
      /// ExecSuccess and ExecWithError come before Done and DoneWithError in the numbering.
      /// </summary>
      [LDescription("eTaskState7")]
      Done = 7,     // обработан  
      [LDescription("eTaskState8")]
      DoneWithError = 8    // Обработан с ошибкой
  }
}

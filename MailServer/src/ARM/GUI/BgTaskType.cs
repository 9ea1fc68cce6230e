namespace ARM.GUI
{
  /// <summary>
  /// ByTransportId is 0 and ByTaskId is 1, by position. Reordering them changes those values.
  /// </summary>
  public enum BgTaskType
  {
      ByTransportId,
      ByTaskId,
      /// <summary>
      /// переключить из режима ручного запуска в авто и обратно
      /// </summary>
      Automatic,
      ByTransport = ByTransportId,
      ByTask = ByTaskId,
  }
}

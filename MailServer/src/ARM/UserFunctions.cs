namespace ARM
{
  /// <summary>
  /// Values are fixed one by one. Null is 0 and means no restriction.
  /// </summary>
  public enum UserFunctions
  {
      /// <summary>
      /// нет ограничений
      /// </summary>
      Null = 0,

      /// <summary>
      /// Права на запуск формы Параметры
      /// </summary>
      SystemSetup = 01,
      /// <summary>
      /// Права на запуск запрашивателя
      /// </summary>
      RemoteReq = 02,

      /// <summary>
      /// Настройка параметров точки учета
      /// </summary>
      AccPointEdit = 03,
      /// <summary>
      /// Установка параметров запроса точки учета
      /// </summary>
      ReqPointEdit = 04,

      /// <summary>
      /// Настройка параметров составления маркета
      /// </summary>
      MaketEdit = 05,
      /// <summary>
      /// Владелец параметров, считаемых по формуле
      /// </summary>
      CalcParamEdit = 06,
      /// <summary>
      /// Владелец лимитов на КО и на ОДПУ
      /// </summary>
      LimitEdit = 07,
      /// <summary>
      /// Владелец угловой коэффициент для перевода мощности в Актив
      /// </summary>
      LossEdit = 08,
      /// <summary>
      /// Редактор скриптовых формул
      /// </summary>
      ScriptEdit = 09,
      /// <summary>
      /// Расчет прогноза и заполнения
      /// </summary>
      ForecastAndFill = 10,
      /// <summary>
      /// Работа с графическими схемами
      /// </summary>
      SchemeEdit = 11,
      /// <summary>
      /// Справочник зон суток
      /// </summary>
      DayZoneEdit = 12,
      /// <summary>
      /// Справочник организаций
      /// </summary>
      FirmEdit = 13,
      /// <summary>
      /// Редактор email адресов
      /// </summary>
      EmailEdit = 14,
      /// <summary>
      /// Экспорт конфигурации
      /// </summary>
      ExportConf = 15,
      /// <summary>
      /// Импорт конфигурации
      /// </summary>
      ImportConf = 16,
      /// <summary>
      /// Таблицы для экспорта
      /// </summary>
      TableExpot = 17,
      /// <summary>
      /// Справочник групп и подгрупп
      /// </summary>
      TreeNodeDict = 18,
      /// <summary>
      /// Справочник формул групп и подгрупп
      /// </summary>
      NodeParamDict = 19,
      /// <summary>
      /// Журнал ввода/вывода в стандартный маркет
      /// </summary>
      JourInOutMaket = 20,
      /// <summary>
      /// Журнал событий тревог и т.п.
      /// </summary>
      EventJourView = 21,
      /// <summary>
      /// Журнал нормативов мощности
      /// </summary>
      DataCapacity = 22,
      /// <summary>
      /// Журнал качества данных запросов
      /// </summary>
      ReqQuality = 23,
      /// <summary>
      /// Ввод / Вывод в стандартный маркет
      /// </summary>
      InOutMaket = 24,
      /// <summary>
      /// Тестирование периодов запросов и данных
      /// </summary>
      AccPRequestPeriodity = 25,
      /// <summary>
      /// Редактор установок точек учета для метрологов
      /// </summary>
      Metrology = 26,
      /// <summary>
      /// Редактор для тбирки времени счетчика
      /// </summary>
      MeterTime = 27,
      /// <summary>
      /// Дополнительная вкладка для редактора ссылок
      /// </summary>
      JourMeterChng = 28,
      /// <summary>
      /// Журнал переключения схем Обходов
      /// </summary>
      BypassSelector = 29,
      /// <summary>
      /// Работа с прогнозами
      /// </summary>
      Forecast = 30,
      /// <summary>
      /// Привязка справочника групп точек учета к адресам протоколов 104
      /// </summary>
      Prot104Adr = 31,
      /// <summary>
      /// Справочник типов формул потерь
      /// </summary>
      LossTypeDict = 32,
      /// <summary>
      /// Справочник типов маркетов
      /// </summary>
      MaketTypeDict = 33,
      /// <summary>
      /// Справочник Коэффициентов
      /// </summary>
      KoeffDict = 34,
      /// <summary>
      /// Справочник дат и праздничных дней
      /// </summary>
      DateDict = 35,
      /// <summary>
      /// Справочник второстепенных точек учета
      /// </summary>
      ReqSecDict = 36,
      /// <summary>
      /// Справочник скриптов
      /// </summary>
      ScriptDict = 37,
      /// <summary>
      /// Справочник ошибок для скриптов
      /// </summary>
      ErrScriptDict = 38,
      /// <summary>
      /// Справочник словарей
      /// </summary>
      DictDict = 39,

      /// <summary>
      /// создание массовых задач FW7
      /// </summary>
      MassTaskCreate = 86,
      /// <summary>
      /// подтверждение и отмена массовых задач FW7
      /// </summary>
      MassTaskConfirm = 87,
  }
}

namespace ARM
{
  /// <summary>
  /// Values come in Insert, Update and Delete triples, starting at 101.
  /// </summary>
  public enum SQL
  {
      // машруты
      sp_Shina_Insert = 101,
      sp_Shina_Update = 102,
      sp_Shina_Delete = 103,
      // типы фидеров
      sp_TypeFiders_Insert = 104,
      sp_TypeFiders_Update = 105,
      sp_TypeFiders_Delete = 106,
      // типы счетчиков
      sp_TypeSchet_Insert = 107,
      sp_TypeSchet_Update = 108,
      sp_TypeSchet_Delete = 109,
      // справочник групп
      sp_GRCom_Insert = 110,
      sp_GRCom_Update = 111,
      sp_GRCom_Delete = 112,
      // типы портов
      sp_TypePort_Insert = 113,
      sp_TypePort_Update = 114,
      sp_TypePort_Delete = 115,
      // зоны суток
      gr_Descr_Insert = 116,
      gr_Descr_Update = 117,
      gr_Descr_Delete = 118,
      // объекты
      t_Objects_Insert = 119,
      t_Objects_Update = 120,
      t_Objects_Delete = 121,
      // фидеры
      t_Schet_Insert = 122,
      t_Schet_Update = 123,
      /// <summary>
      /// помечает фидер удаленным, но фактически он существует и приносит данные для проверки, учета или другого использования
      /// </summary>
      t_Schet_Mark_Delete = 124,        
      /// <summary>
      /// устаревший метод 2с, необходим для работы с старым ARM
      /// </summary>
      t_Schet_Delete = 125,

      // маршруты
      t_Shina_Insert = 151,
      t_Shina_Update = 152,
      t_Shina_Delete = 153,
  }
}

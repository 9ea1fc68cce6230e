using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using ARM;

namespace Common
{
    /// <summary>
    /// Обертка для получения значений из шаблонов
    /// </summary>
    public partial class TemplateParser
    {
        /// <summary>
        /// Список всех тегов
        /// </summary>
        public static List<string> TagsList = typeof(Tags).GetFields().Where(f => f.Name.StartsWith("TAG_") && f.FieldType.FullName == typeof(string).FullName)
                                                             .Select(f => f.GetValue(null).ToString()).ToList();

        /// <summary>
        /// Список объединений по умолчанию
        /// </summary>
        public static List<string> DefaultGroupingList = typeof(Tags).GetFields().Where(f => f.Name.StartsWith("GRP_") && f.FieldType.FullName == typeof(String).FullName)
                                                      .Select(f => f.GetValue(null).ToString()).ToList();

        /// <summary>
        /// Типы значений 30 и 60 минут
        /// </summary>
        private static readonly ElemType[] Gr30_60_All = new ElemType[] { ElemType.Gr30, ElemType.Gr60, ElemType.Val60All };

        /// <summary>
        /// Теги автоматического чтения
        /// </summary>
        public static readonly string[] Autoread_Tags = new string[] { "Autoread", "Autoread_all", "Autoread_zn1", "Autoread_zn2", "Autoread_zn3" };
    }
}

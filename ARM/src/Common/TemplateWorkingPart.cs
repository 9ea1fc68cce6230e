using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// How the elements of a template part are grouped into blocks.
    /// </summary>
    public enum GroupingOperatorType
    {
        None,
        ByParamIdent
    }

    /// <summary>
    /// Рабочая фигура, элемент списка в шаблоне
    /// </summary>
    public class TemplateWorkingPart
    {
        /// <summary>
        /// Сам шаблон в виде строки
        /// </summary>
        public string Template;
        /// <summary>
        /// Тип фигуры
        /// </summary>
        public WPTemplateType TemplateType;
        /// <summary>
        /// Тип гуппировки(если это фигура группировки)
        /// </summary>
        public string GroupingType;
        /// <summary>
        /// Родительская фигура
        /// </summary>
        public TemplateWorkingPart Parent;
        /// <summary>
        /// Аргументы(вложеннме фигуры, или их ключи)
        /// </summary>
        public List<TagInfo> ArgList;
        /// <summary>
        /// Порядок сортировки
        /// </summary>
        public string Sort;
        /// <summary>
        /// How the elements of the part are grouped into blocks.
        /// </summary>
        public GroupingOperatorType GroupingOperator;
        /// <summary>
        /// Start of the reported period; journal events after it are counted.
        /// </summary>
        public DateTime BeginDt;

        /// <summary>
        /// Конструктор рабочей фигуры, элемента списка в шаблоне
        /// </summary>
        public TemplateWorkingPart(WPTemplateType templateType, TemplateWorkingPart parent, string groupingType = null, string template = null)
        {
            TemplateType = templateType;
            Parent = parent;
            // Null grouping type and template become empty strings, so lookups by GroupingType
            // compare against empty rather than null.
            GroupingType = groupingType ?? string.Empty;
            Template = template ?? string.Empty;
            // ArgList always starts empty and non-null; Sort is left null until set.
            ArgList = new System.Collections.Generic.List<TagInfo>();
        }
    }

}

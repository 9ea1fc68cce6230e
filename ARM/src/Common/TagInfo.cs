namespace Common
{
    /// <summary>
    /// Информация об аргументе шаблона
    /// </summary>
    public struct TagInfo
    {
        /// <summary>
        /// Ключ для обработки
        /// </summary>
        public string Key;
        /// <summary>
        /// Опции
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Options;
        /// <summary>
        /// Вложенная фигура
        /// </summary>
        public TemplateWorkingPart Grouping;

        /// <summary>
        /// Конструктор информации об аргументе шаблона
        /// </summary>
        public TagInfo(string key, System.Collections.Generic.Dictionary<string, string> options = null)
        {
            // Built as a plain key tag, so Grouping stays null; Options may stay null, which the
            // option lookups treat as "no option".
            Key = key;
            Options = options;
            Grouping = null;
        }

        /// <summary>
        /// Конструктор информации об аргументе шаблона
        /// </summary>
        public TagInfo(TemplateWorkingPart grouping)
        {
            // Built as a nested figure, so Key and Options stay null and the tag is told apart by
            // Grouping being set.
            Key = null;
            Options = null;
            Grouping = grouping;
        }
    }
}

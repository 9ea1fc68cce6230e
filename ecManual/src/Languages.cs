/*
 * Holds the program-wide, mutable static list of supported languages and finds entries by ISO
 * code; the static constructor fills it once, English first and Ukrainian last, before any member
 * of the class is used.
 */
using System.Collections.Generic;

namespace ARM
{
    public abstract class Languages
    {
        #region Static

        public static List<ILanguageTemplate> List = new List<ILanguageTemplate>();

        static Languages()
        {
            List.Add(new LanguageTemplate("ENGLISH", "English", "en", "en-US") { IsFirst = true });            
            List.Add(new LanguageTemplate("FARSI", "زبانفارسی", "fa", "fa"));
            List.Add(new LanguageTemplate("PASHTO", "\u202Bپښتو", "ps", "ps"));
            List.Add(new LanguageTemplate("ROMANIAN", "Română", "ro", "ro-RO"));
            List.Add(new LanguageTemplate("RUSSIAN", "Русский", "ru", "ru-RU"));
            List.Add(new LanguageTemplate("UKRAINE", "Українська", "uk", "uk-UA") { IsLast = true });
            
        }

        /// <summary>
        /// Ordinal, case-sensitive scan: "en" returns the English entry, "EN" or an unknown code
        /// returns null.
        /// </summary>
        public static ILanguageTemplate FindByCode(string code)
        {
            foreach (ILanguageTemplate lang in Languages.List)
                if (lang.ISOCode == code)
                    return lang;
            return null;
        }

        #endregion
    }
}

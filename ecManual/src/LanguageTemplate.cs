/*
 * Holds one language's display names, ISO code and culture string, plus flags marking the first
 * and last entries of a list.
 */
namespace ARM
{
    public class LanguageTemplate:ILanguageTemplate
    {
        #region Properties

        /// <summary>
        /// Languages sets these on the boundary entries of its list; other entries keep false.
        /// </summary>
        public bool IsFirst { get; set; }
        public bool IsLast { get; set; }

        public string Name { get; set; }
        public string NativeName { get; set; }
        public string ISOCode { get; set; }
        public string Culture { get; set; }

        #endregion

        public override bool Equals(object obj)
        {
            // Equality rests on Name alone; null or a non-LanguageTemplate gives false.
            LanguageTemplate template = obj as LanguageTemplate;
            if (template == null)
                return false;

            return this.Name == template.Name;
        }

        public LanguageTemplate(string name, string nativename, string isocode, string cult)
        {
            Name = nativename;
            NativeName = nativename;
            ISOCode = isocode;
            Culture = cult;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}

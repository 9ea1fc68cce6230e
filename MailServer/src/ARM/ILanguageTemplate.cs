/*
 * Describes a language through settable name, native name, ISO code and culture strings, plus
 * Equals and GetHashCode.
 */
namespace ARM
{
    public interface ILanguageTemplate
    {
        string Name {get; set;}
        string NativeName {get; set;}
        string ISOCode {get; set;}
        string Culture {get; set;}
        bool Equals(object obj);
        int GetHashCode();

    }//interface ILanguageTemplate

}

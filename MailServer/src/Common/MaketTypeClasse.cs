/*
 * Maket class codes: Base is 1 and Templated is 4.
 */
namespace Common
{
    public enum MaketTypeClasse
    {
        Base = 1,
        Templated = 4,
    }
}

/*
 * Byte-sized web authorization choice: None (0) or Basic (1).
 */
namespace Common
{
    public enum WebAuthorizationType : byte
    {
        None = 0,
        Basic = 1
    }

}

/*
 * Transfer direction as a sign: sending -1, receiving +1, unknown 0.
 */
namespace ARM
{
    public enum TrDirs
    {
        SENDING = -1,
        RECEIVING = 1,
        UNKNOWN = 0,
    }
}

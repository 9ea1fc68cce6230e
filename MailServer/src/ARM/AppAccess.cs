/*
 * Per-application access levels; FULL_ACCESS_NOUSER is FULL_ACCESS (0xFFFF) with bit 12 (0x1000)
 * cleared.
 */
#region using
#endregion

namespace ARM
{
    public enum AppAccess
    {
        NO_ACCESS   = 0,
        READ_ONLY   = 1,

        FULL_ACCESS_NOUSER = 0xEFFF,
        FULL_ACCESS = 0xFFFF,
       
    }
}

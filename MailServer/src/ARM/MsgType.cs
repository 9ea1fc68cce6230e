/*
 * Message levels, numbered from ERROR at 1 to TRACE at 5.
 */
namespace ARM
{
    public enum MsgType
    {
        ERROR       = 1,
        WARNING     = 2,
        MSG         = 3,
        DEBUG       = 4,
        TRACE       = 5
    }
}

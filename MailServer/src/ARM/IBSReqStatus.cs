/*
 * Request status, numbered 0 to 3: Primary, New, Accepted, Rejected.
 */
namespace ARM
{
    public enum IBSReqStatus
    {
        Primary = 0,
        New = 1,
        Accepted = 2,
        Rejected = 3,
    }
}

/*
 * Short-sized task kinds: Mailer is 1, and Requester follows as 2.
 */
namespace Common
{
    public enum TaskType : short
    {
        Mailer = 1,
        Requester,
    }
}

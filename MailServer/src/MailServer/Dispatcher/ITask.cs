/*
 * Contract for a runnable task: run it with manual and transport flags, read its names, or rename
 * it.
 */
using Common;

namespace MailServer.Dispatcher
{
    public interface ITask
    {
        ETaskResult TaskRealization(bool isManual, bool useTransport);
        string GetTaskName();
        string GetSimpleName();
        void NewName(string name);
    }
}

/*
 * Read-only view of a scheduled task: name, creation and run times, attempt count, periodicity,
 * unique id and file name.
 */
using System;

namespace MailServer.Dispatcher
{
    public interface taskInfo
    {
        string GetTaskName();
        DateTime GetTaskCreationTime();
        DateTime GetTaskTime();
        int GetAttemtCount();
        TimeSpan GetPeriodicity();
        ulong GetTaskUID();
        string GetSizializableFileName();
    }
}

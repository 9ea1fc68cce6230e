/*
 * Callbacks for a dispatcher: one receives the full and in-processing task lists, and the others
 * report a task's start, termination or finish by its index.
 */
using System.Collections.Generic;

namespace MailServer.Dispatcher
{
    public interface IDispatcherListener
    {
        void TaskListUpdated(List<AbstractTask> tasks, List<AbstractTask> tasksInProcessing);
        void TaskStarted(ulong taskIndx);
        void TaskTerminated(ulong taskIndx);        
        void TaskFinished(ulong taskIndx);
    }
}

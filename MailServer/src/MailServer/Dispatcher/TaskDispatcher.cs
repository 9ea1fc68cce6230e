using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

using Common;
using ARM.Properties;


namespace MailServer.Dispatcher
{
    /// <summary>
    /// Класс для управления тасками.
    /// </summary>
    public class TaskDispatcher
    {
        /// <summary>
        /// Очередь из тасков.
        /// </summary>
        private static List<AbstractTask> tasksQueue = new List<AbstractTask>();

        /// <summary>
        /// Очередь из тасков, находящихся в работе.
        /// </summary>
        private static List<AbstractTask> taskInProcessing = new List<AbstractTask>();

        /// <summary>
        /// Очередь из тасков, находящихся завершенных тасков.
        /// </summary>
        private static List<AbstractTask> tasksTerminated = new List<AbstractTask>();

        /// <summary>
        /// Список слушателей.
        /// </summary>
        private static List<IDispatcherListener> listeners = new List<IDispatcherListener>();
        
        /// <summary>
        /// Таск, который в текущий момент ожидает запуска.
        /// </summary>
        private AbstractTask curTask;

        /// <summary>
        /// Таймер для работы с задачами, которые запускаются не немедленно.
        /// </summary>
        private System.Timers.Timer timer;

        /// <summary>
        /// Поле для синхронизации добавления тасков.
        /// </summary>
        private static Object lockFlag = new Object();
        
        /// <summary>
        /// Поле для синхронизации добавления тасков в очередь выполненных.
        /// </summary>
        private static Object lockFlag2 = new Object();

        /// <summary>
        /// Поле для синхронизации добавления слушателей.
        /// </summary>
        private static Object lockFlag3 = new Object();

        /// <summary>
        /// Поле для синхронизации вызова метода слушателя TaskStarted.
        /// </summary>
        private static Object lockFlag4 = new Object();

        /// <summary>
        /// Поле для синхронизации вызова метода слушателя TaskFinished.
        /// </summary>
        private static Object lockFlag5 = new Object();

        /// <summary>
        /// Поле для синхронизации вызова метода слушателя TaskTermianted.
        /// </summary>
        private static Object lockFlag6 = new Object();

        /// <summary>
        /// Поле для синхронизации получения уникального id.
        /// </summary>
        private static Object lockFlag7 = new Object();

        /// <summary>
        /// Событие для блокировки потока, если нет тасков.
        /// </summary>
        private static EventWaitHandle wh = new AutoResetEvent(false);
        
        /// <summary>
        /// Поле, которое устанавливается в true, если таск назначен на выполнение.
        /// </summary>
        private static bool working = false;
        
        /// <summary>
        /// Уникальный id таска.
        /// </summary>
        private static ulong uid = 1;
        
        /// <summary>
        /// Инстанс для Singleton.
        /// </summary>
        private static TaskDispatcher instance;
        
        /// <summary>
        /// Дата и время запуска таска.
        /// </summary>
        private DateTime dispatcherTime;

        // Макс. длина очереди выполненных операций.
        private int tasksTerminatedQueueLength = 10;

        /// <summary>
        /// Конструктор.
        /// </summary>
        private TaskDispatcher()
        {
            // Timer setup is guarded so a failure is logged instead of breaking the singleton's
            // creation; if it fails, timer stays null.
            try
            {
                timer = new System.Timers.Timer();
                // Timer ticks run on a thread-pool thread, so StartCurTask can run alongside the
                // dispatcher loop.
                timer.Elapsed += new ElapsedEventHandler(StartCurTask);
                // One-shot timer: it fires once per Start, and BeginWork re-arms it for whichever
                // task is at the head of the queue.
                timer.AutoReset = false;
            }
            catch (System.Exception e)
            {
                WWErrors.ToConsole(1, 0, CommonResource.logNotCreateDisp, e);
            }
        }

        /// <summary>
        /// Добавляет таск в очередь для запуска по времени.
        /// </summary>
        /// <param name="newTask">Таск.</param>
        public void AddTask(AbstractTask newTask)
        {
            // The lock keeps the add-and-sort step whole, so no other AddTask sees a half-sorted
            // queue.
            lock(lockFlag)
            {
                try
                {
                    if (newTask != null)
                    {
                        // The task is given this dispatcher before it becomes visible in the
                        // queue.
                        newTask.SetDispatcher(this);
                        tasksQueue.Add(newTask);
                        // The queue stays ordered by AbstractTask's own comparison, and BeginWork
                        // always takes element 0 as the next task to run.
                        tasksQueue.Sort();
                        FireListenersListUpdate();
                        // Wakes the dispatcher loop so it re-checks the head, which matters when
                        // the new task sorts ahead of the one the timer is counting down to.
                        wh.Set();
                        return;
                    }
                    // A null task is routed to the logging catch below instead of being queued.
                    throw new System.Exception();
                }
                catch (System.Exception e)
                {
                    WWErrors.ToConsole(1, 0, CommonResource.logErrAddTask + newTask.GetTaskName(), e);
                }
            }
        }

        /// <summary>
        /// Добавляет таск в очередь завершенных тасков.
        /// </summary>
        /// <param name="newTask">Таск.</param>
        public void AddToTaskReminatedQueue(AbstractTask newTask)
        {
            lock (lockFlag2)
            {
                // Keeps at most tasksTerminatedQueueLength (10) entries; an 11th add drops the
                // oldest at index 0. Duplicates are not checked.
                if (tasksTerminated.Count < tasksTerminatedQueueLength)
                {
                    tasksTerminated.Add(newTask);
                }
                else
                {
                    tasksTerminated.RemoveAt(0);
                    tasksTerminated.Add(newTask);
                }
            }
        }
        
        /// <summary>
        /// Уведомляет слушателей об изменении в очереди задач.
        /// </summary>
        private void FireListenersListUpdate()
        {
            // Each kind of notification has its own lock, so a list update and a start or finish
            // notification can run at the same time.
            lock (lockFlag3)
            {
                // Listeners get the live lists, not copies.
                if (listeners != null)
                    foreach (IDispatcherListener l in listeners)
                        l.TaskListUpdated(tasksQueue, taskInProcessing);
            }
        }

        /// <summary>
        /// Уведомляет слушателей о том, что таск начал выполнение.
        /// </summary>
        /// <param name="idTask">UID таска.</param>
        private void FireListenersTaskStarted(ulong idTask)
        {
            lock(lockFlag4)
            {
                if (listeners != null)
                    foreach (IDispatcherListener l in listeners)
                        l.TaskStarted(idTask);
            }
        }

        /// <summary>
        /// Уведомляет слушателей об успешном завершении работы таска.
        /// </summary>
        /// <param name="idTask">UID таска.</param>
        private void FireListenersTaskFinished(ulong idTask)
        {
            // This method is handed to BeginTask as the success callback, so it runs on whatever
            // thread the task finishes on.
            lock(lockFlag5)
            {
                if (listeners != null)
                {
                    foreach (IDispatcherListener l in listeners)
                        l.TaskFinished(idTask);
                    // Removal comes after the listeners are told, so during TaskFinished the task
                    // is still listed as in processing. Removal also triggers another list update.
                    RemoveTaskFromProcessing(FindTaskInProcessing(idTask));
                }
            }
        }

        /// <summary>
        /// Уведомляет слушателей о ошибке при выполнении таска.
        /// </summary>
        /// <param name="idTask">UID таска.</param>
        private void FireListenersTaskTerminated(ulong idTask)
        {
            lock(lockFlag6)
            {
                if (listeners != null)
                {
                    foreach (IDispatcherListener l in listeners)
                        l.TaskTerminated(idTask);
                    // Same order as on success: notify first, then drop the task from the
                    // processing list.
                    RemoveTaskFromProcessing(FindTaskInProcessing(idTask));
                }
            }
        }

        /// <summary>
        /// Добавляет слушателя.
        /// </summary>
        /// <param name="listener">Слушатель.</param>
        public void AddTaskListener(IDispatcherListener listener)
        {
            try
            {
                // Null listeners are ignored, and any exception while adding is swallowed.
                if (listener != null)
                    listeners.Add(listener);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Длина очереди запланированных тасков.
        /// </summary>
        /// <returns>Длина очереди запланированных тасков.</returns>
        public int GetQueueLength()
        {
            return (tasksQueue != null) ? tasksQueue.Count : 0;
        }

        /// <summary>
        /// Получить уникальный id таска.
        /// </summary>
        /// <returns>Уникальный id таска.</returns>
        public static ulong GetUID()
        {
            lock (lockFlag7)
            {
                // The lock makes read-and-increment atomic across threads; ids start at 1, so 0 is
                // never issued.
                return uid++;
            }
        }

        /// <summary>
        /// Поиск таска в очереди по id.
        /// </summary>
        /// <param name="id">id таска.</param>
        /// <returns>Объект таска.</returns>
        private AbstractTask FindTask(ulong id)
        {
            try
            {
                foreach (AbstractTask task in tasksQueue)
                {
                    if (task.GetTaskUID() == id)
                    {
                        return task;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Null means the id is not queued, or enumeration threw and the exception was
            // swallowed.
            return null;
        }
        
        /// <summary>
        /// Поиск таска в очереди на выполнении по id.
        /// </summary>
        /// <param name="id">id таска.</param>
        /// <returns>Объект таска.</returns>
        private AbstractTask FindTaskInProcessing(ulong id)
        {
            try
            {
                foreach (AbstractTask task in taskInProcessing)
                {
                    if (task.GetTaskUID() == id)
                    {
                        return task;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Проверяет находится ли таск в очереди запланированных тасков.
        /// </summary>
        /// <param name="id">id таска.</param>
        /// <returns>true  - если таск находится в очереди запланированных тасков.
        ///          false - во всех остальных случаях.</returns>
        public bool IsInWaiting(ulong id)
        {
            return (this.FindTask(id) != null);
        }

        /// <summary>
        /// Возвращает статус таска.
        /// </summary>
        /// <param name="id">id таска.</param>
        /// <returns>true  - если таска нет в очереди запланированных.</returns>
        public bool GetTaskStatus(ulong id)
        {
            // The inverse of IsInWaiting: true once the task has left the scheduled queue, whether
            // it is running, finished or was never added.
            return (this.FindTask(id) == null);
        }

        /// <summary>
        /// Удаляет таск из очереди запланированных тасков.
        /// </summary>
        /// <param name="task">Таск.</param>
        /// <returns>true  - если таск успешно удален.
        ///          false - во всех остальных случаях.</returns>
        public bool RemoveTask(AbstractTask task)
        {
            try
            {
                if (task != null)
                {
                    // Returns true even when the task was not in the queue, because the result of
                    // List.Remove is ignored.
                    lock (lockFlag)
                        tasksQueue.Remove(task);
                    // Deletes the task's assigned file, so the removed task is not reloaded.
                    task.RemoveAssignFile();
                    FireListenersListUpdate();
                    // Wakes the loop so the timer is re-aimed at the new head, or stopped if the
                    // queue is now empty.
                    wh.Set();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Удаляет таск из очереди тасков находящихся в данный момент в обработке.
        /// </summary>
        /// <param name="task">Таск.</param>
        /// <returns>true  - если таск успешно удален.
        ///          false - во всех остальных случаях.</returns>
        public bool RemoveTaskFromProcessing(AbstractTask task)
        {
            try
            {
                if (task != null)
                {
                    lock (lockFlag)
                        taskInProcessing.Remove(task);
                    FireListenersListUpdate();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Удаляет таск из очереди запланированных тасков.
        /// </summary>
        /// <param name="taskId">id таска.</param>
        public void RemoveTaskById(ulong taskId)
        {
            RemoveTask(FindTask(taskId));
        }

        /// <summary>
        /// Удаляет таск по id из очереди выполненных тасков.
        /// </summary>
        /// <param name="uid">Уникальный id таска.</param>
        public void RemoveTaskByNameFromTerminated(ulong uid)
        {
            try
            {
                foreach (AbstractTask task in tasksTerminated)
                {
                    if (task.GetTaskUID() == uid)
                    {
                        tasksTerminated.Remove(task);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #region TIMER

        /// <summary>
        /// Преобразует время в миллисекунды.
        /// </summary>
        /// <param name="time">Время.</param>
        /// <returns>Количество миллисекунд.</returns>
        private int ToMiliseconds(DateTime time)
        {
            // Only the time of day counts, giving milliseconds since midnight. For example,
            // 01:02:03.004 gives 3,723,004. The largest value, 86,399,999, fits in an int.
            return (time.Hour * 3600000 + time.Minute * 60000 + time.Second * 1000 + time.Millisecond);
        }

        private double GetInterval(DateTime time)
        {
            double ms = (time - DateTime.Now).TotalMilliseconds;
            return Math.Min(Math.Max(ms, 1), int.MaxValue);
        }
        #endregion

        /// <summary>
        /// Запускает таск на выполнение.
        /// </summary>
        /// <param name="sender">-</param>
        /// <param name="e">-</param>
        private void StartCurTask(object sender, System.EventArgs e)
        {
            // A timer tick that comes before the task's time only re-arms the timer.
            if (sender != null && curTask.taskTime > DateTime.Now)
            {
                wh.Set();
                return;
            }
            // The task is added to the processing list before it leaves the queue, so at every
            // moment it is in at least one of the two lists.
            lock (lockFlag)
            {
                taskInProcessing.Add(curTask);
                tasksQueue.Remove(curTask);
            }
            // Listeners hear TaskStarted before BeginTask can call back with a finish or a
            // failure.
            FireListenersTaskStarted(curTask.GetTaskUID());
            curTask.BeginTask(FireListenersTaskFinished, FireListenersTaskTerminated);
            // Wakes the loop to schedule the next head. This runs on the dispatcher thread for
            // immediate tasks and on the timer thread otherwise.
            wh.Set();
        }

        /// <summary>
        /// Основной поток диспетчера.
        /// Следит, когда нужно запустить тот или иной таск на выполнение.
        /// </summary>
        private void BeginWork()
        {
            try
            {
                while (true)
                {
                    // AutoResetEvent: several Set calls made before this wait count as a single
                    // wake-up.
                    wh.WaitOne();
                    if (tasksQueue.Count > 0)
                    {
                        try
                        {
                            // The head of the sorted queue is the next task to run.
                            lock (lockFlag)
                                curTask = tasksQueue.ToArray()[0];
                            dispatcherTime = curTask.taskTime;
                            // Если запланирован немедленный запуск таска
                            if (curTask.IsImmediate())
                            {
                                // An immediate task starts on the dispatcher thread itself,
                                // without the timer.
                                StartCurTask(null, null);
                                curTask = null;
                            }
                            else
                            {
                                // This matches only on an exact tick; in that case the loop waits
                                // for the next signal instead of arming the timer.
                                if (DateTime.Now.Equals(dispatcherTime))
                                    continue;
                                else
                                {
                                    if (!timer.Enabled)
                                    {
                                        // Interval is the time left until the task in milliseconds.
                                        // For example, 10:00:05.000 minus 10:00:00.000 gives 5000.
                                        timer.Interval = GetInterval(dispatcherTime);
                                        timer.Start();
                                    }
                                    else
                                    {
                                        // A timer already counting down for an earlier head is
                                        // stopped and restarted with the interval for the current
                                        // head.
                                        timer.Stop();
                                        timer.Interval = GetInterval(dispatcherTime);
                                        timer.Start();
                                    }
                                }
                                continue;
                            }
                        }
                        catch
                        {
                            // A failure while handling the head skips this wake-up; the loop goes
                            // back to waiting.
                            continue;
                        }
                    }
                    // Если тасков нет, то останавливаем таймер, чтобы не грузить диспетчер.
                    else
                    {
                        // With the queue empty, the timer is stopped so a removed task cannot
                        // fire.
                        timer.Stop();
                        curTask = null;
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Устанавливает waitHandler в true, чтобы разблокировать поток диспетчера.
        /// </summary>
        public void SetWaitHandlerState()
        {
            wh.Set();
        }
        
        /// <summary>
        /// Запуск диспетчера.
        /// Запускает основной поток диспетчера и устанавливает working = true
        /// Если таск назначен на выполнение, то повторный запуск не происходит.
        /// </summary>
        public void Begin()
        {
            try
            {
                if (!working)
                {
                    // The flag is set before the thread starts, so Begin runs the loop thread only
                    // once.
                    working = true;
                    // A background thread does not keep the process alive on exit.
                    new Thread(BeginWork) { IsBackground = true}.Start();
                }
            }
            catch (System.Exception)
            {

            }
        }
        
        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns>Возвращает ссылку на инстанс.</returns>
        public static TaskDispatcher NewInstance()
        {
            try
            {
                // Lazy creation on first call; later calls return the same instance.
                return instance == null ? instance = new TaskDispatcher() : instance;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}

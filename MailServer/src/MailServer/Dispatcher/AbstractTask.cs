/*
 * Wraps one job (an ITask) with its run time, retry count and optional repeat period, and runs it
 * on its own foreground thread. BeginTask stores the finish and failure listeners and then starts
 * DoTask. A successful run goes to CallbackThreadTerminated. For a periodic task, that method
 * moves the time on by one period and re-adds the task to the dispatcher given to SetDispatcher. A
 * failed run goes to CallbackThreadTerminatedException, which starts the job again until its
 * attempts run out. A task built on a DeParsingTask can be saved as a DeParsingTaskInfo and
 * rebuilt from one by the first constructor.
 */
using ARM;
using Common;
using System;
using System.IO;
using System.Threading;

namespace MailServer.Dispatcher
{
	/// <summary>
	/// Summary description for AbstractTask.
	/// </summary>
	public class AbstractTask : IComparable,taskInfo
	{
		ITask taskContext;				//Задание
		readonly DateTime taskCreationTime = DateTime.Now;		//Время создания задания
		public DateTime taskTime;				//Время события задания
		/// <summary>
		/// Retries left after a failure; each failed run uses one, and at zero the next failure is
		/// final.
		/// </summary>
		int attemptCount;				//Кол-во попыток
		bool periodicaly;				//Повторяется ли с заданным интервалом
		TimeSpan periodicity;			//Таймер повторения задания
		/// <summary>
		/// Only the restoring constructor sets this; RemoveAssignFile deletes the file, and an
		/// empty value means there is nothing to delete.
		/// </summary>
		readonly string assignFile = "";		//Имя файла задания
		ulong id;
		bool immediate;

		TaskDispatcher dispatcher;
		
		public delegate void FireListenersTaskFinished(ulong idTask);
		private event FireListenersTaskFinished FireListenersMethod;
		private event FireListenersTaskFinished FireTerminatedEventListenersMethod;
		/// <summary>
		/// A restored task whose time has already passed is moved forward whole periods until it is
		/// due again. A task without a positive periodicity keeps its time and is run at once.
		/// </summary>
		public AbstractTask(DeParsingTaskInfo infoObject,string assignFile )
		{
			this.assignFile = assignFile;
			taskContext = new DeParsingTask(infoObject);
			taskTime = infoObject.taskTime;

			periodicity = infoObject._periodicity;
			if (taskTime < DateTime.Now && periodicity > TimeSpan.Zero)
			{
				// For example, a task due at 08:00 with a one-hour period that is restored at
				// 10:15 steps through 09:00 and 10:00 to 11:00.
				while (taskTime < DateTime.Now)
					taskTime =taskTime.Add(periodicity);
			}
			this.attemptCount = infoObject.attemptCount;
			this.periodicaly  = infoObject.periodicaly;
			id = TaskDispatcher.GetUID();
			// The name carries the run time, and CallbackThreadTerminated renames the task the
			// same way after each repeat.
			taskContext.NewName(taskContext.GetSimpleName() + taskTime.ToLongTimeString());
		}
		public AbstractTask(ITask taskContext,  DateTime taskTime, int attemptCount, DateTime periodicity, bool periodicaly)
		{
			this.taskContext = taskContext;
			this.taskTime = taskTime;
			this.attemptCount = attemptCount;
			// The periodicity argument is the time of the next run, not a length: taskTime 10:00
			// and periodicity 10:30 give a 30-minute period. For one-off tasks the period stays
			// zero.
			if (periodicaly == true)
				this.periodicity = new TimeSpan(periodicity.Ticks - this.taskTime.Ticks);
			this.periodicaly = periodicaly;
			id = TaskDispatcher.GetUID();
		}
		
		public AbstractTask(ITask taskContext,int attemptCount, DateTime periodicity, bool periodicaly,bool immediate)
		{
			this.taskContext = taskContext;
			this.taskTime = DateTime.Now;
			this.attemptCount = attemptCount;
			if (periodicaly == true)
				this.periodicity = new TimeSpan(periodicity.Ticks - this.taskTime.Ticks);
			this.periodicaly = periodicaly;
			id = TaskDispatcher.GetUID();
			this.immediate = immediate;
		}
		
		public AbstractTask(ITask taskContext, DateTime taskTime, DateTime periodicity, bool periodicaly)
		{
			this.taskContext = taskContext;
			this.taskTime = taskTime;
			this.attemptCount = 0;
			if (periodicaly == true)
				this.periodicity = new TimeSpan(periodicity.Ticks - this.taskTime.Ticks);
			this.periodicaly = periodicaly;
			id = TaskDispatcher.GetUID();		
		}

		public AbstractTask(ITask taskContext, DateTime taskTime)
		{
			this.taskContext = taskContext;
			this.taskTime = taskTime;
			this.attemptCount = 0;
			id = TaskDispatcher.GetUID();
			periodicaly = false;
		}

		public AbstractTask(ITask taskContext, bool immediate)
		{
			this.taskContext = taskContext;
			this.immediate = immediate;
			taskTime = DateTime.Now;
			attemptCount = 0;
			this.periodicaly = false;
			id = TaskDispatcher.GetUID();
		}

		

		/// <summary>
		/// Errors while deleting are ignored, so cleanup cannot throw to the caller.
		/// </summary>
		public void RemoveAssignFile()
		{
			try
			{
				if (assignFile != null && assignFile != "")
					File.Delete(assignFile);
			}
			catch
			{
			}
		}
		

		public bool IsImmediate()
		{
			return immediate;
		}

		public ulong GetTaskUID()
		{
			return id;
		}

		
		private event ThreadTerminatedEventHandler ThreadTerminated;
		/// <summary>
		/// Orders tasks by run time only, so two tasks due at the same moment compare as equal; the
		/// argument must be an AbstractTask or the cast throws.
		/// </summary>
		public int CompareTo(object task)
		{
			return taskTime.CompareTo(((AbstractTask)task).taskTime);
		}
		public void SetDispatcher(TaskDispatcher instance)
		{
			dispatcher = instance;
		}
		delegate void ThreadTerminatedEventHandler();
		event ThreadCriticalTerminatedEventHandler ThreadCriticalTerminated;
		delegate void ThreadCriticalTerminatedEventHandler(Exception e);

		public string GetSizializableFileName()
		{
			return taskContext.GetSimpleName() + "_" +  id.ToString();
		}

		/// <summary>
		/// Works only when the context is a DeParsingTask; the scheduling fields are written over
		/// the clone so the restoring constructor can rebuild the task exactly.
		/// </summary>
		public DeParsingTaskInfo AddSerializableInfo()
		{
			DeParsingTaskInfo infoObject = ((DeParsingTask)taskContext).GetInfoClone();
			infoObject.periodicaly = periodicaly;
			infoObject.taskTime = taskTime;
			infoObject._periodicity = periodicity;
			infoObject.attemptCount = attemptCount;
			return infoObject;
		}
		/// <summary>
		/// Runs after a successful run; the listeners then receive the task id, and errors here are
		/// only logged.
		/// </summary>
		public void CallbackThreadTerminated()
		{
			try
			{
				if (periodicaly == true)
				{
					immediate = false;
					taskTime = taskTime.Add(periodicity);
					taskContext.NewName(taskContext.GetSimpleName() + taskTime.ToLongTimeString());
					// Needs SetDispatcher to have been called first; the task is no longer
					// immediate and is queued again one period later.
					dispatcher.AddTask(this);
				}

				//Tell everybody who listens that the task is over
				FireListenersMethod(id);
			}
			catch (Exception e)
			{
				WWErrors.ToConsole(1,0,ARM.Properties.CommonResource.cError + ": " + e.Message);
			}
		}
		/// <summary>
		/// With attemptCount 2 the job can run three times. Each retry starts a fresh thread at
		/// once with the same listeners. The third failure fires the terminated listeners and hands
		/// the task to the terminated queue of Program.dispatcher.
		/// </summary>
		public void CallbackThreadTerminatedException(Exception e)
		{
			try
			{
				//Повтор задания, пока есть попытки, иначе сообщим всем кто подписан что задание выполнилось с ошибкой и не повторится
				if (attemptCount != 0)
				{
					attemptCount--;
					BeginTask(FireListenersMethod, FireTerminatedEventListenersMethod);
				}
				else
				{
					FireTerminatedEventListenersMethod(id);
					Program.dispatcher.AddToTaskReminatedQueue(this);
				}
			}
			catch (Exception e2)
			{
				WWErrors.ToConsole(1,0,ARM.Properties.CommonResource.cError + ": " + e2.Message);
			}
		}
		
		public string GetTaskName()
		{
			return taskContext.GetTaskName();
		}

		public DateTime GetTaskCreationTime()
		{
			return taskCreationTime;
		}

		public DateTime GetTaskTime()
		{
			return taskTime;
		}

		

		
		public int GetAttemtCount()
		{
			return attemptCount;
		}

		public TimeSpan GetPeriodicity()
		{
			return periodicity;
		}

		/// <summary>
		/// Runs on the task thread. BeginTask sets both events, so the non-null checks mean the
		/// task was started through it; the callbacks are then called directly.
		/// </summary>
		private void DoTask()
		{
			try
			{
				taskContext.TaskRealization(false,true);
				if (ThreadTerminated != null)
				{
					CallbackThreadTerminated();
				}
			}
			catch(Exception e)
			{
				if (ThreadCriticalTerminated != null)
				{
					CallbackThreadTerminatedException(e);
				}
			}
		}
		public virtual void BeginTask(FireListenersTaskFinished fireListenersMethod,
									  FireListenersTaskFinished fireTerminatedEventListenersMethod)
		{
			try
			{
				Thread taskThread;


				// A foreground thread keeps the process alive until the task finishes.
				taskThread = new Thread(DoTask)
				{
					IsBackground = false
				};
				FireListenersMethod = fireListenersMethod;
				ThreadTerminated = CallbackThreadTerminated;
				FireTerminatedEventListenersMethod = fireTerminatedEventListenersMethod;
				ThreadCriticalTerminated = CallbackThreadTerminatedException;
				// The listeners are stored before Start so the thread's callbacks can see them; if
				// creating or starting the thread throws, the error is swallowed and no listener
				// hears of it.
				taskThread.Start();
			}
			catch (Exception)
			{
			}
		}
	}
	/// <summary>
	/// A flat snapshot of a task: the DeParsingTask send parameters plus the scheduling fields that
	/// AddSerializableInfo fills and the restoring constructor reads back.
	/// </summary>
	public class DeParsingTaskInfo
	{
		public MaketTypes maketType;
		public string fileName;
		public string[] addr;
		public DateTime date;
		public TransportType transportType;
		public bool delAfterSend;
		public string simpleName = ARM.Properties.CommonResource.txtMaketSend;
		public string taskName;
		public int attemptCount;
		public bool periodicaly;
		public TimeSpan _periodicity;
		public DateTime taskTime;
		public string topic;

	}
}

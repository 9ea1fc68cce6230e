/*
 * Represents one task loaded from a database row, with its parameters, status and a transport that
 * moves its data, and runs it. The data-reader constructor fills the fields and builds Params from
 * the row's own 'key=value;' text plus template defaults. It also creates the transport with a
 * back-link to this task. NeedToRun chooses RunType, BeforeStart resets Aborted and counts down
 * repeats, and Execute runs DoExecuteTask. DoExecuteTask routes by transport direction and records
 * each stage's outcome through FuncClass.SetTaskState. IsDone is set when the worker finishes,
 * whether it succeeded or threw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common;
using System.Threading;

namespace ARM
{
    public class ExecPoint
    {
        /// <summary>
        /// Database access shared with the transport and used for the template parameter query and
        /// every task-state write; null when built with the mailer constructor.
        /// </summary>
        protected DM dm;

        #region base info
        public int IdTask;
        public string Name;
        public eTaskType TaskType;
        public int idTemplate;
        public int idSector;
        #endregion
        #region status info
        public eTaskState TaskState = eTaskState.Unknown;
        public DateTime DtStart;
        public DateTime? DtStop;
        #endregion
        #region run param
        /// <summary>
        /// Task settings by name. The row's own params text is loaded first and template values
        /// only fill keys it lacks, so the row wins. Stays null when neither source gives a value.
        /// </summary>
        public Dictionary<string, string> Params;
        public Transport transport;
        public Thread TaskThread;
        public PointRunType RunType;
        public bool Aborted;
        public bool IsReserv;

        #region Base repeat info

        /// <summary>
        /// Countdown of automatic runs, started at Repeat and cycled by BeforeStart; NeedToRun
        /// treats only values above zero as eligible for an Automatic run.
        /// </summary>
        public int RepeatLeft;
        public string SortNum { get; private set; }
        public int Repeat = 3;
        public bool Active = true;
        public bool UseDump = true;

        #endregion
        public bool IsDone;
        public bool IsRemote;
        public bool IsRunning { get { return true; } }
        #endregion
        #region Mailer
        /// <summary>
        /// Values handed between the task and its transport: passed to the transport before sending
        /// and taken back from it after receiving.
        /// </summary>
        public Dictionary<string, object> ExchangeParams;
        #endregion

        /// <summary>
        /// Builds a point without a database row: dm, Params and transport stay null, and TaskType
        /// becomes DataHub only when mailer is true.
        /// </summary>
        public ExecPoint(bool mailer)
        {
            if (mailer)
            {
                TaskType = eTaskType.DataHub;
            }
        }
        /// <summary>
        /// Each column read with Convert throws if missing or null, except dtstop, which stays null
        /// for DBNull, and the params section, whose errors are swallowed by the empty catch.
        /// </summary>
        public ExecPoint(DM _dm, IDataReader reader)
        {
            dm = _dm;
            #region parse reader to variables
            IdTask = Convert.ToInt32(reader["idtask"]);
            Name = reader["nametask"].ToString();
            TaskType = (eTaskType)Convert.ToInt32(reader["typetask2"]);
            idTemplate = Convert.ToInt32(reader["idTemplate"]);
            idSector = Convert.ToInt32(reader["idSector"]);
            TaskState = (eTaskState)Convert.ToInt32(reader["state"]);
            DtStart = Convert.ToDateTime(reader["dtstart"]);
            if (!(reader["dtstop"] is DBNull))
            {
                DtStop = Convert.ToDateTime(reader["dtstop"]);
            }
            try
            {
                var paramsText = reader["params"].ToString();
                if (!string.IsNullOrEmpty(paramsText))
                {
                    // Parses text such as 'a=1; b = 2;c=' into a=1 and b=2. Pieces without exactly
                    // one '=' or with a blank value are skipped, and keys and values are trimmed.
                    var arr = paramsText.Split(';');
                    if (arr != null && arr.Length > 0)
                    {
                        Params = new Dictionary<string, string>();
                        foreach (var p in arr)
                        {
                            var ar = p.Split('=');
                            if (ar != null && ar.Length == 2 && !string.IsNullOrEmpty(ar[1].Trim()))
                            {
                                // A repeated key makes Add throw. The empty catch below then ends
                                // parsing and also skips the template query, leaving Params with
                                // only the pairs added before it.
                                Params.Add(ar[0].Trim(), ar[1].Trim());
                            }
                        }
                    }
                }
                //read params from config
                var configReader = dm.Select("select * from dts_templ_param where idTemplate=" + idTemplate.ToString());
                // Template rows only add a non-empty val whose param name is not already present,
                // so values from the task row take precedence.
                while (configReader.Read())
                {
                    if (Params == null)
                        Params = new Dictionary<string, string>();
                    var v = configReader["val"];
                    if (v != null && !(v is DBNull) && v.ToString() != String.Empty && !Params.ContainsKey(configReader["param"].ToString()))
                        Params.Add(configReader["param"].ToString(), v.ToString());
                }
                configReader.Close();
            }
            catch
            { }
            // The transport is linked back to this task through ParentTask. A null transport is
            // kept as is and later makes the worker fail with 'Transport is not defined'.
            transport = Transport.CreateTransport(dm, reader["idTransport2"]);
            if (transport != null)
            {
                transport.ParentTask = this;
            }
            #endregion
            // Repeat is 3 by default, so a freshly read task starts with three automatic runs
            // left.
            SortNum = "0";
            RepeatLeft = Repeat;
        }

        public override string ToString()
        {
            // The Id field shows idTemplate while idTask shows IdTask, e.g. "[Automatic]
            // Id=7;N='Export';T=...;idTask=42".
            return string.Format("[{0}] Id={1};N='{2}';T={3};S={4};D={5};idTask={6}", RunType, idTemplate, Name, TaskType, TaskState, DtStart, IdTask);
        }

        public bool IsBoolParam(string pName, bool defValue)
        {
            return FuncClass.IsBoolParam(Params, pName, defValue);
        }

        public string GetParam(string pName, string defValue = null)
        {
            return FuncClass.GetParam(Params, pName, defValue);
        }

        public object GetExchangeParam(string pName, object defValue = null)
        {
            return FuncClass.GetParam(ExchangeParams, pName, defValue);
        }

        public bool MakeOutputData(out string err)
        {
            err = "";
            return false;
        }

        public bool LoadInputData(out string err)
        {
            err = "";
            return false;
        }


        /// <summary>
        /// Two points match when type, template and sector are equal. Transports are compared by
        /// idTransport only when both sides have one, so a missing transport on either side does
        /// not prevent a match.
        /// </summary>
        public virtual bool Compare(ExecPoint p)
        {
            //если разные задачи - выполняем нужные
            if (TaskType != p.TaskType) return false;
            //если разные шаблоны - выполняем нужные
            if (idTemplate != p.idTemplate) return false;
            //если разные участки - выполняем нужные
            if (idSector != p.idSector) return false;
            if (transport != null && p.transport != null)
            {
                //если разные транспорты - выполняем нужные
                if (transport.idTransport != p.transport.idTransport) return false;
            }
            return true;
        }

        private void StopAndWait()
        {
            Aborted = true;
            var now = DateTime.Now.AddMinutes(1);
            while (RunType != PointRunType.Unknown && now > DateTime.Now)
            {
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// RunType is assigned before each check because OneOfThisTypes compares the current
        /// RunType against types. The priority is Remote, then Reserv, then Automatic, and RunType
        /// is left as the chosen mode, or Unknown when none applies. For example, types {Automatic}
        /// with IsRemote true skips Remote and, if Active and RepeatLeft &gt; 0, returns true with
        /// RunType Automatic.
        /// </summary>
        public bool NeedToRun(DateTime now, params PointRunType[] types)
        {
            if (IsRunning) return false;

            RunType = PointRunType.Remote;
            if (IsRemote && OneOfThisTypes(types)) return true;

            RunType = PointRunType.Reserv;
            if (IsReserv && OneOfThisTypes(types)) return true;

            RunType = PointRunType.Automatic;
            if (OneOfThisTypes(types) && Active && RepeatLeft > 0 && TimeToRun(now)) return true;

            RunType = PointRunType.Unknown;
            return false;

        }

        private bool TimeToRun(DateTime now)
        {
            return true;
        }

        /// <summary>
        /// Null or empty types give false.
        /// </summary>
        private bool OneOfThisTypes(params PointRunType[] types)
        {
            if (types != null)
            {
                foreach (var t in types)
                {
                    if (RunType == t) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears Aborted for the new run and counts RepeatLeft down, wrapping back to Repeat on
        /// reaching zero. With Repeat 3 it goes 3, 2, 1, then from 1 to 0 and straight back to 3.
        /// </summary>
        public void BeforeStart()
        {
            Aborted = false;
            RepeatLeft--;
            if (RepeatLeft == 0)
                RepeatLeft = Repeat;
        }

        /// <summary>
        /// Starts DoExecuteTask on a new thread only when IsRunning is false, and reports IsRunning
        /// afterwards. The task's outcome is written to the database by the worker, not returned
        /// here.
        /// </summary>
        public bool Execute()
        {
            if (!IsRunning)
            {
                TaskThread = new Thread(o =>
                {
                    DoExecuteTask();
                });
                TaskThread.Start();
            }
            return IsRunning;
        }

        /// <summary>
        /// Records ExecWithError with the given message; useDump is passed through to
        /// FuncClass.SetTaskState.
        /// </summary>
        public bool OnFail(string error, bool useDump)
        {
            return FuncClass.SetTaskState(dm, IdTask, eTaskState.ExecWithError, error, useDump);
        }

        private void DoExecuteTask()
        {
            MainVar.SetLanguage(Config.Instance.activeLanguage);
            try
            {
                // The thread name joins task id, template id, name and SortNum, separated by the
                // character with code 2.
                Thread.CurrentThread.Name = IdTask + "\x2" + idTemplate + "\x2" + Name + "\x2" + SortNum;
                if (transport == null)
                {
                    throw new Exception("Transport is not defined");
                }
                // DB only produces output; OUT produces then sends, and IN receives then loads.
                // For the two-stage directions, first-stage success is recorded as ExecSuccess and
                // final success as Done. A first-stage failure is recorded as ExecWithError and a
                // second-stage failure as DoneWithError.
                switch (transport.Direction)
                {
                    case eDirection.DB:
                        string msgError;
                        if (MakeOutputData(out msgError))
                        {
                            FuncClass.SetTaskState(dm, IdTask, eTaskState.Done, null, transport.UseDump);
                        }
                        else
                        {
                            FuncClass.SetTaskState(dm, IdTask, eTaskState.ExecWithError, msgError, transport.UseDump);
                        }
                        break;
                    case eDirection.OUT:
                        if (MakeOutputData(out msgError))
                        {
                            FuncClass.SetTaskState(dm, IdTask, eTaskState.ExecSuccess, null, transport.UseDump);
                            transport.ExchangeParams = ExchangeParams;
                            if (transport.SendData(out msgError))
                            {
                                FuncClass.SetTaskState(dm, IdTask, eTaskState.Done, null, transport.UseDump);
                            }
                            else
                            {
                                FuncClass.SetTaskState(dm, IdTask, eTaskState.DoneWithError, msgError, transport.UseDump);
                            }
                        }
                        else
                        {
                            FuncClass.SetTaskState(dm, IdTask, eTaskState.ExecWithError, msgError, transport.UseDump);
                        }
                        break;
                    case eDirection.IN:
                        if (transport.ReceiveData(out msgError))
                        {
                            FuncClass.SetTaskState(dm, IdTask, eTaskState.ExecSuccess, null, transport.UseDump);
                            ExchangeParams = transport.ExchangeParams;
                            if (LoadInputData(out msgError))
                            {
                                FuncClass.SetTaskState(dm, IdTask, eTaskState.Done, null, transport.UseDump);
                            }
                            else
                            {
                                FuncClass.SetTaskState(dm, IdTask, eTaskState.DoneWithError, msgError, transport.UseDump);
                            }
                        }
                        else
                        {
                            FuncClass.SetTaskState(dm, IdTask, eTaskState.ExecWithError, msgError, transport.UseDump);
                        }
                        break;
                    default:
                        throw new Exception("Incorrect transport direction " + transport.Direction );
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a missing transport or an unknown direction, are logged
                // and recorded via OnFail using this point's UseDump, not the transport's.
                WWErrors.ToConsole("DoExecuteTask exception:", ex);
                OnFail(ex.Message, UseDump);
            }
            // Set on both the normal and the exception path, so a caller polling IsDone sees the
            // end of every run.
            IsDone = true;
        }

        public void AfterStart()
        {
            WWErrors.ToConsole(string.Format("Exec task: {0}", ToString()));
        }
    }
}

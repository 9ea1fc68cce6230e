namespace ARM
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the state of one bulk task: its type, input data, per-key meter lists and errors,
    /// progress, completion flag, and the thread and logger it uses. Every field is public and
    /// mutable, and no locking is shown.
    /// </summary>
    public class cMassTask
    {
        public int id;
        public eTaskType tp;
        public string name;
        public string data;
        public ClientAPI.cApiObj viewObj;
        public DateTime startDate;
        public string state;
        public string error;
        public Dictionary<int, string> dcuError;
        public bool done;
        public bool useDump;
        public Dictionary<int, List<string>> metersList;
        public string eicList;
        public DM dm;
        public Thread thread;
        public ecLogger logger;
        public int progress;

        /// <summary>
        /// This stays null until assigned, so invoking it unset throws NullReferenceException.
        /// </summary>
        public updateProgressDelegate updateProgressFunc;
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ARM.MailService
{
    /// <summary>
    /// Composite maket: the master task's COMPLICATED_MAKET parameter lists its slave tasks as
    /// "idtask:number|idtask:number"; each slave writes a temporary file that is appended to the master file.
    /// </summary>
    public class ComplicatedMaket
    {
        public class ComplicatedMaketRecord
        {
            public int IdTask;
            public string TmpFileName;
        }

        private readonly int taskId;
        private readonly string masterFileName;
        public List<ComplicatedMaketRecord> SlavesList = new List<ComplicatedMaketRecord>();

        public ComplicatedMaket(int taskId, string masterFileName)
        {
            this.taskId = taskId;
            this.masterFileName = masterFileName;
        }

        /// <summary>
        /// Reads the slave list in its numbering order; true when the task has slaves.
        /// </summary>
        public bool IsComplicatedMaketCheck()
        {
            string value = Program.dbManager.IsComplicatedMaket(taskId);
            SlavesList = (value ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Split(':'))
                .OrderBy(p => p.Length > 1 ? Convert.ToInt32(p[1]) : 0)
                .Select(p => new ComplicatedMaketRecord
                {
                    IdTask = Convert.ToInt32(p[0]),
                    TmpFileName = Path.GetFileNameWithoutExtension(masterFileName) + "_" + (p.Length > 1 ? p[1] : p[0]) + Path.GetExtension(masterFileName)
                }).ToList();
            return SlavesList.Count > 0;
        }
    }
}

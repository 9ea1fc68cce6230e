/*
 * Wraps one grouped pending-task row from t_calc and carries it out. The constructor copies the
 * fider, date range, mode and latest change time out of the row. Execute runs either a fider
 * recalculation (mode 0) or the calculation scripts (mode 1). It then deletes the t_calc rows that
 * the task covered. The delete is bounded by CommandStart, so task rows changed after the row was
 * read stay queued for a later pass.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
    class CalcItem
    {
        public int IdFider;
        public DateTime DtBegin;
        public DateTime? DtEnd;
        public string FiderPath;
        public int Calcmode;
        public string LastError;
        public DateTime CommandStart;     // время измен. задачи
        private readonly DM localDm;
        private int idSector;

        /// <param name="dm"></param>
        /// <param name="row">Результат выполнения SqlGet</param>
        /// <param name="_idSector">Участок для расчёта схемных решений</param>
        public CalcItem(DM dm, DataRow row, int _idSector=0)
        {
            idSector = _idSector;
            // An empty idFiders leaves IdFider at 0, which Execute treats as a task with no fider.
            if (!string.IsNullOrEmpty(row["idFiders"].ToString()))
                IdFider = Convert.ToInt32(row["idFiders"]);
            // A DBNull or non-date dtBegin becomes DateTime.MinValue, so the delete then matches
            // from the earliest date.
            DtBegin = row["dtBegin"] as DateTime? ?? DateTime.MinValue;
            DtEnd = row["dtEnd"] is DBNull ? null : (DateTime?)row["dtEnd"];
            FiderPath = row["path"].ToString();
            Calcmode = Convert.ToInt32(row["calcmode"]);
            localDm = dm;
            // In rows read by DataBaseRecalc this is max(modify_date), coalesced to the server
            // time, so the cast does not meet DBNull there.
            CommandStart = (DateTime)row["modify_date"];  // время измен. задачи
        }

        override public string ToString()
        {
            string msg = CommonResource.strMessage;
            // Only mode 0 is labelled as a calculation; any other mode gets the script label.
            string mode = Calcmode == 0 ? CommonResource.txtCalc : CommonResource.fScript;
            return String.Format(msg, mode, FiderPath, DtBegin, DtEnd);
        }

        /// <summary>Выполнить расчёт или сценарии</summary>
        /// <returns></returns>
        public bool Execute(ecLogger logger)
        {
            // {0}..{5} are filled by ExecCommandNE's arguments in order; {5} is an optional sector
            // condition or an empty string.
            string delSql = @"
delete from t_calc
where idfiders = {0} and dtBegin >= {1} and (dtEnd is null or dtEnd <= {2}) and calcmode={3} and (modify_date is null or modify_date <= {4}){5}";
            bool result = true;

            // A task without a fider is not run, but its rows matching "idfiders is null" are
            // still deleted so they are not picked up again.
            if (IdFider == 0)
            {
                LastError = "IdFider is NULL";
                delSql = delSql.Replace("idfiders = {0}", "idfiders is null");
                result = false;
            }
            else
            {
                if (Calcmode == 0)
                {
                    // An open end is replaced by tomorrow's date so the recalculation covers all
                    // of today; success means an empty error string.
                    LastError =
                        Recalc.RecalcFider_NE(localDm, IdFider, DtBegin, DtEnd ?? DateTime.Today.AddDays(1),
                            Recalc.RecalcFormulaMode.Automatic, logger, "");
                    result = String.IsNullOrEmpty(LastError);
                }
                else if (Calcmode == 1)
                {
                    // для расчётных сценариев - Id передаётся срезу в режиме "на момент времени"
                    ScriptFunc.ExecuteScripts(IdFider.ToString(), null, DtEnd, null);
                    // The script outcome is not inspected, so this branch reports success whenever
                    // ExecuteScripts returns.
                    result = true;
                }
            }

            // The delete runs after every branch, including a failure reported through LastError
            // and modes other than 0 and 1. A null DtEnd becomes MaxValue, so any row end date
            // passes. The sector suffix applies only in mode 1: idSector -1 gives " and
            // idSector=0", idSector 5 gives " and idSector=5".
            localDm.ExecCommandNE(delSql,IdFider, MainVar.DateToDateTimeFormat(DtBegin),
                MainVar.DateToDateTimeFormat(DtEnd ?? DateTime.MaxValue), Calcmode, MainVar.DateToDateTimeFormatMiSec(CommandStart)
                ,idSector!=0 && Calcmode == 1 ? idSector == -1 ? " and idSector=0" : string.Format(" and idSector={0}", idSector) : "");
            return result;
        }
    }
}

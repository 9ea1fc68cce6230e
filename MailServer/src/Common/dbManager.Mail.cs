using System;
using ARM;

namespace Common
{
    partial class dbManager
    {
        /// <summary>
        /// Event of a meter's journal: its description.
        /// </summary>
        public class Sob
        {
            public string Name;
        }

        /// <summary>
        /// Meter of the fider on the date, -1 when none.
        /// </summary>
        public int GetIdSchetFider(int fiderId, DateTime date)
        {
            return dm.GetNumberNE("select {2}fGetidSchet(idfiders, {0}) from t_fiders where idfiders = {1}", MainVar.DateToDateFormat(date), fiderId, MainVar.FuncPrefix);
        }

        /// <summary>
        /// Description of event idSob on the meter's fider, null when the event is unknown.
        /// </summary>
        public Sob GetSob(int idSob, int schetId)
        {
            string name = dm.GetStringNE("select {0}fgetsobdescr(idfiders, {1}, {2}) from t_schet where idschet = {3}", MainVar.FuncPrefix, idSob, MainVar.DateToDateFormat(DateTime.Now), schetId);
            return string.IsNullOrEmpty(name) ? null : new Sob { Name = name };
        }

        /// <summary>
        /// Journal text as one line of a maket.
        /// </summary>
        private static string PrepareString(string text)
        {
            return (text ?? string.Empty).Replace("\r", " ").Replace("\n", " ").Trim();
        }
    }
}

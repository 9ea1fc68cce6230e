/*
 * Loads and saves a meter's extra parameter rows in t_schetextparam, each holding a table id, an
 * active flag and a depth. GetParams reads a meter's rows for a port, falling back to port 0 rows,
 * fills each via SetFields and stamps it with the requested port. CommitUpdate inserts the object
 * as a new row, so saved fallback rows become rows of that port.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ARM
{
	public class ExtMeterParam : ICloneable
	{
		#region Поля

		public int IdSchet;
		public int IdPort;
		public int IdTable;
		public bool Active;
		public int Deep;

	    public DM Dm;

		#endregion Поля

		#region Конструкторы

        public ExtMeterParam(DM dm)
        {
            Dm = dm;
        }

		#endregion Конструкторы

		#region Public methods

		public bool SetFields (DataRow row)
		{
			try
			{
				IdSchet = Convert.ToInt32(row["idschet"]);
                IdPort = Convert.ToInt32(row["idport"]);
				// These three columns are unboxed as short, so any other stored type throws and
				// SetFields returns false.
				IdTable = (short)row["idtable"];
				// Only the value 1 counts as active.
				Active = (short)row["active"] == 1;
				Deep = (short)row["deep"];
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

        public static List<ExtMeterParam> GetParams(DM dm, int portId, int meterId)
        {
            var result = new List<ExtMeterParam>();

            // The halves exclude each other: port 0 rows come back only when the port has none for
            // this meter.
            var schets = dm.ExecQryNE(@"select * from t_schetextparam where idPort=0 and idschet = {1} and not exists (select * from t_schetextparam where idPort={0} and idschet = {1}) union all
 select * from t_schetextparam where idPort={0} and idschet = {1} and exists (select * from t_schetextparam where idPort={0} and idschet = {1})", portId, meterId);

            foreach (DataRow row in schets.Rows)
            {
                var extMeterParam = new ExtMeterParam(dm);
                if (extMeterParam.SetFields(row))
                {
                    extMeterParam.IdPort = portId;
                    result.Add(extMeterParam);
                }
            }
            return result;
        }

        public bool CommitUpdate()
        {
            try
            {
                Dm.ExecCommand(string.Format(@"insert into t_schetextparam (idschet, idtable, active, deep, idport) values ({0}, {1}, {2}, {3}, {4})", IdSchet, IdTable, Active ? 1 : 0, Deep, IdPort));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public object Clone()
        {
            // The copy shares the same DM instance.
            return new ExtMeterParam(Dm) { Active = Active, Deep = Deep, IdPort = IdPort, IdSchet = IdSchet, IdTable = IdTable };
        }

		#endregion Public methods

	}
}

using System;
using System.Data;

namespace ARM
{
    /// <summary>
    /// The viewer's piece of DM: commands whose values travel as parameters (@p0, @p1, ...), used by
    /// the dialogs written for the viewer.
    /// </summary>
    public partial class DM
    {
        IDbCommand ParamCommand(string sql, object[] values)
        {
            IDbCommand cmd = DBCon.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandTimeout = MainVar.CommandTimeout;
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// Runs a command with parameters; shows the error and returns false when it fails.
        /// </summary>
        public bool ExecParam(string sql, params object[] values)
        {
            if (!TestConnect())
                return false;
            try
            {
                lock (this)
                    using (IDbCommand cmd = ParamCommand(sql, values))
                        cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " ExecCommand!",
                    "SqlStr: " + sql + "\r\nError: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads a query with parameters into a table; null (after showing the error) when it fails.
        /// </summary>
        public DataTable QueryParam(string sql, params object[] values)
        {
            if (!TestConnect())
                return null;
            try
            {
                DataTable tbl = new DataTable();
                lock (this)
                    using (IDbCommand cmd = ParamCommand(sql, values))
                    using (IDataReader rd = cmd.ExecuteReader())
                        tbl.Load(rd);
                return tbl;
            }
            catch (Exception e)
            {
                Err.ShowError(ARM.Properties.CommonResource.cError, ARM.Properties.CommonResource.cError + " ExecQry!",
                    "SqlStr: " + sql + "\r\nError: " + e.Message);
                return null;
            }
        }
    }
}

namespace ARM
{
    public partial class DM
    {
        /// <summary>
        /// Режим опроса счетчика (sp_typeschet.schetmode): 3 - устройство сбора, 5 - база данных
        /// (RemoteRequester), the others pick the poll icon.
        /// </summary>
        public enum MODE_SCHET
        {
            ONE_SIDES = 0, TWO_SIDES = 1, RECIEVE_ONLY = 2, CLIENT = 4, TCP_SERVER = 6, TI200_U100_GSM = 7
        }
    }

    /// <summary>
    /// The viewer's piece of MainVar.
    /// </summary>
    public static partial class MainVar
    {
        /// <summary>Значения Config.DB_TYPE / cDB_TYPE.</summary>
        public const string PG = "PG", MS = "MS", ORA = "ORA";

        /// <summary>Denom of the tree root that holds the metering points.</summary>
        public const string cTreeRootDenomFider = "FIDER";

        /// <summary>
        /// Period modes of the daily graph (fViewGr.SutType, the items of cbTypeSutDt): day, month,
        /// period, last value, set of dates, period with a shift time.
        /// </summary>
        public const int cDay = 0, cMonthPeriod = 1, cDatePeriod = 2, cDateInteraval = 3, cDatePeriodSelected = 4, cDateSelectedWithTime = 5;

        /// <summary>Коды присоединения линий R, S, T, N (fiderpath in the IDT graphs); codes above cIdtShift are connection codes.</summary>
        public const int cLineR = 1, cLineS = 2, cLineT = 3, cLineN = 4, cIdtShift = 1000;

        /// <summary>
        /// Remote request command (ms_remoterequest.command) that the scripts sector answers:
        /// calculate coordinates. It follows the mailer's commands 0..9, which
        /// Cast2ConfigRemoteCmd maps, so the mailer never takes it as its own.
        /// </summary>
        public const int cCmdCalcCoords = 10;

        /// <summary>Direction A+ (d_gr30.dr).</summary>
        public const int dPlus = 1;

        /// <summary>Template tags, as Common.Tags names them.</summary>
        public const string ReadingVal = global::Common.Tags.TAG_READ_VAL, Readings25 = global::Common.Tags.TAG_READ_25, Readings50 = global::Common.Tags.TAG_READ_50,
            MaxVal = global::Common.Tags.TAG_MAX_VAL, MinVal = global::Common.Tags.TAG_MIN_VAL, AvgVal = global::Common.Tags.TAG_AVG_VAL,
            SumVal = global::Common.Tags.TAG_SUM_VAL, SumVal0 = global::Common.Tags.TAG_SUM_VAL0, SumVal1 = global::Common.Tags.TAG_SUM_VAL1, Saldo = global::Common.Tags.TAG_SALDO,
            Node_Param = global::Common.Tags.TAG_NODE_PARAM, Node_Inform = global::Common.Tags.TAG_NODE_INFORM, DataFullness = global::Common.Tags.TAG_DATA_FULLNESS,
            ListFidersUnread = global::Common.Tags.TAG_LIST_FIDERS_UNREAD, DataUnbalance = global::Common.Tags.TAG_DATA_UNBALANCE;

        /// <summary>Type of a formula (t_formula): the node types MANUNBAL, CALCDATA, TARIFF and the calculated groups.</summary>
        public enum FormulaType
        {
            MANUNBAL = 0, CALCDATA = 1, TARIFF = 2, CALCGROUP = 3
        }

        /// <summary>Index of the zone choice in the consumption tab (cbZonePotr): all day, night.</summary>
        public enum ZoneType
        {
            All = 0, Night = 1
        }

        /// <summary>
        /// Type byte of a RemoteTasks row (isdone when queued): 0 and 15 count as working, 2 as
        /// monitoring, 1 as finished (RemoteRequester.Task.State).
        /// </summary>
        public enum TaskType : byte
        {
            Request = 0, Stop = 1, Monitoring = 2, Ping = 15
        }

        public enum Mode
        {
            COMMON_SIDE = 0
        }

        /// <summary>Resource kinds (eType) of the viewer: electric energy.</summary>
        public enum ElectroEnergyValueType
        {
            EE_W = 1
        }

        /// <summary>Procedure numbers that DM.ExecProc passes to the sqlqry dispatcher (sql_id 0).</summary>
        public static class Procedure
        {
            public const int UpdateStartEndPerForMeter = 201;
            public const int RemoveStartEndPerForMeterCommon = 202;
            /// <summary>Meter parameters (t_schetparam) and the start of a meter (t_schet.dt_start), used by addRegister.</summary>
            public const int Add_t_schetparam = 203;
            public const int Del_t_schetparam = 204;
            public const int UPDATE_d_schet_dt_start = 205;
        }

        /// <summary>
        /// Meter types (sp_typeschet.idtypeschet) that RemoteRequester shows with their own icon. The
        /// numbering of sp_typeschet is not in the project; these are this program's codes, kept
        /// clear of the literal codes 5, 8, 10, 16 and 19 that the icon switch uses.
        /// </summary>
        public enum Devices
        {
            UNKNOWN = 0, NTESCHET4AS = 1, CE102_R5_X_X = 2, MT880_5 = 3, MICROSEC_M = 4, EK270_AN = 6, MTX_1_X_X_S = 7,
            NIK2303AP2_1 = 9, CE6850M_II = 11, AR4_300_X_2 = 12, EKOM_3000 = 13, PSEM_4Q_X_X_X_X_X_concentrator = 14, ITRN = 15,
            PC_PSEM_4 = 17, ELM = 18, MIRTEK_M = 20, NEVA_MT = 21, VOSTOK_3 = 22, MEH_PSCH = 23, MEH_TSE1307 = 24, SCHT10 = 25,
            UCOS = 26, EKOM_TOP = 27, AISKUE_UTILITES = 28
        }
    }
}

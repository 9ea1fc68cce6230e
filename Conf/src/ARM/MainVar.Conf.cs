using System;

namespace ARM
{
    /// <summary>
    /// Conf's piece of MainVar.
    /// </summary>
    public static partial class MainVar
    {
        private static bool? _useMeterRegisters = null;
        /// <summary>
        /// The Modbus meter registers book is offered when t_sysparam USE_METER_REGISTERS is 1
        /// (read once, like USE_CHANNELS).
        /// </summary>
        public static bool UseMeterRegisters
        {
            get
            {
                if (_useMeterRegisters == null)
                    _useMeterRegisters = GetParamStrV2("USE_METER_REGISTERS", "0") == "1";
                return _useMeterRegisters.Value;
            }
        }

        private static bool? _useScriptVars = null;
        /// <summary>
        /// Script variables are stored in t_script_result.info; they are used when the column exists.
        /// </summary>
        public static bool UseScriptVars
        {
            get
            {
                if (_useScriptVars == null)
                    _useScriptVars = localDM != null && localDM.IsFieldExists("t_script_result", "info");
                return _useScriptVars.Value;
            }
        }

        /// <summary>
        /// Date with fractions of a second for the current database: microseconds when micro is
        /// set, else milliseconds.
        /// </summary>
        public static string DateToDateTimeFormatMiSec(DateTime dt, bool micro)
        {
            if (!micro && Config.Instance.DB_TYPE == "PG")
                return String.Format(@"to_timestamp('{0}','dd.mm.yyyy hh24:mi:ss.ms')", dt.ToString(cDTimeMiSec));
            return DateToDateTimeFormatMiSec(dt);
        }
    }
}

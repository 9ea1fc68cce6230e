/*
 * Evaluates named calculation functions, each marked with LDescription, for one metering object at
 * one moment. The caller first sets the shared static inputs FiderId and Dt, and for the phase
 * getters also sType and sSubType. Every database method reads these at call time and queries
 * through dm, which is taken from MainVar.localDM if still unset. Several queries pick the n-th
 * earlier row with SQL chosen by MainVar.cDB_TYPE. Most methods turn query errors into a sentinel
 * such as null, DateTime.MinValue, 1, -1 or false. Meter type, name and serial share a one-entry
 * cache, and ModbusWrite sends hex-encoded registers through ScriptModbus.
 */
namespace ARM
{
    using System;
    using System.Data;
    using System.Threading;
    using ARM.Properties;
    using System.Text;


    /// <summary>
    /// Расчетные функции
    /// </summary>
    public static class Func
    {

        #region Внутренние переменные

        /// <summary>
        /// Коэффициент перевода в радианы
        /// </summary>
        private const double Gr2Rad = System.Math.PI / 180;

        #endregion



        #region Открытые переменные

        /// <summary>
        /// Входной параметр ARM contract ID
        /// </summary>
        public static int FiderId = 0;

        /// <summary>
        /// Входной параметр Дата-время
        /// </summary>
        public static DateTime Dt = DateTime.MinValue;

        /// <summary>
        /// Входной параметр Тип ARM contract
        /// </summary>
        public static int? sType = null;

        /// <summary>
        /// Входной параметр Подтип ARM contract
        /// </summary>
        public static int? sSubType = null;

        /// <summary>
        /// Открытая переменная базы данных
        /// </summary>
        public static DM dm = MainVar.localDM;

        #endregion

        /// <summary>
        /// One-entry cache shared by MeterType, MeterTypeName and MeterSerial. A cached value is
        /// served only while LastFiderId equals FiderId and LastDt equals the requested date. The
        /// start value int.MinValue makes the first lookup miss for any ordinary ID.
        /// </summary>
        private static int LastFiderId = int.MinValue;
        /// <summary>
        /// NaN marks "no serial cached". A parsed long is stored here as a double, so serials above
        /// 2^53 lose precision.
        /// </summary>
        private static double LastMeterSerial = double.NaN;
        /// <summary>
        /// NaN marks "no type ID cached". MeterType stores the parsed int here.
        /// </summary>
        private static double LastMeterTypeId = double.NaN;
        /// <summary>
        /// An empty string marks "no name cached", so a meter whose type name is really empty or
        /// null is queried again on every call.
        /// </summary>
        private static string LastMeterTypeName = String.Empty;
        /// <summary>
        /// Holds the date argument of the last cached lookup, which need not be the current Dt.
        /// </summary>
        private static DateTime LastDt = DateTime.MinValue;

        /// <summary>
        /// Экранирование кавычек в текстовом значении для SQL
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in the
            // formatted SQL text. For example, O'Neil becomes O''Neil. Null passes through
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Косинус угла, заданного в градусах
        /// </summary>
        private static double? CosGr(double? angle)
        {
            // Multiplies degrees by Gr2Rad (π/180) before taking the cosine. For example, 60
            // becomes about 1.047 rad, and its cosine is 0.5. A null angle, such as a missing
            // reading from QParam, stays null.
            return angle.HasValue ? (double?)System.Math.Cos(angle.Value * Gr2Rad) : null;
        }

        /// <summary>
        /// pQParam
        /// </summary>
        [LDescription("pQParam")]
        public static double? QParam(double idParam, double n)
        {
            // dm is retried from MainVar.localDM here because the static initializer may have
            // captured a null. This check sits outside the try, so a missing database object
            // reaches the caller as an exception instead of becoming null. The same pattern opens
            // every database method below.
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                string sSQL;
                // When n > 0, the method returns the n-th earlier reading of idParam for FiderId.
                // Otherwise it returns only the reading stamped exactly at Dt.
                if (n > 0)
                {
                    if (MainVar.cDB_TYPE == "PG")
                    {
                        // PostgreSQL form: rows at or before Dt are sorted newest first, "offset
                        // n" skips n of them, and the next one is returned. With n = 2 and rows at
                        // Dt, Dt-1 and Dt-2, it returns the Dt-2 row.
                        sSQL = "select val from d_quality where idfiders={0} and dt<={1} and idparam={2} order by dt desc offset {3} limit 1";
                    }
                    else if (MainVar.cDB_TYPE == "MS")
                    {
                        // SQL Server form: ROW_NUMBER numbers the rows strictly before Dt from 1,
                        // newest first, and the row whose number equals n is returned. With n = 2,
                        // that is the second-newest row before Dt.
                        sSQL = "WITH r AS (SELECT rowNo=ROW_NUMBER() OVER(ORDER BY Dt Desc),val FROM d_quality where idfiders={0} and dt<{1} and idparam={2}) SELECT TOP 1 val FROM r WHERE rowNo={3}";
                    }
                    else if (MainVar.cDB_TYPE == "ORA" || MainVar.cDB_TYPE == "ORAOLD")
                    {
                        // Oracle form: ROWNUM is assigned before an ORDER BY at the same level, so
                        // the rows are sorted in the innermost query. The middle query keeps the
                        // first n, and the outer filter rnum >= n leaves only the n-th. With n =
                        // 3, rows 1 to 3 are kept and row 3 is returned.
                        sSQL = "select val from (select a.val, ROWNUM rnum from (select val from d_quality where idfiders={0} and dt<{1} and idparam={2} order by dt desc) a where rownum<={3}) where rnum>={3}";
                    }
                    else return null;
                }
                else
                {
                    // This exact-time form has no {3} placeholder, so the n passed below is
                    // ignored.
                    sSQL = "select val from d_quality where idfiders={0} and dt={1} and idparam={2}";
                }
                // All five arguments go to GetObjectEx in both branches. Dt is formatted with
                // MainVar.DateToDateTimeFormat, and FiderId selects the object.
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(Dt), idParam, n);
                // (double?)o is an unboxing cast, so it works only when the provider returns a
                // boxed double. Any other numeric type throws InvalidCastException, which the
                // catch turns into null.
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// pQParamD
        /// </summary>
        [LDescription("pQParamD")]
        public static DateTime QParamD(double idParam, double n)
        {
            // Same row selection as QParam, but this returns the timestamp of the chosen reading
            // instead of its value. DateTime.MinValue stands for "not found".
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                string sSQL;
                if (n > 0)
                {
                    if (MainVar.cDB_TYPE == "PG")
                    {
                        // PostgreSQL: skip n rows at or before Dt, newest first, and return the
                        // next row's dt.
                        sSQL = "select dt from d_quality where idfiders={0} and dt<={1} and idparam={2} order by dt desc offset {3} limit 1";
                    }
                    else if (MainVar.cDB_TYPE == "MS")
                    {
                        // SQL Server: take the dt of the row numbered n among rows strictly before
                        // Dt, newest first.
                        sSQL = "WITH r AS (SELECT rowNo=ROW_NUMBER() OVER(ORDER BY Dt Desc),dt FROM d_quality where idfiders={0} and dt<{1} and idparam={2}) SELECT TOP 1 dt FROM r WHERE rowNo={3}";
                    }
                    else if (MainVar.cDB_TYPE == "ORA" || MainVar.cDB_TYPE == "ORAOLD")
                    {
                        // Oracle: the inner sort, a ROWNUM cap of n, then rnum >= n keep only the
                        // n-th dt.
                        sSQL = "select dt from (select a.dt, ROWNUM rnum from (select dt from d_quality where idfiders={0} and dt<{1} and idparam={2} order by dt desc) a where rownum<={3}) where rnum>={3}";
                    }
                    else
                    {
                        // An unrecognised cDB_TYPE gives the same MinValue sentinel as a missing
                        // row.
                        return DateTime.MinValue;
                    }
                }
                else
                {
                    // Exact-time lookup. The n argument below fills no placeholder here.
                    sSQL = "select dt from d_quality where idfiders={0} and dt={1} and idparam={2}";
                }
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(Dt), idParam, n);
                // An unboxing cast to DateTime. Any other returned type throws, and the catch
                // turns that into MinValue.
                return (o == null || o is DBNull) ? DateTime.MinValue : (DateTime)o;
            }
            catch { return DateTime.MinValue; }
        }

        /// <summary>
        /// pElemCount
        /// </summary>
        [LDescription("pElemCount")]
        public static long ElemCount()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            // Reads the object's PHASE_CNT setting from t_fidersparam. This method has no try
            // block.
            string res = dm.GetString(false,"select val from t_fidersparam where idfiders={0} and paramname='PHASE_CNT'", FiderId);
            // No row or an empty value defaults to three elements.
            if (string.IsNullOrEmpty(res)) return 3;
            // A non-numeric PHASE_CNT makes int.Parse throw, and that exception reaches the
            // caller.
            return int.Parse(res);
        }

        /// <summary>
        /// pUa
        /// </summary>
        [LDescription("pUa")]
        public static double? Ua()
        {
            // Only sType null or 1 yields a value; any other sType gives null. Within that,
            // sSubType picks the parameter ID: null or 0 gives 11, 1 gives 104, 2 gives 101 and 3
            // gives 107. Any other subtype gives null. For example, sType 1 and sSubType 2 read
            // QParam(101, 0), the reading exactly at Dt.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(11, 0) :
                    (
                        (sSubType.Value == 0) ? QParam(11, 0) :
                        (
                            (sSubType.Value == 1) ? QParam(104, 0) :
                            (
                                (sSubType.Value == 2) ? QParam(101, 0) :
                                (
                                    (sSubType.Value == 3) ? QParam(107, 0) :
                                    null
                                )
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pUa
        /// </summary>
        [LDescription("pUa")]
        public static double? Ua(double n)
        {
            // Same subtype-to-ID mapping as Ua(), with n passed on to QParam to select the n-th
            // earlier reading instead of the one at Dt.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(11, n) :
                    (
                        (sSubType.Value == 0) ? QParam(11, n) :
                        (
                            (sSubType.Value == 1) ? QParam(104, n) :
                            (
                                (sSubType.Value == 2) ? QParam(101, n) :
                                (
                                    (sSubType.Value == 3) ? QParam(107, n) :
                                    null
                                )
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pUb
        /// </summary>
        [LDescription("pUb")]
        public static double? Ub()
        {
            // Uses the Ub IDs with the same sType and sSubType rules: 12 for null or 0, 105 for 1,
            // 102 for 2 and 108 for 3.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(12, 0) :
                    (
                        (sSubType.Value == 0) ? QParam(12, 0) :
                        (
                            (sSubType.Value == 1) ? QParam(105, 0) :
                            (
                                (sSubType.Value == 2) ? QParam(102, 0) :
                                (
                                    (sSubType.Value == 3) ? QParam(108, 0) :
                                    null
                                )
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pUb
        /// </summary>
        [LDescription("pUb")]
        public static double? Ub(double n)
        {
            // The n-th earlier reading variant of Ub, with IDs 12, 105, 102 and 108.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(12, n) :
                    (
                        (sSubType.Value == 0) ? QParam(12, n) :
                        (
                            (sSubType.Value == 1) ? QParam(105, n) :
                            (
                                (sSubType.Value == 2) ? QParam(102, n) :
                                (
                                    (sSubType.Value == 3) ? QParam(108, n) :
                                    null
                                )
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pUc
        /// </summary>
        [LDescription("pUc")]
        public static double? Uc()
        {
            // Uses the Uc IDs: 13 for subtype null or 0, 106 for 1, 103 for 2 and 109 for 3. Other
            // subtypes, or an sType other than null or 1, give null.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(13, 0) :
                    (
                        (sSubType.Value == 0) ? QParam(13, 0) :
                        (
                            (sSubType.Value == 1) ? QParam(106, 0) :
                            (
                                (sSubType.Value == 2) ? QParam(103, 0) :
                                (
                                    (sSubType.Value == 3) ? QParam(109, 0) :
                                    null
                                )
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pUc
        /// </summary>
        [LDescription("pUc")]
        public static double? Uc(double n)
        {
            // The n-th earlier reading variant of Uc, with IDs 13, 106, 103 and 109.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(13, n) :
                    (
                        (sSubType.Value == 0) ? QParam(13, n) :
                        (
                            (sSubType.Value == 1) ? QParam(106, n) :
                            (
                                (sSubType.Value == 2) ? QParam(103, n) :
                                (
                                    (sSubType.Value == 3) ? QParam(109, n) :
                                    null
                                )
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pIa
        /// </summary>
        [LDescription("pIa")]
        public static double? Ia()
        {
            // Unlike the voltage getters, there is no branch for sSubType 1, so subtype 1 returns
            // null. Null or 0 gives ID 8, 2 gives 110 and 3 gives 113.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(8, 0) :
                    (
                        (sSubType.Value == 0) ? QParam(8, 0) :
                        (
                            (sSubType.Value == 2) ? QParam(110, 0) :
                            (
                                (sSubType.Value == 3) ? QParam(113, 0) :
                                null
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pIa
        /// </summary>
        [LDescription("pIa")]
        public static double? Ia(double n)
        {
            // The n-th earlier reading variant of Ia: 8, 110 or 113, and null for subtype 1 or any
            // unlisted subtype.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(8, n) :
                    (
                        (sSubType.Value == 0) ? QParam(8, n) :
                        (
                            (sSubType.Value == 2) ? QParam(110, n) :
                            (
                                (sSubType.Value == 3) ? QParam(113, n) :
                                null
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pIb
        /// </summary>
        [LDescription("pIb")]
        public static double? Ib()
        {
            // Null or 0 gives ID 9, 2 gives 111 and 3 gives 114. Subtype 1 and unlisted subtypes
            // give null.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(9, 0) :
                    (
                        (sSubType.Value == 0) ? QParam(9, 0) :
                        (
                            (sSubType.Value == 2) ? QParam(111, 0) :
                            (
                                (sSubType.Value == 3) ? QParam(114, 0) :
                                null
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pIb
        /// </summary>
        [LDescription("pIb")]
        public static double? Ib(double n)
        {
            // The n-th earlier reading variant of Ib, with IDs 9, 111 and 114.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(9, n) :
                    (
                        (sSubType.Value == 0) ? QParam(9, n) :
                        (
                            (sSubType.Value == 2) ? QParam(111, n) :
                            (
                                (sSubType.Value == 3) ? QParam(114, n) :
                                null
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pIc
        /// </summary>
        [LDescription("pIc")]
        public static double? Ic()
        {
            // Null or 0 gives ID 10, 2 gives 112 and 3 gives 115. Subtype 1 and unlisted subtypes
            // give null.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(10, 0) :
                    (
                        (sSubType.Value == 0) ? QParam(10, 0) :
                        (
                            (sSubType.Value == 2) ? QParam(112, 0) :
                            (
                                (sSubType.Value == 3) ? QParam(115, 0) :
                                null
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pIc
        /// </summary>
        [LDescription("pIc")]
        public static double? Ic(double n)
        {
            // The n-th earlier reading variant of Ic, with IDs 10, 112 and 115.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue) ? QParam(10, n) :
                    (
                        (sSubType.Value == 0) ? QParam(10, n) :
                        (
                            (sSubType.Value == 2) ? QParam(112, n) :
                            (
                                (sSubType.Value == 3) ? QParam(115, n) :
                                null
                            )
                        )
                    )
                ) :
                null;
        }

        /// <summary>
        /// pfiA
        /// </summary>
        [LDescription("pfiA")]
        public static double? fiA()
        {
            // Every subtype except 2, including null, 0, 1 and 3, reads parameter 14 as an angle
            // in degrees and returns its cosine; a stored 60 returns 0.5. Subtype 2 returns
            // parameter 392 as stored, without a cosine.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue || sSubType.Value != 2) ? CosGr(QParam(14, 0)) : QParam(392, 0)
                ) :
                null;
        }

        /// <summary>
        /// pfiA
        /// </summary>
        [LDescription("pfiA")]
        public static double? fiA(double n)
        {
            // Same split as fiA(): the cosine of parameter 14 unless sSubType is 2, in which case
            // parameter 392 is returned directly. In both cases n selects the n-th earlier
            // reading.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue || sSubType.Value != 2) ? CosGr(QParam(14, n)) : QParam(392, n)
                ) :
                null;
        }

        /// <summary>
        /// pfiB
        /// </summary>
        [LDescription("pfiB")]
        public static double? fiB()
        {
            // Phase B version: the cosine of parameter 15 in degrees, or parameter 393 unchanged
            // for subtype 2.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue || sSubType.Value != 2) ? CosGr(QParam(15, 0)) : QParam(393, 0)
                ) :
                null;
        }

        /// <summary>
        /// pfiB
        /// </summary>
        [LDescription("pfiB")]
        public static double? fiB(double n)
        {
            // The n-th earlier reading variant of fiB, using parameters 15 and 393.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue || sSubType.Value != 2) ? CosGr(QParam(15, n)) : QParam(393, n)
                ) :
                null;
        }

        /// <summary>
        /// pfiC
        /// </summary>
        [LDescription("pfiC")]
        public static double? fiC()
        {
            // Phase C version: the cosine of parameter 16 in degrees, or parameter 394 unchanged
            // for subtype 2.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue || sSubType.Value != 2) ? CosGr(QParam(16, 0)) : QParam(394, 0)
                ) :
                null;
        }

        /// <summary>
        /// pfiC
        /// </summary>
        [LDescription("pfiC")]
        public static double? fiC(double n)
        {
            // The n-th earlier reading variant of fiC, using parameters 16 and 394.
            return (!sType.HasValue || sType.Value == 1) ?
                (
                    (!sSubType.HasValue || sSubType.Value != 2) ? CosGr(QParam(16, n)) : QParam(394, n)
                ) :
                null;
        }

        /// <summary>
        /// pKT
        /// </summary>
        [LDescription("pKT")]
        public static double KT()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // MakeFuncSQL builds a call to the database function fgetfiderkoefi with FiderId
                // and Dt, where Dt is formatted without a time zone.
                double d = dm.GetDoubleNE(MainVar.MakeFuncSQL("fgetfiderkoefi", FiderId.ToString() + "," + MainVar.DateToDateTimeFormatNoZone(Dt))) ;
                // A result of 0 becomes 1, and any exception also returns 1. A missing coefficient
                // therefore leaves a value unchanged when it is multiplied by KT.
                if (d == 0) d = 1;
                return d;
            }
            catch { return 1; }
        }

        /// <summary>
        /// pKU
        /// </summary>
        [LDescription("pKU")]
        public static double KU()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Same as KT, but calls fgetfiderkoefu.
                double d = dm.GetDoubleNE(MainVar.MakeFuncSQL("fgetfiderkoefu", FiderId.ToString() + "," + MainVar.DateToDateTimeFormatNoZone(Dt)));
                // Zero is replaced by 1, as in KT, and the catch also returns 1.
                if (d == 0) d = 1;
                return d;
            }
            catch { return 1; }
        }

        /// <summary>
        /// meterType
        /// </summary>
        [LDescription("meterType")]
        public static double MeterType()
        {
            // Uses the current Dt as the lookup date.
            return MeterType(Dt);
        }

        /// <summary>
        /// meterTypeDt
        /// </summary>
        [LDescription("meterTypeDt")]
        public static double MeterType(DateTime dt)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            // Cache hit: same object, same date and a type ID already stored, so no query is made.
            if ((LastFiderId == FiderId) && (LastDt == dt) && !double.IsNaN(LastMeterTypeId)) return LastMeterTypeId;
            // fgetidschet, prefixed by MainVar.FuncPrefix, resolves the meter installed on FiderId
            // at dt. The date goes into the SQL as a quoted literal formatted with MainVar.cDTime.
            string res = dm.GetString(false, "select idtypeschet from t_schet where idschet={0}fgetidschet({1},'{2}')", MainVar.FuncPrefix, FiderId, dt.ToString(MainVar.cDTime));
            // When the object or the date changed, the serial and name cached for the previous key
            // are cleared so they cannot be served for this one.
            if ((LastFiderId != FiderId) || (LastDt != dt))
            {
                LastMeterSerial = double.NaN;
                LastMeterTypeName = String.Empty;
            }
            LastFiderId = FiderId;
            // int.Parse throws when res is null, empty or not an integer. There is no catch here,
            // so a missing meter reaches the caller as an exception.
            LastMeterTypeId = int.Parse(res);
            LastDt = dt;
            return LastMeterTypeId;
        }

        /// <summary>
        /// meterTypeName
        /// </summary>
        [LDescription("meterTypeName")]
        public static string MeterTypeName()
        {
            // Uses the current Dt as the lookup date.
            return MeterTypeName(Dt);
        }

        /// <summary>
        /// meterTypeNameDt
        /// </summary>
        [LDescription("meterTypeNameDt")]
        public static string MeterTypeName(DateTime dt)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            // Cache hit needs the same object and date and a non-empty stored name.
            if ((LastFiderId == FiderId) && (LastDt == dt) && !string.IsNullOrEmpty(LastMeterTypeName)) return LastMeterTypeName;
            // The inner query finds the meter's type ID in t_schet, and the outer query turns it
            // into the type name from sp_typeschet.
            string res = dm.GetString(false, "select nametypeschet from sp_typeschet where idtypeschet=(select idtypeschet from t_schet where idschet={0}fgetidschet({1},'{2}'))", MainVar.FuncPrefix, FiderId, dt.ToString(MainVar.cDTime));
            // When the key changed, the type ID and serial cached for the old key are cleared.
            if ((LastFiderId != FiderId) || (LastDt != dt))
            {
                LastMeterTypeId = double.NaN;
                LastMeterSerial = double.NaN;
            }
            LastFiderId = FiderId;
            LastDt = dt;
            // res is cached as returned. A null or empty name is stored but counts as a miss at
            // the next call.
            LastMeterTypeName = res;
            return res;
        }

        /// <summary>
        /// meterSerial
        /// </summary>
        [LDescription("meterSerial")]
        public static double MeterSerial()
        {
            // Uses the current Dt as the lookup date.
            return MeterSerial(Dt);
        }

        /// <summary>
        /// meterSerialDt
        /// </summary>
        [LDescription("meterSerialDt")]
        public static double MeterSerial(DateTime dt)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            // Cache hit needs the same object and date and a serial that is not NaN.
            if ((LastFiderId == FiderId) && (LastDt == dt) && !double.IsNaN(LastMeterSerial)) return LastMeterSerial;
            long l;
            // Only a result that parses as a long updates the cache. Anything else skips the
            // block, leaves the cache as it was and returns NaN.
            if (long.TryParse(dm.GetString(false, "select serial from t_schet where idschet={0}fgetidschet({1},'{2}')", MainVar.FuncPrefix, FiderId, dt.ToString(MainVar.cDTime)), out l))
            {
                // When the key changed, the type ID and name cached for the old key are cleared.
                if ((LastFiderId != FiderId) || (LastDt != dt))
                {
                    LastMeterTypeId = double.NaN;
                    LastMeterTypeName = String.Empty;
                }
                LastFiderId = FiderId;
                LastDt = dt;
                LastMeterSerial = l;
                return l;
            }
            return Double.NaN;
        }

        /// <summary>
        /// Called with two arguments, C# overload resolution binds to this overload rather than the
        /// one with an optional tar, and this one forwards with tariff 0.
        /// </summary>
        [System.Obsolete]
        public static double? Autoread(double dr, double day)
        {
            return Autoread(dr, day, 0);
        }

        /// <summary>
        /// pAutoread
        /// </summary>
        [LDescription("pAutoread")]
        public static double? Autoread(double dr, double day, double tar = 0)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {

                // tar picks the reading column by adding 1 to it, so tar 0 reads zn1 and tar 3
                // reads zn4. Values outside 0..3 return null without a query.
                if (tar >= 0 && tar<=3) {
                // The date is the calendar day of Dt moved back by day days, formatted as a date
                // only. day = 1 reads the record of the day before Dt.
                object o = dm.GetObjectEx("select zn{3} from d_autoread where idfiders={0} and dt={1} and dr={2}", FiderId, MainVar.DateToDateFormat(Dt.Date.AddDays(-day)), dr, tar + 1);
                // Unboxing to double. A non-double column value throws, and the catch returns
                // null.
                return (o != null && !(o is DBNull)) ? (double?)o : null;
                }
                else return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// pPrevPower
        /// </summary>
        [LDescription("pPrevPower")]
        public static double? PrevPower(double dr)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Rounds Dt down to the start of its half hour by integer division of the minutes.
                // At 10:47, 47 / 30 * 30 = 30, so dtn is 10:30, and seconds and milliseconds are
                // dropped.
                DateTime dtn = new DateTime(Dt.Year, Dt.Month, Dt.Day, Dt.Hour, (Dt.Minute / 30) * 30, 0, 0);
                // Steps back one slot. At 10:47 the row read is the one stamped 10:00, the half
                // hour before the current one.
                DateTime dtn_30 = dtn.AddMinutes(-30);
                object o = dm.GetObjectEx("select real_val from d_gr30 where idfiders={0} and dt={1} and dr={2}", FiderId, MainVar.DateToDateTimeFormat(dtn_30), dr);
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// A one-argument call binds here rather than to Power(dr, n = 0), and this forwards with n
        /// = 0.
        /// </summary>
        [System.Obsolete]
        public static double? Power(double dr)
        {
            return Power(dr, 0);
        }

        /// <summary>
        /// pPower
        /// </summary>
        [LDescription("pPower")]
        public static double? Power(double dr, double n = 0)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Returns the half-hour row's real_val doubled. The row is stamped exactly Dt
                // minus 30·n minutes, with no rounding, so Dt must fall on a stored timestamp.
                // With Dt at 10:30 and n = 2, the row at 09:30 is read.
                object o = dm.GetObjectEx("select real_val*2 from d_gr30 where idfiders={0} and dt={1} and dr={2}", FiderId, MainVar.DateToDateTimeFormat(Dt.AddMinutes(-30 * n)), dr);
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// pConsumption
        /// </summary>
        [LDescription("pConsumption")]
        public static double? Consumption(double dr, double n = 0)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                string sSQL;
                if (n > 0)
                {
                    // n > 0 selects the n-th earlier half-hour value by the same per-database
                    // queries as QParam: offset n on rows at or before Dt for PostgreSQL, and the
                    // n-th row strictly before Dt for SQL Server and Oracle. An unknown cDB_TYPE
                    // returns null.
                    if (MainVar.cDB_TYPE == "PG") sSQL = "select real_val from d_gr30 where idfiders={0} and dt<={1} and dr={2} order by dt desc offset {3} limit 1";
                    else if (MainVar.cDB_TYPE == "MS") sSQL = "WITH r AS (SELECT rowNo=ROW_NUMBER() OVER(ORDER BY Dt Desc),real_val FROM d_gr30 where idfiders={0} and dt<{1} and dr={2}) SELECT TOP 1 real_val FROM r WHERE rowNo={3}";
                    else if (MainVar.cDB_TYPE == "ORA" || MainVar.cDB_TYPE == "ORAOLD") sSQL = "select real_val from (select a.real_val, ROWNUM rnum from (select real_val from d_gr30 where idfiders={0} and dt<{1} and dr={2} order by dt desc) a where rownum<={3}) where rnum>={3}";
                    else return null;
                }
                else
                {
                    // With n at 0 or below, only the half-hour value stamped exactly at Dt is
                    // returned.
                    sSQL = "select real_val from d_gr30 where idfiders={0} and dt={1} and dr={2}";
                }
                // The n argument fills {3} only in the n-th earlier forms.
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(Dt), dr, n);
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// A one-argument call binds here rather than to Consumption(dr, n = 0), and this forwards
        /// with n = 0.
        /// </summary>
        [System.Obsolete]
        public static double? Consumption(double dr)
        {
            return Consumption(dr, 0);
        }

        /// <summary>
        /// A one-argument call binds here rather than to the overload with an optional n, and this
        /// forwards with n = 0.
        /// </summary>
        [System.Obsolete]
        public static double? Consumption60(double dr)
        {
            return Consumption60(dr, 0);
        }

        /// <summary>
        /// pConsumption60
        /// </summary>
        [LDescription("pConsumption60")]
        public static double? Consumption60(double dr, double n = 0)
        {
            // Works only when Dt is on a whole hour. Otherwise it returns -1, not null, and does
            // not touch the database.
            if (Dt.Minute != 0) return -1;
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                DateTime realDt = Dt;
                // Moves back n whole hours. For example, Dt at 11:00 with n = 1 gives 10:00.
                if (n > 0) realDt = realDt.AddMinutes(-60 * n);
                // Sums the two half-hour rows at realDt and realDt + 30 min. Unless both rows
                // exist, cnt is not 2 and the query yields -1. At 10:00 it adds the 10:00 and
                // 10:30 rows.
                string sSQL = "select CASE WHEN (a.cnt = 2) THEN a.val ELSE -1 END from (select sum(real_val) as val, count(*) as cnt from d_gr30 d where d.idfiders={0} and dt in ({1},{2}) and dr={3}) a";
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(realDt), MainVar.DateToDateTimeFormat(realDt.AddMinutes(30)), dr);
                // A null, a DBNull or any exception all give -1, so -1 is the only "no value"
                // result here. A non-double sum also lands in the catch.
                return (o is DBNull || o == null) ? (double?)-1 : (double?)o;
            }
            catch { return -1; }
        }

        /// <summary>
        /// pPrognosis60
        /// </summary>
        [LDescription("pPrognosis60")]
        public static double? Prognosis60(double dr, double n = 0)
        {
            // Same on-the-hour rule and -1 sentinel as Consumption60.
            if (Dt.Minute != 0) return -1;
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                DateTime realDt = Dt;
                if (n > 0) realDt = realDt.AddMinutes(-60 * n);
                // Same two-slot sum as Consumption60, but over pr_val instead of real_val. It
                // needs both half-hour rows present, or it yields -1.
                string sSQL = "select CASE WHEN (a.cnt = 2) THEN a.val ELSE -1 END from (select sum(pr_val) as val, count(*) as cnt from d_gr30 d where d.idfiders={0} and dt in ({1},{2}) and dr={3}) a";
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(realDt), MainVar.DateToDateTimeFormat(realDt.AddMinutes(30)), dr);
                // Null, DBNull and exceptions all map to -1.
                return (o is DBNull || o == null) ? (double?)-1 : (double?)o;
            }
            catch { return -1; }
        }

        /// <summary>
        /// pConsumptionTech
        /// </summary>
        [LDescription("pConsumptionTech")]
        public static double? ConsumptionTech(double dr, double n = 0)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                string sSQL;
                if (n > 0)
                {
                    // Same n-th earlier selection as Consumption, but over the val column of d_gr
                    // instead of d_gr30.
                    if (MainVar.cDB_TYPE == "PG")
                    {
                        sSQL = "select val from d_gr where idfiders={0} and dt<={1} and dr={2} order by dt desc offset {3} limit 1";
                    }
                    else if (MainVar.cDB_TYPE == "MS")
                    {
                        sSQL = "WITH r AS (SELECT rowNo=ROW_NUMBER() OVER(ORDER BY Dt Desc),val FROM d_gr where idfiders={0} and dt<{1} and dr={2}) SELECT TOP 1 val FROM r WHERE rowNo={3}";
                    }
                    else if (MainVar.cDB_TYPE == "ORA" || MainVar.cDB_TYPE == "ORAOLD")
                    {
                        sSQL = "select val from (select a.val, ROWNUM rnum from (select val from d_gr where idfiders={0} and dt<{1} and dr={2} order by dt desc) a where rownum<={3}) where rnum>={3}";
                    }
                    else return null;
                }
                else
                {
                    // With n at 0 or below, only the d_gr row stamped exactly at Dt is read.
                    sSQL = "select val from d_gr where idfiders={0} and dt={1} and dr={2}";
                }
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(Dt), dr, n);
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// pConsumption30ByTech
        /// </summary>
        [LDescription("pConsumption30ByTech")]
        public static double? Consumption30ByTech(double dr, double n = 0)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // realDt is Dt passed through RoundDown with a 30-minute span. It replaces Dt both
                // as the exact-match time and as the reference point for the n-th earlier forms.
                DateTime realDt = Dt.RoundDown(new TimeSpan(0, 30, 0));
                string sSQL;
                if (n > 0)
                {
                    // The same per-database n-th earlier queries over d_gr30.real_val as
                    // Consumption, anchored at realDt.
                    if (MainVar.cDB_TYPE == "PG") sSQL = "select real_val from d_gr30 where idfiders={0} and dt<={1} and dr={2} order by dt desc offset {3} limit 1";
                    else if (MainVar.cDB_TYPE == "MS") sSQL = "WITH r AS (SELECT rowNo=ROW_NUMBER() OVER(ORDER BY Dt Desc),real_val FROM d_gr30 where idfiders={0} and dt<{1} and dr={2}) SELECT TOP 1 real_val FROM r WHERE rowNo={3}";
                    else if (MainVar.cDB_TYPE == "ORA" || MainVar.cDB_TYPE == "ORAOLD") sSQL = "select real_val from (select a.real_val, ROWNUM rnum from (select real_val from d_gr30 where idfiders={0} and dt<{1} and dr={2} order by dt desc) a where rownum<={3}) where rnum>={3}";
                    else return null;
                }
                else
                {
                    sSQL = "select real_val from d_gr30 where idfiders={0} and dt={1} and dr={2}";
                }
                // Unboxing to double below. Non-double results and query errors become null.
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(realDt), dr, n);
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// pPowerLimit
        /// </summary>
        [LDescription("pPowerLimit")]
        public static double? PowerLimit(double season)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // The subquery finds the tree node whose objref is FiderId and whose typedenom is
                // FIDER or CALCDATA. fgetlimit is then called with that node, season, the constant
                // 1 and Dt. More than one matching node makes the scalar subquery fail, and the
                // catch returns null.
                object o = dm.GetObjectEx("SELECT {0}fgetlimit((SELECT idnode FROM v_view_tree WHERE objref={1} AND (typedenom='FIDER' or typedenom='CALCDATA')),{2},1,{3}){4}", 
                    MainVar.FuncPrefix, FiderId, season, MainVar.DateToDateTimeFormatNoZone(Dt),MainVar.OraDual);
                return (o is DBNull || o == null) ? null : (double?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// pEventsCount
        /// </summary>
        [LDescription("pEventsCount")]
        public static double? EventsCount(double code)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Counts journal events stamped at or after Dt, at millisecond precision, whose
                // code from fgetsobgostcode equals code.
                object o = dm.GetObjectEx("select count(*) from d_jurnal where idfiders={0} and dt>={1} and {2}fgetsobgostcode(idfiders, idsob, dt) = {3}",
                    FiderId, MainVar.DateToDateTimeFormatMiSec(Dt), MainVar.FuncPrefix, code);
                // Convert.ToInt32 accepts whatever numeric type count(*) comes back as, so unlike
                // the unboxing casts elsewhere this does not depend on the provider returning a
                // double.
                return (o is DBNull || o == null) ? null : (double?)Convert.ToInt32(o);
            }
            catch { return null; }
        }

        /// <summary>
        /// pEventCode
        /// </summary>
        [LDescription("pEventCode")]
        public static long? EventCode()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Reads the event ID of the journal entry stamped exactly at Dt, matched to the
                // millisecond.
                object o = dm.GetObjectEx("select idsob from d_jurnal where idfiders={0} and dt={1}",
                    FiderId, MainVar.DateToDateTimeFormatMiSec(Dt));
                // Converted through Int32, so IDs outside the int range throw and become null.
                return (o is DBNull || o == null) ? null : (long?)Convert.ToInt32(o);
            }
            catch { return null; }
        }

        /// <summary>
        /// pEventGostCode
        /// </summary>
        [LDescription("pEventGostCode")]
        public static long? EventGostCode()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Same exact-time journal entry as EventCode, but returns the code computed by
                // fgetsobgostcode.
                object o = dm.GetObjectEx("select {2}fgetsobgostcode(idfiders, idsob, dt) from d_jurnal where idfiders={0} and dt={1}",
                    FiderId, MainVar.DateToDateTimeFormatMiSec(Dt), MainVar.FuncPrefix);
                return (o is DBNull || o == null) ? null : (long?)Convert.ToInt32(o);
            }
            catch { return null; }
        }

        /// <summary>
        /// pEventInList
        /// </summary>
        [LDescription("pEventInList")]
        public static bool EventInList(string EvList)
        {
            // EventGostCode runs outside this try, so a null dm still reaches the caller as an
            // exception.
            long? gostCode = EventGostCode();
            if (gostCode != null)
            {
                try
                {
                    string gCode = gostCode.ToString();
                    // Items are compared as exact strings, and only empty entries are dropped.
                    // With "5,12,40" and code 12 the result is true, but " 12" with a leading
                    // space would not match. A null EvList throws inside the try and ends as
                    // false.
                    string[] sItems = EvList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in sItems)
                    {
                        if (s == gCode) return true;
                    }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// pMeterNextCheckDate
        /// </summary>
        [LDescription("pMeterNextCheckDate")]
        public static DateTime MeterNextCheckDate()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // All three values come from MeterParam for the meter on FiderId at Dt. A null or
                // non-numeric value makes a Parse below throw, and the catch returns MinValue.
                string sYear = MeterParam("CHECK_YEAR");
                string sQuarter = MeterParam("CHECK_QUARTER");
                string sInterval = MeterParam("CHECK_INTERVAL");
                // Starts at midnight on 1 January of CHECK_YEAR.
                DateTime dt = new DateTime(int.Parse(sYear), 1, 1);
                // Each quarter adds three months, so CHECK_QUARTER 2 moves the start to 1 July,
                // the end of the second quarter.
                dt = dt.AddMonths(int.Parse(sQuarter) * 3);
                // CHECK_INTERVAL whole years are then added.
                dt = dt.AddYears(int.Parse(sInterval));
                // One second past midnight is the final result.
                return dt.AddSeconds(1);
            }
            catch 
            {
                return DateTime.MinValue; 
            }
        }

        /// <summary>
        /// pMeterParam
        /// </summary>
        [LDescription("pMeterParam")]
        public static string MeterParam(string paramName)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // The meter is resolved by fgetidschet for FiderId at Dt. paramName is
                // quote-escaped before it goes inside the literal. Any query error returns null.
                return dm.GetString(false,"select val from t_schetparam where idschet={0}fgetidschet({1},'{2}') and paramname='{3}'",
                    MainVar.FuncPrefix, FiderId, Dt.ToString(MainVar.cDTime), EscapeSql(paramName));
            }
            catch { return null; }
        }

        /// <summary>
        /// pNodeParam
        /// </summary>
        [LDescription("pNodeParam")]
        public static string NodeParam(string typeDenom, string paramDenom)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // An empty string or FIDER reads parameters of the FIDER node whose objref is
                // FiderId. A null typeDenom matches neither test here or in the METER test, so it
                // falls to the last branch.
                if ((typeDenom == "") || (typeDenom == "FIDER"))
                    return dm.GetString(false,
                        "select paramval from t_nodeparam where idnode in (select idnode from t_conftree where objref={0} and typedenom='FIDER') and paramdenom='{1}'", FiderId, EscapeSql(paramDenom));
                else
                    if (typeDenom == "METER")
                        return dm.GetString(false,
                            "select paramval from t_nodeparam where idnode in (select idnode from t_conftree where objref={0}fgetidschet({1},'{2}') and typedenom='METER') and paramdenom='{3}'",
                            MainVar.FuncPrefix, FiderId, Dt.ToString(MainVar.cDTime), EscapeSql(paramDenom));
                    else
                        return dm.GetString(false,
                            "select paramval from t_nodeparam where paramdenom='{0}' and idnode in (select idnode from t_conftree where typedenom='{1}' and {2} in (select id from {3}fgetnodefidersid(idnode){4}))", EscapeSql(paramDenom), EscapeSql(typeDenom), FiderId, MainVar.FuncPrefix, MainVar.OraDual);
            }
            catch { return null; }
        }

        /// <summary>
        /// pNodeParamN
        /// </summary>
        [LDescription("pNodeParamN")]
        public static double? NodeParamN(string typeDenom, string paramDenom)
        {
            // A null or empty NodeParam result, including a swallowed query error, leads to null.
            string val = NodeParam(typeDenom, paramDenom);
            if (!string.IsNullOrEmpty(val))
            {
                // Rewrites the decimal separator to match the current thread culture so that both
                // "1.5" and "1,5" parse. Under a comma culture, "1.5" becomes "1,5" and parses to
                // 1.5.
                System.Globalization.CultureInfo cInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                string cDelm = cInfo.NumberFormat.NumberDecimalSeparator;
                // A value that also contains a thousands separator, such as "1,234.5", becomes
                // "1.234.5" under a dot culture. TryParse then fails, and the method returns null.
                if (cDelm == ".")
                {
                    val = val.Replace(',', '.');
                }
                else if (cDelm == ",")
                {
                    val = val.Replace('.', ',');
                }
                double doubleVal;
                // TryParse uses the current culture, which is why the separator was aligned first.
                if (Double.TryParse(val, out doubleVal))
                {
                    return doubleVal;
                }
            }
            return null;
        }

        /// <summary>
        /// pSecFromLastPool
        /// </summary>
        [LDescription("pSecFromLastPool")]
        public static long SecFromLastPool()
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                // Looks for the newest d_log entry since the start of the day before Dt on any
                // port of this object, with message type 4 and val 0.
                object o = dm.GetObject("select max(dt) from d_log where dt>={0} and idports in (select idports from t_portdescr where idfiders={1})and idtypemes=4 and val=0",
                    MainVar.DateToDateFormat(Dt.Date.AddDays(-1d)), FiderId);
                if (o == null || o is DBNull)
                {
                    // Fallback: the newest type-17 entry on ports of master objects linked to this
                    // one as a slave, where val equals FiderId.
                    o = dm.GetObject("select max(dt) from d_log where dt>={0} and idports in (select idports from t_portdescr where idfiders in (select idmaster from t_fiderlink where idslave={1})) and idtypemes=17 and val={1}",
                        MainVar.DateToDateFormat(Dt.Date.AddDays(-1d)), FiderId);
                }
                // No entry in either search gives Int32.MaxValue as "never polled".
                if (o == null || o is DBNull) return Int32.MaxValue;
                // The elapsed time is measured from the machine clock, not from Dt, and truncated
                // to whole seconds. An error anywhere returns -1.
                return (int)(DateTime.Now - (DateTime)o).TotalSeconds;
            }
            catch { return -1; }
        }

        /// <summary>
        /// pGetDate
        /// </summary>
        [LDescription("pGetDate")]
        public static DateTime? GetDate(double n)
        {
            if (dm == null) dm = MainVar.localDM;
            if (dm == null) throw new System.Exception(ARM.Properties.CommonResource.exDMisnull);
            try
            {
                string sSQL;
                // With n at 0 or below, Dt itself is returned without any query. With n > 0, the
                // timestamp of the n-th earlier d_gr30 row is returned, using the same
                // per-database forms as Consumption.
                if (n > 0)
                {
                    if (MainVar.cDB_TYPE == "PG") sSQL = "select dt from d_gr30 where idfiders={0} and dt<={1} and dr={2} order by dt desc offset {3} limit 1";
                    else if (MainVar.cDB_TYPE == "MS") sSQL = "WITH r AS (SELECT rowNo=ROW_NUMBER() OVER(ORDER BY Dt Desc),dt FROM d_gr30 where idfiders={0} and dt<{1} and dr={2}) SELECT TOP 1 dt FROM r WHERE rowNo={3}";
                    else if (MainVar.cDB_TYPE == "ORA" || MainVar.cDB_TYPE == "ORAOLD") sSQL = "select dt from (select a.dt, ROWNUM rnum from (select dt from d_gr30 where idfiders={0} and dt<{1} and dr={2} order by dt desc) a where rownum<={3}) where rnum>={3}";
                    else return null;
                }
                else return Dt;
                // The dr placeholder always gets 1, so only the series with dr = 1 is searched.
                object o = dm.GetObjectEx(sSQL, FiderId, MainVar.DateToDateTimeFormat(Dt), 1, n);
                // Unboxing to DateTime. Other types or query errors become null.
                return (o is DBNull || o == null) ? null : (DateTime?)o;
            }
            catch { return null; }
        }

        /// <summary>
        /// pNow
        /// </summary>
        [LDescription("pNow")]
        public static DateTime Now()
        {
            // Reads the machine's local clock and ignores Dt.
            return DateTime.Now;
        }

        /// <summary>
        /// pToday
        /// </summary>
        [LDescription("pToday")]
        public static DateTime Today()
        {
            // Local date at midnight from the machine clock. Dt is not used.
            return DateTime.Today;
        }

        /// <summary>
        /// pModbusWrite
        /// </summary>
        [LDescription("pModbusWrite")]
        public static bool ModbusWrite(string ConnectParams, double SlaveAddr, double StartRegister, string HexData)
        {
            try
            {
                // Any exception, including one from the constructor, open, hex parsing or the
                // write, is caught by the outer try and returns false.
                ScriptModbus modbus = new ScriptModbus();
                // The finally closes the connection whether open succeeded, failed or threw.
                try {
                if (modbus.ScriptModbusOpen(ConnectParams))
                {
                    // One 16-bit register per four hex digits, rounded up. "ABCDE" has five
                    // digits, so it gives two registers.
                    ushort[] bytes = new ushort[HexData.Length / 4 + (HexData.Length % 4 != 0 ? 1 : 0)];
                    // Left-padding with zeros fills whole registers, so "ABCDE" becomes
                    // "000ABCDE", which is parsed as 0x000A and 0xBCDE. An empty string gives zero
                    // registers and takes the multi-register branch with a count of 0.
                    HexData = HexData.PadLeft(bytes.Length * 4, '0');
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        // A non-hex character makes ushort.Parse throw a FormatException, which
                        // ends as false.
                        bytes[i] = ushort.Parse(HexData.Substring(i * 4, 4), System.Globalization.NumberStyles.HexNumber);
                    }
                    byte[] res;
                    // Modbus function 0x06 writes one register, and 0x10 writes several
                    // consecutive registers starting at StartRegister.
                    if (bytes.Length == 1)
                    {
                        res = modbus.WriteSingleRegister(0x6, (byte)SlaveAddr, (ushort)StartRegister, bytes[0]);
                    }
                    else
                    {
                        res = modbus.WriteMultiRegisters(0x10, (byte)SlaveAddr, (ushort)StartRegister, (ushort) bytes.Length, bytes);
                    }
                    // Success means the device returned a non-empty response. Its content is not
                    // checked.
                    return !((res == null) || (res.Length == 0));
                }
                // Failing to open the connection returns false without writing, and the finally
                // still closes it.
                return false;
                }
                finally {
                    modbus.Close();
                }
            }
            catch { return false; }
        }

    }
}

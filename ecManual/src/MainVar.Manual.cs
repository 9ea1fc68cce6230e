using System;

namespace ARM
{
    /// <summary>
    /// MainVar members only ecManual uses.
    /// </summary>
    public static partial class MainVar
    {
        /// <summary>
        /// Branded title of the main window; off unless set.
        /// </summary>
        public static bool isElvazo;

        /// <summary>
        /// Channel (dr) codes. 1-4 are A+, A-, R+, R-; the special reading channels below 0 carry
        /// no delivery, so readings entered on them are not checked against the next days.
        /// </summary>
        public enum Direction
        {
            drInput = 1,
            drOutput = 2,
            drInput2 = 3,
            drOutput2 = 4,
            drShow = -1,
            drShowLost = -2,
            drInputPowerTransit = -3,
            drInputPowerUK = -4,
            drInputPowerGEC = -5
        }

        /// <summary>
        /// Source type values beside those of sp_list TYPESOURCE.
        /// </summary>
        public enum DataSourceType
        {
            CASH_SOURCE = 16000
        }

        /// <summary>
        /// t_fiders.idtypefider of a point.
        /// </summary>
        public enum KindObj
        {
            CALCDATA = -2
        }
    }

    /// <summary>
    /// The MainVar formatting helpers in extension form, as ecManual calls them.
    /// </summary>
    public static class MainVarExtensions
    {
        public static string DateToDateFormat(this DateTime dt)
        {
            return MainVar.DateToDateFormat(dt);
        }

        public static string DateToDateTimeFormatNoZone(this DateTime dt)
        {
            return MainVar.DateToDateTimeFormatNoZone(dt);
        }

        public static string DirectionToStr(this int inDir, int etype)
        {
            return MainVar.DirectionToStr(inDir, etype);
        }
    }
}

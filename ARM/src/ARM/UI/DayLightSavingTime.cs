/*
 * Classifies a date as a regular day or a daylight-saving transition day, and gives the number of
 * cells each transition shifts.
 */
using System;
using ARM.Common;

namespace ARM.UI
{
    /// <summary>
    /// Переход на летнее/зимнее время
    /// </summary>
    public static class DayLightSavingTime
    {
        public const int WTSShiftHourCell = 3;
        public const int WTSShiftHalfHourCell = 6;
        public const int WTSShift15MinCell = 12;
        public const int STWShiftHourCell = 24;
        public const int STWShiftHalfHourCell = 48;
        public const int STWShift15MinCell = 96;

        public static int GetWTSShiftCell(int integration)
        {
            // For an integration of 60, 30 or 15 this gives 3, 6 or 12, which matches the WTS
            // constants. An integration of zero throws DivideByZeroException.
            return 180 / integration;
        }

        public static EDayLightSavingType GetDayLightSavingTime(DateTime dt, bool UseDaylightSaving)
        {
            if (!UseDaylightSaving)
                return EDayLightSavingType.RegularDate;
            // Summer-to-winter is checked first, so it wins if both checks match.
            if (MainVar.SummerToWinter(dt))
                return EDayLightSavingType.SummerToWinter;
            if (MainVar.WinterToSummer(dt))
                return EDayLightSavingType.WinterToSummer;
            return EDayLightSavingType.RegularDate;
        }
    }
}

using System;

namespace ARM.UI
{
    /// <summary>
    /// Работа с суточным графиком для учета перехода на зимнее/летнее время
    /// </summary>
    public static class DayLightSavingTime
    {
        /// <summary>
        /// с летнего на зимнее, количество ячеек на 3 часа
        /// </summary>
        public const int WTSShiftHourCell = 3;
        /// <summary>
        /// с летнего на зимнее, количество ячеек на 3 часа
        /// </summary>
        public const int WTSShiftHalfHourCell = 6;
        /// <summary>
        /// с летнего на зимнее, количество ячеек на 3 часа
        /// </summary>
        public const int WTSShift15MinCell = 12;

        /// <summary>
        ///  с зимнего на летнее, количество ячеек в час
        /// </summary>
        public const int STWShiftHourCell = 24;
        /// <summary>
        /// с зимнего на летнее, количество ячеек на 30 мин
        /// </summary>
        public const int STWShiftHalfHourCell = 48;
        /// <summary>
        /// с зимнего на летнее, количество ячеек на 15 мин
        /// </summary>
        public const int STWShift15MinCell = 96;

        /// <summary>
        /// Определение сдвига для смены лето - зима (3 или 12)
        /// </summary>
        /// <param name="integration"></param>
        /// <returns></returns>
        public static int GetWTSShiftCell(int integration)
        {
            // integration is the interval length in minutes, and 180 minutes is three hours: 60
            // gives 3, 30 gives 6, 15 gives 12, matching the WTS constants. Zero throws
            // DivideByZeroException. The STW constants equal the cells in a full day, since 24×60,
            // 48×30 and 96×15 each make 1440 minutes.
            return 180 / integration;
        }

        /// <summary>
        /// Определение типа дня с учетом перехода 
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="UseDaylightSaving"></param>
        /// <returns></returns>
        public static EDayLightSavingType GetDayLightSavingTime(DateTime dt, bool UseDaylightSaving)
        {
            // With the flag off, no date check runs and every day is regular.
            if(!UseDaylightSaving)
                return EDayLightSavingType.RegularDate;
            // Summer-to-winter is tested first, so a date that both MainVar checks accept is
            // reported as SummerToWinter.
            if (MainVar.SummerToWinter(dt))
                return EDayLightSavingType.SummerToWinter;
            else if(MainVar.WinterToSummer(dt))
                return EDayLightSavingType.WinterToSummer;
            else
                return EDayLightSavingType.RegularDate;
        }
    }
}

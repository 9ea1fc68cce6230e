/*
 * Converts calendar dates to serial day numbers and second counts, and back again, using Gregorian
 * leap-year rules. DateToLong counts days through YearToJul and Julian. LongToDate estimates the
 * year, corrects it, and splits the remaining day of the year with DayYearToDayMon. The two
 * seconds methods build on these day numbers.
 */
using System.Windows.Forms;
using System.Net.Sockets;

using Microsoft.Win32;
using System.Security.Cryptography;

using Common;
using System.Windows;


namespace ARM.MailService.UPPD
{
    class UPPD : TcpClient
    {
        private static ulong JULIAN_ADJUSTMENT = 1721425;
        /// <summary>
        /// Days before each month, indexed 1 to 12. Index 13 holds a full common year and bounds
        /// the month search.
        /// </summary>
        private static int[] month_tot = { 0, 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };

        private int IsLeap(int Year) => ((Year % 400 == 0) || ((Year % 4 == 0) && (Year % 100 != 0))) ? 1 : 0;

        /// <summary>
        /// The leap day counts only from March onward, so 1 March of a leap year gives 59 + 1 + 1 =
        /// 61.
        /// </summary>
        private int Julian(int Year, int Month, int Day)
        {
            int l = IsLeap(Year);

            if (Month <= 2)
                l = 0;

            return month_tot[Month] + Day + l;
        }

        /// <summary>
        /// Returns the days in all years before this one, so year 1 gives 0.
        /// </summary>
        private ulong YearToJul(int year)
        {
            year -= 1;
            return (ulong)(((ulong)year * 365 + (ulong)(year / 4)) - (ulong)(year / 100) + (ulong)(year / 400));
        }

        private ulong DateToLong(int year, int month, int day)
        {
            int days = Julian(year, month, day);
            // For example, 1 January of year 1 gives 0 + 1 + 1721425 = 1721426.
            return YearToJul(year) + (ulong)days + JULIAN_ADJUSTMENT;
        }

        /// <summary>
        /// For day 61 of a leap year, March's bound of 59 + 1 fails and April's bound of 91 holds,
        /// giving month 3 and day 61 - 59 - 1 = 1. Days outside the year return -1 with both
        /// outputs set to zero.
        /// </summary>
        private int DayYearToDayMon(int year, int days, ref int month_ptr, ref int day_ptr)
        {
            int Month;
            int temp = IsLeap(year);

            if (days <= 59)
                temp = 0;

            for (Month = 2; Month <= 13; Month++)
            {
                if (days <= (month_tot[Month]) + temp)
                {
                    month_ptr = Month = Month - 1;

                    if (Month <= 2)
                        temp = 0;

                    day_ptr = days - month_tot[Month] - temp;
                    return (0);
                }
            }

            day_ptr = 0;
            month_ptr = 0;

            return -1;
        }

        private void LongToDate(ulong lDate, ref int Year, ref int Month, ref int Day)
        {
            int lCounter;
            ulong lTemp;
            int temp;

            lTemp = lDate - JULIAN_ADJUSTMENT;

            // This estimate can be off by one year either way. The checks below move it so that
            // temp is a 1-based day within Year.
            Year = (int)(lTemp / 365.2425) + 1;

            temp = (int)(lTemp - YearToJul(Year));

            if (temp <= 0)
            {
                Year -= 1;
                temp = (int)((lTemp) - YearToJul(Year));
            }

            if (IsLeap(Year) == 1)
            {
                lCounter = 366;
            }
            else
            {
                lCounter = 365;
            }

            if (temp > lCounter)
            {
                Year += 1;
                temp -= lCounter;
            }

            DayYearToDayMon(Year, temp, ref Month, ref Day);
        }

        private ulong DateSecToLong(int Year, int Month, int Day, int Hour, int Min, int Sec)
        {
            // Counts seconds from the start of day number 2444240.
            ulong result = ((DateToLong(Year, Month, Day) - 2444240) * 86400) + ((ulong)Hour * 3600) + ((ulong)Min * 60) + (ulong)Sec;
            return result;
        }

        private void LongToDateSec(ulong lDate, ref int Year, ref int Month, ref int Day, ref int Hour, ref int Min, ref int Sec)
        {
            // Whole days become a day number again, and the remainder is the time of day.
            ulong lTemp = lDate / 86400;
            LongToDate(lTemp + 2444240, ref Year, ref Month, ref Day);

            lTemp = lDate % 86400;
            Hour = (int)(lTemp / 3600);
            lTemp = lTemp % 3600;
            Min = (int)(lTemp / 60);
            Sec = (int)(lTemp % 60);
        }
    }
}

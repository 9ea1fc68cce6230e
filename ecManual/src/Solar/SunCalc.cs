using System;

namespace Solar
{
    /// <summary>
    /// Sun position for a place and local time, with the incidence angle on a tilted surface, by
    /// the low-precision solar formulas of the Astronomical Almanac (about 0.01° in declination
    /// for 1950-2050).
    /// </summary>
    public static class SPACalculator
    {
        public enum CalculationMode
        {
            SPA_ALL
        }

        public struct SPAData
        {
            public int Year, Month, Day, Hour, Minute;
            public double Second;
            /// <summary>Hours east of UTC.</summary>
            public double Timezone;
            public double DeltaUt1, DeltaT;
            public double Longitude, Latitude, Elevation;
            /// <summary>mbar and °C, for the refraction.</summary>
            public double Pressure, Temperature;
            /// <summary>Surface tilt from the horizontal and its azimuth from south, westward.</summary>
            public double Slope, AzmRotation;
            public double AtmosRefract;
            public CalculationMode Function;
            /// <summary>Results, degrees: zenith, azimuth from north eastward, incidence on the surface.</summary>
            public double Zenith, Azimuth, Incidence;
        }

        internal const double Rad = Math.PI / 180;

        /// <summary>
        /// Declination and right ascension (degrees) and the Greenwich mean sidereal angle at the
        /// UT instant.
        /// </summary>
        internal static void SunCoordinates(DateTime ut, out double decl, out double ra, out double gmst)
        {
            double n = (ut - new DateTime(2000, 1, 1, 12, 0, 0)).TotalDays;
            double L = 280.460 + 0.9856474 * n;
            double g = (357.528 + 0.9856003 * n) * Rad;
            double lambda = (L + 1.915 * Math.Sin(g) + 0.020 * Math.Sin(2 * g)) * Rad;
            double eps = (23.439 - 0.0000004 * n) * Rad;
            decl = Math.Asin(Math.Sin(eps) * Math.Sin(lambda)) / Rad;
            ra = Math.Atan2(Math.Cos(eps) * Math.Sin(lambda), Math.Cos(lambda)) / Rad;
            gmst = 280.46061837 + 360.98564736629 * n;
        }

        /// <summary>
        /// Fills Zenith, Azimuth and Incidence. 0 when done, otherwise the number of the first
        /// input out of range (as the SPA codes: 1 year, 2 month, 3 day, 4 hour, 5 minute, 6
        /// second, 8 timezone, 9 longitude, 10 latitude, 12 pressure, 13 temperature, 14 slope,
        /// 15 azimuth rotation, 16 refraction).
        /// </summary>
        public static int SPACalculate(ref SPAData spa)
        {
            if (spa.Year < -2000 || spa.Year > 6000) return 1;
            if (spa.Month < 1 || spa.Month > 12) return 2;
            if (spa.Day < 1 || spa.Day > DateTime.DaysInMonth(spa.Year, spa.Month)) return 3;
            if (spa.Hour < 0 || spa.Hour > 24) return 4;
            if (spa.Minute < 0 || spa.Minute > 59) return 5;
            if (spa.Second < 0 || spa.Second >= 60) return 6;
            if (Math.Abs(spa.Timezone) > 18) return 8;
            if (Math.Abs(spa.Longitude) > 180) return 9;
            if (Math.Abs(spa.Latitude) > 90) return 10;
            if (spa.Pressure < 0 || spa.Pressure > 5000) return 12;
            if (spa.Temperature <= -273 || spa.Temperature > 6000) return 13;
            if (Math.Abs(spa.Slope) > 360) return 14;
            if (Math.Abs(spa.AzmRotation) > 360) return 15;
            if (Math.Abs(spa.AtmosRefract) > 5) return 16;

            DateTime ut = new DateTime(spa.Year, spa.Month, spa.Day).AddHours(spa.Hour).AddMinutes(spa.Minute)
                .AddSeconds(spa.Second + spa.DeltaUt1).AddHours(-spa.Timezone);
            double decl, ra, gmst;
            SunCoordinates(ut, out decl, out ra, out gmst);
            double h = (gmst + spa.Longitude - ra) * Rad;
            double phi = spa.Latitude * Rad, d = decl * Rad;
            double e0 = Math.Asin(Math.Sin(phi) * Math.Sin(d) + Math.Cos(phi) * Math.Cos(d) * Math.Cos(h)) / Rad;
            // Refraction is added only while the sun is above the refracted horizon.
            double de = 0;
            if (e0 >= -1 * (0.26667 + spa.AtmosRefract))
                de = (spa.Pressure / 1010.0) * (283.0 / (273.0 + spa.Temperature)) * 1.02 / (60.0 * Math.Tan((e0 + 10.3 / (e0 + 5.11)) * Rad));
            spa.Zenith = 90 - (e0 + de);
            // Astronomical azimuth: from south, westward.
            double gamma = Math.Atan2(Math.Sin(h), Math.Cos(h) * Math.Sin(phi) - Math.Tan(d) * Math.Cos(phi)) / Rad;
            spa.Azimuth = (gamma + 180 + 360) % 360;
            double z = spa.Zenith * Rad, w = spa.Slope * Rad;
            spa.Incidence = Math.Acos(Math.Cos(z) * Math.Cos(w) + Math.Sin(w) * Math.Sin(z) * Math.Cos((gamma - spa.AzmRotation) * Rad)) / Rad;
            return 0;
        }
    }

    /// <summary>
    /// Clear-sky radiation for a place; local times are taken at UTC+2, +3 in summer time, as
    /// SolarGeneration counts them.
    /// </summary>
    public class SunCalculator
    {
        private readonly double longitude, latitude;

        public SunCalculator(double longitude, double latitude, bool isDaylightSaving)
        {
            this.longitude = longitude;
            this.latitude = latitude;
        }

        /// <summary>
        /// Clear-sky global radiation on a horizontal surface, W/m², at the local time: the solar
        /// constant through the air mass of the sun's height (Meinel), 0 with the sun below the
        /// horizon.
        /// </summary>
        public double CalculateMaximumSolarRadiation(DateTime dt)
        {
            var spa = new SPACalculator.SPAData
            {
                Year = dt.Year, Month = dt.Month, Day = dt.Day, Hour = dt.Hour, Minute = dt.Minute, Second = dt.Second,
                Timezone = dt.IsDaylightSavingTime() ? 3 : 2, Longitude = longitude, Latitude = latitude,
                Pressure = 1010, Temperature = 10, AtmosRefract = 0.5667, Function = SPACalculator.CalculationMode.SPA_ALL
            };
            if (SPACalculator.SPACalculate(ref spa) != 0 || spa.Zenith >= 90)
                return 0;
            double cosZ = Math.Cos(spa.Zenith * SPACalculator.Rad);
            return 1353 * Math.Pow(0.7, Math.Pow(1 / cosZ, 0.678)) * cosZ;
        }
    }

    /// <summary>
    /// Sunrise and sunset (sun's upper limb at the horizon with refraction, -0.833°).
    /// </summary>
    public class SunTimes
    {
        public static readonly SunTimes Instance = new SunTimes();

        /// <summary>
        /// Local sunrise and sunset of the day (UTC+2, +3 in summer time). In polar day or night
        /// isSunAbove / isSunBelow is set, the times stay as they are and false is returned.
        /// </summary>
        public bool CalculateSunRiseSetTimes(double lat, double lon, DateTime date, ref DateTime riseTime, ref DateTime setTime, ref bool isSunAbove, ref bool isSunBelow)
        {
            double tz = date.Date.AddHours(12).IsDaylightSavingTime() ? 3 : 2;
            DateTime noonUt = date.Date.AddHours(12 - lon / 15);
            double decl, ra, gmst;
            SPACalculator.SunCoordinates(noonUt, out decl, out ra, out gmst);
            // Hour angle at local noon, normalised to ±180°, moves noon to the true transit.
            double h = ((gmst + lon - ra) % 360 + 540) % 360 - 180;
            DateTime transitUt = noonUt.AddHours(-h / 15);
            double phi = lat * SPACalculator.Rad, d = decl * SPACalculator.Rad;
            double cosH0 = (Math.Sin(-0.833 * SPACalculator.Rad) - Math.Sin(phi) * Math.Sin(d)) / (Math.Cos(phi) * Math.Cos(d));
            isSunAbove = cosH0 < -1;
            isSunBelow = cosH0 > 1;
            if (isSunAbove || isSunBelow)
                return false;
            double h0 = Math.Acos(cosH0) / SPACalculator.Rad / 15;
            riseTime = transitUt.AddHours(tz - h0);
            setTime = transitUt.AddHours(tz + h0);
            return true;
        }
    }
}

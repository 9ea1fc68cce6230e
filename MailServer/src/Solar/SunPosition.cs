/*
 * Computes the Sun's altitude and azimuth in degrees for a moment in time and an observer latitude
 * and longitude given in degrees. The time is converted to UTC and turned into a day count from a
 * fixed epoch. From that count the code derives sidereal time, the Sun's mean longitude and
 * anomaly, its ecliptic longitude, right ascension and declination, and then hour angle, altitude
 * and azimuth. CorrectAngle brings intermediate angles into the 0 to 2π range.
 */
using System;
namespace Solar
{
    public static class SunPosition
    {
        public struct Position
        {
            public double Altitude {get; set;}
            public double Azimuth {get; set;}
        }

        private const double Deg2Rad = Math.PI/180;
        private const double Rad2Deg = 180/Math.PI;

        public static Position CalculateSunPosition(DateTime dateTime, double latitude, double longitude)
        {
            // All later time terms read fields of this UTC value.
            dateTime = dateTime.ToUniversalTime();

            // Number of days
            double julianDays = 367*dateTime.Year - (int)(1.75*(dateTime.Year + (int)((dateTime.Month+9.0)/12.0))) +
                                (int)(275.0*dateTime.Month/9.0) + dateTime.Day - 730530.5;
            double julianCenturies = julianDays/36525.0;

            // Sidereal Time
            double siderealTimeBase = 6.6974 + 2400.0013*julianCenturies;
            double siderealRatio = 1.0027379092558308;
            double siderealTimeInDegrees = (siderealTimeBase + siderealRatio*dateTime.TimeOfDay.TotalHours)*15.0 + longitude;

            // The centuries are recomputed with the fraction of the day included, so the solar
            // terms below use the exact moment.
            julianCenturies = (julianDays + dateTime.TimeOfDay.TotalHours/24.0)/36525.0;

            // Mean longitude of Sun
            double meanLongitudeOfSun = CorrectAngle(Deg2Rad*(280.466 + 36000.77*julianCenturies));
            // Mean Anomaly of Sun
            double meanAnomalyOfSun = CorrectAngle(Deg2Rad*(357.529 + 35999.05*julianCenturies));
            // Equation of center
            double equationOfCenter = Deg2Rad*((1.915 - 0.005*julianCenturies)*Math.Sin(meanAnomalyOfSun) + 0.02*Math.Sin(2.0*meanAnomalyOfSun));
            // Ecliptical longitude
            double eclipticalLongitude = CorrectAngle(meanLongitudeOfSun + equationOfCenter);

            // Obliquity of Ecliptic
            double obliquity = (23.439 - 0.013*julianCenturies)*Deg2Rad;

            double rightAscension = Math.Atan2(Math.Cos(obliquity)*Math.Sin(eclipticalLongitude), Math.Cos(eclipticalLongitude));
            double decl = Math.Asin(Math.Sin(rightAscension)*Math.Sin(obliquity));
            double hourAngle = CorrectAngle(siderealTimeInDegrees*Deg2Rad) - rightAscension;
            // This moves the hour angle into the range -π to π: 4 rad becomes 4 − 2π ≈ −2.28.
            if (hourAngle > Math.PI)
                hourAngle -= Math.PI*2;

            var altitude = Math.Asin(Math.Sin(latitude * Deg2Rad) * Math.Sin(decl) + Math.Cos(latitude * Deg2Rad) * Math.Cos(decl) * Math.Cos(hourAngle));
            var x = -Math.Sin(hourAngle);
            var y = Math.Tan(decl) * Math.Cos(latitude * Deg2Rad) - Math.Sin(latitude * Deg2Rad) * Math.Cos(hourAngle);
            // Atan returns −π/2 to π/2. Adding π when y < 0, or 2π when x < 0, moves the result
            // into 0 to 2π.
            var azimuth = Math.Atan(x/y);
            if (y < 0)
                azimuth += Math.PI;
            else if (x < 0)
                azimuth += 2 * Math.PI;

            return new Position { Altitude = altitude * Rad2Deg, Azimuth = azimuth * Rad2Deg };
        }

        private static double CorrectAngle(double angleInRadians)
        {
            if (angleInRadians < 0)
            {
                // Negative angles wrap upward: −1 rad gives 2π − 1 ≈ 5.28.
                return 2*Math.PI - (Math.Abs(angleInRadians)%(2*Math.PI));
            }
            else if (angleInRadians > 2*Math.PI)
            {
                // Angles above 2π are reduced: 7 rad gives 7 − 2π ≈ 0.72.
                return angleInRadians%(2*Math.PI);
            }
            return angleInRadians;
        }
    }
}

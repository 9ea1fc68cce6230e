/*
 * Builds a one-day solar power forecast, split into time slots, from weather rows stored in a
 * database. SolarStationData loads the site and rating of a station from two feeders.
 * CreateForecast then lets optional named parameters override those values, computes sun geometry
 * with SPACalculator and clear-sky radiation with SunCalculator, and reads cloud or
 * weather-coefficient rows. It turns each row into a capped per-slot power value and returns the
 * list through a ref parameter; the Combine method runs both ways and averages them. The seasonal
 * tables are static, so every instance shares them, and the day and polynomial tables are built
 * only on their first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ARM;

namespace Solar
{
    /// <summary>
    /// Each CreateForecast call overwrites the database handle, the feeder ids and Station kept
    /// here, so these fields always describe the most recent call.
    /// </summary>
    public class SolarGeneration
    {
        /// <summary>
        /// Degrees-to-radians factor; the private Sin, Cos, Tan and DegToRad helpers multiply their
        /// degree argument by it, so 180 becomes about 3.1416.
        /// </summary>
        private const double RtoG = 1.74532925199433E-2;
        public enum eCoeffMethod { None, MonthCoeff, DayCoeff, SinFunc, Polinom }//метод вычисления поправочных коэффициентов
        public enum eCalcMethod { None, Clouds, WeatherCoeff, Combine }//метод вычисления прогноза

        /// <summary>
        /// Indexed by Month - 1, so January reads 0.69 and December 0.73. The array is public and
        /// static, so a change made by any caller affects the MonthCoeff branch of GetDayCoeff for
        /// every instance.
        /// </summary>
        public static double[] monthCoeff = new double[] { 0.69, 1.02, 0.99, 0.958, 0.652, 0.664, 0.688, 0.816, 1.04, 1.054, 0.92, 0.73 };
        /// <summary>
        /// Base value per month for GetCloudsDayCoeff, which subtracts hour-dependent amounts from
        /// it; all entries are 1.0, so the hour corrections alone decide the result.
        /// </summary>
        public static double[] monthCloudCoeff = new double[] { 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0, 1.0 };
        /// <summary>
        /// Table for the DayCoeff method, with 366 entries; it stays null until the first such call
        /// and is then kept for the life of the process.
        /// </summary>
        private static double[] dayCoeff = null;
        /// <summary>
        /// Table for the Polinom method, with 366 entries, filled on first use exactly like
        /// dayCoeff.
        /// </summary>
        private static double[] polinomCoeff = null;
        /// <summary>
        /// Holds the site geometry and ratings that feed the sun-position and power formulas. The
        /// field defaults (elevation 300, flat slope, zero azimuth rotation, WeatherCoeff) apply
        /// whenever neither the database nor the extra parameters supply a value.
        /// </summary>
        public class SolarStationData
        {
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public double InstalledPower { get; set; }
            /// <summary>
            /// Zero or below means no cap; CreateForecast divides it by 60 / period before use, so
            /// during a forecast it holds the limit for one slot.
            /// </summary>
            public double PowerLimit { get; set; } 
            public double Elevation = 300;
            public double Slope = 0;
            public int AzmRotation = 0;
            public double DeltaT = 0;
            public eCalcMethod CalcMethod = eCalcMethod.WeatherCoeff;
            /// <summary>
            /// Sets only position and rating; every other field keeps its default.
            /// </summary>
            public SolarStationData(double lat, double lon, double power)
            {
                Latitude = lat;
                Longitude = lon;
                InstalledPower = power;
            }
            /// <summary>
            /// Reads the station parameters valid at dt, first for the weather feeder and then for
            /// the data feeder. Any non-empty value from the data feeder replaces the weather one,
            /// except the coordinates, which come only from the weather feeder.
            /// </summary>
            public SolarStationData(DM dm, int weatherFider, int dataFider, DateTime dt)
            {
                // Placeholders: {0} feeder id, {1} dt formatted with MainVar.cDT, {2}
                // MainVar.FuncPrefix before each fiderparam call, {3} MainVar.OraDual appended
                // after the select list; the same text serves both feeders.
                string sqlstr = "select {2}fiderparam({0},'COORD','{1}') as coord,{2}fiderparam({0},'InstalledPower','{1}') as power," +
                                        "{2}fiderparam({0},'PowerLimit','{1}') as plimit,"+
                                        "{2}fiderparam({0},'Slope','{1}') as slope," +
                                        "{2}fiderparam({0},'Azimut','{1}') as azimut," +
                                        "{2}fiderparam({0},'SolarCalcMethod','{1}') as calcmethod{3}";
                try
                {
                    IDataReader r = dm.Select(string.Format(sqlstr, weatherFider, dt.ToString(MainVar.cDT), MainVar.FuncPrefix, MainVar.OraDual), false);//weather
                    // If the weather feeder yields no row, nothing is parsed and every property
                    // keeps its default, including Latitude and Longitude at zero.
                    if (r.Read())
                    {
                        string coord = r["coord"].ToString();
                        // The coordinate must be exactly two parts separated by one space, such as
                        // '45.0 30.0'; any other count, including an empty value that splits into
                        // one part, throws below.
                        string[] coords = coord.Split(' ');
                        string pow = r["power"].ToString();
                        string plimit = r["plimit"].ToString();
                        string slope = r["slope"].ToString();
                        string azimut = r["azimut"].ToString();
                        string calcmethod = r["calcmethod"].ToString();
                        // Closed before the second query, which reuses the same reader variable.
                        r.Close();
                        if (coords.Length != 2) throw new Exception("Error: Coordinate is not correct '" + coord + "'");

                        r = dm.Select(string.Format(sqlstr, dataFider, dt.ToString(MainVar.cDT), MainVar.FuncPrefix, MainVar.OraDual), false);//data
                        // Only non-empty columns override, so a data feeder with no settings of
                        // its own inherits every weather-feeder value.
                        if (r.Read())
                        {
                            string s = r["power"].ToString();
                            if (!string.IsNullOrEmpty(s)) pow = s;
                            s = r["plimit"].ToString();
                            if (!string.IsNullOrEmpty(s)) plimit = s;
                            s = r["slope"].ToString();
                            if (!string.IsNullOrEmpty(s)) slope = s;
                            s = r["azimut"].ToString();
                            if (!string.IsNullOrEmpty(s)) azimut = s;
                            s = r["calcmethod"].ToString();
                            if (!string.IsNullOrEmpty(s)) calcmethod = s;
                        }
                        r.Close();

                        Latitude = Convert.ToDouble(coords[0]);
                        Longitude = Convert.ToDouble(coords[1]);
                        if (!string.IsNullOrEmpty(pow)) InstalledPower = Convert.ToDouble(pow.Trim());
                        if (!string.IsNullOrEmpty(plimit)) PowerLimit = Convert.ToDouble(plimit.Trim());
                        if (!string.IsNullOrEmpty(slope)) Slope = Convert.ToDouble(slope.Trim());
                        if (!string.IsNullOrEmpty(azimut)) AzmRotation = Convert.ToInt32(azimut.Trim());
                        // The name is matched against eCalcMethod without regard to case, so
                        // 'clouds' selects Clouds; a name that matches no member throws.
                        if (!string.IsNullOrEmpty(calcmethod)) CalcMethod = (eCalcMethod)Enum.Parse(typeof(eCalcMethod), calcmethod, true);
                    }
                }
                catch { throw; }
            }

        }


        /// <summary>
        /// Replaced by a fresh SolarStationData on every CreateForecast call; after a Combine run
        /// its CalcMethod is left as WeatherCoeff, the method of the last pass.
        /// </summary>
        public SolarStationData Station;
        /// <summary>
        /// Set at the start of each CreateForecast call; fidForecast is the feeder whose non-empty
        /// settings override those of the weather feeder fidWeather.
        /// </summary>
        private DM dm;
        private int fidForecast;
        private int fidWeather;
        /// <summary>
        /// Chooses the table or formula used by GetDayCoeff; CreateForecast does not read it.
        /// </summary>
        public eCoeffMethod CoeffMethod = eCoeffMethod.MonthCoeff;
        private const double testPower = 500;
        public SolarGeneration()
        {
        }
        /// <summary>
        /// These trigonometric helpers take degrees. CreateForecast also passes the day of year
        /// into them, so day 90 is treated as 90 degrees.
        /// </summary>
        private static double Sin(double angle)
        {
            return Math.Sin(RtoG * angle);
        }
        private static double Cos(double angle)
        {
            return Math.Cos(RtoG * angle);
        }
        private static double Tan(double angle)
        {
            return Math.Tan(RtoG * angle);
        }
        private static double DegToRad(double degrees)
        {
            return RtoG * degrees;
        }
        /// <summary>
        /// Returns a seasonal multiplier for dt according to CoeffMethod; None and any unlisted
        /// value give 1. C# matches case labels regardless of order, so the default label placed
        /// before the computed cases does not hide DayCoeff, SinFunc or Polinom.
        /// </summary>
        public double GetDayCoeff(DateTime dt)
        {
            switch (CoeffMethod)
            {
                case eCoeffMethod.None: return 1;
                // Month table lookup; for example, May gives monthCoeff[4] = 0.652.
                case eCoeffMethod.MonthCoeff: return monthCoeff[dt.Month - 1];
                default: return 1;
                //рассчетные значения
                case eCoeffMethod.DayCoeff:
                    // Built once by mapping index ranges to fixed values; for example, index 100
                    // falls in 90..119 and gets 0.92. Slot 365 copies slot 364, so leap day 366,
                    // capped to 365 by the lookup, reads 0.73.
                    if (dayCoeff == null)
                    {
                        dayCoeff = new double[366];
                        for (int i = 0; i < 365; i++)
                        {
                            if (i >= 0 && i < 10) dayCoeff[i] = 0.77;
                            if (i >= 10 && i < 20) dayCoeff[i] = 0.76;
                            if (i >= 20 && i < 31) dayCoeff[i] = 0.74;
                            if (i >= 31 && i < 59) dayCoeff[i] = 1.02;
                            if (i >= 59 && i < 69) dayCoeff[i] = 0.942;
                            if (i >= 69 && i < 79) dayCoeff[i] = 1.064;
                            if (i >= 79 && i < 90) dayCoeff[i] = 0.928;
                            if (i >= 90 && i < 120) dayCoeff[i] = 0.92;
                            if (i >= 120 && i < 151) dayCoeff[i] = 0.67;
                            if (i >= 151 && i < 181) dayCoeff[i] = 0.74;
                            if (i >= 181 && i < 212) dayCoeff[i] = 0.76;
                            if (i >= 212 && i < 243) dayCoeff[i] = 0.88;
                            if (i >= 243 && i < 273) dayCoeff[i] = 1.04;
                            if (i >= 273 && i < 304) dayCoeff[i] = 1.054;
                            if (i >= 304 && i < 334) dayCoeff[i] = 0.92;
                            if (i >= 334 && i < 365) dayCoeff[i] = 0.73;
                        }
                        dayCoeff[365] = dayCoeff[364];
                    }
                    // DayOfYear runs from 1 to 366, and Math.Min keeps 366 inside the array of 366
                    // slots.
                    return dayCoeff[Math.Min(dt.DayOfYear, 365)];
                // A sine curve around 0.85 with an amplitude of 1/5.1 ≈ 0.196, so the results stay
                // between about 0.654 and 1.046.
                case eCoeffMethod.SinFunc: return Math.Sin(0.030264084679589544 * (178 + dt.DayOfYear)) / 5.1 + 0.85;
                //Y = -0.0000000700 X8 + 0.0000038900 X7 - 0.0000689900 X6 + 0.0004773600 X5 - 0.0028128500 X4 + 0.0456259000 X3 - 0.3884947100 X2 + 1.1919228200 X - 0.1461538500
                case eCoeffMethod.Polinom:
                    // The loop evaluates the eighth-degree polynomial at x from 1 (i = 0) to about
                    // 12.93 (i = 364) and stores each value 15 slots later, wrapping past 365: i =
                    // 350 writes slot 365, i = 351 writes slot 0 and i = 364 writes slot 13.
                    if (polinomCoeff == null)
                    {
                        polinomCoeff = new double[366];
                        for (int i = 0; i < 365; i++)
                        {
                            double x = 0.03278688524590164;
                            x *= i;
                            x += 1;
                            int j = i + 15;
                            if (j > 365) j -= 366;
                            polinomCoeff[j] =
                                -0.0000000700 * Math.Pow(x, 8) +
                                 0.0000038900 * Math.Pow(x, 7) +
                                -0.0000689900 * Math.Pow(x, 6) +
                                 0.0004773600 * Math.Pow(x, 5) +
                                -0.0028128500 * Math.Pow(x, 4) +
                                 0.0456259000 * Math.Pow(x, 3) +
                                -0.3884947100 * Math.Pow(x, 2) +
                                 1.1919228200 * x +
                                -0.1461538500;
                        }
                        // Slot 14 is the only index the shifted loop never writes, so it copies
                        // its neighbour.
                        polinomCoeff[14] = polinomCoeff[15];
                    }
                    // Same capped lookup by DayOfYear as the DayCoeff table.
                    return polinomCoeff[Math.Min(dt.DayOfYear, 365)];
            }
        }
        /// <summary>
        /// Hour-of-day shaping factor built from the month base. Hours 6..8 lose 0.09 for each hour
        /// before 9, later hours lose stacked per-hour amounts past 11, 16, 17 and 19, and hours
        /// 11..14 get a small midday trim. With a base of 1: hour 7 gives 0.82, hour 11 gives 0.95,
        /// hour 12 gives 1 - 0.042 - 0.025 - 0.0125 = 0.9205, hour 13 gives 0.891, and hours 0..5,
        /// 9 and 10 stay at 1.
        /// </summary>
        public double GetCloudsDayCoeff(DateTime dt)
        {
            double r = monthCloudCoeff[dt.Month - 1];

            if (dt.Hour >= 6 && dt.Hour < 9) r -= (9 - dt.Hour) * 0.09;
            else if (dt.Hour > 11)
            {
                if (dt.Hour > 11) r -= (dt.Hour - 11) * 0.042;
                // The steps past 16, 17 and 19 add up; hour 18 loses 0.294 + 0.15 + 0.12 and ends
                // at 0.436.
                if (dt.Hour > 16) r -= (dt.Hour - 16) * 0.075;
                if (dt.Hour > 17 && dt.Hour <= 19) r -= (dt.Hour - 17) * 0.12;
                if (dt.Hour > 19) r -= (dt.Hour - 19) * 0.15;

            }
            if (dt.Hour > 10 && dt.Hour <= 14)
            {
                if (dt.Hour <= 12) r -= (13 - dt.Hour) * 0.025;
                else r -= (dt.Hour - 12) * 0.0125;
                if (dt.Hour == 12 || dt.Hour == 13) r -= 0.0125;
            }

            // Late-evening deductions exceed the base (hour 21 loses 0.42 + 0.375 + 0.3 = 1.095),
            // so the result is floored at zero.
            if (r < 0) r = 0;
            return r;
        }
        /// <summary>
        /// Builds the forecast for the day of dt in slots of period minutes and hands it back
        /// through data; a non-null cloudsData is replaced by the parsed weather rows. The boxed
        /// result is 0 on success, -5 without a positive installed power, -6 for method None, a
        /// non-zero SPA code when a sun-position step fails, or the exception text as a string when
        /// anything throws.
        /// </summary>
        public object CreateForecast(DM _dm, int _fidForecast, int _fidWeather, DateTime dt, int period, ref List<ForecastData> data, ref List<CloudsData> cloudsData, Dictionary<string,string> addParams=null)
        {
            int err = -1;
            // Cleared first, so callers see null after any return that happens before the first
            // pass creates its list.
            data = null;
            try
            {
                dm = _dm;
                fidForecast = _fidForecast;
                fidWeather = _fidWeather;



                double timeDx = 0;
                bool useFactData = false;

                // Loaded with the weather feeder as the base and the forecast feeder's values
                // taking priority.
                Station = new SolarStationData(dm, fidWeather, fidForecast, dt);
                // The extra parameters override the loaded values. TimeDx shifts the query window
                // by that many hours, and UseFactData switches the source columns; without
                // addParams only Elevation is reset to 300.
                if (addParams != null)
                {
                    if (addParams.ContainsKey("CalcMethod")) Station.CalcMethod = (eCalcMethod)Enum.Parse(typeof(eCalcMethod), addParams["CalcMethod"].ToString(), true);
                    if (addParams.ContainsKey("InstalledPower")) Station.InstalledPower = Convert.ToDouble(addParams["InstalledPower"]);
                    if (addParams.ContainsKey("Slope")) Station.Slope = Convert.ToDouble(addParams["Slope"]);
                    if (addParams.ContainsKey("Elevation")) Station.Elevation = Convert.ToDouble(addParams["Elevation"]);
                    if (addParams.ContainsKey("AzmRotation")) Station.AzmRotation = Convert.ToInt32(addParams["AzmRotation"]);
                    if (addParams.ContainsKey("DeltaT")) Station.DeltaT = Convert.ToDouble(addParams["DeltaT"]);
                    if (addParams.ContainsKey("TimeDx")) timeDx = Convert.ToDouble(addParams["TimeDx"]);
                    if (addParams.ContainsKey("UseFactData")) useFactData = Convert.ToBoolean(addParams["UseFactData"]);
                    if (addParams.ContainsKey("PowerLimit")) Station.PowerLimit = Convert.ToDouble(addParams["PowerLimit"]);
                }
                else
                {
                    Station.Elevation = 300;
                }
                if (Station.InstalledPower <= 0) return -5;
                if (Station.CalcMethod == eCalcMethod.None) return -6;

                // 60 / period is integer division that gives the number of slots per hour: period
                // 30 divides the limit by 2 and period 15 by 4. The cap therefore compares against
                // the per-slot values computed below.
                Station.PowerLimit /= 60 / period;




                double calcPower = 1;
                double maxRadiation = 0;
                DateTime sunrise = DateTime.MinValue, sunset = DateTime.MinValue;
                bool sunAbove = false, sunBelow = false;

                // A single SPAData instance is filled in full before every SPACalculate call,
                // because each step sets its own date, time zone and site.
                SPACalculator.SPAData spa = new SPACalculator.SPAData();

                List<ForecastData> dataCombine = null;
                int iT = 60;
                // A value read from sp_grcom through the weather feeder's open t_schet row,
                // accepted only in the range 1..60; otherwise iT stays 60. iT is used only when
                // fact data is expanded below.
                int grcomValue = dm.GetNumberNE("select value from sp_grcom where idgrcom in (select idgrcom from t_schet where idfiders={0} and dt_end is null)", fidWeather);
                if (grcomValue > 0 && grcomValue <= 60) iT = grcomValue;
                // Slots per day; for example, 48 for period 30.
                int countPeriods = (24 * 60) / period;
                int DayOfYear = dt.DayOfYear;
                double[] dataMoon = null;
                SunCalculator c = null;
                double latitude = Station.Latitude;
                double longitude = Station.Longitude;

                // SunCalculator supplies the maximum clear-sky radiation for each timestamp, and
                // both methods use it; it is told whether dt falls in daylight saving time.
                c = new SunCalculator(longitude, latitude, dt.IsDaylightSavingTime());
                //расчет максимальной инсоляции 12 часов
                DateTime d1 = DateTime.MinValue;
                // One SPA run at a fixed reference noon gives a baseline. Its incidence angle
                // feeds the clear-sky formula A * exp(-b / cos θ) * cos θ, where A and b vary with
                // the day of year taken as degrees; d1 remembers that timestamp.
                DateTime dtm = new DateTime(2020, 6, 7, 12, 0, 0);
                spa.Year = dtm.Year;
                spa.Month = dtm.Month;
                spa.Day = dtm.Day;
                spa.Hour = dtm.Hour;
                spa.Minute = 0;
                spa.Second = 0;
                spa.Timezone = GetTimeZone(dtm);

                spa.DeltaUt1 = 0;
                spa.DeltaT = Station.DeltaT;
                spa.Longitude = longitude;
                spa.Latitude = latitude;
                spa.Elevation = Station.Elevation;
                spa.Pressure = 1000;
                spa.Temperature = 8;
                spa.Slope = Station.Slope;
                spa.AzmRotation = Station.AzmRotation;
                spa.AtmosRefract = 0.5667;
                spa.Function = SPACalculator.CalculationMode.SPA_ALL;
                int spaResult = SPACalculator.SPACalculate(ref spa);
                // Any non-zero SPA result aborts the forecast and is returned unchanged.
                if (spaResult != 0) return spaResult;
                double cosTheta = Cos((double)spa.Incidence);
                double A = 1140 + 75 * Sin(dtm.DayOfYear);
                double b = 0.132 + 0.023 * Cos(dtm.DayOfYear);
                double tmp = A * Math.Exp(-b / cosTheta) * cosTheta;
                if (maxRadiation < tmp)
                {
                    maxRadiation = tmp;
                    d1 = dtm;
                }
                dtm = dtm.AddHours(1);
                // Combine runs the loop twice, first as Clouds and then as WeatherCoeff, and
                // averages the two lists at the end; the other methods run once.
                bool calcCombine = Station.CalcMethod == eCalcMethod.Combine;
                int calcRes = 1;
                if (calcCombine) calcRes = 2;

                for (int calcMethod = 1; calcMethod <= calcRes; calcMethod++)
                {
                    // Overwritten on each pass so that the shared code below branches on the
                    // method of the current pass.
                    if (calcCombine) Station.CalcMethod = calcMethod == 1 ? eCalcMethod.Clouds : eCalcMethod.WeatherCoeff;
                    if (Station.CalcMethod == eCalcMethod.Clouds)
                    {
                        SunTimes st = SunTimes.Instance;
                        st.CalculateSunRiseSetTimes(latitude, longitude, dt.Date, ref sunrise, ref sunset, ref sunAbove, ref sunBelow);
                        dataMoon = new double[countPeriods];
                        d1 = d1.Date;
                        for (int p = 0; p < countPeriods; p++)
                        {
                            spa.Year = d1.Year;
                            spa.Month = d1.Month;
                            spa.Day = d1.Day;
                            spa.Hour = d1.Hour;
                            spa.Minute = d1.Minute;
                            spa.Second = 0;

                            spa.Timezone = GetTimeZone(d1);

                            spa.DeltaUt1 = 0;
                            spa.DeltaT = Station.DeltaT;
                            spa.Longitude = longitude;
                            spa.Latitude = latitude;
                            spa.Elevation = Station.Elevation;
                            spa.Pressure = 1000;
                            spa.Temperature = 8;
                            spa.Slope = Station.Slope;
                            spa.AzmRotation = Station.AzmRotation;
                            spa.AtmosRefract = 0.5667;
                            spa.Function = SPACalculator.CalculationMode.SPA_ALL;

                            err = SPACalculator.SPACalculate(ref spa);
                            if (err != 0) return err;
                            cosTheta = Cos((double)spa.Incidence);
                            A = 1140 + 75 * Sin(DayOfYear);
                            b = 0.132 + 0.023 * Cos(DayOfYear);
                            calcPower = A * Math.Exp(-b / cosTheta) * cosTheta;
                            dataMoon[p] = calcPower;
                            d1 = d1.AddMinutes(period);
                        }
                        spa.Year = dt.Year;
                        spa.Month = dt.Month;
                        spa.Day = dt.Day;
                        spa.Hour = 12;
                        spa.Minute = 0;
                        spa.Second = 0;

                        spa.Timezone = GetTimeZone(dt);

                        spa.DeltaUt1 = 0;
                        spa.DeltaT = Station.DeltaT;
                        spa.Longitude = longitude;
                        spa.Latitude = latitude;
                        spa.Elevation = Station.Elevation;
                        spa.Pressure = 1000;
                        spa.Temperature = 8;
                        spa.Slope = Station.Slope;
                        spa.AzmRotation = Station.AzmRotation;
                        spa.AtmosRefract = 0.5667;
                        spa.Function = SPACalculator.CalculationMode.SPA_ALL;

                        err = SPACalculator.SPACalculate(ref spa);
                        if (err != 0) return err;
                        cosTheta = Cos((double)spa.Incidence);
                        A = 1140 + 75 * Sin(DayOfYear);
                        b = 0.132 + 0.023 * Cos(DayOfYear);
                        calcPower = A * Math.Exp(-b / cosTheta) * cosTheta;
                    }


                    // Each pass starts a fresh list; in Combine mode dataCombine keeps a reference
                    // to the list from the first pass.
                    data = new List<ForecastData>();
                    double stationPower;
                    double f1 = 1;
                    double SumCldDay = 0;
                    int SumCldCnt = 0;
                    // The dr filter value for the queries below depends on the method of the pass.
                    int dr = Station.CalcMethod == eCalcMethod.Clouds ? 8605 : 8609;
                    // Fact data reads the d_gr and val columns; otherwise the d_gr30 and pr_val
                    // columns are used.
                    string dateField = useFactData ? "d_gr" : "d_gr30";
                    string valField = useFactData ? "val" : "pr_val";

                    IDataReader d;
                    if (Station.CalcMethod == eCalcMethod.Clouds)
                    {
                        // For Clouds, the normaliser is the largest SunCalculator radiation over
                        // hourly steps of a fixed ten-day window at this site. stationPower scales
                        // the installed power by today's noon value against that maximum, so 800
                        // against 1000 gives 80 percent.
                        double max = 0;
                        if (c != null)
                        {
                            for (DateTime dd = new DateTime(2019, 6, 15); dd < new DateTime(2019, 6, 25); dd = dd.AddHours(1))
                            {
                                double currInsol = c.CalculateMaximumSolarRadiation(dd);
                                if (currInsol > max) max = currInsol;
                            }
                        }
                        maxRadiation = max;
                        calcPower = c.CalculateMaximumSolarRadiation(dt.Date.AddHours(12));
                        stationPower = Station.InstalledPower * calcPower / maxRadiation;
                        f1 = 1;
                        // Each g1 row of the pass's dr is paired with the row of the same feeder
                        // and time whose dr is 8611. The window runs from dt.Date plus TimeDx
                        // hours up to the same time on the next day, ordered by time, and coalesce
                        // turns missing values into -1; the second value is read into vis.
                        d = dm.Select(string.Format(@"select g1.dt, coalesce(g1.{5},-1) as val1, coalesce(g2.{5},-1) as val2 from {4} g1
 left join {4} g2 on g2.idfiders = g1.idfiders and g2.dt = g1.dt and g2.dr = 8611
 where g1.idfiders = {0} and g1.dt>={1} and g1.dt<{2} and g1.dr={3} order by g1.dt"
                                        , fidWeather, MainVar.DateToDateTimeFormat(dt.Date.AddHours(timeDx)), MainVar.DateToDateTimeFormat(dt.Date.AddDays(1).AddHours(timeDx)), dr, dateField, valField));
                    }
                    else
                    {
                        // WeatherCoeff normalises by the day's maximum over dr 8607 rows, falling
                        // back to 912 when there is none or it is not positive, which makes
                        // stationPower equal to installed power. For example, a maximum of 456
                        // halves stationPower, and the next query divides each value by it, so a
                        // reading of 228 arrives as 0.5.
                        double max = dm.GetDoubleNE(string.Format(@"select max({5}) as mval from {4} where idfiders={0} and dt>={1} and dt<{2} and dr={3}"
                                                , fidWeather, MainVar.DateToDateTimeFormat(dt.Date.AddHours(timeDx)), MainVar.DateToDateTimeFormat(dt.Date.AddDays(1).AddHours(timeDx)), 8607, dateField, valField));
                        if (max <= 0) max = 912;
                        stationPower = Station.InstalledPower * max / 912;

                        // max is formatted with the invariant culture so that the SQL text always
                        // uses a dot as the decimal separator.
                        d = dm.Select(string.Format(@"select dt,{6}/{4} from {5} where idfiders={0} and dt>={1} and dt<{2} and dr={3} order by dt"
                                            , fidWeather, MainVar.DateToDateTimeFormat(dt.Date.AddHours(timeDx)), MainVar.DateToDateTimeFormat(dt.Date.AddDays(1).AddHours(timeDx)), dr, max.ToString(System.Globalization.CultureInfo.InvariantCulture), dateField, valField));
                    }

                    // Parsed rows in query order; each entry becomes one forecast slot below, so
                    // the length of this list sets the length of the forecast.
                    List<CloudsData> cloudsList = new List<CloudsData>();
                    while (d.Read())
                    {
                        // Rows without a time or a value are skipped.
                        if (!(d[0] is System.DBNull) && !(d[1] is System.DBNull))
                        {
                            DateTime dt1 = Convert.ToDateTime(d[0]);
                            double cvalue = Convert.ToDouble(d[1]);
                            // Rows for methods other than Clouds have no visibility column, so vis
                            // stays 5.
                            double vvalue = 5;

                            if (Station.CalcMethod == eCalcMethod.Clouds)
                            {
                                if (d[2] is System.DBNull) continue;
                                vvalue = Convert.ToDouble(d[2]);
                            }

                            // For hourly output from forecast data, the next row is consumed and
                            // averaged in: 40 and 60 give 50. The second row's timestamp is
                            // dropped, and a null second value leaves the first unchanged, so two
                            // consecutive rows make one hourly entry.
                            if (!useFactData && period == 60 && d.Read())
                            {
                                if (!(d[1] is System.DBNull))
                                {
                                    cvalue += Convert.ToDouble(d[1]);
                                    cvalue /= 2;
                                }
                            }

                            cloudsList.Add(new CloudsData { dt = dt1, clouds = cvalue, vis = vvalue });
                            // Fact data at a finer period with an hourly iT is repeated across the
                            // hour; for example, period 15 adds copies at +15, +30 and +45 minutes
                            // with the same values.
                            if (useFactData)
                            {
                                if (period < 60 && iT == 60)
                                {
                                    for (int m = 1; m < (60 / period); m++) cloudsList.Add(new CloudsData { dt = dt1.AddMinutes(m * period), clouds = cvalue, vis = vvalue });
                                }
                            }



                            if (Station.CalcMethod == eCalcMethod.Clouds)
                            {
                                if (dt1.Hour >= sunrise.Hour && dt1.Hour <= sunset.Hour)
                                {
                                    SumCldDay += cvalue;
                                    SumCldCnt++;
                                }
                                SumCldDay /= SumCldCnt;
                            }
                        }
                    }
                    d.Close();
                    // The caller's list is replaced only when it was passed in non-null.
                    if (cloudsData != null) cloudsData = cloudsList;

                    // On dates for which ARM.ClassExtentions.isSummerToWinter is true, the first
                    // 03:00 and 03:30 entries keep is25 = 0 and every later entry at those times
                    // gets 1, so repeated times carry a marker. The flags start over on each pass.
                    bool firstTr = false;
                    bool first30 = false;
                    for (int i = 0; i < cloudsList.Count; i++)
                    {
                        byte is25 = 0;
                        DateTime dt2 = cloudsList[i].dt;


                        if (ARM.ClassExtentions.isSummerToWinter(dt2))
                        {
                            if (dt2.Hour == 3 && dt2.Minute == 0)
                            {
                                if (!firstTr)
                                {
                                    firstTr = true;
                                }
                                else
                                {
                                    is25 = 1;
                                }
                            }
                            else if (dt2.Hour == 3 && dt2.Minute == 30)
                            {
                                if (!first30)
                                {
                                    first30 = true;
                                }
                                else
                                {
                                    is25 = 1;
                                }
                            }
                        }                            
                        
                        double power = 0;//расчетное значение мощности солнечной электростанции
                        double clouds = cloudsList[i].clouds;
                        double vis = cloudsList[i].vis;
                        if (Station.CalcMethod == eCalcMethod.Clouds)
                        {
                            // The Clouds slot runs SPA for the exact slot time, with the time zone
                            // chosen per slot by GetTimeZone.
                            spa.Year = dt2.Year;
                            spa.Month = dt2.Month;
                            spa.Day = dt2.Day;
                            spa.Hour = dt2.Hour;
                            spa.Minute = dt2.Minute;
                            spa.Second = 0;
                            spa.Timezone = GetTimeZone(dt2);

                            spa.DeltaUt1 = 0;
                            spa.DeltaT = Station.DeltaT;
                            spa.Longitude = Station.Longitude;
                            spa.Latitude = Station.Latitude;
                            spa.Elevation = Station.Elevation;
                            spa.Pressure = 1000;
                            spa.Temperature = 8;
                            spa.Slope = Station.Slope;
                            spa.AzmRotation = Station.AzmRotation;
                            spa.AtmosRefract = 0.5667;
                            spa.Function = SPACalculator.CalculationMode.SPA_ALL;

                            err = SPACalculator.SPACalculate(ref spa);
                            if (err != 0) return err;
                            cosTheta = Cos((double)spa.Incidence);
                            A = 1140 + 75 * Sin(DayOfYear);
                            b = 0.132 + 0.023 * Cos(DayOfYear);
                            calcPower = A * Math.Exp(-b / cosTheta) * cosTheta;


                            //коэффициент влияния облачности
                            double iComp = c.CalculateMaximumSolarRadiation(dt2);
                            // Clear-sky radiation for the slot relative to the ten-day maximum,
                            // clamped to 0..1; ratios under 0.001 count as zero.
                            double cloudsPowerCoef = iComp <= 0 ? 0 : iComp / maxRadiation;
                            if (cloudsPowerCoef < 0.001) cloudsPowerCoef = 0;
                            else if (cloudsPowerCoef > 1) cloudsPowerCoef = 1;
                            double cloudsKf = cloudsPowerCoef;
                            double visScale = 1;
                            if (vis >= 4 && vis < 5) visScale = 0.95;
                            else if (vis >= 3 && vis < 4) visScale = 0.9;
                            else if (vis >= 2 && vis < 3) visScale = 0.8;
                            else if (vis >= 1 && vis < 2)
                            {
                                visScale = 0.6;
                                if (dt2.Hour > 10) visScale -= (dt2.Hour - 10) * 0.065;
                            }
                            else if (vis < 1 && vis > 0)
                            {
                                visScale = 0.4;
                                if (dt2.Hour > 10) visScale -= (dt2.Hour - 10) * 0.08;
                            }
                            // Cloud cover is bucketed in steps of ten into a factor, with values
                            // that depend on the hour in the 70..89 range. For example, 85 at hour
                            // 12 gives 0.89, and 85 at hour 8 with vis 5 gives 0.85. A -1 from the
                            // coalesce falls into the under-10 bucket (0.98), and values above 100
                            // leave the factor at 0.
                            double cc = clouds;
                            double cloudsScale = 0;
                            if (cc == 0) cloudsScale = 1;
                            else if (cc < 10) cloudsScale = 0.98;
                            else if (cc < 20) cloudsScale = 0.93;
                            else if (cc < 30) cloudsScale = 0.9;
                            else if (cc < 40) cloudsScale = 0.89;
                            else if (cc < 50) cloudsScale = 0.87;
                            else if (cc < 60) cloudsScale = 0.83;
                            else if (cc < 70) cloudsScale = 0.8;
                            else if (cc < 80) { if (dt2.Hour == 10 || dt2.Hour == 11) cloudsScale = 0.91; else cloudsScale = 0.76; }
                            else if (cc < 90)
                            {
                                if (dt2.Hour >= 13) cloudsScale = 0.615;
                                else if (dt2.Hour == 12) cloudsScale = 0.89;
                                else if (dt2.Hour == 11) cloudsScale = 0.94;
                                else if (dt2.Hour == 10) cloudsScale = 0.9;
                                else if (vis >= 4) cloudsScale = 0.85;
                                else cloudsScale = 0.73;
                            }
                            else if (cc < 100) cloudsScale = 0.47;
                            else if (cc <= 100) cloudsScale = 0.45;
                            if (cloudsScale < 0) cloudsScale = 0;

                            //END коэффициент влияния облачности

                            cloudsPowerCoef = cloudsScale * cloudsKf;
                            if (cloudsPowerCoef > 1) cloudsPowerCoef = 1;
                            visScale = 1;
                            // Per-slot power is stationPower spread over 60 / period slots, times
                            // the cloud and clear-sky factors and the hour shaping from
                            // GetCloudsDayCoeff. For example, stationPower 1000, period 30,
                            // cloudsScale 0.8, cloudsKf 0.5 at hour 12 gives 500 * 0.4 * 0.9205 =
                            // 184.1.
                            power = stationPower / (60 / period) * cloudsPowerCoef * visScale * GetCloudsDayCoeff(dt2);
                        }
                        else if (Station.CalcMethod == eCalcMethod.WeatherCoeff)
                        {
                            // dataMoonFactor is the SPA-based clear-sky radiation divided by
                            // SunCalculator's value for the same slot, capped at 1. When
                            // SunCalculator gives 0 or less, the factor stays 0 and the slot
                            // yields no power.
                            double dataMoonFactor = 0;
                            spa.Year = dt2.Year;
                            spa.Month = dt2.Month;
                            spa.Day = dt2.Day;
                            spa.Hour = dt2.Hour;
                            spa.Minute = dt2.Minute;
                            spa.Second = 0;

                            spa.Timezone = GetTimeZone(dt2);

                            spa.DeltaUt1 = 0;
                            spa.DeltaT = Station.DeltaT;
                            spa.Longitude = longitude;
                            spa.Latitude = latitude;
                            spa.Elevation = Station.Elevation;
                            spa.Pressure = 1000;
                            spa.Temperature = 8;
                            spa.Slope = Station.Slope;
                            spa.AzmRotation = Station.AzmRotation;
                            spa.AtmosRefract = 0.5667;
                            spa.Function = SPACalculator.CalculationMode.SPA_ALL;

                            err = SPACalculator.SPACalculate(ref spa);
                            if (err != 0) return err;
                            cosTheta = Cos((double)spa.Incidence);
                            A = 1140 + 75 * Sin(DayOfYear);
                            b = 0.132 + 0.023 * Cos(DayOfYear);
                            calcPower = A * Math.Exp(-b / cosTheta) * cosTheta;

                            double maxRad = c.CalculateMaximumSolarRadiation(dt2);
                            if (maxRad > 0)
                            {
                                dataMoonFactor = calcPower / maxRad;
                                if (dataMoonFactor > 1) dataMoonFactor = 1;
                                else if (dataMoonFactor < 0) dataMoonFactor = clouds;
                            }
                            // Here clouds holds the reading already divided by the day's maximum;
                            // stationPower 1000, period 60, value 0.5 and factor 0.8 give 400.
                            power = stationPower / (60 / period) * clouds * dataMoonFactor;
                        }

                        // Each value is capped by the per-slot limit prepared earlier; a limit of
                        // zero or below applies no cap.
                        if (Station.PowerLimit > 0 && power > Station.PowerLimit) power = Station.PowerLimit;
                        data.Add(new ForecastData() { dt = dt2, val = power, is25 = is25 });
                    }

                    if (calcCombine)
                    {
                        // The Clouds list is kept, and the WeatherCoeff list is averaged into it
                        // by position (100 and 60 give 80), so both passes must yield the same
                        // number of rows in the same order.
                        if (calcMethod == 1) dataCombine = data;
                        else
                        {
                            for (int k = 0; k < data.Count; k++)
                            {
                                ForecastData item = data[k];
                                item.val = (item.val + dataCombine[k].val) / 2;
                                // A new ForecastData is stored back, which keeps the change
                                // whether ForecastData is a class or a struct whose copy was
                                // edited.
                                data[k] = new ForecastData() { dt = item.dt, val = item.val, is25 = item.is25 };
                            }
                        }
                    }
                }

                err = 0;
            }
            catch (Exception ee)
            {
                // Exceptions, including parse failures in the station data or the extra
                // parameters, come back as the exception text rather than as a number.
                return ee.ToString();
            }
            return err;
        }
        /// <summary>
        /// UTC offset in hours passed to SPA: 3 when dt is in daylight saving time under the
        /// machine's local time-zone rules, otherwise 2.
        /// </summary>
        private double GetTimeZone(DateTime dt)
        {
            return dt.IsDaylightSavingTime() ? 3 : 2;
        }
    }
}

/*
 * Builds a one-day solar generation forecast for a station. CreateForecast loads the station's
 * parameters through SolarStationData, takes clear-sky values from SPACalculator and
 * SunCalculator, reads weather series from the database and scales them by installed power into
 * per-interval ForecastData entries. Each run stores the database manager, the feeder ids and
 * Station in instance fields, so an instance holds the state of its latest run. In Clouds mode an
 * entry is a cloud-band factor times a clear-sky ratio times an hour coefficient; in WeatherCoeff
 * mode it is a normalised weather value times the ratio of two clear-sky models; Combine runs both
 * passes and averages them. GetDayCoeff separately returns an analytic coefficient chosen by
 * CoeffMethod, building its tables once in static arrays shared by all instances.
 */
using ARM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Solar
{
    #region Класс SolarGeneration - Класс для расчета СГ
    /// <summary>
    /// Класс для анализа СГ
    /// </summary>
    public class SolarGeneration
    {
        #region Перечисления
        /// <summary>
        /// Варианты расчета СГ
        /// </summary>
        public enum eCalcMethod
        {
            /// <summary>
            /// нет
            /// </summary>
            None = 0,
            /// <summary>
            /// по облачности
            /// </summary>
            Clouds = 1,
            /// <summary>
            /// по коэффициенту погоды к расчетной максимальной мощности при ясностои
            /// </summary>
            WeatherCoeff = 2,
            /// <summary>
            ///  по среднему
            /// </summary>
            Combine = 3
        }
        /// <summary>
        /// Аналитический коэффициент
        /// </summary>
        public enum eCoeffMethod
        {
            /// <summary>
            /// нет
            /// </summary>
            None = 0,
            /// <summary>
            /// месячный
            /// </summary>
            MonthCoeff = 1,
            /// <summary>
            /// суточный
            /// </summary>
            DayCoeff = 2,
            /// <summary>
            /// синусоидальный
            /// </summary>
            SinFunc = 3,
            /// <summary>
            /// полином
            /// </summary>
            Polinom = 4
        }
        #endregion
        #region Конструкторы
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public SolarGeneration() { }
        /// <summary>
        /// Класс для хранения параметров СЭС
        /// </summary>
        public class SolarStationData
        {
            /// <summary>
            /// Конструктор класса
            /// </summary>
            /// <param name="dm">Менджер БД</param>
            /// <param name="weatherFider">Идентификатор фидера прогноза ПГ</param>
            /// <param name="dataFider">Идентификатор фидера СГ</param>
            /// <param name="dt">Дата расчета</param>
            public SolarStationData(ARM.DM dm, int weatherFider, int dataFider, DateTime dt)
            {
                // Query template: {0} is the feeder id, {1} the date in MainVar.cDT format, {2}
                // the function prefix and {3} the MainVar.OraDual suffix. Each column reads one
                // named feeder parameter as of that date, and one statement serves both feeders.
                string sqlq = "select {2}fiderparam({0},'COORD','{1}') as coord," +
                "{2}fiderparam({0},'InstalledPower','{1}') as power," +
                "{2}fiderparam({0},'PowerLimit','{1}') as plimit," +
                "{2}fiderparam({0},'Slope','{1}') as slope," +
                "{2}fiderparam({0},'Azimut','{1}') as azimut," +
                "{2}fiderparam({0},'SolarCalcMethod','{1}') as calcmethod" +
                "{3}";
                // Rethrows unchanged, so database and parse errors reach the caller;
                // CreateForecast catches them and returns the exception text.
                try
                {
                    // The weather feeder is read first and supplies the defaults that the data
                    // feeder may override below.
                    var rd = dm.Select(string.Format(sqlq, weatherFider, dt.ToString(ARM.MainVar.cDT), MainVar.FuncPrefix, MainVar.OraDual), false);
                    // With no row every member keeps its initializer: Latitude, Longitude and
                    // InstalledPower stay 0, so CreateForecast then returns -5.
                    if (rd.Read())
                    {
                        // The coordinate must be "latitude longitude" separated by one space, e.g.
                        // "55.7 37.6" gives two parts. An empty value gives one part and a double
                        // space gives three; both throw below.
                        var coordinateInWeatherFider = rd["coord"].ToString().Split(' ');
                        string installedPowerInWeatherFider = rd["power"].ToString();
                        string powerlimitInWeatherFider = rd["plimit"].ToString();
                        string slopeInWeatherFider = rd["slope"].ToString();
                        string rotationInWeatherFider = rd["azimut"].ToString();
                        string methodInWeatherFider = rd["calcmethod"].ToString();
                        // The reader is closed before the second query is sent through the same
                        // manager.
                        rd.Close();
                        if (coordinateInWeatherFider.Length != 2)
                            throw new Exception("Error: Coordinate is not correct '" + string.Join(" ", coordinateInWeatherFider) + "'");
                        // Same template for the data feeder; its coordinate column is not read, so
                        // the location always comes from the weather feeder.
                        rd = dm.Select(string.Format(sqlq, dataFider, dt.ToString(ARM.MainVar.cDT), MainVar.FuncPrefix, MainVar.OraDual), false);
                        if (rd.Read())
                        {
                            // Each non-empty data feeder value replaces the weather feeder value;
                            // an empty one keeps the weather feeder value.
                            string newParam = rd["power"].ToString();
                            if (!string.IsNullOrEmpty(newParam))
                                installedPowerInWeatherFider = newParam;
                            newParam = rd["plimit"].ToString();
                            if (!string.IsNullOrEmpty(newParam))
                                powerlimitInWeatherFider = newParam;
                            newParam = rd["slope"].ToString();
                            if (!string.IsNullOrEmpty(newParam))
                                slopeInWeatherFider = newParam;
                            newParam = rd["azimut"].ToString();
                            if (!string.IsNullOrEmpty(newParam))
                                rotationInWeatherFider = newParam;
                            newParam = rd["calcmethod"].ToString();
                            if (!string.IsNullOrEmpty(newParam))
                                methodInWeatherFider = newParam;
                        }
                        rd.Close();
                        Latitude = Convert.ToDouble(coordinateInWeatherFider[0]);
                        Longitude = Convert.ToDouble(coordinateInWeatherFider[1]);
                        // Empty strings leave the defaults: InstalledPower, PowerLimit and Slope
                        // 0, AzmRotation 0, CalcMethod WeatherCoeff.
                        if (!string.IsNullOrEmpty(installedPowerInWeatherFider))
                            InstalledPower = Convert.ToDouble(installedPowerInWeatherFider.Trim());
                        if (!string.IsNullOrEmpty(powerlimitInWeatherFider))
                            PowerLimit = Convert.ToDouble(powerlimitInWeatherFider.Trim());
                        if (!string.IsNullOrEmpty(slopeInWeatherFider))
                            Slope = Convert.ToDouble(slopeInWeatherFider.Trim());
                        if (!string.IsNullOrEmpty(rotationInWeatherFider))
                            AzmRotation = Convert.ToInt32(rotationInWeatherFider.Trim());
                        // Parsed ignoring case, so "clouds", "Combine" or a numeric string such as
                        // "1" are accepted; an unknown name throws.
                        if (!string.IsNullOrEmpty(methodInWeatherFider))
                            CalcMethod = (eCalcMethod)Enum.Parse(typeof(eCalcMethod), methodInWeatherFider, true);
                    }
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Конструктор класса
            /// </summary>
            /// <param name="lat">Широта установки СЭС</param>
            /// <param name="lon">Долгота</param>
            /// <param name="power">Установленная мощность</param>
            public SolarStationData(double lat, double lon, double power)
            {
                // Only location and power are set; Elevation stays 300, Slope and PowerLimit 0,
                // AzmRotation 0, CalcMethod WeatherCoeff and DeltaT 0.
                Latitude = lat;
                Longitude = lon;
                InstalledPower = power;
            }
            /// <summary>
            /// Широта
            /// </summary>
            public double Latitude { get; set; }
            /// <summary>
            /// Долгота
            /// </summary>
            public double Longitude { get; set; }
            /// <summary>
            /// Высота над уровнем моря
            /// </summary>
            public double Elevation = 300;
            /// <summary>
            /// Наклон панеелей
            /// </summary>
            public double Slope;
            /// <summary>
            /// Поворот
            /// </summary>
            public int AzmRotation = 0;
            /// <summary>
            /// Установленная мощность
            /// </summary>
            public double InstalledPower { get; set; }
            /// <summary>
            /// Предельная мощность
            /// </summary>
            public double PowerLimit { get; set; }
            /// <summary>
            /// Метод расчета Max
            /// </summary>
            public eCalcMethod CalcMethod = eCalcMethod.WeatherCoeff;
            /// <summary>
            /// DeltaT
            /// </summary>
            public double DeltaT = 0;
        }
        #endregion
        #region Свойства
        /// <summary>
        /// Метод расчета аналитического месячного коэффициента
        /// </summary>
        public eCoeffMethod CoeffMethod = eCoeffMethod.MonthCoeff;
        /// <summary>
        /// Базовые илимиты месяца 
        /// </summary>
        public static double[] monthCoeff = new double[12] { 0.69, 1.02, 0.99, 0.958, 0.652, 0.664, 0.688, 0.816, 1.04, 1.054, 0.92, 0.73 };
        /// <summary>
        /// Базовые облачности месяца 
        /// </summary>
        public static double[] monthCloudCoeff = new double[12] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Базовые дневные коэффициенты
        /// </summary>
        private static double[] dayCoeff = null;
        /// <summary>
        /// Базовые полиномиальные коэффициенты
        /// </summary>
        private static double[] polinomCoeff = null;
        #endregion
        /// <summary>
        /// Константа для перевода из градусов в радианы
        /// </summary>
        private const double RtoG = Math.PI / 180;
        /// <summary>
        /// Манаджер БД
        /// </summary>
        private ARM.DM dm;
        /// <summary>
        /// Идентификатор фидера прогноза
        /// </summary>
        private int fidForecast;
        /// <summary>
        /// Идентификатор фидера прогноза ПГ
        /// </summary>
        private int fidWeather;
        /// <summary>
        /// СЭС
        /// </summary>
        public SolarStationData Station;
        /// <summary>
        /// Опытная мощность
        /// </summary>
        private const double testPower = 500;
        /// <summary>
        /// These helpers take angles in degrees and convert them with RtoG; CreateForecast also
        /// passes a day-of-year number to them as if it were degrees.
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
        /// <summary>
        /// Degree-to-radian conversion, e.g. 180 gives Math.PI.
        /// </summary>
        private static double DegToRad(double degrees)
        {
            return RtoG * degrees;
        }
        #region Методы
        /// <summary>
        /// Получить аналитический коэффициент на дату
        /// </summary>
        /// <param name="dt">Дата анализа</param>
        /// <returns>Коэффициент</returns>
        public double GetDayCoeff(DateTime dt)
        {
            // The result depends only on the instance's CoeffMethod and the date; none of the
            // cases read the station.
            switch (CoeffMethod)
            {
                case eCoeffMethod.None:
                    // Neutral multiplier when no analytic coefficient is wanted.
                    return 1;
                case eCoeffMethod.MonthCoeff:
                    // Indexed by month minus one, e.g. March gives monthCoeff[2] = 0.99.
                    return monthCoeff[dt.Month - 1];
                case eCoeffMethod.DayCoeff:
                    // Built on the first DayCoeff request and then reused by every instance, since
                    // the array is static.
                    if (dayCoeff == null)
                    {
                        dayCoeff = new double[366];
                        // Fills indices 0 to 364 in bands whose upper ends 31, 59, 90 … 334 follow
                        // month lengths of a 365-day year, with January split into three parts.
                        // For example, DayOfYear 32 (1 February) reads index 32 and gives 1.02.
                        for (int i = 0; i < 365; i++)
                        {
                            if (i >= 0 && i < 10)
                                dayCoeff[i] = 0.77;
                            if (i >= 10 && i < 20)
                                dayCoeff[i] = 0.76;
                            if (i >= 20 && i < 31)
                                dayCoeff[i] = 0.74;
                            if (i >= 31 && i < 59)
                                dayCoeff[i] = 1.02;
                            if (i >= 59 && i < 69)
                                dayCoeff[i] = 0.942;
                            if (i >= 69 && i < 79)
                                dayCoeff[i] = 1.064;
                            if (i >= 79 && i < 90)
                                dayCoeff[i] = 0.928;
                            if (i >= 90 && i < 120)
                                dayCoeff[i] = 0.92;
                            if (i >= 120 && i < 151)
                                dayCoeff[i] = 0.67;
                            if (i >= 151 && i < 181)
                                dayCoeff[i] = 0.74;
                            if (i >= 181 && i < 212)
                                dayCoeff[i] = 0.76;
                            if (i >= 212 && i < 243)
                                dayCoeff[i] = 0.88;
                            if (i >= 243 && i < 273)
                                dayCoeff[i] = 1.04;
                            if (i >= 273 && i < 304)
                                dayCoeff[i] = 1.054;
                            if (i >= 304 && i < 334)
                                dayCoeff[i] = 0.92;
                            if (i >= 334 && i < 365)
                                dayCoeff[i] = 0.73;
                        }
                        // DayOfYear runs from 1 to 366 and is used directly as the index; day 366
                        // is kept at index 365, which takes the value of the day before.
                        dayCoeff[365] = dayCoeff[364];
                    }
                    return dayCoeff[Math.Min(dt.DayOfYear, 365)];
                case eCoeffMethod.SinFunc:
                    // Sine of (178 + DayOfYear) scaled into radians, divided by 5.1 and shifted by
                    // 0.85, so the result stays between about 0.654 and 1.046.
                    return Math.Sin(0.030264084679589544 * (178 + dt.DayOfYear)) / 5.1 + 0.85;
                case eCoeffMethod.Polinom:
                    // Like dayCoeff, this is built once and held in a static array shared by all
                    // instances.
                    if (polinomCoeff == null)
                    {
                        polinomCoeff = new double[366];
                        for (int i = 0; i < 365; i++)
                        {
                            // x rises from 1 in steps of 6/183, so i = 183 gives x = 7 and i = 364
                            // gives about 12.93.
                            double x = 1 + 6.0 / 183.0 * i;
                            // Shifts the curve 15 days: i = 0 lands at index 15, i = 351 gives 366
                            // and wraps to 0, and i = 364 lands at 13.
                            int di = i + 15;
                            if (di > 365)
                                di -= 366;
                            polinomCoeff[di] = -7e-8 * Math.Pow(x, 8) + 3.89e-6 * Math.Pow(x, 7) - 6.899e-5 * Math.Pow(x, 6) +
                                0.00047736 * Math.Pow(x, 5) - 0.00281285 * Math.Pow(x, 4) + 0.0456259 * Math.Pow(x, 3) -
                                0.38849471 * Math.Pow(x, 2) + 1.19192282 * x - 0.14615385;
                        }
                        // With that shift no i reaches index 14, so it copies its neighbour at 15.
                        polinomCoeff[14] = polinomCoeff[15];
                    }
                    // DayOfYear indexes directly, with 366 clamped to 365.
                    return polinomCoeff[Math.Min(dt.DayOfYear, 365)];
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Получить дневной коэффициент облачности на дату
        /// </summary>
        /// <param name="dt">Дата анализа</param>
        public double GetCloudsDayCoeff(DateTime dt)
        {
            // Starts from the month's cloud coefficient, which is 1 for every month, and subtracts
            // hour-dependent amounts. Hours 0 to 5, 9 and 10 keep the full value.
            double res = monthCloudCoeff[dt.Month - 1];
            // Morning hours 6 to 8 drop linearly: 0.27 at 6, 0.18 at 7 and 0.09 at 8.
            if (dt.Hour >= 6 && dt.Hour < 9)
            {
                res -= (9 - dt.Hour) * 0.09;
            }
            else
                if (dt.Hour > 11)
            {
                // After 11 the drops stack with steeper slopes later in the day. Hour 18: 1 −
                // 0.294 − 0.15 − 0.12 = 0.436. Hour 20: 1 − 0.378 − 0.3 − 0.15 = 0.172.
                res -= (dt.Hour - 11) * 0.042;
                if (dt.Hour > 16)
                    res -= (dt.Hour - 16) * 0.075;
                if (dt.Hour > 17 && dt.Hour <= 19)
                    res -= (dt.Hour - 17) * 0.12;
                if (dt.Hour > 19)
                    res -= (dt.Hour - 19) * 0.15;
            }
            // A separate midday band that also applies to hours 12 to 14 already reduced above.
            // Hour 12: 1 − 0.042 − 0.025 − 0.0125 = 0.9205. Hour 11 gets only 0.05, giving 0.95.
            if (dt.Hour > 10 && dt.Hour <= 14)
            {
                if (dt.Hour <= 12)
                    res -= (13 - dt.Hour) * 0.025;
                else
                    res -= (dt.Hour - 12) * 0.0125;
                if (dt.Hour == 12 || dt.Hour == 13)
                    res -= 0.0125;
            }
            // Late hours go negative, e.g. hour 22 reaches about −0.36, and are clamped to 0.
            if (res < 0)
                res = 0;
            return res;
        }
        /// <summary>
        /// Создать прогноз учитывающий расчетный алгоритм, ПГ и СГ
        /// </summary>
        /// <param name="_dm">Менеджер БД</param>
        /// <param name="_fidForecast">Идентификатор фидера прогноза</param>
        /// <param name="_fidWeather">Идентификатор фидера ПГ</param> 
        /// <param name="dt">Дата создания</param>
        /// <param name="period">Период прогноза</param>
        /// <param name="data">Выходные данные</param>
        /// <param name="cloudsData">Данные о облачности</param>
        /// <param name="addParams">Дополнительные параметры</param>
        /// <returns>Код ошибки</returns>
        public object CreateForecast(ARM.DM _dm, int _fidForecast, int _fidWeather, DateTime dt, int period,
            ref List<ForecastData> data, ref List<CloudsData> cloudsData, Dictionary<string, string> addParams = null)
        {
            // Stays -1 unless the run completes. The method returns an int code or, on an
            // exception, a string, which is why the return type is object.
            int res = -1;
            // The caller's list is replaced; returns before the first pass leave it null.
            data = null;
            double timeDx = 0;
            bool useFactData = false;
            try
            {
                dm = _dm;
                fidForecast = _fidForecast;
                fidWeather = _fidWeather;
                double testValue = 0;
                bool isM1 = false;
                bool isM2 = false;
                SPACalculator.SPAData SPA = new SPACalculator.SPAData();
                // Station is loaded from both feeders before the overrides below; any failure here
                // ends in the catch and comes back as text.
                Station = new SolarStationData(dm, fidWeather, fidForecast, dt);
                // Keys are matched exactly as spelled here, and each value is converted with
                // Convert, so a malformed value throws and comes back as the exception text.
                if (addParams != null)
                {
                    if (addParams.ContainsKey("CalcMethod"))
                        Station.CalcMethod = (eCalcMethod)Enum.Parse(typeof(eCalcMethod), addParams["CalcMethod"].ToString(),
                            true);
                    if (addParams.ContainsKey("InstalledPower"))
                        Station.InstalledPower = Convert.ToDouble(addParams["InstalledPower"]);
                    if (addParams.ContainsKey("Slope"))
                        Station.Slope = Convert.ToDouble(addParams["Slope"]);
                    if (addParams.ContainsKey("Elevation"))
                        Station.Elevation = Convert.ToDouble(addParams["Elevation"]);
                    if (addParams.ContainsKey("AzmRotation"))
                        Station.AzmRotation = Convert.ToInt32(addParams["AzmRotation"]);
                    if (addParams.ContainsKey("DeltaT"))
                        Station.DeltaT = Convert.ToDouble(addParams["DeltaT"]);
                    // Shifts the day window of every weather query: rows from date + TimeDx hours
                    // up to the next date + TimeDx hours.
                    if (addParams.ContainsKey("TimeDx"))
                        timeDx = Convert.ToDouble(addParams["TimeDx"]);
                    // Selects the table and column pair: d_gr with val when true, d_gr30 with
                    // pr_val otherwise.
                    if (addParams.ContainsKey("UseFactData"))
                        useFactData = Convert.ToBoolean(addParams["UseFactData"]);
                    if (addParams.ContainsKey("PowerLimit"))
                        Station.PowerLimit = Convert.ToDouble(addParams["PowerLimit"]);
                }
                else
                    Station.Elevation = 300;
                // Code -5 means no positive installed power and -6 means no calculation method;
                // data stays null in both cases.
                if (Station.InstalledPower <= 0)
                    return -5;
                if (Station.CalcMethod == eCalcMethod.None)
                    return -6;
                // Converts the limit to one interval using integer division, e.g. period 30 halves
                // it and period 15 quarters it. This runs once, before the passes, so Combine does
                // not scale it twice.
                Station.PowerLimit = Station.PowerLimit / (60 / period);
                double cMaxCoeff = 1;
                DateTime tSunRise = DateTime.MinValue;
                DateTime tSunSet = DateTime.MinValue;
                List<ForecastData> prevData = null;
                int maxCountReccord = 60;
                // Reads the value linked to the weather feeder's open meter record (dt_end is
                // null). Only 1 to 60 is accepted; anything else keeps 60, which matters for the
                // row expansion further on.
                int t = dm.GetNumberNE("select value from sp_grcom where idgrcom in (select idgrcom from t_schet where idfiders={0} and dt_end is null)",
                    fidWeather);
                if (t > 0 && t <= 60)
                    maxCountReccord = t;
                // Number of intervals in a day, e.g. 48 for period 30.
                int signsCount = 1440 / period;
                int doy = dt.DayOfYear;
                double[] cMax = null;
                SunCalculator sc = null;
                double lat = Station.Latitude;
                double lon = Station.Longitude;
                // Built with longitude first and the date's daylight-saving flag; it supplies the
                // SunCalculator clear-sky values used by both modes.
                sc = new SunCalculator(lon, lat, dt.IsDaylightSavingTime());
                var maxPeakDT = DateTime.MinValue;
                // A fixed summer noon is run once through SPA to get a first clear-sky value. The
                // form used throughout is Io·exp(−k/cos θ)·cos θ, with θ the incidence angle and
                // Io and k varying with a day number passed as degrees.
                var testDT2 = new DateTime(2020, 6, 07, 12, 0, 0);
                SPA.Year = testDT2.Year;
                SPA.Month = testDT2.Month;
                SPA.Day = testDT2.Day;
                SPA.Hour = testDT2.Hour;
                SPA.Minute = 0;
                SPA.Second = 0;
                // GetTimeZone gives 3 or 2 depending on daylight saving at that instant.
                SPA.Timezone = GetTimeZone(testDT2);
                SPA.DeltaUt1 = 0;
                SPA.DeltaT = Station.DeltaT;
                SPA.Longitude = lon;
                SPA.Latitude = lat;
                SPA.Elevation = Station.Elevation;
                SPA.Pressure = 1000;
                SPA.Temperature = 8; 
                SPA.Slope = Station.Slope; 
                SPA.AzmRotation = Station.AzmRotation;
                SPA.AtmosRefract = 0.5667;
                SPA.Function = SPACalculator.CalculationMode.SPA_ALL;
                // Any non-zero SPA code becomes the method's result.
                int sres = SPACalculator.SPACalculate(ref SPA);
                if (sres != 0)
                    return sres;
                var incidence = Cos(SPA.Incidence);
                double Io1 = 1140 + (75 * Sin(testDT2.DayOfYear)); // W/m2
                double kk1 = (0.132 + (0.023 * Cos(testDT2.DayOfYear)));
                double C1 = Io1 * Math.Exp(-kk1 / incidence) * incidence;
                // testValue starts at 0, so a positive C1 is kept and maxPeakDT takes the
                // reference date; only that date part is used below.
                if (testValue < C1)
                {
                    testValue = C1;
                    maxPeakDT = testDT2;
                }
                testDT2 = testDT2.AddHours(1);
                // Combine makes two passes, Clouds then WeatherCoeff. Station.CalcMethod is
                // overwritten on each, so after a Combine run it reads WeatherCoeff.
                var isCombine = Station.CalcMethod == eCalcMethod.Combine;
                int count = 1;
                if (isCombine)
                    count = 2;
                for (int combineIdx = 1; combineIdx <= count; combineIdx++)
                {
                    if (isCombine)
                        Station.CalcMethod = combineIdx == 1 ? eCalcMethod.Clouds : eCalcMethod.WeatherCoeff;
                    if (Station.CalcMethod == eCalcMethod.Clouds)
                    {
                        // Sunrise and sunset times for the target date, whose hours bound the
                        // cloud averaging in the read loop.
                        SunTimes.Instance.CalculateSunRiseSetTimes(lat, lon, dt.Date, ref tSunRise, ref tSunSet, ref isM1,
                            ref isM2);
                        // One clear-sky value per interval of the reference day, starting at
                        // midnight and stepping by period. The Io and k terms use the target
                        // date's day-of-year.
                        cMax = new double[signsCount];
                        maxPeakDT = maxPeakDT.Date;
                        for (int i = 0; i < signsCount; i++)
                        {
                            SPA.Year = maxPeakDT.Year;
                            SPA.Month = maxPeakDT.Month;
                            SPA.Day = maxPeakDT.Day;
                            SPA.Hour = maxPeakDT.Hour;
                            SPA.Minute = maxPeakDT.Minute;
                            SPA.Second = 0;
                            SPA.Timezone = GetTimeZone(maxPeakDT);
                            SPA.DeltaUt1 = 0;
                            SPA.DeltaT = Station.DeltaT;
                            SPA.Longitude = lon;
                            SPA.Latitude = lat;
                            SPA.Elevation = Station.Elevation;
                            SPA.Pressure = 1000;
                            SPA.Temperature = 8;
                            SPA.Slope = Station.Slope;
                            SPA.AzmRotation = Station.AzmRotation;
                            SPA.AtmosRefract = 0.5667;
                            SPA.Function = SPACalculator.CalculationMode.SPA_ALL;
                            res = SPACalculator.SPACalculate(ref SPA);
                            // A failure in any interval aborts the whole forecast with the SPA
                            // code.
                            if (res != 0)
                                return res;
                            var incidence1 = Cos(SPA.Incidence);
                            double Io = 1140 + (75 * Sin(doy)); // W/m2
                            double kk = (0.132 + (0.023 * Cos(doy)));
                            testValue = Io * Math.Exp(-kk / incidence1) * incidence1;
                            cMax[i] = testValue;
                            maxPeakDT = maxPeakDT.AddMinutes(period);
                        }
                        // Clear-sky value at 12:00 of the target date, computed with the same
                        // inputs as above.
                        SPA.Year = dt.Year;
                        SPA.Month = dt.Month;
                        SPA.Day = dt.Day;
                        SPA.Hour = 12;
                        SPA.Minute = 0;
                        SPA.Second = 0;
                        SPA.Timezone = GetTimeZone(dt);
                        SPA.DeltaUt1 = 0;
                        SPA.DeltaT = Station.DeltaT;
                        SPA.Longitude = lon;
                        SPA.Latitude = lat;
                        SPA.Elevation = Station.Elevation;
                        SPA.Pressure = 1000;
                        SPA.Temperature = 8;
                        SPA.Slope = Station.Slope;
                        SPA.AzmRotation = Station.AzmRotation;
                        SPA.AtmosRefract = 0.5667;
                        SPA.Function = SPACalculator.CalculationMode.SPA_ALL;
                        res = SPACalculator.SPACalculate(ref SPA);
                        if (res != 0)
                            return res;
                        var incidence2 = Cos(SPA.Incidence);
                        double Io12 = 1140 + (75 * Sin(doy)); // W/m2
                        double kk12 = (0.132 + (0.023 * Cos(doy)));
                        testValue = Io12 * Math.Exp(-kk12 / incidence2) * incidence2;
                    }
                    data = new List<ForecastData>();
                    double maxCoeff = 1;
                    double avgClouds = 0;
                    int cloudCount = 0;
                    // The dr code picks the series: 8605 in Clouds mode, 8609 otherwise. The
                    // Clouds query also joins 8611 as the second value.
                    int metodParam = Station.CalcMethod == eCalcMethod.Clouds ? 8605 : 8609;
                    string grTbl = useFactData ? "d_gr" : "d_gr30";
                    string grVal = useFactData ? "val" : "pr_val";
                    IDataReader rd;
                    if (Station.CalcMethod == eCalcMethod.Clouds)
                    {
                        if (sc != null)
                        {
                            // Scans 240 hourly steps (ten days) from a fixed June date for the
                            // largest SunCalculator clear-sky value. That maximum becomes
                            // testValue, the divisor for every entry's clear-sky ratio.
                            var maxPowerInDate2 = 0d;
                            var testDT3 = new DateTime(2019, 6, 15);
                            for (int i = 0; i < 240; i++)
                            {
                                var val = sc.CalculateMaximumSolarRadiation(testDT3);
                                if (val > maxPowerInDate2)
                                    maxPowerInDate2 = val;
                                testDT3 = testDT3.AddHours(1);
                            }
                            testValue = maxPowerInDate2;
                        }
                        double maxTurbPowerInDate = sc.CalculateMaximumSolarRadiation(dt.Date.AddHours(12));
                        // Scales installed power by the target day's noon value relative to that
                        // maximum, e.g. power 1000, noon 800 and maximum 1000 give 800.
                        cMaxCoeff = Station.InstalledPower * maxTurbPowerInDate / testValue;
                        maxCoeff = 1;
                        // Each row gives the time, the cloud value and the 8611 value at the same
                        // time. Missing values come back as -1 rather than null; a cloud value of
                        // -1 falls in the below-10 band later.
                        rd = dm.Select(string.Format(
                            "select g1.dt, coalesce(g1.{5},-1) as val1, coalesce(g2.{5},-1) as val2 from {4} g1\r\n" +
                            " left join {4} g2 on g2.idfiders = g1.idfiders and g2.dt = g1.dt and g2.dr = 8611\r\n" +
                            " where g1.idfiders = {0} and g1.dt>={1} and g1.dt<{2} and g1.dr={3} order by g1.dt",
                            fidWeather, MainVar.DateToDateTimeFormat(dt.Date.AddHours(timeDx)),
                            MainVar.DateToDateTimeFormat(dt.Date.AddDays(1).AddHours(timeDx)), metodParam, grTbl, grVal));
                    }
                    else
                    {
                        // Day maximum of the 8607 series in the window. No positive value falls
                        // back to 912, making cMaxCoeff equal to installed power; a maximum of 456
                        // halves it.
                        maxCoeff = dm.GetDoubleNE(string.Format("select max({5}) as mval from {4} where idfiders={0} and dt>={1} and dt<{2} and dr={3}",
                            fidWeather, MainVar.DateToDateTimeFormat(dt.Date.AddHours(timeDx)),
                            MainVar.DateToDateTimeFormat(dt.Date.AddDays(1).AddHours(timeDx)), 8607, grTbl, grVal));
                        if (maxCoeff <= 0)
                            maxCoeff = 912;
                        cMaxCoeff = Station.InstalledPower * maxCoeff / 912.0;
                        // Each row's value is divided by that maximum inside the query, formatted
                        // with the invariant culture so the SQL gets a decimal point.
                        rd = dm.Select(string.Format(
                        "select dt,{6}/{4} from {5} where idfiders={0} and dt>={1} and dt<{2} and dr={3} order by dt",
                        fidWeather, MainVar.DateToDateTimeFormat(dt.Date.AddHours(timeDx)),
                        MainVar.DateToDateTimeFormat(dt.Date.AddDays(1).AddHours(timeDx)), metodParam, maxCoeff.ToString(System.Globalization.CultureInfo.InvariantCulture), grTbl, grVal));
                    }
                    var cloudsRd = new List<CloudsData>();
                    // Rows with no time or no first value are skipped; in Clouds mode rows without
                    // the third value are skipped too.
                    while (rd.Read())
                    {
                        if (rd[0] is DBNull)
                            continue;
                        if (rd[1] is DBNull)
                            continue;
                        var dtt = Convert.ToDateTime(rd[0]);
                        var clouds = Convert.ToDouble(rd[1]);
                        // WeatherCoeff rows carry no visibility, so 5 is stored for them.
                        var vis = 5.0;
                        if (Station.CalcMethod == eCalcMethod.Clouds)
                        {
                            if (rd[2] is DBNull)
                                continue;
                            vis = Convert.ToDouble(rd[2]);
                        }
                        if (!useFactData)
                        {
                            // For forecast data at an hourly period, two consecutive rows make one
                            // entry: the next row is consumed and its value averaged with this
                            // one, e.g. 40 and 60 give 50. If the next value is null, or there is
                            // no next row, the current value stands alone.
                            if (period == 60)
                            {
                                if (rd.Read())
                                {
                                    if (!(rd[1] is DBNull))
                                    {
                                        clouds += Convert.ToDouble(rd[1]);
                                        clouds = clouds / 2;
                                    }
                                }
                            }
                        }                        
                        cloudsRd.Add(new CloudsData() { dt = dtt, clouds = clouds, vis = vis });
                        // Fact data finer than an hour, with the default count of 60, is repeated
                        // at each sub-interval. For period 15 a row at 10:00 also yields 10:15,
                        // 10:30 and 10:45 with the same values.
                        if (useFactData)
                            if (period < 60 && maxCountReccord == 60)
                                for (int i = 1; i < 60 / period; i++)
                                {
                                    cloudsRd.Add(new CloudsData() 
                                    { dt=dtt.AddMinutes(i * period), 
                                        clouds = clouds, vis = vis });
                                }
                        if (Station.CalcMethod == eCalcMethod.Clouds)
                        {
                            if (dtt.Hour >= tSunRise.Hour && dtt.Hour <= tSunSet.Hour)
                            {
                                avgClouds += clouds; cloudCount++;
                            }
                            avgClouds /= cloudCount;
                        }
                    }
                    rd.Close();
                    // The list is handed back only when the caller passed a non-null one, so
                    // passing null skips that output.
                    if (cloudsData != null)
                        cloudsData = cloudsRd;
                    // On dates where isSummerToWinter() is true, the first entry at 03:00 (or
                    // 03:30) is unmarked and a later one at the same time gets is25 = 1. The flags
                    // are reset for each pass.
                    bool isS1 = false, isS2 = false;
                    for (int j = 0; j < cloudsRd.Count; j++)
                    {
                        byte is25 = 0;
                        var d1 = cloudsRd[j].dt;
                        if (d1.isSummerToWinter())
                        {
                            if (d1.Hour == 3 && d1.Minute == 0)
                            {
                                if (!isS1)
                                    isS1 = true;
                                else
                                    is25 = 1;
                            }
                            else
                                if (d1.Hour == 3 && d1.Minute == 30)
                            {
                                if (!isS2)
                                    isS2 = true;
                                else
                                    is25 = 1;
                            }
                        }
                        var val = 0.0;
                        double clouds = cloudsRd[j].clouds;
                        double vis = cloudsRd[j].vis;
                        if (Station.CalcMethod == eCalcMethod.Clouds)
                        {
                            SPA.Year = d1.Year;
                            SPA.Month = d1.Month;
                            SPA.Day = d1.Day;
                            SPA.Hour = d1.Hour;
                            SPA.Minute = d1.Minute;
                            SPA.Second = 0;
                            SPA.Timezone = GetTimeZone(d1);
                            SPA.DeltaUt1 = 0;
                            SPA.DeltaT = Station.DeltaT;
                            SPA.Longitude = Station.Longitude;
                            SPA.Latitude = Station.Latitude;
                            SPA.Elevation = Station.Elevation;
                            SPA.Pressure = 1000;
                            SPA.Temperature = 8;
                            SPA.Slope = Station.Slope;
                            SPA.AzmRotation = Station.AzmRotation;
                            SPA.AtmosRefract = 0.5667;
                            SPA.Function = SPACalculator.CalculationMode.SPA_ALL;
                            // As in the reference loop, an SPA failure for any entry ends the
                            // forecast with that code.
                            res = SPACalculator.SPACalculate(ref SPA);
                            if (res != 0)
                                return res;
                            var incidence1 = Cos(SPA.Incidence);
                            Io1 = 1140 + (75 * Sin(doy)); // W/m2
                            kk1 = (0.132 + (0.023 * Cos(doy)));
                            C1 = Io1 * Math.Exp(-kk1 / incidence1) * incidence1;
                            double csVal = sc.CalculateMaximumSolarRadiation(d1);
                            // Ratio of the entry's clear-sky value to the maximum found above,
                            // e.g. 600 against 1000 gives 0.6. Values below 0.001 become 0 and
                            // values above 1 become 1.
                            double csMaxVal = csVal <= 0 ? 0 : csVal / testValue;
                            if (csMaxVal < 0.001)
                                csMaxVal = 0;
                            if (csMaxVal > 1)
                                csMaxVal = 1;
                            double cc1 = (double)csMaxVal;
                            double vis2 = 1;
                            if (vis >= 4 && vis < 5)
                                vis2 = 0.95;
                            else
                            if (vis >= 3 && vis < 4)
                                vis2 = 0.9;
                            else
                            if (vis >= 2 && vis < 3)
                                vis2 = 0.8;
                            else
                            if (vis >= 1 && vis < 2)
                            {
                                vis2 = 0.6;
                                if (j > 10)
                                    vis2 -= (j - 10) * 0.065;
                            }
                            else
                            if (vis < 1 && vis > 0)
                            {
                                vis2 = 0.4;
                                if (j > 10)
                                    vis2 -= (j - 10) * 0.08;
                            }
                            double cc = clouds;
                            double co2 = 0;
                            // Cloud cover is taken as a percentage in bands of ten. Some bands
                            // also depend on the entry's hour or on visibility. A value above 100
                            // matches no band and leaves co2 at 0, so the entry becomes 0.
                            if (cc == 0)
                                co2 = 1;
                            else
                            if (cc < 10)
                                co2 = 0.98;
                            else
                            if (cc < 20)
                                co2 = 0.93;
                            else
                            if (cc < 30)
                                co2 = 0.9;
                            else
                            if (cc < 40)
                                co2 = 0.89;
                            else
                            if (cc < 50)
                                co2 = 0.87;
                            else
                            if (cc < 60)
                                co2 = 0.83;
                            else
                            if (cc < 70)
                                co2 = 0.8;
                            else
                            if (cc < 80)
                                if (d1.Hour == 10 || d1.Hour == 11)
                                    co2 = 0.91;
                                else
                                    co2 = 0.76;
                            else
                            if (cc < 90)
                                if (d1.Hour >= 13)
                                    co2 = 0.615;
                                else if (d1.Hour == 12)
                                    co2 = 0.89;
                                else if (d1.Hour == 11)
                                    co2 = 0.94;
                                else if (d1.Hour == 10)
                                    co2 = 0.9;
                                else if (vis >= 4)
                                    co2 = 0.85;
                                else
                                    co2 = 0.73;
                            else
                            if (cc < 100)
                                co2 = 0.47;
                            else
                            if (cc <= 100)
                                co2 = 0.45;
                            if (co2 < 0)
                                co2 = 0;
                            // The cloud variable now holds band factor times clear-sky ratio, e.g.
                            // cover 25 gives 0.9, and 0.9 × 0.6 = 0.54, capped at 1.
                            clouds = co2 * cc1;
                            if (clouds > 1)
                                clouds = 1;
                            vis2 = 1;
                            // Per-interval value, e.g. cMaxCoeff 800 at period 30 gives 400; then
                            // 400 × 0.54 × 1 × 0.9205 (hour 12) ≈ 198.8.
                            val = cMaxCoeff / (60 / period) * clouds * vis2 * GetCloudsDayCoeff(d1);
                        }
                        else
                        if (Station.CalcMethod == eCalcMethod.WeatherCoeff)
                        {
                            double coeff = 0;
                            // The SPA inputs are reset for each entry, since the same structure is
                            // reused across every call in the method.
                            SPA.Year = d1.Year;
                            SPA.Month = d1.Month;
                            SPA.Day = d1.Day;
                            SPA.Hour = d1.Hour;
                            SPA.Minute = d1.Minute;
                            SPA.Second = 0;
                            SPA.Timezone = GetTimeZone(d1);
                            SPA.DeltaUt1 = 0;
                            SPA.DeltaT = Station.DeltaT;
                            SPA.Longitude = lon;
                            SPA.Latitude = lat;
                            SPA.Elevation = Station.Elevation;
                            SPA.Pressure = 1000;
                            SPA.Temperature = 8;
                            SPA.Slope = Station.Slope;
                            SPA.AzmRotation = Station.AzmRotation;
                            SPA.AtmosRefract = 0.5667;
                            SPA.Function = SPACalculator.CalculationMode.SPA_ALL;
                            res = SPACalculator.SPACalculate(ref SPA);
                            if (res != 0)
                                return res;
                            var incidence1 = Cos(SPA.Incidence);
                            // Io and k use the target date's day-of-year even for entries that the
                            // TimeDx shift moves into the next day.
                            Io1 = 1140 + (75 * Sin(doy)); // W/m2
                            kk1 = (0.132 + (0.023 * Cos(doy)));
                            C1 = Io1 * Math.Exp(-kk1 / incidence1) * incidence1;
                            // The coefficient is the SPA-based value for the tilted panel divided
                            // by SunCalculator's clear-sky value at the same time, capped at 1. It
                            // stays 0 when that value is not positive, which makes the entry 0.
                            double maxR = sc.CalculateMaximumSolarRadiation(d1);
                            if (maxR > 0)
                            {
                                coeff = C1 / maxR;
                                if (coeff > 1)
                                    coeff = 1;
                                // A negative ratio is replaced by the normalised weather value
                                // itself.
                                if (coeff < 0)
                                    coeff = clouds;
                            }
                            // E.g. cMaxCoeff 1000 at period 60, weather value 0.8 and coefficient
                            // 0.7 give 560.
                            val = cMaxCoeff / (60 / period) * clouds * coeff;
                        }
                        // A PowerLimit of 0 or less disables the cap; otherwise it uses the
                        // per-interval limit computed before the passes.
                        if (Station.PowerLimit > 0)
                            if (val > Station.PowerLimit)
                                val = Station.PowerLimit;
                        data.Add(new ForecastData { dt = d1, val = val, is25 = is25 });
                    }
                    // The first pass's list is kept. The second averages entry by entry by
                    // position, not by time, so it needs at least as many entries in the first
                    // pass or it throws.
                    if (isCombine)
                    {
                        if (combineIdx == 1)
                            prevData = data;
                        else
                        {
                            for (int i = 0; i < data.Count; i++)
                            {
                                var gr = data[i];
                                gr.val = (gr.val + prevData[i].val) / 2;
                                // The averaged value is written back as a new entry that keeps the
                                // second pass's time and is25 flag.
                                data[i] = new ForecastData { dt = gr.dt, val = gr.val, is25 = gr.is25 };
                            }
                        }
                    }
                }// compbine for
                // Reached only after every pass completes; 0 means success.
                res = 0;
            }
            catch (Exception e)
            {
                // Returns the whole exception text instead of a code, so callers have to check the
                // result's type.
                return e.ToString();
            }
            return res;
        }

        /// <summary>
        /// Fixed offsets: 3 hours when the date falls in daylight saving under the local system
        /// time zone's rules, otherwise 2.
        /// </summary>
        private double GetTimeZone(DateTime dt)
        {
            if (dt.IsDaylightSavingTime())
                return 3;
            return 2;
        }
        #endregion

    }
    #endregion

}

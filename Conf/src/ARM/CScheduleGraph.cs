/*
 * Draws a poll schedule onto a ZedGraph pane from one database row. The constructor parses the
 * port's period, last connection, time offset and optional time-of-day, weekday and day-of-month
 * limits, then lays out a date axis spanning one or more days. For each day it adds coloured
 * background boxes for request and no-request zones, and it calls SetOprosPoint to draw a red
 * vertical line at each computed poll time. The field IsDayPollible is shared between the day loop
 * and SetOprosPoint, and it gates which days get poll lines when the period is longer than a day.
 * GetLastConnection rounds the reference time from which each day's first poll is counted.
 */
using System;
using System.Linq;
using ZedGraph;
using System.Data;
using System.Drawing;

namespace ARM
{
    class CScheduleGraph
    {
        /// <summary>
        /// The pane is changed in place: the constructor clears its curves and graph objects and
        /// refills them.
        /// </summary>
        GraphPane MainPane;

        string NamePort;
        /// <summary>
        /// Period in minutes; the constructor converts it to hours as tPeriod.
        /// </summary>
        int InPeriod;
        DateTime LastConnection;
        /// <summary>
        /// Offset in seconds; it is converted to hours (tShift) and added to each day's first poll
        /// hour.
        /// </summary>
        int TimeShift;

        /// <summary>
        /// These default to true, so a row with empty flag columns is drawn as polling all day,
        /// every day.
        /// </summary>
        bool AllTime = true;
        bool AllWeek = true;
        bool AllMonth = true;

        //начало и окончание интенсивного опроса
        double DayTimeB = 0;
        /// <summary>
        /// Hours are stored as fractions, so 08:30 becomes 8.5. The defaults cover the whole day.
        /// </summary>
        double DayTimeE = 24;

        public CScheduleGraph(GraphPane inMainPane, DataRow inRow, bool inIsShortMode)
        {
            IsShortMode = inIsShortMode;
            LocalFontSize = (IsShortMode ? 60 : 30);
            MainPane = inMainPane;

            // Any parse failure returns before the pane is touched, so the pane keeps whatever it
            // showed before.
            try
            {
                NamePort = inRow["nameports"].ToString();
                InPeriod = int.Parse(inRow["period"].ToString());
                LastConnection = DateTime.Parse(inRow["lastconn"].ToString());
                TimeShift = int.Parse(inRow["timeoffset"].ToString());

                // The time window is read only when the flag column is non-empty; otherwise the
                // defaults stay.
                if (inRow["alltime"].ToString().Length > 0)
                {
                    AllTime = int.Parse(inRow["alltime"].ToString()) != 0;
                    DayTimeB = DateTime.Parse(inRow["daytimeb"].ToString()).Hour + DateTime.Parse(inRow["daytimeb"].ToString()).Minute / 60.0;
                    DayTimeE = DateTime.Parse(inRow["daytimee"].ToString()).Hour + DateTime.Parse(inRow["daytimee"].ToString()).Minute / 60.0;
                }

                if (inRow["allweek"].ToString().Length > 0)
                {
                    AllWeek = (int.Parse(inRow["allweek"].ToString()) != 0);
                    // An empty DayOfWeek gives mask 0, so with AllWeek false no weekday is
                    // selected.
                    SpcDayOfWeek = ((inRow["DayOfWeek"].ToString() != "") ? byte.Parse(inRow["DayOfWeek"].ToString()) : (byte)0);
                }

                if (inRow["allmonth"].ToString().Length > 0)
                {
                    AllMonth = (int.Parse(inRow["allmonth"].ToString()) != 0);
                    SpcDayOfMonth = ((inRow["DayOfMonth"].ToString() != "") ? int.Parse(inRow["DayOfMonth"].ToString()) : 0);
                }
            }
            catch (Exception) { return; }

            // Настройки графика
            MainPane.Title.FontSpec.Size = LocalFontSize;
            MainPane.Title.FontSpec.Family = "Times New Roman";
            MainPane.Title.Text = (IsShortMode ? NamePort : ARM.Properties.CommonResource.cScheduleGraphDay);
            MainPane.Legend.FontSpec.Size = LocalFontSize - 5;
            MainPane.Legend.FontSpec.Family = "Times New Roman";

            // Clearing first keeps repeated construction on the same pane from stacking old boxes
            // and lines.
            MainPane.CurveList.Clear();
            MainPane.GraphObjList.Clear();

            int NumDays = 0;
            // For example, period 90 gives 1.5 hours, and timeoffset 1800 gives 0.5 hours.
            double tPeriod = InPeriod / 60.0;
            double tShift = TimeShift / 3600.0;

            // dTime is the first axis day: today if the next expected poll falls before today's
            // midnight, otherwise the date of the last connection. dTimeR is the reference that
            // polls are counted from; it is reset to today's midnight when the next poll's date
            // lies before today.
            DateTime dTime = (LastConnection.AddHours(tPeriod) < DateTime.Today ? DateTime.Today : LastConnection.Date);
            DateTime dTimeR = (LastConnection.AddHours(tPeriod).Date < DateTime.Today ? DateTime.Today : LastConnection);

            if (!IsShortMode)
            {
                // These zero-valued bars only create legend entries for the two zone colours,
                // because the boxes drawn later have no legend.
                MainPane.AddBar(ARM.Properties.CommonResource.cNoRequestZone, new double[] { 0 }, null, NoReqZoneColor).Bar.Fill = new Fill(NoReqZoneColor);
                MainPane.AddBar(ARM.Properties.CommonResource.cRequestZone, new double[] { 0 }, null, ReqZoneColor).Bar.Fill = new Fill(ReqZoneColor);
            }
            // This line sits at x=0, far left of the date axis, so it only supplies the legend
            // entry for poll marks.
            MainPane.AddCurve(!IsShortMode ? ARM.Properties.CommonResource.cRequests : "", new double[] { 0, 0 }, new double[] { -1, 1 }, Color.Red, SymbolType.None).Line.Width = OprosLineWidth;

            // The blocks below run in order and later ones override earlier ones, so a
            // day-of-month limit (31 days) wins over a weekday limit (8 days).
            if (AllWeek && AllMonth)
            {
                NumDays = (tPeriod > 12 ? 2 : 1);
                MainPane.XAxis.Scale.MajorUnit = DateUnit.Hour;
                MainPane.XAxis.Title.Text = (IsShortMode ? "" : ARM.Properties.CommonResource.cTimeH);
            }

            if (!AllWeek)
            {
                NumDays = 8;
                MainPane.XAxis.Scale.MajorUnit = DateUnit.Day;
                MainPane.XAxis.Title.Text = (IsShortMode ? "" : ARM.Properties.CommonResource.cDate);
            }


            if (!AllMonth)
            {
                NumDays = 31;
                MainPane.XAxis.Scale.MajorUnit = DateUnit.Day;
                MainPane.XAxis.Title.Text = (IsShortMode ? "" : ARM.Properties.CommonResource.cDate);
            }

            if (tPeriod != 0 && tPeriod > 24)
            {
                // For example, tPeriod 36 gives ceil(1.5)+1 = 3 days, unless a limit above already
                // asked for more.
                NumDays = Math.Max((int)(Math.Ceiling(tPeriod / 24)) + 1, NumDays);
                MainPane.XAxis.Scale.MajorUnit = DateUnit.Day;
                MainPane.XAxis.Title.Text = (IsShortMode ? "" : ARM.Properties.CommonResource.cDate);
            }

            MainPane.YAxis.IsVisible = true;
            MainPane.XAxis.IsVisible = true;

            MainPane.XAxis.Scale.MinorUnit = DateUnit.Hour;
            MainPane.XAxis.Type = AxisType.Date;
            MainPane.XAxis.Scale.Min = new XDate(dTime);
            // The axis spans NumDays whole days, starting at midnight of dTime.
            MainPane.XAxis.Scale.Max = AddHoursToXDate(dTime, (NumDays) * 24);

            double tBdTime = (!AllTime ? DayTimeB : 0);
            double tEdTime = (!AllTime ? DayTimeE : 24);
            // Reset before the loop; it changes per day only when the period is longer than 24
            // hours.
            IsDayPollible = true;

            while (NumDays-- > 0)
            {
                double tFD = 0;
                double tLC = 0;

                bool isTrueDay = true;

                // Monday is bit 0 and Sunday is bit 6, so mask 0x05 selects Monday and Wednesday.
                if (!AllWeek)
                    isTrueDay = (((byte)Math.Pow(2.0, DayOfWeekToInt(dTime.DayOfWeek))) & SpcDayOfWeek) > 0;

                // Day n of the month uses bit n-1, so day 3 tests value 4.
                if (!AllMonth)
                    isTrueDay &= (((int)Math.Pow(2.0, dTime.Day - 1)) & SpcDayOfMonth) > 0;

                // Days before today are never drawn as polling days.
                isTrueDay &= (dTime >= DateTime.Today);


                if (tPeriod > 24)
                {
                    // With periods longer than a day, a day gets poll lines only if it is the
                    // first axis day or the day on which dTimeR plus one period falls. The loops
                    // below advance dTimeR as they draw.
                    IsDayPollible = ((dTimeR.AddHours(tPeriod).Date == dTime.Date) || (MainPane.XAxis.Scale.Min == AddHoursToXDate(dTime, 0)));
                }

                if (isTrueDay)
                {
                    // (int)tPeriod*60 truncates the hours before converting to minutes, so a
                    // 90-minute period passes 60 and a 30-minute period passes 0.
                    // GetLastConnection then returns either the date alone or dTimeR unchanged.
                    DateTime tFullDate = GetLastConnection(dTimeR, (int)tPeriod * 60);

                    // tLC is the reference's time of day in hours, or 0 when the reference is not
                    // after this day's midnight. For example, 14:30:00 gives 14.5.
                    tLC = ((tFullDate > dTime.Date) ? tFullDate.Hour + tFullDate.Minute / 60.0 + tFullDate.Second / 3600.0 : 0);
                    tFD = tLC + tShift;

                    if (AllTime)
                    {
                        // Polls are marked only when the offset is smaller than the period; a zero
                        // period draws none.
                        if (tPeriod != 0 && tShift < tPeriod)
                        {
                            while (tFD < tEdTime)
                            {
                                SetOprosPoint(AddHoursToXDate(dTime, tFD));
                                // Storing the latest drawn poll lets the next day's check and
                                // first poll continue from it.
                                if (IsDayPollible)
                                    dTimeR = dTime.AddHours(tFD);
                                tFD += tPeriod;
                            }
                        }
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, 0), AddHoursToXDate(dTime, 24), ReqZoneColor));
                    }
                    else if (tBdTime <= tEdTime)
                    {
                        if (tPeriod != 0)
                        {
                            if (tShift < tPeriod)
                            {
                                while (tFD < tEdTime)
                                {
                                    if (tFD >= tBdTime && tFD <= tEdTime)
                                    {
                                        SetOprosPoint(AddHoursToXDate(dTime, tFD));
                                        if (IsDayPollible)
                                            dTimeR = dTime.AddHours(tFD);
                                    }
                                    tFD += tPeriod;
                                }
                            }
                        }
                        // Three boxes split the day: no-request before the window, request inside
                        // it, and no-request after it.
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, 0), AddHoursToXDate(dTime, tBdTime), NoReqZoneColor));
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, tBdTime), AddHoursToXDate(dTime, tEdTime), ReqZoneColor));
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, tEdTime), AddHoursToXDate(dTime, 24), NoReqZoneColor));
                    }
                    else
                    {
                        if (tPeriod != 0)
                        {
                            if (tShift < tPeriod)
                            {
                                // The window wraps past midnight (for example 22 to 6). The loop
                                // runs past 24, and % 24 folds later polls back onto this day, so
                                // tFD 26 is drawn at hour 2.
                                while (tFD < tEdTime + 24)
                                {
                                    if ((tFD <= tEdTime) || (tFD >= tBdTime))
                                    {
                                        SetOprosPoint(AddHoursToXDate(dTime, (tFD) % 24));
                                        if (IsDayPollible)
                                            dTimeR = dTime.AddHours(tFD);
                                    }
                                    tFD += tPeriod;
                                }
                            }
                        }
                        // Here the request zones are the two ends of the day, with the no-request
                        // zone between them.
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, 0), AddHoursToXDate(dTime, tEdTime), ReqZoneColor));
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, tEdTime), AddHoursToXDate(dTime, tBdTime), NoReqZoneColor));
                        MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, tBdTime), AddHoursToXDate(dTime, 24), ReqZoneColor));
                    }
                }
                else
                    MainPane.GraphObjList.Add(NewBox(AddHoursToXDate(dTime, 0), AddHoursToXDate(dTime, 24), NoReqZoneColor));

                dTime = dTime.AddDays(1);

            }


            // The Y axis is hidden; boxes and poll lines use its scale values only to place
            // themselves vertically.
            MainPane.YAxis.Type = AxisType.Text;
            MainPane.YAxis.IsVisible = false;

            MainPane.XAxis.Scale.FontSpec.Size = LocalFontSize - 4;
            MainPane.XAxis.Scale.FontSpec.Family = "Times New Roman";
            MainPane.XAxis.Title.FontSpec.Size = LocalFontSize - 2;
            MainPane.BarSettings.Base = BarBase.Y;
            MainPane.BarSettings.Type = BarType.SortedOverlay;
            // Gradient from white to light yellow at 90 degrees.
            MainPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 166), 90);
            MainPane.Fill = new Fill(Color.FromArgb(250, 250, 255));
        }

        private static double AddHoursToXDate(DateTime inBaseDate, double inAddHours)
        {
            // The XDate is converted to the double that ZedGraph uses for date-axis coordinates.
            return new XDate(inBaseDate.AddHours(inAddHours));
        }

        /// <summary>
        /// Builds a box from inForm to inTo on the date axis at Y=2 with height 1, in axis-scale
        /// units. Left/top alignment makes (inForm, 2) its top-left corner. It is drawn behind the
        /// grid.
        /// </summary>
        private static BoxObj NewBox(double inForm, double inTo, Color inColor)
        {
            double tLen = inTo - inForm;
            BoxObj tBoxObj = new BoxObj(inForm, 2, tLen, 1, Color.Black, inColor);
            tBoxObj.Location.CoordinateFrame = CoordType.AxisXYScale;
            tBoxObj.Location.AlignH = AlignH.Left;
            tBoxObj.Location.AlignV = AlignV.Top;
            tBoxObj.ZOrder = ZOrder.F_BehindGrid;
            return tBoxObj;
        }

        const int OprosLineWidth = 2;

        /// <summary>
        /// Maps each day to its bit position, Monday first. The value -1 is returned only for
        /// values outside the seven days.
        /// </summary>
        private static int DayOfWeekToInt(DayOfWeek inDay)
        {
            switch (inDay)
            {
                case DayOfWeek.Monday:      return 0;
                case DayOfWeek.Tuesday:     return 1;
                case DayOfWeek.Wednesday:   return 2;
                case DayOfWeek.Thursday:    return 3;
                case DayOfWeek.Friday:      return 4;
                case DayOfWeek.Saturday:    return 5;
                case DayOfWeek.Sunday:      return 6;
            }
            return -1;
        }

        readonly bool IsShortMode;

        readonly int LocalFontSize;
        readonly Color NoReqZoneColor = Color.LightGray;
        readonly Color ReqZoneColor = Color.Lime;

        bool IsDayPollible = true;

        byte SpcDayOfWeek = 0x00;
        int SpcDayOfMonth = 0;

        /// <summary>
        /// Adds a red vertical line at the given XDate position, from Y=-1 to 0.5, with an empty
        /// label so it has no legend entry. Nothing is drawn when the current day is not pollible.
        /// </summary>
        private void SetOprosPoint(double inTimeOffset)
        {
            if (IsDayPollible)
            {
                double y = inTimeOffset;
                MainPane.AddCurve("", new double[] { y, y }, new double[] { -1, 0.5 }, Color.Red, SymbolType.None).Line.Width = OprosLineWidth;
            }
        }

        /// <summary>
        /// Rounds a time down to the start of its slot. For periods of 1 to 59 minutes, minutes are
        /// floored to a multiple of the period and seconds and milliseconds are cleared, so
        /// 10:47:33 with period 15 gives 10:45:00. Any other nonzero period keeps only the date,
        /// and 0 returns the time unchanged.
        /// </summary>
        public static DateTime GetLastConnection(Object date, int period)
        {
            DateTime result = new DateTime(0);

            // An input whose text is empty leaves the result at DateTime(0).
            if (date.ToString() != "")
                result = (DateTime)date;

            if (period < 60 && period > 0)
            {
                int tmp = result.Minute / period;
                result = result.AddMinutes(-result.Minute + tmp * period);
                result = result.AddSeconds(-result.Second);
                result = result.AddMilliseconds(-result.Millisecond);
            }
            else if (period != 0)
            {
                result = result.Date;
            }

            return result;
        }
    }
}

/*
 * Turns data rows into one chart series per zone. The constructor takes the name, limit and zone
 * id from a row and starts the curve at the origin. OnNewItem then appends running totals by day.
 * MainLine and LimitLine wrap the points and the limit as new ZedGraph objects tagged with the
 * zone id.
 */
using System;
using ZedGraph;

namespace ARM
{
    class Pm2ChartData
    {
        /// <summary>
        /// Shared by all instances and seeded from clock ticks; each colour channel is drawn from 0
        /// to 254.
        /// </summary>
        static Random random = new Random(((int)DateTime.Now.Ticks));
        public double Sum = 0;
        public double Limit = 0;
        public int Zone = 0;
        public string Name;
        public System.Drawing.Color Color;
        public PointPairList Points = new PointPairList();
        public GraphObj LimitLine 
        {
            get
            {
                // Horizontal dashed line at height Limit from x 0 to x 31; a new object is built
                // on every get.
                var res =  new LineObj(Color, 0 , Limit , 31, Limit)
                {
                    Line = {Style = System.Drawing.Drawing2D.DashStyle.Custom, DashOff = 15f, DashOn = 15f },
                    Tag = this.Zone
                };
                return res; 
            }
           
        }
        public CurveItem MainLine
        {
            get
            {
                return new LineItem(Name, Points, Color, SymbolType.None)
                {
                    Tag=this.Zone
                };
            }
        }
        public Pm2ChartData(System.Data.DataRow row)
        {
            this.Name = row["nameobj"] + " " + row["namezone"];
            this.Limit = System.Convert.ToDouble(row["val"]);
            this.Zone = System.Convert.ToInt32(row["idzone"]);
            this.Color = System.Drawing.Color.FromArgb(random.Next(0, 255), random.Next(0, 255), random.Next(0, 255));
            // The starting point at the origin makes the curve begin at zero before any item
            // arrives.
            this.Points.Add(new PointPair(0, 0) { Tag = Zone });
        }
        /// <summary>
        /// Добавлят запись из PM_TRAFFIC_STATISTICS_SUM в график 
        /// </summary>
        public void OnNewItem(System.Data.DataRow row)
        {
            double v = System.Convert.ToDouble(row["real_val"]);
            // Sum is never reset, so each y is cumulative: real_val values of 2 then 3 give points
            // at 2 and 5.
            Sum += v;
            var pt = new PointPair( System.Convert.ToInt32( row["day_val"]), Sum);
            this.Points.Add(pt);
        }
    }
}

using System;
using System.Windows.Forms;

namespace ARM
{
    public partial class MainW : Form
    {
        /// <summary>
        /// Val is nullable, so an entry with no value stays distinct from one holding zero.
        /// </summary>
        private class Hour
        {
            public DateTime Dt { get; set; }
            public bool H25 { get; set; }
            public double? Val { get; set; }

            public Hour(DateTime dt, bool h25, double? val)
            {
                Dt = dt;
                H25 = h25;
                Val = val;
            }
        }

        /// <summary>
        /// Same fields as Hour; being a separate type keeps the two from being mixed.
        /// </summary>
        private class HalfHour
        {
            public DateTime Dt { get; set; }
            public bool H25 { get; set; }
            public double? Val { get; set; }

            public HalfHour(DateTime dt, bool h25, double? val)
            {
                Dt = dt;
                H25 = h25;
                Val = val;
            }
        }
    }
}

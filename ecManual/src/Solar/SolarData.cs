using System;

namespace Solar
{
    /// <summary>
    /// One forecast value at time dt, with the GHI flag below.
    /// </summary>
    public struct ForecastData
    {
        public DateTime dt;
        public double val;
        public byte is25;    // Whether or not Global Horizontal Irradiation (GHI) >25W/m2 at a time
    }

    public struct CloudsData
    {
        public DateTime dt;
        public double clouds;
        public double vis;
    }
}

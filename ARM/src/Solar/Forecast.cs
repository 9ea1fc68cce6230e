/*
 * Value structs pairing a timestamp with a forecast value, or with cloud and visibility figures.
 */
using System;

namespace Solar
{
    public struct ForecastData
    {
        public DateTime dt;
        public double val;
        public byte is25;
    }

    public struct CloudsData
    {
        public DateTime dt;
        public double clouds;
        public double vis;
    }
}

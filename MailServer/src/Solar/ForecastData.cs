/*
 * A forecast value stamped with a time, plus a byte flag named is25.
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
}

/*
 * Cloud cover and visibility values stamped with a time.
 */
using System;

namespace Solar
{
    public struct CloudsData
    {
        public DateTime dt;
        public double clouds;
        public double vis;
    }
}

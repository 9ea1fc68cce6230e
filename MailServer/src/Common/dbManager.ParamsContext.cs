using System;

namespace Common
{
    partial class dbManager
    {
        /// <summary>
        /// State handed through the company parameter queries: the date the values are dated to.
        /// </summary>
        public struct ParamsContext
        {
            public DateTime date;
        }
    }
}

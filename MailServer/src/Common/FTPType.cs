/*
 * Marked as flags, but Unix has the value 0 and Windows has 1.
 */
using System;

namespace Common
{
    [Flags]
   public enum FTPType
    {
        Unix,
        Windows
    }
}

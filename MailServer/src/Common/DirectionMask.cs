/*
 * Holds four integer masks, one per direction field (A+, A-, R+, R-). NoMask has every field at 0.
 */
#region using
#endregion

namespace Common
{
    public struct DirectionMask
    {
        public int DrAPlus;
        public int DrAMinus;
        public int DrRPlus;
        public int DrRMinus;
        public static readonly DirectionMask NoMask;
    }

}

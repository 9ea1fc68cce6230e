/*
 * Sign choices for four quadrants, one integer each.
 */
namespace Common
{
    public struct QuadrantMask
    {
        //choice of: 1-> (+); 4-> (-); 0-> not define
        public int ROne;
        public int RTwo;
        public int RThree;
        public int RFour;
        /// <summary>
        /// This field has no initializer, so all four of its fields are zero.
        /// </summary>
        public static readonly QuadrantMask NoMask;
    }
}

/*
 * How a point is run: unknown 0, automatic, manual, remote, reserv.
 */
namespace ARM
{
  public enum PointRunType
    {
        Unknown         = 0,
        Automatic       = 1,
        Manual          = 2,
        Remote          = 3,
        Reserv          = 4,
    }
}

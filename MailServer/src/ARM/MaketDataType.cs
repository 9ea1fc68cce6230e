/*
 * Granularity of data: hours, half hours, metrages, month, period, or None (5).
 */
namespace ARM
{
    public enum MaketDataType
    {
        Hours=0,
        HalfHours=1,
        Metrages=2,
        Month=3,
        Period=4,
        None=5,
    }
}

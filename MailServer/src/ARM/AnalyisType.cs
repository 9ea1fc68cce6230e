/*
 * Distinguishes an analysis view (0) from a details view (1).
 */
namespace ARM
{
    public enum AnalyisType
    {
        Analysis = 0,
        Details = 1,
    }
}

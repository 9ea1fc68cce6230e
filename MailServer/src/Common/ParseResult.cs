/*
 * Codes for parse checks, from FormatNotFull (0) to BillId (8).
 */
namespace Common
{
    public enum ParseResult
    {
        FormatNotFull,
        EmptyRow,
        ColumnsCount,
        Date,
        Time,
        Sum,
        Purpose,
        CompanyId,
        BillId,
        
    }
}

/*
 * Short-sized payment status codes, with OK as zero and the default.
 */
namespace Common
{
    public enum PaymentStatus : short
    {
        OK,
        NotSaved,
        EmptyBill,
        Duplicate
    }
}

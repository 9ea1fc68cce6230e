/*
 * Short-sized payment kind with one member, Payment, equal to 1.
 */
namespace Common
{
    public enum PaymentType : short
    {
        Payment = 1
    }
}

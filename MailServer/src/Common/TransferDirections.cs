/*
 * Direction codes, where sending is -1 and receiving is 1; Output and Input are aliases of these.
 */
namespace Common
{
    public enum TransferDirections
    {
        SENDING = -1,
        RECEIVING = 1,
        Output = SENDING,
        Input = RECEIVING
    }
}

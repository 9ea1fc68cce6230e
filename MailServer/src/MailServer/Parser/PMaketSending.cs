using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Parser of the Maket_Sending format; without its own parsing it keeps the task's settings and holds the data cloned into it.
    /// </summary>
    internal class PMaketSending : IPMaket
    {
        public PMaketSending()
        {
            maket = MaketTypes.Maket_Sending;
        }

        public PMaketSending(MailTaskRecord task) : this()
        {
            mCodeCompany = task.ObjectId;
            DrMask = task.DrMask;
            IsForecast = task.IsForecast;
        }
    }
}

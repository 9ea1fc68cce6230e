using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Parser of the Maket_ObvoFen format; without its own parsing it keeps the task's settings and holds the data cloned into it.
    /// </summary>
    internal class PMaketObvoFen : IPMaket
    {
        public PMaketObvoFen()
        {
            maket = MaketTypes.Maket_ObvoFen;
        }

        public PMaketObvoFen(MailTaskRecord task) : this()
        {
            mCodeCompany = task.ObjectId;
            DrMask = task.DrMask;
            IsForecast = task.IsForecast;
        }
    }
}

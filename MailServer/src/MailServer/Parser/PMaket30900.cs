using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Parser of the Maket_30900 format; without its own parsing it keeps the task's settings and holds the data cloned into it.
    /// </summary>
    internal class PMaket30900 : IPMaket
    {
        public PMaket30900()
        {
            maket = MaketTypes.Maket_30900;
        }

        public PMaket30900(MailTaskRecord task) : this()
        {
            mCodeCompany = task.ObjectId;
            DrMask = task.DrMask;
            IsForecast = task.IsForecast;
        }
    }
}

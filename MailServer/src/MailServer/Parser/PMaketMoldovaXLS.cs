using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Parser of the Maket_MoldovaXLS format; without its own parsing it keeps the task's settings and holds the data cloned into it.
    /// </summary>
    internal class PMaketMoldovaXLS : IPMaket
    {
        public PMaketMoldovaXLS()
        {
            maket = MaketTypes.Maket_MoldovaXLS;
        }

        public PMaketMoldovaXLS(MailTaskRecord task) : this()
        {
            mCodeCompany = task.ObjectId;
            DrMask = task.DrMask;
            IsForecast = task.IsForecast;
        }
    }
}

using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Parser of the Maket_EastEnergy format; without its own parsing it keeps the task's settings and holds the data cloned into it.
    /// </summary>
    internal class PMaketEastEnergy : IPMaket
    {
        public PMaketEastEnergy()
        {
            maket = MaketTypes.Maket_EastEnergy;
        }
    }
}

using System.Collections.Generic;
using Common;

namespace MailServer.Parser
{
    /// <summary>
    /// Maket types whose values may be written to calculated points (the modelling exchange files).
    /// </summary>
    internal static class MaketsCanReceiveToCalcData
    {
        private static readonly HashSet<MaketTypes> makets = new HashSet<MaketTypes> { MaketTypes.Maket_MoldovaXLS, MaketTypes.Maket_MoldovaRB, MaketTypes.Maket_DATAHUB_XLS };

        public static bool Contains(MaketTypes maket) => makets.Contains(maket);
    }
}

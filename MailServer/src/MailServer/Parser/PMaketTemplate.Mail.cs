using System.Collections.Generic;
using System.Linq;

namespace MailServer.Parser
{
    internal partial class PMaketTemplate
    {
        /// <summary>
        /// Directions the task sends (the non-zero codes of its direction mask).
        /// </summary>
        private List<int> GetSubOrders()
        {
            return new[] { DrMask.DrAPlus, DrMask.DrAMinus, DrMask.DrRPlus, DrMask.DrRMinus }.Where(d => d > 0).ToList();
        }
    }
}

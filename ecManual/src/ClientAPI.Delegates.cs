/*
 * Declares a callback type, inside the partial ClientAPI class, that reports an identifier
 * assigned for a mass task.
 */
namespace ARM
{
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using ComponentFactory.Krypton.Navigator;
    using ComponentFactory.Krypton.Toolkit;
    using ElgamaDC;
    using System.Security;

    public partial class ClientAPI
    {
        /// <summary>
        /// Carries the task plus two integers, dcuId and idOnDcu, to whatever handler is attached.
        /// </summary>
        public delegate void UpdateIdFuncDelegate(cMassTask task, int dcuId, int idOnDcu);
    }
}

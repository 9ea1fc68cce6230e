/*
 * Declares the private TabType enum, which numbers the data tab kinds and uses None = -1 for no
 * tab.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System.Linq.Expressions;

namespace ARM
{
    public partial class DataAnalysis : Form
    {
        static bool useDBManager = true;

        enum TabType
        {
            None = -1,
            Gr = 0,
            Gr30 = 1,
            Autoread = 2,
            Event = 3,
            LastAutoread = 4
        }
    }
}

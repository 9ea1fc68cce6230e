/*
 * Ranks script results from Low to High, with None below at -1.
 */
using System.Windows.Forms;

namespace ARM.Common
{
    public enum ScriptResultPriority
    {
        None = -1, Low = 0, Middle = 1, High = 2
    }
}

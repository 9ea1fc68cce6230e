/*
 * Maps a ScriptResultPriority to its localized label from CommonResource, and any value other than
 * High, Middle or Low yields an empty string instead of throwing.
 */
using ARM.Properties;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ARM.Common
{
    public class PriorityName
    {
        public static string Get(ScriptResultPriority pr)
        {
            switch (pr)
            {
                case ScriptResultPriority.High: return CommonResource.cScriptErrorPriorityHigh;
                case ScriptResultPriority.Middle: return CommonResource.cScriptErrorPriorityMiddle;
                case ScriptResultPriority.Low: return CommonResource.cScriptErrorPriorityLow;
                default: return string.Empty;
            }
        }
    }
}

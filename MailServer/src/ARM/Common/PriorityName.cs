/*
 * Maps a ScriptResultPriority value to its display text from CommonResource. Any value other than
 * High, Middle or Low falls through the switch and yields an empty string.
 */
using ARM.Properties;

namespace ARM.Common
{
    public  class PriorityName 
    {
        public static string Get(ScriptResultPriority pr)
        {
            string ret = string.Empty;
            switch (pr)
            {
                case ScriptResultPriority.High:
                    ret = CommonResource.cScriptErrorPriorityHigh; 
                    break;

                case ScriptResultPriority.Middle:
                    ret = CommonResource.cScriptErrorPriorityMiddle;
                    break;

                case ScriptResultPriority.Low:
                    ret = CommonResource.cScriptErrorPriorityLow;
                    break;

            }
            return ret;
        }
    }
}

/*
 * Colors shared by MailerState and ReqState: coral for not running or not responding, lime green
 * for automatic work, yellow for stopped.
 */
using System.Drawing;

namespace Common
{
    public static class StateColor
    {
        public static readonly Color ColorNotRun = Color.Coral;
        public static readonly Color ColorAuto = Color.LimeGreen;
        public static readonly Color ColorStop = Color.Yellow;
    }
}

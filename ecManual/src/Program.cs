/*
 * Starts the manual application by setting its identity and config file name, reloading config,
 * creating a log under the startup folder, recording the version, and then running the main window
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace ARM
{
    static class Program
    {
        public static MainW mainW;
        public static ecLogger Logger;
        private static void RealMain()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainVar.CurrentAppName = AppList.MANUAL;
            MainVar.cConfFileName = "\\ecManual.cfg";
            ARM.Config.Reload();
            MsgType mt = MsgType.MSG;
            // Either detail logging or debug raises the log level from MSG to TRACE.
            if ((ARM.Config.Instance.UseLogDetail) || (ARM.Config.Instance.UseDebug))
                mt = MsgType.TRACE;
            Logger = new ecLogger(Application.StartupPath + @"\" + "log", "ecManual.log", mt, IntPtr.Zero, null);
            Logger.ToLog(ARM.Properties.CommonResource.logRunProgramVersion + " " + Application.ProductVersion, MsgType.MSG);

            mainW = new MainW();
            Application.Run(mainW);
        }

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            RealMain();
        }
    }
}

/*
 * Starts the configuration GUI. RealMain records the app and config file names in MainVar, hooks
 * ZedGraph assembly loading, then builds a logger whose level follows the Config settings and
 * shares it through MainVar. Only after that does it create the main form, keep its window handle
 * and run the message loop.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ARM.Properties;
using Common;

namespace ARM
{
    static class Program
    {
        public static dbManager dbManager;
        public static IntPtr GUIMainWnd;
        public static ConfMain form;
        public static bool Aborting = false;
        public static bool IsPressedBt_StartAuto = false;
		public static ecLogger Logger;

        static void RealMain()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainVar.CurrentAppName = AppList.CONF;
            // File Config Name
            MainVar.cConfFileName = "Conf.cfg";

            AppDomainSetup aDomain = new AppDomainSetup();
            aDomain.PrivateBinPath = "ESignLib";

            // The handler is registered before the form is built, so any later load request for
            // ZedGraph goes through it.
            NewDllInitialize();

            MsgType vType = MsgType.MSG;
            // Either detailed logging or debug mode raises the level to TRACE; otherwise only MSG
            // entries are logged.
            if (Config.Instance.UseLogDetail || Config.Instance.UseDebug)
            {
                vType = MsgType.TRACE;
            }

			Logger = new ecLogger(Application.StartupPath + Path.DirectorySeparatorChar + "log", "Conf.log", vType, IntPtr.Zero, null);
			MainVar.Logger = Logger;
			
			Logger.ToLog(CommonResource.logRunProgramVersion + " " + Application.ProductVersion, MsgType.MSG);

            form = new ConfMain();
            // Reading Handle creates the window handle before Application.Run starts.
            GUIMainWnd = form.Handle;

            Application.Run(form);
        }

        public static void NewDllInitialize()
        {
            AppDomain aDomain = AppDomain.CurrentDomain;
            string vCurDir = Assembly.GetExecutingAssembly().Location;
            string assemblyDir = Path.GetDirectoryName(vCurDir);
            string fileName = "";
            // Names starting with "ZedGraph," (any case) load ZedGraph_5.1.5.dll from the
            // executable's folder if it exists, else ZedGraph.dll; any other name returns null and
            // resolution continues as normal.
            aDomain.AssemblyResolve += (sender, arg) =>
            {
                if (arg.Name.StartsWith("ZedGraph,", StringComparison.OrdinalIgnoreCase))
                {

                    fileName = assemblyDir + Path.DirectorySeparatorChar + "ZedGraph_5.1.5.dll";
                    if (File.Exists(fileName))
                    {
                        return Assembly.LoadFile(fileName);
                    }
                    else
                    {
                        return Assembly.LoadFile(assemblyDir + Path.DirectorySeparatorChar + "ZedGraph.dll");
                    }
                }
                return null;
            };
        }


        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            RealMain();
        }
    }
}

using System;
using System.Threading;
using Common;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace ARM
{
	static class Program
	{
		public static dbManager dbManager;
		public static MainW form;
		/// <summary>   Хэндл окна основной формы АРМ. </summary>
		public static IntPtr GUIMainWnd;
		/// <summary>   Logger. </summary>
		public static ecLogger Logger;


		// here's the threadexception event handler
		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			// Logger is still null if an error occurs before it is created; the empty catch keeps
			// a failure while logging from raising a new exception inside the handler.
			try {
				if (e != null && e.Exception != null) {
					Logger.ToLog("Thread exception: " + e.Exception.ToString(), MsgType.ERROR);
				}
			}
			catch {
				//do nothing here because we are trying to avoid problems
			}
		}

		//here's the exception event handler
		static void ExceptionHandler(object sender, UnhandledExceptionEventArgs e)
		{
			try {
				if (e != null && e.ExceptionObject != null) {
					Exception ex = (Exception)e.ExceptionObject;
					Logger.ToLog("Unhandled exception: " + ex.ToString(), MsgType.ERROR);
				}
			}
			catch {
				//do nothing here because we are trying to avoid problems
			}
		}

		/// <summary>
		/// Главная функция.
		/// </summary>
		static void RealMain()
		{
			Application.ThreadException += new
				System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new
			UnhandledExceptionEventHandler(ExceptionHandler);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			MainVar.CurrentAppName = AppList.ARM;
			//Определение имени файла конфигурации программы.
			MainVar.cConfFileName = "Arm.cfg";

			// Registered before the logger and main form are created, so charting types used by
			// the form can already be resolved.
			NewDllInitialize();

			//Создание экземпляра Logger
			Logger = new ecLogger(Application.StartupPath + Path.DirectorySeparatorChar + "log", "ARM.log", MsgType.TRACE, IntPtr.Zero, null);
			MainVar.Logger = Logger;
			Logger.ToLog(ARM.Properties.CommonResource.logRunProgramVersion + " " + System.Windows.Forms.Application.ProductVersion, MsgType.MSG);
			
			form = new MainW();
			// Reading Handle forces the window to be created before the message loop starts.
			GUIMainWnd = form.Handle;

			Application.Run(form);
		}

		public static void NewDllInitialize()
		{
			var currentDomain = System.AppDomain.CurrentDomain;
			var execAssemblyFileName = Assembly.GetExecutingAssembly().Location;
			var	assemblyDir = Path.GetDirectoryName(execAssemblyFileName);

			// Подгружает ZedGraph 5.x.x, если он есть рядом с программой
			string fileName = "";
			// The handler runs only when normal binding fails to find ZedGraph, so a ZedGraph.dll
			// matching the reference loads without it. The file named ZedGraph_5.1.5.dll wins over
			// ZedGraph.dll when both exist.
			currentDomain.AssemblyResolve += new ResolveEventHandler(
				(object sender, ResolveEventArgs arg) =>
				{
					if (arg.Name.StartsWith("ZedGraph,", StringComparison.OrdinalIgnoreCase)) {
						fileName = assemblyDir + Path.DirectorySeparatorChar + "ZedGraph_5.1.5.dll";
						if (File.Exists(fileName)) {
							return Assembly.LoadFile(fileName);
						}
						else {
						  return Assembly.LoadFile(assemblyDir + Path.DirectorySeparatorChar + "ZedGraph.dll");
						}
					}

					// Returning null lets resolution of every other assembly fail as usual.
					return null;
				});
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for clipboard, drag-and-drop and common
		/// dialogs.
		/// </summary>
		[STAThread]
		static void Main()
		{
			RealMain();
		}
	}
}

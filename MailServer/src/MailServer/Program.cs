/*
 * Starts the mail server: it sets Windows Forms rendering, creates the main form, loads the tasks,
 * starts the task dispatcher, and then runs the form's message loop. The static fields hold state
 * shared across the program.
 */
using System;
using System.Windows.Forms;
using Common;
using MailServer.Dispatcher;
using MailServer.GUI;

namespace ARM
{
    static class Program
    {
        public static dbManager dbManager;
        public static MainF form;
        public static IntPtr GUIMainWnd;
        public static TaskDispatcher dispatcher;
        public static bool Aborting, IsPressedBt_StartAuto, DeletingOldData, ConfigTaskTimerLock1;
        public static object ConfigTaskTimerLock = new object(), DeleteOldDataLock = new object(), StatusTimerLock = new object();
        public static DateTime ConfigTaskTimerStamp, DeleteOldDataStamp, StatusTimerStamp;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, so it comes before MainF is built.
            Application.SetCompatibleTextRenderingDefault(false);
            MainVar.CurrentAppName = AppList.MAILSERV;
            form = new MainF(args);
            // Reading Handle creates the form's window now, before Run shows it.
            GUIMainWnd = form.Handle;
            // The file-task dispatcher runs the tasks saved in the scheduler folder.
            dispatcher = TaskDispatcher.NewInstance();
            taskLoader.taskLoad();
            dispatcher.Begin();
            // This call blocks until the main form closes, so the dispatcher must be started
            // first.
            Application.Run(form);
        }
    }
}

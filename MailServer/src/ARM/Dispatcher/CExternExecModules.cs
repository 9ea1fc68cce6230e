/*
 * Runs external cmd scripts around transport connection work and reports whether they succeeded.
 * Two fixed scripts in the application base directory are run at the start and finish of a
 * connection, but only when Config.Instance.IsUseExternConnModules is set. If a script is missing,
 * a template that ends with "exit 1" is written in its place and success is returned without
 * running it. A script that runs counts as successful only if it exits with code 1.
 * ProcessExternalModule runs any caller-supplied command whatever the config says, waits for it,
 * and ignores its result. Each step is logged through WWErrors.ToConsole, tagged with the
 * transport number.
 */
using System;
using System.Diagnostics;
using System.IO;

using ARM.Properties;

namespace ARM.Dispatcher
{
    /// <summary>
    /// Class for calling  external  programs at starting & finishing transport initializatin 
    /// </summary>
    internal static class CExternExecModules
    {
        /// <summary>
        /// Both names are joined to AppDomain.CurrentDomain.BaseDirectory, so the scripts sit
        /// beside the executable rather than in the current working directory.
        /// </summary>
        private const string StartConnModuleFileName = "MailerConnStart.cmd";
        private const string FinishConnModuleFileName = "MailerConnFinish.cmd";
        /// <summary>
        /// Exec external module at starting transport initizlization
        /// </summary>
        /// <returns></returns>
        public static bool ProcessStartConnModule(int inTransport)
        {
            // When external modules are off, the method reports success at once and never touches
            // the file system, so the connection goes ahead.
            if (Config.Instance.IsUseExternConnModules ==  false)    
                return true;    // external modules disable
            global::Common.WWErrors.ToConsole(2, inTransport, CommonResource.logRunComModul);

            string ModulePathName = AppDomain.CurrentDomain.BaseDirectory + "\\" + StartConnModuleFileName;            
            // On first use the template is created and success is returned, so the new script
            // itself first runs on the next call.
            if (File.Exists(ModulePathName) == false)
            {
                StreamWriter  fModule =  new  StreamWriter(ModulePathName);
                fModule.WriteLine("echo off");
                fModule.WriteLine("rem Starting external communication cmd-file for MailServer application of the ASUE 'EnergyCenter'");
                fModule.WriteLine("rem ==============================================================================================");
                fModule.WriteLine("rem Please finish executing of this file  by one of commands like 'exit 1' or 'exit 0' depend on");
                fModule.WriteLine("rem real result of your operations. 'exit 1' - positive result 'exit 0' - negative result");
                fModule.WriteLine("");
                fModule.WriteLine("exit 1");
                fModule.Close();
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logComFileNotFound, ModulePathName));
                return true;                
            }

            // The path is quoted so that a base directory with spaces still reaches cmd /C as one
            // argument. UseShellExecute must be false for RedirectStandardOutput to be allowed.
            Process proc = Process.Start(new ProcessStartInfo("cmd.exe", "/C \"" + ModulePathName + "\"")
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            });

            if (proc == null)
            {
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logErrRunFile, ModulePathName));
                return false;
            }
            // The output is drained before WaitForExit so that a script writing a lot cannot block
            // on a full pipe while this thread waits; putting the two calls the other way round
            // can deadlock.
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            // Only exit code 1 counts as success, matching the template: "exit 1" gives true,
            // while "exit 0", or a script that ends without an exit command, gives false.
            if (proc.ExitCode != 1) 
            {
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logErrGetKodStart, ModulePathName));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Exec external module at  finishing transport 
        /// </summary>
        /// <returns></returns>
        public static bool ProcessFinishConnModule(int inTransport)
        {
            // Works the same way as ProcessStartConnModule, differing only in the script name and
            // the log messages.
            if (Config.Instance.IsUseExternConnModules == false)
                return true;    // external modules disable
            global::Common.WWErrors.ToConsole(2, inTransport, CommonResource.logRunFinishMod);

            string ModulePathName = System.AppDomain.CurrentDomain.BaseDirectory + "\\" + FinishConnModuleFileName;         
            if (System.IO.File.Exists(ModulePathName) == false)
            {
                System.IO.StreamWriter fModule = new System.IO.StreamWriter(ModulePathName);
                fModule.WriteLine("echo off");
                fModule.WriteLine("rem Finishing external communication cmd-file for MailServer application of the ASUE 'EnergyCenter'");
                fModule.WriteLine("rem ==============================================================================================");
                fModule.WriteLine("rem Please finish executing of this file  by one of commands like 'exit 1' or 'exit 0' depend on");
                fModule.WriteLine("rem real result of your operations. 'exit 1' - positive result 'exit 0' - negative result");
                fModule.WriteLine("");
                fModule.WriteLine("exit 1");
                fModule.Close();
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logFinishFileNotFound, ModulePathName));
                return true;
            }

            Process proc = Process.Start(new ProcessStartInfo("cmd.exe", "/C \"" + ModulePathName + "\"")
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            });

            if (proc == null)
            {
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logErrRunFile, ModulePathName));
                return false;
            }
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            if (proc.ExitCode != 1)
            {
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logErrGetKodFinish, ModulePathName));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the two connection methods, this one is not gated by configuration and returns
        /// nothing, so the caller learns of a launch failure only from the log.
        /// </summary>
        public static void ProcessExternalModule(int inTransport, string inCommand)
        {
            global::Common.WWErrors.ToConsole(2, inTransport, CommonResource.logRunConnModule + " " + inCommand);

            // inCommand is passed unquoted so it can carry its own arguments; a path with spaces
            // must be quoted by the caller.
            Process proc = Process.Start(new ProcessStartInfo("cmd.exe", "/C " + inCommand)
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            });

            if (proc == null)
            {
                global::Common.WWErrors.ToConsole(1, inTransport, string.Format(CommonResource.logErrRunConnModule, inCommand));
                return;
            }
            // The output is drained and then the call blocks until the command ends; its exit code
            // is never checked.
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
        }
    }
}

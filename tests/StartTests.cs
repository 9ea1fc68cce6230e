extern alias viewer;
extern alias manual;
extern alias conf;
extern alias mail;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each program started as a user starts it: its exe under Mono, the config beside it. It must log
    /// in from the config (the login row in d_log) and show its main window.
    /// </summary>
    [Collection("programs")]
    public class StartTests
    {
        static void Starts(string exe, string cfg, int appId, string mainTitle, string moreSettings = "", string childTitle = null)
        {
            using (var run = new ProgramRun(exe, cfg, moreSettings: moreSettings))
            {
                Assert.True(ProgramRun.WaitFor(() => run.LoggedIn(appId), 90), exe + " did not log in");
                Assert.True(ProgramRun.WaitFor(() => ProgramRun.Windows().Contains("\"" + mainTitle), 60),
                    exe + " shows no main window \"" + mainTitle + "\":\n" + ProgramRun.Windows());
                if (childTitle != null)
                    Assert.True(ProgramRun.WaitFor(() => ProgramRun.Windows().Contains("\"" + childTitle + "\""), 30),
                        exe + " shows no window \"" + childTitle + "\":\n" + ProgramRun.Windows());
                Assert.False(run.HasExited);
            }
        }

        [Fact]
        public void ViewerStartsWithItsMainWindow()
        {
            // The scheme window stored in the config is opened again at start, as MainW_Shown does.
            Starts("ARM.exe", "Arm.cfg", (int)viewer::ARM.AppList.ARM, viewer::ARM.Properties.CommonResource.cMainARM,
                "<Wins><WinParams><Name>Scheme</Name><formType>View</formType><active>true</active></WinParams></Wins>", "Scheme");
        }

        [Fact]
        public void ConfStartsWithItsMainWindow()
        {
            Starts("Conf.exe", "Conf.cfg", (int)conf::ARM.AppList.CONF, conf::ARM.Properties.CommonResource.cConfForm);
        }

        [Fact]
        public void EcManualStartsWithItsMainWindow()
        {
            Starts("ecManual.exe", "ecManual.cfg", (int)manual::ARM.AppList.MANUAL, manual::ARM.Properties.CommonResource.cMainManual);
        }

        [Fact]
        public void MailServerStartsWithItsMainWindow()
        {
            Starts("MailServer.exe", "MailServer.cfg", (int)mail::ARM.AppList.MAILSERV, mail::ARM.Properties.CommonResource.cMaketServer);
        }
    }
}

/*
 * Calls the login check PasswF.CheckEcRole against the database for four refused accounts and for
 * the stored admin, checking each refusal's code and its message.
 */
extern alias manual;
using Xunit;
using manual::ARM;

namespace Tests
{
    /// <summary>The login's refusals, through the check the login dialog runs (PasswF.CheckEcRole) and the messages Pwd shows for them.</summary>
    [Collection("programs")]
    public class LoginTests
    {
        /// <summary>
        /// Each row pairs an account with the code CheckEcRole must return; the message for that
        /// code must differ from Pwd's text for code 7.
        /// </summary>
        [Theory]
        [InlineData("admin", "wrong", 1)]
        [InlineData("blocked", "blocked", 3)]
        [InlineData("nobody", "nobody", 4)]
        [InlineData("noaccess", "noaccess", 5)]
        public void RefusedWithTheirOwnMessage(string user, string password, int code)
        {
            // Each test sets these statics itself, so neither depends on the other having run
            // first.
            MainVar.CurrentAppName = AppList.MANUAL;
            MainVar.cDB_TYPE = "PG";
            Config.Instance.ecUser = "postgres";
            // The database password is kept in Cryptor_RENSAVIA's encrypted form, so the plain one
            // is encrypted here.
            Config.Instance.ecPassword = Cryptor_RENSAVIA.Enc("postgres");
            Assert.Equal(code, PasswF.CheckEcRole(user, password, "127.0.0.1", "EnergoCenter", new sUserInfo()));
            Assert.NotEqual(Pwd.GetResultStr(7, user), Pwd.GetResultStr(code, user));
        }

        [Fact]
        public void TheStoredUserIsAccepted()
        {
            MainVar.CurrentAppName = AppList.MANUAL;
            MainVar.cDB_TYPE = "PG";
            Config.Instance.ecUser = "postgres";
            Config.Instance.ecPassword = Cryptor_RENSAVIA.Enc("postgres");
            var info = new sUserInfo();
            // Code 0 means accepted; the check fills info, whose user name and MANUAL access are
            // then checked.
            Assert.Equal(0, PasswF.CheckEcRole("admin", "admin", "127.0.0.1", "EnergoCenter", info));
            Assert.Equal("admin", info.userName);
            Assert.NotEqual(AppAccess.NO_ACCESS, info.getAppAccess(AppList.MANUAL));
        }
    }
}

/*
 * Maps each mail state code to a color: none gives Color.Empty, checking gives yellow, success
 * gives light green and failure gives light salmon.
 */
namespace ARM
{
    public class IBSMaleSate
    {
        public enum MailStateCode { msNone, msCheckMail, msSendOk, msSendWrong };

        public static System.Drawing.Color IBSMailStateColor(MailStateCode code)
        {
            System.Drawing.Color result = System.Drawing.Color.Empty;
            switch (code)
            {
                case MailStateCode.msNone: result = System.Drawing.Color.Empty; break;
                case MailStateCode.msCheckMail: result = System.Drawing.Color.Yellow; break;
                case MailStateCode.msSendOk: result = System.Drawing.Color.LightGreen; break;
                case MailStateCode.msSendWrong: result = System.Drawing.Color.LightSalmon; break;
                // Integer values cast to the enum that match no member also return Color.Empty,
                // the same as msNone.
                default: result = System.Drawing.Color.Empty;
                break;
            }
            return result;
        }
    }
}

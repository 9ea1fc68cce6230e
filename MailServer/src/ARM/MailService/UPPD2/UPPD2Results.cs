/*
 * Outcome of a UPPD2 exchange: not ready 0, wrong connection 1, complete 0xFF.
 */
using System.Windows.Forms;
using ARM.Common;


namespace ARM.MailService.UPPD2
{
    public enum UPPD2Results
    {
        NotReady = 0,
        WrongConnection = 1,
        CompleteOk = 0xFF,

    }

}

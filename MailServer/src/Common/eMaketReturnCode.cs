/*
 * Maket return codes from 0 to 4. The names after DontSend are aliases that fold into DataNotFull
 * or DataError.
 */
namespace Common
{

    public enum eMaketReturnCode
    {
        DataOk = 0,
        DataNotFull,
        DataAbsent,
        DataError,
        DontSend,
        Error = DataError,
        DataNoFull = DataNotFull,
        DataPartial = DataNotFull,
        DataErrTemplate = DataError,
        DataTypeMissmatch = DataError,
        EnergyAreaIdentifyError = DataError
    }
}

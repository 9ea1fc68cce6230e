/*
 * All four names share the value 100, so they cannot be told apart at runtime.
 */
namespace Common
{
    public enum RCodes
    {
        WrongEmptyDataFider = 100,
        WrongEmptyDataGroup = 100,
        RCodeForFider = WrongEmptyDataFider,
        RCodeForConsumer = WrongEmptyDataGroup
    }
}

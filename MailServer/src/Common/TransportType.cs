/*
 * Transport codes from 0 to 6, with upper-case aliases that reuse those values. INTERNAL is 7 and
 * None is -1.
 */
namespace Common
{
    public enum TransportType
    {
        ByEmail = 0,
        ByUPPD = 1,
        ByFTP = 2,
        ByFile = 3,
        ByWebAPI = 4,
        GarPok = 5,
        DataHub = 6,
        EMAIL = ByEmail,
        FTP = ByFTP,
        WEB = ByWebAPI,
        UPPD = ByUPPD,
        NetworkFolder = ByFile,
        REST = DataHub,
        INTERNAL = 7,
        None = -1
    }
}

/*
 * Shared enumerations with explicit numbers: form kinds, date-range kinds, service-manager
 * commands, module types and command states in ARM, and form modes and report window kinds in
 * Common. Because every value is written out, reordering the members does not change their
 * numbers. FormExecReport reads ExecReportWinType from its Tag.
 */
using System;

namespace ARM
{
    public enum cFormType
    {
        None = -1, View = 0, Conf = 1, Remote = 2, Limits = 3, ExecReport = 4, Unbalance = 5, UnbalanceDetails = 6,
        PeakLoad = 7, ScriptAnalysis = 8, ViewFormRP = 9
    }
    public enum dtType
    {
        day = 0, month = 1, period = 2, lastval = 3, dayshift = 4, periodshift = 5, year = 6
    }
    public enum eCmdManager
    {
        None = 0, GetServicesList = 1, GetServiceInfo = 2, SetServiceStartType = 3, InstallService = 4, StartService = 5,
        StopService = 6, RestartService = 7, UninstallService = 8, GetServiceConfig = 9, SetServiceConfig = 10,
        GetServiceLog = 11, GetRequesterLog = 12
    }
    public enum eCmdModuleType
    {
        None = 0, ServicesManager = 1, Requester = 2, MailSever = 3
    }
    public enum eCmdState
    {
        None = 0, Success = 1, Error = 2
    }
}
namespace Common
{
    public enum FormMode
    {
        fmNew = 0, fmEdit = 1, fmExec = 2
    }
    public enum ExecReportWinType
    {
        ARM = 0, EcReport = 1
    }
}

namespace ARM
{
    /// <summary>
    /// Mode of the feeder, meter and mail-task editors (ARM's copy is in ARM/src/ARM/Constants.cs).
    /// </summary>
    public enum addMode
    {
        addNew = 1, changeCur = 2, viewInfo = 3
    }

    /// <summary>
    /// ibs_company.typecomp: 1 suppliers and 2 transit as LoadTariffTree reads them; producers and
    /// providers follow.
    /// </summary>
    public enum TypeCompany
    {
        Pstav = 1,
        Transit = 2,
        Produce = 3,
        Provider = 4
    }

    /// <summary>
    /// t_userdll.module holds the application codes a plug-in is offered in (AppList numbers;
    /// ARM's MainW looks for 101).
    /// </summary>
    public enum WhereDllModule
    {
        ARM = AppList.ARM,
        Conf = AppList.CONF
    }

    /// <summary>
    /// t_update_b.u_type: 3 is a version patch (ConfMain resets the u_type 3 rows before queuing
    /// a new patch).
    /// </summary>
    public enum TypeClientUpdate
    {
        UpdateVersion = 3
    }

    /// <summary>
    /// What SchetLinks edits: the meter links of a point (t_fiderlink) or the USPD list
    /// (t_systemuspd / t_sostavuspd).
    /// </summary>
    public enum EditModeSchetLink
    {
        Links = 0,
        USPD = 1
    }
}

namespace Common
{
    /// <summary>
    /// Log levels handed to WWErrors.ToConsole by the clean-up in dbManager.
    /// </summary>
    public enum LogType
    {
        Init = 0,
        Warning = 1,
        Error = 2,
        Security = 3
    }

    /// <summary>
    /// Read code of a value (d_gr30.rcode); 0 is a value read correctly.
    /// </summary>
    public enum eReadCode
    {
        OK = 0
    }

    /// <summary>
    /// Channel the Node_Inform maket tag reads for the node balance (A+).
    /// </summary>
    public enum NodeVariants
    {
        NodeInfo_Balaned = 1
    }
}

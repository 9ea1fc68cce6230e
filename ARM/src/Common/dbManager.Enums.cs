namespace Common
{
    /// <summary>Number of values in a day (and interval lengths) that the dbManager queries compare with.</summary>
    public enum eDataLength
    {
        DataLength24 = 24, DataLength30 = 30, DataLength48 = 48, DataLength60 = 60
    }

    /// <summary>d_gr30.h25: 1 marks the value of the repeated hour.</summary>
    public enum eH25
    {
        NotH25 = 0, H25 = 1
    }

    /// <summary>Direction (dr) of a feeder's own values: A+.</summary>
    public enum eDirectionType
    {
        FeederDirection = 1
    }

    /// <summary>NEK_Dr grouping of a feeder channel: 0 - neither, NEK_IN / NEK_OUT as set for the feeder.</summary>
    public enum NEKDrs
    {
        None = 0, NEK_IN = 1, NEK_OUT = 2
    }

    /// <summary>Autoread zones written as the data source code of a maket row.</summary>
    public enum DataSource
    {
        ZN1 = 1, ZN2 = 2, ZN3 = 3, ZN4 = 4
    }

    /// <summary>
    /// Point types (t_fiders.idtypefider, sp_typefiders) that the UPPD maket code treats apart:
    /// points received without a graph (left out of group counts) and sludge storage points
    /// (taken in every direction). sp_typefiders holds them under these ids.
    /// </summary>
    public enum eFiderType
    {
        UncommercialResivNGraf = 5, SludgeStorage = 6
    }
}

namespace ARM
{
    /// <summary>Период выборки вкладки параметров качества (cbTypeParDate items in this order).</summary>
    public enum eTypePeriod
    {
        ptDay = 0, ptMonth = 1, ptPeriod = 2, ptLastValue = 3
    }

    /// <summary>Вид параметров качества (cbParamType items in this order).</summary>
    public enum eTypeParameter
    {
        cpCurrentValues = 0, cpHours = 1, cpQualityHour = 2
    }

    /// <summary>Stored-SQL ids (sqlqry.sql_id) read through DM.GetSQL.</summary>
    public enum SQLID
    {
        /// <summary>Журнал событий по точкам за период: {0} points, {1} from, {2} to (as fViewEventJournal's id 13).</summary>
        js_Jurnal = 13
    }
}

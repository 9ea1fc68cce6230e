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

namespace ARM
{
    /// <summary>
    /// Basic meter types (sp_usertypeschet.idbasictype / t_schet.idtypeschet) of the telemetry
    /// resource (eType 10) that addRegister treats apart: a telemetry meter (channel -2), a
    /// user-defined channel and an aggregate of the data collector. Their rows in sp_typeschet
    /// carry these ids.
    /// </summary>
    public enum MeterType
    {
        TMX = 200, UserChannel = 201, AggregateUZS = 202
    }

    /// <summary>
    /// Resource kinds (eType) whose values are active/reactive energy with the channels A+, A-,
    /// R+, R-: electric energy and special metering.
    /// </summary>
    public static class PokazType
    {
        public const int Act = (int)MainVar.eTYPE.Electro;
        public const int ActPQ = (int)MainVar.eTYPE.SpecAcc;
    }
}

namespace Common
{
    /// <summary>Kinds of objects a point tree is loaded for (LoadTreeParams.eType): metering points of every resource.</summary>
    public static class EntityTypes
    {
        public const int FIDER = 0;
    }
}

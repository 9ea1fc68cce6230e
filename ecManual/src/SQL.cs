/*
 * Assigns fixed numeric codes to named insert, update and delete operations.
 */
namespace ARM
{
    public enum SQL
    {
        /// <summary>
        /// Codes 101 to 123 come in Insert, Update, Delete triples, three consecutive values per
        /// name.
        /// </summary>
        sp_Shina_Insert = 101,
        sp_Shina_Update = 102,
        sp_Shina_Delete = 103,
        sp_TypeFiders_Insert = 104,
        sp_TypeFiders_Update = 105,
        sp_TypeFiders_Delete = 106,
        sp_TypeSchet_Insert = 107,
        sp_TypeSchet_Update = 108,
        sp_TypeSchet_Delete = 109,
        sp_GRCom_Insert = 110,
        sp_GRCom_Update = 111,
        sp_GRCom_Delete = 112,
        sp_TypePort_Insert = 113,
        sp_TypePort_Update = 114,
        sp_TypePort_Delete = 115,
        gr_Descr_Insert = 116,
        gr_Descr_Update = 117,
        gr_Descr_Delete = 118,
        t_Objects_Insert = 119,
        t_Objects_Update = 120,
        t_Objects_Delete = 121,
        t_Schet_Insert = 122,
        t_Schet_Update = 123,
        /// <summary>
        /// t_Schet adds a fourth code, Mark_Delete at 124, before its Delete at 125.
        /// </summary>
        t_Schet_Mark_Delete = 124,
        t_Schet_Delete = 125,
        /// <summary>
        /// The t_Shina codes jump to 151, leaving 126 to 150 unassigned.
        /// </summary>
        t_Shina_Insert = 151,
        t_Shina_Update = 152,
        t_Shina_Delete = 153,
    }
}

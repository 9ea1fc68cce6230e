/*
 * String names for template tags, attributes, groupings and value types, all kept as compile-time
 * constants. Some pairs hold the same text under different names, such as TAG_BODY and GRP_BODY
 * ("body") or TAG_DR and GRP_DR ("Dr"), so editing one leaves the other unchanged. Several values
 * equal member names of ElemType, for example "MaxVal", "SumVal0" and "Saldo". C# copies const
 * values into every assembly that uses them, so a changed value reaches other assemblies only
 * after they are rebuilt.
 */
namespace Common
{
    /// <summary>
    /// A static class, so it cannot be instantiated and only its constants are used.
    /// </summary>
    public static class Tags
    {
        public const string TAG_IMG = "img";
        /// <summary>
        /// Holds the same text as GRP_BODY, but the two are separate constants.
        /// </summary>
        public const string TAG_BODY = "body";
        public const string TAG_HEADER = "header";
        public const string TAG_FOOTER = "footer";

        /// <summary>
        /// Written in upper case with an underscore, unlike header, body and footer; the matching
        /// WPTemplateType member is spelled C_Group.
        /// </summary>
        public const string TAG_C_GROUP = "C_GROUP";

        //дата отчетных суток
        public const string TAG_REPORT_DATATIME = "ReportDataTime";
        /// <summary>
        /// Differs from TAG_REPORT_DATATIME only by "Date" in place of "Data", so the two are
        /// distinct tags.
        /// </summary>
        public const string TAG_REPORT_DATETIME = "ReportDateTime";
        public const string TAG_CURRENT_DATETIME = "CurrentDateTime";
        /// <summary>
        /// The two report tags again, each with the suffix "Unctrl" added.
        /// </summary>
        public const string TAG_REPORT_DATATIME_UNCONTROLLED = "ReportDataTimeUnctrl";
        public const string TAG_REPORT_DATETIME_UNCONTROLLED = "ReportDateTimeUnctrl";
        public const string TAG_DATA_DATETIME = "DataDateTime";
        //тэги для автосуммы - не существует, но нужны для озкр
        public const string TAG_AUTOREAD = "Autoread";
        /// <summary>
        /// Zone tags run from 1 to 3 here, while ElemType has AutoreadZn1 to AutoreadZn4.
        /// </summary>
        public const string TAG_AUTOREAD_ALL = "Autoread_all";
        public const string TAG_AUTOREAD_ZN1 = "Autoread_zn1";
        public const string TAG_AUTOREAD_ZN2 = "Autoread_zn2";
        public const string TAG_AUTOREAD_ZN3 = "Autoread_zn3";
        public const string TAG_AUTOREAD_DIFF = "Autoread_diff";


        //GR: SUM=generating; MAX=avgMax; MIN=min;
        //получасовки
        public const string TAG_SUMGR = "SumGR";
        public const string TAG_GR1_50 = "GR1_50";
        //получасовки (проникновение учитывается, однако кратность НЕ учитывается)
        public const string TAG_SUMGR125 = "SumGR125";
        /// <summary>
        /// Follows the same naming pattern as GR1_50 and GR1_100, with 25 as the suffix.
        /// </summary>
        public const string TAG_GR1_25 = "GR1_25";
        public const string TAG_MAXGR = "MaxGR";
        public const string TAG_MAXGR125 = "MaxGR125";
        public const string TAG_MINGR = "MinGR";
        public const string TAG_AVGGR = "AvgGR";
        //получасовки (проникновение и кратность учитывается)
        public const string TAG_GR1_100 = "GR1_100";//отличаются на 25% (125 и 5/4)
        public const string TAG_SUMGR1100 = "SumGR1100";
        public const string TAG_SUMGRALL = "SumGRAll";
        public const string TAG_TECH_GR = "TechGR";
        /// <summary>
        /// Same text as the ElemType member name Val60All.
        /// </summary>
        public const string TAG_VAL60ALL = "Val60All";

        public const string TAG_GR_VAL = "GRVal";
        public const string TAG_READ_VAL = "ReadingVal";
        public const string TAG_READ_25 = "Readings25";
        public const string TAG_READ_50 = "Readings50";
        /// <summary>
        /// From here to TAG_SALDO, each value matches an ElemType member name one for one: MaxVal,
        /// MinVal, AvgVal, SumVal, SumVal0, SumVal1 and Saldo.
        /// </summary>
        public const string TAG_MAX_VAL = "MaxVal";
        public const string TAG_MIN_VAL = "MinVal";
        public const string TAG_AVG_VAL = "AvgVal";
        public const string TAG_SUM_VAL = "SumVal";
        public const string TAG_SUM_VAL0 = "SumVal0";
        public const string TAG_SUM_VAL1 = "SumVal1";
        public const string TAG_SALDO = "Saldo";


        //общие тэги
        //идентификаторы
        public const string TAG_OBJECTID = "ObjectID";
        public const string TAG_SORTNUM = "SortNum";
        /// <summary>
        /// The value is the four letters "CRLF", not a line break.
        /// </summary>
        public const string TAG_CRLF = "CRLF";
        public const string TAG_FIDER_GROUP_ID = "FiderGroupID";
        /// <summary>
        /// Same text as TAG_FIDER_GROUP_ID, with "_Dr" appended.
        /// </summary>
        public const string TAG_FIDER_GROUP_ID_DR = "FiderGroupID_Dr";
        /// <summary>
        /// Same text as GRP_DR.
        /// </summary>
        public const string TAG_DR = "Dr";
        public const string TAG_DR_NAME = "DrName";
        //инфа о счетчиках
        public const string TAG_SERIAL_NUM = "SerialNum";
        /// <summary>
        /// SerialNum with the suffix "_bil".
        /// </summary>
        public const string TAG_SERIAL_NUM_BIL = "SerialNum_bil";
        public const string TAG_METER_TYPE = "Meter_Type";
        public const string TAG_FIDER_NAME = "Fider_Name";
        /// <summary>
        /// Same text as GRP_EIC.
        /// </summary>
        public const string TAG_EIC = "EIC";
        public const string TAG_KOEF = "Koef";
        //инфа о данных
        public const string TAG_FIRMA_NAME = "Firma_Name";
        public const string TAG_MAKET_REVISION = "MaketRevision";
        public const string TAG_UNIT = "Unit";
        public const string TAG_RCODE = "Rcode";
        public const string TAG_UTCOFFSET = "UTCoffset";
        /// <summary>
        /// Same text as GRP_FIDERTYPE.
        /// </summary>
        public const string TAG_FIDER_TYPE = "FiderType";

        public const string TAG_NODE_PARAM = "Node_Param";
        public const string TAG_QUAL_PARAM = "Qual_Param";
        public const string TAG_NODE_INFORM = "Node_Inform";
        /// <summary>
        /// Same text as the ElemType member Journal.
        /// </summary>
        public const string TAG_JOURNAL = "Journal";
        /// <summary>
        /// Same text as the ElemType member ScriptResult.
        /// </summary>
        public const string TAG_SCRIPT_RESULT = "ScriptResult";

        public const string TAG_CAPACITY1_50 = "Capacity1_50";

        public const string TAG_DATA_FULLNESS = "DataFullness";

        public const string TAG_DATA_ANALYSIS = "DataAnalysis";

        public const string TAG_LIST_FIDERS_UNREAD = "ListFidersUnread";

        public const string TAG_DATA_UNBALANCE = "DataUnbalance";

        //NEW GARANTPOK
        public const string TAG_ENERGYTYPE = "EnergyType";
        /// <summary>
        /// Differs from GRP_POSTACH ("POSTACH") only by letter case.
        /// </summary>
        public const string TAG_POSTACH = "Postach";
        /// <summary>
        /// One tag, "NEK_InOut", while in and out are separate upper-case groupings: GRP_NEK_IN and
        /// GRP_NEK_OUT.
        /// </summary>
        public const string TAG_NEK_IN_OUT = "NEK_InOut";
        /// <summary>
        /// Same text as GRP_COMPANY_INFO.
        /// </summary>
        public const string TAG_COMPANY_INFO = "CompanyInfo";
        /// <summary>
        /// TAG_CUSTOMER_IDL and TAG_CUSTOMER_IDP differ only in their final letter, L or P.
        /// </summary>
        public const string TAG_CUSTOMER_IDL = "EC_CustomerIDL";
        public const string TAG_CUSTOMER_IDP = "EC_CustomerIDP";
        //OSR
        public const string TAG_OSR = "OSR";

        /// <summary>
        /// Same text as GRP_DATAHUB_TIME_SERIES_ALL.
        /// </summary>
        public const string TAG_DATAHUB_TIME_SERIES_ALL = "DATAHUB_TIME_SERIES_ALL";



        // ===============================================
        //общие атрибуты
        public const string ATTR_DEVIDER = "devider";
        public const string ATTR_TYPE = "type";
        public const string ATTR_SORT = "sort";
        /// <summary>
        /// The three suppress attributes share the "suppressempty" prefix and differ only in their
        /// ending.
        /// </summary>
        public const string ATTR_SUPPRESS_EMPTY_ROWS = "suppressemptyrows";
        public const string ATTR_SUPPRESS_EMPTY_FIDERS = "suppressemptyfiders";
        public const string ATTR_SUPPRESS_EMPTY_SUMMER_HOUR = "suppressemptysummerhour";
        /// <summary>
        /// A separate attribute from ATTR_SHIFT_DAYS ("shift_days"), even though both names mention
        /// days.
        /// </summary>
        public const string ATTR_DATA_DAYS_SHIFT = "datadayshift";
        public const string ATTR_FORMAT = "format";
        public const string ATTR_PARAM_NAME = "paramname";
        public const string ATTR_NODE_DENOM = "nodedenom";
        public const string ATTR_INTEGRATION = "integration"; //нужен для регулировки интегрирования парадоксом
        //сдвиги
        /// <summary>
        /// ShiftDays (integer) - сдвиг в сутках
        /// </summary>
        public const string ATTR_SHIFT_DAYS = "shift_days";
        /// <summary>
        /// ShiftMonths (integer) - сдвиг в месяцах
        /// </summary>
        public const string ATTR_SHIFT_MONTHS = "shift_months";
        /// <summary>
        /// Like the day and month shifts, uses the "shift_" prefix.
        /// </summary>
        public const string ATTR_SHIFT_MINUTES = "shift_minutes";
        public const string ATTR_SHIFT_HOURS = "shift_hours";
        public const string ATTR_USE_HALFHOUR = "use_halfhour";
        public const string ATTR_LAST_HOUR = "last_hour";

        public const string ATTR_IND = "ind";
        public const string ATTR_TAKE = "take";
        public const string ATTR_ID_PARAM = "idparam";
        public const string ATTR_TEXT_BEFORE = "textbefore";
        public const string ATTR_TEXT_AFTER = "textafter";
        /// <summary>
        /// Lower-case form of the TaskCombineMasks flag name UseKoef.
        /// </summary>
        public const string ATTR_USEKOEF = "usekoef";
        /// <summary>
        /// ATTR_IND with "shift" appended.
        /// </summary>
        public const string ATTR_INDSHIFT = "indshift";
        public const string ATTR_GR_NODE = "node";
        public const string ATTR_FUNC = "func";
        public const string ATTR_CHANNEL = "channel";

        /// <summary>
        /// Paired with ATTR_DT_END, which uses the same "dt_" prefix.
        /// </summary>
        public const string ATTR_DT_BEGIN = "dt_begin";
        public const string ATTR_DT_END = "dt_end";
        public const string ATTR_SHOW_PARAM_DATE = "show_param_date";

        public const string ATTR_CURRENT = "current";

        //выброка интегралов независимо от размерности в однопроходном скрипте - ограничение на текущий день если последнее округл.время <= 24
        public const string ATTR_TO_DAY_END = "to_day_end";

        /// <summary>
        /// Upper case, unlike most attribute values here.
        /// </summary>
        public const string ATTR_UTC = "UTC";

        /// <summary>
        /// ATTR_IN and ATTR_OUT are capitalised, "In" and "Out", and match the member names of
        /// NEKDr.
        /// </summary>
        public const string ATTR_IN = "In";
        public const string ATTR_OUT = "Out";

        //попала ли сумма в определенную группу
        public const string ATTR_DEFAULT = "default";

        /// <summary>
        /// Lower-case form of the TaskCombineMasks flag IsForecast.
        /// </summary>
        public const string ATTR_ISFORECAST = "isforecast";

        public const string ATTR_GENERATE_MMSOUT = "generate_mmsout";

        public const string ATTR_DR_FROM_SIGN = "drfromsign";
        /// <summary>
        /// The constant name ends in lower case, unlike its neighbours; its value is
        /// "allow_23_hours".
        /// </summary>
        public const string ATTR_ALLOW_23_hours = "allow_23_hours";
        public const string ATTR_NEW_LINE = "newline";
        public const string ATTR_DT_FROM_DB = "dt_from_db";
        

        /// <summary>
        /// Three plain words, "full", "notfull" and "absent", with no separator between "not" and
        /// "full".
        /// </summary>
        public const string ATTR_FULL_DATA = "full";
        public const string ATTR_NOTFULL_DATA = "notfull";
        public const string ATTR_ABSENT_DATA = "absent";
        
        public const string ATTR_ID_EVENT = "idevent";
        public const string ATTR_EVENT_NAME = "eventname";

        public const string ATTR_ON_OFF = "onoff";

        /// <summary>
        /// Lower-case form of the TaskCombineMasks flag name UseLoss.
        /// </summary>
        public const string ATTR_USE_LOSS = "useloss";

        /// <summary>
        /// The two filter attributes share the "filter_" prefix.
        /// </summary>
        public const string ATTR_FILTER_FIDERTYPE = "filter_fidertype";
        public const string ATTR_FILTER_RCODE = "filter_rcode";

        /// <summary>
        /// Paired with ATTR_MONTH_END under the "month_" prefix.
        /// </summary>
        public const string ATTR_MONTH_BEGIN = "month_begin";
        public const string ATTR_MONTH_END = "month_end";
        
        /// <summary>
        /// Paired with ATTR_ERROR_DESCR under the "error_" prefix.
        /// </summary>
        public const string ATTR_ERROR_CODES = "error_codes"; 
        public const string ATTR_ERROR_DESCR = "error_descr";
        public const string ATTR_SCRIPT_NAME = "script_name";
        public const string ATTR_PRIORITY = "priority";
        public const string ATTR_PRIORITY_NAME = "priority_name";
        public const string ATTR_COUNT = "count";

        public const string ATTR_NAME = "name";
        public const string ATTR_TRANSLITERATE = "transliterate";

        /// <summary>
        /// Written in camel case, unlike the lower-case attribute names above.
        /// </summary>
        public const string ATTR_FROM_FIDER_GROUP_ID_DR = "FromFiderGroupIdDr";

        // ===============================================
        //имена группировок,тегов
        public const string GRP_DENOM = "GROUPING";
        /// <summary>
        /// Same text as TAG_BODY.
        /// </summary>
        public const string GRP_BODY = "body";
        public const string GRP_FIDER = "FIDER";
        public const string GRP_DR = "Dr";
        /// <summary>
        /// "Dt" is kept separate from GRP_DATETIME ("DateTime").
        /// </summary>
        public const string GRP_DATE = "Dt";
        public const string GRP_DATETIME = "DateTime";
        public const string GRP_IND = "Ind";
        public const string GRP_EIC = "EIC";
        public const string GRP_GR = "Gr";
        /// <summary>
        /// Gr30, Gr60, Read30 and Read60 equal ElemType member names; Gr15 has no ElemType
        /// counterpart.
        /// </summary>
        public const string GRP_GR30 = "Gr30";
        public const string GRP_GR60 = "Gr60";
        public const string GRP_GR15 = "Gr15";
        public const string GRP_READ30 = "Read30";
        public const string GRP_READ60 = "Read60";
        public const string GRP_FIDERTYPE = "FiderType";

        //NEW GARANTPOK
        public const string GRP_ENERGYTYPE = "EnergyType";
        /// <summary>
        /// Upper-case form of TAG_POSTACH's "Postach".
        /// </summary>
        public const string GRP_POSTACH = "POSTACH";
        public const string GRP_NEK_IN = "NEK_IN";
        public const string GRP_NEK_OUT = "NEK_OUT";
        /// <summary>
        /// Joins the NEK prefix with "Dr", and is distinct from GRP_DR.
        /// </summary>
        public const string GRP_NEK_DR = "NEK_Dr";
        public const string GRP_COMPANY_INFO = "CompanyInfo";
        //OSR
        public const string GRP_OSR = "OSR";

        /// <summary>
        /// Same text as TAG_DATAHUB_TIME_SERIES_ALL.
        /// </summary>
        public const string GRP_DATAHUB_TIME_SERIES_ALL = "DATAHUB_TIME_SERIES_ALL";

        // типы - day, month, year - интегралы; full_time, diff_time (разница по времени между макс и мин), diff_percent - по быту
        //опр.пер. go-by-schedules
        public const string TYPE_DAY = "day";
        public const string TYPE_MONTH = "month";
        public const string TYPE_YEAR = "year";
        /// <summary>
        /// full_time, diff_time and diff_percent use underscores, while day, month and year are
        /// single words.
        /// </summary>
        public const string TYPE_FULL_TIME = "full_time";
        public const string TYPE_DIFF_TIME = "diff_time";
        public const string TYPE_DIFF_PERCENT = "diff_percent";

        // go_to_archive - quality of data
        public const string TYPE_HIGH_TIME = "high_time";
        public const string TYPE_HIGH_PERCENT = "high_percent";
        public const string TYPE_LOW_TIME = "low_time";
        public const string TYPE_LOW_PERCENT = "low_percent";

        public const string TYPE_COMPANY_ID = "idcomp";
        public const string TYPE_COMPANY_NAME = "namecomp";
        public const string TYPE_COMPANY_DESCR = "descr";
        public const string TYPE_COMPANY_XEIC = "xeic";
        public const string TYPE_COMPANY_CODPPKO = "codppko";
        public const string TYPE_COMPANY_EMAIL = "email";
        /// <summary>
        /// The only upper-case value among the company type names.
        /// </summary>
        public const string TYPE_COMPANY_OSR_ID = "OSR_PROVIDER_ID";

        public const string TAG_NUMACT = "NumAct";
        /// <summary>
        /// TAG_BILL_INFORM and TAG_ACT_INFORM use the same "_Inform" suffix as TAG_NODE_INFORM.
        /// </summary>
        public const string TAG_BILL_INFORM = "Bill_Inform";
        public const string TAG_ACT_INFORM = "Act_Inform";

        //свойства элемнтов a href
        public const string ATTR_CLASS = "class";
    }
}

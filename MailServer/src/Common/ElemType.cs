/*
 * Numeric codes for kinds of data elements, from Gr30 as 0 to ScriptResult as 31. The names from
 * Fullness30 to JQualityEvent are aliases that reuse earlier values.
 */
namespace Common
{
    public enum ElemType
    {
        Gr30,
        Gr60,
        Val60All,
        AutoreadZn1,
        AutoreadZn2,
        AutoreadZn3,
        AutoreadZn4,
        AutoreadCurrZn1,
        AutoreadCurrZn2,
        AutoreadCurrZn3,
        AutoreadCurrZn4,
        AutoreadDiff,
        Read30,
        Read60,
        DataFN30,
        DataFN60,
        FidersList,
        DataUB,
        QualityParam,
        Journal,
        GrForecast,
        MaxVal,
        MinVal,
        AvgVal,
        SumVal,
        SumVal0,
        SumVal1,
        GrLoss,
        GrLoss0,
        GrLoss1,
        Saldo,
        ScriptResult,
        Fullness30 = DataFN30,
        Fullness60 = DataFN60,
        GrF30 = GrForecast,
        FiderHalfHour = GrForecast,
        JQualityEvent = Journal,
        /// <summary>
        /// The explicit value makes numbering resume after ScriptResult (31) at 32. Without it,
        /// this member would follow JQualityEvent (19) and take 20, which is GrForecast's value.
        /// </summary>
        GRAutoreadDay = ScriptResult + 1,
        GRAutoreadCurDay,
        CalcedDaily,
        GrAll,
        DataGrVal,
        Undefined
    }
}

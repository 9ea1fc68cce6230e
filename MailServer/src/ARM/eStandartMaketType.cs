namespace ARM
{
    /// <summary>
    /// Auto is 0. The other members take their form number as their value, for example m30818 is
    /// 30818.
    /// </summary>
    public enum eStandartMaketType
    {
        Auto = 0,

        //типовой акт
        m30818=30818,   
        //типовой акт коэфы
        m30817 = 30817,
        // журнал замены
        m30917 = 30917,
        // Акт допуска
        m4024 = 4024,

    }
}

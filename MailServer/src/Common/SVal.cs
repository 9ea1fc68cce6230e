namespace Common
{
    /// <summary>
    /// Структура для представления точек графика
    /// </summary>
    public struct SVal
    {
        /// <summary>
        /// значение с учетом кратности (используется в подсчете баланса), если DNP, то !=0
        /// </summary>
        public double Val; 
        /// <summary>
        /// значение без учета кратности (отображается в xml, бинарных данных), если DNP, то !=0
        /// </summary>
        public double RealVal; 
        public double DurationVal;
        public System.DateTime Dt;
        /// <summary>
        /// Codes 0 to 4 are the only values listed below; code 3 marks a gap that has to be
        /// skipped.
        /// </summary>
        public int RCode;      
//      0 - полные данные;
//      1 - данные содержат пропуски;
//      2 - данные отсутствуют полностью;
//      3 - пробел; должен быть игнорирован
//      4 - требуется расчет							   
// подробное описание в ...\DataProcessing\RCode_new.txt
        /// <summary>
        /// Для расчета контроля технических потерь, если DNP, не учитывается
        /// </summary>
        public bool DataPresent; 
        /// <summary>
        /// The text form keeps the absolute value for display while Val and RealVal keep the
        /// numbers.
        /// </summary>
        public string StrVal;  //значение в виде строки, тк для ib4g22 важно отображать абсолютное значение

    }
}

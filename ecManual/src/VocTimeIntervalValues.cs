using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Класс отображения справочника Интервал времени значения регистра
    /// </summary>
    public class VocTimeIntervalValues : Vocab
    {
        /// <summary>
        /// Создание экземпляра панели
        /// </summary>
        public VocTimeIntervalValues(bool ReadOnly, bool Choose, int idParam)
            : base(ReadOnly, Choose)
        {
        }
    }
}

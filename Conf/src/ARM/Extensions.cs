using System.Collections.Generic;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Расширения
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Получить список лимитов для данной ячейки
        /// </summary>
        /// <param name="cell">Ячейка с выбранной абстрактной зоной</param>
        public static List<LimitRecord> GetLimits(this DataGridViewCell cell)
        {
            // The cast throws if Tag holds something other than a list of limits.
            try
            {
                return (List<LimitRecord>)cell.Tag;
            }
            catch
            {
                // A new empty list is returned and not stored in Tag, so adding to it leaves the
                // cell unchanged.
                return new List<LimitRecord>();
            }
        }
    }
}

/*
 * Abstract base giving every derived object a name and its own ToString text.
 */
namespace ARM
{
    public abstract class ecObject
    {
        private string name;

        /// <summary>
        /// Отображеиие свойств объектаы
        /// </summary>
        abstract public override string ToString();

        /// <summary>
        /// The setter stores any value, null included, without checks.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}

/*
 * An abstract base that makes subclasses supply ToString and gives each instance a settable Name.
 */
namespace ARM
{
    public abstract class ecObject
    {
        private string name;
        public abstract override string ToString();

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        protected ecObject()
        {
        }
    }
}

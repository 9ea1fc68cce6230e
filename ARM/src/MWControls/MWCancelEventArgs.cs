using System;

namespace MWControls
{
    /// <summary>
    /// Контейнер для событий
    /// </summary>
    public class MWCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Пустой конструктор
        /// </summary>
        public MWCancelEventArgs()
            : base() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="current">текущий объект</param>
        /// <param name="proposed">новый объект</param>
        public MWCancelEventArgs(Object current, Object proposed)
            : base()
        {
            // Both objects are set only here and exposed read-only; the parameterless constructor
            // leaves them null. Cancel is inherited from CancelEventArgs and starts false.
            this.oCurrent = current;
            this.oProposed = proposed;
        }

        /// <summary>
        /// Текущий объект
        /// </summary>
        public Object Current
        {
            get { return this.oCurrent; }
        }

        /// <summary>
        /// Новый объект
        /// </summary>
        public Object Proposed
        {
            get { return this.oProposed; }
        }

        private Object oCurrent;

        private Object oProposed;

    }
}

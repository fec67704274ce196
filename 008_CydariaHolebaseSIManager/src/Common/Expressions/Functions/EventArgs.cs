using System;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    #region Event Argument Class
    /// <summary>
    /// Event argument class
    /// </summary>
    public class EventArgs<T> : EventArgs where T : class
    {
        /// <summary>
        /// Value member
        /// </summary>
        private T _value;

        /// <summary>
        /// Value expression property
        /// </summary>
        public T Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Event argument constructor
        /// </summary>
        public EventArgs(T value)
        {
            _value = value;
        }
    }
    #endregion
}

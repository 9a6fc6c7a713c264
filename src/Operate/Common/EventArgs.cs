namespace Operate.Common
{
    using System;

    /// <summary>
    /// EventArgs with more generalized type
    /// </summary>
    /// <typeparam name="T">Generalized type of the argument</typeparam>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets the argument value
        /// </summary>
        public T Value
        {
            get;
            // The private setter fixes the value at construction, so every handler given the same
            // args sees the same value.
            private set;
        }
    }
}

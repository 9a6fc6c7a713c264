namespace ScopeCommon
{
    using System;

    /// <summary>
    /// Wraps a custom event object
    /// </summary>
    /// <typeparam name="T">Type of event object to wrap</typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Constructor with custom value type object parameter
        /// </summary>
        /// <param name="value">custom value type object</param>
        public EventArgs(T value)
        {
            // The setter is private, so the value is fixed once the event is raised.
            Value = value;
        }

        /// <summary>
        /// Value of the wrapped object
        /// </summary>
        public T Value { get; private set; }
    }
}

/*
 * Generic EventArgs that carries a single value of type T, fixed at construction.
 */
namespace CommonDtmShared.Common
{
    using System;

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            this.Value = value;
        }

        public T Value { get; private set; }
    }
}

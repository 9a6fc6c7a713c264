using System;
namespace CalveRen
{
    /// <summary>
    /// Error data class
    /// </summary>
    [Serializable]
    public class ErrorData
    {
        #region Get Properties
        /// <summary>
        /// Fault or event code
        /// </summary>
        public string Code
        {
            // All properties are null or zero until set.
            get;
            set;
        }

        /// <summary>
        /// Long label of fault or event
        /// </summary>
        public string LongLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Time of Fault or event occurance
        /// </summary>
        public string OccuredTime
        {
            // Stored as display text, for example the "HH:MM" text from DateTimeDecoder.
            get;
            set;
        }

        /// <summary>
        /// Date of Fault or event occurance
        /// </summary>
        public string OccuredDate
        {
            // Stored as display text, for example the "MM/DD/YY" text from DateTimeDecoder.
            get;
            set;
        }

        /// <summary>
        /// Index of error in the ErrorHistory
        /// </summary>
        public int ErrorIndex
        {
            // Position in the history list, defaulting to 0 when never set.
            get;
            set;
        }

        #endregion
    }

    /// <summary>
    /// Event argument for communication exception event
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Constructor of EventArgs
        /// </summary>
        /// <param name="value"></param>
        public EventArgs(T value)
        {
            // Only the constructor can set Value, since the setter is private.
            Value = value;
        }

        /// <summary>
        /// Value passed between calling process and event method
        /// </summary>
        public T Value { get; private set; }
    }
}

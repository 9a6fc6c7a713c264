using System;
namespace CalveRen
{
    /// <summary>
    /// Hoisting summary info class
    /// </summary>
    [Serializable]
    public class HoistingSummaryInfo
    {
        #region Get Properties
        /// <summary>
        /// Fault/Event code of hoisting summary grid
        /// </summary>
        public string Code
        {
            // All four values are plain text; no parsing or checking happens here.
            get;
            set;
        }

        /// <summary>
        /// Fault/Event Long Label of hoisting summary grid
        /// </summary>
        public string LongLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Current Value of hoisting summary grid
        /// </summary>
        public string CurrentValue
        {
            // CurrentValue and DefaultValue are compared by the reader as text, if at all.
            get;
            set;
        }

        /// <summary>
        /// Default Value of hoisting summary grid
        /// </summary>
        public string DefaultValue
        {
            get;
            set;
        }
        #endregion Get Properties
    }
}

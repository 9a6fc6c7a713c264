using System;
using System.Data;

namespace CalveRen
{
    /// <summary>
    /// Logging data class
    /// </summary>
    [Serializable]
    public class LoggingData
    {
        #region Get Properties
        /// <summary>
        /// Indicates whether the logged data is valid
        /// </summary>
        public bool IsValidLogData
        {
            // False by default; readers should check it before using the other values.
            get;
            set;
        }

        /// <summary>
        /// Start date of logging
        /// </summary>
        public string LoggingStartDate
        {
            // Start and stop dates are text as received, not parsed dates.
            get;
            set;
        }

        /// <summary>
        /// Stop date of logging
        /// </summary>
        public string LoggingStopDate
        {
            get;
            set;
        }

        /// <summary>
        /// Logged data table
        /// </summary>
        public DataTable LogData
        {
            // Null until set; the column layout is decided by whoever fills the table.
            get;
            set;
        }
        #endregion Get Properties
    }
}

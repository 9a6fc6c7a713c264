using System;

namespace CalveRen
{
    /// <summary>
    /// IGBT Multimeter info class.
    /// </summary>
    [Serializable]
    public class IgbtMultimeterTestsInfo
    {
        /// <summary>
        /// Current selected igbt.
        /// </summary>
        public string IgbtTested
        {
            get;
            set;
        }

        /// <summary>
        /// Test result.
        /// </summary>
        public bool TestResult
        {
            get;
            set;
        }
    }
}

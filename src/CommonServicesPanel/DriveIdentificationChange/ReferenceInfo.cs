using System;
using System.Linq;

namespace CommonServicesPanel.DriveIdentificationChange
{
    /// <summary>
    /// Detailed Reference Information from Nameplate
    /// </summary>
    [Serializable()]
    public class ReferenceInfo : ICloneable
    {
        /// <summary>
        /// These start as empty strings, while the auto-properties default to null, so callers may
        /// read SinglePhase and ThreePhase without a null check.
        /// </summary>
        private string singlePhase = string.Empty;
        private string threePhase = string.Empty;

        /// <summary>
        /// get Reference Value
        /// </summary>
        public string Reference { get; set; }

        /// <summary>
        /// Input Phase of the Drive
        /// </summary>
        public string SinglePhase
        {
            get { return singlePhase; }
            set { singlePhase = value; }
        }

        /// <summary>
        /// Input Phase of the Drive
        /// </summary>
        public string ThreePhase
        {
            get { return threePhase; }
            set { threePhase = value; }
        }

        /// <summary>
        /// get IP Value
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// get HP Value
        /// </summary>
        public string HP { get; set; }

        /// <summary>
        /// get Power Value
        /// </summary>
        public string Power { get; set; }

        /// <summary>
        /// get Family Value
        /// </summary>
        public string Family { get; set; }

        /// <summary>
        /// get Current value
        /// </summary>
        public string Current { get; set; }

        /// <summary>
        /// get Country standard value
        /// </summary>
        public string CountryStandard { get; set; }

        /// <summary>
        /// get Firmware version value
        /// </summary>
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Represents the value of NCV (VSD Control Mode)
        /// </summary>
        public string NCV { get; set; }

        /// <summary>
        /// Represents the voltage point for the calibration
        /// </summary>
        public string VCAL { get; set; }

        /// <summary>
        /// Represents the weight value for the calibration
        /// </summary>
        public string WCAL { get; set; }

        /// <summary>
        /// Represents the value of the rated power for calibration
        /// </summary>
        public string PWRC { get; set; }

        /// <summary>
        /// Represents the load on output for calibration
        /// </summary>
        public string PWRCV { get; set; }

        /// <summary>
        /// Represents a Boolean value, if the power cell is active, or NOT ACTIVE
        /// </summary>
        public string BAFC { get; set; }

        /// <summary>
        /// Represents a voltage (in Volts)
        /// </summary>
        public string PWIC { get; set; }

        /// <summary>
        /// Represents a voltage (in Volts)
        /// </summary>
        public string PWVU { get; set; }

        /// <summary>
        /// GetHashCode is not overridden here, so hash-based collections may not group records
        /// whose references match.
        /// </summary>
        public override bool Equals(object obj)
        {
            ReferenceInfo refInfo = null;
            // The null test is redundant with the "as" cast, which already yields null for null
            // input.
            if (null != obj)
            {
                refInfo = obj as ReferenceInfo;
            }
            // Two records are equal only when the other is a ReferenceInfo whose Reference is
            // non-empty and equal to this one, by ordinal, case-sensitive comparison. Two records
            // with empty or null references are never equal, so equality is not reflexive for
            // them.
            return ((refInfo != null) && (!string.IsNullOrEmpty(refInfo.Reference)) && (string.Equals(Reference, refInfo.Reference)));
        }

        #region ICloneable Members

        public object Clone()
        {
            // Shallow copy: every field is a string, so the clone shares no mutable state with the
            // source, and later edits to either record do not affect the other.
            return this.MemberwiseClone();
        }

        #endregion

    }
}

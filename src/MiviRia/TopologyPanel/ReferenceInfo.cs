/*
 * Holds the string attributes of a device reference as a serializable, cloneable value. Identity
 * is the Reference text alone.
 */
using System;
namespace MiviRia.TopologyPanel
{
    [Serializable]
    public class ReferenceInfo : ICloneable
    {
        public string Reference { get; set; }
        public string IP { get; set; }
        public string HP { get; set; }
        public string Power { get; set; }
        public string Family { get; set; }
        public string Current { get; set; }
        public string FirmwareVersion { get; set; }
        public object CountryStandard { get; set; }

        /// <summary>
        ///   Les champs de VCAL et NCV d'un MCE
        /// </summary>
        public string NCV { get; set; }
        public string VCAL { get; set; }

        /// <summary>
        /// These two default to an empty string, while the auto-properties above start as null. The
        /// setter still accepts null.
        /// </summary>
        private string singlePhase = string.Empty;
        public String SinglePhase
        {
            get { return singlePhase; }
            set { singlePhase = value; }
        }

        private string threePhase = string.Empty;
        public String ThreePhase
        {
            get { return threePhase; }
            set { threePhase = value; }
        }

        #region Object Members

        public override bool Equals(object obj)
        {
            ReferenceInfo otherInfo = null;
            if(obj != null)
                otherInfo = obj as ReferenceInfo;
            // Equality needs a non-empty Reference on the other object. So two instances both with
            // Reference "A" are equal, but an instance whose Reference is null or "" is not even
            // equal to itself.
            return (otherInfo != null) &&
                !string.IsNullOrEmpty(otherInfo.Reference) &&
                string.Equals(Reference, otherInfo.Reference);
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
          // MemberwiseClone makes a shallow copy, so the clone shares the same CountryStandard
          // object with the original.
          return this.MemberwiseClone();
        }

        #endregion
    }
}

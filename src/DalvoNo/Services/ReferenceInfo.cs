using System;
using System.Runtime.CompilerServices;

namespace DalvoNo.Services
{
    /// <summary>
    /// Class to hold the reference and its dependancies
    /// </summary>
    [Serializable]
    public class ReferenceInfo : ICloneable
    {
        #region Properties
        /// <summary>
        /// Get/set the reference
        /// </summary>
        public string Reference { get; set; }
        /// <summary>
        /// Get/Set Hp
        /// </summary>
        public string HP { get; set; }
        /// <summary>
        /// Get/Set Power
        /// </summary>
        public string Power { get; set; }
        /// <summary>
        /// Get/Set Family
        /// </summary>
        public string Family { get; set; }
        /// <summary>
        /// Get/Set Current
        /// </summary>
        public string Current { get; set; }
        /// <summary>
        /// Get/set firmwareVersion
        /// </summary>
        public string FirmwareVersion { get; set; }
        public string SinglePhase
        {
            get { return singlePhase; }
            set { singlePhase = value; }
        }
        public string ThreePhase
        {
            get { return threePhase; }
            set { threePhase = value; }
        }
        private string singlePhase = string.Empty;
        private string threePhase = string.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Overriding Equals method for the class
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            ReferenceInfo refObj = null;
            if(obj != null)
            {
                refObj = obj as ReferenceInfo;
            }
            return (refObj != null) && (!string.IsNullOrEmpty(refObj.Reference)) && (string.Equals(Reference, refObj.Reference));
        }
        /// <summary>
        /// Implementing ICloneable
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }
}

using System;
using System.Diagnostics.CodeAnalysis;

namespace CalveRen
{
    /// <summary>
    /// class information to store the values for the motor power formula
    /// </summary>
    [Serializable]
    public class MotorPowerFormulaParameters
    {
        #region NPR Public Property
        /// <summary>
        /// Gets or sets NPR.
        /// </summary>
        /// <value>
        /// The NPR.
        /// </value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "NPR", Justification = "NPR means Nominal Power")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Get/Set methods needed for serialization")]
        public string NPR { get; set; }
        #endregion

        #region NCR Public Property
        /// <summary>
        /// Gets or sets NCR.
        /// </summary>
        /// <value>
        /// The NCR.
        /// </value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "NCR", Justification = "NCR means Nominal Current")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Get/Set methods needed for serialization")]
        public string NCR { get; set; }
        #endregion

        #region UNS Public Property
        /// <summary>
        /// Gets or sets UNS.
        /// </summary>
        /// <value>
        /// The UNS.
        /// </value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "UNS", Justification = "UNS means Nominal Voltage")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Get/Set methods needed for serialization")]
        public string UNS { get; set; }
        #endregion

        #region COSPHI Public Property
        /// <summary>
        /// Gets or sets Cosine phi.
        /// </summary>
        /// <value>
        /// The COSPHI.
        /// </value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "COSPHI", Justification = "COSPHI means Cosine Phi")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Get/Set methods needed for serialization")]
        public string CosinePhi { get; set; }
        #endregion
    }
}

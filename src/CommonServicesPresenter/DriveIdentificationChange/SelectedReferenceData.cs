/*
 * Holds a selected drive reference's descriptive values as plain read-write string properties,
 * with no logic, defaults or validation.
 */
using System;

namespace CommonServicesPresenter.DriveIdentificationChange
{

    /// <summary>
    /// Formatters that honor this attribute store each auto-property's compiler-generated backing
    /// field, so renaming a property changes the stored shape.
    /// </summary>
    [Serializable]
    public class SelectedReferenceData
    {
        /// <summary>
        /// Every property starts as null until assigned, so readers must handle null for any value
        /// left unset.
        /// </summary>
        public string Family { get; set; }
        public string Reference { get; set; }
        public string Version { get; set; }
        public string IP { get; set; }
        public string Power { get; set; }
        public string NCV { get; set; }
        public string VCAL { get; set; }
        public string WCAL { get; set; }
        public string PWRC { get; set; }
        public string PWRCV { get; set; }
        public string BAFC { get; set; }
        public string PWIC { get; set; }
        public string PWVU { get; set; }
        public string VOPT { get; set; }
        public string Voltage { get; set; }
        public string Current { get; set; }
        public string CountryStnadard { get; set; }
        public string DeviceName { get; set; }
        /// <summary>
        /// The three option board values are independent; nothing here orders, links or checks
        /// them.
        /// </summary>
        public string OptionBoard1 { get; set; }
        public string OptionBoard2 { get; set; }
        public string OptionBoard3 { get; set; }
        public string HardwareType { get; set; }
        public string Series { get; set; }
        public string SerialNo { get; set; }
        public string SFE1 { get; set; }

    }
}

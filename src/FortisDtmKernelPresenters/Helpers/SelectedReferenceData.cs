/*
 * Carries summary identification values for a selected drive reference as strings.
 * ReadTopology.GetCharacteristics fills the reference, hardware type, voltage, power, current and
 * device name, and leaves the other properties null.
 */
namespace FortisDtmKernelPresenters.Helpers
{
    /// <summary>
    /// Marked serializable so instances can be persisted or copied by .NET serialization; all
    /// members are string auto-properties with no logic.
    /// </summary>
    [System.Serializable()]
    public class SelectedReferenceData
    {
        public string Family
        {
            get;
            set;
        }

        public string Reference
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }
        public string IP
        {
            get;
            set;
        }
        public string Power
        {
            get;
            set;
        }
        public string Voltage
        {
            get;
            set;
        }
        public string Current
        {
            get;
            set;
        }
        public string DeviceName
        {
            get;
            set;
        }
        public string OptionBoard1
        {
            get;
            set;
        }
        public string OptionBoard2
        {
            get;
            set;
        }
        public string OptionBoard3
        {
            get;
            set;
        }
        public string HardwareType
        {
            get;
            set;
        }

    }
}

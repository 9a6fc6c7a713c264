/*
 * Holds a device's code, description and logical address as strings.
 */
namespace ValriZo.Print
{
    /// <summary>
    /// Value type, so each assignment copies all three fields.
    /// </summary>
    struct DeviceParam
    {
        public string Code;
        public string Description;
        public string LogicalAddress;
    }
}

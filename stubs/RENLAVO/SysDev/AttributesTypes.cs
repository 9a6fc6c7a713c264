// Stand-in for the missing device-architecture library: AttributesTypes, the ids of the common attributes of a parameter.
namespace RENLAVO.SysDev
{
    /// <summary>Ids of the attributes every device parameter has.</summary>
    public static class AttributesTypes
    {
        public const string Value = "Value";
        public const string ModbusAddress = "mbAddress";
    }
}

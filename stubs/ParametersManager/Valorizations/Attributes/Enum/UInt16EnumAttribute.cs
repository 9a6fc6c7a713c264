// Stand-in for the missing framework's parameter model: UInt16EnumAttribute, an enumerated attribute stored in a ushort.
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public class UInt16EnumAttribute : EnumAttribute<ushort>
    {
        public UInt16EnumAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

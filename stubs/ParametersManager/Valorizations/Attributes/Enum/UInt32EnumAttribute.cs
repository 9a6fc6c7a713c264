// Stand-in for the missing framework's parameter model: UInt32EnumAttribute, an enumerated attribute stored in a uint.
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public class UInt32EnumAttribute : EnumAttribute<uint>
    {
        public UInt32EnumAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

// Stand-in for the missing framework's parameter model: Int16EnumAttribute, an enumerated attribute stored in a short.
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public class Int16EnumAttribute : EnumAttribute<short>
    {
        public Int16EnumAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

// Stand-in for the missing framework's parameter model: Int32EnumAttribute, an enumerated attribute stored in a int.
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public class Int32EnumAttribute : EnumAttribute<int>
    {
        public Int32EnumAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

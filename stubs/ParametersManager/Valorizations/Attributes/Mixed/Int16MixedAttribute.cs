// Stand-in for the missing framework's parameter model: Int16MixedAttribute, a mixed attribute stored in a short.
namespace ParametersManager.Valorizations.Attributes.Mixed
{
    public class Int16MixedAttribute : MixedAttribute<short>
    {
        public Int16MixedAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

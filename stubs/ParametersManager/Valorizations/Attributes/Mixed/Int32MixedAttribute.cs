// Stand-in for the missing framework's parameter model: Int32MixedAttribute, a mixed attribute stored in a int.
namespace ParametersManager.Valorizations.Attributes.Mixed
{
    public class Int32MixedAttribute : MixedAttribute<int>
    {
        public Int32MixedAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

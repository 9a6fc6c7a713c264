// Stand-in for the missing framework's parameter model: UInt32MixedAttribute, a mixed attribute stored in a uint.
namespace ParametersManager.Valorizations.Attributes.Mixed
{
    public class UInt32MixedAttribute : MixedAttribute<uint>
    {
        public UInt32MixedAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

// Stand-in for the missing framework's parameter model: UInt16MixedAttribute, a mixed attribute stored in a ushort.
namespace ParametersManager.Valorizations.Attributes.Mixed
{
    public class UInt16MixedAttribute : MixedAttribute<ushort>
    {
        public UInt16MixedAttribute(string id, IElement parent)
            : base(id, parent)
        {
        }
    }
}

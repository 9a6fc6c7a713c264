// Stand-in for the missing framework's parameter model: AttributeSet, an element that holds attributes (base of parameters).
namespace ParametersManager.Valorizations
{
    /// <summary>Element holding attributes by id.</summary>
    public abstract class AttributeSet : Element
    {
        protected AttributeSet(string id, IElement parent)
            : base(id, parent)
        {
        }

        public abstract ParametersManager.Valorizations.Attributes.IExtendedAttribute GetAttribute(string attributeId);
    }
}

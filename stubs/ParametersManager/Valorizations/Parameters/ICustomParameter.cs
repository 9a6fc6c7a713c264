// Stand-in for the missing framework's parameter model: ICustomParameter, a parameter class with custom (computed) attributes.
namespace ParametersManager.Valorizations.Parameters
{
    public interface ICustomParameter : IParameter
    {
        bool IsModifiedFromDefault { get; set; }

        bool IsAttributeModified(string attributeId);

        void ApplyAttributeChanges();

        void ApplyAttributeChanges(string attributeId, string newValue);

        void CancelAttributeChanges();

        void CancelAttributeChanges(string attributeName);

        bool HasModifiedAttributes();
    }
}

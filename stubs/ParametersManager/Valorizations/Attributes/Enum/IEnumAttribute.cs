// Stand-in for the missing framework's parameter model: IEnumAttribute, the face of an attribute of an enumerated type.
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public interface IEnumAttribute : IEnumerableAttribute
    {
    }
}

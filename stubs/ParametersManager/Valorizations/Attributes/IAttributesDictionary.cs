// Stand-in for the missing framework's parameter model: IAttributesDictionary, the properties of an attribute in their order.
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes
{
    public interface IAttributesDictionary : IList<IAttribute>
    {
    }

    public class AttributesDictionary : List<IAttribute>, IAttributesDictionary
    {
    }
}

// Stand-in for the missing framework's parameter model: IEnumerableAttribute, an attribute whose values carry codes and labels.
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes.Enum
{
    public interface IEnumerableAttribute : IAttribute
    {
        IList<string> GetPossibleValues();

        IList<string> GetPossibleDisplayedValues();

        string GetDisplayedValueFromCode(string code);

        string GetCodeValueFromDisplayedValue(string displayedValue);
    }
}

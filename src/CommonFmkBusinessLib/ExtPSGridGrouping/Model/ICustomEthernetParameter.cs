using ParametersManager.Valorizations.Parameters;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model
{
    /// <summary>
    /// A parameter of an Ethernet option whose value is computed by the option, not written by the
    /// user: the grid forwards changes of its current value to the view.
    /// </summary>
    public interface ICustomEthernetParameter : IParameter
    {
    }
}

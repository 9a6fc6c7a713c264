// Stand-in for the missing framework's parameter model: IAttributeValueChangedHandler, the ValueChanged event type.
namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>Raised after the value of an attribute changed; sender is the source given to ChangeFrom.</summary>
    public delegate void IAttributeValueChangedHandler(object sender, IAttribute attribute);
}

// Stand-in for the missing framework's parameter model: AttributeChangedEventHandler, the IParameter.AttributeChanged event type.
namespace ParametersManager.Valorizations.Parameters
{
    /// <summary>Raised by a parameter (sender) when one of its attributes changed.</summary>
    public delegate void AttributeChangedEventHandler(object sender, AttributeChangedEventArgs e);
}

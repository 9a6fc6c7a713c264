namespace ScopeGUI.IView
{
    /// <summary>
    /// The trigger widget as seen by TriggerController.
    /// </summary>
    public interface ITriggerView
    {
    }
}

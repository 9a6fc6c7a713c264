namespace ScopeGUI.IView
{
    /// <summary>
    /// A scope widget (channel, trigger, sampling, ...).
    /// </summary>
    public interface IWidgetBase
    {
    }
}

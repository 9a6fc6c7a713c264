namespace ScopeGUI.IView
{
    /// <summary>
    /// The trace widget as seen by TraceController.
    /// </summary>
    public interface ITraceView
    {
    }
}

namespace ScopeGUI.IView
{
    /// <summary>
    /// The scope screen as seen by ScopeController (no members are called through it).
    /// </summary>
    public interface IScopeView
    {
    }
}

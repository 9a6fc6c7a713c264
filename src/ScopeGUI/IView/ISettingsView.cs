namespace ScopeGUI.IView
{
    /// <summary>
    /// The parameter settings widget as seen by SettingsController.
    /// </summary>
    public interface ISettingsView
    {
    }
}

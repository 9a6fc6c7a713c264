namespace GUILibraryInterfaces.BaseClassContainer
{
    /// <summary>
    /// Creates the panel registered under a panel id, with its presenters wired. The GUI manager
    /// gives one to each panel it creates (PanelContainer.PanelProvider).
    /// </summary>
    public interface IPanelProvider
    {
        IPanelContainer GetPanel(string panelId, IPanelContainer requester);
    }
}

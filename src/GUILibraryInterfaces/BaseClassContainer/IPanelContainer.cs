using GUILibraryInterfaces.UIPresenter;

namespace GUILibraryInterfaces.BaseClassContainer
{
    /// <summary>
    /// Screen-side panel as seen by the GUI manager and by the screens that host other panels.
    /// </summary>
    public interface IPanelContainer
    {
        string PanelId { get; }

        bool IsUnloaded { get; }

        bool CanBeClosed { get; set; }

        bool DisplayWarningBeforeClosing { get; set; }

        void SetPanelId(string panelId);

        HMIPresenter CreateHMIPresenter(string id);

        HMIPresenter GetHMIPresenter(string id);

        void BuildLayout(string context);

        void DestroyLayout();

        void Unload();

        void SetPropertyValue(string propertyName, object propertyValue);

        object GetPropertyValue(string propertyName);

        void ApplyProperty(string propertyName, object propertyValue);

        void SetPresenterProperty(string propertyName, string propertyValue);
    }
}

using System.Collections.Generic;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Property access of a business presenter as seen by the widget that owns it.
    /// </summary>
    public interface IWidgetPresenter
    {
        void ApplyProperty(string panelId, string propertyName, object propertyValue);
        void SetPropertyValue(string panelId, string propertyName, object propertyValue);
        object GetPropertyValue(string propertyName);
        bool IsPropertySupported(string propertyName);
        bool UpdatePropertyValue(string propertyName, object propertyValue);
        Dictionary<string, object> GetPropertiesValues();
    }
}

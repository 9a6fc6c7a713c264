using System.Collections.Generic;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Property reading side of the business presenter. The base store is the one returned by
    /// GetPropertiesValues, so a subclass that keeps its own store overrides both.
    /// </summary>
    public abstract partial class BusinessPresenter
    {
        /// <summary>
        /// Returns the value stored under propertyName, or null when the presenter has no such
        /// property.
        /// </summary>
        public virtual object GetPropertyValue(string propertyName)
        {
            object value = null;
            Dictionary<string, object> values = GetPropertiesValues();

            if (values != null && propertyName != null && values.ContainsKey(propertyName))
            {
                value = values[propertyName];
            }

            return value;
        }

        /// <summary>
        /// The panel id the presenter was initialized with (null before InitializePresenter).
        /// </summary>
        public string PanelId
        {
            get { return panelId; }
        }
    }
}

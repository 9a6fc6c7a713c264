using System;

namespace HMIDeviceLibrary.Monitoring
{
    /// <summary>
    /// A link the monitoring business side registered for a widget: parameter id, widget and
    /// attribute; sent back with each new attribute value (UpdateChildControl).
    /// </summary>
    [Serializable]
    public class RegisterdMonitoringItem
    {
        public RegisterdMonitoringItem()
        {
        }

        public RegisterdMonitoringItem(string paramId, string widgetId, string attributeName)
        {
            ParamId = paramId;
            WidgetId = widgetId;
            AttributeName = attributeName;
        }

        public string ParamId { get; set; }

        public string WidgetId { get; set; }

        public string AttributeName { get; set; }

        public override string ToString()
        {
            return ParamId + "/" + WidgetId + "/" + AttributeName;
        }
    }
}

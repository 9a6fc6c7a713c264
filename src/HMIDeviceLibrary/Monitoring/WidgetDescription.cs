using System;

namespace HMIDeviceLibrary.Monitoring
{
    /// <summary>
    /// One widget of a monitoring child: which attribute of the monitored parameter it shows
    /// (AttributeName, e.g. "DisplayedValue") and how ("Value" text, "Bar" between Minimum and
    /// Maximum, "Led" on/off).
    /// </summary>
    [Serializable]
    public class WidgetDescription
    {
        public WidgetDescription()
        {
            WidgetType = "Value";
        }

        public WidgetDescription(string id, string widgetType, string attributeName, string caption)
        {
            Id = id;
            WidgetType = widgetType;
            AttributeName = attributeName;
            Caption = caption;
        }

        public string Id { get; set; }

        /// <summary>"Value" (default), "Bar" or "Led".</summary>
        public string WidgetType { get; set; }

        public string AttributeName { get; set; }

        public string Caption { get; set; }

        public string Unit { get; set; }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public override string ToString()
        {
            return Id + " (" + WidgetType + ":" + AttributeName + ")";
        }
    }
}

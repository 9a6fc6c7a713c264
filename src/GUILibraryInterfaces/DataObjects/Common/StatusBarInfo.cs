using System;

namespace GUILibraryInterfaces.DataObjects.Common
{
    /// <summary>
    /// One property of a status bar tool: the area (tool) it belongs to, the property it sets
    /// (label text, colour, tooltip, icon, progress bar bounds/value...), the kind of tool and the
    /// current value the business side pushes to the status bar.
    /// </summary>
    [Serializable]
    public class StatusBarInfo
    {
        /// <summary>Kind of status bar tool.</summary>
        public enum StatusType
        {
            ICONLABELTYPE = 0,
            PROGRESSBARTYPE = 1
        }

        public StatusBarInfo(string area, string propertyName)
            : this(area, propertyName, StatusType.ICONLABELTYPE)
        {
        }

        public StatusBarInfo(string area, string propertyName, StatusType type)
        {
            Area = area;
            PropertyName = propertyName;
            Type = type;
        }

        /// <summary>Area (tool) of the status bar.</summary>
        public string Area { get; private set; }

        /// <summary>Property of the tool the value is for.</summary>
        public string PropertyName { get; private set; }

        public StatusType Type { get; private set; }

        /// <summary>Current value (text, colour name, image, number...).</summary>
        public object Value { get; set; }

        public override string ToString()
        {
            return Area + "." + PropertyName + "=" + Value;
        }
    }
}

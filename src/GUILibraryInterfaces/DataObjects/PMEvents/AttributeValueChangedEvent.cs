using System;

namespace GUILibraryInterfaces.DataObjects.PMEvents
{
    /// <summary>
    /// A parameter-model attribute changed: its path and the value now.
    /// </summary>
    [Serializable]
    public class AttributeValueChangedEvent : EventArgs
    {
        public AttributeValueChangedEvent(string attributePath, object newValue)
        {
            AttributePath = attributePath;
            NewValue = newValue;
        }

        public string AttributePath { get; private set; }

        public object NewValue { get; private set; }
    }
}

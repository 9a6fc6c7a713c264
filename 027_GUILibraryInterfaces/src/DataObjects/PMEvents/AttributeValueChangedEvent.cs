using System;

namespace GUILibraryInterfaces.DataObjects.PMEvents
{
    /// <summary>
    /// A parameter-model attribute changed: its path, the value before and the value now.
    /// </summary>
    [Serializable]
    public class AttributeValueChangedEvent : EventArgs
    {
        public AttributeValueChangedEvent(string attributePath, object oldValue, object newValue)
        {
            AttributePath = attributePath;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string AttributePath { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}

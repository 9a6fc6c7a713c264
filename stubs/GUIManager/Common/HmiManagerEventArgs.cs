// Stand-in for the missing GUI manager: HmiManagerEventArgs, an event sent by a service to the screen-side manager (e.g. "ShowDtmCHMFile").
using System;

namespace GUIManager.Common
{
    /// <summary>Data of GUIManagerBrick.HmiManagerEventOccured.</summary>
    public class HmiManagerEventArgs : EventArgs
    {
        public HmiManagerEventArgs(string eventName, object value)
        {
            EventName = eventName;
            Value = value;
        }

        public string EventName { get; private set; }

        public object Value { get; private set; }
    }
}

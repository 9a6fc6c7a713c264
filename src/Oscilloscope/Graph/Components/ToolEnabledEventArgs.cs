/*
 * Two event-argument types pair a tool name with one flag, enabled in one and checked in the
 * other; the private setters mean only the constructors assign either value.
 */
using System;


namespace Oscilloscope.Graph.Components
{
    public class ToolEnabledEventArgs : EventArgs
    {
        public string Name { get; private set; }
        public bool Enabled { get; private set; }
        public ToolEnabledEventArgs(string name, bool enabled)
        {
            Name = name;
            Enabled = enabled;
        }
    }
    public class ToolCheckedEventArgs : EventArgs
    {
        public string Name { get; private set; }
        public bool Checked { get; private set; }
        /// <summary>
        /// The name is stored as given, so it may be null.
        /// </summary>
        public ToolCheckedEventArgs(string name, bool c)
        {
            Name = name;
            Checked = c;
        }
    }
}

namespace ScopeGUI.Architecture
{
    using System;

    /// <summary>
    /// Implements the scope state enable event arguments.
    /// </summary>
    public class ScopeStateEnableEventArgs : EventArgs
    {
        private readonly bool enable;

        /// <summary>
        /// Initializes a new instance of the ScopeStateEnableEventArgs class.
        /// </summary>
        /// <param name="enable">Enable flag</param>
        public ScopeStateEnableEventArgs(bool enable)
        {
            // Carries the requested scope enable state to event handlers; it cannot change after
            // construction.
            this.enable = enable;
        }

        /// <summary>
        /// Gets a value indicating whether the scope state is enabled.
        /// </summary>
        public bool Enable
        {
            get
            {
                return this.enable;
            }
        }
    }
}

/*
 * Event data holding a single StartStop value, which any holder can reassign after construction.
 */
#region

using System;
using ScopeCommon;

#endregion

namespace ScopePanel.Widgets.Trigger
{
    public class TriggerInfoUpdatedEventArgs : EventArgs
    {
        #region Constructors

        public TriggerInfoUpdatedEventArgs()
        {
            // A new instance reads Start until something sets Type.
            Type = StartStop.Start;
        }

        #endregion

        #region Properties

        public StartStop Type { get; set; }

        #endregion
    }
}

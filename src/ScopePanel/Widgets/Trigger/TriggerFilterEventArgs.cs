/*
 * Event data that carries one StartStop value and one filter value. Both are set in the
 * constructor, with the StartStop first, and are read back through get-only properties.
 */
#region

using System;
using ScopeCommon;

#endregion

namespace ScopePanel.Widgets.Trigger
{
    public class TriggerFilterEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are readonly, so an instance keeps its constructor values for its whole
        /// life.
        /// </summary>
        private readonly double filter;
        private readonly StartStop triggerStartStopType;

        public TriggerFilterEventArgs(StartStop startStop, double filter)
        {
            triggerStartStopType = startStop;
            this.filter = filter;
        }

        public StartStop TriggerStartStopType
        {
            get
            {
                return triggerStartStopType;
            }
        }

        public double Filter
        {
            get
            {
                return filter;
            }
        }
    }
}

/*
 * Event data that carries one StartStop value and one delay value. Both are set in the
 * constructor, with the StartStop first, and are read back through get-only properties.
 */
#region

using System;
using ScopeCommon;

#endregion

namespace ScopePanel.Widgets.Trigger
{
    public class TriggerDelayEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are readonly, so an instance keeps its constructor values for its whole
        /// life.
        /// </summary>
        private readonly double delay;
        private readonly StartStop triggerStartStopType;

        public TriggerDelayEventArgs(StartStop startStop, double delay)
        {
            triggerStartStopType = startStop;
            this.delay = delay;
        }

        public StartStop TriggerStartStopType
        {
            get
            {
                return triggerStartStopType;
            }
        }

        public double Delay
        {
            get
            {
                return delay;
            }
        }
    }
}

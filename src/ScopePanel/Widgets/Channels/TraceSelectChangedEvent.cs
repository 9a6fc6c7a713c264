/*
 * Event data for TraceSelectChanged: a trace id and trace age, set once in the constructor and
 * exposed read-only.
 */
using System;

namespace ScopePanel.Widgets.Channels
{
    public class TraceSelectChangedEvent : System.EventArgs
    {
        private readonly string traceId;
        private readonly int traceAge;

        public TraceSelectChangedEvent(string traceId, int traceAge)
        {
            this.traceId = traceId;
            this.traceAge = traceAge;
        }

        public string TraceId
        {
            get { return traceId; }
        }

        public int TraceAge
        {
            get { return traceAge; }
        }
    }
}

// Stand-in for the missing framework's kernel: the event data of IServicesManager.ErrorNotified / EventNotified / ProgressNotified.
using System;

namespace ArchitectureLayer.Services
{
    /// <summary>A message given to NotifyError.</summary>
    public class ErrorNotifiedEventArgs : EventArgs
    {
        public ErrorNotifiedEventArgs(ErrorLevel level, string message)
        {
            Level = level;
            Message = message;
            Time = DateTime.Now;
        }

        public ErrorLevel Level { get; private set; }

        public string Message { get; private set; }

        public DateTime Time { get; private set; }

        public override string ToString()
        {
            return Level + ": " + Message;
        }
    }

    /// <summary>An event given to NotifyEvent (an event name and its XML).</summary>
    public class EventNotifiedEventArgs : EventArgs
    {
        public EventNotifiedEventArgs(string eventName, string eventXml)
        {
            EventName = eventName;
            EventXml = eventXml;
        }

        public string EventName { get; private set; }

        public string EventXml { get; private set; }
    }
}

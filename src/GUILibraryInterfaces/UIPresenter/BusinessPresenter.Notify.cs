using KernelInterfaces.Techno;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Single-message forms of NotifyHMIEventOccured, used by presenters that push one event at a
    /// time.
    /// </summary>
    public abstract partial class BusinessPresenter
    {
        /// <summary>
        /// Sends one message on BusinessEventOccured; a null message sends nothing and returns false.
        /// </summary>
        public bool NotifyHMIEventOccured(UiEventMessage eventMessage)
        {
            if (eventMessage == null)
            {
                return false;
            }
            return NotifyHMIEventOccured(new UiEventMessage[] { eventMessage });
        }

        /// <summary>
        /// Sends one message on SynchroBusinessEventOccured.
        /// </summary>
        public bool NotifyHMIEventOccured(UiEventMessage eventMessage, bool asynchronousCall)
        {
            if (eventMessage == null)
            {
                return false;
            }
            return NotifyHMIEventOccured(new UiEventMessage[] { eventMessage }, asynchronousCall);
        }
    }
}

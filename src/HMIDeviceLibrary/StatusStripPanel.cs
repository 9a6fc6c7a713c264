/*
 * Base for a 24-pixel strip that displays info values pushed to it by its presenter. The private
 * Presenter picks the EventInfo items out of each incoming message batch and hands their id and
 * value to Show. Show moves to the UI thread when needed and then calls the subclass's ShowInfo.
 * The whole batch is still passed on to the base presenter afterwards.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary
{
    /// <summary>A strip of the device view that shows the EventInfo events of its business presenter.</summary>
    public abstract class StatusStripPanel : FunctionalPanel
    {
        protected readonly ToolTip toolTip = new ToolTip();

        protected StatusStripPanel()
        {
            Height = 24;
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new Presenter(id, this);
        }

        /// <summary>
        /// Subclasses draw one info here. Show only calls it on the UI thread.
        /// </summary>
        protected abstract void ShowInfo(string infoId, object value);

        /// <summary>Shows one info on the UI thread.</summary>
        protected void Show(string infoId, object value)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the info appears after the
                // presenter's loop has moved on. The queued call re-enters Show on the UI thread,
                // where InvokeRequired is false.
                BeginInvoke((MethodInvoker)(() => Show(infoId, value)));
                return;
            }
            ShowInfo(infoId, value);
        }

        private class Presenter : HMIPresenterGeneric
        {
            private readonly StatusStripPanel panel;

            public Presenter(string id, StatusStripPanel panel)
                : base(id, panel)
            {
                this.panel = panel;
            }

            public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
            {
                foreach (UiEventMessage message in eventMessages)
                {
                    EventInfo info = message as EventInfo;
                    if (info != null)
                    {
                        panel.Show(info.InfoId, info.Value);
                    }
                }
                base.SetMessagesFromExternal(eventMessages);
            }
        }
    }
}

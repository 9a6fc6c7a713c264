using System;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using KernelInterfaces.Techno;

namespace DalvoNo
{
    /// <summary>
    /// Screen presenter of a plain page that shows the business side's own events: each event is
    /// handed to the page, on the page's thread, after the common handling.
    /// </summary>
    public class PageEventPresenter : SketchViewCommonHMIPresenter
    {
        private readonly Action<UiEventMessage> onEvent;
        private readonly SketchViewCommonPanel page;

        public PageEventPresenter(string panelId, SketchViewCommonPanel page, Action<UiEventMessage> onEvent)
            : base(panelId, page)
        {
            this.onEvent = onEvent;
            this.page = page;
            // The page's window is made on the thread that creates the page, so that an event from
            // another thread is told apart and handed over even before the page is shown.
            IntPtr handle = page.Handle;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
            UiEventMessage[] messages = eventMessages ?? new UiEventMessage[0];
            if (page.InvokeRequired)
            {
                page.BeginInvoke((MethodInvoker)delegate { Array.ForEach(messages, onEvent); });
            }
            else
            {
                Array.ForEach(messages, onEvent);
            }
        }
    }
}

using System;
using CommonDtmPanels.Common;
using KernelInterfaces.Techno;

namespace DalvoNo
{
    /// <summary>
    /// Screen presenter of a plain page that shows the business side's own events: each event is
    /// handed to the page after the common handling.
    /// </summary>
    public class PageEventPresenter : SketchViewCommonHMIPresenter
    {
        private readonly Action<UiEventMessage> onEvent;

        public PageEventPresenter(string panelId, SketchViewCommonPanel page, Action<UiEventMessage> onEvent)
            : base(panelId, page)
        {
            this.onEvent = onEvent;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
            Array.ForEach(eventMessages ?? new UiEventMessage[0], onEvent);
        }
    }
}

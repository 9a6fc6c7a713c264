// Stand-in for the missing framework's kernel interfaces: UiEventMessage, base of the UI messages pushed by a business presenter to its view presenter.
using System;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the UI messages pushed by a business presenter to its view presenter; the concrete messages derive from it.
    /// </summary>
    [Serializable]
    public class UiEventMessage : UiMessage
    {
        public UiEventMessage()
        {
        }

        public UiEventMessage(string panelId)
            : base(panelId)
        {
        }
    }
}

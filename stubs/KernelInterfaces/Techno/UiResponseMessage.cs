// Stand-in for the missing framework's kernel interfaces: UiResponseMessage, base of the UI messages from a business presenter answering a request.
using System;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the UI messages from a business presenter answering a request; the concrete messages derive from it.
    /// </summary>
    [Serializable]
    public class UiResponseMessage : UiMessage
    {
        public UiResponseMessage()
        {
        }

        public UiResponseMessage(string panelId)
            : base(panelId)
        {
        }
    }
}

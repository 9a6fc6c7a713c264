// Stand-in for the missing framework's kernel interfaces: UiRequestMessage, base of the UI messages from a view presenter to its business presenter.
using System;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the UI messages from a view presenter to its business presenter; the concrete messages derive from it.
    /// </summary>
    [Serializable]
    public class UiRequestMessage : UiMessage
    {
        public UiRequestMessage()
        {
        }

        public UiRequestMessage(string panelId)
            : base(panelId)
        {
        }
    }
}

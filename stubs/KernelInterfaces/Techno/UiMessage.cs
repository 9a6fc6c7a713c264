// Stand-in for the missing framework's kernel interfaces: UiMessage, the base of the messages between a view presenter and its business presenter.
using System;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Base of the UI messages: the id of the panel the message belongs to.
    /// </summary>
    [Serializable]
    public abstract class UiMessage
    {
        protected UiMessage()
        {
        }

        protected UiMessage(string panelId)
        {
            PanelId = panelId;
        }

        /// <summary>Id of the panel (presenter pair) the message belongs to.</summary>
        public string PanelId { get; set; }

        public override string ToString()
        {
            return GetType().Name + "[" + PanelId + "]";
        }
    }
}

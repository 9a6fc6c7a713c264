// Stand-in for the missing UI messages library: UIDtmRequestMessage, a serializable UiRequestMessage whose subclasses write their own fields.
using System;
using System.Runtime.Serialization;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UIBaseMessages
{
    /// <summary>
    /// Serializes the panel id and hands the rest to BuildSerializedSpecificData /
    /// UnbuildSerializedSpecificData of the subclass.
    /// </summary>
    [Serializable]
    public abstract class UIDtmRequestMessage : UiRequestMessage, ISerializable
    {
        private const string PanelIdKey = "UIDtmRequestMessage.PanelId";

        protected UIDtmRequestMessage(string panelId)
            : base(panelId)
        {
        }

        protected UIDtmRequestMessage(SerializationInfo info, StreamingContext context)
            : base(info.GetString(PanelIdKey))
        {
            UnbuildSerializedSpecificData(info, context);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PanelIdKey, this.PanelId);
            BuildSerializedSpecificData(info, context);
        }

        /// <summary>Writes the fields of the subclass.</summary>
        protected abstract void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context);

        /// <summary>Reads back what BuildSerializedSpecificData wrote.</summary>
        protected abstract void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context);
    }
}

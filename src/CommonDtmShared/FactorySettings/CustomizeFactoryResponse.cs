/*
 * Carries the outcome of a factory-settings customization back to a UI panel as an error text, a
 * success flag and the dialog type to show. Its fields get serialized through the base class's
 * build and unbuild hooks under fixed string keys.
 */
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace CommonDtmShared.FactorySettings
{
    [System.Serializable]
    public class CustomizeFactoryResponse : UIDtmResponseMessage
    {        
		public  string errorMessage;
        public  bool result;
        public CommonEnums.DialogMessageType dialogMessageType;
        #region [Serialization]

        protected CustomizeFactoryResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CustomizeFactoryResponse(string panelId)
            : base(panelId)
        {
        }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("errorMessage", this.errorMessage);
            info.AddValue("result", this.result);
            info.AddValue("dialogMessageType", this.dialogMessageType);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Keys must match those written in BuildSerializedSpecificData, since a missing name
            // makes SerializationInfo throw.
            this.errorMessage = info.GetString("errorMessage");
            this.result = info.GetBoolean("result");
            // The enum was stored boxed, so GetInt32 converts it to its integer value and the cast
            // restores the enum.
            this.dialogMessageType = (CommonEnums.DialogMessageType)info.GetInt32("dialogMessageType");
        }

        #endregion

    }
}

/*
 * Request and response messages for diagnostic services, built on UIDtmRequestMessage and
 * UIDtmResponseMessage. The request adds a currentPassword field and the response adds error and
 * status; each class writes its own fields in BuildSerializedSpecificData and reads them back in
 * UnbuildSerializedSpecificData under the same names, while the protected SerializationInfo
 * constructors hand deserialization to the base.
 */
namespace CommonDtmShared.DiagnosticServices
{
    using RENLAVO.SysDev.Architecture;
    using DriveTransportServices.DriveTransportTypes;
    using System;
    using System.Runtime.Serialization;
    using UIMessagesLibrary.UIBaseMessages;

    [Serializable]
    public class DiagnosticServicesRequest: UIDtmRequestMessage
    {
        public string currentPassword;

        protected DiagnosticServicesRequest(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        public DiagnosticServicesRequest(string panelId)
            : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // This name must match the one read back in UnbuildSerializedSpecificData.
            info.AddValue("currentPassword", currentPassword);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            currentPassword = info.GetString("currentPassword");
        }
    }

    [Serializable]
    public class DiagnosticServicesResponse: UIDtmResponseMessage
    {
        public string error;
        public bool status;

        protected DiagnosticServicesResponse(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        public DiagnosticServicesResponse(string panelId) : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("error", error);
            info.AddValue("status", status);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            error = info.GetString("error");
            // Both names must match those written above; GetBoolean fails if status was not
            // stored.
            status = info.GetBoolean("status");
        }
    }
}

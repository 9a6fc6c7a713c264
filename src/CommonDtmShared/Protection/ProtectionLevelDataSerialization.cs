/*
 * Defines request and response message pairs for a protection level check and for writing,
 * changing and removing the password, each tied to a panel id through its base class. Each class
 * writes its own public fields into the SerializationInfo in BuildSerializedSpecificData. It reads
 * them back by the same key strings in UnbuildSerializedSpecificData. Each class has two
 * constructors: a public one that takes the panel id, and a protected (SerializationInfo,
 * StreamingContext) one used for deserialization. Both pass straight to the base.
 */
using System;
using System.Runtime.Serialization;
using UIMessagesLibrary.UIBaseMessages;

namespace CommonDtmShared.Protection
{
    [Serializable]
    public class ProtectionLevelRequest : UIDtmRequestMessage
    {
        /// <summary>
        /// Stored under the key "protectionLevelRequest". A null value round-trips as null, because
        /// GetString returns null for a stored null.
        /// </summary>
        public string protectionLevelRequest;

        /// <summary>
        /// Does no work of its own. This class's field is restored only in
        /// UnbuildSerializedSpecificData.
        /// </summary>
        protected ProtectionLevelRequest(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }

        public ProtectionLevelRequest(string panelId) : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // This key must match the one read in UnbuildSerializedSpecificData. GetString throws
            // SerializationException when a key is absent, so renaming only one side breaks
            // deserialization.
            info.AddValue("protectionLevelRequest", protectionLevelRequest);

        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            protectionLevelRequest = info.GetString("protectionLevelRequest");
        }
    }

    [Serializable]
    public class ProtectionLevelResponse : UIDtmResponseMessage
    {
        /// <summary>
        /// Written and read under the key "status". The sender decides what true means.
        /// </summary>
        public bool status;

        protected ProtectionLevelResponse(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }


        public ProtectionLevelResponse(string panelId) : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Kept in step with the GetBoolean call in UnbuildSerializedSpecificData, which looks
            // the value up by name.
            info.AddValue("status", status);

        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            status = info.GetBoolean("status");

        }
    }

    [Serializable]
    public class WritePasswordRequest : UIDtmRequestMessage
    {
        /// <summary>
        /// The password travels in this message as a plain string field, under the key "password".
        /// </summary>
        public string password;

        protected WritePasswordRequest(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }

        public WritePasswordRequest(string panelId)
            : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Null is accepted here and comes back as null from GetString.
            info.AddValue("password", password);

        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            password = info.GetString("password");
        }
    }


    [Serializable]
    public class WritePasswordResponse : UIDtmResponseMessage
    {

        /// <summary>
        /// Carries the outcome of a password write. It defaults to false until the sender sets it.
        /// </summary>
        public bool status;
        protected WritePasswordResponse(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {

        }

        public WritePasswordResponse(string panelId)
            : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("status", status);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            status = info.GetBoolean("status");
        }
    }

    /// <summary>
    /// Holds the current password plus the new one entered twice.
    /// </summary>
    [Serializable]
    public class ModifyPasswordRequest : UIDtmRequestMessage
    {
        public string currentPassword;
        public string newPassword;
        /// <summary>
        /// Carried as its own field. This class never compares it with newPassword.
        /// </summary>
        public string newPasswordAgain;

        protected ModifyPasswordRequest(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }

        public ModifyPasswordRequest(string panelId) :
            base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // SerializationInfo looks values up by name, so the order of these three AddValue
            // calls does not matter. The key strings do.
            info.AddValue("currentPassword", currentPassword);
            info.AddValue("newPassword", newPassword);
            info.AddValue("newPasswordAgain", newPasswordAgain);

        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // All three keys must be present, or GetString throws SerializationException.
            currentPassword = info.GetString("currentPassword");
            newPassword = info.GetString("newPassword");
            newPasswordAgain = info.GetString("newPasswordAgain");

        }
    }

    [Serializable]
    public class ModifyPasswordResponse : UIDtmResponseMessage
    {
        /// <summary>
        /// An integer code sent alongside status. Its meaning is set by whoever fills the response.
        /// </summary>
        public int error;
        public bool status;

        protected ModifyPasswordResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public ModifyPasswordResponse(string panelId)
            : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Both keys are always written, so a default response still deserializes, with error 0
            // and status false.
            info.AddValue("error", error);
            info.AddValue("status", status);

        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // GetInt32 and GetBoolean convert the stored values back to int and bool by key name.
            error = info.GetInt32("error");
            status = info.GetBoolean("status");
        }
    }

    [Serializable]
    public class RemovePasswordRequest : UIDtmRequestMessage
    {
        /// <summary>
        /// Only the current password is sent; no new value is needed to remove it.
        /// </summary>
        public string currentPassword;

        protected RemovePasswordRequest(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }

        public RemovePasswordRequest(string panelId) : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Stored under the same key name as in ModifyPasswordRequest, but each class reads
            // only its own data.
            info.AddValue("currentPassword", currentPassword);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            currentPassword = info.GetString("currentPassword");
        }
    }

    [Serializable]
    public class RemovePasswordResponse : UIDtmResponseMessage
    {
        /// <summary>
        /// Same layout and keys as ModifyPasswordResponse, so both are filled and read the same
        /// way.
        /// </summary>
        public int error;
        public bool status;

        protected RemovePasswordResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public RemovePasswordResponse(string panelId)
            : base(panelId)
        { }

        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("error", error);
            info.AddValue("status", status);

        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // The error code is read first, then status, matching what BuildSerializedSpecificData
            // wrote.
            error = info.GetInt32("error");
            status = info.GetBoolean("status");

        }
    }
}

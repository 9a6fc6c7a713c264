/*
 * Serializable data holders for Ethernet access-control lists, whitelist entries and access
 * levels. Each value comes with flags that mark it as modified, and some types also carry a Cv
 * variant, a modified count or a direct-mode flag. None of the types checks or links its own
 * flags: they start false or zero and change only when a caller sets them.
 */
using System;

namespace CommonDtmShared.Ethernet
{
    [Serializable]
    public class WhiteListControlInfo
    {
        public string IPAddress { get; set; }

        public string AccessLevel { get; set; }

        public bool DirectMode { get; set; }

        public bool IPModified { get; set; }

        public bool IPModifiedCv { get; set; }

        public bool AccessLevelModified { get; set; }

        public bool AccessLevelModifiedCv { get; set; }

        /// <summary>
        /// Resolves to the Ethernet ValueControlTypes enum, not to the ValueControlType enum of the
        /// Common namespace; left unset, it holds IPV4, the zero member.
        /// </summary>
        public ValueControlTypes ValueControlType { get; set; }
    }

    [Serializable]
    public class WhiteListControlInfo1
    {
        public string AclParameterId { get; set; }

        public string IpAddress { get; set; }

        public bool IpModified { get; set; }

        public string SubnetMask { get; set; }

        public bool SubnetMaskModified { get; set; }

        public string ConfigFlag { get; set; }

        public bool ConfigFlagModified { get; set; }

        public string ServicesValue { get; set; }

        public bool ServicesValueModified { get; set; }
    }

    [Serializable]
    public class WhiteListAttributeInfo
    {
        public string ID { get; set; }

        public string Label { get; set; }

        public bool Modified { get; set; }

        public bool ModifiedCv { get; set; }
    }

    [Serializable]
    public class EnableAclInfo
    {
        public string ID { get; set; }

        public string Label { get; set; }

        public bool Modified { get; set; }

        public bool ModifiedCv { get; set; }
    }

    [Serializable]
    public class AccessLevelInfo
    {
        /// <summary>
        /// Index is kept as text here, unlike AclInfo.Index, which is an int.
        /// </summary>
        public string Index { get; set; }

        public string AccessLevel { get; set; }
    }

    [Serializable]
    public class AclInfo
    {
        public string Id { get; set; }

        /// <summary>
        /// Binary serialization of an AclInfo fails unless the object stored here is itself
        /// serializable.
        /// </summary>
        public Object Value { get; set; }

        public bool IsModified { get; set; }

        public bool IsModifiedCv { get; set; }

        public bool IsDirectMode { get; set; }

        public int ModifiedCount { get; set; }

        public int Index { get; set; }
    }

}

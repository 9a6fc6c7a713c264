using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>
    /// Look of the group bars of one kind of node: the element (attribute or property) whose value
    /// picks the bar's style, and the attribute linking the bar to its node.
    /// </summary>
    [Serializable]
    public class GroupBarSettingInfo
    {
        public string GroupBarId { get; set; }

        public string NodeTypeId { get; set; }

        public string LinkAttributeName { get; set; }

        public string StyleElementName { get; set; }

        public eElementType EElementType { get; set; }
    }

    /// <summary>Group bar settings by group bar id.</summary>
    [Serializable]
    public class GroupBarInfoDictionary : Dictionary<string, GroupBarSettingInfo>
    {
        public GroupBarInfoDictionary()
        {
        }

        protected GroupBarInfoDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}

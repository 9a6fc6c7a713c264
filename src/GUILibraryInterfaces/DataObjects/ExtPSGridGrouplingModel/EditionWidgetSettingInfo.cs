using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>The edition widget (cell type) used for cells of one data type.</summary>
    [Serializable]
    public class EditionWidgetSettingInfo
    {
        public EditionWidgetSettingInfo(string id, string dataTypeName, string widgetCtrlId)
        {
            Id = id;
            DataTypeName = dataTypeName;
            WidgetCtrlId = widgetCtrlId;
        }

        public string Id { get; private set; }

        public string DataTypeName { get; private set; }

        /// <summary>Cell type id registered on the grid for the widget.</summary>
        public string WidgetCtrlId { get; private set; }
    }

    /// <summary>Edition widgets by data type name.</summary>
    [Serializable]
    public class EditionWidgetInfoDictionary : Dictionary<string, EditionWidgetSettingInfo>
    {
        public EditionWidgetInfoDictionary()
        {
        }

        protected EditionWidgetInfoDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}

// Stand-in for the missing UI messages library: GetFlatGridSettingsResponse, the flat grid settings (FlatGridSettings).
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetFlatGridSettingsResponse : UiResponseMessage
    {
        public GetFlatGridSettingsResponse(string panelId)
            : base(panelId)
        {
        }

        /// <summary>The settings object (a FlatGridSetting for the flat grid screens).</summary>
        public object FlatGridSettings { get; set; }
    }
}

// Stand-in for the missing UI messages library: GetFlatGridSettingsRequest, a flat grid screen asking for its settings.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetFlatGridSettingsRequest : UiRequestMessage
    {
        public GetFlatGridSettingsRequest(string panelId)
            : base(panelId)
        {
        }
    }
}

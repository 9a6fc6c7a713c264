// Stand-in for the missing UI messages library: SetPSPropertyRqst, a screen setting a property of its business presenter.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class SetPSPropertyRqst : UiRequestMessage
    {
        public SetPSPropertyRqst(string panelId)
            : base(panelId)
        {
        }

        public string PropertyName { get; set; }

        public object PropertyValue { get; set; }
    }
}

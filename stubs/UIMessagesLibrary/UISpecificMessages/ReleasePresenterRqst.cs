// Stand-in for the missing UI messages library: ReleasePresenterRqst, sent by HMIPresenter.Release; the GUI manager answers it by ReleasePresenter().
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class ReleasePresenterRqst : UiRequestMessage
    {
        public ReleasePresenterRqst(string panelId)
            : base(panelId)
        {
        }
    }
}

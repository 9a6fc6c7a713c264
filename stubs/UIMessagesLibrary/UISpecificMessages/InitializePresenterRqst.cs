// Stand-in for the missing UI messages library: InitializePresenterRqst, sent by HMIPresenter.Initialize; the GUI manager answers it by InitializePresenter(panelId).
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class InitializePresenterRqst : UiRequestMessage
    {
        public InitializePresenterRqst(string panelId)
            : base(panelId)
        {
        }

        /// <summary>Design-time property names of the screen.</summary>
        public List<string> listPSPropertiesAttribute = new List<string>();
    }
}

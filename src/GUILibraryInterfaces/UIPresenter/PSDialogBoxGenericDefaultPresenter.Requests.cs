using System.Collections.Generic;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace GUILibraryInterfaces.UIPresenter
{
    /// <summary>
    /// Requests the dialog base does not take itself: a SetInfo stores its value as a functional
    /// property under its InfoId, a GetInfo reads it back. Other requests get no response.
    /// </summary>
    public partial class PSDialogBoxGenericDefaultPresenter
    {
        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            SetInfoRqst setRequest = request as SetInfoRqst;
            GetInfoRqst getRequest = request as GetInfoRqst;

            if (setRequest != null)
            {
                SetPropertyValue(request.PanelId, setRequest.InfoId, setRequest.Value);
                SetInfoRsp setResponse = new SetInfoRsp(request.PanelId);
                setResponse.InfoId = setRequest.InfoId;
                setResponse.Success = true;
                response = setResponse;
            }
            else if (getRequest != null)
            {
                Dictionary<string, object> properties = GetFunctionnalProperties();
                GetInfoRsp getResponse = new GetInfoRsp(request.PanelId);
                getResponse.InfoId = getRequest.InfoId;
                if (properties != null && getRequest.InfoId != null && properties.ContainsKey(getRequest.InfoId))
                {
                    getResponse.Value = properties[getRequest.InfoId];
                }
                response = getResponse;
            }

            return response;
        }
    }
}

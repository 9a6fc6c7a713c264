/*
 * Handles the "DisplayMsg" set-info request by showing an application-modal information box with
 * Continue and Cancel buttons through the user-functions manager. Every other request goes to the
 * base presenter.
 */
using DD.FM.Architecture;
using CommonDtmPresenter.Common;
using UIMessagesLibrary.UISpecificMessages;
using System.Collections.Generic;
using DD.FM;

namespace EvlaFen{
	public class MacroConfigBusinessPresenter : SketchViewCommonBusinessPresenter{

		private const string CFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";

		public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
		{
			SetInfoRqst setInfoRqst = request as SetInfoRqst;
			if (setInfoRqst != null)
			{
				if (setInfoRqst.InfoId == "DisplayMsg")
				{
					SetInfoRsp setInfoRsp = new SetInfoRsp(panelId);
					setInfoRsp.InfoId = "DisplayMsg";

					// The response is returned even when the device brick is missing or fewer than
					// two strings arrive; in those cases no box is shown.
					if (_deviceBrick != null)
					{
						string[] messageArguments = setInfoRqst.Value as string[];
						if (null != messageArguments && messageArguments.Length >= 2)
						{
							// get Function manager
							string domainId = _deviceBrick.Kernel.DomainId;

							DD.FM.Architecture.FunctionsManagerBrick functionManager = _deviceBrick.Kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(domainId + CFunctionManagerBrickPath);

							// Display the message box
							MsgConf msgConf=new MsgConf(MsgIco.Information, MsgStyle.Application_Modal, MsgBt.Continue_Cancel, messageArguments[0]);

							functionManager.DisplayMessageDialogBox(msgConf, new List<string>{messageArguments[1]});
						}
					}
					return setInfoRsp;
				}
			}
			return base.TreatCurrentRequest(request);
		}
	}
}

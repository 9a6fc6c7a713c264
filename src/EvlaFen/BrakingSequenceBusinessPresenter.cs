/*
 * Answers the "AdvancedSettingsDisplayed" info query from the active node of the applicative
 * states, and hands every other request to the base presenter.
 */
using CommonDtmPresenter.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen
{
	public class BrakingSequenceBusinessPresenter : SketchViewCommonBusinessPresenter
	{
		private const string ExtraDataPat = "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		private const string ActiveNodePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveNode";

		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			GetInfoRqst getInfoRqst = request as GetInfoRqst;
			if (getInfoRqst != null)
			{
				if (getInfoRqst.InfoId == "AdvancedSettingsDisplayed")
				{
					// Value starts false, so a missing attribute or any other active node answers
					// false.
					GetInfoRsp getInfoRsp = new GetInfoRsp(panelId) { InfoId = "AdvancedSettingsDisplayed", Value = false };
					// Both lookups go through the current domain's system-device extra-data
					// parameter model, built by joining the domain id and the path with "#".
					ParametersManager.Architecture.ParametersManagerBrick par = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + "#" + ExtraDataPat);
					ParametersManager.Valorizations.Attributes.IAttribute attribute = par.GetElement(ActiveNodePath) as ParametersManager.Valorizations.Attributes.IAttribute;
					if (attribute != null && attribute.AsString().Equals("FunctionsDataSources.TVFunctions.HoistingWizard"))
					{
						getInfoRsp.Value = true;
					}
					return getInfoRsp;
				}
			}
			// Other GetInfo ids and all non-GetInfo requests get the inherited handling.
			return base.TreatCurrentRequest(request);
		}
	}
}

/*
 * Edits the "PumpLowFlow" parameter group as one pending batch. An InitData query registers each
 * parameter's Value attribute, the UI edits those attributes, and a global Apply or Cancel either
 * writes the modified parameters to the drive and commits them or discards them.
 * _writableParameters carries the registrations from InitData until ReleasePresenter, so an Apply
 * before InitData has nothing to write.
 */
using System.Collections.Generic;
using CommonDtmPresenter.Common;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer;
using static CalveRen.MessageIds;

namespace EvlaFen
{
	public class NoFlowBusinessPresenter : SketchViewCommonBusinessPresenter
	{
		/// <summary>
		/// Maps each parameter id to the Value attribute registered for it by InitData.
		/// </summary>
		private readonly Dictionary<string, IAttribute> _writableParameters = new Dictionary<string, IAttribute>();

		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			UiResponseMessage response = null;
			GetInfoRqst getInfoRqst;
			if ((getInfoRqst = (request as GetInfoRqst)) != null)
			{
				if (getInfoRqst.InfoId == "InitData")
				{
					response = GetInfoIdValue(getInfoRqst.InfoId);
				}
				else
				{
					response = base.TreatCurrentRequest(request);
				}
			}
			else
			{
				response = base.TreatCurrentRequest(request);
			}
			return response;
		}

		public override bool ReleasePresenter()
		{
			// Cleared so that a later session starts with no stale attributes.
			_writableParameters.Clear();
			return base.ReleasePresenter();
		}

		/// <summary>
		/// Collects the parent parameter of each modified attribute; attributes whose Parent is not
		/// an IParameter are skipped.
		/// </summary>
		private IList<IParameter> GetModifiedParameters()
		{
			//Getting all modifications
			IList<IParameter> paramList = new List<IParameter>();
			foreach (KeyValuePair<string, IAttribute> keyValue in _writableParameters)
			{
				if ((keyValue.Value != null) && (keyValue.Value.Modified))
				{
					IParameter parameter = keyValue.Value.Parent as IParameter;
					if (parameter != null)
					{
						paramList.Add(parameter);
					}
				}

			}
			return paramList;
		}

		public override PerformActionRspExt ExecuteAction(string actionId, object arguments)
		{
			// Success is preset, so action ids other than ExecuteGlobalAction report success
			// without touching any attribute.
			PerformActionRspExt responseMessage = new PerformActionRspExt(panelId) { Success = true };

			IList<IParameter> modifiedParameters = GetModifiedParameters();
			bool apply = false;
			bool written = false;
			if (actionId == "ExecuteGlobalAction")
			{
				Actions.GlobalActions globalAction = (Actions.GlobalActions)arguments;
				// Because apply stays false for every global action except Apply, those actions
				// reach the loop below and cancel the edits.
				if (globalAction == Actions.GlobalActions.Cancel)
				{
					apply = false;
					responseMessage.Success = true;
				}
				else if (globalAction == Actions.GlobalActions.Apply)
				{
					apply = true;
					responseMessage.Success = ExecuteApplyAction(modifiedParameters, out written);
				}

				// Skipped when the device write failed, so a failed Apply keeps the local edits
				// pending for a retry or a cancel.
				foreach (KeyValuePair<string, IAttribute> entry in _writableParameters)
				{
					IAttribute value = entry.Value;
					if (value != null && (!apply || written))
					{
						if (apply) value.ApplyChanges();
						else value.CancelChanges();
					}
				}
			}
			return responseMessage;
		}

		/// <summary>
		/// Returns true only when there are edits, the write service returns a true first result,
		/// and the IsEditing state is true and switches to false. An empty edit list gives false
		/// with written false, so the edits remain pending. When the write works but IsEditing is
		/// false or will not change, written is true and success is false, so the edits are
		/// committed while the response reports failure.
		/// </summary>
		private bool ExecuteApplyAction(IList<IParameter> modifiedParameters, out bool written)
		{
			bool success = false;
			written = false;
			if (modifiedParameters.Count > 0)
			{
				IDeviceBrick dummyPeripheralClassAlias = kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device");
				object[] results = kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", dummyPeripheralClassAlias, new object[] { modifiedParameters });
				if (results != null)
				{
					if ((bool)results[0])
					{
						success = true;
						written = true;
						string sysDevPath = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
						DeviceBrick systemDeviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(sysDevPath);
						string adjustingModePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing";
						IAttribute attribute = systemDeviceBrick.extraDataParametersManager.GetAttribute(adjustingModePath);
						if (attribute != null && attribute.AsBoolean())
						{
							success = attribute.ChangeFrom(this, false);
						}
						else success = false;
					}
				}
			}
			return success;
		}

		private UiResponseMessage GetInfoIdValue(string infoId)
		{
			GetInfoRsp response = new GetInfoRsp(panelId) { InfoId = infoId };

			if (infoId == "InitData")
			{
				response.Value = GetInitialData();
			}

			return response;
		}

		private object GetInitialData()
		{
			IList<IParameter> parameters = DeviceModel.GetGroup("PumpLowFlow").GetParameters();
			// A group with no parameters answers InitData with false and leaves the map unchanged.
			if (parameters.Count == 0)
				return false;

			foreach (IParameter parameter in parameters)
			{
				IExtendedAttribute valueAttribute = parameter.GetAttribute("Value");
				// Ids already in the map are skipped, so repeated InitData queries do not make
				// Dictionary.Add throw.
				if (valueAttribute != null && !_writableParameters.ContainsKey(parameter.Id))
				{
					_writableParameters.Add(parameter.Id, valueAttribute);
				}
			}
			return true;
		}
	}
}

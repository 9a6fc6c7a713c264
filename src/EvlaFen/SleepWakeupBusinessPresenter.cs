/*
 * Drives a sleep/wake-up panel on top of the common sketch-view presenter. An "InitData" info
 * request walks the device model's "SleepWakeUp" group and stores each parameter's "Value"
 * attribute in writableParameters, keyed by parameter id. Every other request goes to the base
 * class. On the global Apply action, the parameters whose Value attribute is flagged modified are
 * written through the drive device's "WriteSynchronizedParameters" service, and then the system
 * device's IsEditing flag is cleared. Apply only sees parameters collected by an earlier InitData
 * request, and ReleasePresenter empties that shared dictionary.
 */
using System.Collections.Generic;
using CommonDtmPresenter.Common;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen
{
    /// <summary>
    ///     Class SleepWakeupBusinessPresenter
    /// </summary>
    public class SleepWakeupBusinessPresenter : SketchViewCommonBusinessPresenter
    {
        /// <summary>
        /// Value attributes of the sleep/wake-up parameters.
        /// </summary>
        private readonly Dictionary<string, IAttribute> writableParameters = new Dictionary<string, IAttribute>();

        /// <summary>
        /// Treat the current request message.
        /// </summary>
        /// <param name="request">The request message.</param>
        /// <returns>The response message.</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            // Only the "InitData" info id is answered locally; other info ids and all other
            // request types are passed to the base class.
            if (request is GetInfoRqst getInfo)
            {
                if (getInfo.InfoId == "InitData")
                {
                    response = GetInfoIdValue(getInfo.InfoId);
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

        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }

        /// <summary>
        /// Release ressources.
        /// </summary>
        /// <returns></returns>
        public override bool ReleasePresenter()
        {
            // The dictionary is emptied so that a later InitData request rebuilds it from the
            // current device model.
            writableParameters.Clear();
            return base.ReleasePresenter();
        }

        /// <summary>
        /// Return the list of modified parameters
        /// </summary>
        /// <returns>list of parameters</returns>
        private IList<IParameter> GetModifiedParameters()
        {
            // Each dictionary entry contributes at most one parameter, and entries whose attribute
            // is unmodified or has no IParameter parent are skipped.
            IList<IParameter> lModifiedParams = new List<IParameter>();
            foreach (KeyValuePair<string, IAttribute> writableParameter in writableParameters)
            {
                if (writableParameter.Value != null && writableParameter.Value.Modified)
                {
                    if (writableParameter.Value.Parent is IParameter attributeParent)
                    {
                        lModifiedParams.Add(attributeParent);
                    }
                }
            }

            return lModifiedParams;
        }

        /// <summary>
        /// Perform a HMI specific action.
        /// </summary>
        /// <param name="actionId">Action identifier.</param>
        /// <param name="arguments">Action arguments.</param>
        /// <returns>The response message.</returns>
        public override PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // The page's global Apply is handled here; every other action is passed to the base class.
            PerformActionRspExt response = new PerformActionRspExt(panelId) { Success = true };

            // Both the action id and the Apply argument must match; the preset Success is then
            // overwritten by the write outcome, while the else branch replaces the whole response
            // with the base class's.
            if (actionId == "ExecuteGlobalAction" && Equals(arguments, CalveRen.MessageIds.Actions.GlobalActions.Apply))
            {
                response.Success = ExecuteApplyAction(GetModifiedParameters());
            }
            else
            {
                response = base.ExecuteAction(actionId, arguments);
            }

            return response;
        }

        /// <summary>
        /// Write the modified parameters and leave the editing mode.
        /// </summary>
        /// <param name="modifiedParameters">The parameters.</param>
        /// <returns>Success.</returns>
        private bool ExecuteApplyAction(IList<IParameter> modifiedParameters)
        {
            var result = false;
            // With no modified parameters the service is not called and Apply reports false.
            if (modifiedParameters.Count > 0)
            {
                var device = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#DEV#Drive#DeviceModule.DD.Device");

                var domainResult = kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", device, new object[] { modifiedParameters });
                // The first element of the service result is cast to bool, and a true value is
                // required to go on to clearing the edit flag.
                if (domainResult != null && (bool)domainResult[0])
                {
                    result = true;
                    var systemDevicePath = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
                    // The IsEditing flag lives on the system device, not on the drive device that
                    // received the write.
                    var isEditingAttribute = kernel.ElementsProvider.GetElement<DeviceBrick>(systemDevicePath).extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing");
                    // If the flag is missing or already false, the result is reset to false even
                    // though the write itself succeeded.
                    if (isEditingAttribute != null && isEditingAttribute.AsBoolean())
                    {
                        // The flag is changed with this presenter as the originator, and
                        // ChangeFrom's return value becomes the Apply result.
                        result = isEditingAttribute.ChangeFrom(this, false);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get info id value.
        /// </summary>
        /// <param name="infoId">The Info ID.</param>
        /// <returns>Response message or null if no value.</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Value is only filled for "InitData", so any other id yields a response with no
            // value.
            GetInfoRsp response = new GetInfoRsp(panelId) { InfoId = infoId, };

            if (infoId == "InitData")
            {
                response.Value = GetInitialData();
            }

            return response;
        }

        /// <summary>
        /// Add parameters in a group.
        /// </summary>
        /// <param name="group">The group.</param>
        private void AddParametersInAGroup(IGroup group)
        {
            foreach (IParameter parameter in group.GetParameters())
            {
                IAttribute valueAttribute = parameter.GetAttribute("Value");
                // Only the first Value attribute seen for a parameter id is kept, so repeated
                // InitData requests neither duplicate nor replace entries.
                if (valueAttribute != null && !writableParameters.ContainsKey(parameter.Id))
                {
                    writableParameters.Add(parameter.Id, valueAttribute);
                }
            }
        }

        /// <summary>
        /// Get the initial data.
        /// </summary>
        /// <returns>Initial data.</returns>
        private object GetInitialData()
        {
            // Only direct subgroups of "SleepWakeUp" are visited. A leaf subgroup adds its own
            // parameters. A subgroup with children adds its own parameters plus those of a child
            // named "SleepBoostType", and any other nested subgroups are not read. For example, a
            // subgroup holding "SleepBoostType" and another child contributes its own parameters
            // and SleepBoostType's, but not the other child's.
            var sleepWakeupGroup = DeviceModel.GetGroup("SleepWakeUp");
            if (sleepWakeupGroup != null)
            {
                foreach (IGroup group in sleepWakeupGroup.GetSubgroups())
                {
                    if (group.GetSubgroups().Count == 0)
                    {
                        if (group.GetParameters().Count > 0)
                        {
                            AddParametersInAGroup(group);
                        }
                    }
                    else
                    {
                        if (group.GetParameters().Count > 0)
                        {
                            AddParametersInAGroup(group);
                        }
                        var subGroup = group.GetSubgroup("SleepBoostType");
                        if (subGroup != null)
                        {
                            AddParametersInAGroup(subGroup);
                        }
                    }
                }
            }

            // True is returned even when the group is missing, so the HMI receives only a
            // completion flag, not the parameters.
            return true;
        }
    }
}

/*
 * A function service that resets presets. ExecuteFunction asks a yes/no question, then shows a
 * safety screen, then clears the preset parameter group offline. If the Synchronized environment
 * attribute reads YES and the protocols are not in timeout, it also asks the drive to delete its
 * preset configuration. A final info box shows success or failure. The constructor looks up the
 * function manager and the environment parameter module once, by paths prefixed with the kernel's
 * domain id; the sync attribute itself is read again on every IsOnline call.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Model;


namespace CommonDtmFunctions.FactorySettings
{
    /// <summary>
    /// Clears the preset parameter group in the offline model and, when synchronized with the
    /// drive, also deletes the preset configuration on the drive.
    /// </summary>
    public class ResetPresetSettingService : FunctionService
    {
        #region Global Variable

        private const string cFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string EnvironmentModuleElementId = @"#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private readonly IDeviceBrick systemDevice;
        private readonly FunctionsManagerBrick functionManager;
        private readonly DeviceBrick deviceBrick;
        
        private const string _ServiceId = "ResetPresetSettingService";
        private const string _functionalModelId = "ResetPresetSettingService";
        private const string PresetGroupName = "PresetParameterGroup";
        private IAttribute syncAttribute;
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string _SafetyScreenId = "SafetyScreenId";

        public ResetPresetSettingService(IArchitectureElement serviceOwner)
            : base(_ServiceId, _functionalModelId, serviceOwner)
        {
            // The owner is cast to both IDeviceBrick and DeviceBrick, so an owner that is not a
            // DeviceBrick throws InvalidCastException here.
            systemDevice = (IDeviceBrick)serviceOwner;
            functionModelId = _functionalModelId;
            deviceBrick = (DeviceBrick)serviceOwner;
            // Looked up once; if the manager is not found, ExecuteFunction returns false without
            // showing any dialog.
            functionManager = systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(deviceBrick.Kernel.DomainId + cFunctionManagerBrickPath);
            var envModule = systemDevice.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(systemDevice.Kernel.DomainId + EnvironmentModuleElementId);
            if (envModule != null)
            {
                // If the element is not a UInt32EnumAttribute, the as cast leaves syncAttribute
                // null and IsOnline reports false.
                syncAttribute = envModule.GetElement(SynchronizedPath) as UInt32EnumAttribute;
            }
        }

        #endregion Global Variable Implementation

        protected override bool ExecuteFunction()
        {
            var result = false;
            MsgConf dialogboxData = new MsgConf();
            // The question defaults to the No button.
            dialogboxData.defaultResultButton = MsgBt.btNo;
            dialogboxData.buttonsList = MsgStyle.bts4;
            dialogboxData.iconType = MsgIco.icoC;
            dialogboxData.title = Resource.Message_ResetTitel;

            var infoDialogBoxData = new MsgConf(MsgIco.icoI, MsgStyle.bts1, MsgBt.btYES, Resource.Message_ResetTitel);

            if (functionManager != null)
            {
                var buttonClicked = functionManager.DisplayMessageDialogBox(dialogboxData, new List<string> { string.Format(Resource.Message_ResetMessage) });

                // Only a Yes answer goes on; any other answer returns false with no further
                // dialog.
                if (buttonClicked == MsgBt.btYes)
                {
                    // The safety screen is handed GlobalConstants.Param_Standard as its user data.
                    var responseMsg = functionManager.DisplayComplexDialogBoxNoBorder(_SafetyScreenId, new object[] { GlobalConstants.Param_Standard });
                    // The safety screen answers "1" to confirm; any other reply aborts silently.
                    if ((responseMsg != null && responseMsg.Length > 0) && responseMsg[0].ToString() == "1")
                    {
                        // The offline reset runs first; when online, the drive's answer alone
                        // decides the reported result.
                        result = ResetPresetOffline();
                        // Unlike the other services, a missing sync attribute here means offline.
                        if (IsOnline() && !deviceBrick.protocolsManager.IsInTimeout())
                        {
                            // The delete command is sent with no arguments; a null or empty
                            // response counts as failure.
                            var response = deviceBrick.ProtocolsManager.ExecuteCommunicationService(Constants.DeletePresetConfig, null);
                            if (response != null && response.Length > 0 && (bool)response[0])
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        // Both outcomes use the same info box settings; only the message text
                        // differs.
                        if (result)
                        {
                            functionManager.DisplayMessageDialogBox(infoDialogBoxData, new List<string> { Resource.Message_ResetSuccessful });
                        }
                        else
                        {
                            functionManager.DisplayMessageDialogBox(infoDialogBoxData, new List<string> { Resource.Message_ResetFailed });
                        }
                    }
                }
                
            }
            return result;
        }

        private bool IsOnline()
        {
            bool isOnline = false;
            if (syncAttribute != null)
            {
                // An exact, case-sensitive comparison with YES; any other text, such as yes, means
                // offline.
                isOnline = syncAttribute.AsString() == SynchronizedAttributeEnumYes;
            }

            return isOnline;
        }

        private bool ResetPresetOffline()
        {
            bool result = false;
            // If there is no model or no preset group, the method returns false and nothing is
            // cleared.
            IModel model = deviceBrick.ParametersManager.GetModel(Constants.ModelType.DeviceParameters);
            if (model != null)
            {
                var presetGroup = model.GetGroup(PresetGroupName);
                if (presetGroup != null)
                {
                    foreach (var param in presetGroup.GetParameters())
                    {
                        var mutableValue = param.GetAttribute("MutableValue");
                        if (mutableValue != null)
                        {
                            string mutable = mutableValue.AsDisplayedValue();
                            // Parameters whose MutableValue is Never or Internal keep their
                            // ReadOnly flag; all others are made writable before the group is
                            // cleared.
                            if (!mutable.Equals("Never") && !mutable.Equals("Internal"))
                            {
                                // The ReadOnly property belongs to the parameter's Value
                                // attribute; if it is missing, the parameter is left as it is.
                                IAttribute readOnly = param.GetAttribute("Value").GetProperty("ReadOnly"); 
                                if (readOnly != null)
                                {
                                    readOnly.ChangeFrom(this, false, true); //Reset Readonly on Parameters
                                }
                            }
                        }
                    }
                    // The group is cleared even when some parameters had no MutableValue
                    // attribute.
                    presetGroup.Clear();
                    result = true;
                }
            }
            return result;
        }
    }
}

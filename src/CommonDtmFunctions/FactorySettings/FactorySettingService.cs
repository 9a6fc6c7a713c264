/*
 * Runs a factory reset through one dialog and reports how much of the drive configuration it
 * affected. ExecuteFunction reads the FRY mask through GetConcerendParametersForFS and
 * ReadFRYParam, adds a profile-modified flag from CheckForProfileModifications when the kernel is
 * Control Interface Plus, and passes both to the execute dialog. After a confirmed, successful run
 * it reads FRY again and picks the full, partial or error text from the new mask. Each FRY read
 * goes to the drive when IsOnline says so, and the value is then copied into the offline RAM model
 * through WriteFryParamOffline. Otherwise the model value is used.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using CommonEnums = CommonDtmShared.CommonEnums;
using CommonDtmShared.FactorySettings;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.FactorySettings
{
    /// <summary>
    /// Reads the FRY bitmask to find which parameter areas a factory reset touches, shows the
    /// execute dialog and then reports full, partial or failed success.
    /// </summary>
    public class FactorySettingService : FunctionService
    {
        #region Global Variable

        /// <summary>
        /// The service id and the functional model id hold the same text, and both go to the base
        /// constructor.
        /// </summary>
        private const string _ServiceId = "ExecuteFactorySettingService";
        private const string _functionalModelId = "ExecuteFactorySettingService";
        private const string _SafetyScreenId = "SafetyScreenId";
        private const string _ExeFactorySettingsScreenId = "ExecuteFactorySettingsId";
        private const string cFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string _cSafetyParam = GlobalConstants.Param_Standard;
        private readonly FunctionsManagerBrick _functionManager;
        private readonly IDeviceBrick _systemDevice;
        /// <summary>
        /// This value is boxed as the only argument of the non-consecutive parameter read, in the
        /// same way the sibling service passes its CGTY address.
        /// </summary>
        private const ushort FRY_PARM_ADD = 3022;
        private const string ATTRIBUTE_VALUE = "Value";
        private const string SystemBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// These four paths point at the name attribute of option boards 1 and 2.
        /// CheckForProfileModifications picks the NERA or FORTIS pair by domain id.
        /// </summary>
        private const string OPTIONBOARDATTRIBUTE_PARAM1_NERA = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#NERAOB1_Current|PRM#NERAOB1_Identification|ATB#NERAOB1_Name";
        private const string OPTIONBOARDATTRIBUTE_PARAM2_NERA = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#NERAOB2_Current|PRM#NERAOB2_Identification|ATB#NERAOB2_Name";
        private const string OPTIONBOARDATTRIBUTE_PARAM1_FORTIS = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name";
        private const string OPTIONBOARDATTRIBUTE_PARAM2_FORTIS = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name";
        /// <summary>
        /// Matched as a prefix, so any board name that begins with this label also turns on the
        /// advanced scanning checks.
        /// </summary>
        private const string ETHERNET_MODBUS = "EtherNet/IP - ModbusTCP";

        #endregion Global Variable Implementation

        /// <summary>
        /// The owner must be an IDeviceBrick, because the cast here is unchecked. The function
        /// manager is looked up by domain id plus a fixed path and may come back null, in which
        /// case ExecuteFunction shows nothing.
        /// </summary>
        public FactorySettingService(IArchitectureElement serviceOwner) : base(_ServiceId, _functionalModelId, serviceOwner)
        {

            functionModelId = _functionalModelId;
            _systemDevice = (IDeviceBrick)serviceOwner;
            _functionManager = _systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(_systemDevice.Kernel.DomainId + cFunctionManagerBrickPath);
        }

        protected override bool ExecuteFunction()
        {
            // executeSeriveResult is only returned on the early exit. The outcome of the reset is
            // carried by result.
            var executeSeriveResult = false;
            bool result = false;
            if (_functionManager == null)
            {
                return executeSeriveResult;
            }
            // The second slot is filled after the profile check; it stays false unless the kernel
            // runs the Control Interface Plus variant.
            var inputArgs = new object[] { GetConcerendParametersForFS(), false };
            bool isProfileModified = false;
            // Only the Control Interface Plus variant scans the profile groups. Other kernels
            // always send false in the second slot.
            if (kernel.IsControlInterfacePlus)
            {
                isProfileModified = CheckForProfileModifications();
            }
            inputArgs[1] = isProfileModified;
            // The dialog receives the FRY mask read before the reset and the profile flag. It is
            // expected to answer with a ModalResult followed by a bool success flag.
            var responseMsg = _functionManager.DisplayComplexDialogBox(_ExeFactorySettingsScreenId, inputArgs);
            // Any answer other than Ok with a bool in the second slot, including cancel, returns
            // false and shows no message.
            if (responseMsg != null && responseMsg.Length > 1 && (CommonEnums.ModalResult)responseMsg[0] == CommonEnums.ModalResult.Ok && responseMsg[1] is bool)
            {
                if ((bool)responseMsg[1])
                {
                    // FRY is read again after the dialog, because the reset may have changed it
                    // since the first read.
                    var parameter = GetConcerendParametersForFS();
                    // The UI culture is applied before any Resource string is read, so the result
                    // texts appear in the current UI language.
                    string message = string.Empty;
                    var culture = kernel.ServicesManager.GetUICulture();
                    if (culture != null)
                    {
                        Resource.Culture = culture;
                    }
                    // When the DRIVE_CONFIG bit is set, the whole configuration counts as reset
                    // even if other bits are set too. For example, a mask holding DRIVE_CONFIG
                    // plus one more bit still gives the full-success text.
                    if ((parameter & (ushort)GlobalConstants.FactoryParameter.DRIVE_CONFIG) == (ushort)GlobalConstants.FactoryParameter.DRIVE_CONFIG)
                    {
                        //Whole FS is success
                        if (IsOnline())
                        {
                            // The SYNC variants are chosen when the device counts as online at the
                            // moment the message is built.
                            message = Resource.FACTORY_SETTING_SUCCESS_SYNC;
                        }
                        else
                        {
                            message = Resource.FACTORY_SETTING_SUCCESS;
                        }

                    }
                    else if (parameter != (ushort)GlobalConstants.FactoryParameter.NONE)
                    {
                        //Partial FS is success, but some of the parameters are Not Affected
                        if (IsOnline())
                        {
                            message = Resource.PARTIAL_FACTORY_SETTING_SUCCESS_SYNC;
                        }
                        else
                        {
                            message = Resource.PARTIAL_FACTORY_SETTING_SUCCESS;
                        }
                    }
                    else
                    {
                        //Display the Error message
                        MsgConf errorDialogBoxData = new MsgConf(MsgIco.icoW, MsgStyle.bts1, MsgBt.btYES, Resource.TITLE_FACTORY_SETTING_RESULT);
                        // The dialog reported success, but the second FRY read found no affected
                        // area, so the warning text is shown and false is returned.
                        _functionManager.DisplayMessageDialogBox(errorDialogBoxData, new List<string> { Resource.ErrorFactorySettings });
                        return result;
                    }

                    //Display the success message
                    MsgConf infoDialogBoxData = new MsgConf(MsgIco.icoI, MsgStyle.bts1, MsgBt.btYES, Resource.TITLE_FACTORY_SETTING_RESULT);
                    var listOfMessages = new List<string> { message };
                    _functionManager.DisplayMessageDialogBox(infoDialogBoxData, listOfMessages);
                    // result becomes true only on the full or partial path. Both error paths leave
                    // it false.
                    result = true;
                }
                else
                {
                    //Display the Error message
                    MsgConf infoDialogBoxData = new MsgConf(MsgIco.icoW, MsgStyle.bts1, MsgBt.btYES, Resource.TITLE_FACTORY_SETTING_RESULT);
                    // The dialog's own flag was false, so the same warning text is shown without
                    // reading FRY again.
                    var listOfMessages = new List<string> { Resource.ErrorFactorySettings };
                    _functionManager.DisplayMessageDialogBox(infoDialogBoxData, listOfMessages);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when there is no system device. Otherwise the result comes from ReadFRYParam.
        /// </summary>
        private ushort GetConcerendParametersForFS()
        {
            if (_systemDevice != null)
            {
                return ReadFRYParam();
            }
            return 0;
        }


        /// <summary>
        /// Online, the value is read from drive address 3022 and mirrored into the offline RAM
        /// model. Offline, the model value is used directly. A failed read returns NONE.
        /// </summary>
        private ushort ReadFRYParam()
        {
            // NONE is the fallback for every failed online read, so a read failure looks the same
            // as "no area affected".
            ushort factoryParamValue = (ushort)GlobalConstants.FactoryParameter.NONE;
            if (IsOnline())
            {
                object[] inputArgs = { FRY_PARM_ADD };
                // The read counts only when the reply has exactly two elements and the first is a
                // true bool. Only the first ReadParamResult is used.
                var res = _systemDevice.ProtocolsManager.ExecuteCommunicationService(Constants.ReadParamsNonCons, inputArgs);
                if (res != null && res.Length == 2 && res[0] is bool && (bool)res[0])
                {
                    var parameterRead = (ReadParamResult[])res[1];
                    if (parameterRead != null)
                    {
                        factoryParamValue = (ushort)parameterRead[0].value;
                        // The mirror write's bool result is ignored, so a rejected model update
                        // does not change the value returned.
                        WriteFryParamOffline(factoryParamValue);
                    }
                }
            }
            else
            {
                var fryParameter = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetConfiguration(Constants.ConfigurationType.RAM).GetParameter("FRY");
                // A missing Value attribute returns NONE without touching the model.
                if (fryParameter.GetAttribute(ATTRIBUTE_VALUE) == null) { return factoryParamValue; }
                // The raw value is unboxed straight to ushort, so the model must store it as
                // exactly that type or the cast throws.
                factoryParamValue = (ushort)fryParameter.GetAttribute(ATTRIBUTE_VALUE).AsObject();
            }
            return factoryParamValue;
        }

        /// <summary>
        /// Reports true as soon as any scanning-profile parameter differs from its factory value.
        /// The advanced scanning groups are checked only when an option board name starts with the
        /// EtherNet/IP - ModbusTCP label.
        /// </summary>
        private bool CheckForProfileModifications()
        {
            var paramsManager = kernel;
            ParametersManager.Architecture.IParametersManagerPort systemDevicepm = null;
            ParametersManager.Valorizations.Attributes.IAttribute optionBoard1 = null;
            ParametersManager.Valorizations.Attributes.IAttribute optionBoard2 = null;

            // The system device is taken from the domain's system-device brick path. The as cast
            // yields null when it is not an ISystemDevice, and then no board attribute is read.
            var systemDev = paramsManager.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(kernel.DomainId + SystemBrickPath) as RENLAVO.SysDev.Architecture.ISystemDevice;

            var OPTIONBOARDATTRIBUTE_PARAM1 = string.Empty;
            var OPTIONBOARDATTRIBUTE_PARAM2 = string.Empty;

            // Only the two listed domains have board attribute paths; any other domain looks up
            // empty paths.
            if (kernel.DomainId.Equals("NERA"))
            {
                OPTIONBOARDATTRIBUTE_PARAM1 = OPTIONBOARDATTRIBUTE_PARAM1_NERA;
                OPTIONBOARDATTRIBUTE_PARAM2 = OPTIONBOARDATTRIBUTE_PARAM2_NERA;
            }
            else if (kernel.DomainId.Equals("FORTIS"))
            {
                OPTIONBOARDATTRIBUTE_PARAM1 = OPTIONBOARDATTRIBUTE_PARAM1_FORTIS;
                OPTIONBOARDATTRIBUTE_PARAM2 = OPTIONBOARDATTRIBUTE_PARAM2_FORTIS;
            }

            if (systemDev != null)
            {
                systemDevicepm = systemDev.ParametersManager;
            }

            if (systemDevicepm != null)
            {
                optionBoard1 = systemDevicepm.GetAttribute(OPTIONBOARDATTRIBUTE_PARAM1);
                optionBoard2 = systemDevicepm.GetAttribute(OPTIONBOARDATTRIBUTE_PARAM2);
            }

            // && binds tighter than ||, so each board's null check guards only its own name test.
            if (optionBoard1 != null && optionBoard1.AsString().StartsWith(ETHERNET_MODBUS) ||
                optionBoard2 != null && optionBoard2.AsString().StartsWith(ETHERNET_MODBUS))
            {
                // The advanced groups are checked output first, then input. Any difference returns
                // true before the embedded groups are looked at.
                IList<IParameter> listOfParamForModbus = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetGroup(GlobalConstants.OutPutAdvanceScanningParameters).GetParameters();
                if (CheckForProfileParameterChange(listOfParamForModbus))
                {
                    return true;
                }

                listOfParamForModbus = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetGroup(GlobalConstants.InPutAdvanceScanningParameters).GetParameters();
                if (CheckForProfileParameterChange(listOfParamForModbus))
                {
                    return true;
                }
            }

            // The embedded input and output groups are checked whatever the board names are.
            IList<IParameter> listOfParam = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetGroup(GlobalConstants.InPutEmbbededScanningParameters).GetParameters();
            if (CheckForProfileParameterChange(listOfParam))
            {
                return true;
            }

            listOfParam = _systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetGroup(GlobalConstants.OutPutEmbbededScanningParameters).GetParameters();
            if (CheckForProfileParameterChange(listOfParam))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null list counts as unchanged. Otherwise the loop stops at the first parameter whose
        /// value differs from its factory value.
        /// </summary>
        private bool CheckForProfileParameterChange(IList<IParameter> profileparam)
        {
            if (profileparam != null)
            {
                foreach (var param in profileparam)
                {
                    // Values are compared as strings; a missing FactoryValue or Value attribute
                    // throws here.
                    if (param.GetAttribute(GlobalConstants.Attribute_FactoryValue).AsString() !=
                        param.GetAttribute(ATTRIBUTE_VALUE).AsString())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The ushort is converted to short before ChangeFrom in an unchecked cast, so values above
        /// 32767 wrap. For example, 40000 is written as -25536. The method returns false only when
        /// ChangeFrom rejects the change.
        /// </summary>
        protected bool WriteFryParamOffline(ushort FRYValue)
        {
            bool consulatationResult = true;

            if (!_systemDevice.ParametersManager.GetModel(Constants.ModelType.DeviceParameters).GetConfiguration(Constants.ConfigurationType.RAM)
                .GetParameter("FRY").GetAttribute(ATTRIBUTE_VALUE).ChangeFrom(this, (short)FRYValue, true))
            {
                consulatationResult = false;
            }
            return consulatationResult;
        }

        /// <summary>
        /// Called again while the result message is built, so the text reflects the sync state at
        /// that moment, not at the start of the run.
        /// </summary>
        private bool IsOnline()
        {
            bool isOnline = true;
            if (_systemDevice != null && _systemDevice.ParentDevice != null)
            {
                ParametersManager.Valorizations.Attributes.Enum.UInt32EnumAttribute syncAttribute = _systemDevice.ParentDevice.ExtraDataParametersManager.GetAttribute(GlobalConstants.SynchronizedPath)
                    as ParametersManager.Valorizations.Attributes.Enum.UInt32EnumAttribute;
                if (syncAttribute != null)
                {
                    // The enum attribute is compared by its text, so any text other than the yes
                    // value counts as offline.
                    isOnline = syncAttribute.AsString() == GlobalConstants.SynchronizedAttributeEnumYes;
                }
            }
            return isOnline;
        }
    }
}

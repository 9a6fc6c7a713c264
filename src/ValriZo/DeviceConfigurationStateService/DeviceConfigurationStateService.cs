/*
 * Polls the drive in a loop and keeps the DTM synchronization state in step with the drive's
 * configuration. Each step reads two objects through the protocols manager: three configuration
 * counters and a configuration signature. These are compared with the counters and signature
 * stored in the project's DeviceConfigStatePrm parameter. The outcome is written both as a
 * SYNC/NOSYNC string to DtmSynchronized and as a boolean to the DeviceDataSetConfigurationState
 * value, where true means NOSYNC. A set IsEthSignatureDifferent flag forces NOSYNC, and on SYNC
 * the stored signature is refreshed from the drive.
 */
using System;
using ArchitectureLayer.Services;
using System.Xml.Serialization;
using ParametersManager;
using FMP;
using ParametersManager.Valorizations.Parameters;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using CommonParameterTemplates;
using ParametersManager.Valorizations.Configurations;
using CommonDtmShared;
using DD.ProtMgr.Architecture;

namespace ValriZo.DeviceConfigurationStateService
{
    public class DeviceConfigurationStateService : ArchitectureLayer.Services.AsynchronousServiceLoop
    {
        #region Private constants

        private const String ServiceID = "DeviceConfigurationStateService";

        protected const String DtmSynchronized = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value";
        protected const String IsEthSignatureDifferentPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEthSignatureDifferent";
        protected const string Synchronized = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string DeviceStateManagementConfiguration = "DeviceConfigStateManagement";
        protected const string DEVICE_DATASET_CONFIG_STATE = "DeviceDataSetConfigurationState";
        private const string EXTRADATA_PARAMETERMODEL_PATH = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private readonly IDeviceBrick _systemDevice;
        private IDeviceBrick parentDeviceBrick;
        private const string DEVICE_STATES_CONFIG = "MDL#Environment|CFG#DeviceStates";
        private IParametersManagerPort devicePm;
        private readonly IModel deviceModel;
        private ParametersManagerBrick _environmentPm;
        private IAttribute dtmSynchonized;
        private IConfiguration deviceStatesConfig;
        private IConfiguration deviceStateConfiguration; 

        #endregion Private constants

        #region Constructors

        /// <summary>
        /// Attributes are resolved once from the parent device's ExtraData parameters and reused by
        /// every step; deviceModel stays null when the owner has no parameters manager.
        /// </summary>
        public DeviceConfigurationStateService(IDeviceBrick serviceOwner)
            : base(ServiceID, (IServiceOwner)serviceOwner)
        {
            // Init
            _systemDevice = serviceOwner;
            parentDeviceBrick = _systemDevice.ParentDevice;
            devicePm = _systemDevice.ParametersManager;
            if (devicePm != null)
            {
                deviceModel = devicePm.GetModel("DeviceParameters");
            }
            dtmSynchonized = parentDeviceBrick.ExtraDataParametersManager.GetElement(DtmSynchronized) as IAttribute;
            isEthSignatureDifferentAttribute = parentDeviceBrick.ExtraDataParametersManager.GetElement(IsEthSignatureDifferentPath) as IAttribute;
        }

        #endregion Constructors

        #region Private Variables
        private const string ReadObjectsActionID = "ReadObjects";
        private IAttribute isEthSignatureDifferentAttribute;

        #endregion Private Variables

        #region Overloaded functions

        /// <summary>
        /// Resolves the environment parameters and both configurations before the loop starts. The
        /// wait value passed to ChangeWaitTime here is 1000, whereas EthernetConfigSignatureService
        /// uses 12500.
        /// </summary>
        public override bool BeforeRun(params Object[] arguments)
        {
            _environmentPm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_PARAMETERMODEL_PATH);

            deviceStateConfiguration = deviceModel.GetConfiguration(DeviceStateManagementConfiguration);
            deviceStatesConfig = _environmentPm.GetElement(DEVICE_STATES_CONFIG) as IConfiguration;
            ChangeWaitTime(1000);
            return true;
        }

        /// <summary>
        /// Called in the loop.
        /// </summary>
        protected override void DoOneStep()
        {
            CheckDeviceConfigState();                         
        }

        /// <summary>
        /// Nothing is changed when the protocols manager is missing or in timeout, when the read
        /// fails, or when the counter data is shorter than 9 bytes; the states then keep their
        /// previous values.
        /// </summary>
        private void CheckDeviceConfigState()
        {
            object[] parameterData = null;
            object[] ReadObjectArgs = new object[2];
            // The two object indexes are read in one ReadObjects call; results[0] carries the
            // counters and results[1] the signature.
            ReadObjectArgs[0] = (ushort)2465;
            ReadObjectArgs[1] = (ushort)2466;
            if (_systemDevice.ProtocolsManager != null && !_systemDevice.ProtocolsManager.IsInTimeout())
            {
                parameterData = _systemDevice.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, ReadObjectArgs);
            }
            // parameterData[0] is the success flag and parameterData[1] the ReadObjectResult
            // array.
            if (((parameterData != null) && (parameterData.Length > 0)) ? (bool)parameterData[0] : false)
            {
                ReadObjectResult[] results = (ReadObjectResult[])parameterData[1];
                // reading different counter
                if (results != null)
                {
                    byte[] ConfigCounterValues = results[0].value;
                    DeviceConfigStateParameters tobedelcy = deviceStateConfiguration.GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
                    if (deviceStateConfiguration != null && tobedelcy != null && ConfigCounterValues !=null && ConfigCounterValues.Length >= 9)
                    {
                        byte[] ConfigCounterBytes = new byte[6];
                        Array.Copy(ConfigCounterValues, 0, ConfigCounterBytes, 0, 6);
                        // The first six bytes pass through SwapAlternateBytes so that the ToUInt16
                        // reads at offsets 0, 2 and 4 give the reset, loaded and saved counters.
                        ConfigCounterBytes = DriveFunctionsUtility.SwapAlternateBytes(ConfigCounterBytes);
                        IAttribute dtmSyncAttr = deviceStatesConfig.GetParameter(DEVICE_DATASET_CONFIG_STATE).GetAttribute("value") as IAttribute; 
                        byte[] ConfigSigByte = results[1].value;
                         // BitConverter.ToString gives hyphenated hex pairs, so bytes 0x1A 0x2B
                         // become "1A-2B". The stored signature is written in this same form,
                         // which lets a plain string comparison match them.
                         string ConfigSignature = BitConverter.ToString(ConfigSigByte);
                        
                        if (tobedelcy != null)
                        {
                            // First case: the drive counters read as reset to zero while the
                            // project holds a signature. The step ends here whatever the outcome.
                            if (IsDriveCounterAtDefaultValue(ConfigCounterBytes, tobedelcy) && tobedelcy.ConfigSignature != null)
                            {
                                //if offline project and Drive_URV is set with Dataset
                                if ((ConfigSignature.Equals(tobedelcy.ConfigSignature) || IsProjectAtDriveDefault(tobedelcy)) && !isEthSignatureDifferentAttribute.AsBoolean())
                                {
                                    // SYNC applies when the signatures agree or the project's
                                    // counters are all zero, and the Ethernet flag is clear; the
                                    // drive's signature then replaces the stored one.
                                    dtmSyncAttr.ChangeFrom(this, false, true);    
                                    dtmSynchonized.ChangeFromString(this,"SYNC", true);    
                                   tobedelcy.SetAttributeValue("ConfigSignature", ConfigSignature, true);    
                               }
                               else
                               {
                                    //NOSYNC
                                   dtmSyncAttr.ChangeFrom(this,true,true);    
                                   // Otherwise NOSYNC: the dataset state is set true and
                                   // DtmSynchronized is set to "NOSYNC".
                                   dtmSynchonized.ChangeFromString(this,"NOSYNC", true);    
                               }
                               return; // checking CounterResetDefault
                           }
                            // online inSYNC condition
                            if (!String.IsNullOrEmpty(tobedelcy.ConfigSignature) && tobedelcy.ConfigSignature.Equals(ConfigSignature) && !isEthSignatureDifferentAttribute.AsBoolean()) 
                            {   
                                // Second case: a non-empty stored signature equal to the drive's,
                                // with the Ethernet flag clear, is SYNC without looking at the
                                // counters.
                                dtmSyncAttr.ChangeFrom(this, false, true); 
                                dtmSynchonized.ChangeFromString(this,"SYNC", true);
                                return;
                            }
                            bool signaturesMatched = false;
                            // Third case compares the counters in the order reset, loaded, saved.
                            // A difference in any of them sets signaturesMatched true, which leads
                            // to NOSYNC.
                            UInt16 ConfigResetCounter = BitConverter.ToUInt16(ConfigCounterBytes, 0);
                            UInt16 ConfigLoadedCounter = BitConverter.ToUInt16(ConfigCounterBytes, 2);
                            UInt16 ConfigSavedCounter = BitConverter.ToUInt16(ConfigCounterBytes, 4);
                            if (ConfigResetCounter != tobedelcy.ConfigResetCounter)
                            {
                                signaturesMatched = true;   
                            }
                            else if (ConfigLoadedCounter != tobedelcy.ConfigLoadedCounter)
                            {
                                signaturesMatched = true;
                            }
                            else if (ConfigSavedCounter != tobedelcy.ConfigSavedCounter)
                            {
                                signaturesMatched = true;
                                // A higher saved counter on the drive with an unchanged signature
                                // is not treated as a difference; for example, stored saved 4,
                                // drive 5 and the same signature give false.
                                if (ConfigSavedCounter > tobedelcy.ConfigSavedCounter)
                                {

                                    if (tobedelcy.ConfigSignature != ConfigSignature)
                                    {
                                                                 
                                        signaturesMatched = true;   
                                    }
                                    else
                                    {
                                        signaturesMatched = false;    
                                    }
                                }
                            }
                            // NOSYNC
                            if (signaturesMatched || isEthSignatureDifferentAttribute.AsBoolean()) 
                            {
                                // Any counter difference or a set Ethernet flag yields NOSYNC.
                                dtmSyncAttr.ChangeFrom(this, true, true); 
                                dtmSynchonized.ChangeFromString(this,"NOSYNC", true);    
                            }
                            else //SYNC
                            {
                                dtmSyncAttr.ChangeFrom(this, false, true);   
                                dtmSynchonized.ChangeFromString(this,"SYNC", true);    
                                // On SYNC the stored signature is refreshed only when the drive
                                // returned a non-empty one.
                                if (!String.IsNullOrEmpty(ConfigSignature))
                                {
                                    string SignatureHexString = BitConverter.ToString(ConfigSigByte);
                                    tobedelcy.SetAttributeValue("ConfigSignature", SignatureHexString, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when all three counters stored in the project are zero.
        /// </summary>
        private bool IsProjectAtDriveDefault(DeviceConfigStateParameters deviceConfigStateParameters)
        {
            return deviceConfigStateParameters.ConfigSavedCounter == 0 && deviceConfigStateParameters.ConfigLoadedCounter == 0 && deviceConfigStateParameters.ConfigResetCounter == 0;
        }

        /// <summary>
        /// Returns false at once if the stored counters are at their default. Otherwise it returns
        /// true only when all three drive counters read 0 and at least one stored counter is not
        /// below the drive's. Example: stored reset 3, loaded 1, saved 5 against drive 0, 0, 0
        /// gives true.
        /// </summary>
        private bool IsDriveCounterAtDefaultValue(byte[] ConfigCounterValues, DeviceConfigStateParameters param)
        {
            if (param.AreCountersAtDefaultValue())
            {
                return false;
            }
            UInt16 ConfigResetCounter = BitConverter.ToUInt16(ConfigCounterValues, 0);
            UInt16 ConfigLoadedCounter = BitConverter.ToUInt16(ConfigCounterValues, 2);
            UInt16 ConfigSavedCounter = BitConverter.ToUInt16(ConfigCounterValues, 4);

            if (param.ConfigResetCounter >= ConfigResetCounter
                    || param.ConfigLoadedCounter >= ConfigLoadedCounter
                    || param.ConfigSavedCounter >= ConfigSavedCounter)
            {
                if (ConfigResetCounter == 0 && ConfigLoadedCounter == 0 && ConfigSavedCounter == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty array; no result is reported when the loop ends.
        /// </summary>
        public override Object[] AfterRun(bool interupted, params Object[] arguments)
        {
            return new Object[0];
        }
        #endregion Overloaded functions


    }
}

/*
 * Periodically reads a signature file from the drive's configuration package and flags whether it
 * differs from the Ethernet signature stored in the project. The loop only acts on drives whose
 * firmware version attribute reads "V1.1IEXX". Each check uploads the file through the protocols
 * manager and turns its bytes into a hyphenated hex string. That string is compared
 * case-insensitively with EmbeddedEthSignature, and the result is written to the
 * IsEthSignatureDifferent attribute.
 */
using System;
using ArchitectureLayer.Services;
using System.Xml.Serialization;
using ParametersManager;
using FMP;
using ParametersManager.Valorizations.Parameters;
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Valorizations.Groups;
using System.Security.Cryptography;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using CommonParameterTemplates;
using ParametersManager.Valorizations.Configurations;

namespace ValriZo.DeviceConfigurationStateService
{
    public class EthernetConfigSignatureService : AsynchronousServiceLoop
    {
        private const string SERVICE_ID = "EthernetConfigSignatureService";
        private const string SIGNATURE_FILE_PATH = "Proc:/Mod/Conf/1/ADV/IPCL/Config.sig";
        private const string DeviceStateManagementConfiguration = "DeviceConfigStateManagement";

        private const string EXTRADATA_PARAMETERMODEL_PATH = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const int TIME = 12500;
        private const string ETHSIG_DIFF_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#IsEthSignatureDifferent";
        private const string DriveFirmware = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";

        /// <summary>
        /// Makes the loop skip its first step after each start; AfterRun clears it so that a later
        /// run also skips one step.
        /// </summary>
        private bool allowedToRead;
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;
        private ParametersManagerBrick envirParametersManagerBrick;
        private readonly IProtocolsManagerPort protocolsManager;
        private DeviceConfigStateParameters deviceConfigStateParameter;
        private IAttribute isEthSignatureDifferent;
        private IAttribute driveFirmwareAttribute;
        private IDeviceBrick  parentDeviceBrick;

        /// <summary>
        /// The protocols manager and firmware attribute are set only when the owner is an
        /// IDeviceBrick; the 12500 wait is applied at construction.
        /// </summary>
        public EthernetConfigSignatureService(IServiceOwner serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {

            deviceBrick = serviceOwner as IDeviceBrick;
            if (deviceBrick != null)
            {
                protocolsManager = deviceBrick.ProtocolsManager;
                parentDeviceBrick = deviceBrick.ParentDevice;
                driveFirmwareAttribute = parentDeviceBrick.ParametersManager.GetAttribute(DriveFirmware);       
            }
            ChangeWaitTime(TIME);
        }

        /// <summary>
        /// Each lookup runs only while its field is still null, so a restarted loop reuses what an
        /// earlier run found.
        /// </summary>
        public override bool BeforeRun(params Object[] arguments)
        {
            if (envirParametersManagerBrick == null)
            {
                envirParametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_PARAMETERMODEL_PATH);
            }
            if (deviceConfigStateParameter == null && deviceBrick != null && deviceBrick.ParametersManager!=null)
            {
                IConfiguration deviceStateConfiguration = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration(DeviceStateManagementConfiguration);
                deviceConfigStateParameter = deviceStateConfiguration.GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
            }
            if (isEthSignatureDifferent == null && envirParametersManagerBrick != null)
            {
                isEthSignatureDifferent = envirParametersManagerBrick.GetElement(ETHSIG_DIFF_PATH) as IAttribute;
            }
            return true;
        }

        public override Object[] AfterRun(bool interupted, params Object[] arguments)
        {
            allowedToRead = false;
            return new Object[0];
        }

        /// <summary>
        /// The first call after a start only sets allowedToRead and returns, so the first upload
        /// happens on the second step.
        /// </summary>
        protected override void DoOneStep()
        {
            if (!allowedToRead)
            {
                allowedToRead = true;
                return;
            }
            if (driveFirmwareAttribute != null && "V1.1IEXX".Equals(driveFirmwareAttribute.AsString())) {
                CheckEthernetSignature();
            } 
          
        }

        private void CheckEthernetSignature()
        {
            string EmbeddedSignature = GetEthernetSignature();
            // The comparison ignores case, so "0A-FF" and "0a-ff" count as equal.
            bool ethSignatureDifferent = !String.Equals(deviceConfigStateParameter.EmbeddedEthSignature, EmbeddedSignature, StringComparison.InvariantCultureIgnoreCase);

            if (isEthSignatureDifferent != null)
            {
                // Skipped when the attribute was not found in BeforeRun.
                isEthSignatureDifferent.ChangeFrom(this, ethSignatureDifferent, true);
            }
        }

        private string GetEthernetSignature()
        {
            string embeddedSignature = string.Empty;
            byte[] fileData = UploadConfPackageFile(SIGNATURE_FILE_PATH);
            if (fileData != null)
            {
                embeddedSignature = BitConverter.ToString(fileData);
            }
            return embeddedSignature;
        }

        /// <summary>
        /// Returns the file bytes, or null when the protocols manager is in timeout, the reply has
        /// fewer than three entries, or its first entry does not parse as true.
        /// </summary>
        private byte[] UploadConfPackageFile(string filePath)
        {
            byte[] ethernetSignature = null;

            bool result = false;
            string messageError = null;
            
            object[] objResults = null;
            
            FMP.FileTransfert.FileTransferArgs fileTransfertArgs = new FMP.FileTransfert.FileTransferArgs();
            fileTransfertArgs.FileOpenMode = "r";
            fileTransfertArgs.FilePath = filePath;
            fileTransfertArgs.OperationAborted = false;
            if (!protocolsManager.IsInTimeout())
            {
                objResults = protocolsManager.ExecuteCommunicationService("UploadFile", fileTransfertArgs);
            }
            
            if(objResults != null
                    && objResults.Length > 2)
            {
                // The success flag is parsed from its string form, so a bool true or the string
                // "True" both count; a failed parse leaves result false.
                Boolean.TryParse(objResults[0].ToString(), out result);
                if (result )
                {
                    ethernetSignature = objResults[1] as byte[];
                }
                else
                {
                    // On failure the third entry holds the error text.
                    messageError = objResults[2] as String;
                }
            }

            return ethernetSignature;
        }
    }
}

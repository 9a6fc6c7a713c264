/*
 * Checks that a connected drive matches what the project expects, as a synchronous service whose
 * execute returns a single boolean. DoExecute connects through the owner's protocols manager and
 * runs three checks in order, each only if the previous one passed: the product type from
 * compatibility data, the product reference looked up in a serialized filter file, and the
 * firmware against a supported list and the embedded board's firmware. Each check reads device
 * objects through the "ReadObjects" communication service. Results are written back into parameter
 * attributes, mainly the drive firmware version in the current topology and flags in the
 * extra-data parameter model, and failures are reported through the kernel's services manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using GUILibraryInterfaces.DialogBox;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using MiviRia.TopologyPanel;
using System.Runtime.Serialization.Formatters.Binary;
using BriraTix.Properties;
using CommonDtmShared;
using System.Timers;


namespace BriraTix.Identification
{
    [DefaultServiceAttribute(true)]
    class CheckPhysicalReference: SynchronousService
    {
        #region Private Fields
        IdentificationTools identificationTools;
        /// <summary>
        /// The pattern is not anchored, so IsMatch succeeds when "ATV9" appears anywhere in the
        /// product type string.
        /// </summary>
        Regex regularExpForDeviceType;
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Relative path, resolved in CheckForReferenceCompatibility either by extraction from the
        /// zipped data folder or as an absolute data path.
        /// </summary>
        private const string _ReferenceFilterConfigurationFilePath = @"data\TopologyFiles\ReferenceFilterConfiguration";
        private const string ServiceId = "CheckPhysicalReference";
        private const string ReadObjectsActionID = "ReadObjects";
        #endregion
        #region Private Properties

        private readonly IDeviceBrick _deviceBrick;
        private IParametersManagerPort _parametersManager;
        private const string EXTRADATAPM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// TestFirmware compares against the supported list only when this attribute exists.
        /// </summary>
        private const string SUPPORTED_FIRMWARE = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version|PPT#SupportedValues";
        private const string ForwardCompatibility = "MDL#Environment|CFG#DeviceStates|PRM#ForwardCompatibility|ATB#value";
        private const string ServiceSparepartManagementPath = "MDL#Environment|CFG#DeviceStates|PRM#IsServiceSparepartManagement|ATB#value";
        #endregion
        #region Constructor
        /// <summary>
        /// The owner is cast to SystemDeviceBrick here, so an owner of any other type makes
        /// construction throw InvalidCastException.
        /// </summary>
        public CheckPhysicalReference(IDeviceBrick serviceOwner) : base(ServiceId, serviceOwner)
        {
            _deviceBrick = serviceOwner;
            regularExpForDeviceType = new Regex("ATV9.*");
            identificationTools = new IdentificationTools(_deviceBrick);
            systemDevice = (SystemDeviceBrick)serviceOwner;
            _parametersManager = systemDevice.ParametersManager;
        }
        #endregion
        #region Protected Members
        override protected object[] DoExecute(params object[] arguments)
        {
            // Starts true, so with no protocols manager or no active protocol the service returns
            // success without running any check.
            bool result = true;


            if (_deviceBrick.ProtocolsManager != null && _deviceBrick.ProtocolsManager.GetActiveProtocol() != null)
            {
                _deviceBrick.ProtocolsManager.Connect(); 
 
                try
                {
                    result = TestType();
 
                    if (result)
                    {
                        result = TestReference();
                    }
 
                    if(result)
                    {
                        result = TestFirmware();
                    }
                }
                finally
                {
                    // Runs in finally so the connection is closed even when one of the tests
                    // throws.
                    _deviceBrick.ProtocolsManager.Disconnect();
                }
            }

            return new object[]{result};
        }

        private bool TestFirmware()
        {
            string drvFirmware = string.Empty;
            string embededFw = string.Empty;
            // Two objects are requested and exactly two results are expected: the first holds the
            // drive firmware as ASCII, the second the board data whose byte at index 4 holds the
            // embedded firmware.
            object[] actionParameters = new object[] { (ushort)2, (ushort)135 };
            object[] mp3Values = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, actionParameters);
            string convertedFirmware = string.Empty;

            if (mp3Values != null && mp3Values.Length == 2 && mp3Values[0] is bool && mp3Values[1] is ReadObjectResult[])
            {
                var readedDatas = (ReadObjectResult[])mp3Values[1];

                if (readedDatas != null &&  readedDatas.Length == 2)
                {
                    if (readedDatas[0].value != null && readedDatas[0].value.Length != 0)
                    {
                        drvFirmware = System.Text.Encoding.ASCII.GetString(readedDatas[0].value); 
                    }

                    var supportedFirmwareList = identificationTools.GetSupportedFirmwareList();

                    var attrSupportedFirmware = _deviceBrick.ParametersManager.GetAttribute(SUPPORTED_FIRMWARE);
 
                    // Converted before the list lookup because the supported list is compared
                    // against the "V…IEXX" form, not the raw four digits.
                    convertedFirmware = BuildFirmwareVersion(drvFirmware);

                    if(attrSupportedFirmware != null && supportedFirmwareList != null)
                    {
                        // Sorting by default string order makes the last element the version
                        // offered in the dialog and substituted when the user accepts.
                        supportedFirmwareList.Sort();
                        if(!supportedFirmwareList.Contains(convertedFirmware)
                            && systemDevice.functionManager != null)
                        {
                            //user request forward compatibility

                            string resultBuildText = supportedFirmwareList[supportedFirmwareList.Count - 1];
                            // The dialog receives the message, the read version and the highest
                            // supported version.
                            var upwardCompatibility = (_deviceBrick as SystemDeviceBrick).functionManager.DisplayComplexDialogBoxNoBorder(
                                "UpwardCompatibility", new object[] { Resources.MessageDriveFirmware, convertedFirmware, resultBuildText });
 
 
                            // Any answer other than an array of more than one element starting
                            // with OK, including null, makes TestFirmware return false at once,
                            // skipping the board comparison and the error notification.
                            if (upwardCompatibility != null
                                && upwardCompatibility.Length > 1
                                && (DialogBoxResult)upwardCompatibility[0] == DialogBoxResult.OK)
                            {
                                // set the forward compatibility to true
                                var forwardCompatValue = kernel.ElementsProvider
                                    .GetElement<ParametersManagerBrick>(EXTRADATAPM)
                                    .GetElement(ForwardCompatibility) as IAttribute;
 
                                if (forwardCompatValue != null)
                                {
                                    forwardCompatValue.ChangeFrom(this, true, true);
                                }
                                // On acceptance the project later records the highest supported
                                // version instead of the version read from the drive.
                                convertedFirmware = supportedFirmwareList[supportedFirmwareList.Count - 1];
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
 
                    if (readedDatas[1].value != null)
                    {
                        //Firmware of board device read from the embeded board
                        byte value = readedDatas[1].value[4];
                        // Each nibble becomes one digit with a '0' before it, e.g. byte 0x17 gives
                        // tens 1, units 7 and embededFw "0107".
                        byte tens = (byte)((value >> 4) & 15);
                        byte units = (byte)(value & 15);
                        embededFw = string.Format("0{0}0{1}", tens, units);
                    }
                }
            }
            // Also reached when the read failed; both strings are then empty and the comparison
            // falls to its accepting branch.
            bool isEqual = CheckForFirmwareCompatibility(drvFirmware, embededFw);
            if (!isEqual)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Error, Resources.REF_DISMATCH);
            }
            else if (isEqual && !string.IsNullOrEmpty(convertedFirmware))
            {
                // Overwrites the raw-derived value that CheckForFirmwareCompatibility already
                // wrote, so a version substituted after the dialog wins.
                UpdateInformationToProject(convertedFirmware);
            }
            return isEqual;
        }
 
        private bool TestReference()
        {
            string productReference = string.Empty;
            // A single object is requested, and only a result array of length one is used.
            object[] actionParameters = new object[] { (ushort)0x01 };
            object[] mp3Values = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, actionParameters);
            if (mp3Values != null && mp3Values.Length == 2 && mp3Values[0] is bool && mp3Values[1] is ReadObjectResult[])
            {
                var readedDatas = (ReadObjectResult[])mp3Values[1];

                if (readedDatas != null && readedDatas.Length == 1 )
                {
                    if (readedDatas[0].value != null && readedDatas[0].value.Length != 0)
                    {
                        productReference = System.Text.Encoding.ASCII.GetString(readedDatas[0].value); 
                    }
                }
            }
            // productReference stays empty when the read or its checks fail, and an empty
            // reference can only match an empty entry in the file.
            bool isEqual = CheckForReferenceCompatibility(productReference);
            if (!isEqual)
            {
                // The reference is inserted into the REF_UNKNOWN resource text.
                kernel.ServicesManager.NotifyError(ErrorLevel.Error, string.Format(Resources.REF_UNKNOWN, productReference));
                var epm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
                if (epm != null)
                {
                var serviceManagementValue = (IAttribute)epm.GetElement(ServiceSparepartManagementPath);
                // Marks the project for spare-part management before the mismatch is turned into
                // success below.
                serviceManagementValue.ChangeFrom(this, true, true);
                }

                // An unknown reference still returns true, so DoExecute continues to the firmware
                // test; only the notification and the flag record the mismatch.
                isEqual = true;
            }
            return isEqual;
        }
 
        private bool CheckForReferenceCompatibility(string produtReference)
        {
            // Suffixes "X1" to "X5" are always stripped by two characters, while a single trailing
            // "X" is stripped only for the three prefixes below.
            if(produtReference.EndsWith("X1") ||
                produtReference.EndsWith("X2") ||
                produtReference.EndsWith("X3") ||
                produtReference.EndsWith("X4") ||
                produtReference.EndsWith("X5")
                )
            {
                produtReference = produtReference.Remove(produtReference.Length - 2); 
            }
            else if (produtReference.EndsWith("X"))
            {
                if (produtReference.StartsWith("ATV960") || produtReference.StartsWith("ATV980")
                    || produtReference.StartsWith("ATV993"))
                {
                    produtReference = produtReference.Remove(produtReference.Length - 1); 
                }
            }

            // With no kernel the file cannot be located and the method returns false.
            if (kernel != null)
            {
                string fileName = null;
 
                if (kernel != null && kernel.FilesManager.DataFolderZipped)
                {
                    // Only the first path returned by the extraction is used.
                    fileName = kernel.FilesManager.ExtractFileToIsoLatedStorage(_ReferenceFilterConfigurationFilePath)[0];
                }
                else
                {
                    fileName = kernel.GetFullAbsoluteDataPath(null,
                        _ReferenceFilterConfigurationFilePath);
                }
                using (var fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var formatter = new BinaryFormatter();
                    // Types in the stream are resolved through ModelTypesBinder during
                    // deserialization.
                    formatter.Binder = new BinarySerializerUtility.ModelTypesBinder();
                    // The "as" cast yields null when the stream holds another type, which leads to
                    // false.
                    var compId = formatter.Deserialize(fs) as FamilyFirmwareReferenceInfoCollection;
 
                    if (compId != null)
                    {
                        foreach (FamilyFirmWareReferenceInfo familyFirmWarereferenceInfo in compId.FamilyFirmWareReferenceInfoCollObj)
                        {
                            if (familyFirmWarereferenceInfo != null)
                            {
                                foreach (ReferenceInfo referenceInfo in familyFirmWarereferenceInfo.ReferenceInfoCollection)
                                {
                                    // Returns on the first match across all families, so the order
                                    // of families in the file does not change the outcome.
                                    if (referenceInfo != null && referenceInfo.Reference == produtReference)
                                    {
                                        return true;
                                    }
                                    // A file entry ending in "C" also matches a device reference
                                    // equal to it without the "C", e.g. entry "ABC1C" matches
                                    // "ABC1".
                                    if (referenceInfo != null && referenceInfo.Reference.EndsWith("C")) 
                                    {
                                        if (referenceInfo.Reference.Remove(referenceInfo.Reference.Length - 1) == produtReference) 
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                

            }
            return false;
        }
 
        private bool CheckForFirmwareCompatibility(string produtFirmware, string embedBoardFw)
        {
            // The converted firmware is written to the topology before comparing, so the project
            // holds the read version whatever the result.
            UpdateFirmwareToTopolgy(produtFirmware);
            bool isEqual = false;

            // Only three drive firmware codes restrict the board firmware; any other value,
            // including an empty string, is accepted.
            if (produtFirmware == "0101")
            {
                if (embedBoardFw == "0104" || embedBoardFw == "0105" || embedBoardFw == "0106")
                {
                    isEqual = true;
                }
            }
            else if (produtFirmware == "0102")
            {
                if (embedBoardFw == "0106" || embedBoardFw == "0107")
                {
                    isEqual = true;
                }
            }
            else if (produtFirmware == "0103")
            {
                if (embedBoardFw == "0108" || embedBoardFw == "0109")
                {
                    isEqual = true;
                }
            }
            else
            {
                isEqual = true;
            }
            return isEqual;
        }

        private void UpdateFirmwareToTopolgy(string produtFirmware)
        {
            string convertedFirmware = BuildFirmwareVersion(produtFirmware);
            if (string.IsNullOrEmpty(convertedFirmware))
            {
                convertedFirmware = "";
            }
            UpdateInformationToProject(convertedFirmware);
        }

        /// <summary>
        /// Writes through ChangeFrom on the current topology's "Drive_Firmware Version" attribute
        /// and does nothing when the parameter or attribute is missing.
        /// </summary>
        private void UpdateInformationToProject(object value)
        {
            var drvIdentificationAttrsParam =
                            _parametersManager.GetElement("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification") as IParameter;
            if (drvIdentificationAttrsParam != null)
            {
                var drvFrmwr = drvIdentificationAttrsParam.GetAttribute("Drive_Firmware Version");
                if (drvFrmwr != null)
                {
                    drvFrmwr.ChangeFrom(this, value, true);
                }
            }
        }

        /// <summary>
        /// Uses only the first four characters and drops a leading '0' in each pair, e.g. "1203"
        /// gives "V12.3IEXX"; shorter or empty input gives an empty string.
        /// </summary>
        private string BuildFirmwareVersion(string version)
        {
            //Samples :
            //product firmware value is 0101 so display V1.1IEXX  
 
            if (string.IsNullOrEmpty(version) || version.Length < 4)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder("V");
            if ('0' != version[0])
            {
                sb.Append(version[0]);
            }
            sb.Append(version[1]).Append(".");
            if ('0' != version[2])
            {
                sb.Append(version[2]);
            }
            sb.Append(version[3]).Append("IEXX");
            return sb.ToString();
        }

        private bool TestType()
        {
            string _productType = string.Empty;
            ushort[] _drvCompatibilities = null;
            // The connection is opened and closed here as well, independent of the one opened in
            // DoExecute.
            try
            {
                if (_deviceBrick.ProtocolsManager != null && _deviceBrick.ProtocolsManager.GetActiveProtocol() != null)
                {
                   
                    _deviceBrick.ProtocolsManager.Connect();
                    
                    _drvCompatibilities = identificationTools.GetDriveCompatibilityDatas();
                }
                // Any exception while reading or converting lands in the catch below and turns
                // into an unreadable-reference error.
                if (_drvCompatibilities != null || _drvCompatibilities.Length > 3)
                {
                    // The first two ushort words are each turned into hex without padding, e.g.
                    // 0x4142 gives "4142", then decoded two digits per character to "AB".
                    for (ushort i = 0; i < 2; i++)
                    {
                        _productType += ConvertHexStringToString(_drvCompatibilities[i].ToString("X"));
                    }
                }
            }
            catch
            {
                // Reports REF_UNREADABLE and returns false, so DoExecute skips the reference and
                // firmware tests.
                kernel.ServicesManager.NotifyError(ErrorLevel.Error, Resources.REF_UNREADABLE);
                return false;
            }
            finally
            {
                // Disconnects on every path, including the early return from the catch.
                if (_deviceBrick.ProtocolsManager != null && _deviceBrick.ProtocolsManager.GetActiveProtocol() != null)
                {
                    _deviceBrick.ProtocolsManager.Disconnect();
                }
            }
            // The assembled type string must contain the pattern for the test to pass; an empty
            // string fails.
            return regularExpForDeviceType.IsMatch(_productType);
        }
 
        public string ConvertHexStringToString(string hexStr)
        {
            string ret = "";
 
            // Consumes two hex digits per pass; an odd-length string makes Substring throw
            // ArgumentOutOfRangeException on its last pass.
            while (hexStr.Length > 0)
            {
                // Each pair is parsed in base 16 and its value used as a character code.
                ret += System.Convert.ToChar(System.Convert.ToUInt32(hexStr.Substring(0, 2), 16)).ToString();
                hexStr = hexStr.Substring(2, hexStr.Length - 2);
            }
            return ret;
        }
        #endregion
    }
}

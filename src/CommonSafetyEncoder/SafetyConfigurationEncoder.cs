/*
 * Builds, checks and reads back a binary safety configuration image for a drive's safety module,
 * stored as base64 in the third file content element. EncodeContent chooses a path by
 * configuration name: building the image from "SafetyParameters" values, patching CRC fields into
 * the stored image, exporting, or running a device validation that returns only a status byte.
 * WriteInFile goes the other way: it parses item data back into parameters and CRC fields, then
 * refreshes SIO parameters once the device reports a validated configuration. Entry points first
 * call FetchDeviceParameterModel, whose fields every helper reads. The three-argument
 * EncodeContent and WriteInFile also call UpdatePositions, which sets the SizeOfFile and
 * DataValidityPosition offsets.
 */
namespace CommonSafetyEncoder
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    
    using ParametersManager.Architecture;
    using ParametersManager.Descriptors.DataTypes;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Files;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    using CommonDtmShared;
    using CommonDtmShared.SafetyModule;
    using DriveTransportServices.DriveTransportTypes;

    using DD.FM;
    using RENLAVO.SysDev.Architecture;

    using Properties;

    /// <summary>
    /// SERCOS Safety file encoder.
    /// </summary>
    public class SafetyConfigurationEncoder : FileEncoder
    {
        /// <summary>
        /// Drive Device parameter model path.
        /// </summary>
        protected const string DeviceParametersModelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Safety Device parameter model path.
        /// </summary>
        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Safety device parameter mode.
        /// </summary>
        protected IModel SafetydeviceParametersModel;

        /// <summary>
        /// Drive device parameter model.
        /// </summary>
        protected IModel DeviceParametersModel;

        /// <summary>
        /// Safety Device parameter mode.
        /// </summary>
        protected IConfiguration SafetGrp;

        /// <summary>
        /// Safety Device parameter mode.
        /// </summary>
        protected IConfiguration SafetyCRCsGrp;

        /// <summary>
        /// Input assignment group.
        /// </summary>
        protected IGroup InputAssignmentGroup;

        /// <summary>
        /// Output assignment group.
        /// </summary>
        protected IGroup OutputAssignmentGroup;

        /// <summary> The crc 2 available. </summary>
        private bool crc2Available;

        /// <summary>
        /// Safety device model.
        /// </summary>
        protected const string safetyDeviceModel = "DEV#Drive$DEV#OB3#DeviceModule.DD.Device";

        /// <summary> Size of the item data. </summary>
        private int itemDataSize;

        /// <summary>
        /// The numbero of objects index.
        /// </summary>
        protected ushort NumberOfObjects = 1;

        /// <summary>
        /// The numbero of items index.
        /// </summary>
        protected ushort NumberOfItems = 3;

        /// <summary>
        /// The first item identifier.
        /// </summary>
        protected ushort FirstItemId = 1;

        /// <summary>
        /// The second item identifier.
        /// </summary>
        protected ushort SecondItemId = 2;

        /// <summary>
        /// The third item identifier.
        /// </summary>
        protected ushort ThirdItemId = 3;

        /// <summary>
        /// The item size index.
        /// </summary>
        protected ushort ItemSizeIndex = 20;

        /// <summary>
        /// The item configuration size index.
        /// </summary>
        protected ushort ItemConfigSizeIndex = 16;

        /// <summary>
        /// The object size index.
        /// </summary>
        protected ushort ObjectSizeIndex = 4;

        /// <summary>
        /// Gets or sets the header and CRC data size.
        /// </summary>
        /// <value>The header and CRC data size.</value>
        public int HeaderAndCRCDataSize { get; set; } = 12;

        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        public int SizeOfFile { get; private set; } = 406;

        /// <summary> The size of no of parameters. </summary>
        private ushort sizeOfNoOfParams = 2;

        /// <summary> The size of parameter index. </summary>
        private ushort sizeOfParamIndex = 2;

        /// <summary>
        /// Gets the data validity position.
        /// </summary>
        /// <value>The data validity position.</value>
        public int DataValidityPosition { get; private set; } = 396;

        /// <summary> The assignment parameters. </summary>
        private IList<string> assignmentParams = new List<string>
                                                     {
                                                         "SC27",
                                                         "SC28",
                                                         "SC25",
                                                         "SC22",
                                                         "SC12",
                                                         "SC56",
                                                         "SC26"
                                                     };


        /// <summary> The si 7 parameter. </summary>
        private IParameter si7Parameter;

        /// <summary>
        /// Determines whether it is possible to write the data in the specified file,
        /// once encoded.
        /// </summary>
        /// <param name="fileToWriteOn">The file that will receive the data.</param>
        /// <param name="fileData">The data.</param>
        /// <returns>True, if the file can be written.</returns>
        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            // Every target and data pair is accepted. Nothing here inspects the file or the byte
            // array, so a caller gating on this result always goes on to write.
            return true;
        }


        /// <summary>
        /// Encodes the content of the file.
        /// </summary>
        /// <param name="fileToEncode">The file that has to be encoded.</param>
        /// <returns>The encoded content.</returns>
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            // Unlike the other entry points, this overload skips UpdatePositions, because it reads
            // a single model value and uses no file offsets.
            this.FetchDeviceParameterModel();
            // The walk from model to SafetyParameters to SC29 to Value uses null-conditional
            // steps. A missing model, configuration, parameter or attribute therefore yields null
            // rather than an exception.
            IExtendedAttribute value = this.SafetydeviceParametersModel?
                .GetConfiguration("SafetyParameters")?.GetParameter("SC29")?.GetAttribute("Value");
            // The hex string is parsed as one byte, so "1F" becomes { 0x1F }, and a hex value
            // above FF makes Convert.ToByte throw. When no attribute is found the result is null,
            // not an empty array.
            return (value != null) ? new[] { Convert.ToByte(value.AsHexString(), 16) } : null;
        }

        /// <summary>
        /// Encodes the content of the file.
        /// </summary>
        /// <param name="fileToEncode">The file that has to be encoded.</param>
        /// <param name="confName">Name of configConnection.</param>
        /// <returns>
        /// The encoded content.
        /// </returns>
        public override byte[] EncodeContent(IFileContent fileToEncode, string confName)
        {
            // Forwards an empty argument array, so the "UpdateValidityAndCRCs" path gets no CRCs
            // and GetUpdatedEncodedContent leaves both at 0.
            return EncodeContent(fileToEncode, confName, new object[] { });
        }

        /// <summary>
        /// Encodes the content of the file.
        /// </summary>
        /// <param name="fileToEncode">The file that has to be encoded.</param>
        /// <param name="confName">Name of configConnection.</param>
        /// <param name="arguments">Arguments to be used in encoding.</param>
        /// <returns>
        /// The encoded content.
        /// </returns>
        public override byte[] EncodeContent(IFileContent fileToEncode, string confName, params object[] arguments)
        {
            // The model fields are re-resolved on each call. Every branch below therefore reads
            // the models currently registered in the kernel's domain, not ones cached by an
            // earlier call.
            this.FetchDeviceParameterModel();
            // Must run before any offset arithmetic. GetUpdatedEncodedContent, EncodedContent and
            // GetDataToExportAsItIs size their buffers and place the CRC and validity bytes from
            // SizeOfFile and DataValidityPosition.
            this.UpdatePositions(fileToEncode);
            SafetyModuleUtilityClass utilityClass = new SafetyModuleUtilityClass();

            bool result = false;
            // The CRCs and status start at zero and are filled by ref through
            // GetSafetyConfigurationStatus, which every path below calls before using them.
            ushort crc1 = 0;
            ushort crc2 = 0;
            ushort status = 0;
            bool isCRC2RequirePasswordToValidate = false;

            // Remains null unless a branch assigns it. Null is what the caller receives when the
            // validation session fails to open, or when ExportCFG finds a matching password but a
            // null or "0" CRC2 in the model.
            byte[] encodedContent = null;

            // "ValidateContent" talks to the device and returns a single status byte instead of
            // file content. It returns 0 when the device rejects validation or neither branch
            // applies, 1 once the branch taken completes, and null when the validation session
            // does not open or a step throws.
            if (confName == "ValidateContent")
            {
                // The device status chooses the branch. Only AbleToValidateConfiguration and
                // AbleToUpdateCRCs lead to device work; any other status returns a single zero
                // byte.
                result = utilityClass.GetSafetyConfigurationStatus(this.DeviceBrick, ref crc1, ref crc2, ref status, ref isCRC2RequirePasswordToValidate);

                if (status.Equals((ushort)(SafetyConfigurationStatusConstants.AbleToValidateConfiguration)))
                {
                    try
                    {
                        // The reply must be an object array whose first element is true. Any other
                        // reply skips the whole validation and leaves encodedContent null. The
                        // finally block closes the session either way.
                        if (this.DeviceBrick.ProtocolsManager.ExecuteCommunicationService("OpenSession", null) is object[] openSessionStatus 
                            && (bool)openSessionStatus[0])
                        {
                            // The HMIS value read from the device is copied into the drive model's
                            // RAM configuration first, because ValidateSafetyConfiguration later
                            // reads HMIS from that model to show it next to the validation code.
                            var hmisValue = this.GetHMISValueFromDevice();
                            this.DeviceParametersModel?.GetConfiguration("RAM")?.GetParameter("HMIS")?.GetAttribute("Value")
                                ?.ChangeFrom(
                                this,
                                hmisValue,
                                true);

                            // CRC2 is passed before CRC1 here, which is the reverse of the order
                            // used in GetUpdatedEncodedContent's argument array.
                            result = utilityClass.ValidateSafetyConfigurtion(this.DeviceBrick, crc2, crc1);

                            // On rejection the user sees an error dialog and the caller gets { 0
                            // }. The early return still runs the finally block, so the session is
                            // closed.
                            if (!result)
                            {
                                MsgConf messageBoxSetting = new MsgConf(
                                    MsgIco.Error,
                                    MsgStyle.Ok,
                                    MsgBt.Ok,
                                    Resource.SafetyConfValidationFailure);
                                List<string> messageBoxContent = new List<string>
                                                                     {
                                                                         Resource.SafetyConfValidationFailure
                                                                     };

                                utilityClass.DisplayMessageDialogBox(this.kernel, messageBoxSetting, messageBoxContent);

                                return new byte[] { 0 };
                            }

                            // result is true at this point, so the dialog with the code derived
                            // from CRC2 and the HMIS value is shown on every successful
                            // validation.
                            this.ValidateSafetyConfiguration(utilityClass, crc2, result);

                            // Re-reads the status so that crc1 and crc2 hold the values the device
                            // reports after validation. These are then written to the model and
                            // into the image.
                            result = utilityClass.GetSafetyConfigurationStatus(
                                this.DeviceBrick,
                                ref crc1,
                                ref crc2,
                                ref status,
                                ref isCRC2RequirePasswordToValidate);

                            // The CRC values go into the model as decimal strings of the raw
                            // ushorts; for example, 0x1234 is stored as "4660". DataValidity is
                            // set to the literal "3".
                            this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")?.GetParameter("DataValidity")?.SetAttributeValue("Value", "3", true);
                            this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC1")
                                ?.SetAttributeValue("Value", crc1.ToString(), true);
                            this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC2")
                                ?.SetAttributeValue("Value", crc2.ToString(), true);

                            // Rebuilds the stored image with the refreshed CRCs and a new CRC32,
                            // and writes it back into the file content. The model keeps the
                            // patched image while the caller receives the status byte.
                            encodedContent = this.GetUpdatedEncodedContent(fileToEncode, new object[] { crc1, crc2 });
                            utilityClass.UpdateEncodedContentIntoModel(fileToEncode, encodedContent);
                            // This overwrites the content built above; the caller receives only the
                            // status byte.
                            encodedContent = new byte[] { 1 };
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Runs after success, rejection, an exception or a session that never
                        // opened. CloseSession can therefore be sent without a matching
                        // OpenSession.
                        this.DeviceBrick.ProtocolsManager.ExecuteCommunicationService("CloseSession", null);
                    }
                }
                else if (status.Equals((ushort)(SafetyConfigurationStatusConstants.AbleToUpdateCRCs)))
                {
                    try
                    {
                        // In this branch the session only serves the HMIS refresh. The CRC
                        // handling below runs whether or not the session opened.
                        if (this.DeviceBrick.ProtocolsManager.ExecuteCommunicationService("OpenSession", null) is object[] openSessionStatus 
                            && (bool)openSessionStatus[0])
                        {
                            var hmisValue = this.GetHMISValueFromDevice();
                            this.DeviceParametersModel?.GetConfiguration("RAM")?.GetParameter("HMIS")?.GetAttribute("Value")?.ChangeFrom(this, hmisValue, true);
                        }

                        // The model's CRC2 replaces the device value from the status query unless
                        // the model value is empty or "0". TryParse assigns its out argument even
                        // on failure, so an unparsable string such as "abc" sets crc2 to 0.
                        string strCrc2Value = this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")
                                ?.GetParameter("CRC2").GetAttributeValue("Value");

                        if (!string.IsNullOrEmpty(strCrc2Value) && !strCrc2Value.Equals("0"))
                        {
                            ushort.TryParse(strCrc2Value, NumberStyles.Any, CultureInfo.InvariantCulture, out crc2);
                        }

                        // CRC1 follows the same rule. A model value such as "4660" replaces the
                        // device value, while "0" or an empty string keeps the device value.
                        string strCrc1Value = this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")
                                ?.GetParameter("CRC1").GetAttributeValue("Value");

                        if (!string.IsNullOrEmpty(strCrc1Value) && !strCrc1Value.Equals("0"))
                        {
                            ushort.TryParse(strCrc1Value, NumberStyles.Any, CultureInfo.InvariantCulture, out crc1);
                        }

                        // result still holds the return value of the status query at the top of
                        // this branch. The validation-code dialog therefore appears only when that
                        // query returned true.
                        this.ValidateSafetyConfiguration(utilityClass, crc2, result);

                        // Patches the stored image with the chosen CRCs. If crc2 is still 0, the
                        // validity byte becomes NoCRC2 instead of CRC2IsPresent.
                        encodedContent = this.GetUpdatedEncodedContent(fileToEncode, new object[] { crc1, crc2 });
                        utilityClass.UpdateEncodedContentIntoModel(fileToEncode, encodedContent);
                        encodedContent = new byte[] { 1 };
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        this.DeviceBrick.ProtocolsManager.ExecuteCommunicationService("CloseSession", null);
                    }
                }
                else
                {
                    // Any other status yields a single zero byte, the same value the caller gets
                    // for a rejected validation.
                    encodedContent = new byte[1];
                }

                return encodedContent;
            }

            result = utilityClass.GetSafetyConfigurationStatus(this.DeviceBrick, ref crc1, ref crc2, ref status, ref isCRC2RequirePasswordToValidate);

            if (confName.Equals("SafetyTransfer"))
            {
                // SafetyTransfer rebuilds the image from the current parameter values every time,
                // without EncodedContent's comparison against the stored image, and stores the
                // result in the file content.
                encodedContent = this.GetEncodedContent(fileToEncode);
                utilityClass.UpdateEncodedContentIntoModel(fileToEncode, encodedContent);
            }
            else if (confName.Equals("ExportCFG"))
            {
                // Export requires the DTM password and the device password held in the system
                // device model to match. Otherwise the caller gets { 0 } and a warning dialog.
                if (this.IsDTMAndDevicePasswordEqual())
                {
                    string crc2Value = this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC2")?.GetAttributeValue("Value");
                    // A null or "0" CRC2 in the model leaves encodedContent null. Otherwise
                    // VerifyCRCValue runs, and a first byte of 1 counts as success.
                    if (crc2Value != null && !crc2Value.Equals("0"))
                    {
                        encodedContent = utilityClass.VerifyCRCValue(this.SafetydeviceParametersModel, "ExportUseCase", this.DeviceBrick);
                        // Any first byte other than 1 shows the same warning as a password
                        // mismatch, and that byte array is still returned to the caller.
                        if (encodedContent[0] != 1)
                        {
                            utilityClass.DisplayComplexDialogBox(
                                this.kernel,
                                "SafetyStoreToDeviceWarning",
                                Resource.ExportErrorHeader,
                                Resource.ExportErrorHeader,
                                Resource.ExportErrorDescription);
                        }
                    }
                }
                else
                {
                    encodedContent = new byte[1];
                    utilityClass.DisplayComplexDialogBox(
                        this.kernel,
                        "SafetyStoreToDeviceWarning",
                        Resource.ExportErrorHeader,
                        Resource.ExportErrorHeader,
                        Resource.ExportErrorDescription);
                }
            }
            else if (confName.Equals("ExportCFGSafety"))
            {
                // Returns the stored image as decoded, or a zero-filled array of SizeOfFile bytes
                // when no image is stored. Nothing is written back to the file content.
                encodedContent = this.GetDataToExportAsItIs(fileToEncode);
			}
			else if (confName.Equals("UpdateValidityAndCRCs"))
			{
				// Expects two arguments, CRC1 then CRC2. The patched image is written back into
				// the file content as well as returned.
				encodedContent = this.GetUpdatedEncodedContent(fileToEncode, arguments);
				utilityClass.UpdateEncodedContentIntoModel(fileToEncode, encodedContent);
			}
            else
            {
                // Any other configuration name goes to the default build. That build can return
                // the stored image untouched when its item data already match the current
                // parameters.
                encodedContent = this.EncodedContent(fileToEncode);
                utilityClass.UpdateEncodedContentIntoModel(fileToEncode, encodedContent);
            }

            return encodedContent;
        }

        /// <summary>
        /// Gets the ReadParameter value from device.
        /// </summary>
        /// <returns> Value of the param 'HMIS' </returns>
        /// <remarks>
        /// Param 'SV_QRQ_HMIS'(3240) is parameter IdNr for 'HMIS'.
        /// </remarks>
        private string GetHMISValueFromDevice()
        {
            // The service reply must have the shape [bool success, ReadParamResult[] values]. Any
            // other shape, a false flag, or a missing brick or protocols manager falls through to
            // the empty string.
            if (this.DeviceBrick?.ProtocolsManager?.ExecuteCommunicationService("ReadParamsNonCons", (ushort)(3240))
                is object[] resultMixed
                && resultMixed.Length == 2
                && resultMixed[0] is bool status
                && status
                && resultMixed[1] is ReadParamResult[] values)
            {
                if (values != null && values.Length > 0)
                {
                    // Only the first result is used, converted with ToString.
                    return values[0].value.ToString();
                }
            }

            // When the read fails, this empty string is what ChangeFrom receives as the HMIS
            // value.
            return string.Empty;
        }


        /// <summary>
        /// Updates the positions.
        /// </summary>
        /// <param name="fileToEncode">The file to encode.</param>
        private void UpdatePositions(IFileContent fileToEncode)
        {
            // fileLength becomes 0 when the displayed value is not a valid ushort, because
            // TryParse always assigns its out argument.
            ushort fileLength;
            var sizeOfFileContentElement = fileToEncode?.GetContent();
            // With no content elements, the earlier SizeOfFile and DataValidityPosition stay in
            // place; before any update they are 406 and 396.
            if (sizeOfFileContentElement != null && sizeOfFileContentElement.Count > 0)
            {
                ushort.TryParse(sizeOfFileContentElement[0]?.GetAttribute()?.AsDisplayedValue(), out fileLength);
                // SizeOfFile adds HeaderAndCRCDataSize (12 by default) to the length in the first
                // content element, and the validity field sits 10 bytes before the end. A
                // displayed length of 394 gives 406 and 396; an unparsable one gives 12 and 2.
                this.SizeOfFile = fileLength + this.HeaderAndCRCDataSize;
                this.DataValidityPosition = this.SizeOfFile - 10;
            }
        }

        /// <summary>
        /// Determines whether [is DTM and device password equal].
        /// </summary>
        /// <returns>True if YES else False.</returns>
        private bool IsDTMAndDevicePasswordEqual()
        {
            // Starts as false, so a missing brick, a missing attribute or an empty DTM password
            // all count as a mismatch.
            bool returnValue = false;
            string systemDeviceModulePath = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
            // Both passwords are read from the system device module's parameter model in the
            // kernel's domain, not from the safety model fetched by FetchDeviceParameterModel.
            var elementsProvider = this.kernel?.ElementsProvider?
                .GetElement<ParametersManagerBrick>(this.kernel.DomainId + systemDeviceModulePath);

            string deviceModelId = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_DRV_PWD";
            string dtmModelId = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_PWD";

            // Here check is for DTM password. It only exists in Safety DTM model,
            // So we need to access the safety DTM password from System device model
            // We are accessing if from System device model to ensure the values in the toolbox and DTM are same.
            var dtmParameter = elementsProvider?.GetElement(dtmModelId) as IAttribute;
            var devParameter = elementsProvider?.GetElement(deviceModelId) as IAttribute;

            if (dtmParameter != null && devParameter != null)
            {
                if (string.IsNullOrEmpty(dtmParameter.AsDisplayedValue()))
                {
                    returnValue = false;
                }
                else
                {
                    // Plain ordinal string equality of the displayed values, so "1234" and "01234"
                    // do not match.
                    returnValue = dtmParameter.AsDisplayedValue().Equals(devParameter.AsDisplayedValue());
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the updated encoded content.
        /// </summary>
        /// <param name="fileToEncode">The file to encode.</param>
        /// <param name="arguments"> Updated Crc1 and Crc2.</param>
        /// <returns> Encoded content. </returns>
        private byte[] GetUpdatedEncodedContent(IFileContent fileToEncode, object[] arguments)
        {
            // Trailer offsets are counted back from the end of the image. This local holds the
            // CRC1 slot at SizeOfFile − 8, CRC2 follows at −6 and the CRC32 at −4, while the
            // validity field at −10 comes from DataValidityPosition. For SizeOfFile 406 these are
            // 398, 400, 402 and 396.
            int dataValidityPosition = this.SizeOfFile - 8;
            int crc2Position = this.SizeOfFile - 6;
            int crc32Position = this.SizeOfFile - 4;
            ushort crc1 = 0;
            ushort crc2 = 0;
            SafetyModuleUtilityClass safetyModuleUtility = new SafetyModuleUtilityClass();

            if (arguments != null && arguments.Length != 0)
            {
                // Arguments are converted through ToString, so boxed ushorts, ints and numeric
                // strings all work. A value that doesn't fit, such as 70000, leaves that CRC at 0.
                ushort.TryParse(arguments[0].ToString(), out crc1);
                ushort.TryParse(arguments[1].ToString(), out crc2);
            }

            IList<FileContentElement> listOfDataToWrite = fileToEncode.GetContent();
            // Starts zero-filled, so when no image is stored the result is SizeOfFile − 4 zero
            // bytes followed by their CRC32.
            byte[] actualData = new byte[this.SizeOfFile];

            if (listOfDataToWrite != null && listOfDataToWrite.Count > 0)
            {
                // The third content element holds the stored image as base64, and the literal "0"
                // is treated as no image.
                IAttribute fileData = listOfDataToWrite[2].GetAttribute();
                if (fileData != null && (!fileData.AsString().Equals("0")))
                {
                    actualData = Convert.FromBase64String(fileData.AsString());
                    // CRC1 passes through ReverseBytes before BitConverter.GetBytes. WriteInFile
                    // applies ReverseBytes again when it reads the CRC slots back.
                    byte[] dataOfCrc1 = BitConverter.GetBytes(safetyModuleUtility.ReverseBytes(crc1));
                    actualData[dataValidityPosition] = dataOfCrc1[0];
                    actualData[dataValidityPosition + 1] = dataOfCrc1[1];

                    // A zero CRC2 counts as absent: its slot keeps whatever the stored image had,
                    // and the validity byte becomes NoCRC2. A non-zero CRC2 is written and sets
                    // CRC2IsPresent, which EncodedContent checks later.
                    if (crc2 > 0)
                    {
                        byte[] dataOfCrc2 = BitConverter.GetBytes(safetyModuleUtility.ReverseBytes(crc2));

                        if (dataOfCrc2.Length != 0)
                        {
                            actualData[crc2Position] = dataOfCrc2[0];
                            actualData[crc2Position + 1] = dataOfCrc2[1];
                        }

                        actualData[this.DataValidityPosition] = (byte)DataValidityStateConstants.CRC2IsPresent;
                    }
                    else
                    {
                        actualData[this.DataValidityPosition] = (byte)DataValidityStateConstants.NoCRC2;
                    }
                }
            }

            // Copies everything before the CRC32 slot into a fresh array, so its last four bytes
            // are zero. The CRC32 is computed over the whole array, including those four zeros.
            byte[] dataToCompute = new byte[this.SizeOfFile];
            Array.Copy(actualData, dataToCompute, crc32Position);

            byte[] data = CommonDtmShared.CRC32.ComputeCRC(dataToCompute);

            int dataCount = 0;

            // The CRC32 bytes are stored in the reverse of the order ComputeCRC returns them; a
            // result of AA BB CC DD is written as DD CC BB AA.
            for (int counter = data.Length - 1; counter >= 0; counter--)
            {
                dataToCompute[crc32Position + dataCount] = data[counter];
                dataCount++;
            }

            return dataToCompute;
        }

        /// <summary>
        /// Gets the data to export as it is.
        /// </summary>
        /// <param name="fileToEncode">The file to encode.</param>
        /// <returns>Cfg file structure.</returns>
        private byte[] GetDataToExportAsItIs(IFileContent fileToEncode)
        {
            IList<FileContentElement> listOfDataToWrite = fileToEncode.GetContent();
            byte[] actualData = new byte[this.SizeOfFile];

            if (listOfDataToWrite != null && listOfDataToWrite.Count > 0)
            {
                IAttribute fileData = listOfDataToWrite[2].GetAttribute();
                // The decoded array is returned at its own length, which need not equal
                // SizeOfFile.
                if (fileData != null && (!fileData.AsString().Equals("0")))
                {
                    actualData = Convert.FromBase64String(fileData.AsString());
                }
            }

            return actualData;
        }

        /// <summary>
        /// Computes the CRC1 for export.
        /// </summary>
        /// <param name="fileToEncode">Instance of IFileContent.</param>
        /// <param name="utilityClass">Instance of SafetyModuleUtilityClass.</param>
        /// <returns> Encodede content in sucess case </returns>
        public byte[] ComputedCRC1ForExport(IFileContent fileToEncode, SafetyModuleUtilityClass utilityClass)
        {
            // Computes a zero-initialised CRC16 over the concatenated Value bytes of the
            // SafetyParameters parameters. This is the same input GetEncodedContent and
            // EncodedContent use for CRC1.
            MemoryStream configurationInBytes = this.GetSafetyConfigToMemoryStream();
            Crc16 crcControl = new Crc16(Crc16.InitialCrcValue.Zeros);
            ushort computedCRC1 = crcControl.ComputeChecksum(configurationInBytes.ToArray());
            // The model's CRC1 is parsed from its decimal string, and a missing or unparsable
            // value gives 0. ReverseBytes is applied to that model value before it is compared
            // with the computed checksum.
            ushort.TryParse(this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC1")?.GetAttributeValue("Value"), out ushort crc1);

            if (utilityClass.ReverseBytes(crc1).Equals(computedCRC1))
            {
                // Returns a single-byte result: 1 when the checksums match, 0 otherwise.
                return new byte[] { 1 };
            }

            return new byte[1];
        }

        /// <summary>
        /// Gets the safety configuration saftey group to memory stream.
        /// </summary>
        /// <returns> Memory stream. </returns>
        private MemoryStream GetSafetyConfigToMemoryStream()
        {
            MemoryStream configurationInBytes = new MemoryStream();
            // Parameters contribute in the order SafetGrp.GetParameters returns them, each with
            // its full Value byte array, so reordering the configuration changes CRC1. Without a
            // model or group the stream stays empty.
            if (this.SafetydeviceParametersModel != null && this.SafetGrp != null)
            {
                foreach (IParameter parameter in this.SafetGrp.GetParameters())
                {
                    foreach (byte b in parameter.GetAttribute("Value").AsBytes())
                    {
                        configurationInBytes.WriteByte(b);
                    }
                }
            }

            return configurationInBytes;
        }

        /// <summary>
        /// Gets the encoded content.
        /// </summary>
        /// <param name="fileToEncode">Instance of IFileContent.</param>
        /// <returns>Encodded content.</returns>
        public byte[] GetEncodedContent(IFileContent fileToEncode)
        {
            // Builds the image from scratch: a header, item 1 carrying the O3SV value, item 2 with
            // the parameter records, item 3 with the validity and CRC slots, then a CRC32. Header
            // offsets: 0 object count, 2 number from content element 1, 4 object size, 6 item
            // count, 8 item 1 id, 10 type code, 12 O3SV, 14 item 2 id, 16 item 2 length, 18
            // parameter count.
            MemoryStream configurationInBytes = this.GetSafetyConfigToMemoryStream();
            // Remains empty, and is returned empty, when the safety model or SafetyParameters is
            // missing or the file content has no elements.
            byte[] completeDataToCompute = new byte[0];

            if (this.SafetydeviceParametersModel != null && this.SafetGrp != null)
            {
                int noOfObjects = this.SafetGrp.GetParameters().Count;

                IList<FileContentElement> listOfDataToWrite = fileToEncode.GetContent();
                if (listOfDataToWrite != null && listOfDataToWrite.Count > 0)
                {
                    ushort fileLength;

                    ushort.TryParse(listOfDataToWrite[0]?.GetAttribute()?.AsDisplayedValue(), out fileLength);

                    // Both buffers are sized like SizeOfFile: the first content element's length
                    // plus HeaderAndCRCDataSize.
                    byte[] dataToWrite = new byte[fileLength + this.HeaderAndCRCDataSize];
                    byte[] listOfNoOrder = new byte[fileLength + this.HeaderAndCRCDataSize];
                    byte[] intermediaryData = new byte[0];
                    int indexCounter = 0;
                    int dataCounter = 0;

                    // BitConverter writes in host byte order, so on a little-endian host
                    // NumberOfObjects 1 becomes 01 00. Every two-byte field below follows the same
                    // rule.
                    byte[] numberOfObjects = BitConverter.GetBytes(this.NumberOfObjects);
                    dataToWrite[dataCounter] = numberOfObjects[0];
                    dataToWrite[dataCounter + 1] = numberOfObjects[1];
                    dataCounter += 2;

                    // Bytes 2–3 copy the number parsed from the second content element; an
                    // unparsable value writes 0.
                    ushort.TryParse(listOfDataToWrite[1].GetAttribute()?.AsString(), out ushort objSize);

                    byte[] objectSize = BitConverter.GetBytes(objSize);

                    dataToWrite[dataCounter] = objectSize[0];
                    dataToWrite[dataCounter + 1] = objectSize[1];
                    dataCounter += 2;

                    // Sized of item. will be calculate later, so just write empty data.
                    dataCounter += 2;

                    byte[] numberOfItems = BitConverter.GetBytes(this.NumberOfItems);
                    dataToWrite[dataCounter] = numberOfItems[0];
                    dataToWrite[dataCounter + 1] = numberOfItems[1];
                    dataCounter += 2;

                    byte[] identifierOfFirstItem = BitConverter.GetBytes(this.FirstItemId);
                    dataToWrite[dataCounter] = identifierOfFirstItem[0];
                    dataToWrite[dataCounter + 1] = identifierOfFirstItem[1];
                    dataCounter += 2;

                    byte[] itemWillStart = BitConverter.GetBytes((ushort)(DataTypeConstants.DataTypeTypeOfDataUnsigned));
                    dataToWrite[dataCounter] = itemWillStart[0];
                    dataToWrite[dataCounter + 1] = itemWillStart[1];
                    dataCounter += 2;

                    // number of objects.
                    var deviceTypeProduct = this.DeviceParametersModel.GetConfiguration("RAM").GetParameter("O3SV").GetAttribute("Value");
                    // Item 1 holds the type code DataTypeTypeOfDataUnsigned followed by the first
                    // two bytes of the drive's RAM O3SV value. If no attribute is found those
                    // bytes stay zero, but the offset still advances.
                    if (deviceTypeProduct != null)
                    {
                        byte[] numberOfObject = deviceTypeProduct.AsBytes();
                        dataToWrite[dataCounter] = numberOfObject[0];
                        dataToWrite[dataCounter + 1] = numberOfObject[1];
                    }

                    dataCounter += 2;

                    ushort sizeOfTheData = 0;
                    identifierOfFirstItem = BitConverter.GetBytes(this.SecondItemId);
                    dataToWrite[dataCounter] = identifierOfFirstItem[0];
                    dataToWrite[dataCounter + 1] = identifierOfFirstItem[1];
                    dataCounter += 2;

                    // Skips bytes 16–17, the item 2 length, which is filled in once all records
                    // are sized. sizeOfTheData starts at 2 to account for the parameter count that
                    // opens the item.
                    dataCounter += 2;
                    sizeOfTheData += 2;

                    // Only the low byte of the count is written and byte 19 stays zero, so readers
                    // take bytes 18–19 as a ushort. The count must stay within 0–255, because
                    // byte.Parse rejects larger values.
                    dataToWrite[dataCounter] = byte.Parse(noOfObjects.ToString());
                    dataCounter += 2;

                    foreach (IParameter param in this.SafetGrp.GetParameters())
                    {
                        // Each record is a 2-byte index, written only when the parameter has an
                        // Index attribute, then a size byte, a type byte and the value.
                        if (param.GetAttribute("Index") is IExtendedAttribute index)
                        {
                            byte[] indexValue = index.AsBytes();
                            dataToWrite[dataCounter] = indexValue[0];
                            dataToWrite[dataCounter + 1] = indexValue[1];
                            dataCounter += 2;
                        }

                        IExtendedAttribute value = param.GetAttribute("Value");
                        IDataType dataType = value.DataType;

                        // Type codes are 0 for 16-bit signed, 1 for 16-bit unsigned, 2 for 32-bit
                        // signed and 3 for 32-bit unsigned, each covering the plain, enum, mixed
                        // and register types of that width. Any other type keeps code 0 and size
                        // 2, like Int16.
                        byte typeOfData = 0x00;
                        byte sizeOfTypeData = 2;
                        if ((dataType is Int16Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int16>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<Int16>) ||
                            (dataType is RegisterDataTypeTemplate<Int16>))
                        {
                            typeOfData = 0;
                        }
                        else if ((dataType is UInt16Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt16>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<UInt16>) ||
                            (dataType is RegisterDataTypeTemplate<UInt16>))
                        {
                            typeOfData = 1;
                        }
                        else if ((dataType is Int32Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int32>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<Int32>) ||
                            (dataType is RegisterDataTypeTemplate<Int32>))
                        {
                            typeOfData = 2;
                            sizeOfTypeData = 4;
                        }
                        else if ((dataType is UInt32Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt32>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<UInt32>) ||
                            (dataType is RegisterDataTypeTemplate<UInt32>))
                        {
                            typeOfData = 3;
                            sizeOfTypeData = 4;
                        }

                        // Each record adds 2 index bytes, 2 size/type bytes and 2 or 4 value
                        // bytes. Two 16-bit parameters and one 32-bit parameter give 2 + 6 + 6 + 8
                        // = 22.
                        sizeOfTheData = (ushort)(sizeOfTheData + this.sizeOfNoOfParams + this.sizeOfParamIndex + sizeOfTypeData);

                        dataToWrite[dataCounter] = sizeOfTypeData;
                        dataToWrite[dataCounter + 1] = typeOfData;
                        dataCounter += 2;

                        byte[] paramValue = value.AsBytes();

                        // Value bytes are copied in the order AsBytes returns them. A 2-byte type
                        // takes only the first two, and a null value leaves zeros in place.
                        if (paramValue != null && sizeOfTypeData.Equals(4))
                        {
                            dataToWrite[dataCounter] = paramValue[0];
                            dataToWrite[dataCounter + 1] = paramValue[1];
                            dataToWrite[dataCounter + 2] = paramValue[2];
                            dataToWrite[dataCounter + 3] = paramValue[3];
                        }
                        else if (paramValue != null)
                        {
                            dataToWrite[dataCounter] = paramValue[0];
                            dataToWrite[dataCounter + 1] = paramValue[1];
                        }

                        // listOfNoOrder collects only the value bytes, in record order, without
                        // indexes or size/type bytes.
                        Array.Copy(dataToWrite, dataCounter, listOfNoOrder, indexCounter, sizeOfTypeData);
                        indexCounter += sizeOfTypeData;
                        dataCounter += sizeOfTypeData;
                    }

                    // The item 2 length goes into bytes 16–17, and the object size, item 2 length
                    // + 22, into bytes 4–5. The 22 covers the bytes from offset 6 up to the CRC32
                    // other than item 2's data. A length of 22 gives an object size of 44 and a
                    // 54-byte image.
                    identifierOfFirstItem = BitConverter.GetBytes(sizeOfTheData);
                    dataToWrite[this.ItemConfigSizeIndex] = identifierOfFirstItem[0];
                    dataToWrite[this.ItemConfigSizeIndex + 1] = identifierOfFirstItem[1];

                    byte[] objSizeInBytes = BitConverter.GetBytes((ushort)(sizeOfTheData + 22));
                    dataToWrite[this.ObjectSizeIndex] = objSizeInBytes[0];
                    dataToWrite[this.ObjectSizeIndex + 1] = objSizeInBytes[1];

                    // Item 3 is id 3, then a length of 6 taken from the low two bytes of the int,
                    // then the validity bytes 01 00, CRC1, a CRC2 slot and the CRC32.
                    identifierOfFirstItem = BitConverter.GetBytes(this.ThirdItemId);
                    dataToWrite[dataCounter] = identifierOfFirstItem[0];
                    dataToWrite[dataCounter + 1] = identifierOfFirstItem[1];
                    dataCounter += 2;

                    byte[] dataLength = BitConverter.GetBytes(6);
                    dataToWrite[dataCounter] = dataLength[0];
                    dataToWrite[dataCounter + 1] = dataLength[1];
                    dataCounter += 2;

                    dataToWrite[dataCounter] = 0x01;
                    dataToWrite[dataCounter + 1] = 0x00;
                    dataCounter += 2;

                    Crc16 crcControl = new Crc16(Crc16.InitialCrcValue.Zeros);
                    intermediaryData = new byte[indexCounter];
                    Array.Copy(listOfNoOrder, 0, intermediaryData, 0, intermediaryData.Length);
                    // CRC1 is written in host byte order. The following two bytes, the CRC2 slot,
                    // are skipped and stay zero in a fresh build.
                    byte[] computedCRC1 = BitConverter.GetBytes(crcControl.ComputeChecksum(configurationInBytes.ToArray()));
                    dataToWrite[dataCounter] = computedCRC1[0];
                    dataToWrite[dataCounter + 1] = computedCRC1[1];
                    dataCounter = dataCounter + 4;

                    // The result is cut to the written length plus four CRC32 bytes. Those four
                    // bytes are still zero while the CRC32 is computed over the whole array, and
                    // are then filled in reversed order.
                    completeDataToCompute = new byte[dataCounter + 4];
                    Array.Copy(dataToWrite, completeDataToCompute, dataCounter);

                    byte[] data = CommonDtmShared.CRC32.ComputeCRC(completeDataToCompute);

                    int completedDataCount = 0;

                    for (int counter = data.Length - 1; counter >= 0; counter--)
                    {
                        completeDataToCompute[dataCounter + completedDataCount] = data[counter];
                        completedDataCount++;
                    }
                }
            }

            return completeDataToCompute;
        }

        /// <summary>
        /// Validates the safety configuration.
        /// </summary>
        /// <param name="utilityClass">The utility class.</param>
        /// <param name="crc2">The CRC2 value.</param>
        /// <param name="resultOfConfigPassword"> Device Configuration Password Validation Status </param>
        private void ValidateSafetyConfiguration(SafetyModuleUtilityClass utilityClass, ushort crc2, bool resultOfConfigPassword)
        {
            ushort reversedCRC = utilityClass.ReverseBytes(crc2);
            int actualCode = ((reversedCRC >> 7) | (reversedCRC << 9)) ^ 0xA81D;
            actualCode &= 0xFFFF;

            if (resultOfConfigPassword)
            {
                string hmisValue = this.DeviceParametersModel.GetConfiguration("RAM").GetParameter("HMIS").GetAttribute("Value").AsString();
                utilityClass.DisplayComplexDialogBox(
                    this.kernel,
                    "SafetyValidationSteps",
                    actualCode.ToString("X"),
                    hmisValue);
            }
        }

        /// <summary>
        /// Encodes the content.
        /// </summary>
        /// <param name="fileToEncode">Instance of IFileContent.</param>
        /// <returns> Encoded Content. </returns>
        private byte[] EncodedContent(IFileContent fileToEncode)
        {
            // This default build uses the same layout as GetEncodedContent. It first checks
            // whether the stored image already matches the current parameters and, if so, returns
            // that image unchanged with its CRC2 and CRC32. Otherwise it writes the newly computed
            // CRC1 into the Safety_CRCs model.
            byte[] dataInDevice = new byte[this.SizeOfFile];
            IList<FileContentElement> listOfDataToWrite = fileToEncode.GetContent();
            byte[] dataToCompute = null;
            MemoryStream configurationInBytes = new MemoryStream();
            ushort crc1 = 0;
            ushort crc2 = 0;
            ushort status = 0;
            bool isCRC2RequirePasswordToValidate = false;

            if (listOfDataToWrite != null && listOfDataToWrite.Count > 0)
            {
                IAttribute fileData = listOfDataToWrite[2]?.GetAttribute();
                if (fileData != null && (!fileData.AsString().Equals("0")))
                {
                    dataInDevice = Convert.FromBase64String(fileData.AsString());
                    // The stored image counts as carrying a CRC2 only when its byte at
                    // DataValidityPosition equals CRC2IsPresent, and only then is its item 2 data
                    // extracted for the comparison below. The offset depends on UpdatePositions
                    // matching this image's size.
                    if (dataInDevice.Length != 0 && dataInDevice[this.DataValidityPosition].Equals((byte)DataValidityStateConstants.CRC2IsPresent))
                    {
                        this.crc2Available = true;
                        dataToCompute = this.GetActualData(dataInDevice);
                    }
                }

                SafetyModuleUtilityClass safetyModuleUtility = new SafetyModuleUtilityClass();

                // Fills crc2 from the device. That value decides below whether the stored image
                // may be reused.
                bool result = safetyModuleUtility.GetSafetyConfigurationStatus(this.DeviceBrick, ref crc1, ref crc2, ref status, ref isCRC2RequirePasswordToValidate);

                if (this.SafetydeviceParametersModel != null && this.SafetGrp != null)
                {
                    // Builds the CRC1 input the same way GetSafetyConfigToMemoryStream does.
                    foreach (IParameter parameter in this.SafetGrp.GetParameters())
                    {
                        foreach (byte b in parameter.GetAttribute("Value").AsBytes())
                        {
                            configurationInBytes.WriteByte(b);
                        }
                    }
                }
            }

            // Uses fixed 1000-byte scratch buffers. The final array is cut to the written length
            // when it is copied into completeDataToCompute.
            byte[] dataToWrite = new byte[1000];
            byte[] completeDataToCompute = new byte[0];
            byte[] listOfNoOrder = new byte[1000];
            byte[] intermediaryData = new byte[0];
            int counter = 0;
            if (this.SafetydeviceParametersModel != null && this.SafetGrp != null)
            {
                int noOfObjects = this.SafetGrp.GetParameters().Count;

                IList<FileContentElement> contentElements = fileToEncode.GetContent();

                if (contentElements != null && contentElements.Count > 0)
                {
                    int dataCounter = 0;

                    byte[] numberOfObjects = BitConverter.GetBytes(this.NumberOfObjects);
                    dataToWrite[dataCounter] = numberOfObjects[0];
                    dataToWrite[dataCounter + 1] = numberOfObjects[1];
                    dataCounter += 2;

                    ushort.TryParse(contentElements[1].GetAttribute()?.AsString(), out ushort objSize);

                    byte[] objectSize = BitConverter.GetBytes(objSize);

                    dataToWrite[dataCounter] = objectSize[0];
                    dataToWrite[dataCounter + 1] = objectSize[1];
                    dataCounter += 2;

                    // Sized of item. will be calculate later, so just write empty data.
                    dataCounter += 2;

                    byte[] numberOfItems = BitConverter.GetBytes(this.NumberOfItems);
                    dataToWrite[dataCounter] = numberOfItems[0];
                    dataToWrite[dataCounter + 1] = numberOfItems[1];
                    dataCounter += 2;

                    byte[] identifierOfFirstItem = BitConverter.GetBytes(this.FirstItemId);
                    dataToWrite[dataCounter] = identifierOfFirstItem[0];
                    dataToWrite[dataCounter + 1] = identifierOfFirstItem[1];
                    dataCounter += 2;

                    byte[] itemWillStart = BitConverter.GetBytes((ushort)(DataTypeConstants.DataTypeTypeOfDataUnsigned));
                    dataToWrite[dataCounter] = itemWillStart[0];
                    dataToWrite[dataCounter + 1] = itemWillStart[1];
                    dataCounter += 2;

                    // number of objects.
                    var deviceTypeProduct = this.DeviceParametersModel.GetConfiguration("RAM").GetParameter("O3SV").GetAttribute("Value");
                    if (deviceTypeProduct != null)
                    {
                        byte[] numberOfObject = deviceTypeProduct.AsBytes();
                        dataToWrite[dataCounter] = numberOfObject[0];
                        dataToWrite[dataCounter + 1] = numberOfObject[1];
                    }

                    dataCounter += 2;

                    ushort sizeOfTheData = 0;
                    identifierOfFirstItem = BitConverter.GetBytes(this.SecondItemId);
                    dataToWrite[dataCounter] = identifierOfFirstItem[0];
                    dataToWrite[dataCounter + 1] = identifierOfFirstItem[1];
                    dataCounter += 2;

                    dataCounter += 2;
                    sizeOfTheData += 2;

                    dataToWrite[dataCounter] = byte.Parse(noOfObjects.ToString());
                    dataCounter += 2;

                    foreach (IParameter param in this.SafetGrp.GetParameters())
                    {
                        if (param.GetAttribute("Index") is IExtendedAttribute index)
                        {
                            byte[] indexValue = index.AsBytes();
                            dataToWrite[dataCounter] = indexValue[0];
                            dataToWrite[dataCounter + 1] = indexValue[1];
                            dataCounter += 2;
                        }

                        IExtendedAttribute value = param.GetAttribute("Value");
                        IDataType dataType = value.DataType;

                        byte typeOfData = 0x00;
                        byte sizeOfTypeData = 2;
                        if ((dataType is Int16Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int16>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<Int16>) ||
                            (dataType is RegisterDataTypeTemplate<Int16>))
                        {
                            typeOfData = 0;
                        }
                        else if ((dataType is UInt16Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt16>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<UInt16>) ||
                            (dataType is RegisterDataTypeTemplate<UInt16>))
                        {
                            typeOfData = 1;
                        }
                        else if ((dataType is Int32Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int32>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<Int32>) ||
                            (dataType is RegisterDataTypeTemplate<Int32>))
                        {
                            typeOfData = 2;
                            sizeOfTypeData = 4;
                        }
                        else if ((dataType is UInt32Type) || (dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt32>) ||
                            (dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<UInt32>) ||
                            (dataType is RegisterDataTypeTemplate<UInt32>))
                        {
                            typeOfData = 3;
                            sizeOfTypeData = 4;
                        }

                        sizeOfTheData = (ushort)(sizeOfTheData + this.sizeOfNoOfParams + this.sizeOfParamIndex + sizeOfTypeData);

                        dataToWrite[dataCounter] = sizeOfTypeData;
                        dataToWrite[dataCounter + 1] = typeOfData;
                        dataCounter += 2;

                        byte[] paramValue = value.AsBytes();

                        if (paramValue != null && sizeOfTypeData.Equals(4))
                        {
                            dataToWrite[dataCounter] = paramValue[0];
                            dataToWrite[dataCounter + 1] = paramValue[1];
                            dataToWrite[dataCounter + 2] = paramValue[2];
                            dataToWrite[dataCounter + 3] = paramValue[3];
                        }
                        else if (paramValue != null)
                        {
                            dataToWrite[dataCounter] = paramValue[0];
                            dataToWrite[dataCounter + 1] = paramValue[1];
                        }

                        Array.Copy(dataToWrite, dataCounter, listOfNoOrder, counter, sizeOfTypeData);
                        counter += sizeOfTypeData;
                        dataCounter += sizeOfTypeData;
                    }

                    identifierOfFirstItem = BitConverter.GetBytes(sizeOfTheData);
                    dataToWrite[this.ItemConfigSizeIndex] = identifierOfFirstItem[0];
                    dataToWrite[this.ItemConfigSizeIndex + 1] = identifierOfFirstItem[1];

                    byte[] objSizeInBytes = BitConverter.GetBytes((ushort)(sizeOfTheData + 22));
                    dataToWrite[this.ObjectSizeIndex] = objSizeInBytes[0];
                    dataToWrite[this.ObjectSizeIndex + 1] = objSizeInBytes[1];

                    identifierOfFirstItem = BitConverter.GetBytes(this.ThirdItemId);
                    dataToWrite[dataCounter] = identifierOfFirstItem[0];
                    dataToWrite[dataCounter + 1] = identifierOfFirstItem[1];
                    dataCounter += 2;

                    byte[] dataLength = BitConverter.GetBytes(6);
                    dataToWrite[dataCounter] = dataLength[0];
                    dataToWrite[dataCounter + 1] = dataLength[1];
                    dataCounter += 2;

                    // Reuse requires both a non-zero CRC2 on the device and a stored image marked
                    // CRC2IsPresent. The item 2 bytes of the new build, count plus records, are
                    // then compared byte for byte with the stored ones. Any difference in a value,
                    // index, size or parameter order leads to a rebuild.
                    if (crc2 != 0)
                    {
                        if (dataToCompute != null)
                        {
                            byte[] currentData = this.GetActualData(dataToWrite);
                            if (Enumerable.SequenceEqual(dataToCompute, currentData))
                            {
                                // Returns the whole stored image, so the Safety_CRCs CRC1 update
                                // below does not happen on this path.
                                return dataInDevice;
                            }
                        }

                        // Both branches write the same validity bytes, 01 00, just before CRC1.
                        dataToWrite[dataCounter] = 0x01;
                        dataToWrite[dataCounter + 1] = 0x00;
                        dataCounter += 2;
                    }
                    else
                    {
                        dataToWrite[dataCounter] = 0x01;
                        dataToWrite[dataCounter + 1] = 0x00;
                        dataCounter += 2;
                    }

                    Crc16 crcControl = new Crc16(Crc16.InitialCrcValue.Zeros);
                    intermediaryData = new byte[counter];
                    Array.Copy(listOfNoOrder, 0, intermediaryData, 0, intermediaryData.Length);
                    ushort computedCRC1 = crcControl.ComputeChecksum(configurationInBytes.ToArray());

                    // The new CRC1 is stored in the model as a decimal string without
                    // ReverseBytes, while the image holds it in BitConverter order.
                    this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC1")?.SetAttributeValue("Value", computedCRC1.ToString(), true);

                    byte[] crc1Bytes = BitConverter.GetBytes(computedCRC1);
                    dataToWrite[dataCounter] = crc1Bytes[0];
                    dataToWrite[dataCounter + 1] = crc1Bytes[1];
                    dataCounter = dataCounter + 4;

                    completeDataToCompute = new byte[dataCounter + 4];
                    Array.Copy(dataToWrite, completeDataToCompute, dataCounter);

                    byte[] data = CommonDtmShared.CRC32.ComputeCRC(completeDataToCompute);

                    int completedDataCount = 0;

                    for (int cntr = data.Length - 1; cntr >= 0; cntr--)
                    {
                        completeDataToCompute[dataCounter + completedDataCount] = data[cntr];
                        completedDataCount++;
                    }
                }
            }

            return completeDataToCompute;
        }

        /// <summary>
        /// Gets the device brick.
        /// </summary>
        /// <value>
        /// The device brick.
        /// </value>
        private DeviceBrick DeviceBrick
        {
            get
            {
                // Resolved through the kernel on every access, with no caching, so each use in
                // EncodeContent and WriteInFile performs a new lookup.
                string safetyDeviceModel = this.kernel.DomainId + "#DEV#Drive$DEV#OB3#DeviceModule.DD.Device";
                return this.kernel.ElementsProvider.GetElement<DeviceBrick>(safetyDeviceModel);
            }
        }

        /// <summary>
        /// Fetches the device parameter model.
        /// </summary>
        private void FetchDeviceParameterModel()
        {
            // Re-resolves all six model fields from the kernel on each call, and any lookup that
            // fails leaves its field null. The two configurations and two groups come from the
            // safety model, so a missing safety model makes all four null.
            this.DeviceParametersModel = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(this.kernel?.DomainId + DeviceParametersModelPath)?.GetModel("DeviceParameters");
            this.SafetydeviceParametersModel = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(this.kernel?.DomainId + SafetyDeviceParametersModelPath)?.GetModel("DeviceParameters");
            this.SafetGrp = this.SafetydeviceParametersModel?.GetConfiguration("SafetyParameters");
            this.SafetyCRCsGrp = this.SafetydeviceParametersModel?.GetConfiguration("Safety_CRCs");
            this.InputAssignmentGroup = this.SafetydeviceParametersModel?.GetGroup("SafetyFunctionGroup_Direct");
            this.OutputAssignmentGroup = this.SafetydeviceParametersModel?.GetGroup("SafetyOutputGroup_Integrated");
        }

        /// <summary>
        /// Persist SafetyModule Parameter Values to the Device.
        /// </summary>
        /// <param name="fileToEncode">Encoded File Object.</param>
        /// <param name="fileData">File Data</param>
        /// <param name="configName"> Safety Configuration Value Request </param>
        /// <param name="currentUsecase"> Current Use Case </param>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData, string configName, string currentUsecase)
        {
            // Model fields and offsets are refreshed first, because the CRC slots are found
            // through DataValidityPosition, which must match the size of the image being read.
            this.FetchDeviceParameterModel();
            this.UpdatePositions(fileToEncode);

            IDictionary<string, IParameter> listOfParams = new Dictionary<string, IParameter>();

            SafetyModuleUtilityClass safetyModuleUtility = new SafetyModuleUtilityClass();

            // Null or empty data does nothing at all, not even the status check.
            if (fileToEncode != null && fileData != null && fileData.Length != 0)
            {
                // The raw bytes are stored in the file content before parsing, so they are kept
                // even when the parameter count does not match.
                safetyModuleUtility.UpdateEncodedContentIntoModel(fileToEncode, fileData);
                // Item 2 data is a ushort parameter count followed by records of a 2-byte index, a
                // size byte, a type byte and 2 or 4 value bytes, the layout the encoder writes.
                byte[] dataToCompute = this.GetActualData(fileData);

                if (dataToCompute != null && dataToCompute.Length != 0)
                {
                    int countPosition = 0;

                    byte[] noOfParams = new[] { dataToCompute[countPosition], dataToCompute[countPosition + 1] };
                    // BitConverter reads in host byte order, the same order the encoder used when
                    // writing the count.
                    ushort numberOfParams = BitConverter.ToUInt16(noOfParams, 0);
                    countPosition = countPosition + 2;

                    // Parameters and CRCs are applied only when the count equals the number of
                    // SafetyParameters. On a mismatch both are skipped, but the status check and
                    // SIO refresh below still run.
                    if (numberOfParams == this.SafetGrp.GetParameters().Count)
                    {
                        foreach (IParameter param in this.SafetGrp.GetParameters())
                        {
                            // Parameters are keyed by the Index attribute's string. A repeated
                            // index keeps the first parameter, which also limits the loop below to
                            // the number of distinct indexes.
                            if (!listOfParams.ContainsKey(param.GetAttribute("Index").AsString()))
                            {
                                listOfParams.Add(param.GetAttribute("Index").AsString(), param);
                            }
                        }

                        // Records are read in sequence and matched by index rather than position,
                        // so their order in the data need not follow the group's order.
                        for (int dataCounter = 0; dataCounter < listOfParams.Count; dataCounter++)
                        {
                            byte[] paramToWrite = new[] { dataToCompute[countPosition], dataToCompute[countPosition + 1] };
                            ushort paramIndex = BitConverter.ToUInt16(paramToWrite, 0);
                            countPosition = countPosition + 2;

                            // The index is formatted invariantly, so bytes 05 00 on a
                            // little-endian host give "5", and it must match the Index attribute
                            // string exactly. The first unknown index stops decoding and leaves
                            // the remaining parameters unchanged.
                            if (!listOfParams.TryGetValue(paramIndex.ToString(CultureInfo.InvariantCulture), out IParameter param))
                            {
                                break;
                            }

                            byte sizeOfData = dataToCompute[countPosition];
                            byte typeOfData = dataToCompute[countPosition + 1];
                            countPosition = countPosition + 2;

                            // The four size/type pairs mirror the encoder's type codes 0–3. Each
                            // converts the bytes with the matching UtilityClass helper and applies
                            // the value through ChangeFrom with this encoder as the source.
                            if (sizeOfData == 2 && typeOfData == 0)
                            {
                                param.GetAttribute("Value").ChangeFrom(this, UtilityClass.FromByteToInt16(dataToCompute[countPosition], dataToCompute[countPosition + 1]), true);
                                countPosition = countPosition + 2;
                            }
                            else if (sizeOfData == 2 && typeOfData == 1)
                            {
                                param.GetAttribute("Value").ChangeFrom(this, UtilityClass.FromByteTo16(dataToCompute[countPosition], dataToCompute[countPosition + 1]), true);
                                countPosition = countPosition + 2;
                            }
                            else if (sizeOfData == 4 && typeOfData == 2)
                            {
                                param.GetAttribute("Value").ChangeFrom(this, UtilityClass.FromByteToInt32(dataToCompute[countPosition], dataToCompute[countPosition + 1], dataToCompute[countPosition + 2], dataToCompute[countPosition + 3]), true);
                                countPosition = countPosition + 4;
                            }
                            else if (sizeOfData == 4 && typeOfData == 3)
                            {
                                param.GetAttribute("Value").ChangeFrom(this, UtilityClass.FromByteTo32(dataToCompute[countPosition], dataToCompute[countPosition + 1], dataToCompute[countPosition + 2], dataToCompute[countPosition + 3]), true);
                                countPosition = countPosition + 4;
                            }
                        }

                        // The CRC parameters take two bytes each from the full file data, starting
                        // at the validity slot, in the order the Safety_CRCs group enumerates
                        // them. With three parameters and SizeOfFile 406, these are bytes 396, 398
                        // and 400.
                        int countCrcPosition = this.DataValidityPosition;

                        foreach (IParameter param in this.SafetyCRCsGrp.GetParameters())
                        {
                            ushort paramValue = UtilityClass.FromByteTo16(fileData[countCrcPosition], fileData[countCrcPosition + 1]);

                            // CRC1 and CRC2 are byte-reversed, the data validity is kept as it is.
                            if (!param.Id.Equals("DataValidity"))
                            {
                                paramValue = safetyModuleUtility.ReverseBytes(paramValue);
                            }

                            // Stored as decimal strings, the same format EncodedContent and the
                            // validation path use for these parameters.
                            param.SetAttributeValue("Value", paramValue.ToString(), true);

                            countCrcPosition = countCrcPosition + 2;
                        }
                    }

                    ushort crc1 = 0;
                    ushort crc2 = 0;
                    ushort status = 0;
                    bool isCRC2PasswordRequired = false;

                    // The status query runs after any parameter update, and only
                    // ConfigurationValidated leads to the SIO refresh.
                    safetyModuleUtility.GetSafetyConfigurationStatus(this.DeviceBrick, ref crc1, ref crc2, ref status, ref isCRC2PasswordRequired);

                    if (status.Equals((ushort)SafetyConfigurationStatusConstants.ConfigurationValidated))
                    {
                        // ClearIoAssignments runs on the safety model before the SIO mapping below
                        // is rebuilt.
                        safetyModuleUtility.ClearIoAssignments(this.SafetydeviceParametersModel);

                        // Update the SIO parameters of the safety model from the input assignments.
                        var oldAssisngmentParameters = InputAssignmentGroup?.GetParametersByLocalId();
                        IConfiguration sioParameters = this.SafetydeviceParametersModel?.GetConfiguration("SIOParams");
                        IParameter parameters = null;
                        if (oldAssisngmentParameters != null)
                        {
                            foreach (var variable in oldAssisngmentParameters)
                            {
                                // SC13 is handled separately from the other inputs. Its displayed
                                // value goes into SIOParams SI7 when its persisted hex value is
                                // not "0", and the loop then moves on.
                                if (variable.Key.Equals("SC13"))
                                {
                                    parameters = sioParameters?.GetParameter("SI7");
                                    if (variable.Value.GetAttribute("Value")?.PersistedValueAsHexString().Equals("0") == false
                                        && parameters != null)
                                    {
                                        parameters.SetAttributeValue("Value", variable.Value.GetAttribute("Value")?.AsDisplayedValue());
                                    }

                                    continue;
                                }

                                // For the other inputs the mapping is inverted. A non-zero
                                // assignment's Value string names the SIO parameter, and that
                                // parameter receives the assignment's local id; a value naming X
                                // sets SIOParams X to the id.
                                if (variable.Value.GetAttribute("Value")?.AsHexString() != "0")
                                {
                                    parameters = sioParameters?.GetParameter(
                                        variable.Value.GetAttribute("Value")?.AsString());
                                    
                                    parameters?.SetAttributeValue("Value", variable.Key, true);
                                }
                            }
                        }

                        // Output assignments map directly: the SIO parameter with the same local
                        // id receives the assignment's displayed value when its hex value is not
                        // "0".
                        var outputAssignMentParams = this.OutputAssignmentGroup?.GetParametersByLocalId();
                        if (outputAssignMentParams != null)
                        {
                            foreach (var variable in outputAssignMentParams)
                            {
                                if (variable.Value.GetAttribute("Value").AsHexString() != "0")
                                {
                                    IParameter symbol = sioParameters?.GetParameter(variable.Key);
                                    symbol?.SetAttributeValue(
                                        "Value",
                                        variable.Value?.GetAttribute("Value")?.AsDisplayedValue(),
                                        true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the value for parameter list.
        /// </summary>
        /// <returns> Dictionary of parameter and it's value as hexstring </returns>
        private IDictionary<string, string> GetValueForParamList()
        {
            // Returns an entry for each of the seven names in assignmentParams: the Value as hex
            // when ParameterVisible is true, "0" otherwise. Without a SafetyParameters
            // configuration the dictionary is empty.
            IDictionary<string, string> assignmentParameterValues = new Dictionary<string, string>();
            IConfiguration safetyConf = this.SafetydeviceParametersModel?.GetConfiguration("SafetyParameters");
            if (safetyConf != null)
            {
                foreach (string param in this.assignmentParams)
                {
                    string valueAsHex = "0";
                    if (safetyConf.GetParameter(param).GetAttribute("ParameterVisible").AsBoolean())
                    {
                        valueAsHex = safetyConf.GetParameter(param).GetAttribute("Value").AsHexString();
                    }

                    assignmentParameterValues.Add(param, valueAsHex);
                }
            }

            return assignmentParameterValues;
        }

        /// <summary>
        /// Gets the data part.
        /// </summary>
        /// <param name="fileData">The file data.</param>
        /// <returns>Content without header part.</returns>
        private byte[] GetActualData(byte[] fileData)
        {
            // Empty or null input returns an empty array, which WriteInFile treats as nothing to
            // parse.
            byte[] dataToCompute = new byte[0];
            if (fileData != null && fileData.Length != 0)
            {
                // The item 2 length sits in bytes 16–17 and its data starts right after, at byte
                // 18; a length of 22 copies bytes 18–39. The length is also kept in itemDataSize.
                this.itemDataSize = BitConverter.ToUInt16(new[] { fileData[this.ItemConfigSizeIndex], fileData[this.ItemConfigSizeIndex + 1] }, 0);
                dataToCompute = new byte[this.itemDataSize];
                Array.Copy(fileData, this.ItemConfigSizeIndex + 2, dataToCompute, 0, this.itemDataSize);
            }

            return dataToCompute;
        }

        /// <summary>
        /// Gets the internal checks data.
        /// </summary>
        /// <param name="fileData">The file data.</param>
        /// <returns>Header part.</returns>
        private byte[] GetCRCData(byte[] fileData)
        {
            byte[] dataToCompute = new byte[0];

            if (fileData != null && fileData.Length != 0)
            {
                // Copies the six bytes from DataValidityPosition: the validity field, then the
                // CRC1 and CRC2 slots. For SizeOfFile 406 these are bytes 396–401.
                dataToCompute = new byte[6];
                Array.Copy(fileData, this.DataValidityPosition, dataToCompute, 0, 6);
            }

            return dataToCompute;
        }
    }
}

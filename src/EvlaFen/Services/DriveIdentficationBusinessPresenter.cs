/*
 * Backs a drive identification panel. It answers UI queries with the stored drive reference, a
 * test status pair (online flag and size flag) and a reference filter file path, and pushes
 * SetReference and SetTestStatus events when watched attributes change. A perform-action request
 * asks the user to confirm, then writes the new reference into up to three offline parameters and
 * to the drive in three writes: mode word, seven packed reference words, mode word again. The
 * writeParams dictionary is shared: OnlineUpdateReference fills it and WriteDiagnosticCommand
 * empties it after every write, so each write sends only the entries added since the previous one.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using CalveRen;
using GUIDeviceLibrary.SketchView;
using System.Text;

namespace EvlaFen.Services
{
    public partial class DriveIdentficationBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        private const ushort DiacParmAdd = 13702;
        private const ushort DiasParmAdd = 13728;
        private const ushort PWR1ParmAdd = 13729;
        /// <summary>
        /// OnlineUpdateReference writes TpValue to this address before the reference words and
        /// OkValue after them.
        /// </summary>
        private const ushort ModeParmAdd = 1500;
        /// <summary>
        /// These seven consecutive addresses receive the packed reference, in the order given by
        /// mbadreeList.
        /// </summary>
        private const ushort PCNBAdd = 3331;
        private const ushort PCNCAdd = 3332;
        private const ushort PCNDAdd = 3333;
        private const ushort PCNEAdd = 3334;
        private const ushort PCNFAdd = 3335;
        private const ushort PCNGAdd = 3336;
        private const ushort PCNHAdd = 3337;
        private const ushort CMI_PARM_ADD = 8504;
        private const ushort OkValue = 20299;
        private const ushort TpValue = 21584;

        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private const int WaitTimeForDiagnosticCompletion = 20000;
        private const string functionManagerBrickPath = "LANRATRA#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string _ReferenceFilterConfigurationFilePath = "data\\TopologyFiles\\ReferenceFilterConfigurationIden";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SystemBrickPath = "LANRATRA#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Read by IsOnline; the device counts as online only while this attribute's string is
        /// exactly "YES".
        /// </summary>
        private IAttribute _synchronizedAttribute;
        private const int WaitTimeBetweenDiagnosticCompletionChecks = 100;
        /// <summary>
        /// When null, or when its protocol manager reports a timeout, WriteDiagnosticCommand sends
        /// nothing and reports failure.
        /// </summary>
        private IDeviceBrick _deviceBrick = null;
        private ISystemDevice systemDevice = null;
        /// <summary>
        /// Source of the reference and VCAL values for queries; with the temp and current
        /// parameters it also receives OfflineUpdateReference writes.
        /// </summary>
        private IParameter driveIdentParam;
        private IParameter driveIdentParamCurrent;
        private IParameter driveIdentParamTemp;
        private IAttribute driveCurrentRefereAttribute;
        private FunctionsManagerBrick _functionManager = null;

        /// <summary>
        /// Keeps the array returned by the last extraction in LoadReferenceInforamtion; only its
        /// first element is used as the returned path.
        /// </summary>
        private string[] tempFileInformation = new string[2];

        /// <summary>
        /// Sends a SetReference event whose value is [reference string, online flag, size flag]. A
        /// null attribute sends nothing.
        /// </summary>
        private void DriveCurrentRefereAttributeValueChanged(object sender, IAttribute attribute)
        {
            object[] state = { "", false, false };

            if (attribute != null)
            {

                string referenceValue = attribute.AsString();
                state[0] = referenceValue;
                state[1] = IsOnline();
                state[2] = IsValidSize();
                UIMessagesLibrary.UISpecificMessages.EventInfo eventInfo = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId);
                eventInfo.InfoId = "SetReference";
                eventInfo.Value = state;
                NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
            }
        }

        /// <summary>
        /// Sends SetTestStatus as [online, validSize], the same shape GetTestStatusValue returns.
        /// Online is read from the changed attribute here, not from _synchronizedAttribute.
        /// </summary>
        private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
        {
            bool isOnline = false;
            object[] state = { false, false };

            if ((attribute != null))
            {
                // A null attribute still sends the event, reporting offline.
                isOnline = attribute.AsString() == SynchronizedAttributeEnumYes;
            }

            state[0] = isOnline;
            state[1] = IsValidSize();
            UIMessagesLibrary.UISpecificMessages.EventInfo eventInfo = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId);
            eventInfo.InfoId = "SetTestStatus";
            eventInfo.Value = state;

            NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
        }

        private bool IsOnline()
        {
            bool isOnline = false;

            if (_synchronizedAttribute != null)
            {
                isOnline = _synchronizedAttribute.AsString() == SynchronizedAttributeEnumYes;
            }

            return isOnline;
        }

        /// <summary>
        /// GetInfoRqst goes to an info lookup and PerformActionRqst to ExecuteAction. Any other
        /// request type returns null.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            if (request is UIMessagesLibrary.UISpecificMessages.GetInfoRqst)
            {
                UIMessagesLibrary.UISpecificMessages.GetInfoRqst getInfoRqst = request as UIMessagesLibrary.UISpecificMessages.GetInfoRqst;

                // Every info ID except IsPS3FDT is answered by this class's override; IsPS3FDT
                // goes to the base implementation.
                if (getInfoRqst.InfoId != "IsPS3FDT")
                {
                    response = GetInfoIdValue(getInfoRqst.InfoId);
                }
                else if (getInfoRqst.InfoId == "IsPS3FDT")
                {
                    response = base.GetInfoIdValue(getInfoRqst.InfoId);
                }
            }
            else
            {
                if (request is UIMessagesLibrary.UISpecificMessages.PerformActionRqst)
                {
                    //--------------------------------------------------------------------------------------------------
                    // Management of actions requests
                    //--------------------------------------------------------------------------------------------------

                    UIMessagesLibrary.UISpecificMessages.PerformActionRqst perfActionRqst = request as UIMessagesLibrary.UISpecificMessages.PerformActionRqst;
                    response = ExecuteAction(perfActionRqst.ActionId, perfActionRqst.Arguments);
                }
            }

            return response;
        }

        /// <summary>
        /// Success is set to true and never changed, so the response does not reflect the outcome.
        /// With no function manager, nothing is shown or written.
        /// </summary>
        private UIMessagesLibrary.UISpecificMessages.PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            UIMessagesLibrary.UISpecificMessages.PerformActionRspExt performActionRspExt = new UIMessagesLibrary.UISpecificMessages.PerformActionRspExt(panelId);
            performActionRspExt.Success = true;

            if (_functionManager != null)
            {
                MsgConf msgProperty = new MsgConf();
                msgProperty.defaultResultButton = MsgBt.msgBtCancel;
                msgProperty.buttonsList = MsgStyle.msgStyleCancel;
                msgProperty.iconType = MsgIco.msgIcoWarning;
                msgProperty.title = Properties.Resource.Message_Title_Drive_Identification_Change;
                MsgBt mgBty = _functionManager.DisplayMessageDialogBox(msgProperty, new List<string>() { Properties.Resource.Message_Change_drive_reference });

                // The reference is only written when the confirmation dialog returns OK.
                if (mgBty == MsgBt.msgBtOK)
                {
                    // A non-string argument becomes null, which updates the offline attributes
                    // with null and writes zero to all seven reference addresses.
                    string reference = arguments as string;
                    // The offline model is updated first, so it holds the new reference even when
                    // the drive writes fail.
                    OfflineUpdateReference(reference);
                    bool isCommandsSuccess = OnlineUpdateReference(reference);
                    MsgConf msgProperty1 = new MsgConf();
                    msgProperty1.buttonsList = MsgStyle.msgStyleOK;
                    msgProperty1.iconType = MsgIco.msgIcoInfo;
                    msgProperty1.title = Properties.Resource.Message_Title_Drive_Identification_Change;

                    if (isCommandsSuccess)
                    {
                        _functionManager.DisplayMessageDialogBox(msgProperty1, new List<string>() { Properties.Resource.Message_Reference_Change_Restart });
                        return performActionRspExt;
                    }
                    else
                    {
                        _functionManager.DisplayMessageDialogBox(msgProperty1, new List<string>() { Properties.Resource.Message_Identification_Change_is_Unsuccessful });
                    }
                }
            }

            return performActionRspExt;
        }

        /// <summary>
        /// Sends every entry in writeParam in one WriteParamsNonCons call. Exceptions are swallowed
        /// and reported as false.
        /// </summary>
        private bool WriteDiagnosticCommand(Dictionary<ushort, WriteParamArgs> writeParam)
        {
            DiagnosticsInfo diagInfo = new DiagnosticsInfo();
            bool isCommandSuccess = false;

            try
            {
                if ((null != _deviceBrick) && (!_deviceBrick.ProtocolsManager.IsInTimeout()))
                {
                    object[] response = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { writeParam });

                    // Success is the response's bool only when the reply has exactly two elements:
                    // a bool and an eReadWriteParam array. Any other reply shape counts as
                    // failure.
                    if ((null != response) && (2 == response.Length) && (response[0] is bool) && (response[1] is DriveTransportServices.DriveTransportTypes.eReadWriteParam[]))
                    {
                        isCommandSuccess = (bool)response[0];
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Emptying the shared dictionary here, whatever the outcome, lets
                // OnlineUpdateReference add ModeParmAdd again; Dictionary.Add throws on a key that
                // is already present.
                writeParam.Clear();
                diagInfo.State = (isCommandSuccess ? DiagnosticTestInfo.DiagnosticTestState.OK : DiagnosticTestInfo.DiagnosticTestState.DiagnosticFail);
            }

            return isCommandSuccess;
        }

        /// <summary>
        /// Example: "XYZABCDE" skips "XYZ", and "ABCDE" (five chars) becomes a six-slot array
        /// ending in '\0'. The loop steps i by two (0, 2, 4), giving 0x4142, 0x4344 and 0x4500 on a
        /// little-endian machine. A null reference returns an empty list, never null.
        /// </summary>
        private List<ushort> GetReferenceValues(string reference)
        {
            List<ushort> words = new List<ushort>();
            char[] value = null;

            // The first three characters are skipped. The remaining characters are packed two per
            // word. When the remaining count is odd, the array gets one extra slot, so the last
            // character is paired with '\0'. A reference shorter than three characters gives
            // no words.
            if ((reference != null) && (reference.Length >= 3) && (reference.Length - 3) % 2 != 0)
            {
                value = new char[reference.Length - 2];
                reference.CopyTo(3, value, 0, reference.Length - 3);
            }
            else if ((reference != null) && (reference.Length >= 3))
            {
                value = new char[reference.Length - 3];
                reference.CopyTo(3, value, 0, reference.Length - 3);
            }


            if (value != null)
            {
                for (int i = 0; i < value.Length - 1; i++)
                {
                    StringBuilder stringValue = new StringBuilder();
                    stringValue.Append(value[i]);
                    stringValue.Append(value[i + 1]);
                    i++;
                    // Encoding.ASCII turns each character into one byte, replacing non-ASCII
                    // characters with '?'.
                    byte[] pairBytes = UTF8Encoding.ASCII.GetBytes(stringValue.ToString());
                    // Reversing puts the first character in the high byte once BitConverter reads
                    // the pair in little-endian order, e.g. "AB" gives 0x4142.
                    Array.Reverse(pairBytes, 0, pairBytes.Length);
                    ushort word = BitConverter.ToUInt16(pairBytes, 0);
                    words.Add(word);
                }
            }

            return words;
        }

        /// <summary>
        /// Shared write buffer; it is empty between writes because WriteDiagnosticCommand or the
        /// catch in OnlineUpdateReference clears it.
        /// </summary>
        Dictionary<ushort, WriteParamArgs> writeParams = new Dictionary<ushort, WriteParamArgs>();

        /// <summary>
        /// Index i receives the i-th reference word, so the list order fixes which address holds
        /// which character pair.
        /// </summary>
        List<ushort> mbadreeList = new List<ushort> { PCNBAdd, PCNCAdd, PCNDAdd, PCNEAdd, PCNFAdd, PCNGAdd, PCNHAdd };

        /// <summary>
        /// Runs three writes in order: mode set to TpValue, all seven reference addresses, mode set
        /// to OkValue. The result is true only if all three succeed.
        /// </summary>
        private bool OnlineUpdateReference(string reference)
        {
            bool success = true;

            try
            {
                writeParams.Add(ModeParmAdd, new WriteParamArgs { type = eType.uint16Type, value = TpValue });

                // A failed write only clears success; the remaining writes are still sent.
                success &= WriteDiagnosticCommand(writeParams);

                List<ushort> referenceValues = GetReferenceValues(reference);

                if (referenceValues != null)
                {
                    // Words are mapped to mbadreeList in order. A reference giving more than seven
                    // words (more than fourteen characters after the first three) indexes past the
                    // list and throws. The catch below then ends the sequence, so the final mode
                    // write is skipped and false is returned.
                    for (int i = 0; i < referenceValues.Count; i++)
                    {
                        writeParams.Add(mbadreeList[i], new WriteParamArgs { type = eType.uint16Type, value = referenceValues[i] });
                    }

                    //Fill the unused locations with zeros.
                    if (referenceValues.Count < mbadreeList.Count)
                    {
                        ushort space = 0;

                        // Example: three reference words fill the first three addresses, and
                        // indices 3 to 6 get zero, so a shorter reference clears leftover
                        // characters.
                        for (int i = referenceValues.Count; i < mbadreeList.Count; i++)
                        {
                            writeParams.Add(mbadreeList[i], new WriteParamArgs { type = eType.uint16Type, value = space });
                        }
                    }
                }

                success &= WriteDiagnosticCommand(writeParams);

                // Adding ModeParmAdd again succeeds only because the previous write cleared the
                // dictionary.
                writeParams.Add(ModeParmAdd, new WriteParamArgs { type = eType.uint16Type, value = OkValue });

                success &= WriteDiagnosticCommand(writeParams);
            }
            catch (Exception)
            {
                // An exception leaves entries that WriteDiagnosticCommand never cleared; without
                // this, the next call's Add would throw on those keys.
                writeParams.Clear();
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Sets "Drive_Reference" to the same value on each of the three parameters that is
        /// non-null, skipping the null ones.
        /// </summary>
        private void OfflineUpdateReference(string reference)
        {
            if (driveIdentParam != null)
            {
                ((IAttribute)driveIdentParam.GetAttribute("Drive_Reference")).ChangeFrom(this, reference);
            }

            if (driveIdentParamTemp != null)
            {
                ((IAttribute)driveIdentParamTemp.GetAttribute("Drive_Reference")).ChangeFrom(this, reference);
            }

            if (driveIdentParamCurrent != null)
            {
                ((IAttribute)driveIdentParamCurrent.GetAttribute("Drive_Reference")).ChangeFrom(this, reference);
            }
        }

        /// <summary>
        /// A null or empty ID returns null. An unknown ID returns a response with InfoId set and
        /// Value left unset.
        /// </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            if (string.IsNullOrEmpty(infoId))
            {
                return null;
            }

            UIMessagesLibrary.UISpecificMessages.GetInfoRsp response = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId);
            response.InfoId = infoId;

            switch (infoId)
            {
                case "GetReferenceValue":
                    response.Value = GetReferenceValue();
                    break;

                case "GetTestStatus":
                    response.Value = GetTestStatusValue();
                    break;

                case "GetReferenceList":

                    response.Value = GetReferenceFilteringConfiguration();
                    break;
            }

            return response;
        }

        private object[] GetTestStatusValue()
        {
            object[] state = { false, false };
            state[0] = IsOnline();
            state[1] = IsValidSize();
            return state;
        }

        /// <summary>
        /// True only when driveIdentParam exists and its "Drive_VCAL" attribute reads exactly "6".
        /// Any other value, or a missing parameter or attribute, gives false.
        /// </summary>
        private bool IsValidSize()
        {
            bool validSize = false;

            if (driveIdentParam != null)
            {
                IExtendedAttribute vCalAttribute = driveIdentParam.GetAttribute("Drive_VCAL");
                if (vCalAttribute != null && vCalAttribute.AsString().Equals("6"))
                {
                    validSize = true;
                }
            }

            return validSize;
        }

        /// <summary>
        /// Returns an empty string when driveIdentParam is null.
        /// </summary>
        private string GetReferenceValue()
        {
            string referenceValue = string.Empty;

            if (driveIdentParam != null)
            {
                referenceValue = ((IAttribute)driveIdentParam.GetAttribute("Drive_Reference")).AsString();
            }

            return referenceValue;
        }

        /// <summary>
        /// Gets the path of the reference filtering configuration file
        /// </summary>
        private string GetReferenceFilteringConfiguration()
        {
            return LoadReferenceInforamtion();
        }

        /// <summary>
        /// Resolves the reference filter file path through the kernel. When the data folder is
        /// zipped, the file is extracted to isolated storage and that extracted path is returned.
        /// </summary>
        private string LoadReferenceInforamtion()
        {
            string fileName = string.Empty;

            try
            {
                fileName = kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);

                if (kernel != null)
                {
                    if (kernel.FilesManager.DataFolderZipped)
                    {
                        // The extraction result replaces tempFileInformation, and element 0
                        // becomes the returned file name.
                        tempFileInformation = kernel.FilesManager.ExtractFileToIsoLatedStorage(fileName);
                        fileName = tempFileInformation[0];
                    }
                }
            }
            catch (Exception)
            {
            }

            // Exceptions are swallowed: if resolving the path throws, an empty string is returned,
            // and if extraction throws, the unextracted path is returned.
            return fileName;
        }
    }
}

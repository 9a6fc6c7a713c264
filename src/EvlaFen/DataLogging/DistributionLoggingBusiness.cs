/*
 * Backs a sketch view that shows the drive's distribution data log. On a GetInfo request it
 * uploads a CSV log file from the device through the protocols manager and decodes its
 * semicolon-separated lines into a LoggingData table. It can also write that table to a
 * comma-separated file the user picks. Initialization resolves the device brick, its RAM
 * configuration and the environment's connection attribute, and must run before a load request,
 * because decoding reads the LDD1–LDD4 RAM parameters for column headers and value formatting.
 * Connection changes are pushed to the HMI as an IsOnline event, and release detaches that
 * handler.
 */
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using FMP.FileTransfert;
using EvlaFen.Properties;
using CalveRen;
using GUIDeviceLibrary.SketchView;
using GUILibraryInterfaces.DialogBox;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using UIMessagesLibrary.UISpecificMessages;
using DriveTransportServices.DriveTransportTypes;

namespace EvlaFen.DataLogging
{
    /// <summary>
    /// Business class for distribution data logging sketch view.
    /// </summary>
	class DistributionLoggingBusiness : SketchViewBaseBusinessPresenter
    {
        #region Fields

        private const string ConnectedAttPath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string SynchronizedAttributeEnumYesId = "YES";

        /// <summary>
        /// Slot positions in the object array that UploadFile returns and
        /// LoadDistributionDataLogData reads back; a response counts only if it has exactly
        /// UPLOAD_FILE_RESPONSE_LENGTH slots.
        /// </summary>
        private const ushort FILE_UPLOAD_STATUS_INDEX = 0;
        private const ushort FILE_CONTENT_INDEX = 1;
        private const ushort FILE_STORE_TO_PC_STATUS_INDEX = 2;
        private const ushort UPLOAD_FILE_RESPONSE_LENGTH = 3;

        /// <summary>
        /// Field separator of the device log file, while SaveToFile writes commas instead; the line
        /// prefixes below decide how DecodeFileContent treats each line.
        /// </summary>
        private const char WORD_SEPARATOR = ';';
        private const string START_DATE = "Start Date";
        private const string STOP_DATE = "Stop Date";
        private const string LABEL = "Label";
        private const string UNIT = "Unit";
        private const string PEAK_VALUE = "Peak Value";
        private const string HUNDRED_PERCENT_VALUE = "100 % Value";
        private const char NEWLINE_CHAR = '\n';

        private bool _isInitialized = false;
        private IProtocolsManagerPort _protocolsManager;
        private IAttribute _connectedAtt = null;
        private IAttribute _synchronizedAttribute = null;
        private IConfiguration _ramConfiguration = null;
        /// <summary>
        /// Value attributes of the parameters named by LDD1–LDD4, kept in that order so entry i-1
        /// formats data column i in AppendValuesWithUnits; the list is refilled on each Label line.
        /// </summary>
        private List<IAttribute> loggingParamsValueAttrs = new List<IAttribute>(4);

        // Sub device PM to retrieve for register read
        private IParametersManagerPort parametersManagerPort;

        // Device Brick needed to communicate with caller device
        private IDeviceBrick _deviceBrick;
        /// <summary>
        /// True only when the connection attribute was found and its string is exactly "ONLINE"; a
        /// missing attribute reads as offline.
        /// </summary>
        protected bool Online
        {
            get
            {
                if (_connectedAtt != null && !_connectedAtt.AsString().Equals("ONLINE"))
                {
                    return false;
                }

            return _connectedAtt != null && string.Equals(_connectedAtt.AsString(), "ONLINE");
            }
        }

        #endregion Fields

        #region Methods

        #region Public methods

        public override bool InitializePresenter(string id)
        {
            panelId = id;
            var domain = kernel.DomainId;
            // Element ids are built by prefixing the kernel domain id; the device brick supplies
            // both the protocols manager and the parameters manager used for uploads and RAM
            // reads.
            _deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(domain + "#DEV#Drive#DeviceModule.DD.Device");

            var environmentBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId);
            _protocolsManager = _deviceBrick.ProtocolsManager;

            // Read ram of device
            parametersManagerPort = _deviceBrick.ParametersManager;
            if (parametersManagerPort != null)
            {
                // _ramConfiguration stays null when the port or the DeviceParameters model is
                // missing; the header, attribute and formatting steps check it before use.
                IModel deviceModel = parametersManagerPort.GetModel("DeviceParameters");
                if (deviceModel != null)
                {
                    _ramConfiguration = deviceModel.GetConfiguration("RAM");
                }
            }

            // Subscribing here means every connection state change raises an IsOnline event to the
            // HMI without any request.
            _connectedAtt = (IAttribute)environmentBrick.GetElement(ConnectedAttPath);
            if (_connectedAtt != null)
            {
                _connectedAtt.ValueChanged += OnSynchronizedAttribute_ValueChanged;
            }

            _isInitialized = true;
            // Non-short-circuit &, so the base presenter is always initialized.
            return _isInitialized & base.InitializePresenter(panelId);
        }

        public override bool ReleasePresenter()
        {
            // Detaches the handler from each attribute that may hold it, so a released presenter
            // gets no more events; clearing the protocols manager makes later uploads return a
            // failed response.
            if (_synchronizedAttribute != null)
            {
                _synchronizedAttribute.ValueChanged -= OnSynchronizedAttribute_ValueChanged;
            }
            if (_connectedAtt != null)
            {
                _connectedAtt.ValueChanged -= OnSynchronizedAttribute_ValueChanged;
            }
            _protocolsManager = null;
            _ramConfiguration = null;

            return base.ReleasePresenter();
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;
            if (request != null)
            {
                GetInfoRqst getInfoReq;
                // Only GetInfo requests are answered; any other request, or one with a null
                // InfoId, gets a null response.
                if ((getInfoReq = request as GetInfoRqst) != null)
                {
                    // IsPS3FDT goes straight to the base implementation and skips this class's
                    // override; every other id goes through the override, which still falls back
                    // to the base for ids it does not know.
                    if (getInfoReq.InfoId != null && getInfoReq.InfoId == "IsPS3FDT")
                    {
                        response = base.GetInfoIdValue(getInfoReq.InfoId);
                    }
                    else if (getInfoReq.InfoId != null)
                    {
                        response = GetInfoIdValue(getInfoReq.InfoId);
                    }
                }
            }

            return response;
        }

        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp response = new GetInfoRsp(panelId)
            {
                InfoId = infoId
            };

            // Load and Import run the same upload and decode; Import also asks for a save path and
            // writes the decoded table there.
            if (infoId == "LoadDistributionDataLogging")
            {
                response.Value = LoadDistributionDataLogData(false);
            }
            else if (infoId == "ImportDistributionDataLogging")
            {
                response.Value = LoadDistributionDataLogData(true);
            }
            else if (infoId == "IsOnline")
            {
                response.Value = Online;
            }
            else
            {
                return base.GetInfoIdValue(infoId);
            }

            return response;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Returns the decoded log, or null when the upload fails or the file is empty. With
        /// storeToPc true and the dialog cancelled the path is null, so the data is still returned,
        /// but nothing is written and no message box appears.
        /// </summary>
        private LoggingData LoadDistributionDataLogData(bool storeToPc)
        {
            string saveFilePath = string.Empty;
            if (storeToPc)
            {
                saveFilePath = ShowSaveFileDialog();
            }

            object[] uploadResponse = UploadFile("User:/Drive/Log/Distribution.csv", storeToPc, saveFilePath);
            // A response of any other length, or one with a false status in slot 0, is treated as
            // a failed upload.
            if (uploadResponse != null && uploadResponse.Length == UPLOAD_FILE_RESPONSE_LENGTH)
            {
                bool uploadStatus = (bool)uploadResponse[FILE_UPLOAD_STATUS_INDEX];
                if (uploadStatus)
                {
                    string logData = uploadResponse[FILE_CONTENT_INDEX] as string;
                    LoggingData loggingdata = DecodeFileContent(logData);
                    if (loggingdata != null && storeToPc && saveFilePath != null && !saveFilePath.Equals(string.Empty))
                    {
                        bool storeToPcStatus = SaveToFile(loggingdata, saveFilePath);
                        DisplayResultMessage(storeToPcStatus, saveFilePath);
                    }
                    return loggingdata;
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the start and stop dates, the column names and every row, all joined with commas,
        /// including columns marked hidden. Returns false instead of throwing when the write fails.
        /// </summary>
        private bool SaveToFile(LoggingData logData, string saveFilePath)
        {
            bool fileSaved = false;
            var content = new StringBuilder();
            content.AppendLine(string.Join(",", new string[] { START_DATE, logData.LoggingStartDate }));
            content.AppendLine(string.Join(",", new string[] { STOP_DATE, logData.LoggingStopDate }));
            var loggingHeaders = logData.LogData.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();
            content.AppendLine(string.Join(",", loggingHeaders));
            foreach (DataRow logDataRow in logData.LogData.Rows)
            {
                var rowFields = logDataRow.ItemArray.Select(field => field.ToString()).ToArray();
                for (int fieldIndex = 0; fieldIndex < rowFields.Length; fieldIndex++)
                {
                    // Only fields shaped as a number, one space and "A" are rewritten. For example
                    // "12.5 A" splits into two parts, "12.5" parses, and the field becomes "12.5
                    // Amp", while "Label A" stays as is because "Label" does not parse as a
                    // number.
                    if (rowFields[fieldIndex].EndsWith(" A")) 
                    {
                        string[] fieldSplit = rowFields[fieldIndex].Split(' ');
                        double fieldValue;
                        if (fieldSplit.Length == 2 && double.TryParse(fieldSplit[0], out fieldValue)) 
                        {
                            rowFields[fieldIndex] = rowFields[fieldIndex].Replace(" A", " Amp");
                        }
                    }
                }
                content.AppendLine(string.Join(",", rowFields));
            }

            try
            {
                System.IO.File.WriteAllText(saveFilePath, content.ToString());
                fileSaved = true;
            }
            catch (Exception)
            {
            }

            return fileSaved;
        }

        /// <summary>
        /// Reads the device file in read mode through the UploadFile communication service and
        /// returns a three-slot array. Slot 0 stays false and slot 1 null unless the service
        /// reports success and returns bytes; those bytes are decoded as ASCII text into slot 1.
        /// Nothing is requested when the protocols manager is missing or in timeout.
        /// </summary>
        private object[] UploadFile(string filePath, bool storeToPc, string saveFilePath)
        {
            object[] uploadResponse = new object[UPLOAD_FILE_RESPONSE_LENGTH];
            uploadResponse[FILE_UPLOAD_STATUS_INDEX] = false;
            uploadResponse[FILE_CONTENT_INDEX] = null;
            bool requestFileStatus = false;
            if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
            {
                string requestFileError = null;
                FileTransferArgs fileTransferArgs = new FileTransferArgs()
                {
                    FileOpenMode = "r",
                    FilePath = filePath,
                    OperationAborted = true
                };

                object[] uploadResult = _protocolsManager.ExecuteCommunicationService("UploadFile", new object[] { fileTransferArgs });

                if (uploadResult != null && uploadResult.Length > 0)
                {
                    // Slot 0 of the service result is parsed from its string form, so anything
                    // that does not parse as true counts as failure.
                    bool.TryParse(uploadResult[0].ToString(), out bool result);
                    if (result)
                    {
                        Byte[] fileBytes = uploadResult[1] as Byte[];
                        // Success without a byte array is turned into failure; the error text from
                        // slot 2 is read but not returned.
                        if (fileBytes == null)
                        {
                            result = false;
                            requestFileError = uploadResult[2] as string;
                        }
                        else
                        {
                            string logData = System.Text.Encoding.ASCII.GetString(fileBytes);
                            requestFileStatus = true;
                            uploadResponse[FILE_UPLOAD_STATUS_INDEX] = requestFileStatus;
                            uploadResponse[FILE_CONTENT_INDEX] = logData;
                        }
                    }
                }
            }
            return uploadResponse;
        }

        /// <summary>
        /// Opens a save dialog that starts on the desktop, shown through the user-functions brick.
        /// Returns the chosen path, or null when the brick is missing or the dialog's response code
        /// is not 1.
        /// </summary>
        private string ShowSaveFileDialog()
        {
            FunctionsManagerBrick functionsManager;

            string fileName = string.Empty;

            // Getting function brick
            functionsManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");

            var settings = new FileDialogSettings(
                "SaveFileDialog",
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                fileName,
                Resource.SAVE_DATA_LOGGING_FILE_FILTER,
                false);

            if (functionsManager != null)
            {
                // Displaying the file dialog box
                var response = functionsManager.DisplayFileDialogBox(settings);

                if (response != null && (int)response[0] == 1)
                {
                    return ((FileDialogSettings)response[1]).SelectedFile;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the table in one pass over the lines, so their order matters: the Label line
        /// creates the columns and loads the value attributes. The Unit line must come before the
        /// Peak Value and 100 % Value lines, or those lines see an empty unit array. Returns null
        /// for null or empty text.
        /// </summary>
        private LoggingData DecodeFileContent(string logData)
        {
            if (string.IsNullOrEmpty(logData))
            {
                return null;
            }

            LoggingData loggingData = new LoggingData();
            List<int> columnsToHide = new List<int>();
            string[] units = new string[0];
            DataTable dataTable = new DataTable();

            string[] linesSplit = logData.Split(NEWLINE_CHAR);
            foreach (string linesSplitItem in linesSplit)
            {
                // A date line must split into exactly two fields around the semicolon; any other
                // count leaves the date unset.
                if (linesSplitItem.StartsWith(START_DATE))
                {
                    string[] startDateField = linesSplitItem.Split(WORD_SEPARATOR);
                    if (startDateField.Length == 2)
                    {
                        loggingData.LoggingStartDate = startDateField[1];
                    }
                }
                else if (linesSplitItem.StartsWith(STOP_DATE))
                {
                    string[] stopDateField = linesSplitItem.Split(WORD_SEPARATOR);
                    if (stopDateField.Length == 2)
                    {
                        loggingData.LoggingStopDate = stopDateField[1];
                    }
                }
                else if (linesSplitItem.StartsWith(LABEL))
                {
                    string[] paramsConfigured = linesSplitItem.Split(WORD_SEPARATOR);

                    // When no configured parameter is usable, IsValidLogData is stored as false
                    // and decoding stops, so the returned table has no columns or rows.
                    if(!(loggingData.IsValidLogData = IsValidLogData(paramsConfigured)))
                    {
                        break;
                    }

                    // Columns must exist before the first row is added; the label row itself
                    // becomes the first data row, with its first cell replaced by the localized
                    // parameter caption.
                    AddLoggingDataColumnHeaders(dataTable);
                    paramsConfigured[0] = Resource.PARAMETER;
                    dataTable.Rows.Add(paramsConfigured);
                    
                    columnsToHide = DataTableColumnsToHide(linesSplitItem);
                    // Reloads the attributes used by AppendValuesWithUnits, which also reads the
                    // current LDD1–LDD4 values from the device.
                    GetParameteValueAttributes();                    
                }
                else if (linesSplitItem.StartsWith(UNIT))
                {
                    units = linesSplitItem.Split(WORD_SEPARATOR);
                }
                else
                {
                    // Lines containing SEP are skipped; every other line, including an empty one
                    // after a trailing newline, is added as a row.
                    if (!linesSplitItem.Contains("SEP"))
                    {
                        string[] loggingValues = linesSplitItem.Split(WORD_SEPARATOR);
                        if (linesSplitItem.StartsWith(HUNDRED_PERCENT_VALUE) || linesSplitItem.StartsWith(PEAK_VALUE))
                        {
                            loggingValues = AppendValuesWithUnits(loggingValues, units);
                        }
                        dataTable.Rows.Add(loggingValues);
                    }
                }
            }

            // Columns whose label is empty or XXX are marked Hidden only after all rows are in
            // place.
            foreach (int hideColumnIndex in columnsToHide)
            {
                dataTable.Columns[hideColumnIndex].ColumnMapping = MappingType.Hidden;
            }

            loggingData.LogData = dataTable;
            return loggingData;
        }
        /// <summary>
        /// Reads the mbAddress attributes of LDD1–LDD4 and parses them as ushort, where a failed
        /// parse leaves 0. It reads all four addresses in one ReadParamsNonCons call and writes
        /// each returned value into the matching RAM Value attribute, with this presenter as the
        /// source. A result that is not a two-slot array starting with true leaves the RAM values
        /// unchanged.
        /// </summary>
        private void UpdateLoggingDataParameters()
        {
            List<string> configParams = new List<string> { "LDD1", "LDD2", "LDD3", "LDD4" };
            string adress1 = ((IAttribute)_ramConfiguration.GetParameter("LDD1").GetAttribute("mbAddress")).AsString();
            string adress2 = ((IAttribute)_ramConfiguration.GetParameter("LDD2").GetAttribute("mbAddress")).AsString();
            string adress3 = ((IAttribute)_ramConfiguration.GetParameter("LDD3").GetAttribute("mbAddress")).AsString();
            string adress4 = ((IAttribute)_ramConfiguration.GetParameter("LDD4").GetAttribute("mbAddress")).AsString();
            ushort.TryParse(adress1, out ushort param1);
            ushort.TryParse(adress2, out ushort param2);
            ushort.TryParse(adress3, out ushort param3);
            ushort.TryParse(adress4, out ushort param4);
            if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] result = null;
                result = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", new object[] { param1, param2, param3, param4 });
                if (result != null && result.Length == 2)
                {
                    if (result[0] is bool && (bool)result[0])
                    {
                        ReadParamResult[] paramValue = (ReadParamResult[])result[1];
                        if (paramValue != null)
                        {
                            object[] values = new object[4];
                            for (int i = 0; i < values.Length; i++)
                            {
                                values[i] = paramValue[i].value;
                                IParameter parameter = _ramConfiguration.GetParameter(configParams[i]);
                                if (parameter != null)
                                {
                                    IExtendedAttribute attribute = parameter.GetAttribute("Value");
                                    if (attribute != null)
                                    {
                                        attribute.ChangeFrom(this, paramValue[i].value);
                                    }
                                }
                            }
                         }
                    }
                }
            }
        }
        /// <summary>
        /// Each LDDn Value holds the mnemonic of another parameter, and that parameter's Value
        /// attribute is added in order. A null entry is still added for an empty or unknown
        /// mnemonic, so positions stay aligned with data columns 1–4.
        /// </summary>
        private void GetParameteValueAttributes()
        {
            loggingParamsValueAttrs.Clear();
            if (_ramConfiguration != null)
            {
                UpdateLoggingDataParameters();
                string paramLDD1 = ((IAttribute)_ramConfiguration.GetParameter("LDD1").GetAttribute("Value")).AsString();
                string paramLDD2 = ((IAttribute)_ramConfiguration.GetParameter("LDD2").GetAttribute("Value")).AsString();
                string paramLDD3 = ((IAttribute)_ramConfiguration.GetParameter("LDD3").GetAttribute("Value")).AsString();
                string paramLDD4 = ((IAttribute)_ramConfiguration.GetParameter("LDD4").GetAttribute("Value")).AsString();

                loggingParamsValueAttrs.Add(GetValueAttribute(paramLDD1) ?? null);
                loggingParamsValueAttrs.Add(GetValueAttribute(paramLDD2) ?? null);
                loggingParamsValueAttrs.Add(GetValueAttribute(paramLDD3) ?? null);
                loggingParamsValueAttrs.Add(GetValueAttribute(paramLDD4) ?? null);
            }
        }

        private IAttribute GetValueAttribute(string mnemo)
        {
            if (string.IsNullOrEmpty(mnemo))
            {
                return null;
            }

            if (_ramConfiguration != null)
            {
                IParameter parameter1 = _ramConfiguration.GetParameter(mnemo);
                if (parameter1 != null)
                {
                    return parameter1.GetAttribute("Value");
                }
            }

            return null;
        }

        /// <summary>
        /// Column 0 holds the row caption and is skipped. For values ["Peak Value","12.5","3"] and
        /// units ["Unit","A","XXX"], column 1 becomes the displayed form of 12.5 from attribute 0
        /// plus " A", and column 2 stays "3" because its unit is XXX.
        /// </summary>
        private string[] AppendValuesWithUnits(string[] values, string[] units)
        {
            for (int i = 1; i < values.Length; i++)
            {
                if (!units[i].Equals("XXX"))
                {
                    string val = ((FortisParametersManager.FortisParametersManagerPort)parametersManagerPort).TransformRealValueToDisplayedValue(
                        loggingParamsValueAttrs[i - 1],
                        values[i]);
                    values[i] = val + " " + units[i];
                }
            }

            return values;
        }

        /// <summary>
        /// An empty or XXX label marks an unconfigured slot.
        /// </summary>
        private bool IsValidParameter(string parameter)
        {
            if (parameter.Equals("") || parameter.Equals("XXX"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Positions match the DataTable columns because both come from the same split line. For
        /// "Label;Speed;XXX;;Torque" the result is [2, 3].
        /// </summary>
        private List<int> DataTableColumnsToHide(string logFileLineWithParameters)
        {
            string[] labelSplit = logFileLineWithParameters.Split(WORD_SEPARATOR);
            var columnsToHide = new List<int>();
            for (int labelItemIndex = 1; labelItemIndex < labelSplit.Length; labelItemIndex++)
            {
                if (!IsValidParameter(labelSplit[labelItemIndex]))
                {
                    columnsToHide.Add(labelItemIndex);
                }
            }

            return columnsToHide;
        }

        // Check that not all parameters are empty
        private bool IsValidLogData(string[] paramsConfigured)
        {
            bool isValidLogData = true;

            List<string> logParams = new List<string>();

            // For "Label;XXX;;XXX;XXX" every field is filtered out, so the log is invalid; one
            // usable label is enough to make it valid.
            foreach (string param in paramsConfigured)
            {
                if (!param.Equals(LABEL) && !String.IsNullOrEmpty(param) && IsValidParameter(param))
                    logParams.Add(param);
            }

            if (logParams != null && logParams.Count == 0)
                isValidLogData = false;

            return isValidLogData;
        }

        /// <summary>
        /// Headers are a Label column followed by the displayed long labels of LDD1–LDD4; with no
        /// RAM configuration no columns are added.
        /// </summary>
        private void AddLoggingDataColumnHeaders(DataTable dataTable)
        {
            if(_ramConfiguration != null)
            {
                dataTable.Columns.Add(LABEL);
                dataTable.Columns.Add(((IAttribute)_ramConfiguration.GetParameter("LDD1").GetAttribute("LongLabel")).AsDisplayedValue());
                dataTable.Columns.Add(((IAttribute)_ramConfiguration.GetParameter("LDD2").GetAttribute("LongLabel")).AsDisplayedValue());
                dataTable.Columns.Add(((IAttribute)_ramConfiguration.GetParameter("LDD3").GetAttribute("LongLabel")).AsDisplayedValue());
                dataTable.Columns.Add(((IAttribute)_ramConfiguration.GetParameter("LDD4").GetAttribute("LongLabel")).AsDisplayedValue());
            }
        }

        /// <summary>
        /// Localizes resource strings with the UI culture when one is available, then shows an info
        /// box with an OK button, giving the saved path on success. The user-functions brick is
        /// looked up under a fixed domain prefix rather than the kernel domain id. Returns true
        /// only when the box returns OK.
        /// </summary>
        private bool DisplayResultMessage(bool execResult, string filePath)
        {
            var textList = new List<string>();
            var cultureInfo = kernel.ServicesManager.GetUICulture();
            if (cultureInfo != null)
            {
                Resource.Culture = cultureInfo;
            }

            if (execResult)
            {
                textList.Add(Resource.DATALOGGING_STORE_TO_PC_SUCCESS + " " + filePath);
            }
            else
            {
                textList.Add(Resource.DATALOGGING_STORE_TO_PC_FAIL);
            }

            DD.FM.MsgConf msgConf = new DD.FM.MsgConf
            {
                buttonsList = DD.FM.MsgStyle.OK,
                iconType = DD.FM.MsgIco.INFO,
                title = Resource.DATALOGGING_STORE_TO_PC_MSG_HEADER,
                defaultResultButton = DD.FM.MsgBt.CANCEL,
            };

            FunctionsManagerBrick functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(@"FORTIS" + "#FunctionModule#FunctionModule.DD.UserFunctions");
            var result = functionsManager.DisplayMessageDialogBox(msgConf, textList);
            return result == DD.FM.MsgBt.OK;
        }

        #endregion Private methods

        #region Event listeners

        /// <summary>
        /// Handles changes of the connection attribute; a null attribute or any value other than
        /// ONLINE is sent as IsOnline false.
        /// </summary>
        private void OnSynchronizedAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            bool newSyncValue = attribute != null && attribute.AsString() == "ONLINE";
            EventInfo eventMessage = new EventInfo(panelId) { InfoId = "IsOnline", Value = newSyncValue };
            NotifyHMIEventOccured(new UiEventMessage[] { eventMessage });
        }

        #endregion Event listeners

        #endregion Methods
    }
}

/*
 * Extends the device presenter with two requests. A GetInfoRqst reports whether the drive family
 * is anything other than "Standard". An "ExportTopology" action writes the device characteristics
 * and card structure to an .xls workbook or a .txt file. InitializePresenter fetches the functions
 * manager brick, the system device and its drive family attribute. The export runs from
 * TreatCurrentRequest through ExecuteAction, ShowSaveFileDialog and GetTopologyData to
 * ExportTopologyToFile, which picks a writer by extension and then shows a result message. The
 * save dialog needs the functions manager, so without it no file is chosen and nothing is written.
 * Every other request goes to the base presenter.
 */
namespace FortisDtmKernelPresenters.MyDevice
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using FortisDtmKernelPresenters.Helpers;
    using FortisDtmKernelPresenters.Properties;
    using GUIDeviceLibrary.MyDevice;
    using GUILibraryInterfaces.DialogBox;
    using GUILibraryInterfaces.UIPresenter;
    using KernelInterfaces.Techno;
    using ParametersManager.Valorizations.Attributes;
    using Syncfusion.XlsIO;
    using UIMessagesLibrary.UISpecificMessages;

    /// <summary>
    /// Specific for the device.
    /// </summary>
    public class FortisDeviceBusinessPresenter : MyDeviceBusinessPresenter
    {
        /// <summary>
        /// Compared with the lower-cased extension of the chosen path to pick a writer; a path with
        /// any other extension is not exported.
        /// </summary>
        private const string FILE_EXT_XLS = ".xls";
        private const string FILE_EXT_TXT = ".txt";

        /// <summary>
        /// Read in InitializePresenter. It stays null when the system device has no parameters
        /// manager, and IsMCEDrive then treats the family as non-standard.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute deviceFamily;

        private const string FUNCTION_BRICK_PATH = "FORTIS#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Fetched only while it is null, so it survives ReleasePresenter and is reused by later
        /// initializations.
        /// </summary>
        protected RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice;

        private const string DRIVE_FAMILY_PATH =
            "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Family";

        /// <summary>
        /// Prefixed with the kernel's domain id to form the full element path.
        /// </summary>
        private const string SYSTEM_DEVICE_PATH = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        private DD.FM.Architecture.FunctionsManagerBrick functionManager;

        public override bool InitializePresenter(string id)
        {
            this.panelId = id;
            this.functionManager = this.kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(
                FUNCTION_BRICK_PATH);
                
            if (this.systemDevice == null)
            {
                // The element is fetched as a DeviceBrick and cast down; the cast throws if the
                // element at that path is a different kind of brick.
                this.systemDevice =
                    (RENLAVO.SysDev.Architecture.SystemDeviceBrick)
                    this.kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(
                        string.Concat(this.kernel.DomainId, SYSTEM_DEVICE_PATH));
            }

            if (this.systemDevice.ParametersManager != null)
            {
                this.deviceFamily = this.systemDevice.ParametersManager.GetAttribute(DRIVE_FAMILY_PATH);
            }

            return base.InitializePresenter(id);
        }

        public override bool ReleasePresenter()
        {
            return base.ReleasePresenter();
        }

        /// <summary>
        /// Handles only the two IDs below. Every other action, info ID or request type is passed to
        /// the base presenter, which is why the default branches return early instead of falling
        /// through to the null response.
        /// </summary>
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            KernelInterfaces.Techno.UiResponseMessage response = null;

            PerformActionRqst performAction;
            GetInfoRqst infoRqst;

            if ((performAction = request as PerformActionRqst) != null)
            {
                switch (performAction.ActionId)
                {
                    case "ExportTopology":
                        response = this.ExecuteAction(performAction.ActionId, performAction.Arguments);                            
                        break;
                    default:
                        return base.TreatCurrentRequest(request);    
                }
            }
            else if ((infoRqst = request as GetInfoRqst) != null)
            {
                switch (infoRqst.InfoId)
                {
                    case "IsMCEFamily":
                        // Value is true unless the drive family attribute reads "Standard".
                        response = new GetInfoRsp(this.panelId){Value = this.IsMCEDrive()};
                        break;
                    default:
                        return base.TreatCurrentRequest(request);    
                }
            }
            else
            {
                return base.TreatCurrentRequest(request);
            }

            return response;
        }

        /// <summary>
        /// Builds an info response whose value is the device reference read through a new
        /// ReadTopology.
        /// </summary>
        private KernelInterfaces.Techno.UiResponseMessage GetReference(string infoId)
        {
            GetInfoRsp rsp = new GetInfoRsp(this.panelId) { InfoId = infoId };
            ReadTopology readTopology = new ReadTopology(this.kernel);
            rsp.Value = readTopology.GetReference();            
            return rsp;
        }

        private PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            // Success stays false for an unknown action, a cancelled dialog or a failed write.
            PerformActionRspExt rspExt = new PerformActionRspExt(this.panelId) { ActionId = actionId };
            bool actionSuccess = false;

            switch (actionId)
            {
                case "ExportTopology":
                    ReadTopology topology = new ReadTopology(this.kernel);

                    /* Opening file dialog */
                    string reference = topology.GetReference();
                    // The device reference is offered as the default file name in the save dialog.
                    string fileToExport = this.ShowSaveFileDialog(reference);
                    if (!string.IsNullOrEmpty(fileToExport))
                    {
                        // Topology data is read only after a path has been chosen, so cancelling
                        // the dialog reads nothing.
                        FortisTopologyInformation topologyData = this.GetTopologyData();
                        actionSuccess = this.ExportTopologyToFile(fileToExport, topologyData);
                    }

                    break;
            }

            rspExt.Success = actionSuccess;

            return rspExt;
        }

        private string ShowSaveFileDialog(string reference)
        {
            string fileName = string.Empty;            

            // A null or empty reference leaves the suggested file name blank.
            if (!string.IsNullOrEmpty(reference))
            {
                fileName = reference;                              
            }

            FileDialogSettings dial = new FileDialogSettings(
                "SaveFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), fileName, Resources.FILEPATH_EXTENSION_EXPORT, false);

            if (this.functionManager != null)
            {
                object[] result = this.functionManager.DisplayFileDialogBox(dial);

                if (result != null)
                {
                    // As with the open dialog, result[0] is the pressed button and result[1]
                    // carries the chosen file; any other outcome returns null.
                    if ((int)result[0] == (int)DlgBtResult.DLG_BT_RESULT_OK)
                    {
                        return ((FileDialogSettings)result[1]).SelectedFile;
                    }
                }
            }

            return null;
        }

        private FortisTopologyInformation GetTopologyData()
        {
            FortisTopologyInformation information = new FortisTopologyInformation();

            // Both parts come from one fresh ReadTopology. The Excel writer checks each part for
            // null separately.
            ReadTopology topology = new ReadTopology(this.kernel);
            information.DeviceCharacteristics = topology.GetCharacteristics();
            information.DeviceStructure = topology.GetStructure();

            return information;
        }

        private bool IsMCEDrive()
        {
            // Defaults to true. Only a family attribute that exists and equals "Standard" exactly
            // (ordinal, case-sensitive) gives false, so a missing attribute or "standard" both
            // yield true.
            bool isMCEDrive = true;

            if (this.deviceFamily != null && this.deviceFamily.AsString().Equals("Standard"))
            {
                isMCEDrive = false;                
            }

            return isMCEDrive;
        }

        private bool ExportTopologyToFile(string filePath, FortisTopologyInformation topologyInfo)
        {
            bool success = false;

            // Path.GetExtension returns an empty string for a name without an extension, which
            // falls into the default branch. It returns null only for a null path, and in that
            // case no message is shown.
            string fileExtension = Path.GetExtension(filePath);
            if (fileExtension != null)
            {
                // ToLower uses the current culture, so '.XLS' or '.Txt' still match the constants.
                switch (fileExtension.ToLower())
                {
                    case FILE_EXT_XLS:
                        success = this.WriteToExcel(filePath, topologyInfo);
                        break;

                    case FILE_EXT_TXT:
                        success = this.WriteToTextFile(filePath, topologyInfo);
                        break;

                    default:
                        filePath = Path.ChangeExtension(filePath, FILE_EXT_XLS);
                        // An unsupported extension writes nothing and is reported as a failure.
                        success = false;
                        break;
                }

                // The result message is shown for both success and failure.
                DisplayResultMessage(success, filePath);
            }

            return success;
        }

        /// <summary>
        /// Shows a Yes/No information box with Yes as the default button. The box holds either the
        /// success text plus the file path or the failure text. The method returns true only when
        /// the user answers No, and returns false when the functions manager is missing.
        /// </summary>
        private bool DisplayResultMessage(bool execResult, string filePath)
        {
            bool openFile = false;

            List<string> message = new List<string>();
            if (execResult)
            {
                message.Add(Resources.EXPORT_TOPOLOGY_SUCCESSFUL + filePath);
            }
            else
            {
                message.Add(Resources.EXPORT_TOPOLOGY_UNSUCCESSFUL);
            }

            if (this.functionManager != null)
            {
                DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
                msgConf.buttonsList = DD.FM.MsgStyle.Yes_No;
                msgConf.iconType = DD.FM.MsgIco.Information;
                msgConf.title = Resources.EXPORT_MSG_BOX_TITLE;
                msgConf.defaultResultButton = DD.FM.MsgBt.Yes;

                openFile = this.functionManager.DisplayMessageDialogBox(msgConf, message) == DD.FM.MsgBt.No;
            }

            return openFile;
        }

        /// <summary>
        /// Writes the text and bold flag to one cell and fills its background; used for the header
        /// and section titles.
        /// </summary>
        private void AddCell(IWorksheet sheets, int row, int col, string text, bool isBold, Color color)
        {
            sheets.Range[row, col].Text = text;
            sheets.Range[row, col].CellStyle.Font.Bold = isBold;
            sheets.Range[row, col].CellStyle.Color = color;
        }

        private void AddCell(IWorksheet sheets, int row, int col, string text, bool isBold)
        {
            // Null values from the topology data become empty cells instead of null text.
            if (string.IsNullOrEmpty(text))
            {
                text = string.Empty;
            }

            sheets.Range[row, col].Text = text;
            sheets.Range[row, col].CellStyle.Font.Bold = isBold;
        }       

        /// <summary>
        /// Returns true when the characteristics block was written, even if the structure is
        /// absent, and false when saving fails.
        /// </summary>
        private bool WriteToExcel(string filePath, FortisTopologyInformation topologyInfo)
        {
            // A workbook with one sheet is built in memory and then saved. The using block
            // disposes the ExcelEngine after the workbook is closed.
            bool success = false;
            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                // Creating workbook
                IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);               

                // Creating worksheet
                IWorksheet sheet = workbook.Worksheets[0];                
                
                sheet.Name = Resources.EXPORT_TOPOLOGY_HEADER;

                // line tracks the next 1-based row. Traced with both blocks present: header on row
                // 1, blank row 2, Characteristics title on row 3, six label/value pairs on rows 4
                // to 9, a spacer on row 10, the Structure title on row 11, column headings on row
                // 12 and one row per card from row 13.
                int line = 1;
                int col = 1;

                // Add header
                this.AddCell(sheet, 1, 1, Resources.EXPORT_TOPOLOGY_HEADER, true, Color.LimeGreen);
                // Range[row1, col1, row2, col2] spans columns 1 to 6, the width of the structure
                // table.
                sheet.Range[1, 1, 1, 6].Merge();
                line++;

                this.AddCell(sheet, line, 1, string.Empty, true);
                sheet.Range[line, 1, 2, 6].Merge();
                line++;

                // Add characteristics data
                if (topologyInfo.DeviceCharacteristics != null)
                {
                    this.AddCell(sheet, line, 1, Resources.CHARACTERISTICS, true, Color.LightGray);
                    sheet.Range[line, 1, line, 6].Merge();
                    line++;

                    this.AddCell(sheet, line, col, Resources.REFERENCE, false);
                    // The post-increment on the value cell moves to the next row only after both
                    // cells of the pair are written on the same row.
                    this.AddCell(sheet, line++, col + 1, topologyInfo.DeviceCharacteristics.Reference, false);

                    this.AddCell(sheet, line, col, Resources.HARDWARE_TYPE, false);
                    this.AddCell(sheet, line++, col + 1, topologyInfo.DeviceCharacteristics.HardwareType, false);

                    this.AddCell(sheet, line, col, Resources.SUPPLY_VOLTAGE, false);
                    this.AddCell(sheet, line++, col + 1, topologyInfo.DeviceCharacteristics.Voltage, false);

                    this.AddCell(sheet, line, col, Resources.NOMINAL_POWER, false);
                    this.AddCell(sheet, line++, col + 1, topologyInfo.DeviceCharacteristics.Power, false);

                    this.AddCell(sheet, line, col, Resources.NOMINAL_CURRENT, false);
                    this.AddCell(sheet, line++, col + 1, topologyInfo.DeviceCharacteristics.Current, false);

                    this.AddCell(sheet, line, col, Resources.DEVICE_NAME, false);
                    this.AddCell(sheet, line++, col + 1, topologyInfo.DeviceCharacteristics.DeviceName, false);

                    success = true;
                }

                // When characteristics are absent, line is still 3 here, so row 3 is merged and
                // the Structure title lands on row 4.
                sheet.Range[line, 1, line, 6].Merge();
                
                // Add structure data
                if (topologyInfo.DeviceStructure != null)
                {
                    // Moves past the spacer row before the section title.
                    line++;
                    this.AddCell(sheet, line, 1, Resources.STRUCTURE, true, Color.LightGray);
                    sheet.Range[line, 1, line, 6].Merge();
                    line++;

                    col = 1;
                    this.AddCell(sheet, line, col++, Resources.CARD, true);
                    this.AddCell(sheet, line, col++, Resources.REFERENCE, true);                  
                    this.AddCell(sheet, line, col++, Resources.SERIAL_NUMBER, true);
                    this.AddCell(sheet, line, col++, Resources.FIELDBUS, true);
                    this.AddCell(sheet, line, col++, Resources.ADDRESS, true);
                    this.AddCell(sheet, line, col++, Resources.VERSION, true);

                    // Each entry gets its own row; col is reset so the six fields fill columns 1
                    // to 6 in heading order.
                    foreach (DeviceStructure entry in topologyInfo.DeviceStructure)
                    {
                        col = 1;
                        line++;
                        this.AddCell(sheet, line, col++, entry.Card, false);
                        this.AddCell(sheet, line, col++, entry.Reference, false);                        
                        this.AddCell(sheet, line, col++, entry.SerialNumber, false);
                        this.AddCell(sheet, line, col++, entry.FieldBus, false);
                        this.AddCell(sheet, line, col++, entry.Address, false);
                        this.AddCell(sheet, line, col++, entry.Version, false);
                    }
                }

                // Borders and column widths are applied after all rows exist, because UsedRange
                // covers only the cells written so far.
                sheet.IsGridLinesVisible = false;
                sheet.UsedRange.BorderAround(ExcelLineStyle.Thin);
                sheet.UsedRange.AutofitColumns();
                sheet.UsedRange.IgnoreErrorOptions = ExcelIgnoreError.All;
                sheet.UsedRange.BorderInside(ExcelLineStyle.Thin);
                // An IOException, for example when the target file is open elsewhere, gives
                // false.
                try
                {
                    // Only IOException is caught here; any other exception from SaveAs propagates
                    // out of the method.
                    workbook.SaveAs(filePath);
                }
                catch (IOException)
                {                    
                    success = false;
                }

                // Close also runs after a failed save, because the IOException is handled above.
                workbook.Close();
            }

            return success;
        }

        private bool WriteToTextFile(string filePath, FortisTopologyInformation topologyInfo)
        {
            // Unlike the Excel writer, success here means the whole file was written. Any
            // exception while creating or writing the file is swallowed and leaves the result
            // false.
            bool success = false;
            try
            {
                // StreamWriter creates the target file or overwrites an existing one.
                using (TextWriter writer = new StreamWriter(filePath))
                {
                    writer.WriteLine(Resources.EXPORT_TOPOLOGY_HEADER);
                    writer.WriteLine("-----------------------------------------------------------------------------------------------------------------------------");
                    writer.WriteLine();

                    // When neither block is present, only a not-available line follows the header;
                    // otherwise both blocks are written.
                    if (topologyInfo.DeviceStructure == null && topologyInfo.DeviceCharacteristics == null)
                    {
                        writer.WriteLine(Resources.NOT_AVAILABLE);
                    }
                    else
                    {
                        writer.WriteLine(Resources.CHARACTERISTICS);
                        writer.WriteLine("_____________________________________________________________________________________________________________________________");
                        // {0,-25} left-aligns the label in a 25-character field and {1,-20} pads
                        // the value to 20 characters, so a 4-letter label such as 'Card' is
                        // followed by 21 spaces. The newline at the end of the format, plus
                        // WriteLine, leaves a blank line after each row.
                        string str = string.Format("{0,-25}{1,-20}\n", Resources.REFERENCE, topologyInfo.DeviceCharacteristics.Reference);
                        writer.WriteLine(str);

                        str = string.Format("{0,-25}{1,-20}\n", Resources.HARDWARE_TYPE, topologyInfo.DeviceCharacteristics.HardwareType);
                        writer.WriteLine(str);

                        str = string.Format("{0,-25}{1,-20}\n", Resources.SUPPLY_VOLTAGE, topologyInfo.DeviceCharacteristics.Voltage);
                        writer.WriteLine(str);

                        str = string.Format("{0,-25}{1,-20}\n", Resources.NOMINAL_POWER, topologyInfo.DeviceCharacteristics.Power);
                        writer.WriteLine(str);

                        str = string.Format("{0,-25}{1,-20}\n", Resources.NOMINAL_CURRENT, topologyInfo.DeviceCharacteristics.Current);
                        writer.WriteLine(str);

                        str = string.Format("{0,-25}{1,-20}\n", Resources.DEVICE_NAME, topologyInfo.DeviceCharacteristics.DeviceName);
                        writer.WriteLine(str);

                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine(Resources.STRUCTURE);
                        writer.WriteLine("_____________________________________________________________________________________________________________________________");
                        // Column widths 25, 25, 20, 20, 20 and 20 match the per-entry format
                        // below, so the headings line up with the values.
                        str = string.Format("{0,-25}{1,-25}{2,-20}{3,-20}{4,-20}{5,-20}\n", Resources.CARD, Resources.REFERENCE, Resources.SERIAL_NUMBER, Resources.FIELDBUS, Resources.ADDRESS , Resources.VERSION);
                        writer.WriteLine(str);
                        writer.WriteLine("_____________________________________________________________________________________________________________________________");

                        // One padded line is written per card, in the order the topology returned
                        // them.
                        foreach (DeviceStructure entry in topologyInfo.DeviceStructure)
                        {
                            str = string.Format("{0,-25}{1,-25}{2,-20}{3,-20}{4,-20}{5,-20}\n", entry.Card, entry.Reference, entry.SerialNumber, entry.FieldBus, entry.Address, entry.Version);
                            writer.WriteLine(str);
                        }
                    }

                    writer.WriteLine();

                    writer.Close();
                    // Set only after every line was written and the writer closed without an
                    // exception.
                    success = true;
                }
            }
            catch (Exception)
            {
            }

            return success;
        }
    }
}

/*
 * Backs a maintenance-report panel by answering its information requests and running three actions
 * that move a paged report between the UI, the drive and files on the PC. InitializePresenter must
 * run first because it finds the drive device and its protocols manager, and every drive transfer
 * is skipped while that manager is missing or in timeout. Storing to the drive encodes the pages
 * as comma-separated ASCII text and writes it to one fixed device path. Retrieving reads that same
 * path back into a temporary file and parses it into pages. Both storing to the PC and retrieving
 * export the pages to an Excel workbook or a PDF, with the outcome read from the shared
 * _excelSaved or _pdfSaved flag once the writer returns. Every action ends with an OK-only dialog
 * reporting pass or fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using MT = KernelInterfaces.Techno;
using EvlaFen.Properties;
using UIMessagesLibrary.UISpecificMessages;
using GUIDeviceLibrary.SketchView;
using RENLAVO.SysDev.Architecture;
using DD.ProtMgr.Architecture;
using DD.FM;
using DD.FM.Architecture;
using Syncfusion.XlsIO;
using System.Drawing;
using Syncfusion.Pdf;
using CalveRen.Pdf;
using static CalveRen.ReportTypes;

namespace EvlaFen.Services.DriveReports
{
    /// <summary>
    /// Serves one panel whose id is stored by InitializePresenter and echoed in every action
    /// response.
    /// </summary>
    public class MntReportBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /*###########################################################################################*/
        /*########################################    CONSTANT     ##############################*/
        /*###########################################################################################*/
        #region CONSTANTS
        const int NUMBER_OF_PAGE = 4;
        /// <summary>
        /// GetDevice accepts a device whose id is this prefix joined to DRIVE ("DEV#Drive") or
        /// DRIVE alone.
        /// </summary>
        private const string DEV = "DEV#";
        private const string DRIVE = "Drive";
        /// <summary>
        /// Service that reads a file from the device, used by UploadFile; StoreToDrive writes
        /// through the "DownloadFile" service instead.
        /// </summary>
        private const string UploadFileServiceId = "UploadFile";
        /// <summary>
        /// The device path shared by StoreToDrive and RetrieveMntReportFromDrive, so a retrieve
        /// reads back the last stored report.
        /// </summary>
        private const string MaintenanceReportFilePath = "User:/Drive/Diag/MaintenanceReport.csv";
        #endregion // CONSTANTS        
        /*###########################################################################################*/
        /*########################################    PRIVATE ATTRIBUTES     ##############################*/
        /*###########################################################################################*/
        #region PRIVATE ATTRIBUTES
        IDeviceBrick _deviceBrick;
        /// <summary>
        /// Every transfer checks this for null and for timeout before calling a communication
        /// service.
        /// </summary>
        IProtocolsManagerPort _protocolsManager;
        /// <summary>
        /// Written by WriteToExcel and read by its callers right after the call returns, because
        /// the save exception is handled inside the writer.
        /// </summary>
        bool _excelSaved;
        /// <summary>
        /// Written by CreatePdfDoc on the PDF worker thread and read by WritePdfFile only after
        /// Join, so the value is final when read.
        /// </summary>
        bool _pdfSaved;
        /// <summary>
        /// Selects only which pass or fail text DisplayResultMessage shows; the numeric values play
        /// no other role.
        /// </summary>
        private enum BUTTON_ACTION
        {
            StoreToPc = 0x01, StoreToDrive, RetrieveReport
        }
        #endregion // PRIVATE ATTRIBUTES
        /*###########################################################################################*/
        /*########################################    INITIALISATION     ##############################*/
        /*###########################################################################################*/
        #region CONTRUCTOR
        /// <summary>
        /// Init the presenter with driveParameters for the current view (id)
        /// </summary>
        /// <param name="panelId">The panel id.</param>
        public override Boolean InitializePresenter(String panelId)
        {
            // Stays true, so the return value depends only on the kernel check and the base
            // initialisation.
            bool result = true;
            this.panelId = panelId;

            // Without a kernel no device lookup is possible, so the method stops before base
            // initialisation.
            if (kernel == null)
            {
                return false;
            }
            // GetDevice returns a new empty DeviceBrick when no drive matches, so the protocols
            // manager read below comes from that fallback in that case.
            _deviceBrick = (DeviceBrick)GetDevice();
            if (_deviceBrick != null)
            {
                _protocolsManager = _deviceBrick.ProtocolsManager;
            }
            // Base initialisation runs after the device and protocols manager are cached.
            return result && base.InitializePresenter(panelId);
        }
        #endregion // CONSTRUCTOR
        /*###########################################################################################*/
        /*########################################    PUBLIC FUNCTIONS     #############################*/
        /*###########################################################################################*/
        #region [PUBLIC FUNCTIONS]
        // ----------------------------------------------------------------------
        /// <summary>
        /// Release the presenter
        /// </summary>
        public override Boolean ReleasePresenter()
        {
            // No state of this class is cleared here, so the cached device and save flags remain.
            return base.ReleasePresenter();
        }

        /// <summary>
        /// Applies the requested action. If the action is not handled, returns a "UiRequestNotHandledMessage" response.
        /// </summary>
        /// <param name="request">The request.</param>
        public override MT.UiResponseMessage TreatCurrentRequest(MT.UiRequestMessage request)
        {
            // Stays null when the request is null, is of neither handled type, or is an info
            // request with a null InfoId.
            MT.UiResponseMessage response = null;

            if (request != null)
            {
                GetInfoRqst getInfoRqst;

                // Treates the get information request
                if ((getInfoRqst = request as GetInfoRqst) != null)
                {
                    // Every non-null id except "IsPS3FDT" goes through GetInfoIdValue, while
                    // "IsPS3FDT" is sent straight to the base implementation.
                    if (getInfoRqst.InfoId != null
                        && getInfoRqst.InfoId != "IsPS3FDT")
                    {
                        response = GetInfoIdValue(getInfoRqst.InfoId);
                    }
                    else if (getInfoRqst.InfoId != null
                          && getInfoRqst.InfoId == "IsPS3FDT")
                    {
                        response = base.GetInfoIdValue(getInfoRqst.InfoId);
                    }
                }
                else
                {
                    PerformActionRqst actionRequest;

                    // Treates the perform action request
                    if ((actionRequest = request as PerformActionRqst) != null)
                    {
                        // Arguments are passed on untyped, and each action casts them to the shape
                        // it expects.
                        response = ExecuteAction(actionRequest.ActionId, actionRequest.Arguments);
                    }
                }
            }
            return response;
        }
        #endregion [PUBLIC FUNCTIONS]

        /*###########################################################################################*/
        /*########################################    PRIVATE FUNCTIONS     #############################*/
        /*###########################################################################################*/
        #region [PRIVATE FUNCTIONS]

        private MT.UiResponseMessage ExecuteAction(string actionId, object arguments)
        {
            // The response carries the panel id and the requested action id back to the caller.
            PerformActionRspExt performActionRsp = new PerformActionRspExt(panelId) { ActionId = actionId };

            bool result = false;

            // An unknown action id leaves result false and shows no dialog.
            switch (actionId)
            {
                default:
                    break;
                case "STORE_TO_DRIVE":
                    result = StoreToDrive(arguments);
                    break;
                case "STORE_TO_PC":
                    result = StoreToPc(arguments);
                    break;
                case "RETRIEVE_FROM_DRIVE":
                    result = RetrieveMntReportFromDrive(arguments);
                    break;
            }

            performActionRsp.Success = result;
            // Result text is the same for every outcome, so callers must read Success to learn
            // whether the action worked.
            performActionRsp.Result = "Successful";
            return performActionRsp;
        }

        /// <summary>
        /// Store maintenance report to drive
        /// </summary>
        /// <param name="arguments"></param>
        private Boolean StoreToDrive(Object arguments)
        {
            // Stays null when no call is made, which leaves commResult false and reports failure.
            object[] c_r_ListInfo = null;
            bool commResult = false;
            string msgErr = null;

            // A wrong argument type gives null here, and EncodeMntReport then returns a null
            // buffer.
            Dictionary<Int32, ReportPageData> reportContent = arguments as Dictionary<Int32, ReportPageData>;
            byte[] buffer = EncodeMntReport(reportContent);

            // Opens the device file in write mode at the fixed report path and sends the encoded
            // bytes.
            FMP.FileTransfert.FileTransferArgs FDArgs = new FMP.FileTransfert.FileTransferArgs()
            {
                FileOpenMode = "w",
                FilePath = MntReportBusinessPresenter.MaintenanceReportFilePath,
                OperationAborted = false,
                DataToTransfer = buffer
            };

            // Call communication service
            if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
                c_r_ListInfo = _protocolsManager.ExecuteCommunicationService("DownloadFile", FDArgs);

            // The reply needs at least two entries, where entry 0 is a textual boolean such as
            // "True" and unparsable text counts as failure.
            if (c_r_ListInfo != null && c_r_ListInfo.Length > 1)
            {
                bool.TryParse(c_r_ListInfo[0].ToString(), out commResult);
                if (commResult == false)
                {
                    msgErr = c_r_ListInfo[1] as string;
                }
            }

            // The pass message for this action takes no path, so an empty string is passed.
            DisplayResultMessage(commResult, string.Empty, BUTTON_ACTION.StoreToDrive);
            return commResult;
        }

        /// <summary>
        /// Encodes the mnt report.
        /// </summary>
        /// <param name="reportContent">Content of the report.</param>
        /// <returns></returns>
        private byte[] EncodeMntReport(Dictionary<Int32, ReportPageData> reportContent)
        {
            // Stays null for null input; otherwise each page slot 1 to 4 writes its group titles
            // and "Label,Value[,OptionalValue]" lines, then one blank line, all ending in CRLF.
            // For example, page 1 with group "G" holding ("A","5", no optional value) gives
            // "G\r\nA,5\r\n\r\n", and pages 2 to 4 then add "\r\n" each.
            byte[] buffer = null;
            string contentBuffer = string.Empty;
            if (reportContent != null)
            {
                // Only keys 1 to NUMBER_OF_PAGE are written, so pages under any other key are left
                // out.
                for (int pageNumber = 1; pageNumber <= NUMBER_OF_PAGE; pageNumber++)
                {
                    if (reportContent.ContainsKey(pageNumber))
                    {
                        foreach (KeyValuePair<string, ReportGroupData> reportGroupData in reportContent[pageNumber].reportGroupsData)
                        {
                            // A title line has no comma, which is how ReadFile tells titles from
                            // elements.
                            contentBuffer += reportGroupData.Key.ToString(CultureInfo.InvariantCulture) + "\r\n";

                            foreach (ReportElement reportElement in reportGroupData.Value.reportElement)
                            {
                                // A null or empty OptionalValue writes two fields.
                                if (!string.IsNullOrEmpty(reportElement.OptionalValue))
                                {
                                    if (!string.IsNullOrEmpty(reportElement.OptionalValue))
                                    {
                                        contentBuffer += reportElement.Label + "," + reportElement.Value + "," + reportElement.OptionalValue + "\r\n";
                                    }
                                }
                                else
                                {
                                    contentBuffer += reportElement.Label + "," + reportElement.Value + "\r\n";
                                }
                            }
                        }
                    }
                    // Added even for a missing page, so the text always holds four page
                    // separators.
                    contentBuffer += "\r\n";
                }

                // ASCII encoding replaces each non-ASCII character with '?', so such characters do
                // not survive a store and retrieve.
                buffer = System.Text.Encoding.ASCII.GetBytes(contentBuffer);
            }
            return buffer;
        }

        /// <summary>
        /// Store maintenance report as Pc type file
        /// </summary>
        private Boolean StoreToPc(Object arguments)
        {
            // Expects an object array of exactly two non-null entries: the page dictionary, then
            // the destination path.
            Boolean result = false;
            string saveFilePath = string.Empty;
            object[] args = arguments as object[];
            if (args != null && args.Length == 2 && args[0] != null && args[1] != null)
            {
                saveFilePath = args[1] as string;
                if (!string.IsNullOrEmpty(saveFilePath))
                {
                    // The extension is compared case-insensitively; any extension other than .xls
                    // or .pdf writes nothing and reports failure.
                    string extension = Path.GetExtension(saveFilePath);
                    if (extension.ToLower() == ".xls")
                    {
                        this.WriteToExcel(saveFilePath, args[0] as Dictionary<int, ReportPageData>);
                        // WriteToExcel swallows IOException from SaveAs, so the save outcome
                        // is read from _excelSaved.
                        result = _excelSaved;
                    }
                    else if (extension.ToLower() == ".pdf")
                    {
                        // Returns the PDF outcome directly, since WritePdfFile handles its own
                        // exceptions.
                        result = WritePdfFile(saveFilePath, args[0] as Dictionary<int, ReportPageData>);
                    }
                }
            }

            // Shown for every call, including bad arguments, and the path appears only in the pass
            // message.
            DisplayResultMessage(result, saveFilePath, BUTTON_ACTION.StoreToPc);

            return result;
        }

        /// <summary>
        /// Layout is a green title row, an empty row, then for each group a grey header row, one
        /// row per element and a blank row, all three columns wide. For a group with two elements
        /// starting at row 3, the header is row 3, the elements are rows 4 and 5, the blank is row
        /// 6 and the next group starts at row 7.
        /// </summary>
        private void WriteToExcel(string destFilePath, Dictionary<int, ReportPageData> reportContent)
        {
            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                // Creates a workbook with one worksheet, which is the only sheet used.
                IWorkbook workbook = excelEngine.Excel.Workbooks.Create(1);
                IWorksheet worksheet = workbook.Worksheets[0];
                worksheet.Name = Resource.MAINTENANCE_REPORT;

                // Goes to first cell.
                int indexRow = 1;

                //Initialze Header
                AddCell(worksheet, 1, 1, Resource.MAINTENANCE_REPORT, true, Color.LimeGreen);
                // The title and each header row are merged across columns 1 to 3 to span the
                // label, value and optional-value columns.
                worksheet.Range[1, 1, 1, 3].Merge();
                worksheet.Range[1, 1, 1, 3].BorderAround();
                indexRow++;

                AddCell(worksheet, indexRow, 1, string.Empty, true);
                worksheet.Range[indexRow, 1, indexRow, 3].Merge();
                worksheet.Range[indexRow, 1, indexRow, 3].BorderAround();
                indexRow++;

                // Page Content
                for (int pageNumber = 1; pageNumber <= MntReportBusinessPresenter.NUMBER_OF_PAGE; pageNumber++)
                {
                    // Pages are walked in order 1 to 4 whatever the dictionary order, so the sheet
                    // order matches the encoded text.
                    if (reportContent.ContainsKey(pageNumber))
                    {
                        foreach (KeyValuePair<string, ReportGroupData> reportGroupData in reportContent[pageNumber].reportGroupsData)
                        {
                            AddCell(worksheet, indexRow, 1, reportGroupData.Key.ToString(), true, Color.LightGray);
                            worksheet.Range[indexRow, 1, indexRow, 3].Merge();
                            worksheet.Range[indexRow, 1, indexRow, 3].BorderAround();

                            // indexRow is advanced before each element, so the first element lands
                            // on the row below its group header.
                            foreach (ReportElement reportElement in reportGroupData.Value.reportElement)
                            {
                                indexRow++;
                                //Add the content to the cells
                                AddCell(worksheet, indexRow, 1, reportElement.Label, false);
                                // Column 2 holds the value, and column 3 is written only when an
                                // optional value exists.
                                AddCell(worksheet, indexRow, 2, reportElement.Value, false);
                                if (!string.IsNullOrEmpty(reportElement.OptionalValue))
                                {
                                    AddCell(worksheet, indexRow, 3, reportElement.OptionalValue, false);
                                }
                            }
                            //Add an Empty line between sections
                            indexRow++;
                            // Marks the blank separator row, and the second increment after it
                            // moves to the row where the next group header starts.
                            worksheet.Range[indexRow, 1, indexRow, 3].Merge();
                            worksheet.Range[indexRow, 1, indexRow, 3].BorderAround();
                            indexRow++;
                        }
                    }
                }

                worksheet.IsGridLinesVisible = false;
                worksheet.UsedRange.BorderAround();
                // Column widths are fitted after all text is written, so they cover the widest
                // cell.
                worksheet.UsedRange.AutofitColumns();
                worksheet.UsedRange.IgnoreErrorOptions = ExcelIgnoreError.All;
                worksheet.UsedRange.BorderInside();
                // indexRow is one past the last written row here, so the outer border includes a
                // trailing empty row.
                worksheet.Range[1, 1, indexRow, 3].BorderAround();

                // Save as xls
                _excelSaved = false;
                // Only IOException, for example a file held by another process, is turned into
                // _excelSaved false; other exceptions leave this method.
                try
                {
                    workbook.SaveAs(destFilePath);
                    _excelSaved = true;
                }
                catch (IOException)
                {
                    // For instance, the requested file is hold by another process
                }

                // Not forget to close the Workbook
                workbook.Close();
            }
        }

        /// <summary>
        /// Writes to pdf.
        /// </summary>
        /// <param name="destFilePath">Destination file path.</param>
        /// <param name="reportContent">Content of the report.</param>
        private bool WritePdfFile(string destFilePath, Dictionary<int, ReportPageData> reportContent)
        {
            // Pipeline: pages are serialized to temporary XML, turned into temporary HTML by an
            // XSL stylesheet, then converted to PDF, and both temporary files are deleted at the
            // end.
            bool result = false;
            //the xsl schema for the maintenance report
            string schemaPath = kernel.GetFullAbsoluteDataPath(null, @"Schemas/Nera/Diagnostics/DriveMaintenanceReport.xsl");
            // the schemaFormatOut folder path
            string schemaFormatOut = kernel.GetFullAbsoluteDataPath(null, @".\data\Drive.V1\Device");
            //the xml to pass to the xsl
            string reportXmlPath = Path.Combine(Path.GetTempPath(), "MaintenanceReport.xml");

            // the temp report html ouput path
            string destFilePathTemp = Path.Combine(Path.GetTempPath(), "MaintenanceReport.html");

            // The outer handler also covers exceptions thrown by the deletes in the inner finally
            // block.
            try
            {
                try
                {
                    // Dictionaries are flattened to lists because XmlSerializer cannot serialize
                    // types that implement IDictionary.
                    List<TempReportPageData> rep = this.Converter(reportContent);
                    // serialize the xml from the dictionnary of page content
                    XmlSerializer serializer = new XmlSerializer(typeof(List<TempReportPageData>));
                    TextWriter textWriter = new StreamWriter(reportXmlPath);
                    serializer.Serialize(textWriter, rep.Select(pv => pv).ToList());
                    textWriter.Close();

                    //load the xml and xsl
                    XslCompiledTransform xslTransform = new XslCompiledTransform();
                    // The stylesheet comes from the application data folder and defines the report
                    // layout.
                    xslTransform.Load(schemaPath);
                    XmlTextWriter writer = new XmlTextWriter(destFilePathTemp, null);
                    XPathDocument doc = new XPathDocument(reportXmlPath);
                    // generate the html file from the xsl applied to the xml
                    xslTransform.Transform(doc, null, writer, new XmlUrlResolver());
                    writer.Close();
                    doc = null;

                    //lecture du fichier généré
                    StreamReader reader = new StreamReader(destFilePathTemp);
                    // The HTML is read fully into memory, so the temporary file can be deleted
                    // once conversion starts.
                    string reportHtml = reader.ReadToEnd();
                    reader.Close();

                    //generation pdf
                    Thread htmlThread = new Thread((temp) =>
                        {
                            this.CreatePdfDoc(reportHtml, destFilePath);
                        });
                    htmlThread.SetApartmentState(ApartmentState.STA);
                    htmlThread.Start();
                    htmlThread.Join();
                    // Reads the flag only after Join, so it reflects the completed save.
                    result = _pdfSaved;
                }
                catch (Exception)
                {
                    // Any serialization, transform or file error counts as a failed save.
                    result = false;
                }
                finally
                {
                    // File.Delete does not throw for a missing file, so cleanup works even when an
                    // earlier step failed.
                    File.Delete(reportXmlPath);
                    File.Delete(destFilePathTemp);
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Creates the PDF document.
        /// </summary>
        /// <param name="html">The HTML.</param>
        /// <param name="fileName">Name of the file.</param>
        private void CreatePdfDoc(string html, string fileName)
        {
            PdfDocument doc = null;

            // Reset before converting, so a failed save leaves false instead of an earlier run's
            // value.
            _pdfSaved = false;
            doc = new HtmlToPdfConverter(new PdfSettings(html)).GetDocument();
            try
            {
                // Only the save is guarded, so a failure while writing the file leaves _pdfSaved
                // false.
                doc.Save(fileName);
                _pdfSaved = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Retrieves the mnt report from drive.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        private Boolean RetrieveMntReportFromDrive(Object arguments)
        {
            // Expects an object array whose first entry is the destination path; the device path
            // is fixed, so no source is passed in.
            Boolean result = false;
            string saveFilePath = string.Empty;
            object[] args = arguments as object[];
            if (args != null && args[0] != null)
            {
                saveFilePath = args[0] as string;
                if (!string.IsNullOrEmpty(saveFilePath))
                {
                    string extension = Path.GetExtension(saveFilePath);
                    // Fixed temporary name for the uploaded text, which ReadFile deletes after
                    // reading.
                    string tempUploadFilepath = Path.Combine(Path.GetTempPath(), "MaintenanceReport.csv");
                    // A failed upload, for example with the drive offline, skips the export and
                    // reports failure.
                    if (UploadFileFromDrive(MntReportBusinessPresenter.MaintenanceReportFilePath, tempUploadFilepath))
                    {
                        // Rebuilds the same page dictionary shape StoreToPc receives, so the same
                        // writers are reused.
                        Dictionary<int, ReportPageData> reportContent = this.ReadFile(tempUploadFilepath);

                        if (extension.ToLower() == ".xls")
                        {
                            this.WriteToExcel(saveFilePath, reportContent);
                            result = _excelSaved;
                        }
                        else if (extension.ToLower() == ".pdf")
                        {
                            result = WritePdfFile(saveFilePath, reportContent);
                        }
                    }
                }
            }

            // Shown in every case, with the destination path added only on success.
            DisplayResultMessage(result, saveFilePath, BUTTON_ACTION.RetrieveReport);

            return result;
        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        private Dictionary<int, ReportPageData> ReadFile(string filePath)
        {
            // Ouput dictionnary
            Dictionary<int, ReportPageData> pagesContent = new Dictionary<int, ReportPageData>();

            // The file is read fully and deleted at once, so it is gone even if parsing below
            // throws.
            string lines = File.ReadAllText(filePath);
            File.Delete(filePath);
            // Get group items
            Dictionary<string, ReportGroupData> groupDatas = new Dictionary<string, ReportGroupData>();
            string groupCurrentKey = string.Empty;
            // Splits only on CRLF, matching EncodeMntReport; the empty lines between pages are
            // skipped below.
            foreach (string line in lines.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                if (!string.IsNullOrEmpty(line))
                {
                    // A line with a comma is an element of the current group, and a line without
                    // one starts a new group.
                    if (line.Contains(","))
                    {
                        // get group items
                        if (!string.IsNullOrEmpty(groupCurrentKey)) // add current group item
                        {
                            // Field rules: two fields give label and value. With three, a quote in
                            // field 2 marks a quoted value split by its comma, so "L,\"1,5\""
                            // gives Value "\"1,5\"", otherwise a non-empty third field is
                            // OptionalValue. With four or more, every field from index 2 is joined
                            // into Value.
                            string[] values = line.Split(',');
                            ReportElement element = new ReportElement();
                            element.Label = values[0];
                            element.Value = values[1];
                            if (values.Length == 3)
                            {
                                if (values[1].Contains("\""))
                                {
                                    element.Value = values[1] + "," + values[2];
                                }
                                else if (!string.IsNullOrEmpty(values[2]))
                                {
                                    element.OptionalValue = values[2];
                                }
                            }
                            if (values.Length > 3)
                            {
                                for (int i = 2; i < values.Length; i++)
                                {
                                    element.Value = element.Value + "," + values[i];
                                }
                            }
                            // Elements that appear before any title line are dropped by the check
                            // above.
                            groupDatas[groupCurrentKey].reportElement.Add(element);
                        }
                    }
                    else
                    {
                        //get group title
                        groupCurrentKey = line;
                        // Dictionary.Add throws ArgumentException when the same title line appears
                        // twice.
                        ReportGroupData reportGroupData = new ReportGroupData();
                        reportGroupData.groupName = groupCurrentKey;
                        reportGroupData.reportElement = new List<ReportElement>();
                        groupDatas.Add(line, reportGroupData);
                    }
                }
            }

            // Organize datas per page
            if (groupDatas.Count > 0)
            {
                //construction de la page 1
                if (groupDatas.ContainsKey(Resource.CUSTOMER_INFORMATION) || groupDatas.ContainsKey(Resource.GENERAL_INFORMATION))
                {
                    // Page 1 exists when a customer or general information group is present, and
                    // each of the two is added only if found.
                    pagesContent.Add(1, new ReportPageData());
                    pagesContent[1].PageId = 1;
                    pagesContent[1].reportGroupsData = new Dictionary<string, ReportGroupData>();
                    //construction de la partie gauche de la page 1
                    if (groupDatas.ContainsKey(Resource.CUSTOMER_INFORMATION))
                    {
                        pagesContent[1].reportGroupsData.Add(Resource.CUSTOMER_INFORMATION, groupDatas[Resource.CUSTOMER_INFORMATION]);
                    }
                    //construction de la partie droite de la page 1
                    if (groupDatas.ContainsKey(Resource.GENERAL_INFORMATION))
                    {
                        pagesContent[1].reportGroupsData.Add(Resource.GENERAL_INFORMATION, groupDatas[Resource.GENERAL_INFORMATION]);
                    }
                }
                // Construction de la page 2
                if (groupDatas.ContainsKey(Resource.DRIVE_STATUS))
                {
                    // Page 2 holds only the drive status group.
                    pagesContent.Add(2, new ReportPageData());
                    if (groupDatas.ContainsKey(Resource.DRIVE_STATUS))
                    {
                        pagesContent[2].PageId = 2;
                        pagesContent[2].reportGroupsData = new Dictionary<string, ReportGroupData>();
                        pagesContent[2].reportGroupsData.Add(Resource.DRIVE_STATUS, groupDatas[Resource.DRIVE_STATUS]);
                    }
                }
                // Construction de la page 3
                if (groupDatas.ContainsKey(Resource.MAINTENANCE_ACTIONS))
                {
                    // Page 3 holds only the maintenance actions group.
                    pagesContent.Add(3, new ReportPageData());
                    if (groupDatas.ContainsKey(Resource.MAINTENANCE_ACTIONS))
                    {
                        pagesContent[3].PageId = 3;
                        pagesContent[3].reportGroupsData = new Dictionary<string, ReportGroupData>();
                        pagesContent[3].reportGroupsData.Add(Resource.MAINTENANCE_ACTIONS, groupDatas[Resource.MAINTENANCE_ACTIONS]);
                    }
                }
                // Construction de la page 4
                if (groupDatas.ContainsKey(Resource.PERFORMACES_TEST) || groupDatas.ContainsKey(Resource.RECOMMENDATION))
                {
                    // Page 4 exists when a performance test or recommendation group is present,
                    // and each of the two is added only if found.
                    pagesContent.Add(4, new ReportPageData());
                    pagesContent[4].PageId = 4;
                    pagesContent[4].reportGroupsData = new Dictionary<string, ReportGroupData>();
                    if (groupDatas.ContainsKey(Resource.PERFORMACES_TEST))
                    {
                        pagesContent[4].reportGroupsData.Add(Resource.PERFORMACES_TEST, groupDatas[Resource.PERFORMACES_TEST]);
                    }
                    if (groupDatas.ContainsKey(Resource.RECOMMENDATION))
                    {
                        pagesContent[4].reportGroupsData.Add(Resource.RECOMMENDATION, groupDatas[Resource.RECOMMENDATION]);
                    }
                }
            }
            // Empty when no known group was found, in which case the exports write only the title
            // rows.
            return pagesContent;
        }

        /// <summary>
        /// Uploads the file from drive.
        /// </summary>
        /// <returns></returns>
        private bool UploadFileFromDrive(string sourceFilePath, string destinationFilePath)
        {
            // Stays false when the drive is offline or the upload throws, since exceptions are
            // turned into a false result.
            bool result = false;

            try
            {
                // Upload file only when drive is online
                if (IsOnline)
                {
                    result = UploadFile(sourceFilePath, destinationFilePath);
                }

            }
            catch (Exception)
            {
            }
            return result;
        }

        private bool UploadFile(string filePath, string saveFilePath)
        {
            // True only once the device bytes are written to saveFilePath, overwriting any
            // existing file.
            bool result = false;
            if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
            {
                string errMsg = null;
                FMP.FileTransfert.FileTransferArgs FileDownloadArgs = new FMP.FileTransfert.FileTransferArgs()
                {
                    FileOpenMode = "r",
                    FilePath = filePath,
                    OperationAborted = true
                };

                // Reply layout: entry 0 is a textual boolean, entry 1 holds the file bytes and
                // entry 2 holds an error text when no bytes came back.
                object[] c_r_ListInfo = _protocolsManager.ExecuteCommunicationService(UploadFileServiceId, FileDownloadArgs);
                if (c_r_ListInfo != null && c_r_ListInfo.Length > 0)
                {
                    bool commResult = false;
                    bool.TryParse(c_r_ListInfo[0].ToString(), out commResult);
                    if (commResult == true)
                    {
                        Byte[] tabA = c_r_ListInfo[1] as Byte[];
                        // A success flag with no byte array is treated as failure.
                        if (tabA == null)
                        {
                            commResult = false;
                            errMsg = c_r_ListInfo[2] as string;
                        }
                        else
                        {
                            File.WriteAllBytes(saveFilePath, tabA);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <returns></returns>
        private IDeviceBrick GetDevice()
        {
            // Scans every DeviceBrick the kernel provides, and the last one with a matching id
            // wins.
            IList<DeviceBrick> devices = kernel.ElementsProvider.GetElements<DeviceBrick>();
            // Fallback returned when nothing matches, so callers get an empty DeviceBrick instead
            // of null.
            DeviceBrick deviceBrick = new DeviceBrick();
            foreach (DeviceBrick device in devices)
            {
                // Extract the device with official name "Drive"
                if (device.DeviceId == MntReportBusinessPresenter.DEV + MntReportBusinessPresenter.DRIVE || device.DeviceId == MntReportBusinessPresenter.DRIVE)
                {
                    deviceBrick = device;
                }
            }
            return deviceBrick;
        }

        /// <summary>
        /// Adds cell content and format.
        /// </summary>
        /// <param name="sheets"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="text"></param>
        /// <param name="isBold"></param>
        /// <param name="color"></param>
        private void AddCell(IWorksheet sheets, int row, int col, string text, bool isBold, Color color)
        {
            // Sets text, boldness and background colour; this overload is used for the title and
            // group header rows.
            sheets.Range[row, col].Text = text;
            sheets.Range[row, col].CellStyle.Font.Bold = isBold;
            sheets.Range[row, col].CellStyle.Color = color;
        }

        private void AddCell(IWorksheet sheets, int row, int col, string text, bool isBold)
        {
            // Null text becomes empty, so the cell is written with an empty string.
            if (string.IsNullOrEmpty(text)) text = string.Empty;

            sheets.Range[row, col].Text = text;
            sheets.Range[row, col].CellStyle.Font.Bold = isBold;
        }

        /// <summary>
        /// Displays the result message.
        /// </summary>
        /// <param name="execResult">if set to <c>true</c> [execute result].</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="buttonOption">The button option.</param>
        /// <returns></returns>
        private bool DisplayResultMessage(bool execResult, string filePath, BUTTON_ACTION buttonOption)
        {
            // Holds the single message string; the store-to-PC and retrieve pass messages append
            // the file path.
            List<string> strAttributes = new List<string>();
            //Build the message to display
            if (execResult)
            {
                switch (buttonOption)
                {
                    case BUTTON_ACTION.StoreToPc:
                        strAttributes.Add(Resource.MNT_REPORT_STORE_TO_PC_PASS + filePath);
                        break;
                    case BUTTON_ACTION.StoreToDrive:
                        strAttributes.Add(Resource.MNT_REPORT_STORE_TO_DRIVE_PASS);
                        break;
                    case BUTTON_ACTION.RetrieveReport:
                        strAttributes.Add(Resource.MNT_REPORT_RETRIEVE_FROM_DRIVE_PASS + filePath);
                        break;
                }
            }
            else
            {
                switch (buttonOption)
                {
                    case BUTTON_ACTION.StoreToPc:
                        strAttributes.Add(Resource.MNT_REPORT_STORE_TO_PC_FAIL);
                        break;
                    case BUTTON_ACTION.StoreToDrive:
                        strAttributes.Add(Resource.MNT_REPORT_STORE_TO_DRIVE_FAIL);
                        break;
                    case BUTTON_ACTION.RetrieveReport:
                        strAttributes.Add(Resource.MNT_REPORT_RETRIEVE_FROM_DRIVE_FAIL);
                        break;
                }
            }

            // OK-only information dialog titled with the report name.
            MsgConf defMsgConfig = new MsgConf();
            defMsgConfig.buttonsList = MsgStyle.Ok;
            defMsgConfig.iconType = MsgIco.Information;
            defMsgConfig.title = Resource.MAINTENANCE_REPORT;
            defMsgConfig.defaultResultButton = MsgBt.Ok;

            // The function manager is looked up by a fixed element id, and the return value is
            // true only when the dialog closes with OK.
            FunctionsManagerBrick functionsManagerBrick = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("FORTIS#FunctionModule#FunctionModule.DD.UserFunctions");
            return (functionsManagerBrick.DisplayMessageDialogBox(defMsgConfig, strAttributes) == MsgBt.Ok);
        }

        /// <summary>
        /// Converter
        /// </summary>
        /// <param name="reportContent"></param>
        /// <returns></returns>
        private List<TempReportPageData> Converter(Dictionary<Int32, ReportPageData> reportContent)
        {
            // Keeps the page dictionary's iteration order and each page's group order, copying the
            // page key into PageId for the stylesheet.
            List<TempReportPageData> ListPageData = new List<TempReportPageData>();

            foreach (KeyValuePair<Int32, ReportPageData> pageContent in reportContent)
            {
                TempReportPageData tempPagePated = new TempReportPageData();
                tempPagePated.PageId = pageContent.Key;
                tempPagePated.reportGroupsData = new List<ReportGroupData>();
                foreach (KeyValuePair<string, ReportGroupData> reportGroupData in pageContent.Value.reportGroupsData)
                {
                    tempPagePated.reportGroupsData.Add(reportGroupData.Value);
                }
                ListPageData.Add(tempPagePated);
            }
            return ListPageData;
        }
        [Serializable()]
        public class TempReportPageData
        {
            public Int32 PageId { get; set; }
            public Boolean Visited { get; set; }
            public Boolean Validated { get; set; }
            /// <summary>
            /// Kept as a public field so XmlSerializer includes it in the XML.
            /// </summary>
            public List<ReportGroupData> reportGroupsData;
        }

        #endregion [PRIVATE FUNCTIONS]
    }
}

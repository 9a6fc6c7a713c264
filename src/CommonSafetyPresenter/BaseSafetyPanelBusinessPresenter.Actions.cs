/*
 * Answers the safety wizard's own info and action requests and keeps its buttons in step with the
 * drive. Every status is recomputed on demand. The board's validation service, the safety model's
 * modified flags and the CRC pair (the drive's while online, else the project's) feed
 * GetUserActionStates, which both answers and events reuse. SetLogicMode starts listening to the
 * synchronized attribute, so each change pushes fresh button states. Transfer runs a separate
 * transfer presenter, export copies the drive model's safety file, and the report is drawn with
 * PdfSharp.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CommonDtmShared.SafetyModule;
using GUIManager.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPresenter
{
    /// <summary>
    /// The safety wizard host's states and actions: what the user may do (from the connection, the safety model's
    /// modified state, the board's validation service and the CRCs of the project and the drive), the pages'
    /// status, the transfer, export and report, and the status events that keep the panel's buttons in step.
    /// </summary>
    public partial class BaseSafetyPanelBusinessPresenter
    {
        /// <summary>
        /// Element paths, appended to the kernel's DomainId, for the board device, the board's
        /// parameter model (the safety model) and the drive's parameter model.
        /// </summary>
        private const string BoardDevicePath = "#DEV#Drive$DEV#OB3#DeviceModule.DD.Device";
        private const string BoardModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";
        private const string DriveModelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string TransferPanelId = "SafetyTransferPanel";
        private const string SafetyFileName = "CfgSafetyConfigurationVar";
        /// <summary>
        /// Attribute paths read through the system device's managers: the synchronized flag watched
        /// for connection changes, and the drive reference printed on the report.
        /// </summary>
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string DriveReferencePath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";

        private readonly SafetyModuleUtilityClass safetyUtility = new SafetyModuleUtilityClass();
        /// <summary>
        /// Set once FollowConnectionState finds the attribute; null means no handler is attached,
        /// so stopping is harmless at any time.
        /// </summary>
        private IAttribute synchronizedAttribute;
        /// <summary>
        /// Last value sent with SetLogicMode; written as the report's subject, or as empty text
        /// when none was sent.
        /// </summary>
        private string logicMode;

        /// <summary>The wizard's own requests; null for the ones the first dispatch answers (GetPanels, IsOnline, IsPS3FDT).</summary>
        private UiResponseMessage TreatWizardRequest(UiRequestMessage request)
        {
            // A value that is not a string stores null. Setting the mode is also what starts
            // listening to the connection state.
            if (request is SetInfoRqst set && set.InfoId == "SetLogicMode")
            {
                logicMode = set.Value as string;
                FollowConnectionState();
                return new SetInfoRsp(panelId) { InfoId = set.InfoId, Success = true };
            }
            if (request is GetInfoRqst get)
            {
                object value;
                switch (get.InfoId)
                {
                    case "GetUserActionStates":
                        value = GetUserActionStates();
                        break;
                    case "GetPageStatus":
                        // Maps each page title to { accessible, needs attention }. Titles must be
                        // unique, because ToDictionary throws on a repeated key.
                        value = Pages().ToDictionary(page => PageTitle(page), page => new List<bool> { IsPageAccessible(page), PageNeedsAttention(page) });
                        break;
                    case "GetCRC1Value":
                        value = ReadCrcs()[0].ToString();
                        break;
                    case "GetIsDirtyStatus":
                        value = IsSafetyModelModified();
                        break;
                    case "GetDeviceReference":
                        value = GetReference();
                        break;
                    // Unknown info ids answer null, so the request is left to another handler.
                    default:
                        return null;
                }
                return new GetInfoRsp(panelId) { InfoId = get.InfoId, Value = value };
            }
            // A request that is not a PerformActionRqst makes the switch value null, so it falls
            // to the default branch and returns null.
            PerformActionRqst action = request as PerformActionRqst;
            object result;
            switch (action?.ActionId)
            {
                case "GetPageEnablingStatus":
                    // The first argument is a page title. The result is true when some page with
                    // that title has a section needing attention, and false when no page matches.
                    string title = (action.Arguments as object[])?.FirstOrDefault() as string;
                    result = Pages().Where(page => PageTitle(page) == title).Any(PageNeedsAttention);
                    break;
                case "ShowDialog":
                    // A dialog id, or { dialog id, the dialog's data }: every panel of the tab reads the dialog's own answer (object[]).
                    object[] dialog = action.Arguments as object[] ?? new[] { action.Arguments };
                    result = safetyUtility.DisplayComplexDialogBox(kernel, dialog.FirstOrDefault() as string, dialog.Skip(1).ToArray());
                    break;
                case "Download_SafetyConfiguration":
                    result = TransferSafetyConfiguration();
                    break;
                case "ExportSafetyFunction":
                    result = ExportSafetyConfiguration(action.Arguments as string);
                    break;
                case "GenerateSafetyReport":
                    result = WriteSafetyReport(action.Arguments as IList<object>);
                    break;
                default:
                    return null;
            }
            // Success is always true; the action's own outcome travels in Result.
            return new PerformActionRspExt(panelId) { ActionId = action.ActionId, Success = true, Result = result };
        }

        private void FollowConnectionState()
        {
            // The lookup is retried on each SetLogicMode until the attribute exists. Once it is
            // found, the handler is attached only that one time.
            if (synchronizedAttribute == null)
            {
                synchronizedAttribute = SystemDevice.ExtraDataParametersManager.GetAttribute(SynchronizedPath);
                if (synchronizedAttribute != null)
                {
                    synchronizedAttribute.ValueChanged += OnConnectionStateChanged;
                }
            }
        }

        private void StopFollowingConnectionState()
        {
            if (synchronizedAttribute != null)
            {
                // Clearing the field lets a later FollowConnectionState look the attribute up and
                // subscribe again.
                synchronizedAttribute.ValueChanged -= OnConnectionStateChanged;
                synchronizedAttribute = null;
            }
        }

        private void OnConnectionStateChanged(object sender, IAttribute attribute)
        {
            // The changed value itself is not read. The whole state is recomputed, so the online
            // flag and the CRC source follow the new connection state.
            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = "UpdateButtonStates", Value = GetUserActionStates() });
        }

        /// <summary>
        /// Transfer is allowed online when the board's validation service accepts the configuration (a safety
        /// password and its mandatory conditions); export when the project's configuration is the approved one;
        /// the report when the safety model holds no unapplied change and the configuration can be validated.
        /// </summary>
        private UserActionStatusInfo GetUserActionStates()
        {
            // A missing board gives null and counts as not validatable. Only a first element that
            // is the boolean true validates: { true } allows transfer when online, while { 1 } or
            // an empty array does not.
            object[] validation = Board?.ExecuteSynchronousDeviceService("ValidateStatusService");
            bool validatable = validation != null && validation.Length > 0 && true.Equals(validation[0]);
            bool modified = IsSafetyModelModified();
            SafetyModuleUtilityClass.ConfStatus status = GetConfStatus(validatable);
            return new UserActionStatusInfo
            {
                IsOnline = IsOnline,
                IsUserActionPending = modified,
                IsValidHmiState = validatable,
                ConfStatus = (int)status,
                IsTransferAllowed = IsOnline && validatable,
                IsExportAllowed = status == SafetyModuleUtilityClass.ConfStatus.Approved,
                IsReportGenerationAllowed = !modified && validatable,
            };
        }

        /// <summary>
        /// No password or unmet conditions: PasswordProtected; a CRC2 that both sides hold: Approved, else
        /// Error; only a CRC1 (not yet keyed in on the drive): KeyInRequired; nothing: None.
        /// </summary>
        private SafetyModuleUtilityClass.ConfStatus GetConfStatus(bool validatable)
        {
            ushort[] crcs = ReadCrcs();
            if (!validatable)
            {
                return SafetyModuleUtilityClass.ConfStatus.PasswordProtected;
            }
            // A non-zero CRC2 is checked by VerifyCRCValue, which is given the board only while
            // online. A first element of 1 means Approved; any other value means Error.
            if (crcs[1] != 0)
            {
                return safetyUtility.VerifyCRCValue(SafetyModel, "SafetyTab", IsOnline ? Board : null)[0] == 1
                    ? SafetyModuleUtilityClass.ConfStatus.Approved : SafetyModuleUtilityClass.ConfStatus.Error;
            }
            // Example: CRC1 4660 with CRC2 0 gives KeyInRequired; both zero gives None.
            return crcs[0] != 0 ? SafetyModuleUtilityClass.ConfStatus.KeyInRequired : SafetyModuleUtilityClass.ConfStatus.None;
        }

        /// <summary>{ CRC1, CRC2 }: the drive's while online, else the project's (Safety_CRCs).</summary>
        private ushort[] ReadCrcs()
        {
            // TryParse writes 0 on failure. A missing model, configuration, parameter or value
            // therefore reads as 0, and so does text outside 0..65535 such as "70000".
            ushort crc1, crc2, status = 0;
            bool locked = false;
            ushort.TryParse(SafetyModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC1")?.GetAttributeValue("Value"), out crc1);
            ushort.TryParse(SafetyModel?.GetConfiguration("Safety_CRCs")?.GetParameter("CRC2")?.GetAttributeValue("Value"), out crc2);
            if (IsOnline && Board != null)
            {
                // While online, the drive's values overwrite the project's through ref; status and
                // locked are filled but not used here.
                safetyUtility.GetSafetyConfigurationStatus(Board, ref crc1, ref crc2, ref status, ref locked);
            }
            return new[] { crc1, crc2 };
        }

        private bool IsSafetyModelModified()
        {
            // True as soon as one Value attribute in SafetyParameters is marked Modified; a
            // missing model or configuration gives false.
            return SafetyModel?.GetConfiguration("SafetyParameters")?.GetParameters().Any(parameter => parameter.GetAttribute("Value")?.Modified == true) == true;
        }

        /// <summary>
        /// Runs the safety transfer panel's download, then sends the pages' and the configuration's status.
        /// Answers { ran (online), transferred, CRC1 to key in, approval state }.
        /// </summary>
        private object[] TransferSafetyConfiguration()
        {
            // Read before the download, so the answer tells whether the drive was online when the
            // transfer started.
            bool online = IsOnline;
            var transfer = new TransferSafetyConfigPanelBusinessPresenter();
            transfer.SetKernel(kernel);
            // The helper gets the kernel before it is initialized. transferred is true only when
            // initialization succeeds and the download's Result is the boolean true. The helper is
            // released after this single request.
            bool transferred = transfer.InitializePresenter(TransferPanelId)
                && true.Equals((transfer.TreatCurrentRequest(new PerformActionRqst(TransferPanelId, "Download_SafetyConfiguration")) as PerformActionRspExt)?.Result);
            transfer.ReleasePresenter();

            // Computed after the download, so the events and the answer carry the CRCs and
            // approval that exist now.
            UserActionStatusInfo states = GetUserActionStates();
            foreach (IParameter page in Pages())
            {
                bool accessible = IsPageAccessible(page);
                // A page whose panel exists is both shown and editable, and mandatory mirrors
                // PageNeedsAttention. Each page gets its own PageStatus event carrying the shared
                // states.
                var section = new SafetySectionStatusInfo { AssociatedGroupName = PageTitle(page), SectionVisible = accessible, Editable = accessible, SectionMandatory = PageNeedsAttention(page) };
                NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = "PageStatus", Value = new object[] { section, states } });
            }
            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = "SetConfStatus", Value = states });
            return new object[] { online, transferred, ReadCrcs()[0], (SafetyModuleUtilityClass.ConfStatus)states.ConfStatus };
        }

        /// <summary>Writes the safety file as the export keeps it, once the export check (passwords, CRCs) passes.</summary>
        private bool ExportSafetyConfiguration(string fileName)
        {
            // Uses the drive's model, not the board's, and asks it for the export check before any
            // file is written.
            IModel driveModel = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DriveModelPath)?.GetModel("DeviceParameters");
            byte[] check = driveModel?.GetFileContent(SafetyFileName, "V1", "ExportCFG");
            // Nothing is written unless a file name is given and the check content starts with
            // byte 1; null or empty check content counts as failed.
            if (string.IsNullOrEmpty(fileName) || check == null || check.Length == 0 || check[0] != 1)
            {
                return false;
            }
            // The exported bytes come from a second call, and an existing file of that name is
            // overwritten.
            File.WriteAllBytes(fileName, driveModel.GetFileContent(SafetyFileName, "V1", "ExportCFGSafety"));
            return true;
        }

        /// <summary>
        /// The report { file name, QR image, titles of the configured pages }: the drive reference and the QR
        /// image, then each named page (a bookmark too) with its section's parameters and values.
        /// </summary>
        private bool WriteSafetyReport(IList<object> request)
        {
            // Only the file name is required; without it nothing is drawn and false is returned.
            string fileName = request?.FirstOrDefault() as string;
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // Installed before any XFont is created, so the fonts below can be resolved.
            Syncfusion.Pdf.Graphics.PdfFontResolver.Install();
            var titleFont = new XFont("Arial", 14, XFontStyleEx.Bold);
            var font = new XFont("Arial", 10, XFontStyleEx.Regular);
            using (var document = new PdfDocument())
            {
                PdfPage pdfPage = document.AddPage();
                XGraphics graphics = XGraphics.FromPdfPage(pdfPage);
                // y is the text baseline in points from the page top. The header uses 40, and
                // sections start at 140, below the 100-point QR image drawn 20 points from the
                // top.
                double y = 40;
                document.Info.Subject = logicMode ?? string.Empty;
                graphics.DrawString(GetReference(), titleFont, XBrushes.Black, 40, y);
                // Drawn only when the second item is an Image. It is re-encoded as PNG in memory
                // and placed with its left edge 140 points from the right edge, leaving a 40-point
                // margin.
                if (request.Count > 1 && request[1] is Image qr)
                {
                    var png = new MemoryStream();
                    qr.Save(png, ImageFormat.Png);
                    png.Position = 0;
                    graphics.DrawImage(XImage.FromStream(png), pdfPage.Width.Point - 140, 20, 100, 100);
                }
                y = 140;
                // Without a third item that is a string sequence, the report holds only the
                // header.
                IEnumerable<string> titles = request.Count > 2 && request[2] is IEnumerable<string> names ? names : new string[0];
                foreach (string title in titles)
                {
                    IParameter page = Pages().FirstOrDefault(p => PageTitle(p) == title);
                    // A title with no matching page or section still gets a heading, with no lines
                    // under it.
                    IList<IParameter> parameters = page != null ? Section(page)?.GetParameters() ?? new List<IParameter>() : new List<IParameter>();
                    // Starts a new page when the heading (30) plus 16 points per parameter would
                    // cross the 40-point bottom margin. Example on an 842-point page: y 700 with 8
                    // parameters needs 700 + 30 + 128 = 858 > 802, so the section moves to a fresh
                    // page at y 40.
                    if (y + 30 + (16 * parameters.Count) > pdfPage.Height.Point - 40)
                    {
                        graphics.Dispose();
                        pdfPage = document.AddPage();
                        graphics = XGraphics.FromPdfPage(pdfPage);
                        y = 40;
                    }
                    // The bookmark targets the page the heading lands on, so it is added after any
                    // page break.
                    document.Outlines.Add(title, pdfPage);
                    graphics.DrawString(title, titleFont, XBrushes.Black, 40, y);
                    y += 22;
                    foreach (IParameter parameter in parameters)
                    {
                        // Each line holds the parameter id, three spaces and the displayed value,
                        // or only the id and spaces when there is no Value attribute.
                        graphics.DrawString(parameter.Id + "   " + parameter.GetAttribute("Value")?.AsDisplayedValue(), font, XBrushes.Black, 60, y);
                        y += 16;
                    }
                    y += 14;
                }
                graphics.Dispose();
                document.Save(fileName);
            }
            return true;
        }

        private string GetReference()
        {
            return SystemDevice.ParametersManager.GetAttribute(DriveReferencePath)?.AsString() ?? string.Empty;
        }

        private IEnumerable<IParameter> Pages()
        {
            // Each parameter of the wizard model's Pages configuration is one page; a missing
            // model or configuration gives an empty list.
            return wizardModel?.GetConfiguration("Pages")?.GetParameters() ?? new List<IParameter>();
        }

        private static string PageTitle(IParameter page)
        {
            return page.GetAttribute("PageTitle")?.AsString() ?? string.Empty;
        }

        /// <summary>A page can be opened when the GUI manager has its panel.</summary>
        private bool IsPageAccessible(IParameter page)
        {
            string pageId = page.GetAttribute("PanelId")?.AsString();
            // Looks up the page's PanelId in the first GUI manager element. A missing manager, id
            // or panel makes the page inaccessible.
            return kernel.ElementsProvider.GetElements<GUIManagerBrick>().FirstOrDefault()?.GetPanelData(pageId)?.PanelTypeName != null;
        }

        /// <summary>The page's section (SectionsParamsList group of the page's id) has a shown, writable parameter that is mandatory or warns.</summary>
        private bool PageNeedsAttention(IParameter page)
        {
            // A missing WarningMessage counts as "0". A page without a section returns false.
            return Section(page)?.GetParameters().Any(parameter => parameter.GetAttribute("ParameterVisible")?.AsBoolean() == true
                && parameter.GetAttribute("Value")?.GetProperty("ReadOnly")?.AsBoolean() != true
                && (parameter.GetAttribute("ParameterMandatory")?.AsBoolean() == true || (parameter.GetAttribute("WarningMessage")?.AsHexString() ?? "0") != "0")) == true;
        }

        private IGroup Section(IParameter page)
        {
            // The section is matched by the page parameter's id, not by its title.
            return SafetyModel?.GetGroup("SectionsParamsList")?.GetSubgroups().FirstOrDefault(group => group.Id == page.Id);
        }

        private IModel SafetyModel
        {
            // Looked up anew on each access, so no reference is cached; a missing element gives
            // null.
            get { return kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + BoardModelPath)?.GetModel("DeviceParameters"); }
        }

        private IDeviceBrick Board
        {
            get { return kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + BoardDevicePath); }
        }
    }
}

/*
 * Shows a device's characteristics and a grid of per-card identity data, fed by a presenter that
 * receives event messages from outside. FortisTopologyInformationHMIPresenter reads each EventInfo
 * id and value and routes it by id: list ids go to the list properties, characteristic ids to
 * ChangeLabelValue, a registration-status object to SetRegistrationStatus, and every other id to
 * UpdateGridData. Label and grid updates that arrive off the UI thread are re-posted with
 * BeginInvoke. A reference value also fills the QR panel and regenerates its image, and a picture
 * box toggles the view between the characteristics panel and the QR panel. CreateHMIPresenter must
 * run before BuildLayout, because BuildLayout does nothing beyond the base call while no presenter
 * exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;

using CommonDtmShared.PanelBuilder;


using MiviRia.Properties;

using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;

using KernelInterfaces.Techno;

using CommonDtmPanels.Personalisation;

using FortisDtmKernelPresenters;


namespace MiviRia.InformationTopologyPanel
{
    public partial class FortisInformationTopologyPanel : FunctionalPanel
    {
        #region Fields

        /// <summary>
        /// Row indexes into infoList. They must match the order in which InitGrid adds rows:
        /// device, control board, power board and embedded board, then option slots A, B and C at
        /// indexes 4 to 6.
        /// </summary>
        private const int ROW_DEVICE = 0;
        private const int ROW_CONTROL_BOARD = 1;
        private const int ROW_POWER_BOARD = 2;
        private const int ROW_EMBEDDED_BOARD = 3;
        private const int ROW_OB1 = 4;
        private const int ROW_OB2 = 5;
        private const int ROW_OB3 = 6;

        /// <summary>
        /// Seven rows are created once in the constructor, and the shown code never adds or removes
        /// rows afterwards, so the fixed row indexes stay valid; UpdateGridData only changes
        /// properties of the existing rows.
        /// </summary>
        private readonly BindingList<DeviceInformation> infoList = new BindingList<DeviceInformation>();

        /// <summary>
        /// Hold the lists handed over by the presenter through ReferenceList and FirmwareList; they
        /// stay null until the REFERENCES_LIST or FIRMWARE_VERSION_LIST events arrive.
        /// </summary>
        private System.Collections.IList deviceReferencesList = null;
        private System.Collections.IList deviceVersionsList = null;

        /// <summary>
        /// Created lazily by CreateHMIPresenter and null until then; BuildLayout checks it before
        /// doing any panel-specific work.
        /// </summary>
        private FortisTopologyInformationHMIPresenter topologyInformationHMIPresenter = null;

        /// <summary>
        /// Read from the presenter in BuildLayout; when true, the alias name label and its caption
        /// are hidden.
        /// </summary>
        private bool isPS3Fdt;

        private Cursor currentCursor;

        /// <summary>
        /// A single tooltip is reused for the QR selector, and its text is rewritten on each
        /// toggle.
        /// </summary>
        ToolTip qrCodeToolTip = new ToolTip();
        #endregion Fields

        #region Section - Constructors

        /// <summary>
        /// The grid rows are built here, so every row index is valid before the first update can
        /// arrive.
        /// </summary>
        public FortisInformationTopologyPanel()
        {
            InitializeComponent();
            InitGrid();
        }
        #endregion Section - Constructors

        #region Section - Properties
        /// <summary>
        /// Write-only; the presenter sets it from the REFERENCES_LIST event and the list reference
        /// is stored as given.
        /// </summary>
        public System.Collections.IList ReferenceList
        {
            set
            {
                deviceReferencesList = value;
            }
        }
        /// <summary>
        /// Write-only; the presenter sets it from the FIRMWARE_VERSION_LIST event and the list
        /// reference is stored as given.
        /// </summary>
        public System.Collections.IList FirmwareList
        {
            set
            {
                deviceVersionsList = value;
            }
        }

        #endregion Section - Properties

        #region Section - Public/Friend Methods

        /// <summary>
        /// After the base layout, reads IsPS3FDT from the presenter (unboxed to bool) and hides the
        /// alias row when it is set. It then forces the characteristics view with the QR panel
        /// hidden and refreshes the selector tooltip. All of this is skipped if CreateHMIPresenter
        /// has not run yet.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (topologyInformationHMIPresenter != null)
            {
                isPS3Fdt = (bool)topologyInformationHMIPresenter.GetInfo("IsPS3FDT");
                lblAliasName.Visible = !isPS3Fdt;
                label8.Visible = !isPS3Fdt;
                pnlQRCode.Visible = false;
                pnlCharacteristics.Visible = true;
                SetQRCodeToolTip();
                currentCursor = Cursor.Current;
            }
        }

        /// <summary>
        /// Adds the seven rows in the order the ROW_ constants assume. The first four rows name a
        /// fixed board through Card. The last three name an option slot through Slot, and their
        /// Card is filled in later from the OBn_NAME events.
        /// </summary>
        private void InitGrid()
        {
            infoList.Add(new DeviceInformation() { Card = Resources.DEVICE });
            infoList.Add(new DeviceInformation() { Card = Resources.CONTROL_BOARD });
            infoList.Add(new DeviceInformation() { Card = Resources.POWER_BOARD });
            infoList.Add(new DeviceInformation() { Card = Resources.EMBEDDED_COMM_BOARD });
            infoList.Add(new DeviceInformation() { Slot = Resources.SLOT_A });
            infoList.Add(new DeviceInformation() { Slot = Resources.SLOT_B });
            infoList.Add(new DeviceInformation() { Slot = Resources.SLOT_C });
        }

        /// <summary>
        /// Creates the presenter on the first call and returns that same instance on later calls,
        /// so the id only matters the first time.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (topologyInformationHMIPresenter == null)
            {
                topologyInformationHMIPresenter = new FortisTopologyInformationHMIPresenter(id, this);
            }

            return topologyInformationHMIPresenter;
        }

        /// <summary>
        /// Returns the single presenter whatever the id, or null if CreateHMIPresenter has not run.
        /// </summary>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            return topologyInformationHMIPresenter;
        }

        /// <summary>
        /// The presenter may call this from a worker thread; the call is then re-posted to the UI
        /// thread and this one returns at once, so the label changes after return. Ids without a
        /// case, such as SoftwareRelease (which the presenter also routes here), change nothing.
        /// </summary>
        public void ChangeLabelValue(string controlId, string value)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ChangeLabelValue(controlId, value)));
                return;
            }

            switch (controlId)
            {
                // The reference drives three outputs: the characteristics label, the device row's
                // Reference and the QR panel. lblReference must be set before SetQRCode, because
                // SetQRCode reads its text.
                case ("REFERENCE_PATH"):
                    lblReference.Text = value;
                    UpdateGridData(controlId, value);
                    lblReferenceValueQRcode.Text = value;
                    SetQRCode();
                    break;

                case ("HWTYPE_PATH"):
                    lblHardware.Text = value;
                    break;

                case ("SUPPLY_VOLTAGE_PATH"):
                    lblSupplyVoltage.Text = value;
                    break;

                case ("NOMINAL_POWER_PATH"):
                    lblNominalPower.Text = value;
                    break;

                case ("NOMINAL_CURRENT_PATH"):
                    lbNominialCurrent.Text = value;
                    break;

                case ("DEVICE_TAG_PATH"):
                    lblAliasName.Text = value;
                    break;

                case ("DEVICE_NAME_PATH"):
                    lblDeviceName.Text = value;
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the control that GetPanel returns for "RegistartionStatusUC", placing it
        /// in column 1, row 0 of tableLayoutPanel1, beside the characteristics group in column 0.
        /// Nothing happens if GetPanel returns no RegistrationStatus.
        /// </summary>
        internal void SetRegistrationStatus(RegistrationStatusInfo regdInfo)
        {
            RegistrationStatus control = GetPanel("RegistartionStatusUC") as RegistrationStatus;
            if (control != null)
            {
                // On first show the control is initialised, given a 12-pixel top margin and added
                // to the table; later shows only re-initialise it with the new device status.
                if (regdInfo.ShowRegistraionStatus)
                {
                    control.Visible = true;
                    if (tableLayoutPanel1.Controls.Contains(control))
                    {
                        control.InitializeProperty(regdInfo.DeviceStatus);
                    }
                    else
                    {
                        control.InitializeProperty(regdInfo.DeviceStatus);
                        control.Margin = new Padding(0, 12, 0, 0);
                        tableLayoutPanel1.Controls.Add(control, 1, 0);
                    }
                }
                else
                {
                    // Hiding only sets Visible to false and the control stays in the table; if the
                    // control was never added, nothing is done.
                    if (tableLayoutPanel1.Controls.Contains(control))
                    {
                        control.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one property of one infoList row, with the row chosen by the id's prefix.
        /// Unprefixed ids go to the device row, CTRL_ to the control board, PWR_ to the power
        /// board, OB1_ to OB3_ to rows 4 to 6, and EMBEDDED_COMM_ and ETHERNET_CARD_ to the
        /// embedded board. For example, "OB2_REFERENCE_SELECTED_ITEM_PATH" sets
        /// infoList[5].Reference, the Slot B row. Unknown ids are ignored.
        /// </summary>
        public void UpdateGridData(string controlId, string value)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateGridData(controlId, value)));
                return;
            }

            // Any exception thrown while setting a row property is swallowed, so a failing update
            // leaves that row unchanged and reports nothing.
            try
            {
                switch (controlId)
                {
                    case ("REFERENCE_PATH"):
                        infoList[ROW_DEVICE].Reference = value;
                        break;
                    case ("PRODUCT_SERIALNUMBER_PATH"):
                        infoList[ROW_DEVICE].SerialNumber = value;
                        break;
                    case ("FIRMWARE_VERSION_PATH"):
                        infoList[ROW_DEVICE].Version = value;
                        break;
                    // The vendor name fans out to the four fixed rows; slot rows get their own
                    // vendor through the OBn_VENDORNAME ids.
                    case ("VENDORNAME_PATH"):
                        infoList[ROW_DEVICE].VendorName = value;
                        infoList[ROW_CONTROL_BOARD].VendorName = value;
                        infoList[ROW_POWER_BOARD].VendorName = value;
                        //External cards may be managed by another vendor, prop VendorName exists for ROW_EMBEDDED_BOARD
                        infoList[ROW_EMBEDDED_BOARD].VendorName = value;
                        break;
                    case ("FIELDBUS_PATH"):
                        infoList[ROW_DEVICE].FieldBus = value;
                        break;
                    case ("FIELDBUS_ADDRESS_PATH"):
                        infoList[ROW_DEVICE].Address = value;
                        break;

                    case ("CTRL_REFERENCE_SELECTED_ITEM_PATH"):
                        infoList[ROW_CONTROL_BOARD].Reference = value;
                        break;
                    case ("CTRL_SERIALNUMBER_SELECTED_ITEM_PATH"):
                        infoList[ROW_CONTROL_BOARD].SerialNumber = value;
                        break;
                    case ("CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH"):
                        infoList[ROW_CONTROL_BOARD].Version = value;
                        break;

                    case ("PWR_REFERENCE_SELECTED_ITEM_PATH"):
                        infoList[ROW_POWER_BOARD].Reference = value;
                        break;
                    case ("PWR_SERIALNUMBER_SELECTED_ITEM_PATH"):
                        infoList[ROW_POWER_BOARD].SerialNumber = value;
                        break;
                    case ("PWR_FIRMWARE_VERSION_SELECTED_ITEM_PATH"):
                        infoList[ROW_POWER_BOARD].Version = value;
                        break;

                    case ("OB1_NAME_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB1].Card = value;
                        break;
                    case ("OB1_REFERENCE_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB1].Reference = value;
                        break;
                    case ("OB1_SERIALNUMBER_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB1].SerialNumber = value;
                        break;
                    case ("OB1_FIRMWARE_VERSION_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB1].Version = value;
                        break;
                    case ("OB1_VENDORNAME_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB1].VendorName = value;
                        break;
                    case ("OB1_FIELDBUS_PATH"):
                        infoList[ROW_OB1].FieldBus = value;
                        break;
                    case ("OB1_FIELDBUS_ADDRESS_PATH"):
                        infoList[ROW_OB1].Address = value;
                        break;

                    case ("OB2_NAME_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB2].Card = value;
                        break;
                    case ("OB2_REFERENCE_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB2].Reference = value;
                        break;
                    case ("OB2_SERIALNUMBER_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB2].SerialNumber = value;
                        break;
                    case ("OB2_FIRMWARE_VERSION_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB2].Version = value;
                        break;
                    case ("OB2_VENDORNAME_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB2].VendorName = value;
                        break;
                    case ("OB2_FIELDBUS_PATH"):
                        infoList[ROW_OB2].FieldBus = value;
                        break;
                    case ("OB2_FIELDBUS_ADDRESS_PATH"):
                        infoList[ROW_OB2].Address = value;
                        break;

                    case ("OB3_NAME_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB3].Card = value;
                        break;
                    case ("OB3_REFERENCE_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB3].Reference = value;
                        break;
                    case ("OB3_SERIALNUMBER_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB3].SerialNumber = value;
                        break;
                    case ("OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB3].Version = value;
                        break;
                    case ("OB3_VENDORNAME_SELECTED_ITEM_PATH"):
                        infoList[ROW_OB3].VendorName = value;
                        break;
                    case ("OB3_FIELDBUS_PATH"):
                        infoList[ROW_OB3].FieldBus = value;
                        break;
                    case ("OB3_FIELDBUS_ADDRESS_PATH"):
                        infoList[ROW_OB3].Address = value;
                        break;

                    case ("EMBEDDED_COMM_FIELDBUS_ADDRESS_PATH"):
                        infoList[ROW_EMBEDDED_BOARD].Address = value;
                        break;
                    case ("EMBEDDED_COMM_FIELDBUS_PATH"):
                        infoList[ROW_EMBEDDED_BOARD].FieldBus = value;
                        break;

                    case ("ETHERNET_CARD_FIRMWARE_VERSION_SELECTED_ITEM_PATH"):
                        infoList[ROW_EMBEDDED_BOARD].Version = value;
                        break;
                    case ("ETHERNET_CARD_SERIALNUMBER_SELECTED_ITEM_PATH"):
                        infoList[ROW_EMBEDDED_BOARD].SerialNumber = value;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tag is a two-state flag that the designer sets to "0", meaning the characteristics are
        /// shown. A click sets it to "1" and shows the QR panel, and the next click reverses that.
        /// The tooltip is refreshed afterwards because its text is derived from the new Tag.
        /// </summary>
        private void pbQRcodeSelecter_Click(object sender, EventArgs e)
        {
            if (pbQRcodeSelecter.Tag.ToString() == "0")
            {
                pbQRcodeSelecter.Tag = "1";
                pnlCharacteristics.Visible = false;
                pnlQRCode.Visible = true;
            }
            else
            {
                pbQRcodeSelecter.Tag = "0";
                pnlCharacteristics.Visible = true;
                pnlQRCode.Visible = false;
            }
            SetQRCodeToolTip();

        }

        /// <summary>
        /// Builds the QR payload from a fixed URL prefix followed by the unescaped reference text,
        /// then shows the rendered bitmap in pbQRCode; it is called only when REFERENCE_PATH
        /// arrives.
        /// </summary>
        private void SetQRCode()
        {
            string data = "http://qr.example/ref=" + lblReference.Text;
            pbQRCode.Image = RenderQRCode(data);
        }

        /// <summary>
        /// Encodes the text with error-correction level Q and draws it at 20 pixels per module, so
        /// the bitmap grows with the payload length. Returns null for null or empty text, which
        /// leaves the picture box without an image.
        /// </summary>
        private Bitmap RenderQRCode(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                QRCodeGenerator qrCodeGenerator = new QRCodeGenerator();
                QRCode qrCode = qrCodeGenerator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);

                return qrCode.GetGraphic(20);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the same prefix as the QR payload, with the reference URL-escaped, through the
        /// shell's default handler; a null label text becomes an empty reference.
        /// </summary>
        private void pbQRCode_Click(object sender, EventArgs e)
        {
            Process.Start("http://qr.example/ref=" + Uri.EscapeDataString(lblReference.Text ?? string.Empty));
        }

        /// <summary>
        /// The hand cursor shows that the QR image can be clicked; the arrow is restored by the
        /// hover handler wired to both the group box and the QR panel.
        /// </summary>
        private void pbQRCode_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void gbCharacteristics_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Marshals to the UI thread through the selector control, then labels the action the next
        /// click will perform: "Hide QR-Code" while Tag is "1", and "View QR-Code" otherwise.
        /// </summary>
        private void SetQRCodeToolTip()
         {

            if (this.pbQRcodeSelecter.InvokeRequired)
            {
                this.pbQRcodeSelecter.BeginInvoke(new MethodInvoker(() => SetQRCodeToolTip()));
                return;
            }
            qrCodeToolTip.ShowAlways = true;
            qrCodeToolTip.SetToolTip(this.pbQRcodeSelecter, pbQRcodeSelecter.Tag.ToString() == "1" ? "Hide QR-Code" : "View QR-Code");


        }


        #endregion

        #region Section - Protected Methods

        /// <summary>
        /// Disposes the designer's component container before disposing the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Section - Protected Methods
    }

    #region HMI_PRESENTER

    /// <summary>
    /// Routes event messages from outside to the topology panel it was created for.
    /// </summary>
    public class FortisTopologyInformationHMIPresenter : HMIPresenter
    {
        private readonly FortisInformationTopologyPanel topologyInformationPanel;

        public FortisTopologyInformationHMIPresenter(string id, PanelContainer panelContainer)
            : base(id, panelContainer)
        {
            // Null when the container is not a FortisInformationTopologyPanel; every event is then
            // dropped by SetEventInfoIdValue, though the base still receives all messages.
            topologyInformationPanel = panelContainer as FortisInformationTopologyPanel;
        }

        #region Section - Communication re-routing

        /// <summary>
        /// Asynchronous responses are ignored; the panel is updated only through
        /// SetMessagesFromExternal.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }

        /// <summary>
        /// Called by external user (Header panel, Layout builder, etc) to
        /// notify this HMI Presenter that data were modified.
        /// The base is called afterwards to set cached data.
        /// </summary>
        /// <param name="eventMessages"></param>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Only EventInfo messages are dispatched to the panel; other message types reach only
            // the base call.
            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                EventInfo eventInfo = eventMessages[i] as EventInfo;
                if (eventInfo != null)
                {
                    string eventInfoId = eventInfo.InfoId;
                    object eventInfoValue = eventInfo.Value;
                    SetEventInfoIdValue(eventInfoId, eventInfoValue);
                }
            }

            base.SetMessagesFromExternal(eventMessages);
        }

        /// <summary>
        /// The value's expected type depends on the id. List ids need an IList, and label ids and
        /// the default need a string or null, since those casts throw on other types. The
        /// registration id accepts only a RegistrationStatusInfo and ignores anything else.
        /// </summary>
        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            if (topologyInformationPanel == null)
                return;

            switch (infoId)
            {
                case "REFERENCES_LIST":
                    topologyInformationPanel.ReferenceList = (System.Collections.IList)newValue;
                    break;

                case "FIRMWARE_VERSION_LIST":
                    topologyInformationPanel.FirmwareList = (System.Collections.IList)newValue;
                    break;

                case "REFERENCE_PATH":
                case "SUPPLY_VOLTAGE_PATH":
                case "NOMINAL_POWER_PATH":
                case "HWTYPE_PATH":
                case "SoftwareRelease":
                case "NOMINAL_CURRENT_PATH":
                case "DEVICE_TAG_PATH":
                case "DEVICE_NAME_PATH":
                    topologyInformationPanel.ChangeLabelValue(infoId, (string)newValue);
                    break;

                case "SET_REGISTRATION_STATUS":

                    if (newValue != null && newValue is RegistrationStatusInfo)
                    {
                        RegistrationStatusInfo regdinfo = newValue as RegistrationStatusInfo;
                        topologyInformationPanel.SetRegistrationStatus(regdinfo);
                    }
                    break;

                // Every id not listed above, including unknown ones, goes to UpdateGridData, which
                // ignores ids it has no case for.
                default:
                    topologyInformationPanel.UpdateGridData(infoId, (string)newValue);
                    break;
            }
        }

        #endregion Section - Communication re-routing
    }
    #endregion HMI_PRESENTER
}

/*
 * Shows a device's hardware topology in a read-only grid, with one row each for the device,
 * control board, power board and embedded communication board, plus option board slots. The rows
 * come from a BindingList of DeviceInformation items. A presenter created by CreateHMIPresenter
 * sends values as a string id plus text through ChangeLabelValue or UpdateGridData. These switch
 * to the UI thread and write one property of a fixed row, and each setter raises PropertyChanged
 * so the bound grid redraws. BuildLayout binds the list, shows the assembly version and sets the
 * SEP group's visibility, and Unload detaches the list. Clicking a help icon builds a help id from
 * its row and asks the presenter to open it, with a fallback action when the first attempt reports
 * -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MiviRia.Properties;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;

namespace MiviRia.InformationTopologyPanel
{
    /// <summary>
    /// Holds a single presenter instance and a single row list for its whole lifetime, so values
    /// written before an Unload are still there when BuildLayout binds the list again.
    /// </summary>
    public class FortisInformationTopologyPanel2 : FunctionalPanel
    {
        // ParallelBlock  ----   Begin
        //Help
        private const string HELPID_PREFIX = "HHID=";
        //Table OptionBoard
        private const string HELPID_PREFIXOB = HELPID_PREFIX + "OptionBoard::";

        //----------------------------------------------------------
        private const string SHOW_OPTION_BOARD_HELP = "ShowOptionBoardHelp";

        //Tables DataGridView

        private const int ROW_DEVICE = 0;   //DataGridView Row For Device
        private const int ROW_CONTROL_BOARD = 1;   //DataGridView Row For Control Board
        private const int ROW_POWER_BOARD = 2;   //DataGridView Row For PowerBoard
        private const int ROW_EMBEDDED_BOARD = 3; //DataGridView Row For Embedded Board
        private const int ROW_OB1 = 4;   //DataGridView Row For OptionBoard1
        private const int ROW_OB2 = 5;   //DataGridView Row For OptionBoard2
        /// <summary>
        /// No row exists at this index after InitGrid, which creates six rows. The row is appended
        /// only by the OB3 name update, so the other OB3 ids need that update to have run first.
        /// </summary>
        private const int ROW_OB3 = 6;   //DataGridView Row For OptionBoard3

        private const int COL_CARD_NAME = 1;
        /// <summary>
        /// Index of colReference, the third designer column. OnCellClick reads the option board's
        /// help name from this cell.
        /// </summary>
        private const int COL_CARD_REFERENCE = 2;
        /// <summary>
        /// Matches the position of colHelp, the eighth column added in InitializeComponent.
        /// </summary>
        private const int COL_HELP_LINK = 7;

        /// <summary>
        /// Joined to HELPID_PREFIX for the device row, which gives "HHID=ProgrammingManual".
        /// </summary>
        private const string PROGRAMMING_MANUAL_HELP_CONTEXT = "ProgrammingManual";

        #region Fields
        private IList deviceReferencesList;
        private IList deviceVersionsList;

        /// <summary>
        /// TopologyInformationHMIPresenter.
        /// </summary>
        private FortisTopologyInformationHMIPresenter2 topologyInformationHMIPresenter;

        //ParallelBlock -------------------- END

        private bool isPS3Fdt = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbStructure;
        private System.Windows.Forms.GroupBox gbConfiguration;
        private System.Windows.Forms.Label lblSoftwareRelease;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DataGridView dataGridViewStructure;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSlot;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFieldbus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVersion;
        private System.Windows.Forms.DataGridViewImageColumn colHelp;
        private System.Windows.Forms.GroupBox gpBoxSEPInformation;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Backs the grid rows. The order of the items must match the ROW_ constants, because every
        /// update addresses a row by its index.
        /// </summary>
        private readonly BindingList<DeviceInformation> infoList = new BindingList<DeviceInformation>();


        #endregion

        public FortisInformationTopologyPanel2()
        {
            // The designer columns must exist before InitGrid sets their DataPropertyName values.
            this.InitializeComponent();
            this.InitGrid();
        }

        public IList ReferenceList
        {
            set { this.deviceReferencesList = value; }
        }

        public IList FirmwareList
        {
            set { this.deviceVersionsList = value; }
        }

        #region Override
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            

            if (null != this.topologyInformationHMIPresenter)
            {
                // The unboxing cast requires GetInfo to return a boxed bool for this key, or it
                // throws.
                this.isPS3Fdt = (bool)this.topologyInformationHMIPresenter.GetInfo("IsPS3FDT");
            }
			
            // Binding is redone on each BuildLayout because Unload sets DataSource to null.
            this.dataGridViewStructure.DataSource = this.infoList;


            //Sets Software Release Value
            Version DTM_Version = this.GetType().Assembly.GetName().Version;
            // Version.ToString gives all four parts, e.g. 1.2.3.4. The same text goes to the
            // presenter when one exists.
            this.lblSoftwareRelease.Text = DTM_Version.ToString();
            // Skipped when no presenter has been created yet, so the label still shows the
            // version.
            this.topologyInformationHMIPresenter?.PerformAction("SetDTMVersion", this.lblSoftwareRelease.Text);

            this.SetSEPInformationPanalVisibility();
        }

        public override void Unload()
        {
            base.Unload();
            // Detaches the grid from infoList without clearing it, so the row values survive until
            // the next BuildLayout.
            this.dataGridViewStructure.DataSource = null;
        }

        

        void InitGrid()
        {
            //Sets the grid structure
            this.dataGridViewStructure.AllowUserToAddRows = false;
            // Without this the grid would add its own columns for the public DeviceInformation
            // properties next to the designer columns.
            this.dataGridViewStructure.AutoGenerateColumns = false;

            // Only the device and embedded board rows start with a help icon. The option board
            // rows get theirs when a name arrives in UpdateGridData.
            this.infoList.Add(new DeviceInformation { Card = Resources.DEVICE, HelpLink = Resources.HelpManualIcon });
            this.infoList.Add(new DeviceInformation { Card = Resources.CONTROL_BOARD });
            this.infoList.Add(new DeviceInformation { Card = Resources.POWER_BOARD });
            this.infoList.Add(new DeviceInformation { Card = Resources.EMBEDDED_COMM_BOARD, HelpLink = Resources.HelpManualIcon });
            // The two option board rows start with only a slot label. Their Card is filled later
            // by the OB1 and OB2 name updates.
            this.infoList.Add(new DeviceInformation { Slot =Resources.SLOT_A});
            this.infoList.Add(new DeviceInformation { Slot =Resources.SLOT_B});
            
            this.colSlot.DataPropertyName = nameof(DeviceInformation.Slot);
            this.colCard.DataPropertyName = nameof(DeviceInformation.Card);
            this.colReference.DataPropertyName = nameof(DeviceInformation.Reference);
            this.colSerialNumber.DataPropertyName = nameof(DeviceInformation.SerialNumber);
            // This string matches the property name that the FieldBus setter passes to
            // PropertyChanged.
            this.colFieldbus.DataPropertyName = "Fieldbus";
            this.colAddress.DataPropertyName =  nameof(DeviceInformation.Address);
            this.colVersion.DataPropertyName = nameof(DeviceInformation.Version);
            this.colHelp.DataPropertyName = nameof(DeviceInformation.HelpLink);

            // A DataGridViewImageColumn draws a placeholder image for null by default. A null
            // NullValue leaves the cells of rows with no HelpLink empty.
            this.colHelp.DefaultCellStyle.NullValue = null;
        }

        /// <summary>
        /// CreateHMIPresenter method used to map <see cref="FortisTopologyInformationHMIPresenter2"/> class presenter.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The <see cref="FortisTopologyInformationHMIPresenter2"/> of the view.</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Lazy creation: the first call's id is used, and later calls return the same
            // presenter whatever id they pass.
            if (null == this.topologyInformationHMIPresenter)
            {
                this.topologyInformationHMIPresenter = new FortisTopologyInformationHMIPresenter2(id, this);
            }

            return this.topologyInformationHMIPresenter;
        }

        /// <summary>
        /// Get the <see cref="FortisTopologyInformationHMIPresenter2"/> of the view.
        /// </summary>
        /// <param name="id">The id of the presenter.</param>
        /// <returns>The <see cref="FortisTopologyInformationHMIPresenter2"/> of the view.</returns>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Ignores id and returns null until CreateHMIPresenter has run.
            return this.topologyInformationHMIPresenter;
        }

        public void ChangeLabelValue(string controlId, string value)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so callers on
                // other threads do not wait for the update.
                this.BeginInvoke(new MethodInvoker(delegate { this.ChangeLabelValue(controlId, value); }));
                return;
            }

            // Only REFERENCE_PATH reaches the grid. The other listed ids, and any unknown id,
            // leave the panel unchanged.
            switch (controlId)
            {
                case "REFERENCE_PATH":
                    UpdateGridData(controlId, value);
                    break;
                case "HWTYPE_PATH":
                case "SUPPLY_VOLTAGE_PATH":
                case "NOMINAL_POWER_PATH":
                case "NOMINAL_CURRENT_PATH":
                case "DEVICE_TAG_PATH":
                case "DEVICE_NAME_PATH":
                    break;
            }
        }

        public void UpdateGridData(string controlId,string value)
        {
            if (InvokeRequired)
            {
                // Same marshalling as ChangeLabelValue, because the grid reacts to infoList
                // changes and must only be touched on the UI thread.
                BeginInvoke(new MethodInvoker(delegate { UpdateGridData(controlId, value); }));
                return;
            }

            try
            {
                // Each id writes one property of one row by index. The setter raises
                // PropertyChanged, and BindingList passes this on as an item change so only that
                // row of the grid refreshes.
                switch (controlId)
                {
                    #region Device

                    case "REFERENCE_PATH":
                        infoList[ROW_DEVICE].Reference = value;
                        break;
                    case "PRODUCT_SERIALNUMBER_PATH":
                        infoList[ROW_DEVICE].SerialNumber =  value;
                        break;
                    case "FIRMWARE_VERSION_PATH":
                        infoList[ROW_DEVICE].Version = value;
                        break;
                    case "VENDORNAME_PATH":
                        // Vendor name goes to the four fixed rows only. The option board rows take
                        // their own vendor name from the OB ids below.
                        infoList[ROW_DEVICE].VendorName = value;
                        infoList[ROW_CONTROL_BOARD].VendorName = value;
                        infoList[ROW_POWER_BOARD].VendorName = value;
                        infoList[ROW_EMBEDDED_BOARD].VendorName = value;
                        break;
                    case "FIELDBUS_PATH":
                        infoList[ROW_DEVICE].FieldBus = value;
                        break;
                    case "FIELDBUS_ADDRESS_PATH":
                        infoList[ROW_DEVICE].Address = value;
                        break;

                    #endregion
                    #region ControlBoard
                    case "CTRL_REFERENCE_SELECTED_ITEM_PATH":
                        infoList[ROW_CONTROL_BOARD].Reference = value;
                        break;
                    case "CTRL_SERIALNUMBER_SELECTED_ITEM_PATH":
                        infoList[ROW_CONTROL_BOARD].SerialNumber = value;
                        break;
                    case "CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH":
                        infoList[ROW_CONTROL_BOARD].Version = value;
                        break;
                    #endregion

                    #region PowerBoard
                    case "PWR_REFERENCE_SELECTED_ITEM_PATH":
                        infoList[ROW_POWER_BOARD].Reference = value;
                        break;
                    case "PWR_SERIALNUMBER_SELECTED_ITEM_PATH":
                        infoList[ROW_POWER_BOARD].SerialNumber = value;
                        break;
                    case "PWR_FIRMWARE_VERSION_SELECTED_ITEM_PATH":
                        infoList[ROW_POWER_BOARD].Version = value;
                        break;
                    #endregion

                    #region OptionBoard 1

                    case "OB1_NAME_SELECTED_ITEM_PATH":
                        infoList[ROW_OB1].Card = value;
                        // Compared with InvariantCulture against the resource text for no board. A
                        // match puts a 1x1 bitmap in place of the icon, so an empty slot shows no
                        // help link.
                        if (infoList[ROW_OB1].Card.Equals(Resources.OPTION_BOARD_NONE, StringComparison.InvariantCulture))
                            infoList[ROW_OB1].HelpLink = new Bitmap(1, 1);
                        else
                            infoList[ROW_OB1].HelpLink = Resources.HelpManualIcon;
                        break;
                    case "OB1_REFERENCE_SELECTED_ITEM_PATH":
                        infoList[ROW_OB1].Reference = value;
                        break;
                    case "OB1_SERIALNUMBER_SELECTED_ITEM_PATH":
                        infoList[ROW_OB1].SerialNumber = value;
                        break;
                    case "OB1_FIRMWARE_VERSION_SELECTED_ITEM_PATH":
                        infoList[ROW_OB1].Version = value;
                        break;
                    case "OB1_VENDORNAME_SELECTED_ITEM_PATH":
                        infoList[ROW_OB1].VendorName = value;
                        break;
                    case "OB1_FIELDBUS_PATH":
                        infoList[ROW_OB1].FieldBus = value;
                        break;
                    case "OB1_FIELDBUS_ADDRESS_PATH":
                        infoList[ROW_OB1].Address = value;
                        break;
                    #endregion

                    #region OptionBoard 2

                    case "OB2_NAME_SELECTED_ITEM_PATH":
                        infoList[ROW_OB2].Card = value;
                        // Same rule as OB1: the value that means no board replaces the help icon
                        // with a 1x1 bitmap.
                        if (infoList[ROW_OB2].Card.Equals(Resources.OPTION_BOARD_NONE, StringComparison.InvariantCulture))
                            infoList[ROW_OB2].HelpLink = new Bitmap(1, 1);
                        else
                            infoList[ROW_OB2].HelpLink =Resources.HelpManualIcon;
                        break;
                    case "OB2_REFERENCE_SELECTED_ITEM_PATH":
                        infoList[ROW_OB2].Reference = value;
                        break;
                    case "OB2_SERIALNUMBER_SELECTED_ITEM_PATH":
                        infoList[ROW_OB2].SerialNumber = value;
                        break;
                    case "OB2_FIRMWARE_VERSION_SELECTED_ITEM_PATH":
                        infoList[ROW_OB2].Version = value;
                        break;
                    case "OB2_VENDORNAME_SELECTED_ITEM_PATH":
                        infoList[ROW_OB2].VendorName = value;
                        break;
                    case "OB2_FIELDBUS_PATH":
                        infoList[ROW_OB2].FieldBus = value;
                        break;
                    case "OB2_FIELDBUS_ADDRESS_PATH":
                        infoList[ROW_OB2].Address = value;
                        break;
                    #endregion

                    #region OptionBoard3

                    case "OB3_NAME_SELECTED_ITEM_PATH":
                        // The third slot is handled only when the device row's Version holds
                        // exactly this text. Otherwise the method returns before any change.
                        if (infoList[ROW_DEVICE].Version != "V2.1IEXX")
                            return;
                        // With six rows the count equals ROW_OB3, so one slot C row is appended at
                        // index 6. Later calls find the row and reuse it.
                        if (infoList.Count <= ROW_OB3)
                            infoList.Add(new DeviceInformation { Slot =Resources.SLOT_C});
                        infoList[ROW_OB3].Card = value;
                        if (infoList[ROW_OB3].Card.Equals(Resources.OPTION_BOARD_NONE, StringComparison.InvariantCulture))
                            infoList[ROW_OB3].HelpLink = new Bitmap(1, 1);
                        else
                            infoList[ROW_OB3].HelpLink = Resources.HelpManualIcon;
                        break;
                    case "OB3_REFERENCE_SELECTED_ITEM_PATH":
                        infoList[ROW_OB3].Reference = value;
                        break;
                    case "OB3_SERIALNUMBER_SELECTED_ITEM_PATH":
                        infoList[ROW_OB3].SerialNumber = value;
                        break;
                    case "OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH":
                        infoList[ROW_OB3].Version = value;
                        break;
                    case "OB3_VENDORNAME_SELECTED_ITEM_PATH":
                        infoList[ROW_OB3].VendorName = value;
                        break;
                    case "OB3_FIELDBUS_PATH":
                        infoList[ROW_OB3].FieldBus = value;
                        break;
                    case "OB3_FIELDBUS_ADDRESS_PATH":
                        infoList[ROW_OB3].Address = value;
                        break;
                    #endregion

                    #region Embedded Board

                    // Embedded board rows get only address, fieldbus, version and serial.
                    // Reference and card stay as InitGrid set them.
                    case "EMBEDDED_COMM_FIELDBUS_ADDRESS_PATH":
                        infoList[ROW_EMBEDDED_BOARD].Address =value;
                        break;
                    case "EMBEDDED_COMM_FIELDBUS_PATH":
                        infoList[ROW_EMBEDDED_BOARD].FieldBus = value;
                        break;
                    case "ETHERNET_CARD_FIRMWARE_VERSION_SELECTED_ITEM_PATH":
                        infoList[ROW_EMBEDDED_BOARD].Version = value;
                        break;
                    case "ETHERNET_CARD_SERIALNUMBER_SELECTED_ITEM_PATH":
                        infoList[ROW_EMBEDDED_BOARD].SerialNumber = value;
                        break;
                    #endregion
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region PrivateMethodsControl
        private void dataGridViewStructure_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
           
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // OnCellClick is wired to CellContentClick in InitializeComponent, so it runs when the
            // content of a cell, here the help image, is clicked.
            if (e.ColumnIndex == this.colHelp.Index)
            {
                // Control and power board rows are left out, so clicking their help cell does
                // nothing.
                if (e.RowIndex == ROW_OB1 ||
                    e.RowIndex == ROW_OB2 ||
                    e.RowIndex == ROW_OB3 ||
                    e.RowIndex == ROW_EMBEDDED_BOARD ||
                    e.RowIndex == ROW_DEVICE)
                {
                    string helpName = string.Empty;
                    // For the device row the help name is fixed. For an option board row it is the
                    // text in the reference cell, for example "X" gives "HHID=OptionBoard::X".
                    string name = (e.RowIndex == ROW_DEVICE) ? PROGRAMMING_MANUAL_HELP_CONTEXT : (this.dataGridViewStructure[COL_CARD_REFERENCE, e.RowIndex].Value as string);
                    bool invokeDefault = false;

                    if (!string.IsNullOrEmpty(name) && e.RowIndex == ROW_DEVICE)
                    {
                        helpName = HELPID_PREFIX + name;
                    }
                    else if (!string.IsNullOrEmpty(name))
                    {
                        // An option board row whose reference cell is empty keeps helpName empty,
                        // so the click does nothing.
                        helpName = HELPID_PREFIXOB + name;
                    }

                    //Connection to the Embedded Ethernet Form
                    if (e.RowIndex == ROW_EMBEDDED_BOARD)
                    {
                        // Overrides any name built from the reference cell: the embedded row
                        // always asks for "HHID=OptionBoard::EmbeddedEthernet".
                        helpName = HELPID_PREFIXOB + "EmbeddedEthernet";
                    }


                    if (!string.IsNullOrEmpty(helpName))
                    {
                        int errorCode = -1;
                        // The fallback below runs only when this call reports -1 through
                        // errorCode. Any other code ends the click here.
                        topologyInformationHMIPresenter.ShowHelp3(helpName, out errorCode);
                        invokeDefault = errorCode == -1;
                        var helpPath = topologyInformationHMIPresenter.HelpManager.HelpFilePath;

                        if (invokeDefault)
                        {
                            // Sends the help name and help file path as an object array. ShowHelp
                            // is called only if the result is an object array whose first element,
                            // cast to ModalResult, equals mrOk.
                            var result = topologyInformationHMIPresenter.PerformAction(SHOW_OPTION_BOARD_HELP, new object[] {helpName,helpPath});

                            if (result is object[] parameters)
                                if (parameters.Length > 0)
                                    if ((ModalResult)parameters[0] == ModalResult.mrOk)
                                        topologyInformationHMIPresenter.ShowHelp(helpName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Show/hide the <see cref="gpBoxSEPInformation"/> based on the "SEPStatus" information
        /// given by the presenter.
        /// </summary>
        private void SetSEPInformationPanalVisibility()
        {
            if (this.topologyInformationHMIPresenter != null)
            {
                // When no presenter exists the group box keeps the visibility set in the designer.
                // Otherwise the unboxing cast needs a boxed bool from GetInfo.
                bool visible = (bool)this.topologyInformationHMIPresenter.GetInfo("SEPStatus");
                gpBoxSEPInformation.Visible = visible;
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose, not from a finalizer pass.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            var dataGridViewCellStyle7 = new DataGridViewCellStyle();
            var dataGridViewCellStyle8 = new DataGridViewCellStyle();
            var dataGridViewCellStyle9 = new DataGridViewCellStyle();
            var dataGridViewCellStyle10 = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FortisInformationTopologyPanel2));
            var dataGridViewCellStyle11 = new DataGridViewCellStyle();
            this.gbStructure = new System.Windows.Forms.GroupBox();
            this.dataGridViewStructure = new System.Windows.Forms.DataGridView();
            this.colSlot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFieldbus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHelp = new System.Windows.Forms.DataGridViewImageColumn();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbConfiguration = new System.Windows.Forms.GroupBox();
            this.lblSoftwareRelease = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.gpBoxSEPInformation = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbConfiguration.SuspendLayout();
            this.gpBoxSEPInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbStructure
            // 
            this.gbStructure.Controls.Add(this.dataGridViewStructure);
            resources.ApplyResources(this.gbStructure, "gbStructure");
            this.gbStructure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.gbStructure.Name = "gbStructure";
            this.gbStructure.TabStop = false;
            // 
            // dataGridViewStructure
            // 
            this.dataGridViewStructure.AllowUserToResizeColumns = false;
            this.dataGridViewStructure.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewStructure.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewStructure.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewStructure.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewStructure.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewStructure.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewStructure.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewStructure.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStructure.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewStructure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStructure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSlot,
            this.colCard,
            this.colReference,
            this.colSerialNumber,
            this.colFieldbus,
            this.colAddress,
            this.colVersion,
            this.colHelp});
            resources.ApplyResources(this.dataGridViewStructure, "dataGridViewStructure");
            this.dataGridViewStructure.EnableHeadersVisualStyles = false;
            this.dataGridViewStructure.GridColor = System.Drawing.Color.White;
            this.dataGridViewStructure.MultiSelect = false;
            this.dataGridViewStructure.Name = "dataGridViewStructure";
            this.dataGridViewStructure.ReadOnly = true;
            this.dataGridViewStructure.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewStructure.RowHeadersVisible = false;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStructure.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewStructure.RowTemplate.Height = 24;
            this.dataGridViewStructure.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            // 
            // colSlot
            // 
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.colSlot.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colSlot, "colSlot");
            this.colSlot.MaxInputLength = 2;
            this.colSlot.Name = "colSlot";
            this.colSlot.ReadOnly = true;
            // 
            // colCard
            // 
            this.colCard.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Black;
            this.colCard.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colCard, "colCard");
            this.colCard.Name = "colCard";
            this.colCard.ReadOnly = true;
            // 
            // colReference
            // 
            resources.ApplyResources(this.colReference, "colReference");
            this.colReference.Name = "colReference";
            this.colReference.ReadOnly = true;
            // 
            // colSerialNumber
            // 
            this.colSerialNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colSerialNumber, "colSerialNumber");
            this.colSerialNumber.Name = "colSerialNumber";
            this.colSerialNumber.ReadOnly = true;
            // 
            // colFieldbus
            // 
            resources.ApplyResources(this.colFieldbus, "colFieldbus");
            this.colFieldbus.Name = "colFieldbus";
            this.colFieldbus.ReadOnly = true;
            // 
            // colAddress
            // 
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            this.colAddress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colVersion
            // 
            resources.ApplyResources(this.colVersion, "colVersion");
            this.colVersion.Name = "colVersion";
            this.colVersion.ReadOnly = true;
            this.colVersion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colHelp
            // 
            resources.ApplyResources(this.colHelp, "colHelp");
            this.colHelp.Name = "colHelp";
            this.colHelp.ReadOnly = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MiviRia.Properties.Resources.Info_icon;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // gbConfiguration
            // 
            this.gbConfiguration.Controls.Add(this.lblSoftwareRelease);
            this.gbConfiguration.Controls.Add(this.label24);
            resources.ApplyResources(this.gbConfiguration, "gbConfiguration");
            this.gbConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.gbConfiguration.Name = "gbConfiguration";
            this.gbConfiguration.TabStop = false;
            // 
            // lblSoftwareRelease
            // 
            resources.ApplyResources(this.lblSoftwareRelease, "lblSoftwareRelease");
            this.lblSoftwareRelease.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSoftwareRelease.Name = "lblSoftwareRelease";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label24.Name = "label24";
            // 
            // gpBoxSEPInformation
            // 
            this.gpBoxSEPInformation.Controls.Add(this.label1);
            this.gpBoxSEPInformation.Controls.Add(this.pictureBox1);
            this.gpBoxSEPInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.gpBoxSEPInformation, "gpBoxSEPInformation");
            this.gpBoxSEPInformation.Name = "gpBoxSEPInformation";
            this.gpBoxSEPInformation.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.label1.Name = "label1";
            // 
            // FortisInformationTopologyPanel2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gpBoxSEPInformation);
            this.Controls.Add(this.gbConfiguration);
            this.Controls.Add(this.gbStructure);
            this.Name = "FortisInformationTopologyPanel2";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.gbStructure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbConfiguration.ResumeLayout(false);
            this.gbConfiguration.PerformLayout();
            this.gpBoxSEPInformation.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Read from the first element of the SHOW_OPTION_BOARD_HELP result. In OnCellClick only
        /// mrOk leads to a further call.
        /// </summary>
        private enum ModalResult
        {
            mrCancel = 0,
            mrOk = 1,
            mrNone = 2,
            mrError = 3
        }

        #endregion
    }
    /// <summary>
    /// Row model for the grid. Every setter stores its value and then raises PropertyChanged, even
    /// when the value is unchanged, and the BindingList relays this to the grid.
    /// </summary>
    class DeviceInformation:INotifyPropertyChanged
    {
        private string _Reference;
        private string _SerialNumber;
        private string _VendorName;
        private string _Version;

        private string _card;
        private string _fieldbus;
        private string _address;
        private string _optionBoardSlot;
        private Image _helpLink;

        /// <summary>
        /// Shown in the first column. Only the option board rows are given a slot label.
        /// </summary>
        [Browsable(true)]//for column header
        public string Slot
        {
            get { return this._optionBoardSlot; }
            set
            {
               
                this._optionBoardSlot = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Slot)));
            }
        }

        public string Card
        {
            get { return this._card; }
            set
            {
                // For option board rows this is also what the none-board check in UpdateGridData
                // compares against.
                this._card = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Card)));
            }
        }

        public string Reference
        {
            get { return _Reference; }
            set
            {
                _Reference = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Reference)));
            }
        }

        public string SerialNumber
        {
            get { return this._SerialNumber; }
            set
            {
                this._SerialNumber = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SerialNumber)));
            }
        }

        public string FieldBus
        {
            get { return this._fieldbus; }
            set
            {
                this._fieldbus = value;
                // Raised with "Fieldbus" rather than the property name. That text is the one
                // colFieldbus uses as its DataPropertyName.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Fieldbus"));
            }
        }

        public string Address
        {
            get { return this._address; }
            set
            {
                this._address = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Address)));
            }
        }
        public string Version
        {
            get { return this._Version; }
            set
            {
                this._Version = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Version)));
            }
        }

        /// <summary>
        /// No grid column reads this value. It is only stored by UpdateGridData.
        /// </summary>
        [Browsable(false)]//Vendor Column deleted
        public string VendorName
        {
            get { return _VendorName; }
            set
            {
                _VendorName = value;
                PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(nameof(VendorName)));
            }
        }
        /// <summary>
        /// Set to Resources.HelpManualIcon, a 1x1 bitmap, or left null. colHelp shows null as an
        /// empty cell.
        /// </summary>
        public Image HelpLink
        {
            get { return _helpLink; }
            set
            {
                _helpLink = value;
                this.PropertyChanged?.Invoke(this,new PropertyChangedEventArgs(nameof(HelpLink)));
            }
        }

        /// <summary>
        /// Subscribed to by the BindingList when the item is added. Null-conditional calls keep
        /// setters from failing when nothing listens.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
